/*
 * Records substitutions of order items by stock plates in the class's shared static collections.
 * Save_Data2 fills a SUPERSEDE record for a two-piece substitution and appends it to gSUPERSEDE.
 * It also adds the plate number to ltPlateNo and lowers the caller's lack count through its ref
 * parameter. AddTempData1 builds a TEMP_DATA candidate with a usage rate for intSubNum pieces and
 * sets its kind from the process code, the gTPM entries and the manual flag. It then appends the
 * candidate to gPhyTEMP_DATA unless the length and splitting test drops it. Both methods only
 * append to these lists, so each call adds to whatever earlier calls left there.
 */
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using SinglePlateHandle.Enity;
using System;
using System.Linq;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="prP_PLATE">当前钢板</param>
        /// <param name="prorder">当前钢板替代的订单</param>
        /// <param name="intLackNum">当前订单缺失</param>
        public static void Save_Data2(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, ref int intLackNum)
        {
            // Each call builds a new record without checking earlier ones, so calling twice for
            // the same plate and order adds two SUPERSEDE records and two entries to ltPlateNo.
            SUPERSEDE SUPERSEDE = new SUPERSEDE();
            ltPlateNo.Add(prP_PLATE.PLATE_NO);
            SUPERSEDE.TRIMMING = "1";
            // The rate is the area of two order pieces over the plate area, as a percent rounded
            // to two places. For example, order 2000×5000 on a 2500×10000 plate gives 2×10,000,000
            // / 25,000,000 × 100 = 80.00. A plate width or length of zero makes the decimal
            // division throw DivideByZeroException.
            SUPERSEDE.SUB_RATE = Math.Round((Convert.ToDecimal(prorder.ORD_WID) * Convert.ToDecimal(prorder.ORD_LEN) * 2) / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN)) * 100, 2).ToString();
            SUPERSEDE.STLGRD = prP_PLATE.STLGRD;
            SUPERSEDE.PLATE_NO = prP_PLATE.PLATE_NO;
            SUPERSEDE.APLY_STDSPEC = prP_PLATE.APLY_STDSPEC;
            SUPERSEDE.PROC_CD = prP_PLATE.PROC_CD;
            SUPERSEDE.THK = ConverDataToDecimal(prorder.ORD_THK).ToString();
            SUPERSEDE.WID = ConverDataToDecimal(prorder.ORD_WID).ToString();
            SUPERSEDE.LEN = ConverDataToDecimal(prorder.ORD_LEN).ToString();
            // PLATE_SIZE joins the plate's raw thickness, width and length with '*', while GP_THK,
            // GP_WID and GP_LEN below pass the same values through ConverDataToDecimal.
            SUPERSEDE.PLATE_SIZE = prP_PLATE.THK + "*" + prP_PLATE.WID + "*" + prP_PLATE.LEN;
            SUPERSEDE.ORD_NO = prorder.ORD_NO;
            SUPERSEDE.ORD_ITEM = prorder.ORD_ITEM;
            SUPERSEDE.TRIMMING_WID = "0";
            SUPERSEDE.TRIMMING_LEN = "0";
            SUPERSEDE.SURPLUS_WID = "0";
            SUPERSEDE.SURPLUS_LEN = "0";
            SUPERSEDE.WGT = "0";
            SUPERSEDE.REDO_HOT = "";
            SUPERSEDE.SIZE_KND = "";
            SUPERSEDE.SUB_DATE = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SUPERSEDE.GP_THK = ConverDataToDecimal(prP_PLATE.THK).ToString();
            SUPERSEDE.GP_WID = ConverDataToDecimal(prP_PLATE.WID).ToString();
            SUPERSEDE.GP_LEN = ConverDataToDecimal(prP_PLATE.LEN).ToString();
            SUPERSEDE.GP_WGT = ConverDataToDecimal(prP_PLATE.WGT).ToString();
            SUPERSEDE.GP_APLY_STDSPEC = prP_PLATE.APLY_STDSPEC;
            SUPERSEDE.GP_ORD_FL = prP_PLATE.ORD_FL;
            SUPERSEDE.GP_SURF_GRD = prP_PLATE.SURF_GRD;
            // BOI_ fields are copied from prorder, the order being substituted. The BOB_ and BOO_
            // groups further down are copied from the plate's own fields instead.
            SUPERSEDE.BOI_ORD_NO = prorder.ORD_NO;
            SUPERSEDE.BOI_ORD_ITEM = prorder.ORD_ITEM;
            SUPERSEDE.BOI_STDSPEC = prorder.STDSPEC;
            SUPERSEDE.BOI_ORD_THK = ConverDataToDecimal(prorder.ORD_THK).ToString();
            SUPERSEDE.BOI_ORD_WID = ConverDataToDecimal(prorder.ORD_WID).ToString();
            SUPERSEDE.BOI_ORD_LEN = ConverDataToDecimal(prorder.ORD_LEN).ToString();
            SUPERSEDE.BOI_WGT_UNIT = prorder.WGT_UNIT;
            SUPERSEDE.BOI_CUST_CD = prorder.CUST_CD;
            SUPERSEDE.BOI_ENDUSE_CD = prorder.ENDUSE_CD;
            SUPERSEDE.BOI_ORD_KND = prorder.ORD_KND;
            SUPERSEDE.BOB_ORD_NO = prP_PLATE.BOB_ORD_NO;
            SUPERSEDE.BOB_ORD_ITEM = prP_PLATE.BOB_ORD_ITEM;
            SUPERSEDE.BOB_STDSPEC = prP_PLATE.BOB_STDSPEC;
            SUPERSEDE.BOB_ORD_THK = ConverDataToDecimal(prP_PLATE.BOB_ORD_THK).ToString();
            SUPERSEDE.BOB_ORD_WID = ConverDataToDecimal(prP_PLATE.BOB_ORD_WID).ToString();
            SUPERSEDE.BOB_ORD_LEN = ConverDataToDecimal(prP_PLATE.BOB_ORD_LEN).ToString();
            SUPERSEDE.BOB_WGT_UNIT = prP_PLATE.BOB_WGT_UNIT;
            SUPERSEDE.BOB_CUST_CD = prP_PLATE.BOB_CUST_CD;
            SUPERSEDE.BOB_ENDUSE_CD = prP_PLATE.BOB_ENDUSE_CD;
            SUPERSEDE.BOB_ORD_KND = prP_PLATE.BOB_ORD_KND;
            SUPERSEDE.BOO_ORD_NO = prP_PLATE.BOO_ORD_NO;
            SUPERSEDE.BOO_ORD_ITEM = prP_PLATE.BOO_ORD_ITEM;
            SUPERSEDE.BOO_STDSPEC = prP_PLATE.BOO_STDSPEC;
            SUPERSEDE.BOO_ORD_THK = ConverDataToDecimal(prP_PLATE.BOO_ORD_THK).ToString();
            SUPERSEDE.BOO_ORD_WID = ConverDataToDecimal(prP_PLATE.BOO_ORD_WID).ToString();
            SUPERSEDE.BOO_ORD_LEN = ConverDataToDecimal(prP_PLATE.BOO_ORD_LEN).ToString();
            SUPERSEDE.BOO_WGT_UNIT = prP_PLATE.BOO_WGT_UNIT;
            SUPERSEDE.BOO_CUST_CD = prP_PLATE.BOO_CUST_CD;
            SUPERSEDE.SUB_USER = prP_PLATE.SUB_USER;
            SUPERSEDE.SUR_PRO_REM = "产品备注";
            SUPERSEDE.GP_PLT = prP_PLATE.PLT;
            SUPERSEDE.GP_PROD_TIME = prP_PLATE.PROD_TIME;
            SUPERSEDE.SUR_FIR_TIM = "首次降级时间";
            SUPERSEDE.GP_WOO_RSN = prP_PLATE.WOO_RSN;
            SUPERSEDE.SUR_COM = "责任单位";
            // SUB_NUM is fixed at "2". This matches the factor of 2 in SUB_RATE and the 2 taken
            // from intLackNum at the end.
            SUPERSEDE.SUB_NUM = "2";
            SUPERSEDE.SUB_DIR = "H";
            // The usable width and length are the plate's own SUB_US_WID and SUB_US_LEN.
            SUPERSEDE.SUB_US_WID = ConverDataToDecimal(prP_PLATE.SUB_US_WID).ToString();
            SUPERSEDE.SUB_US_LEN = ConverDataToDecimal(prP_PLATE.SUB_US_LEN).ToString();
            SUPERSEDE.SUB_CUT_X = ConverDataToDecimal(prP_PLATE.SUB_CUT_X).ToString();
            SUPERSEDE.SUB_CUT_Y = ConverDataToDecimal(prP_PLATE.SUB_CUT_Y).ToString();
            SUPERSEDE.SUB_LOS_WGT = "0";
            SUPERSEDE.SUB_FOR = "Y";
            SUPERSEDE.SUB_REM = "替代备注";
            SUPERSEDE.GP_CUR_INV = prP_PLATE.CUR_INV;
            SUPERSEDE.GP_TRIM_FL = prP_PLATE.TRIM_FL;
            SUPERSEDE.GP_SIZE_KND = prP_PLATE.SIZE_KND;
            SUPERSEDE.ORD_REM = "订单备注";
            SUPERSEDE.GP_UST_RLT_CD = prP_PLATE.UST_RLT_CD;
            SUPERSEDE.GP_GAS_FL = prP_PLATE.GAS_FL;
            SUPERSEDE.GP_CL_FL = prP_PLATE.CL_FL;
            SUPERSEDE.GP_HTM_CNT = prP_PLATE.HTM_CNT;
            SUPERSEDE.GP_STLGRD = prP_PLATE.STLGRD;
            SUPERSEDE.BOI_SURFACE_REQUESTS = prorder.SURFACE_REQUESTS;
            SUPERSEDE.BOI_VESSEL_NO = prorder.VESSEL_NO;
            SUPERSEDE.BOI_SIDEMARK = prorder.SIDEMARK;
            SUPERSEDE.BOI_FACEPAINT = prorder.FACEPAINT;
            SUPERSEDE.BOI_SEALMEMO = prorder.SEALMEMO;
            SUPERSEDE.BOI_ORD_PROD_END_TIME = prorder.ORD_PROD_END_TIME;
            SUPERSEDE.BOI_PROD_CD = prorder.PROD_CD;
            SUPERSEDE.BOI_DOME_FL = prorder.DOME_FL;
            SUPERSEDE.BOI_DEL_TO_DATE = prorder.CUST_DEL_TO_DATE;
            SUPERSEDE.PROD_GRD = prP_PLATE.PROD_GRD;
            SUPERSEDE.CUR_INV = prP_PLATE.CUR_INV;
            SUPERSEDE.LOC = prP_PLATE.LOC;
            SUPERSEDE.PRICE_GRD = prP_PLATE.PRICE_GRD;
            SUPERSEDE.SUB_LACK_NUM = prorder.SUB_LACK_NUM;
            SUPERSEDE.SUB_LACK_WGT = prorder.SUB_LACK_WGT;
            SUPERSEDE.ORD_WGT = prorder.ORD_WGT;
            SUPERSEDE.SLAB_LACK_NUM = prorder.SLAB_LACK_NUM;
            SUPERSEDE.LACK_NUM = prorder.LACK_NUM;
            // SUB_FULL is always "0" for this two-piece record, whatever the rate works out to.
            SUPERSEDE.SUB_FULL = "0";
            SUPERSEDE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON;
            gSUPERSEDE.Add(SUPERSEDE);
            // intLackNum is passed by ref, so the caller sees the reduced count. There is no lower
            // bound, so a count of 1 becomes -1.
            intLackNum = intLackNum - 2;
        }

        /// <summary>
        /// 添加临时表
        /// </summary>
        /// <param name="prP_PLATE">当前钢板</param>
        /// <param name="prorder">当前钢板替代的订单</param>
        /// <param name="intLackNum">当前替代订单缺失数</param>
        /// <param name="intSubNum">当前钢板替代数量</param>
        /// <param name="strSubKND">钢板类型</param>
        /// <param name="STLGRD">钢种</param>
        /// <param name="strINV">库存</param>
        public static void AddTempData1(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, int intLackNum, int intSubNum, string strSubKND, string STLGRD, string strINV, bool isMANUAL)
        {
            // INTONE and INTORN are the EFF_RATE and SUB_RATE values that the manual-match check
            // below compares against.
            int INTONE = 1;
            int INTORN = 100;
            TEMP_DATA model = new TEMP_DATA();
            model.PLATE_NO = prP_PLATE.PLATE_NO;
            decimal decLen = ConverDataToDecimal(prorder.ORD_LEN);
            // Only orders 6000 or shorter get the default grade "1" when STLGRD is null or empty.
            // Longer orders keep the empty value in model.STLGRD.
            if (decLen <= 6000)
            {
                if (string.IsNullOrEmpty(STLGRD))
                {
                    STLGRD = "1";
                }
            }
            // Unlike Save_Data2, the piece count comes from intSubNum. For example, order
            // 2000×5000 with intSubNum 3 on a 2500×12000 plate gives 30,000,000 / 30,000,000 × 100
            // = 100.00, the value the manual check tests for.
            model.SUB_RATE = Math.Round((Convert.ToDecimal(prorder.ORD_WID) * decLen * intSubNum) / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN)) * 100, 2);
            model.ORD_NO = prorder.ORD_NO;
            model.ORD_ITEM = prorder.ORD_ITEM;
            // DEF_NUM stores the caller's lack count as passed in. This method takes it by value
            // and does not reduce it.
            model.DEF_NUM = intLackNum;
            model.LACK_NUM = ConverDataToInt(prorder.SUB_LACK_NUM);
            model.SUB_PRI = "1";
            model.SUB_NUM = intSubNum;
            model.SUB_KND = strSubKND;
            model.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON;
            if (prP_PLATE.PROC_CD == "DZE" || prP_PLATE.PROC_CD == "DZB")
            {
                model.SUB_NUM = intSubNum;
            }
            // For XAC plates, the kind is C when gTPM has no entry for this plate, order and item.
            // It is P when any matching entry's RETURN_RESULTS contains one of the three listed
            // words. When entries exist but none has those words, strSubKND is kept.
            if (prP_PLATE.PROC_CD == "XAC")
            {
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() == 0)
                {
                    model.SUB_KND = "C";
                }
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && (TPM.RETURN_RESULTS.Contains("取样") || TPM.RETURN_RESULTS.Contains("物理") || TPM.RETURN_RESULTS.Contains("化学"))).Count() > 0)
                {
                    model.SUB_KND = "P";
                }
            }
            else
            {
                // Every other process code gets kind P, so strSubKND only survives in the XAC case
                // above.
                model.SUB_KND = "P";
            }

            // A manual match forces kind C when the rate is exactly 100 and EFF_RATE equals 1.
            model.EFF_RATE = SetEffRate(prP_PLATE, prorder);
            // This check runs after the process-code choice, so it overrides both C and P. The
            // decimal SUB_RATE 100.00 compares equal to the int 100.
            if (model.EFF_RATE == INTONE && model.SUB_RATE == INTORN && isMANUAL == true)
            {
                model.SUB_KND = "C";
            }
            model.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON;
            model.LEN = prP_PLATE.LEN;
            model.WID = prP_PLATE.WID;
            model.ORD_LEN = prorder.ORD_LEN;
            model.ORD_WID = prorder.ORD_WID;
            model.STLGRD = STLGRD;
            model.INV = strINV;
            model.STDSPEC = prorder.STDSPEC;
            model.CUST_DEL_TO_DATE = prorder.CUST_DEL_TO_DATE;
            // The candidate is added only when the plate length is at least DecSPLITTING_LEN or
            // SPLITTING is null. A shorter plate with SPLITTING set is not recorded anywhere.
            if (ConverDataToDecimal(model.LEN) < DecSPLITTING_LEN && model.SPLITTING != null)
            {

            }
            else
            {
                gPhyTEMP_DATA.Add(model);
            }
        }
    }
}
