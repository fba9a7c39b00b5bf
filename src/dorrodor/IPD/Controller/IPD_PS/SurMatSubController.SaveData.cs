/*
 * Builds one substitution record (SUPERSEDE) for a plate matched to an order item, plus its
 * cut-position rows (SUPERSEDE_ORDER), and appends both to class-level lists. SaveData first
 * writes the processed length from TEMP_DATA back into the order item. It then derives the
 * remaining and cut sizes and copies plate, order, pairing and cost fields. It computes cut,
 * surplus and scrap weights along a branch chosen by the substitution rate, the remaining length
 * against the rule's effective length, and whether the surplus is split. It reads the class-level
 * lookups gltTBSubRules, gQP_QLTY_MATR_MAIN and gTPM, and the method itself only appends to
 * ltPlateNo, gSUPERSEDE and gSUPERSEDE_ORDER.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity;
using Newtonsoft.Json.Linq;
using dorrodor.IPD.Entity.IPD_PS;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 保存数据
        /// 替代标记    20191211
        /// </summary>
        /// <param name="prP_PLATE">钢板对象</param>
        /// <param name="prorder">母材对象</param>
        /// <param name="prTempData">料型处理结果数据对象</param>
        /// <param name="ltResultPos">多切的结果集</param>
        public static void SaveData(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, TEMP_DATA prTempData, List<RESULT_POS> ltResultPos = null)
        {
            // iSubScale multiplies EFF_RATE before rounding, so a ratio of 0.8765 is stored as
            // "87.65". SUB_RATE is not scaled, so it has to be on a 0–100 scale for the text
            // checks against "100" below to match.
            int iSubScale = 100;//替代比例

            // subData gathers every output field and is added to gSUPERSEDE only after all the
            // branches below have filled it.
            SUPERSEDE subData = new SUPERSEDE();

            // The plate number goes into ltPlateNo before any calculation, so it is listed even if
            // a later conversion throws.
            ltPlateNo.Add(prP_PLATE.PLATE_NO);

            // This overwrites the caller's order object. From here on, prorder.ORD_LEN holds the
            // processed length from prTempData, and every size, weight and LEN field below uses
            // that value.
            prorder.ORD_LEN = prTempData.ORD_LEN;

            // SUB_RATE is rounded to two decimals and then compared as text. For example, 99.996
            // rounds to 100 and prints "100", so TRIMMING becomes "1", while 99.99 gives "99.99"
            // and TRIMMING "2". The same text test later selects the full-plate weight branch.
            subData.SUB_RATE = Math.Round(Convert.ToDouble(prTempData.SUB_RATE), 2).ToString();
            subData.EFF_RATE = Math.Round(Convert.ToDouble(prTempData.EFF_RATE * iSubScale), 2).ToString();
            if (subData.SUB_RATE == "100")
            {
                subData.TRIMMING = "1";
            }
            else
            {
                subData.TRIMMING = "2";
            }

            // For one piece, the remainders are plate size minus order size and the cut point is
            // the order's length and width. For example, plate 2500×12000 with order 2000×5000
            // gives SUB_US_WID 500, SUB_US_LEN 7000, SUB_CUT_X 5000 and SUB_CUT_Y 2000.
            if (Convert.ToDecimal(prTempData.SUB_NUM) == 1)
            {
                subData.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(prorder.ORD_WID)).ToString();
                subData.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                subData.SUB_CUT_X = (ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                subData.SUB_CUT_Y = (ConverDataToDecimal(prorder.ORD_WID)).ToString();
            }
            else
            {
                //长轧
                if (ConverDataToDecimal(prP_PLATE.LEN) >= Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN))
                {
                    // Several pieces are laid along the length when plate length ≥ SUB_NUM × order
                    // length. For example, length 12000, SUB_NUM 2 and order length 5000 give
                    // 12000 ≥ 10000, so SUB_US_LEN = 2000 and SUB_CUT_X = 10000.
                    subData.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(prorder.ORD_WID)).ToString();
                    subData.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                    subData.SUB_CUT_X = (Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                    subData.SUB_CUT_Y = (ConverDataToDecimal(prorder.ORD_WID)).ToString();
                }
                else//宽轧
                {
                    // Otherwise the pieces are laid across the width. The width remainder is plate
                    // width minus SUB_NUM × order width, SUB_CUT_X takes that same width
                    // remainder, and SUB_CUT_Y is the order length.
                    subData.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                    subData.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_WID)).ToString();
                    subData.SUB_CUT_X = (ConverDataToDecimal(prP_PLATE.WID) - Convert.ToDecimal(prTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_WID)).ToString();
                    subData.SUB_CUT_Y = (ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                }
            }


            #region 赋值部分
            subData.STLGRD = prP_PLATE.STLGRD;
            subData.PLATE_NO = prP_PLATE.PLATE_NO;
            subData.APLY_STDSPEC = prP_PLATE.APLY_STDSPEC;
            subData.PROC_CD = prP_PLATE.PROC_CD;


            // The target THK, WID and LEN come from the order. LEN is the length already replaced
            // by prTempData.ORD_LEN.
            subData.THK = prorder.ORD_THK;
            subData.WID = prorder.ORD_WID;
            subData.LEN = prorder.ORD_LEN;
            // PLATE_SIZE joins the plate's raw THK, WID and LEN values with "*", e.g.
            // "20*2500*12000", with no numeric conversion.
            subData.PLATE_SIZE =
            prP_PLATE.THK + "*" +
            prP_PLATE.WID + "*" +
            prP_PLATE.LEN;

            subData.ORD_NO = prorder.ORD_NO;
            subData.ORD_ITEM = prorder.ORD_ITEM;
            // Trimming and surplus sizes and WGT start at "0". WGT is not changed afterwards; it
            // is copied into Cutting_WGT and BOI_WGT_UNIT when SUB_FULL is "C".
            subData.TRIMMING_WID = "0";
            subData.TRIMMING_LEN = "0";
            subData.SURPLUS_WID = "0";
            subData.SURPLUS_LEN = "0";
            subData.WGT = "0";
            subData.REDO_HOT = "";

            subData.SIZE_KND = prorder.SIZE_KND;

            // The timestamp uses the local clock in "yyyy-MM-dd HH:mm:ss" form.
            subData.SUB_DATE = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // GP_Y_* hold the plate's THK, WID, LEN and WGT, while GP_* hold its GP_-prefixed
            // sizes. The weight branches below read only the GP_* values.
            subData.GP_Y_THK = ConverDataToDecimal(prP_PLATE.THK).ToString();
            subData.GP_Y_WID = ConverDataToDecimal(prP_PLATE.WID).ToString();
            subData.GP_Y_LEN = ConverDataToDecimal(prP_PLATE.LEN).ToString();
            subData.GP_Y_WGT = ConverDataToDecimal(prP_PLATE.WGT).ToString();
            subData.GP_LEN = ConverDataToDecimal(prP_PLATE.GP_LEN).ToString();
            subData.GP_WID = ConverDataToDecimal(prP_PLATE.GP_WID).ToString();
            subData.GP_THK = ConverDataToDecimal(prP_PLATE.GP_THK).ToString();
            subData.GP_WGT = ConverDataToDecimal(prP_PLATE.GP_WGT).ToString();

            subData.GP_APLY_STDSPEC = prP_PLATE.APLY_STDSPEC;
            subData.GP_ORD_FL = prP_PLATE.ORD_FL;
            subData.GP_SURF_GRD = prP_PLATE.SURF_GRD;

            //母材
            subData.BOI_ORD_NO = prorder.ORD_NO;
            // The BOI_ group describes the order item. Its length again comes from
            // prTempData.ORD_LEN, not from any other order field.
            subData.BOI_ORD_ITEM = prorder.ORD_ITEM;
            subData.BOI_STDSPEC = prorder.STDSPEC;
            subData.BOI_ORD_THK = ConverDataToDecimal(prorder.ORD_THK).ToString();
            subData.BOI_ORD_WID = ConverDataToDecimal(prorder.ORD_WID).ToString();
            subData.BOI_ORD_LEN = ConverDataToDecimal(prTempData.ORD_LEN).ToString();
            // BOI_WGT_UNIT is length, width and thickness each divided by 1000, multiplied
            // together and by 7.85, then rounded to three decimals. For example, 10000×2000×20
            // gives 10×2×0.02×7.85 = 3.14.
            subData.BOI_WGT_UNIT = Math.Round((ConverDataToDecimal(prTempData.ORD_LEN)/1000) * (ConverDataToDecimal(prorder.ORD_WID)/1000) * (ConverDataToDecimal(prorder.ORD_THK)/1000) * ConverDataToDecimal(7.85), 3).ToString() ;
            subData.BOI_CUST_CD = prorder.CUST_CD;
            subData.BOI_ENDUSE_CD = prorder.ENDUSE_CD;
            subData.BOI_ORD_KND = prorder.ORD_KND;
            //搭配信息
            subData.BOB_ORD_NO = prP_PLATE.BOB_ORD_NO;
            // The BOB_ and BOO_ groups are copied from the plate. Their sizes pass through
            // ConverDataToDecimal, while weight units and codes are copied as they are.
            subData.BOB_ORD_ITEM = prP_PLATE.BOB_ORD_ITEM;
            subData.BOB_STDSPEC = prP_PLATE.BOB_STDSPEC;
            subData.BOB_ORD_THK = ConverDataToDecimal(prP_PLATE.BOB_ORD_THK).ToString();
            subData.BOB_ORD_WID = ConverDataToDecimal(prP_PLATE.BOB_ORD_WID).ToString();
            subData.BOB_ORD_LEN = ConverDataToDecimal(prP_PLATE.BOB_ORD_LEN).ToString();
            subData.BOB_WGT_UNIT = prP_PLATE.BOB_WGT_UNIT;
            subData.BOB_CUST_CD = prP_PLATE.BOB_CUST_CD;
            subData.BOB_ENDUSE_CD = prP_PLATE.BOB_ENDUSE_CD;
            subData.BOB_ORD_KND = prP_PLATE.BOB_ORD_KND;

            //反搭配订单信息
            subData.BOO_ORD_NO = prP_PLATE.BOO_ORD_NO;
            subData.BOO_ORD_ITEM = prP_PLATE.BOO_ORD_ITEM;
            subData.BOO_STDSPEC = prP_PLATE.BOO_STDSPEC;
            subData.BOO_ORD_THK = ConverDataToDecimal(prP_PLATE.BOO_ORD_THK).ToString();
            subData.BOO_ORD_WID = ConverDataToDecimal(prP_PLATE.BOO_ORD_WID).ToString();
            subData.BOO_ORD_LEN = ConverDataToDecimal(prP_PLATE.BOO_ORD_LEN).ToString();
            subData.BOO_WGT_UNIT = prP_PLATE.BOO_WGT_UNIT;
            subData.BOO_CUST_CD = prP_PLATE.BOO_CUST_CD;
            subData.SUB_USER = prP_PLATE.SUB_USER;


            // Remarks, first-downgrade time and responsible unit are fixed placeholder texts.
            // SUB_NUM is always "1" and SUB_DIR "H" here, whatever prTempData.SUB_NUM was in the
            // size calculation above.
            subData.SUR_PRO_REM = "产品备注";
            subData.GP_PLT = prP_PLATE.PLT;
            subData.GP_PROD_TIME = prP_PLATE.PROD_TIME;
            subData.SUR_FIR_TIM = "首次降级时间";
            subData.GP_WOO_RSN = prP_PLATE.WOO_RSN;
            subData.SUR_COM = "责任单位";
            subData.SUB_NUM = "1";
            subData.SUB_DIR = "H";
            subData.SUB_LOS_WGT = "0";
            subData.SUB_FOR = "Y";
            subData.SUB_REM = "替代备注";
            subData.GP_CUR_INV = prP_PLATE.CUR_INV;
            subData.GP_TRIM_FL = prP_PLATE.TRIM_FL;
            subData.GP_SIZE_KND = prP_PLATE.SIZE_KND;
            subData.ORD_REM = "订单备注";
            subData.GP_UST_RLT_CD = prP_PLATE.UST_RLT_CD;
            subData.GP_GAS_FL = prP_PLATE.GAS_FL;
            subData.GP_CL_FL = prP_PLATE.CL_FL;
            subData.GP_HTM_CNT = prP_PLATE.HTM_CNT;
            subData.GP_STLGRD = prP_PLATE.STLGRD;

            subData.BOI_SURFACE_REQUESTS = prorder.SURFACE_REQUESTS;
            subData.BOI_VESSEL_NO = prorder.VESSEL_NO;
            subData.BOI_SIDEMARK = prorder.SIDEMARK;
            subData.BOI_FACEPAINT = prorder.FACEPAINT;
            subData.BOI_SEALMEMO = prorder.SEALMEMO;
            subData.BOI_ORD_PROD_END_TIME = prorder.ORD_PROD_END_TIME;
            subData.BOI_PROD_CD = prorder.PROD_CD;
            subData.BOI_DOME_FL = prorder.DOME_FL;
            subData.BOI_DEL_TO_DATE = prorder.CUST_DEL_TO_DATE;
            subData.PROD_GRD = prP_PLATE.PROD_GRD;
            subData.CUR_INV = prP_PLATE.CUR_INV;
            subData.LOC = prP_PLATE.LOC;
            subData.PRICE_GRD = prP_PLATE.PRICE_GRD;
            #endregion

            // Shortfall counts and weights come from the order item; only the slab shortfall flag
            // comes from prTempData, through ConverDataToString.
            subData.SUB_LACK_NUM = prorder.SUB_LACK_NUM;
            subData.SLAB_LACK_NUM = prorder.SLAB_LACK_NUM;//20191211  在母材中增加字段
            subData.LACK_NUM = prorder.LACK_NUM;

            subData.SLAB_LACK_FLG = ConverDataToString(prTempData.SLAB_LACK_FLG);
            subData.SUB_LACK_WGT = prorder.SUB_LACK_WGT;
            subData.ORD_WGT = prorder.ORD_WGT;
            // The mode, splitting flag and all cost and price figures pass through from prTempData
            // unchanged; only PROFIT is converted to text.
            subData.SUB_FULL = prTempData.SUB_KND;                      //替代模式 S或N
            subData.SUB_LACK_CON = prTempData.SUB_LACK_CON;              //欠量情况
            subData.SPLITTING = prTempData.SPLITTING;                   //是否切分
            subData.GENUINE_PRICE = prTempData.GENUINE_PRICE;           //正品价格
            subData.ALTERNATIVE_PRICE = prTempData.ALTERNATIVE_PRICE;   //替代后价格
            subData.BREAKAGE_COSTS = prTempData.BREAKAGE_COSTS;         //折损费用
            subData.CUTTING_COSTS = prTempData.CUTTING_COSTS;           //切割费用
            subData.TRANSPORT_COSTS = prTempData.TRANSPORT_COSTS;       //运输费用
            subData.INSPECT_COSTS = prTempData.INSPECT_COSTS;           //探伤费用
            subData.PRICE = prTempData.PRICE;                           //总费用
            subData.Spot_Price = prTempData.Spot_Price;                 //正品钢价格
            subData.Scrap_Price = prTempData.SCRAP_PRICE;               //废品钢价格
            subData.HOISTING_WAREHOUSE = prTempData.HOISTING_WAREHOUSE; //是否货场吊运
            subData.HOISTING_COSTS = prTempData.HOISTING_COSTS;         //吊运成本
            subData.PROFIT = prTempData.PROFIT.ToString();              //盈亏
            subData.IS_SMALL_PLATE = prTempData.IS_SMALL_PLATE;        //20190511 新增是否小钢板

            // dCalculateWeight is used by the full-plate branch and by the first remaining-length
            // case below.
            decimal dCalculateWeight = 0;//用于计算的重量
            //长度|宽度|厚度|切损重量  20191211
            //成材判断
            if (subData.SUB_RATE == "100")
            {
                // For full substitution, the cut size is the whole plate's GP_ size and the cut
                // weight is its computed weight, so no surplus plate or scrap is recorded. IS_END
                // becomes "是" when prTempData.LACK_NUM is zero or less, otherwise "否".
                subData.CUTTING_LEN = subData.GP_LEN;
                subData.CUTTING_WID = subData.GP_WID;
                subData.CUTTING_THK = subData.GP_THK;
                dCalculateWeight = (ConverDataToDecimal(subData.GP_LEN) / 1000) * (ConverDataToDecimal(subData.GP_WID) / 1000) *
                    (ConverDataToDecimal(subData.GP_THK) / 1000) * ConverDataToDecimal(7.85);
                subData.Cutting_WGT = Math.Round(dCalculateWeight, 3).ToString();
                subData.SUB_PLATE_WGT = "0";
                subData.STEEL_SCRAP_WGT = "0";
                //替代欠量
                if (prTempData.LACK_NUM <= 0)
                    subData.IS_END = "是";
                else
                    subData.IS_END = "否";
            }
            else
            {
                // strLEN and strWID come from the first substitution rule only. strINV is the
                // sample length for this order item from the quality data, or "100" when there is
                // none.
                string strINV = string.Empty;
                string strLEN = string.Empty;
                string strWID = string.Empty;

                if (gltTBSubRules.Count > 0)
                {

                    strLEN = gltTBSubRules[0].EFF_LEN;
                    strWID = gltTBSubRules[0].EFF_WID;
                }
                // A row matches only when both ORD_NO and ORD_ITEM match. If several rows match,
                // the first one's SMP_LEN is used.
                List<QP_QLTY_MATR_MAIN> ltQP_QLTY_MATR_MAIN = gQP_QLTY_MATR_MAIN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
                if (ltQP_QLTY_MATR_MAIN.Count > 0)
                {
                    strINV = ltQP_QLTY_MATR_MAIN[0].SMP_LEN;
                }
                else
                {
                    strINV = "100";
                }
                decimal iPlateWid = ConverDataToDecimal(prP_PLATE.WID);   //板宽
                decimal iPlateLen = ConverDataToDecimal(prP_PLATE.LEN);//板长
                decimal iOrdWid = ConverDataToDecimal(prorder.ORD_WID); //订单宽

                // bSurplus stays true only when neither the width margin nor half the plate width
                // minus the order width exceeds strINV. With strINV 100: plate 2050 and order 2000
                // give 50 and −975, so true; plate 2500 and order 2000 give 500 > 100, so false.
                bool bSurplus = true;//余料对分
                if ((iPlateWid - iOrdWid) > ConverDataToDecimal(strINV) || (iPlateWid / 2 - iOrdWid) > ConverDataToDecimal(strINV))
                {
                    bSurplus = false;
                }
                //已有手动取样记录，取样长度按0计
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS != null && TPM.RETURN_RESULTS.Contains("取样")).Count() > 0)
                {
                    // A manual sampling record for this plate and order item whose RETURN_RESULTS
                    // contains "取样" sets the sample allowance to zero. This runs after bSurplus
                    // was decided, so that test still used the quality-data or default length.
                    strINV = "0";
                }
                // In this case the rule's effective length exceeds the remaining length
                // SUB_US_LEN. Both sub-cases below record SUB_PLATE_WGT as "0".
                if (ConverDataToDecimal(strLEN) > ConverDataToDecimal(subData.SUB_US_LEN))//剩余长度>库存 余量不纳入库存
                {
                    if (bSurplus)
                    {
                        // With bSurplus, the reserved weight covers order length plus sample
                        // allowance at order width and thickness. Scrap is the plate's GP_ volume
                        // times 7.783275 minus that reserve, recorded as "0" when not positive.
                        // The cut weight uses full GP_ length and width at order thickness.
                        decimal dSurplusLargeWeight = 0;//余（长度为对分长度，小于库存长度）
                        dSurplusLargeWeight = (ConverDataToDecimal(subData.BOI_ORD_LEN) + ConverDataToDecimal(strINV)) / 1000 * ConverDataToDecimal(subData.BOI_ORD_WID) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        dCalculateWeight = (ConverDataToDecimal(subData.GP_LEN) / 1000) * (ConverDataToDecimal(subData.GP_WID) / 1000) *
                        (ConverDataToDecimal(subData.BOI_ORD_THK) / 1000) * ConverDataToDecimal(7.85);
                        decimal dSLossWeight = (ConverDataToDecimal(subData.GP_LEN) / 1000) * (ConverDataToDecimal(subData.GP_WID) / 1000) *
                        (ConverDataToDecimal(subData.GP_THK) / 1000) * ConverDataToDecimal(7.783275) - dSurplusLargeWeight;//钢板重量-余料重量，可能有负值，根据订单外去判断是否为0
                        subData.Cutting_WGT = dCalculateWeight.ToString();//长度大，余买钢板  Cutting_WGT
                        if (dSLossWeight > 0)
                        {
                            subData.STEEL_SCRAP_WGT = Math.Round(dSLossWeight, 3).ToString();
                        }
                        else
                        {
                            subData.STEEL_SCRAP_WGT = "0";
                        }
                        subData.SUB_PLATE_WGT = "0";
                        subData.Cutting_WGT = Math.Round(dCalculateWeight, 3).ToString();//长度大，余买钢板  Cutting_WGT
                    }
                    else
                    {
                        // Without bSurplus, the sample allowance is added to the order width
                        // instead of the length. The cut weight is order length by full plate
                        // width at order thickness.
                        decimal dSurplusLargeWeight = 0;//余（长度为对分长度，小于库存长度）
                        dSurplusLargeWeight = (ConverDataToDecimal(subData.BOI_ORD_LEN)) / 1000 * (ConverDataToDecimal(subData.BOI_ORD_WID) + ConverDataToDecimal(strINV)) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dCutWeight = (ConverDataToDecimal(subData.BOI_ORD_LEN) + ConverDataToDecimal(0)) / 1000 * ConverDataToDecimal(subData.GP_WID) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);//20191211 
                        decimal dSLossWeight = (ConverDataToDecimal(subData.GP_LEN) / 1000) * (ConverDataToDecimal(subData.GP_WID) / 1000) *
                        (ConverDataToDecimal(subData.GP_THK) / 1000) * ConverDataToDecimal(7.783275) - dSurplusLargeWeight;//钢板重量-余料重量，可能有负值，根据订单外去判断是否为0
                        subData.Cutting_WGT = dCutWeight.ToString();//长度大，不需要切分  Cutting_WGT
                        if (dSLossWeight > 0)
                        {
                            subData.STEEL_SCRAP_WGT = Math.Round(dSLossWeight, 3).ToString();
                        }
                        else
                        {
                            subData.STEEL_SCRAP_WGT = "0";
                        }
                        subData.SUB_PLATE_WGT = "0";
                        subData.Cutting_WGT = Math.Round(dCutWeight, 3).ToString();//长度大，余买钢板  Cutting_WGT
                    }
                }
                else
                {
                    // Here the remaining length reaches the rule's effective length, so the
                    // leftover becomes a surplus plate. Its weight is (plate length − order length
                    // − sample allowance) at full plate width and thickness. With SPLITTING "2"
                    // the cut weight covers only order length plus allowance; otherwise it covers
                    // the full plate length.
                    if (bSurplus)
                    {
                        decimal dCutWeight = 0;
                        decimal dSurplusWeight = (ConverDataToDecimal(subData.GP_LEN) - ConverDataToDecimal(subData.BOI_ORD_LEN) - ConverDataToDecimal(strINV)) / 1000 * ConverDataToDecimal(subData.GP_WID) / 1000 * ConverDataToDecimal(subData.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dYellWeight = (ConverDataToDecimal(subData.BOI_ORD_LEN) + ConverDataToDecimal(strINV)) / 1000 * ConverDataToDecimal(subData.BOI_ORD_WID) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        if (subData.SPLITTING == "2")
                        {
                            dCutWeight = (ConverDataToDecimal(subData.BOI_ORD_LEN) + ConverDataToDecimal(strINV)) / 1000 * ConverDataToDecimal(subData.GP_WID) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        }
                        else
                        {
                            dCutWeight = (ConverDataToDecimal(subData.GP_LEN)) / 1000 * ConverDataToDecimal(subData.GP_WID) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        }
                        // Scrap is the plate weight at factor 7.783275 minus both the order piece
                        // and the surplus piece. A result that is not positive is stored as "0".
                        decimal dSlossWeight = (ConverDataToDecimal(subData.GP_LEN) / 1000) * (ConverDataToDecimal(subData.GP_WID) / 1000) *
                        (ConverDataToDecimal(subData.GP_THK) / 1000) * ConverDataToDecimal(7.783275) - dYellWeight - dSurplusWeight;//钢板重量-余料重量，可能有负值，根据订单外去判断是否为0
                        if (dSlossWeight > 0)
                        {
                            subData.STEEL_SCRAP_WGT = Math.Round(dSlossWeight, 3).ToString();
                        }
                        else
                        {
                            subData.STEEL_SCRAP_WGT = "0";
                        }

                        subData.Cutting_WGT = Math.Round(dCutWeight, 3).ToString();
                        subData.SUB_PLATE_WGT = Math.Round(dSurplusWeight, 3).ToString();
                    }
                    else
                    {
                        // This is the same calculation without the sample allowance. The surplus
                        // length is plate length minus order length, and with SPLITTING "2" the
                        // cut covers just the order length.
                        decimal dCutWeight = 0;
                        decimal dSurplusWeight = (ConverDataToDecimal(subData.GP_LEN) - ConverDataToDecimal(subData.BOI_ORD_LEN)) / 1000 * ConverDataToDecimal(subData.GP_WID) / 1000 * ConverDataToDecimal(subData.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal dYellWeight = (ConverDataToDecimal(subData.BOI_ORD_LEN) / 1000 )* (ConverDataToDecimal(subData.BOI_ORD_WID)) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        if (subData.SPLITTING == "2")
                        {
                            dCutWeight = (ConverDataToDecimal(subData.BOI_ORD_LEN) + 0) / 1000  * ConverDataToDecimal(subData.GP_WID) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        }
                        else
                        {
                            dCutWeight = (ConverDataToDecimal(subData.GP_LEN) + 0) / 1000  * ConverDataToDecimal(subData.GP_WID) / 1000 * ConverDataToDecimal(subData.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        }
                        decimal dSlossWeight = (ConverDataToDecimal(subData.GP_LEN) / 1000) * (ConverDataToDecimal(subData.GP_WID) / 1000) *
                        (ConverDataToDecimal(subData.GP_THK) / 1000) * ConverDataToDecimal(7.783275) - dYellWeight - dSurplusWeight;//钢板重量-余料重量，可能有负值，根据订单外去判断是否为0
                        if (dSlossWeight > 0)
                        {
                            subData.STEEL_SCRAP_WGT = Math.Round(dSlossWeight, 3).ToString();
                        }
                        else
                        {
                            subData.STEEL_SCRAP_WGT = "0";
                        }
                        subData.Cutting_WGT = Math.Round(dCutWeight, 3).ToString();
                        subData.SUB_PLATE_WGT = Math.Round(dSurplusWeight, 3).ToString();
                    }
                }

                // Cut dimensions are chosen here separately from the weights above. They feed the
                // CUTTING_ fields and the final Cutting_WGT, which replaces any Cutting_WGT set in
                // the branches.
                decimal dCutLen = 0, dCutWid = 0, dCutThk = 0;

                if (bSurplus)
                {
                    // With bSurplus, the cut length is order length plus allowance only when the
                    // remaining length reaches the rule length and SPLITTING is "2". Otherwise it
                    // is the whole plate length, and in both cases plate width and order thickness
                    // are used.
                    if (ConverDataToDecimal(strLEN) <= ConverDataToDecimal(subData.SUB_US_LEN) && subData.SPLITTING == "2")
                    {
                        dCutLen = ConverDataToDecimal(subData.BOI_ORD_LEN) + ConverDataToDecimal(strINV);
                    }
                    else
                    {
                        dCutLen = ConverDataToDecimal(subData.GP_LEN);
                    }
                    dCutWid = ConverDataToDecimal(subData.GP_WID);
                    dCutThk = ConverDataToDecimal(subData.BOI_ORD_THK);
                }
                else
                {
                    // Without bSurplus, a width-wise cut is also tried. If the length test fails
                    // but the remaining width reaches the rule width with SPLITTING "2", the roles
                    // swap: order width plus allowance becomes the length and order length becomes
                    // the width.
                    dCutWid = ConverDataToDecimal(subData.GP_WID);
                    if (ConverDataToDecimal(strLEN) <= ConverDataToDecimal(subData.SUB_US_LEN) && subData.SPLITTING == "2")
                    {
                        dCutLen = ConverDataToDecimal(subData.BOI_ORD_LEN) + ConverDataToDecimal(strINV);
                        dCutWid = ConverDataToDecimal(subData.GP_WID);
                    }
                    else if (ConverDataToDecimal(strWID) <= ConverDataToDecimal(subData.SUB_US_WID) && subData.SPLITTING == "2")
                    {
                        dCutLen = ConverDataToDecimal(subData.BOI_ORD_WID) + ConverDataToDecimal(strINV);
                        dCutWid = ConverDataToDecimal(subData.BOI_ORD_LEN);
                    }
                    else
                    {
                        dCutLen = ConverDataToDecimal(subData.GP_LEN);
                    }
                    dCutThk = ConverDataToDecimal(subData.BOI_ORD_THK);
                }

                decimal dSeriousAlWgt = 0;//料型处理CUT
                // When SUB_FULL is "C", WGT, which holds "0", is copied into both Cutting_WGT and
                // BOI_WGT_UNIT. The single order row built later then also carries "0" as ORD_WGT.
                if (subData.SUB_FULL == "C")
                {
                    subData.Cutting_WGT = subData.WGT;
                    subData.BOI_WGT_UNIT = subData.WGT;
                }
                else
                {
                    // Otherwise the weight is cut length × width × thickness, each divided by
                    // 1000, times 7.85, rounded to three decimals. For example, 5100×2500×20 gives
                    // 5.1×2.5×0.02×7.85 = 2.00175, which becomes "2.002".
                    dSeriousAlWgt = ((ConverDataToDecimal(dCutLen) / 1000) * (ConverDataToDecimal(dCutWid) / 1000) *
                        (ConverDataToDecimal(dCutThk) / 1000) * ConverDataToDecimal(7.85));//重量
                    subData.Cutting_WGT = Math.Round(dSeriousAlWgt, 3).ToString();
                }

                // The CUTTING_ sizes are stored without rounding. In the full-substitution branch
                // they were the plate's GP_ sizes instead.
                subData.CUTTING_LEN =  dCutLen.ToString() ;
                subData.CUTTING_WID =  dCutWid.ToString();
                subData.CUTTING_THK =  dCutThk.ToString();


                //替代欠量
                if (prTempData.LACK_NUM <= 0)
                    subData.IS_END = "是";
                else
                    subData.IS_END = "否";
            }

            // Any scrap weight computed in the branches above is replaced by
            // prTempData.STEEL_SCRAP_WGT, so only that value reaches gSUPERSEDE.
            subData.STEEL_SCRAP_WGT = prTempData.STEEL_SCRAP_WGT;//钢废重

            gSUPERSEDE.Add(subData);
            SUPERSEDE_ORDER soData = new SUPERSEDE_ORDER();

            // With a multi-cut result list, one SUPERSEDE_ORDER row is added per position.
            // Coordinates and sizes come from the position and order data from its BOI. An empty
            // list adds no order rows at all.
            if (ltResultPos != null)
            {

                foreach (var pos in ltResultPos)
                {
                    soData = new SUPERSEDE_ORDER();
                    soData.X = pos.ORIGIN;
                    soData.Y = pos.HEIGHT;
                    soData.WID = pos.W;
                    soData.HEIGTH = pos.H;
                    soData.PLATE_NO = prP_PLATE.PLATE_NO;
                    soData.ORD_NO = pos.BOI.ORD_NO;
                    soData.ORD_ITEM = pos.BOI.ORD_ITEM;
                    soData.STDSPEC = pos.BOI.STDSPEC;
                    soData.ORD_THK = ConverDataToDecimal(pos.BOI.ORD_THK);
                    soData.ORD_WID = ConverDataToDecimal(pos.BOI.ORD_WID);
                    soData.ORD_LEN = ConverDataToDecimal(pos.BOI.ORD_LEN);
                    soData.ORD_WGT = pos.BOI.ORD_WGT;
                    soData.CUST_CD = pos.BOI.CUST_CD;
                    soData.ENDUSE_CD = pos.BOI.ENDUSE_CD;
                    soData.ORD_KND = pos.BOI.ORD_KND;
                    gSUPERSEDE_ORDER.Add(soData);
                }
            }
            else
            {
                // Without a result list, a single row describes this order. X and Y are the cut
                // point, WID is the remaining length, HEIGTH the remaining width, and ORD_WGT the
                // BOI_WGT_UNIT text.
                soData = new SUPERSEDE_ORDER();
                soData.X = ConverDataToDecimal(subData.SUB_CUT_X);
                soData.Y = ConverDataToDecimal(subData.SUB_CUT_Y);
                soData.WID =ConverDataToDecimal(subData.SUB_US_LEN);
                soData.HEIGTH =  ConverDataToDecimal(subData.SUB_US_WID);
                soData.PLATE_NO = prP_PLATE.PLATE_NO;
                soData.ORD_NO = subData.BOI_ORD_NO;
                soData.ORD_ITEM = subData.BOI_ORD_ITEM;
                soData.STDSPEC = subData.BOI_STDSPEC;
                soData.ORD_THK = ConverDataToDecimal(subData.BOI_ORD_THK);
                soData.ORD_WID = ConverDataToDecimal(subData.BOI_ORD_WID);
                soData.ORD_LEN = ConverDataToDecimal(subData.BOI_ORD_LEN);
                soData.ORD_WGT = subData.BOI_WGT_UNIT;
                soData.CUST_CD = subData.BOI_CUST_CD;
                soData.ENDUSE_CD = subData.BOI_ENDUSE_CD;
                soData.ORD_KND = subData.BOI_ORD_KND;
                gSUPERSEDE_ORDER.Add(soData);
            }
        }
    }
}
