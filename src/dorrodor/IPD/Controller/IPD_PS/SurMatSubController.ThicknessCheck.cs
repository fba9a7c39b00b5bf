/*
 * Decides whether a steel plate can stand in for an order item on thickness grounds. It runs three
 * checks in order: a weld-repair exclusion, then the mill limits found for the plate's PLT in
 * gltGCJJ, then the plate's tolerance band compared with the order's. The first failing check
 * returns false, and passing every check returns true. Numeric text fields are compared after
 * ConverDataToDecimal.
 */
using dorrodor.IPD.Entity.IpdPs;
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using SinglePlateHandle;
using SinglePlateHandle.Enity;
namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        #region 单块钢板材料代用处理


        /// <summary>
        /// 钢板厚度及厚度公差检查
        /// </summary>
        /// <param name="prP_PLATE">钢板</param>
        /// <param name="prorde">订单</param>
        /// <returns>true=处理</returns>
        public static bool ChkTHKTol(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorde)
        {
            #region 判断材料不允许补焊

            //材料备注中有提示材料不允许补焊
            if (prP_PLATE.HJ_FLG == "1" && (prorde.REMARK.Contains("不允许补焊") || prorde.COLOR_STROKE.Contains("不允许补焊") || prorde.ORD_NO.Contains("OM8")))

            {
                COM_DATA com = new COM_DATA();
                //获取钢板信息
                com.PLATE_NO = prP_PLATE.PLATE_NO; //钢板ID
                com.ORD_NO = prorde.ORD_NO; //订单号
                com.ORD_ITEM = prorde.ORD_ITEM; //订单行号
                com.Thk = "1";
                logger.InfoFormat("钢板:{0}，订单号:{1}-{2},订单备注：{3}, 判断不允许补焊", prP_PLATE.PLATE_NO, prorde.ORD_NO, prorde.ORD_ITEM, prorde.REMARK);
                // This is the only rejection that is logged; the later checks return false
                // silently.
                return false;
            }
            #endregion


            // Each value stays 0 when its gcjj field is empty, so an empty LOWER_LIMIT_EXCEEDING
            // gives no extra slack below the order's minimum tolerance.
            decimal di_kychaopian = 0;
            decimal di_cz_max = 0;
            decimal di_cz_min = 0;


            //获取钢厂极限相关参数定义
            THK_TOLER_INTER gcjj = gltGCJJ.Where(p => p.PLT ==prP_PLATE.PLT).FirstOrDefault();
            #region  从结果中取出相关的值
            //参数1：厚度偏差允许超标量
            if (!string.IsNullOrEmpty(gcjj.LOWER_LIMIT_EXCEEDING))
            {
                di_kychaopian = ConverDataToDecimal(gcjj.LOWER_LIMIT_EXCEEDING);
            }
            //最小厚度
            if (!string.IsNullOrEmpty(gcjj.THK_MIN))
            {
                di_cz_min = ConverDataToDecimal(gcjj.THK_MIN);
                // A plate whose absolute thickness is outside the mill's THK_MIN..THK_MAX is
                // rejected, and each bound is skipped when its parameter is empty.
                if (ConverDataToDecimal(prP_PLATE.THK) < di_cz_min)
                {
                    COM_DATA com = new COM_DATA();
                    //获取钢板信息
                    com.PLATE_NO = prP_PLATE.PLATE_NO; //钢板ID
                    com.ORD_NO = prorde.ORD_NO; //订单号
                    com.ORD_ITEM = prorde.ORD_ITEM; //订单行号
                    com.Thk = "1";
                    return false;

                }
            }
            //最大厚度
            if (!string.IsNullOrEmpty(gcjj.THK_MAX))
            {
                di_cz_max = ConverDataToDecimal(gcjj.THK_MAX);
                if (ConverDataToDecimal(prP_PLATE.THK) > di_cz_max)
                {
                    COM_DATA com = new COM_DATA();
                    //获取钢板信息
                    com.PLATE_NO = prP_PLATE.PLATE_NO; //钢板ID
                    com.ORD_NO = prorde.ORD_NO; //订单号
                    com.ORD_ITEM = prorde.ORD_ITEM; //订单行号
                    com.Thk = "1";
                    return false;

                }
            }
            #endregion
            #region 是否超出允许范围

            if (ConverDataToDecimal(prP_PLATE.THK_TOL_MIN) < ConverDataToDecimal(prorde.THK_TOL_MIN))
            {
                // A lower plate minimum tolerance passes if it stays within the allowance. With an
                // order minimum of -0.3 and an allowance of 0.2, the floor is -0.5, so a plate at
                // -0.6 fails and one at -0.4 passes.
                if (ConverDataToDecimal(prP_PLATE.THK_TOL_MIN) < ConverDataToDecimal(prorde.THK_TOL_MIN) - di_kychaopian)
                {
                    COM_DATA com = new COM_DATA();
                    //获取钢板信息
                    com.PLATE_NO = prP_PLATE.PLATE_NO; //钢板ID
                    com.ORD_NO = prorde.ORD_NO; //订单号
                    com.ORD_ITEM = prorde.ORD_ITEM; //订单行号
                    com.Thk = "1";
                    return false;

                }
            }
            if (ConverDataToDecimal(prP_PLATE.THK_TOL_MAX) > ConverDataToDecimal(prorde.THK_TOL_MAX))
            {
                decimal di_xyfw = 0;
                //浮动范围
                di_xyfw = ConverDataToDecimal(gcjj.INTER_RANGE);
                if (ConverDataToDecimal(prP_PLATE.THK_TOL_MIN) < ConverDataToDecimal(prorde.THK_TOL_MAX))
                {
                    // If the plate's minimum tolerance equals the order's, the plate is accepted
                    // at once and the range test is skipped.
                    if (ConverDataToDecimal(prP_PLATE.THK_TOL_MIN) == ConverDataToDecimal(prorde.THK_TOL_MIN))
                    {
                        return true;
                    }
                    // di_cz is the span from the plate's minimum tolerance to the order's maximum.
                    // With an order maximum of 0.5 and a plate minimum of -0.3, di_cz is 0.8,
                    // which fails against a range of 1.0, while a plate minimum of -0.6 gives 1.1
                    // and passes.
                    decimal di_cz = ConverDataToDecimal(prorde.THK_TOL_MAX) - ConverDataToDecimal(prP_PLATE.THK_TOL_MIN);
                    if (di_cz < di_xyfw)
                    {
                        COM_DATA com = new COM_DATA();
                        //获取钢板信息
                        com.PLATE_NO = prP_PLATE.PLATE_NO; //钢板ID
                        com.ORD_NO = prorde.ORD_NO; //订单号
                        com.ORD_ITEM = prorde.ORD_ITEM; //订单行号
                        com.Thk = "1";
                        return false;

                    }

                }
                else
                {
                    // A plate minimum at or above the order's maximum leaves no overlap between
                    // the two bands, so the plate is rejected.
                    COM_DATA com = new COM_DATA();
                    //获取钢板信息
                    com.PLATE_NO = prP_PLATE.PLATE_NO; //钢板ID
                    com.ORD_NO = prorde.ORD_NO; //订单号
                    com.ORD_ITEM = prorde.ORD_ITEM; //订单行号
                    com.Thk = "1";
                    return false;
                }


            }
            #endregion

            // Reached when the plate's upper tolerance is within the order's, or when the wider
            // band still spans at least INTER_RANGE.
            return true;
        }
        #endregion
    }
}
