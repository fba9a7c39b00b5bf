/*
 * Declares the static state shared by every part of SurMatSubController: a logger, two service
 * objects, day thresholds, rates, prices and cost figures, and dozens of in-memory lists of entity
 * records that all start empty. Because every field is static, all controller instances and calls
 * read and write the same objects, and the values stay for the life of the process unless other
 * code reassigns or clears them. The nested TableToList<T> turns a DataTable into a list of T.
 * GetColumnNames first builds one column name per property, matching names without regard to case,
 * and ToList then reads each row by position against that list.
 */
using dorrodor.IPD.Entity.IpdPs;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using IPDPS = dorrodor.IPD.Entity.IPD_PS;
using IpdPs = dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity;
using SinglePlateHandle.Enity;
using System.Data;
using System.Linq;
using dorrodor.IPD.Service.IPD_PS;
using System.Reflection;
using dorrodor.IPD.Entity.IPD_PS;
using log4net;
using log4net.Repository.Hierarchy;

using dorrodor.IPD.Entity.IPD_MR;
using dorrodor.IPD.Entity.IPD_MR.HotRoll;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 日志工具
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);//日志服务实例化

        /// <summary>
        /// Created once, when the type is first initialized, so every call in the controller uses
        /// this one service object instead of building its own.
        /// </summary>
        private static SurMatSubService SerSurMatSubService = new SurMatSubService(); // 临时代代码替代库存匹配所需数据

        /// <summary>
        /// Like the service above, this single instance is shared by all callers through the static
        /// field.
        /// </summary>
        private static LowestLine SerLowestLine = new LowestLine();

        /// <summary>
        /// Starts empty and is filled at run time, and the same list object is seen by every caller
        /// of the controller.
        /// </summary>
        private static IList<IPDPS.SUPERSEDE> gltUnConSur = new List<IPDPS.SUPERSEDE>(); //未替代的托底记录

        private static IList<IPDPS.SUPERSEDE_HISTORY> gltSurHis = new List<IPDPS.SUPERSEDE_HISTORY>(); //托底历史

        /// <summary>
        /// Starts at 2 and, being static, keeps any value written to it by an earlier call.
        /// </summary>
        private static int intLOOP_CYC = 2; //用户当前循环周数，2循环开始托底

        private static int intORD_DAYS_DIFF = 200; //订单交货期日期与轧制日期最小差

        private static int intPLATE_DAYS_DIFF = 200; //板坯入炉到轧制时间最小差

        /// <summary>
        /// The value comes from a helper called with the double 0.85. It is declared with a decimal
        /// type so that later arithmetic with the decimal price and cost fields needs no casts.
        /// </summary>
        private static decimal DecSUB_RATE = ConverDataToDecimal(0.85); //规范见度-代用比例

        private static decimal DecEFF_WID = 200; //WID_OUT-EUWIDTHMF替代量

        private static decimal DecEFF_LEN = 200; //替代后长度的有效长度

        private static decimal DecSPLITTING_LEN = 14000; //切分后的长度同厚度要求部分

        /// <summary>
        /// This field, DecSUB_RATE above and DecSUB_RATE_copy below all start from the same 0.85
        /// input, so they hold equal values until one of them is reassigned.
        /// </summary>
        private static decimal DecSUB_RATE_SPEC = ConverDataToDecimal(0.85); //特定钢种替代比例
        private static decimal DecSUB_RATE_copy = ConverDataToDecimal(0.85); //备份的替代比例

        private static decimal DecGENUINE_PRICE = 4200; //正品钢单价

        private static decimal DecSCRAP_PRICE = 2800; //等外品单价

        private static decimal DecCUTTING_COSTS = 135; //切割成本

        private static decimal DecTRANSPORT_COSTS = 200; //运输成本

        private static decimal DecINSPECT_COSTS = 50; //检测成本

        private static decimal DecNICUTTING_COSTS = 100; //切割成本

        private static decimal DecPICER_NI_5 = 7700; //PICKLED NI_5%单价

        private static decimal DecPICER_NI_9 = 13100; //PICKLED NI_9%单价

        private static decimal DecMINIMUM_PROFIT = 0; //当前匹配能使托底订单的最小获利值

        /// <summary>
        /// Holds a text code rather than a number, despite the Dec prefix that the surrounding
        /// decimal fields share.
        /// </summary>
        private static string DecHOISTING_WAREHOUSE = "YT"; //吊车仓库

        private static decimal DecHOISTING_COSTS = ConverDataToDecimal(16.77); //吊车成本

        /// <summary>
        /// A static initializer runs only once, so this 14-digit stamp (year down to second)
        /// records when the type was first used, not when each run starts, unless other code
        /// reassigns it.
        /// </summary>
        private static string Start_Time = DateTime.Now.ToString("yyyyMMddHHmmss");//统计耗时

        /// <summary>
        /// Starts at 0 and is shared by all calls, so any count left from an earlier run carries
        /// over until code resets it.
        /// </summary>
        private static int intAllLoop = 0; //总循环数，用于大循环每次都置零新的循环会从0开始且跳出的前面所有的大循环
        #region 全局变量定义

        // 特钢板坯
        private static IList<TB_PLATE_SPE> gltTBPlateSpe = new List<TB_PLATE_SPE>();

        //返回 板坯置换 数据
        private static IList<IPDPS.GP_PLATE_REPLACE> gltGpPlateReplace = new List<IPDPS.GP_PLATE_REPLACE>();

        //返回 缓冷翻包 数据
        private static IList<IPDPS.GP_ZZP_YJ> gltGP_ZZP_YJ = new List<IPDPS.GP_ZZP_YJ>();

        private static IList<TB_ORD_SPE> gltTBOrdSpe = new List<TB_ORD_SPE>(); //彩材订单表

        private static IList<TB_ORD_NOSPE> gltTBOrdNospe = new List<TB_ORD_NOSPE>(); //非彩材订单表

        private static IList<TB_SPECIAL_ORD> gltTBSpecialOrdYes = new List<TB_SPECIAL_ORD>(); //所有特殊订单表

        private static IList<ZP_CD> gltZP_CD = new List<ZP_CD>(); //彩材品牌对照表
        private static IList<ZP_CD> gltDZBWar = new List<ZP_CD>(); //电工板作业区
        private static IList<ZP_CD> gltRCLLW = new List<ZP_CD>(); //热冲落料线
        private static IList<THK_TOLER_INTER> gltGCJJ = new List<THK_TOLER_INTER>(); //国标界（实际公差范围）

        private static IList<IPDPS.GP_THK_ADD> gltGPTHKADD = new List<IPDPS.GP_THK_ADD>(); //厚度小于5.5的钢种切割时厚度的增加量

        private static IList<IPDPS.QP_STD_HEAD> gltQPSTDHEAD = new List<IPDPS.QP_STD_HEAD>(); //质量标准信息表

        private static IList<IpdPs.TB_PS_CONFIG> gltTBSubRules = new List<IpdPs.TB_PS_CONFIG>(); //替代规范表

        private static IList<REMA_PLA_SUBSI_WAREH_MANAGE> gltWarDiffDays = new List<REMA_PLA_SUBSI_WAREH_MANAGE>(); //仓库替代规范管理

        private static IList<REMA_PLA_SUBSI_LOC_MANAGE> gltLOCDiffDays = new List<REMA_PLA_SUBSI_LOC_MANAGE>(); //区域替代规范管理
        #endregion

        #region 定义转换精度类型锁对象
        /// <summary>
        /// A single object shared across all instances and threads, so any lock taken on it
        /// serializes every caller of the class, not just callers on one instance.
        /// </summary>
        private static readonly object LOCK = new object();
        #endregion
        #region 全局变量定义
        /// <summary>
        /// Like most collections here, this is a plain List with no synchronization, so concurrent
        /// writers need the lock above or some other coordination.
        /// </summary>
        private static IList<BP_ORDER_ITEM> orderEntities = new List<BP_ORDER_ITEM>();//TB_ORD表

        private static IList<BP_ORDER_ITEM2> gOrderNow = new List<BP_ORDER_ITEM2>();//当前轧制的特殊订单表（修改原始代码，特殊计划板解套TB_ORD改为运行起始循环日期切板的订单详细数据）

        private static IList<BP_ORDER_ITEM> orderEntitie = new List<BP_ORDER_ITEM>();//Org_Order_Id

        private static IList<IpdPs.GP_PLATE> gP_PLATEs = new List<IpdPs.GP_PLATE>();

        private static IList<IpdPs.GP_PLATE> gP_PLATEs1 = new List<IpdPs.GP_PLATE>();

        private static IList<YCTD_WH> gYCTD_WHs = new List<YCTD_WH>();//不可行路径表

        private static IList<IPDPS.QP_QLTY_CHEM> gQP_QLTY_CHEM = new List<IPDPS.QP_QLTY_CHEM>();

        private static IList<IPDPS.QP_CHEM_RSLT> gQP_CHEM_RSLT = new List<IPDPS.QP_CHEM_RSLT>();

        private static IList<QP_QLTY_CHEM_FP> gQP_QLTY_CHEM_FP = new List<QP_QLTY_CHEM_FP>();

        private static IList<IPDPS.QP_CHEM_RSLT_FP> gQP_CHEM_RSLT_FP = new List<IPDPS.QP_CHEM_RSLT_FP>();

        private static IList<FP_SLAB> gFP_SLAB = new List<FP_SLAB>();//成品板坯组

        private static IList<COM_DATA> gCOM_DATA = new List<COM_DATA>();//共用表

        private static IList<TEMP_DATA> gTEMP_DATA = new List<TEMP_DATA>(); //临时表

        private static IList<TEMP_DATA> gPhyTEMP_DATA = new List<TEMP_DATA>(); //转理论厚度对应,实际板厚=理论厚度+厚度增加量

        private static IList<TEMP_DATA> gGroupTEMP_DATA = new List<TEMP_DATA>(); //成品分组可混dataview临时存储

        private static IList<IPDPS.SUPERSEDE> gSUPERSEDE = new List<IPDPS.SUPERSEDE>();

        private static IList<IPDPS.SUPERSEDE_HISTORY> gUnS_SUPERSEDE_HISTORY = new List<IPDPS.SUPERSEDE_HISTORY>();

        private static IList<SUPERSEDE_ORDER> gSUPERSEDE_ORDER = new List<SUPERSEDE_ORDER>();

        private static IList<CP_MOVE_SLT> gCP_MOVE_SLT = new List<CP_MOVE_SLT>();//可降规物理库存抽出的板坯号删除，防止重复抽取

        /// <summary>
        /// Holds plain plate-number strings rather than entity records, so a membership check
        /// compares the text values.
        /// </summary>
        private static List<string> ltPlateNo = new List<string>();

        private static List<string> ltCGBPlateNo = new List<string>();

        private static IList<TB_PLATE_SPE> gTB_PLATE_SPE = new List<TB_PLATE_SPE>(); //特钢板坯表

        private static IList<TB_STLGRD_SPE> gTB_STLGRD_SPE = new List<TB_STLGRD_SPE>(); //特钢钢种表

        private static IList<SUB_TYPE_MGT> gSUB_TYPE_MGT = new List<SUB_TYPE_MGT>(); //板坯切割类型表

        private static IList<IpdPs.CP_REP_HIS> gCP_REP_HIS = new List<IpdPs.CP_REP_HIS>(); //托底履历管理表

        private static IList<TB_PLATE_MANUAL> gTB_PLATE_MANUAL = new List<TB_PLATE_MANUAL>();

        /// <summary>
        /// The only thread-safe collection among these fields. It allows Add from several threads
        /// without a lock, while its List-based neighbour gTB_PLATE_MANUAL does not.
        /// </summary>
        private static ConcurrentBag<TB_PLATE_MANUAL> gTPM = new ConcurrentBag<TB_PLATE_MANUAL>();

        private static IList<TB_PLATE_MANUAL> guTB_PLATE_MANUAL = new List<TB_PLATE_MANUAL>();

        private static IList<TB_STOCK> gTB_STOCK = new List<TB_STOCK>(); //库存定义表

        private static IList<TB_NEW_ORD> gTB_NEW_ORD = new List<TB_NEW_ORD>();//订单表

        private static IList<BASEPRICE1> gBASEPRICE = new List<BASEPRICE1>(); //盈利清单基础表--盈利计算

        private static IList<BASEPRICE1> gBASEPRICE1 = new List<BASEPRICE1>();

        private static IList<SPECIAL_ORD> gSPECIAL_ORD = new List<SPECIAL_ORD>();//订单表,记录镀锌订单部分，物理库存匹配，小于5.5mm的厚度

        private static IList<SPECIAL_STDSPEC> gSPECIAL_STDSPEC = new List<SPECIAL_STDSPEC>();

        private static IList<IpdPs.QP_QLTY_MATR_MAIN> gQP_QLTY_MATR_MAIN = new List<IpdPs.QP_QLTY_MATR_MAIN>();//成品信息，宽度大于975的订单从这寻找镀锌材质，轧制实绩

        private static IList<QP_QLTY_MATR_HA> gQP_QLTY_MATR_HA = new List<QP_QLTY_MATR_HA>();//A品质子码基本信息 -电工板

        private static IList<QP_QLTY_MATR_HB> gQP_QLTY_MATR_HB = new List<QP_QLTY_MATR_HB>();//B品质子码基本信息

        private static IList<QP_QLTY_MATR_HC> gQP_QLTY_MATR_HC = new List<QP_QLTY_MATR_HC>();//C品质子码基本信息 -彩涂

        private static IList<QP_QLTY_MATR_HD> gQP_QLTY_MATR_HD = new List<QP_QLTY_MATR_HD>();//D品质子码基本信息 -酸洗冷轧

        private static IList<QP_QLTY_MATR_HE> gQP_QLTY_MATR_HE = new List<QP_QLTY_MATR_HE>();//E品质子码基本信息 -镀铝锌

        private static IList<QP_QLTY_MATR_HF> gQP_QLTY_MATR_HF = new List<QP_QLTY_MATR_HF>();//F品质子码基本信息 -镀金属

        private static IList<QP_QLTY_MATR_HJ> gQP_QLTY_MATR_HJ = new List<QP_QLTY_MATR_HJ>();//J品质子码基本信息 -热镀锌

        private static IList<QP_QLTY_MATR_HK> gQP_QLTY_MATR_HK = new List<QP_QLTY_MATR_HK>();//K品质子码基本信息 -酸洗板

        private static IList<QP_QLTY_MATR_HM> gQP_QLTY_MATR_HM = new List<QP_QLTY_MATR_HM>();//M品质子码基本信息  -酸洗钢带

        private static IList<QP_QLTY_MATR_HN> gQP_QLTY_MATR_HN = new List<QP_QLTY_MATR_HN>();//N品质子码基本信息 -热冲压板

        private static IList<QP_QLTY_MATR_HR> gQP_QLTY_MATR_HR = new List<QP_QLTY_MATR_HR>();//R品质子码基本信息 -镀锡板

        private static IList<QP_QLTY_MATR_HZ> gQP_QLTY_MATR_HZ = new List<IpdPs.QP_QLTY_MATR_HZ>();//Z品质子码基本信息 -镀锡钢带

        private static IList<QP_TEST_RSLT> gQP_TEST_RSLT = new List<IpdPs.QP_TEST_RSLT>();//温板轧制实绩数据表（1510加工区0）

        private static IList<QP_TEST_RSLT_HA> gQP_TEST_RSLT_HA = new List<IpdPs.QP_TEST_RSLT_HA>(); //A品质轧制实绩子码详细信息100526（CR5热CRM 60510、60550、81815、81920）

        private static IList<QP_TEST_RSLT_HB> gQP_TEST_RSLT_HB = new List<IpdPs.QP_TEST_RSLT_HB>(); //B品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HC> gQP_TEST_RSLT_HC = new List<IpdPs.QP_TEST_RSLT_HC>(); //C品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HD> gQP_TEST_RSLT_HD = new List<IpdPs.QP_TEST_RSLT_HD>(); //D品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HE> gQP_TEST_RSLT_HE = new List<IpdPs.QP_TEST_RSLT_HE>(); //E品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HF> gQP_TEST_RSLT_HF = new List<IpdPs.QP_TEST_RSLT_HF>(); //F品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HJ> gQP_TEST_RSLT_HJ = new List<IpdPs.QP_TEST_RSLT_HJ>(); //J品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HK> gQP_TEST_RSLT_HK = new List<IpdPs.QP_TEST_RSLT_HK>(); //K品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HM> gQP_TEST_RSLT_HM = new List<IpdPs.QP_TEST_RSLT_HM>(); //M品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HN> gQP_TEST_RSLT_HN = new List<IpdPs.QP_TEST_RSLT_HN>(); //N品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HR> gQP_TEST_RSLT_HR = new List<IpdPs.QP_TEST_RSLT_HR>(); //R品质轧制实绩子码详细信息

        private static IList<QP_TEST_RSLT_HZ> gQP_TEST_RSLT_HZ = new List<IpdPs.QP_TEST_RSLT_HZ>(); //Z品质轧制实绩子码详细信息

        private static IList<TB_NEW_PLATE> gGP_PLATE = new List<TB_NEW_PLATE>();//新的库存数据

        private static IList<TB_INVENTORY_ANALYSIS> gTB_INVENTORY_ANALYSIS = new List<TB_INVENTORY_ANALYSIS>();//记录每次托底后抽的板坯在单支和单轧制计划下的轧制情况（用于计算托底规格的板坯切割问题，最差模型，后续可以修改为源头切不同轧制计划的进度顺序实现计算所有规格切板）

        private static IList<IpdPs.GP_PLATE> gRE_PLATEs = new List<IpdPs.GP_PLATE>();//原有板坯置换

        private static IList<IpdPs.GP_PLATE> gCGB_PLATEs = new List<IpdPs.GP_PLATE>();//彩材板

        private static IList<IPDPS.GP_PLATE_REPLACE> gRE_PLATEs_REPLACE = new List<IPDPS.GP_PLATE_REPLACE>();//置换后的板坯

        private static IList<ONWAY_PLA_FUNGIBLE_SPECI> gONWAY_PLA_FUNGIBLE_SPECI = new List<ONWAY_PLA_FUNGIBLE_SPECI>();//工程规范表

        private static IList<TB_STDSPEC> gSTDSPEC = new List<TB_STDSPEC>();//工程规范表

        private static IList<CGB_DATA> gCGB_DATA = new List<CGB_DATA>();

        private static IList<CGB_DATA> gCGB_DATAs = new List<CGB_DATA>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HA = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HB = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HC = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HD = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HE = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HF = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HJ = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HK = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HM = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HN = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HR = new List<IpdPs.GP_SMP_NO>();

        private static IList<IpdPs.GP_SMP_NO> gGP_SMP_NO_HZ = new List<IpdPs.GP_SMP_NO>();

        private static IList<IPDPS.GP_STLGRD> gNI = new List<IPDPS.GP_STLGRD>(); //电镀锡钢种表

        private static List<string> BaseNo = new List<string>();

        private static IList<IpdPs.TB_BASEPRICE> gTB_BASEPRICE = new List<IpdPs.TB_BASEPRICE>(); //基础利润表 数据来源导入数据

        private static IList<IPDPS.QP_STD_HEAD> gQP_STD_HEAD = new List<IPDPS.QP_STD_HEAD>(); //质量标准信息表 27

        private static IList<TELMEREX_ZP_CD> gZP_CD = new List<TELMEREX_ZP_CD>(); //彩材品牌和合同号转化表 28

        private static IList<TB_BRAND_PRICE> gTB_BRAND_PRICE = new List<TB_BRAND_PRICE>();

        private static IList<IpdPs.GP_USTRESULT> gGP_USTRESULT = new List<IpdPs.GP_USTRESULT>(); //不合格事实标识表

        /// <summary>
        /// The only public field, so code outside this class can read or change it.
        /// </summary>
        public static int IsSMPLen = 0; //订单托底是否解套长度量纲

        private static IList<IpdPs.YCTD_WH_NO> gYCTD_WH_NO = new List<IpdPs.YCTD_WH_NO>();//不可行路径表2017-10-30

        private static IList<IpdPs.YCTD_WH_NO_TIME> gYCTD_WH_NO_TIME = new List<IpdPs.YCTD_WH_NO_TIME>();// 不可行路径时间维度表2023/6/29新增
        private static IList<IpdPs.REMA_LOC_WG> gREMA_LOC_WG = new List<IpdPs.REMA_LOC_WG>(); // 旗舰站替代参考库 2023-7-17 新增替代区域关联关系只有原始未发生流转的板坯才可以按照此关系替代
        /// <summary>
        /// Starts empty and is shared in the same way as every other static list in this class.
        /// </summary>
        private static IList<IpdPs.NOTD_ORD> gNOTD_ORD = new List<IpdPs.NOTD_ORD>();//全局订单池

        #endregion


        #region 定义合用类

        /// <summary>
        /// The T : new() constraint is what lets ToList create a fresh object for each row. T needs
        /// a public parameterless constructor.
        /// </summary>
        public class TableToList<T> where T : new() //数据因为转换
        {
            /// <summary>
            /// Returns null rather than an empty list when the table is null or has no rows, so
            /// callers must null-check before they enumerate the result.
            /// </summary>
            public IList<T> ToList(DataTable dt)
            {
                if (dt == null || dt.Rows.Count == 0)
                {
                    // Callers get null here, not an empty list.
                    return null;
                }

                // GetColumnNames makes its own GetProperties call. Both calls must return the
                // properties in the same order, or the positions used below would bind columns to
                // the wrong properties.
                PropertyInfo[] propertyinfos = typeof(T).GetProperties();

                // Computed once per table, not once per row, so the substring search over the
                // columns runs only once.
                IList<string> columnNames = GetColumnNames(dt.Columns);

                IList<T> ts = new List<T>();

                // Every row gets its own new T below, so no two entries in the result share an
                // object.
                T t = default(T);

                foreach (DataRow row in dt.Rows)
                {
                    t = new T();
                    // The index moves forward once for every property. Properties of a type other
                    // than string, int, bool, DateTime, float or double, or with no matching
                    // column, are left at their default value.
                    int i = 0;

                    foreach (PropertyInfo propertyinfo in propertyinfos)
                    {
                        // A null entry means no column matched this property. The property keeps
                        // its default value, and the index still moves so that later properties
                        // stay aligned.
                        if (columnNames[i] == null)
                        {
                            i++;
                            continue;
                        }
                        if (propertyinfo.PropertyType == typeof(string))
                        {
                            // Only string properties are checked for DBNull. For the numeric, bool
                            // and DateTime branches a DBNull cell becomes an empty string through
                            // ToString, and the Parse calls throw FormatException on an empty
                            // string.
                            if (row[columnNames[i]] != DBNull.Value)
                            {
                                // The i++ inside the indexer reads the current column first and
                                // then advances, so each branch moves the index exactly once.
                                propertyinfo.SetValue(t, row[columnNames[i++]], null);
                            }
                            else
                            {
                                // A DBNull cell sets the string to null, not to an empty string,
                                // and the index is advanced separately because the indexer above
                                // was not used.
                                propertyinfo.SetValue(t, null, null);
                                i++;
                            }
                        }
                        else if (propertyinfo.PropertyType == typeof(int))
                        {
                            // The cell goes through its text form and is parsed with the current
                            // culture. For example, a cell holding 12 becomes "12" and then 12.
                            propertyinfo.SetValue(t, int.Parse(row[columnNames[i++]].ToString()), null);
                        }
                        else if (propertyinfo.PropertyType == typeof(bool))
                        {
                            // bool.Parse accepts only "True" or "False" text in any letter case,
                            // so a column holding 1 or 0 makes this line throw FormatException.
                            propertyinfo.SetValue(t, bool.Parse(row[columnNames[i++]].ToString()), null);

                        }
                        else if (propertyinfo.PropertyType == typeof(DateTime))
                        {
                            // The DateTime cell is formatted with the default general pattern and
                            // parsed back with the current culture. That pattern stops at seconds,
                            // so any milliseconds in the stored value are lost.
                            propertyinfo.SetValue(t, DateTime.Parse(row[columnNames[i++]].ToString()), null);
                        }
                        else if (propertyinfo.PropertyType == typeof(float))
                        {
                            // The text is parsed with the current culture's decimal separator,
                            // just like the double branch below.
                            propertyinfo.SetValue(t, float.Parse(row[columnNames[i++]].ToString()), null);
                        }
                        else if (propertyinfo.PropertyType == typeof(double))
                        {
                            propertyinfo.SetValue(t, double.Parse(row[columnNames[i++]].ToString()), null);
                        }
                        else
                        {
                            // Nullable types fall here too, since a property of type int? has
                            // PropertyType Nullable<int> rather than int. Advancing i keeps the
                            // following properties lined up with their columns.
                            i++;
                        }
                    }

                    ts.Add(t);
                }

                // The list holds one T per row, in the same order as dt.Rows.
                return ts;
            }

            /// <summary>
            /// Returns a list with exactly as many entries as T has properties. Entries are column
            /// names or null, and their order matches the property order.
            /// </summary>
            private IList<string> GetColumnNames(DataColumnCollection dcc)
            {
                PropertyInfo[] propertyinfos = typeof(T).GetProperties();

                // The capacity hint is the column count, but the list ends up with one entry per
                // property, which can be more or fewer entries than there are columns.
                IList<string> columnNames = new List<string>(dcc.Count);

                // Names are collected in property order, exactly one entry per property (null when
                // no column matches). ToList reads them back by position, so this order is what
                // binds a column to a property.
                foreach (PropertyInfo propertyinfo in propertyinfos)
                {
                    // Reset for each property, so a match found for one property never carries
                    // over to the next.
                    string match = null;
                    foreach (DataColumn column in dcc)
                    {
                        // Matching is a case-insensitive substring test. When several columns
                        // contain the property name, an exact name match is preferred, otherwise
                        // the first containing column is used.
                        if (column.ColumnName.ToLower().Contains(propertyinfo.Name.ToLower()))
                        {
                            // For property WID and columns WID_OUT then WID, the first pass stores
                            // WID_OUT and the exact match then replaces it. With columns PLATE_WID
                            // and WID_OUT and no exact match, PLATE_WID is kept because it came
                            // first. One column can match several properties this way.
                            if (match == null || column.ColumnName.ToLower() == propertyinfo.Name.ToLower())
                            {
                                match = column.ColumnName;
                            }
                        }
                    }
                    // Null is added on purpose when no column matched, so that the positions still
                    // line up with the properties.
                    columnNames.Add(match);
                }
                return columnNames;
            }
        }
        #endregion
    }
}
