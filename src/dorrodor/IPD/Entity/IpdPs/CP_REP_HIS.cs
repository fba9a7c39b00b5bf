/*
 * Holds one row of a substitution history: the product and material, the order, order item and
 * customer before and after the change, the substitution type and method, and who entered the row
 * and when. The class carries data only and has no behavior. The class-level attributes tie it to
 * a stored table and to JSON. Each property names its column through PersistentAttribute and its
 * label through DisplayName.
 */
using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Serializable allows binary serialization of instances. JsonObject without arguments uses
    /// Newtonsoft's opt-out mode, so every public property here is written to JSON unless it is
    /// marked otherwise. Every property is a string except UPD_BEF_WGT, which is an int. An unset
    /// text field therefore stays null, while an unset weight reads as 0 and cannot be told apart
    /// from a real zero. Dates such as INS_DATE and codes such as REP_TYP are kept as plain text,
    /// so the class checks no format or range.
    /// </summary>
    [Serializable]
    [TableAttribute("CP_REP_HIS")]
    [JsonObject]
    public class CP_REP_HIS
    {

        /// <summary>
        /// 产品代码
        /// </summary>
        [PersistentAttribute("PROD_CD")]
        [DisplayName("产品代码")]
        public string PROD_CD { get; set; }


        /// <summary>
        /// 物料号
        /// </summary>
        [PersistentAttribute("MAT_NO")]
        [DisplayName("物料号")]
        public string MAT_NO { get; set; }


        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE { get; set; }


        /// <summary>
        /// 替代代码(1:订单材->余材  2:余材->订单材  3:订单材-> 订单材)
        /// </summary>
        [PersistentAttribute("REP_TYP")]
        [DisplayName("替代代码(1:订单材->余材 2:余材->订单材 3:订单材-> 订单材)")]
        public string REP_TYP { get; set; }


        /// <summary>
        /// 变更前订单号
        /// </summary>
        [PersistentAttribute("UPD_BEF_ORD")]
        [DisplayName("变更前订单号")]
        public string UPD_BEF_ORD { get; set; }


        /// <summary>
        /// 变更前订单序列号
        /// </summary>
        [PersistentAttribute("UPD_BEF_ORD_ITEM")]
        [DisplayName("变更前订单序列号")]
        public string UPD_BEF_ORD_ITEM { get; set; }


        /// <summary>
        /// 变更前客户代码
        /// </summary>
        [PersistentAttribute("UPD_BEF_CUST_CD")]
        [DisplayName("变更前客户代码")]
        public string UPD_BEF_CUST_CD { get; set; }


        /// <summary>
        /// 变更后订单号
        /// </summary>
        [PersistentAttribute("UPD_AFT_ORD")]
        [DisplayName("变更后订单号")]
        public string UPD_AFT_ORD { get; set; }


        /// <summary>
        /// 变更后订单序列号
        /// </summary>
        [PersistentAttribute("UPD_AFT_ORD_ITEM")]
        [DisplayName("变更后订单序列号")]
        public string UPD_AFT_ORD_ITEM { get; set; }


        /// <summary>
        /// 变更后客户代码
        /// </summary>
        [PersistentAttribute("UPD_AFT_CUST_CD")]
        [DisplayName("变更后客户代码")]
        public string UPD_AFT_CUST_CD { get; set; }


        /// <summary>
        /// 替代方法
        /// </summary>
        [PersistentAttribute("REP_KND")]
        [DisplayName("替代方法")]
        public string REP_KND { get; set; }


        /// <summary>
        /// 录入人员
        /// </summary>
        [PersistentAttribute("INS_EMP")]
        [DisplayName("录入人员")]
        public string INS_EMP { get; set; }


        /// <summary>
        /// 变更程序 ID
        /// </summary>
        [PersistentAttribute("UPD_PGMID")]
        [DisplayName("变更程序 ID")]
        public string UPD_PGMID { get; set; }


        /// <summary>
        /// 强制替代代码
        /// </summary>
        [PersistentAttribute("FORCE_CD")]
        [DisplayName("强制替代代码")]
        public string FORCE_CD { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        [PersistentAttribute("REP_REMARK")]
        [DisplayName("备注")]
        public string REP_REMARK { get; set; }


        /// <summary>
        /// 存货重量
        /// </summary>
        [PersistentAttribute("UPD_BEF_WGT")]
        [DisplayName("存货重量")]
        public int UPD_BEF_WGT { get; set; }


        /// <summary>
        /// 余材原因代码
        /// </summary>
        [PersistentAttribute("WOO_RSN")]
        [DisplayName("余材原因代码")]
        public string WOO_RSN { get; set; }


        /// <summary>
        /// 余材原因备注/责任单位
        /// </summary>
        [PersistentAttribute("RSN_NAME")]
        [DisplayName("余材原因备注/责任单位")]
        public string RSN_NAME { get; set; }


        /// <summary>
        /// 是否最后一笔
        /// </summary>
        [PersistentAttribute("LASTEST_FL")]
        [DisplayName("是否最后一笔")]
        public string LASTEST_FL { get; set; }


        /// <summary>
        /// 替代时板坯堆放仓库
        /// </summary>
        [PersistentAttribute("UPD_CUR_INV")]
        [DisplayName("替代时板坯堆放仓库")]
        public string UPD_CUR_INV { get; set; }

        /// <summary>
        /// PROC_CD maps to its column like the other properties, but its DisplayName is empty, so
        /// it gives no label text where the other properties give one. It also has no summary
        /// comment.
        /// </summary>
        [PersistentAttribute("PROC_CD")]
        [DisplayName("")]
        public string PROC_CD { get; set; }

        /// <summary>
        /// LOC likewise maps to the LOC column with an empty DisplayName. As a string property it
        /// stays null until it is set.
        /// </summary>
        [PersistentAttribute("LOC")]
        [DisplayName("")]
        public string LOC { get; set; }
    }
}
