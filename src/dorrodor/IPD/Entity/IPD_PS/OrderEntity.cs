using Newtonsoft.Json;
namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// 钢种处置意见 关联合同取钢种
    /// </summary>
    public class OrderEntity
    {

        /// <summary>
        /// 合同号
        /// </summary>
        public string ORD_NO { get; set; }
        /// <summary>
        /// 合同项
        /// </summary>
        public string ORD_ITEM { get; set; }
        /// <summary>
        /// 是否已接收
        /// </summary>
        public string REC_STS { get; set; }
        /// <summary>
        /// 合同状态
        /// </summary>
        public string ORD_STS { get; set; }
        /// <summary>
        /// 挂起状态
        /// </summary>
        public string HOLD_FL { get; set; }
        /// <summary>
        /// 钢种
        /// </summary>
        public string STLGRD { get; set; }
        /// <summary>
        /// 厚度
        /// </summary>
        public string ORD_THK { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public string ORD_WID { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public string ORD_LEN { get; set; }
        /// <summary>
        /// 厚度公差最小
        /// </summary>
        public string DEL_TOL_MIN { get; set; }
        /// <summary>
        /// 厚度公差最大
        /// </summary>
        public string DEL_TOL_MAX { get; set; }
        /// <summary>
        /// 产品重量
        /// </summary>
        public string PROD_WGT { get; set; }
        /// <summary>
        /// 合同重量
        /// </summary>
        public string TOT_WGT { get; set; }
        /// <summary>
        /// 执行标准
        /// </summary>
        public string STDSPEC_YY { get; set; }
        /// <summary>
        /// 镜面板号
        /// </summary>
        public string CFM_MILL_PLT { get; set; }
        /// <summary>
        /// 是否准时制
        /// </summary>
        public string JIT_FLAG { get; set; }
        /// <summary>
        /// 约定交货期始
        /// </summary>
        public string CUST_DEL_FR_DATE { get; set; }
        /// <summary>
        /// 约定交货期止
        /// </summary>
        public string CUST_DEL_TO_DATE { get; set; }
        /// <summary>
        /// 用途
        /// </summary>
        public string ENDUSE_CD { get; set; }

    }
}
