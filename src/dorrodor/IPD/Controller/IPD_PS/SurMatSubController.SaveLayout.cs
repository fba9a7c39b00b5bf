/*
 * Turns one plate-to-order substitution into rows on the class's shared static lists. The plate
 * number goes to ltPlateNo, one SUPERSEDE row goes to gSUPERSEDE, and one or more SUPERSEDE_ORDER
 * placement rows go to gSUPERSEDE_ORDER. The SUPERSEDE row holds usage rates, offcut sizes and
 * weights. SaveData reads the threshold DecEFF_LEN and the preloaded lists gltTBSubRules,
 * gQP_QLTY_MATR_MAIN and gTPM, so these must be filled before it is called. Each call only
 * appends, so saving the same plate twice adds duplicate rows.
 */
using System;
using System.Linq;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using log4net;
using System.Data;
using System.Collections.Concurrent;
using SinglePlateHandle.Common;
using SinglePlateHandle.Enity;

namespace dorrodor.IPD.Controller.IPD_PS
{
    /// <summary>
    /// 余材降级程序
    /// </summary>
    public partial class SurMatSubController
    {
        #region 统一储存数据
        /// <summary>
        /// Builds the SUPERSEDE row from three sources: plate dimensions, the order item, and the
        /// piece count prTempData.SUB_NUM. It then adds placement rows, taken from the optional
        /// layout in solution or, when solution is null, from the single offcut computed here.
        /// </summary>
        public static void SaveData(dorrodor.IPD.Entity.IpdPs.GP_PLATE prP_PLATE, dorrodor.IPD.Entity.IpdPs.BP_ORDER_ITEM prorder, dorrodor.IPD.Entity.IpdPs.TEMP_DATA prTempData, Solution solution)
        {
            #region  替代
            dorrodor.IPD.Entity.IPD_PS.SUPERSEDE prSuper = new dorrodor.IPD.Entity.IPD_PS.SUPERSEDE();
            // The plate number is added before any conversion below runs. If a later conversion
            // throws, the number stays in ltPlateNo with no matching SUPERSEDE row.
            ltPlateNo.Add(prP_PLATE.PLATE_NO);


            // Picks the SUB_RATE denominator. If the length left after SUB_NUM pieces reaches
            // DecEFF_LEN, the rate is measured against a strip of plate width by order length;
            // otherwise it is measured against the whole plate. Example: plate 2000x10000, order
            // 1000x3000, SUB_NUM 2 leaves 4000. With DecEFF_LEN at most 4000 the rate is 100.00,
            // otherwise 30.00. A zero plate width or order length makes the decimal division
            // throw.
            if ((System.Convert.ToDecimal(prP_PLATE.LEN)) - (System.Convert.ToDecimal(prorder.ORD_LEN) * System.Convert.ToDecimal(prTempData.SUB_NUM)) >= DecEFF_LEN)//有效长度
            {
                prSuper.SUB_RATE = (Math.Round((System.Convert.ToDecimal(prorder.ORD_WID) * System.Convert.ToDecimal(prorder.ORD_LEN) * System.Convert.ToDecimal(prTempData.SUB_NUM)) / (System.Convert.ToDecimal(prP_PLATE.WID) * System.Convert.ToDecimal(prorder.ORD_LEN)) * 100, 2)).ToString();

            }
            else
            {
                prSuper.SUB_RATE = (Math.Round((System.Convert.ToDecimal(prorder.ORD_WID) * System.Convert.ToDecimal(prorder.ORD_LEN) * System.Convert.ToDecimal(prTempData.SUB_NUM)) / (System.Convert.ToDecimal(prP_PLATE.WID) * System.Convert.ToDecimal(prP_PLATE.LEN)) * 100, 2)).ToString();
            }
            // EFF_RATE always uses the strip denominator, so it equals SUB_RATE whenever the first
            // branch above was taken.
            prSuper.EFF_RATE = (Math.Round((System.Convert.ToDecimal(prorder.ORD_WID) * System.Convert.ToDecimal(prorder.ORD_LEN) * System.Convert.ToDecimal(prTempData.SUB_NUM)) / (System.Convert.ToDecimal(prP_PLATE.WID) * System.Convert.ToDecimal(prorder.ORD_LEN)) * 100, 2)).ToString();

            // The compare is numeric, so "100.00" counts as 100. Any other rate, including above
            // 100, gives TRIMMING "2".
            if (ConverDataToDecimal(prSuper.SUB_RATE) == 100)
            {
                prSuper.TRIMMING = "1";
            }
            else
            {
                prSuper.TRIMMING = "2";
            }

            // Sets the offcut size (SUB_US_*) and the cut position (SUB_CUT_*). A single piece is
            // cut at the order's length and width.
            if (System.Convert.ToDecimal(prTempData.SUB_NUM) == 1)
            {
                prSuper.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(prorder.ORD_WID)).ToString();
                prSuper.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                prSuper.SUB_CUT_X = ConverDataToDecimal(prorder.ORD_LEN).ToString();
                prSuper.SUB_CUT_Y = ConverDataToDecimal(prorder.ORD_WID).ToString();
            }
            else
            {
                // When all pieces fit end to end along the plate length, they are stacked
                // lengthwise and the offcut is the remaining length.
                if (ConverDataToDecimal(prP_PLATE.LEN) >= System.Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN))
                {
                    prSuper.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(prorder.ORD_WID)).ToString();
                    prSuper.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - System.Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                    prSuper.SUB_CUT_X = (System.Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                    prSuper.SUB_CUT_Y = ConverDataToDecimal(prorder.ORD_WID).ToString();
                }
                else
                {
                    // Otherwise the pieces are taken across the width, and SUB_CUT_X gets the same
                    // value as SUB_US_WID. Example: plate 2000x5000, order 1000x3000, SUB_NUM 2
                    // gives SUB_US_LEN 2000, SUB_US_WID 0, SUB_CUT_X 0, SUB_CUT_Y 3000.
                    prSuper.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                    prSuper.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - System.Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_WID)).ToString();
                    prSuper.SUB_CUT_X = (ConverDataToDecimal(prP_PLATE.WID) - System.Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_WID)).ToString();
                    prSuper.SUB_CUT_Y = ConverDataToDecimal(prorder.ORD_LEN).ToString();
                }
            }

            // From here on the row is a copy: plate data fills the GP_, BOB_ and BOO_ fields, and
            // the order item fills the BOI_ fields. The weight code below reads these copies back,
            // so they must be set first.
            prSuper.STLGRD = prP_PLATE.STLGRD;
            prSuper.PLATE_NO = prP_PLATE.PLATE_NO;
            prSuper.APLY_STDSPEC = prP_PLATE.APLY_STDSPEC;
            prSuper.PROC_CD = prP_PLATE.PROC_CD;
            prSuper.THK = prorder.ORD_THK;
            prSuper.WID = prorder.ORD_WID;
            prSuper.LEN = prorder.ORD_LEN;
            prSuper.PLATE_SIZE = prP_PLATE.THK + "*" + prP_PLATE.WID + "*" + prP_PLATE.LEN;
            prSuper.ORD_NO = prorder.ORD_NO;
            prSuper.ORD_ITEM = prorder.ORD_ITEM;
            prSuper.TRIMMING_WID = "0";
            prSuper.TRIMMING_LEN = "0";
            prSuper.SURPLUS_WID = "0";
            prSuper.SURPLUS_LEN = "0";
            prSuper.WGT = "0";
            prSuper.REDO_HOT = "";
            prSuper.SIZE_KND = "";
            // Local clock time in 24-hour "yyyy-MM-dd HH:mm:ss" text.
            prSuper.SUB_DATE = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            prSuper.GP_THK = ConverDataToDecimal(prP_PLATE.GP_THK).ToString();
            prSuper.GP_WID = ConverDataToDecimal(prP_PLATE.GP_WID).ToString();
            prSuper.GP_LEN = ConverDataToDecimal(prP_PLATE.GP_LEN).ToString();
            prSuper.GP_WGT = ConverDataToDecimal(prP_PLATE.GP_WGT).ToString();
            prSuper.GP_APLY_STDSPEC = prP_PLATE.APLY_STDSPEC;
            prSuper.GP_ORD_FL = prP_PLATE.ORD_FL;
            prSuper.GP_SURF_GRD = prP_PLATE.SURF_GRD;
            prSuper.BOI_ORD_NO = prorder.ORD_NO;
            prSuper.BOI_ORD_ITEM = prorder.ORD_ITEM;
            prSuper.BOI_STDSPEC = prorder.STDSPEC;
            prSuper.BOI_ORD_THK = ConverDataToDecimal(prorder.ORD_THK).ToString();
            prSuper.BOI_ORD_WID = ConverDataToDecimal(prorder.ORD_WID).ToString();
            prSuper.BOI_ORD_LEN = ConverDataToDecimal(prorder.ORD_LEN).ToString();
            prSuper.BOI_WGT_UNIT = prorder.ORD_WGT;
            prSuper.BOI_CUST_CD = prorder.CUST_CD;
            prSuper.BOI_ENDUSE_CD = prorder.ENDUSE_CD;
            prSuper.BOI_ORD_KND = prorder.ORD_KND;
            prSuper.BOB_ORD_NO = prP_PLATE.BOB_ORD_NO;
            prSuper.BOB_ORD_ITEM = prP_PLATE.BOB_ORD_ITEM;
            prSuper.BOB_STDSPEC = prP_PLATE.BOB_STDSPEC;
            prSuper.BOB_ORD_THK = ConverDataToDecimal(prP_PLATE.BOB_ORD_THK).ToString();
            prSuper.BOB_ORD_WID = ConverDataToDecimal(prP_PLATE.BOB_ORD_WID).ToString();
            prSuper.BOB_ORD_LEN = ConverDataToDecimal(prP_PLATE.BOB_ORD_LEN).ToString();
            prSuper.BOB_WGT_UNIT = prP_PLATE.BOB_WGT_UNIT;
            prSuper.BOB_CUST_CD = prP_PLATE.BOB_CUST_CD;
            prSuper.BOB_ENDUSE_CD = prP_PLATE.BOB_ENDUSE_CD;
            prSuper.BOB_ORD_KND = prP_PLATE.BOB_ORD_KND;
            prSuper.BOO_ORD_NO = prP_PLATE.BOO_ORD_NO;
            prSuper.BOO_ORD_ITEM = prP_PLATE.BOO_ORD_ITEM;
            prSuper.BOO_STDSPEC = prP_PLATE.BOO_STDSPEC;
            prSuper.BOO_ORD_THK = ConverDataToDecimal(prP_PLATE.BOO_ORD_THK).ToString();
            prSuper.BOO_ORD_WID = ConverDataToDecimal(prP_PLATE.BOO_ORD_WID).ToString();
            prSuper.BOO_ORD_LEN = ConverDataToDecimal(prP_PLATE.BOO_ORD_LEN).ToString();
            prSuper.BOO_WGT_UNIT = prP_PLATE.BOO_WGT_UNIT;
            prSuper.BOO_CUST_CD = prP_PLATE.BOO_CUST_CD;
            prSuper.SUB_USER = prP_PLATE.SUB_USER;
            // The remark fields, SUB_DIR and SUB_NUM get fixed literals on every row. SUB_NUM is
            // stored as "1" whatever prTempData.SUB_NUM held.
            prSuper.SUR_PRO_REM = "产品备注";
            prSuper.GP_PLT = prP_PLATE.PLT;
            prSuper.GP_PROD_TIME = prP_PLATE.PROD_TIME;
            prSuper.SUR_FIR_TIM = "首次降级时间";
            prSuper.GP_WOO_RSN = prP_PLATE.WOO_RSN;
            prSuper.SUR_COM = "责任单位";
            prSuper.SUB_NUM = "1";
            prSuper.SUB_DIR = "H";
            prSuper.SUB_LOS_WGT = "0";
            prSuper.SUB_FOR = "Y";
            prSuper.SUB_REM = "替代备注";
            prSuper.GP_CUR_INV = prP_PLATE.CUR_INV;
            prSuper.GP_TRIM_FL = prP_PLATE.TRIM_FL;
            prSuper.GP_SIZE_KND = prP_PLATE.SIZE_KND;
            prSuper.ORD_REM = "订单备注";
            prSuper.GP_UST_RLT_CD = prP_PLATE.UST_RLT_CD;
            prSuper.GP_GAS_FL = prP_PLATE.GAS_FL;
            prSuper.GP_CL_FL = prP_PLATE.CL_FL;
            prSuper.GP_HTM_CNT = prP_PLATE.HTM_CNT;
            prSuper.GP_STLGRD = prP_PLATE.STLGRD;
            prSuper.BOI_SURFACE_REQUESTS = prorder.SURFACE_REQUESTS;
            prSuper.BOI_VESSEL_NO = prorder.VESSEL_NO;
            prSuper.BOI_SIDEMARK = prorder.SIDEMARK;
            prSuper.BOI_FACEPAINT = prorder.FACEPAINT;
            prSuper.BOI_SEALMEMO = prorder.SEALMEMO;
            prSuper.BOI_ORD_PROD_END_TIME = prorder.ORD_PROD_END_TIME;
            prSuper.BOI_PROD_CD = prorder.PROD_CD;
            prSuper.BOI_DOME_FL = prorder.DOME_FL;
            prSuper.BOI_DEL_TO_DATE = prorder.CUST_DEL_TO_DATE;
            prSuper.PROD_GRD = prP_PLATE.PROD_GRD;
            prSuper.CUR_INV = prP_PLATE.CUR_INV;
            prSuper.LOC = prP_PLATE.LOC;
            prSuper.PRICE_GRD = prP_PLATE.PRICE_GRD;
            prSuper.SUB_LACK_NUM = prorder.SUB_LACK_NUM;
            prSuper.SUB_LACK_WGT = prorder.SUB_LACK_WGT;
            prSuper.ORD_WGT = prorder.ORD_WGT;
            prSuper.SLAB_LACK_NUM = prorder.SLAB_LACK_NUM;
            prSuper.LACK_NUM = prorder.LACK_NUM;
            prSuper.SUB_FULL = prTempData.SUB_KND;
            // This is the temp data's value; the weight code below uses a local of the same name
            // taken from the rules list instead.
            prSuper.SUB_LACK_CON = prTempData.SUB_LACK_CON;
            // This compare is numeric, so a rate formatted with trailing zeros, such as "100.00",
            // matches as well as "100". The TRIMMING choice above depends on the same compare.
            if (ConverDataToDecimal(prSuper.SUB_RATE) == 100)
            {
                // Full use: the whole plate is the cut piece, so no offcut or scrap weight is
                // recorded.
                prSuper.CUTTING_LEN = prSuper.GP_LEN;
                prSuper.CUTTING_WID = prSuper.GP_WID;
                prSuper.CUTTING_THK = prSuper.GP_THK;
                // Each millimetre dimension is divided by 1000, the product is scaled by 7.85, and
                // the result is rounded to 3 places. Example: 10000x2000x20 gives 10*2*0.02*7.85 =
                // 3.14.
                decimal dcwgt = ConverDataToDecimal(prSuper.GP_LEN) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 * ConverDataToDecimal(prSuper.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                prSuper.Cutting_WGT = Math.Round(dcwgt, 3).ToString();
                prSuper.SUB_PLATE_WGT = "0";
                prSuper.STEEL_SCRAP_WGT = "0";
                // IS_END is "是" once the order has no pieces left to cover (LACK_NUM zero or
                // below), else "否".
                if (prTempData.LACK_NUM <= 0) prSuper.IS_END = "是"; else prSuper.IS_END = "否";
            }
            else
            {
                var drule = "";

                string SUB_LACK_CON = string.Empty;

                // Only the first rule's EFF_LEN is used; with no rules loaded the threshold stays
                // an empty string.
                if (gltTBSubRules.Count > 0)
                {
                    SUB_LACK_CON = gltTBSubRules[0].EFF_LEN;
                }
                //获取余材剪切
                var CutList = gQP_QLTY_MATR_MAIN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
                if (CutList.Count > 0)
                {
                    drule = CutList[0].SMP_LEN;
                }
                else
                {
                    drule = "0";
                }
                decimal plwid = ConverDataToDecimal(prP_PLATE.WID);
                decimal plordwid = ConverDataToDecimal(prorder.ORD_WID);
                bool bdwWid = true;
                // bdwWid ends up false when the plate is wider than the order by more than the
                // allowance. It is decided here, before drule may be reset to "0" below. Example:
                // plate 2000, order 1800, allowance 300: 200 and -800 are both not above 300, so
                // bdwWid stays true.
                if (plwid - plordwid > ConverDataToDecimal(drule) || (plwid / 2) - plordwid > ConverDataToDecimal(drule))
                {
                    bdwWid = false;
                }

                //判断当前订单是否上工序手动切边
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("物理")).Count() == 0)
                {
                    // Reached when gTPM has no row for this plate, order and item whose
                    // RETURN_RESULTS contains "物理". The allowance then drops out of the weights
                    // below, but bdwWid keeps its earlier result.
                    drule = "0";
                }
                // If the rule's effective length is greater than the offcut length, the offcut is
                // not kept: SUB_PLATE_WGT is "0" and that steel counts as scrap. Otherwise the
                // leftover length is weighed as a sub plate.
                if ((ConverDataToDecimal(SUB_LACK_CON)) > (ConverDataToDecimal(prSuper.SUB_US_LEN)))
                {
                    if (bdwWid)
                    {

                        // With bdwWid true, the allowance is added to the order length. The kept
                        // piece (dcoldwgt) uses the order width, while the cut weight (dwgt) uses
                        // the full GP width.
                        decimal dcoldwgt = (ConverDataToDecimal(prSuper.BOI_ORD_LEN) + ConverDataToDecimal(drule)) / 1000 * ConverDataToDecimal(prSuper.BOI_ORD_WID) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dwgt = (ConverDataToDecimal(prSuper.BOI_ORD_LEN) + ConverDataToDecimal(drule)) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        // Scrap is the whole GP plate, scaled by 7.783275 rather than 7.85, minus
                        // the kept piece. Any non-positive result is stored as "0".
                        decimal dswgt = ConverDataToDecimal(prSuper.GP_LEN) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 * ConverDataToDecimal(prSuper.GP_THK) / 1000 * ConverDataToDecimal(7.783275) - dcoldwgt;

                        // This unrounded value is replaced by the rounded one a few lines down.
                        prSuper.Cutting_WGT = dwgt.ToString();
                        if (dswgt > 0) prSuper.STEEL_SCRAP_WGT = Math.Round(dswgt, 3).ToString(); else prSuper.STEEL_SCRAP_WGT = "0";
                        prSuper.SUB_PLATE_WGT = "0";
                        prSuper.Cutting_WGT = Math.Round(dwgt, 3).ToString();
                    }
                    else
                    {
                        // With bdwWid false, the allowance goes on the width of the kept piece
                        // instead, and the cut weight takes no allowance at all.
                        decimal dcoldwgt = ConverDataToDecimal(prSuper.BOI_ORD_LEN) / 1000 * (ConverDataToDecimal(prSuper.BOI_ORD_WID) + ConverDataToDecimal(drule)) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dwgt = (ConverDataToDecimal(prSuper.BOI_ORD_LEN) + 0) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dswgt = ConverDataToDecimal(prSuper.GP_LEN) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 * ConverDataToDecimal(prSuper.GP_THK) / 1000 * ConverDataToDecimal(7.783275) - dcoldwgt;

                        prSuper.Cutting_WGT = dwgt.ToString();
                        if (dswgt > 0) prSuper.STEEL_SCRAP_WGT = Math.Round(dswgt, 3).ToString(); else prSuper.STEEL_SCRAP_WGT = "0";
                        prSuper.SUB_PLATE_WGT = "0";
                        prSuper.Cutting_WGT = Math.Round(dwgt, 3).ToString();
                    }
                }
                else
                {

                    if (bdwWid)
                    {
                        // dcutWid is the sub plate: the plate length left after the order length
                        // and the allowance, across the full GP width and thickness.
                        decimal dcutWid = (ConverDataToDecimal(prSuper.GP_LEN) - ConverDataToDecimal(prSuper.BOI_ORD_LEN) - ConverDataToDecimal(drule)) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 *
                        ConverDataToDecimal(prSuper.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dcoldwgt = (ConverDataToDecimal(prSuper.BOI_ORD_LEN) + ConverDataToDecimal(drule)) / 1000 * ConverDataToDecimal(prSuper.BOI_ORD_WID) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dwgt = (ConverDataToDecimal(prSuper.BOI_ORD_LEN) + ConverDataToDecimal(drule)) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        // Example with GP 10000x2000x20, order 3000x1800x20 and allowance 0. The
                        // whole plate is 3.11331, minus 0.8478 kept and 2.198 sub plate, giving
                        // scrap 0.068. The cut weight is 0.942 and the sub plate weight 2.198.
                        decimal dswgt = ConverDataToDecimal(prSuper.GP_LEN) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 * ConverDataToDecimal(prSuper.GP_THK) / 1000 * ConverDataToDecimal(7.783275) - dcoldwgt - dcutWid;
                        if (dswgt > 0) prSuper.STEEL_SCRAP_WGT = Math.Round(dswgt, 3).ToString(); else prSuper.STEEL_SCRAP_WGT = "0";
                        prSuper.Cutting_WGT = Math.Round(dwgt, 3).ToString();
                        prSuper.SUB_PLATE_WGT = Math.Round(dcutWid, 3).ToString();
                    }
                    else
                    {
                        // Same as above, but the sub plate length is not reduced by the allowance,
                        // since the allowance sits on the width here.
                        decimal dcutWid = (ConverDataToDecimal(prSuper.GP_LEN) - ConverDataToDecimal(prSuper.BOI_ORD_LEN)) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 *
                        ConverDataToDecimal(prSuper.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dcoldwgt = ConverDataToDecimal(prSuper.BOI_ORD_LEN) / 1000 * (ConverDataToDecimal(prSuper.BOI_ORD_WID) + ConverDataToDecimal(drule)) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dwgt = (ConverDataToDecimal(prSuper.BOI_ORD_LEN) + 0) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 *
                        ConverDataToDecimal(prSuper.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dswgt = ConverDataToDecimal(prSuper.GP_LEN) / 1000 * ConverDataToDecimal(prSuper.GP_WID) / 1000 * ConverDataToDecimal(prSuper.GP_THK) / 1000 * ConverDataToDecimal(7.783275) - dcoldwgt - dcutWid;
                        if (dswgt > 0) prSuper.STEEL_SCRAP_WGT = Math.Round(dswgt, 3).ToString(); else prSuper.STEEL_SCRAP_WGT = "0";
                        prSuper.Cutting_WGT = Math.Round(dwgt, 3).ToString();
                        prSuper.SUB_PLATE_WGT = Math.Round(dcutWid, 3).ToString();
                    }
                }

                // Same end-of-order flag as in the full-use branch.
                if (prTempData.LACK_NUM <= 0) prSuper.IS_END = "是"; else prSuper.IS_END = "否";
            }
            // The row is added only after every field, weights included, has been set.
            gSUPERSEDE.Add(prSuper);
            #endregion

            #region 降级订单
            dorrodor.IPD.Entity.IpdPs.SUPERSEDE_ORDER prSO = new Entity.IpdPs.SUPERSEDE_ORDER();
            // With a layout, each placed square becomes its own row, carrying the order data
            // attached to that square. An empty placeSquareList adds no row.
            if (solution != null)
            {
                foreach (PlaceSquare place in solution.placeSquareList)
                {
                    prSO = new Entity.IpdPs.SUPERSEDE_ORDER();
                    prSO.X = ConverDataToDecimal(place.x);
                    prSO.Y = ConverDataToDecimal(place.y);
                    prSO.WID = ConverDataToDecimal(place.w);
                    // The square's l is stored in HEIGTH and its w in WID.
                    prSO.HEIGTH = ConverDataToDecimal(place.l);
                    prSO.PLATE_NO = prP_PLATE.PLATE_NO;
                    prSO.ORD_NO = place.Ord_no;
                    prSO.ORD_ITEM = place.ORD_ITEM;
                    prSO.STDSPEC = place.BOI.STDSPEC;
                    prSO.ORD_THK = ConverDataToDecimal(place.BOI.ORD_THK);
                    prSO.ORD_WID = ConverDataToDecimal(place.BOI.ORD_WID);
                    prSO.ORD_LEN = ConverDataToDecimal(place.BOI.ORD_LEN);
                    prSO.ORD_WGT = place.BOI.ORD_WGT;
                    prSO.CUST_CD = place.BOI.CUST_CD;
                    prSO.ENDUSE_CD = place.BOI.ENDUSE_CD;
                    prSO.ORD_KND = place.BOI.ORD_KND;
                    gSUPERSEDE_ORDER.Add(prSO);

                }
            }
            else
            {
                // Without a layout, one row describes the offcut computed above, tied to this
                // call's order item.
                prSO = new Entity.IpdPs.SUPERSEDE_ORDER();
                prSO.X = ConverDataToDecimal(prSuper.SUB_CUT_X);
                prSO.Y = ConverDataToDecimal(prSuper.SUB_CUT_Y);
                // WID takes the offcut length and HEIGTH the offcut width, with the cut position
                // as X and Y.
                prSO.WID = ConverDataToDecimal(prSuper.SUB_US_LEN);
                prSO.HEIGTH = ConverDataToDecimal(prSuper.SUB_US_WID);
                prSO.PLATE_NO = prP_PLATE.PLATE_NO;
                prSO.ORD_NO = prSuper.BOI_ORD_NO;
                prSO.ORD_ITEM = prSuper.BOI_ORD_ITEM;
                prSO.STDSPEC = prSuper.BOI_STDSPEC;
                prSO.ORD_THK = ConverDataToDecimal(prSuper.BOI_ORD_THK);
                prSO.ORD_WID = ConverDataToDecimal(prSuper.BOI_ORD_WID);
                prSO.ORD_LEN = ConverDataToDecimal(prSuper.BOI_ORD_LEN);
                prSO.ORD_WGT = prSuper.BOI_WGT_UNIT;                
                prSO.CUST_CD = prSuper.BOI_CUST_CD;
                prSO.ENDUSE_CD = prSuper.BOI_ENDUSE_CD;
                prSO.ORD_KND = prSuper.BOI_ORD_KND;
                gSUPERSEDE_ORDER.Add(prSO);
            }
            #endregion
        }
        #endregion

    }
}
