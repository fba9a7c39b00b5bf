/*
 * Bundles filter criteria for a substitution-confirmation query: a DateTime window, the plate
 * number, plate and surplus dimensions, a surplus percentage, order fields and state. When the
 * dates are not set they default to DateTime.MinValue, and all string fields default to null.
 */
using System;

namespace dorrodor.IPD.Entity.IPD_PS.QueryArgs
{
    public class SupersedeConfiramQueryArgs
    {
        public DateTime START_TIME
        {
            get; set;
        }

        public DateTime END_TIME
        {
            get; set;
        }

        /// <summary>
        /// 钢板号
        /// </summary>
        public string PLATE_NO { get; set; }

        public string PROC_CD { get; set; }
        /// <summary>
        /// Dimensions are strings, so range checks need parsing first.
        /// </summary>
        public string THK { get; set; }
        public string WID { get; set; }
        public string LEN { get; set; }
        public string SURPLUS_THK { get; set; }
        public string SURPLUS_WID { get; set; }
        public string SURPLUS_LEN { get; set; }
        public string SURPLUS_PER { get; set; }
        public string ORD_NO { get; set; }
        public string ORD_ITEM { get; set; }
        public string STATE { get; set; }
    }
}
