namespace SinglePlateHandle.Enity
{
    #region 表TB_PLATE_MANUAL的数据实体
    /// <summary>
    /// 表TB_PLATE_MANUAL的数据实体
    /// 表名：TB_PLATE_MANUAL
    /// 表ID：
    /// 备注：
    /// </summary>
    public partial class TB_PLATE_MANUAL
    {

        #region 列：EVT_STDID

        private string m_EVT_STDID;

        /// <summary>
        /// 列：EVT_STDID
        /// 字段名：EVT_STDID
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2
        /// 取值范围：
        /// 描述：事件场景ID
        /// 备注：
        /// </summary>
        public string EVT_STDID
        {
            set { m_EVT_STDID = value; }
            get { return m_EVT_STDID; }
        }
        #endregion

        #region 列：SLAB_RTP_NO

        private string m_SLAB_RTP_NO;

        /// <summary>
        /// 列：SLAB_RTP_NO
        /// 字段名：SLAB_RTP_NO
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(50)
        /// 取值范围：
        /// 备注：板坯发货编号
        /// </summary>
        public string SLAB_RTP_NO
        {
            set { m_SLAB_RTP_NO = value; }
            get { return m_SLAB_RTP_NO; }
        }
        #endregion




        #region 列：OPER_TYPE

        private string m_OPER_TYPE;

        /// <summary>
        /// 列：OPER_TYPE
        /// 字段名：OPER_TYPE
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(2)
        /// 取值范围：
        /// 备注：操作类型 1.新增2.编辑3.删除4.注销
        /// </summary>
        public string OPER_TYPE
        {
            // Only the codes 1 (add), 2 (edit), 3 (delete) and 4 (revoke) are described. The
            // column is two characters wide, so longer codes will not fit.
            set { m_OPER_TYPE = value; }
            get { return m_OPER_TYPE; }
        }
        #endregion

        #region 列：REVOKE_REASON

        private string m_REVOKE_REASON;

        /// <summary>
        /// 列：REVOKE_REASON
        /// 字段名：REVOKE_REASON
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(2000)
        /// 取值范围：
        /// 备注：注销原因
        /// </summary>
        public string REVOKE_REASON
        {
            // The revoke reason is only meaningful alongside operation type 4. The column holds at
            // most 2000 characters.
            set { m_REVOKE_REASON = value; }
            get { return m_REVOKE_REASON; }
        }
        #endregion

        #region 列：NOTE

        private string m_NOTE;

        /// <summary>
        /// 列：NOTE
        /// 字段名：NOTE
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(2000)
        /// 取值范围：
        /// 备注：备注
        /// </summary>
        public string NOTE
        {
            set { m_NOTE = value; }
            get { return m_NOTE; }
        }
        //切后板坯钢级
        #endregion

        #region 列：SCP_STLGRD

        private string m_SCP_STLGRD;

        /// <summary>
        /// 列：SCP_STLGRD
        /// 字段名：SCP_STLGRD
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(50)
        /// 取值范围：
        /// 备注：切后板坯钢级
        /// </summary>
        public string SCP_STLGRD
        {
            // This is the steel grade of the slab after cutting. It can be null.
            set { m_SCP_STLGRD = value; }
            get { return m_SCP_STLGRD; }
        }
        #endregion

        #region 列：SCP_PROD_TIME

        private string m_SCP_PROD_TIME;

        /// <summary>
        /// 列：SCP_PROD_TIME
        /// 字段名：SCP_PROD_TIME
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(50)
        /// 取值范围：
        /// 备注：切后板坯生产时间
        /// </summary>
        public string SCP_PROD_TIME
        {
            // The production time is stored as text (VARCHAR2(50)), not as a date. Ordering or
            // comparing by it follows string rules.
            set { m_SCP_PROD_TIME = value; }
            get { return m_SCP_PROD_TIME; }
        }
        //切后板坯状态
        #endregion
        
        
        #region 列：SLAB_STAT

        private string m_SLAB_STAT;

        /// <summary>
        /// 列：SLAB_STAT
        /// 字段名：SLAB_STAT
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(4)
        /// 取值范围：
        /// 备注：切后板坯状态
        /// </summary>
        public string SLAB_STAT
        {
            // The slab status fits in four characters. Longer values are rejected by the column.
            set { m_SLAB_STAT = value; }
            get { return m_SLAB_STAT; }
        }
        #endregion 

        //备注
        #region 列：OTH_REM

        private string m_OTH_REM;

        /// <summary>
        /// 列：OTH_REM
        /// 字段名：OTH_REM
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(300)
        /// 取值范围：
        /// 备注：备注
        /// </summary>
        public string OTH_REM
        {
            // This is a free remark limited to 300 characters, which is shorter than NOTE's 2000.
            set { m_OTH_REM = value; }
            get { return m_OTH_REM; }
        }
        //成材厚度
        #endregion

        #region 列：COMB_THK

        private decimal? m_COMB_THK;

        /// <summary>
        /// 列：COMB_THK
        /// 字段名：COMB_THK
        /// 主键：False
        /// 允许空：True
        /// 类型：NUMBER(9,3)
        /// 取值范围：
        /// 备注：成材厚度
        /// </summary>
        public decimal? COMB_THK
        {
            // NUMBER(9,3) allows six integer digits and three decimals, so the largest value is
            // 999999.999. Null means the value was not recorded.
            set { m_COMB_THK = value; }
            get { return m_COMB_THK; }
        }
        //成材宽度
        #endregion

        #region 列：COMB_WID

        private decimal? m_COMB_WID;

        /// <summary>
        /// 列：COMB_WID
        /// 字段名：COMB_WID
        /// 主键：False
        /// 允许空：True
        /// 类型：NUMBER(9,3)
        /// 取值范围：
        /// 备注：成材宽度
        /// </summary>
        public decimal? COMB_WID
        {
            // The width uses the same NUMBER(9,3) range as thickness. Null is allowed.
            set { m_COMB_WID = value; }
            get { return m_COMB_WID; }
        }
        //成材长度
        #endregion

        #region 列：COMB_LEN

        private decimal? m_COMB_LEN;

        /// <summary>
        /// 列：COMB_LEN
        /// 字段名：COMB_LEN
        /// 主键：False
        /// 允许空：True
        /// 类型：NUMBER(9,3)
        /// 取值范围：
        /// 备注：成材长度
        /// </summary>
        public decimal? COMB_LEN
        {
            // The length uses the same NUMBER(9,3) range. Null is allowed.
            set { m_COMB_LEN = value; }
            get { return m_COMB_LEN; }
        }
        //成材重量
        #endregion
        
        #region 列：COMB_WGT

        private decimal? m_COMB_WGT;

        /// <summary>
        /// 列：COMB_WGT
        /// 字段名：COMB_WGT
        /// 主键：False
        /// 允许空：True
        /// 类型：NUMBER(9,3)
        /// 取值范围：
        /// 备注：成材重量
        /// </summary>
        public decimal? COMB_WGT
        {
            // The finished-product weight also fits NUMBER(9,3), so three decimals are kept. Null
            // is allowed.
            set { m_COMB_WGT = value; }
            get { return m_COMB_WGT; }
        }
        //成材钢级
        #endregion

        #region 列：COMB_STLGRD

        private string m_COMB_STLGRD;

        /// <summary>
        /// 列：COMB_STLGRD
        /// 字段名：COMB_STLGRD
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(50)
        /// 取值范围：
        /// 备注：成材钢级
        /// </summary>
        public string COMB_STLGRD
        {
            // This is the steel grade of the finished product. It can be null.
            set { m_COMB_STLGRD = value; }
            get { return m_COMB_STLGRD; }
        }
        #endregion 

        #region 列：COMB_PROD_TIME

        private string m_COMB_PROD_TIME;

        /// <summary>
        /// 列：COMB_PROD_TIME
        /// 字段名：COMB_PROD_TIME
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(50)
        /// 取值范围：
        /// 备注：成材生产时间
        /// </summary>
        public string COMB_PROD_TIME
        {
            // The product time is stored as text, like SCP_PROD_TIME.
            set { m_COMB_PROD_TIME = value; }
            get { return m_COMB_PROD_TIME; }
        }
        //成材状态
        #endregion
        
        #region 列：COMB_STAT

        private string m_COMB_STAT;

        /// <summary>
        /// 列：COMB_STAT
        /// 字段名：COMB_STAT
        /// 主键：False
        /// 允许空：True
        /// 类型：VARCHAR2(4)
        /// 取值范围：
        /// 备注：成材状态
        /// </summary>
        public string COMB_STAT
        {
            // The product status fits in four characters.
            set { m_COMB_STAT = value; }
            get { return m_COMB_STAT; }
        }
        #endregion 
    }
    #endregion 
}
