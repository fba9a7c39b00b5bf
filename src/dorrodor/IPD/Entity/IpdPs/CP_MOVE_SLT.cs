using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 出口卡片汇总
    /// </summary>
    [Serializable, Table("CP_MOVE_SLT"), JsonObject]
    public class CP_MOVE_SLT
    {
        /// <summary>
        /// 排序最大
        /// </summary>
        [Persistent("rk")]
        [DisplayName("排序最大")]
        public string rk { get; set; }

        /// <summary>
        /// 移送管理号
        /// </summary>
        [Persistent("MV_NO")]
        [DisplayName("物料号")]
        public string MV_NO { get; set; }

        /// <summary>
        /// 移送委托单号
        /// </summary>
        [Persistent("MV_LST_NO")]
        [DisplayName("转库单号")]
        public string MV_LST_NO { get; set; }

        /// <summary>
        /// 物料号
        /// </summary>
        [Persistent("MAT_NO")]
        [DisplayName("物料号")]
        public string MAT_NO { get; set; }

        /// <summary>
        /// 产品数量
        /// </summary>
        [Persistent("PROD_TOT_CNT")]
        [DisplayName("产品总数量")]
        public int PROD_TOT_CNT { get; set; }

        /// <summary>
        /// 产品顺序
        /// </summary>
        [Persistent("PROD_TOT_SEQ")]
        [DisplayName("产品顺序")]
        public int PROD_TOT_SEQ { get; set; }

        /// <summary>
        /// 产品代码
        /// </summary>
        [Persistent("PROD_CD")]
        [DisplayName("产品代码")]
        public string PROD_CD { get; set; }

        /// <summary>
        /// 适用标准
        /// </summary>
        [Persistent("APLY_STDSPEC")]
        [DisplayName("标准代号")]
        public string APLY_STDSPEC { get; set; }

        /// <summary>
        /// 钢种
        /// </summary>
        [Persistent("STLGRD")]
        [DisplayName("钢种")]
        public string STLGRD { get; set; }

        /// <summary>
        /// 适用订单用途
        /// </summary>
        [Persistent("APLY_ENDUSE_CD")]
        [DisplayName("适用订单用途")]
        public string APLY_ENDUSE_CD { get; set; }

        /// <summary>
        /// 厚度
        /// </summary>
        [Persistent("THK")]
        [DisplayName("厚度")]
        public decimal THK { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        [Persistent("WID")]
        [DisplayName("宽度")]
        public decimal WID { get; set; }

        /// <summary>
        /// 长度
        /// </summary>
        [Persistent("LEN")]
        [DisplayName("长度")]
        public decimal LEN { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        [Persistent("WGT")]
        [DisplayName("重量")]
        public decimal WGT { get; set; }

        /// <summary>
        /// 产品级别
        /// </summary>
        [Persistent("PROD_GRD")]
        [DisplayName("产品等级")]
        public string PROD_GRD { get; set; }

        /// <summary>
        /// 定尺分类
        /// </summary>
        [Persistent("SIZE_KND")]
        [DisplayName("定尺分类")]
        public string SIZE_KND { get; set; }

        /// <summary>
        /// 始发地
        /// </summary>
        [Persistent("FR_INV")]
        [DisplayName("始发工厂")]
        public string FR_INV { get; set; }

        /// <summary>
        /// 始发地位置
        /// </summary>
        [Persistent("FR_INV_LOC")]
        [DisplayName("始发工厂堆放位置")]
        public string FR_INV_LOC { get; set; }

        /// <summary>
        /// 终到地
        /// </summary>
        [Persistent("TO_INV")]
        [DisplayName("终点工厂")]
        public string TO_INV { get; set; }

        /// <summary>
        /// 终到地位置
        /// </summary>
        [Persistent("TO_INV_LOC")]
        [DisplayName("终点工厂堆放位置")]
        public string TO_INV_LOC { get; set; }

        /// <summary>
        /// 移送日期
        /// </summary>
        [Persistent("MOVE_DATE")]
        [DisplayName("移送日期")]
        public string MOVE_DATE { get; set; }

        /// <summary>
        /// 移送时间
        /// </summary>
        [Persistent("MOVE_TIME")]
        [DisplayName("移送时间")]
        public string MOVE_TIME { get; set; }

        /// <summary>
        /// 移送车辆
        /// </summary>
        [Persistent("MOVE_CAR_NO")]
        [DisplayName("移送车辆")]
        public string MOVE_CAR_NO { get; set; }

        /// <summary>
        /// 移送人
        /// </summary>
        [Persistent("MOVE_EMP")]
        [DisplayName("确认人")]
        public string MOVE_EMP { get; set; }

        /// <summary>
        /// 信息发送日期
        /// </summary>
        [Persistent("SND_TIME")]
        [DisplayName("信息发送日期")]
        public string SND_TIME { get; set; }

        /// <summary>
        /// 边部类型
        /// </summary>
        [Persistent("TRIM_FL")]
        [DisplayName("")]
        public string TRIM_FL { get; set; }

        /// <summary>
        /// 接收产品日期
        /// </summary>
        [Persistent("RCV_DATE")]
        [DisplayName("接收产品日期")]
        public string RCV_DATE { get; set; }

        /// <summary>
        /// 产品接收人
        /// </summary>
        [Persistent("RCV_EMP")]
        [DisplayName("产品接收人")]
        public string RCV_EMP { get; set; }

        /// <summary>
        /// 是否退火
        /// </summary>
        [Persistent("HTM_CD")]
        [DisplayName("PROD_CD为PP时 Y:成品 N:半成品")]
        public string HTM_CD { get; set; }

        /// <summary>
        /// 是否过磅
        /// </summary>
        [Persistent("LOAD_WGT_FL")]
        [DisplayName("是否过磅")]
        public string LOAD_WGT_FL { get; set; }

        /// <summary>
        /// 运输方式
        /// </summary>
        [Persistent("TRANS_WAY")]
        [DisplayName("运输方式")]
        public string TRANS_WAY { get; set; }

        /// <summary>
        /// 运输公司
        /// </summary>
        [Persistent("TRANS_COMP")]
        [DisplayName("运输公司")]
        public string TRANS_COMP { get; set; }

        /// <summary>
        /// 运输机型
        /// </summary>
        [Persistent("TRANS_TOOL")]
        [DisplayName("运输车型")]
        public string TRANS_TOOL { get; set; }

        /// <summary>
        /// 进程代码
        /// </summary>
        [Persistent("PROC_CD")]
        [DisplayName("装车时进程状态")]
        public string PROC_CD { get; set; }

        /// <summary>
        /// 车辆垛位
        /// </summary>
        [Persistent("CAR_LOC")]
        [DisplayName("车上垛位(垛位+垛层)")]
        public string CAR_LOC { get; set; }

        /// <summary>
        /// 车辆位置
        /// </summary>
        [Persistent("CAR_POS")]
        [DisplayName("车辆位置")]
        public string CAR_POS { get; set; }

        /// <summary>
        /// 费用分摊方式
        /// </summary>
        [Persistent("CAR_FY")]
        [DisplayName("A 不承担  C 承担")]
        public string CAR_FY { get; set; }

        /// <summary>
        /// 车辆分段说明
        /// </summary>
        [Persistent("CAR_FL")]
        [DisplayName("")]
        public string CAR_FL { get; set; }
    }
}
