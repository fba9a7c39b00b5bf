using System;
using SOA.Persistent;
using Newtonsoft.Json;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// 钢板替代表
    /// </summary>
    [Serializable, Table("SUPERSEDE"), JsonObject]
    public class SUPERSEDE
    {
        public SUPERSEDE() { }


        /**
         * ID 主键
         * VARCHAR2(35) 
         * N
         * Y
         */
        [Persistent("ID"), DisplayName("主键")]
        public string ID { get; set; }

        /**
         * PLATE_NO 钢板号
         * VARCHAR2(14) 
         * Y
         * Y
         */
        [Persistent("PLATE_NO"), DisplayName("钢板号")]
        public string PLATE_NO { get; set; }

        /**
         * APLY_STDSPEC 标准号
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("APLY_STDSPEC"), DisplayName("标准号")]
        public string APLY_STDSPEC { get; set; }

        /**
         * PROC_CD 进程状态
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("PROC_CD"), DisplayName("进程状态")]
        public string PROC_CD { get; set; }

        /**
         * THK 厚度
         * NUMBER(2) 
         * Y
         * Y
         */
        [Persistent("THK"), DisplayName("厚度")]
        public string THK { get; set; }

        /**
         * WID 宽度
         * NUMBER(4) 
         * Y
         * Y
         */
        [Persistent("WID"), DisplayName("宽度")]
        public string WID { get; set; }

        /**
         * LEN 长度
         * NUMBER(6) 
         * Y
         * Y
         */
        [Persistent("LEN"), DisplayName("长度")]
        public string LEN { get; set; }

        /**
         * WGT 重量
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("WGT"), DisplayName("重量")]
        public string WGT { get; set; }

        /**
         * REDO_HOT 是否重新热处理(Y 是 / N 否)
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("REDO_HOT"), DisplayName("是否重新热处理(Y 是 / N 否)")]
        public string REDO_HOT { get; set; }

        /**
         * SIZE_KND 定尺代码
         * VARCHAR2(1) 
         * N
         * Y
         */
        [Persistent("SIZE_KND"), DisplayName("定尺代码")]
        public string SIZE_KND { get; set; }

        /**
         * TRIMMING 切边
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("TRIMMING"), DisplayName("切边")]
        public string TRIMMING { get; set; }

        /**
         * ORD_NO 订单号
         * VARCHAR2(14) 
         * Y
         * Y
         */
        [Persistent("ORD_NO"), DisplayName("订单号")]
        public string ORD_NO { get; set; }

        /**
         * SUB_RATE 替代率
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("SUB_RATE"), DisplayName("替代率")]
        public string SUB_RATE { get; set; }

        /**
         * ORD_ITEM 订单序列号
         * VARCHAR2(3) 
         * Y
         * Y
         */
        [Persistent("ORD_ITEM"), DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /**
         * STLGRD 钢种
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("STLGRD"), DisplayName("钢种")]
        public string STLGRD { get; set; }

        /**
         * TRIMMING_WID 切边宽度(需要切多宽)
         * NUMBER(4,1) 
         * Y
         * Y
         */
        [Persistent("TRIMMING_WID"), DisplayName("切边宽度(需要切多宽)")]
        public string TRIMMING_WID { get; set; }

        /**
         * TRIMMING_LEN 切边长度(需要切多长)
         * NUMBER(6,1) 
         * Y
         * Y
         */
        [Persistent("TRIMMING_LEN"), DisplayName("切边长度(需要切多长)")]
        public string TRIMMING_LEN { get; set; }

        /**
         * SURPLUS_WID 剩余宽度
         * NUMBER(4,1) 
         * Y
         * Y
         */
        [Persistent("SURPLUS_WID"), DisplayName("剩余宽度")]
        public string SURPLUS_WID { get; set; }

        /**
         * SURPLUS_LEN 剩余长度
         * NUMBER(6,1) 
         * Y
         * Y
         */
        [Persistent("SURPLUS_LEN"), DisplayName("剩余长度")]
        public string SURPLUS_LEN { get; set; }

        /**
         * PLATE_SIZE 钢板尺寸
         * VARCHAR2(35) 
         * Y
         * Y
         */
        [Persistent("PLATE_SIZE"), DisplayName("钢板尺寸")]
        public string PLATE_SIZE { get; set; }

        /**
         * SUB_DATE 替代时间
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("SUB_DATE"), DisplayName("替代时间")]
        public string SUB_DATE { get; set; }

        /**
         * GP_THK 替代前物料信息厚度
         * NUMBER(2) 
         * Y
         * Y
         */
        [Persistent("GP_THK"), DisplayName("替代前物料信息厚度")]
        public string GP_THK { get; set; }

        /**
         * GP_WID 替代前物料信息宽度
         * NUMBER(4) 
         * Y
         * Y
         */
        [Persistent("GP_WID"), DisplayName("替代前物料信息宽度")]
        public string GP_WID { get; set; }

        /**
         * GP_LEN 替代前物料信息长度
         * NUMBER(6) 
         * Y
         * Y
         */
        [Persistent("GP_LEN"), DisplayName("替代前物料信息长度")]
        public string GP_LEN { get; set; }

        /**
         * GP_WGT 替代前物料信息重量
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("GP_WGT"), DisplayName("替代前物料信息重量")]
        public string GP_WGT { get; set; }

        /**
         * GP_APLY_STDSPEC 替代前物料信息标准
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("GP_APLY_STDSPEC"), DisplayName("替代前物料信息标准")]
        public string GP_APLY_STDSPEC { get; set; }

        /**
         * GP_ORD_FL 替代前物料信息余材代码
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("GP_ORD_FL"), DisplayName("替代前物料信息余材代码")]
        public string GP_ORD_FL { get; set; }

        /**
         * GP_SURF_GRD 替代前物料信息表面等级
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("GP_SURF_GRD"), DisplayName("替代前物料信息表面等级")]
        public string GP_SURF_GRD { get; set; }

        /**
         * BOI_ORD_NO 替代后订单订单号
         * VARCHAR2(14) 
         * Y
         * Y
         */
        [Persistent("BOI_ORD_NO"), DisplayName("替代后订单订单号")]
        public string BOI_ORD_NO { get; set; }

        /**
         * BOI_ORD_ITEM 替代后订单序列
         * VARCHAR2(3) 
         * Y
         * Y
         */
        [Persistent("BOI_ORD_ITEM"), DisplayName("替代后订单序列")]
        public string BOI_ORD_ITEM { get; set; }

        /**
         * BOI_STDSPEC 替代后订单订单标准
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("BOI_STDSPEC"), DisplayName("替代后订单订单标准")]
        public string BOI_STDSPEC { get; set; }

        /**
         * BOI_ORD_THK 替代后订单厚度
         * NUMBER(2) 
         * Y
         * Y
         */
        [Persistent("BOI_ORD_THK"), DisplayName("替代后订单厚度")]
        public string BOI_ORD_THK { get; set; }

        /**
         * BOI_ORD_WID 替代后订单宽度
         * NUMBER(4) 
         * Y
         * Y
         */
        [Persistent("BOI_ORD_WID"), DisplayName("替代后订单宽度")]
        public string BOI_ORD_WID { get; set; }

        /**
         * BOI_ORD_LEN 替代后订单长度
         * NUMBER(6) 
         * Y
         * Y
         */
        [Persistent("BOI_ORD_LEN"), DisplayName("替代后订单长度")]
        public string BOI_ORD_LEN { get; set; }

        /**
         * BOI_WGT_UNIT 替代后订单重量
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("BOI_WGT_UNIT"), DisplayName("替代后订单重量")]
        public string BOI_WGT_UNIT { get; set; }

        /**
         * BOI_CUST_CD 替代后订单客户名称
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("BOI_CUST_CD"), DisplayName("替代后订单客户名称")]
        public string BOI_CUST_CD { get; set; }

        /**
         * BOI_ENDUSE_CD 替代后订单订单用途
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("BOI_ENDUSE_CD"), DisplayName("替代后订单订单用途")]
        public string BOI_ENDUSE_CD { get; set; }

        /**
         * BOI_ORD_KND 替代后订单订单种类
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("BOI_ORD_KND"), DisplayName("替代后订单订单种类")]
        public string BOI_ORD_KND { get; set; }

        /**
         * BOB_ORD_NO 替代前订单订单号
         * VARCHAR2(14) 
         * Y
         * Y
         */
        [Persistent("BOB_ORD_NO"), DisplayName("替代前订单订单号")]
        public string BOB_ORD_NO { get; set; }

        /**
         * BOB_ORD_ITEM 替代前订单序列
         * VARCHAR2(3) 
         * Y
         * Y
         */
        [Persistent("BOB_ORD_ITEM"), DisplayName("替代前订单序列")]
        public string BOB_ORD_ITEM { get; set; }

        /**
         * BOB_STDSPEC 替代前订单订单标准
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("BOB_STDSPEC"), DisplayName("替代前订单订单标准")]
        public string BOB_STDSPEC { get; set; }

        /**
         * BOB_ORD_THK 替代前订单厚度
         * NUMBER(2) 
         * Y
         * Y
         */
        [Persistent("BOB_ORD_THK"), DisplayName("替代前订单厚度")]
        public string BOB_ORD_THK { get; set; }

        /**
         * BOB_ORD_WID 替代前订单宽度
         * NUMBER(4) 
         * Y
         * Y
         */
        [Persistent("BOB_ORD_WID"), DisplayName("替代前订单宽度")]
        public string BOB_ORD_WID { get; set; }

        /**
         * BOB_ORD_LEN 替代前订单长度
         * NUMBER(6) 
         * Y
         * Y
         */
        [Persistent("BOB_ORD_LEN"), DisplayName("替代前订单长度")]
        public string BOB_ORD_LEN { get; set; }

        /**
         * BOB_WGT_UNIT 替代前订单重量
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("BOB_WGT_UNIT"), DisplayName("替代前订单重量")]
        public string BOB_WGT_UNIT { get; set; }

        /**
         * BOB_CUST_CD 替代前订单客户名称
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("BOB_CUST_CD"), DisplayName("替代前订单客户名称")]
        public string BOB_CUST_CD { get; set; }

        /**
         * BOB_ENDUSE_CD 替代前订单订单用途
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("BOB_ENDUSE_CD"), DisplayName("替代前订单订单用途")]
        public string BOB_ENDUSE_CD { get; set; }

        /**
         * BOB_ORD_KND 替代前订单订单种类
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("BOB_ORD_KND"), DisplayName("替代前订单订单种类")]
        public string BOB_ORD_KND { get; set; }

        /**
         * BOO_ORD_NO 原始订单订单号
         * VARCHAR2(14) 
         * Y
         * Y
         */
        [Persistent("BOO_ORD_NO"), DisplayName("原始订单订单号")]
        public string BOO_ORD_NO { get; set; }

        /**
         * BOO_ORD_ITEM 原始订单序列
         * VARCHAR2(3) 
         * Y
         * Y
         */
        [Persistent("BOO_ORD_ITEM"), DisplayName("原始订单序列")]
        public string BOO_ORD_ITEM { get; set; }

        /**
         * BOO_STDSPEC 原始订单订单标准
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("BOO_STDSPEC"), DisplayName("原始订单订单标准")]
        public string BOO_STDSPEC { get; set; }

        /**
         * BOO_ORD_THK 原始订单厚度
         * NUMBER(2) 
         * Y
         * Y
         */
        [Persistent("BOO_ORD_THK"), DisplayName("原始订单厚度")]
        public string BOO_ORD_THK { get; set; }

        /**
         * BOO_ORD_WID 原始订单宽度
         * NUMBER(4) 
         * Y
         * Y
         */
        [Persistent("BOO_ORD_WID"), DisplayName("原始订单宽度")]
        public string BOO_ORD_WID { get; set; }

        /**
         * BOO_ORD_LEN 原始订单长度
         * NUMBER(6) 
         * Y
         * Y
         */
        [Persistent("BOO_ORD_LEN"), DisplayName("原始订单长度")]
        public string BOO_ORD_LEN { get; set; }

        /**
         * BOO_WGT_UNIT 原始订单重量
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("BOO_WGT_UNIT"), DisplayName("原始订单重量")]
        public string BOO_WGT_UNIT { get; set; }

        /**
         * BOO_CUST_CD 原始订单客户名称
         * VARCHAR2(10) 
         * Y
         * Y
         */
        [Persistent("BOO_CUST_CD"), DisplayName("原始订单客户名称")]
        public string BOO_CUST_CD { get; set; }

        /**
         * SUB_USER 替代人员
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("SUB_USER"), DisplayName("替代人员")]
        public string SUB_USER { get; set; }

        /**
         * SUR_PRO_REM 产品备注
         * VARCHAR2(100) 
         * Y
         * Y
         */
        [Persistent("SUR_PRO_REM"), DisplayName("产品备注")]
        public string SUR_PRO_REM { get; set; }

        /**
         * GP_PLT 轧制工厂
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("GP_PLT"), DisplayName("轧制工厂")]
        public string GP_PLT { get; set; }

        /**
         * GP_PROD_TIME 轧制时间
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("GP_PROD_TIME"), DisplayName("轧制时间")]
        public string GP_PROD_TIME { get; set; }

        /**
         * SUR_FIR_TIM 首次降级时间
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("SUR_FIR_TIM"), DisplayName("首次降级时间")]
        public string SUR_FIR_TIM { get; set; }

        /**
         * GP_WOO_RSN 余材原因
         * VARCHAR2(20) 
         * Y
         * Y
         */
        [Persistent("GP_WOO_RSN"), DisplayName("余材原因")]
        public string GP_WOO_RSN { get; set; }

        /**
         * SUR_COM 责任单位
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("SUR_COM"), DisplayName("责任单位")]
        public string SUR_COM { get; set; }

        /**
         * SUB_NUM 替代块数
         * VARCHAR2(6) 
         * Y
         * Y
         */
        [Persistent("SUB_NUM"), DisplayName("替代块数")]
        public string SUB_NUM { get; set; }

        /**
         * SUB_DIR 排列方向
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("SUB_DIR"), DisplayName("排列方向")]
        public string SUB_DIR { get; set; }

        /**
         * SUB_US_WID 剩余可用宽度
         * NUMBER(4,1) 
         * Y
         * Y
         */
        [Persistent("SUB_US_WID"), DisplayName("剩余可用宽度")]
        public string SUB_US_WID { get; set; }

        /**
         * SUB_US_LEN 剩余可用长度
         * NUMBER(6,1) 
         * Y
         * Y
         */
        [Persistent("SUB_US_LEN"), DisplayName("剩余可用长度")]
        public string SUB_US_LEN { get; set; }

        /**
         * SUB_CUT_X 切割点X坐标
         * NUMBER(4,1) 
         * Y
         * Y
         */
        [Persistent("SUB_CUT_X"), DisplayName("切割点X坐标")]
        public string SUB_CUT_X { get; set; }

        /**
         * SUB_CUT_Y 切割点Y坐标
         * NUMBER(4,1) 
         * Y
         * Y
         */
        [Persistent("SUB_CUT_Y"), DisplayName("切割点Y坐标")]
        public string SUB_CUT_Y { get; set; }

        /**
         * SUB_LOS_WGT 替代损失重量
         * NUMBER(12,3) 
         * Y
         * Y
         */
        [Persistent("SUB_LOS_WGT"), DisplayName("替代损失重量")]
        public string SUB_LOS_WGT { get; set; }

        /**
         * SUB_FOR 是否强制替代
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("SUB_FOR"), DisplayName("是否强制替代")]
        public string SUB_FOR { get; set; }

        /**
         * SUB_REM 替代备注
         * VARCHAR2(100) 
         * Y
         * Y
         */
        [Persistent("SUB_REM"), DisplayName("替代备注")]
        public string SUB_REM { get; set; }

        /**
         * GP_CUR_INV 替代时仓库
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("GP_CUR_INV"), DisplayName("替代时仓库")]
        public string GP_CUR_INV { get; set; }

        /**
         * GP_TRIM_FL 切边
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("GP_TRIM_FL"), DisplayName("切边")]
        public string GP_TRIM_FL { get; set; }

        /**
         * GP_SIZE_KND 定尺
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("GP_SIZE_KND"), DisplayName("定尺")]
        public string GP_SIZE_KND { get; set; }

        /**
         * ORD_REM 订单备注
         * VARCHAR2(40) 
         * Y
         * Y
         */
        [Persistent("ORD_REM"), DisplayName("订单备注")]
        public string ORD_REM { get; set; }

        /**
         * GP_UST_RLT_CD 探伤
         * VARCHAR2(4) 
         * Y
         * Y
         */
        [Persistent("GP_UST_RLT_CD"), DisplayName("探伤")]
        public string GP_UST_RLT_CD { get; set; }

        /**
         * GP_GAS_FL 切割
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("GP_GAS_FL"), DisplayName("切割")]
        public string GP_GAS_FL { get; set; }

        /**
         * GP_CL_FL 矫直
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("GP_CL_FL"), DisplayName("矫直")]
        public string GP_CL_FL { get; set; }

        /**
         * GP_HTM_CNT 热处理
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("GP_HTM_CNT"), DisplayName("热处理")]
        public string GP_HTM_CNT { get; set; }

        /**
         * GP_STLGRD 标识钢种
         * VARCHAR2(7) 
         * Y
         * Y
         */
        [Persistent("GP_STLGRD"), DisplayName("标识钢种")]
        public string GP_STLGRD { get; set; }

        /**
         * BOI_SURFACE_REQUESTS 客户表面要求
         * VARCHAR2(4) 
         * Y
         * Y
         */
        [Persistent("BOI_SURFACE_REQUESTS"), DisplayName("客户表面要求")]
        public string BOI_SURFACE_REQUESTS { get; set; }

        /**
         * BOI_VESSEL_NO 加喷内容
         * VARCHAR2(4) 
         * Y
         * Y
         */
        [Persistent("BOI_VESSEL_NO"), DisplayName("加喷内容")]
        public string BOI_VESSEL_NO { get; set; }

        /**
         * BOI_SIDEMARK 侧喷加喷
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("BOI_SIDEMARK"), DisplayName("侧喷加喷")]
        public string BOI_SIDEMARK { get; set; }

        /**
         * BOI_FACEPAINT 表喷次数
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("BOI_FACEPAINT"), DisplayName("表喷次数")]
        public string BOI_FACEPAINT { get; set; }

        /**
         * BOI_SEALMEMO 是否钢印
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("BOI_SEALMEMO"), DisplayName("是否钢印")]
        public string BOI_SEALMEMO { get; set; }

        /**
         * BOI_ORD_PROD_END_TIME 综判时间
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("BOI_ORD_PROD_END_TIME"), DisplayName("综判时间")]
        public string BOI_ORD_PROD_END_TIME { get; set; }

        /**
         * BOI_PROD_CD 产品
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("BOI_PROD_CD"), DisplayName("产品")]
        public string BOI_PROD_CD { get; set; }

        /**
         * BOI_DOME_FL 替代分类
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("BOI_DOME_FL"), DisplayName("替代分类")]
        public string BOI_DOME_FL { get; set; }

        /**
         * BOI_DEL_TO_DATE 用户交货期
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("BOI_DEL_TO_DATE"), DisplayName("用户交货期")]
        public string BOI_DEL_TO_DATE { get; set; }

        /**
         * SUB_FULL 是否全部替代
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("SUB_FULL"), DisplayName("是否全部替代")]
        public string SUB_FULL { get; set; }

        /**
         * SUB_LACK_CON 替代缺少内容
         * VARCHAR2(60) 
         * Y
         * Y
         */
        [Persistent("SUB_LACK_CON"), DisplayName("替代缺少内容")]
        public string SUB_LACK_CON { get; set; }

        /**
         * EFF_RATE 有效替代率
         * NUMBER(4) 
         * Y
         * Y
         */
        [Persistent("EFF_RATE"), DisplayName("有效替代率")]
        public string EFF_RATE { get; set; }

        /**
         * PROD_GRD 产品等级
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("PROD_GRD"), DisplayName("产品等级")]
        public string PROD_GRD { get; set; }

        /**
         * CUR_INV 仓库
         * VARCHAR2(2) 
         * Y
         * Y
         */
        [Persistent("CUR_INV"), DisplayName("仓库")]
        public string CUR_INV { get; set; }

        /**
         * LOC 货位
         * VARCHAR2(6) 
         * Y
         * Y
         */
        [Persistent("LOC"), DisplayName("货位")]
        public string LOC { get; set; }

        /**
         * PRICE_GRD 2 现货、1 或者空 非现货
         * NUMBER(2,0) 
         * Y
         * Y
         */
        [Persistent("PRICE_GRD"), DisplayName("2 现货、1 或者空 非现货")]
        public string PRICE_GRD { get; set; }

        /**
         * SUB_LACK_NUM 替代欠量数量
         * NUMBER(38) 
         * Y
         * Y
         */
        [Persistent("SUB_LACK_NUM"), DisplayName("替代欠量数量")]
        public int SUB_LACK_NUM { get; set; }

        /**
         * SLAB_LACK_NUM 炼钢缓冲区替代块数
         * NUMBER(38) 
         * Y
         * Y
         */
        [Persistent("SLAB_LACK_NUM"), DisplayName("炼钢缓冲区替代块数")]
        public int SLAB_LACK_NUM { get; set; }

        /**
         * LACK_NUM 替代总块数
         * NUMBER(38) 
         * Y
         * Y
         */
        [Persistent("LACK_NUM"), DisplayName("替代总块数")]
        public int LACK_NUM { get; set; }

        /**
         * SLAB_LACK_FLG 缓冲区替代FLG
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("SLAB_LACK_FLG"), DisplayName("缓冲区替代FLG")]
        public string SLAB_LACK_FLG { get; set; }

        /**
         * ORD_WGT 订单重量
         * NUMBER(*,0) 
         * Y
         * Y
         */
        [Persistent("ORD_WGT"), DisplayName("订单重量")]
        public string ORD_WGT { get; set; }

        /**
         * SUB_LACK_WGT 欠重
         * NUMBER(*,0) 
         * Y
         * Y
         */
        [Persistent("SUB_LACK_WGT"), DisplayName("欠重")]
        public string SUB_LACK_WGT { get; set; }

        /**
         * CUTTING_WGT 切割重量
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("CUTTING_WGT"), DisplayName("切割重量")]
        public string Cutting_WGT { get; set; }

        /**
         * STEEL_SCRAP_WGT 废钢重量
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("STEEL_SCRAP_WGT"), DisplayName("废钢重量")]
        public string STEEL_SCRAP_WGT { get; set; }

        /**
         * SUB_PLATE_WGT 剩余钢板重量
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("SUB_PLATE_WGT"), DisplayName("剩余钢板重量")]
        public string SUB_PLATE_WGT { get; set; }

        /**
         * CUTTING_LEN 切割长度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("CUTTING_LEN"), DisplayName("切割长度")]
        public string CUTTING_LEN { get; set; }

        /**
         * CUTTING_WID 切割宽度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("CUTTING_WID"), DisplayName("切割宽度")]
        public string CUTTING_WID { get; set; }

        /**
         * CUTTING_THK 切割厚度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("CUTTING_THK"), DisplayName("切割厚度")]
        public string CUTTING_THK { get; set; }

        /**
         * IS_END 是否终结订单
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("IS_END"), DisplayName("是否终结订单")]
        public string IS_END { get; set; }

        /**
         * SPLITTING 是否是切板 
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("SPLITTING"), DisplayName("分板")]
        public string SPLITTING { get; set; }

        /**
         * ALTERNATIVE_PRICE 替代价格
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("ALTERNATIVE_PRICE"), DisplayName("替代价格")]
        public string ALTERNATIVE_PRICE { get; set; }

        /**
         * GENUINE_PRICE 现货价格
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("GENUINE_PRICE"), DisplayName("现货价格")]
        public string GENUINE_PRICE { get; set; }

        /**
         * BREAKAGE_COSTS 损耗费
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("BREAKAGE_COSTS"), DisplayName("损耗费")]
        public string BREAKAGE_COSTS { get; set; }

        /**
         * CUTTING_COSTS 切割费
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("CUTTING_COSTS"), DisplayName("切割费")]
        public string CUTTING_COSTS { get; set; }

        /**
         * TRANSPORT_COSTS 运输费
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("TRANSPORT_COSTS"), DisplayName("运输费")]
        public string TRANSPORT_COSTS { get; set; }

        /**
         * INSPECT_COSTS 检验费
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("INSPECT_COSTS"), DisplayName("检验费")]
        public string INSPECT_COSTS { get; set; }

        /**
         * PRICE 牌号价格
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("PRICE"), DisplayName("牌号价格")]
        public string PRICE { get; set; }

        /**
         * Spot_Price 现货价
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("Spot_Price"), DisplayName("现货价")]
        public string Spot_Price { get; set; }

        /**
         * Scrap_Price 废钢价
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("Scrap_Price"), DisplayName("废钢价")]
        public string Scrap_Price { get; set; }

        /**
         * 吊装仓库
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("HOISTING_WAREHOUSE",true), DisplayName("吊装仓库")]
        public string HOISTING_WAREHOUSE { get; set; }

        /**
         * 吊装费
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("HOISTING_COSTS",true), DisplayName("吊装费用")]
        public string HOISTING_COSTS { get; set; }

        /**
         * 毛利润
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("PROFIT",true), DisplayName("毛利润")]
        public string PROFIT { get; set; }

        /**
         * 是否小尺板
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("IS_SMALL_PLATE", true), DisplayName("是否小尺板")]
        public string IS_SMALL_PLATE { get; set; }

        /**
         * 厚度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("GP_Y_THK"), DisplayName("厚度")]
        public string GP_Y_THK { get; set; }

        /**
         * 宽度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("GP_Y_WID"), DisplayName("宽度")]
        public string GP_Y_WID { get; set; }

        /**
         * 长度
         * VARCHAR2(50) 
         * Y
        * Y
        */
        [Persistent("GP_Y_LEN"), DisplayName("长度")]
        public string GP_Y_LEN { get; set; }

        /**
         * 重量
         * VARCHAR2(50) 
        * Y
        * Y
        */
        [Persistent("GP_Y_WGT"), DisplayName("重量")]
        public string GP_Y_WGT { get; set; }
    }
}
