namespace dorrodor.IPD.Entity.IPD_PS.RequestArgs {
    /// <summary>
    /// Arguments for one substitution request on a single plate. Every field is a string, including
    /// thickness, width, length, weight and rate, so any numeric check or comparison is left to
    /// whoever consumes these values. It carries the plate's own data together with the target
    /// order (ORD_NO, ORD_ITEM) and the contract STATE.
    /// </summary>
    public class SupersedeRequestArgs {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 钢板号
        /// </summary>
        public string PLATE_NO { get; set; }
        /// <summary>
        /// 执行标准
        /// </summary>
        public string APLY_STDSPEC { get; set; }
        /// <summary>
        /// 工序代码
        /// </summary>
        public string PROC_CD { get; set; }
        /// <summary>
        /// 厚度
        /// </summary>
        public string THK { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public string WID { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public string LEN { get; set; }
        /// <summary>
        /// 单重
        /// </summary>
        public string WGT { get; set; }
        /// <summary>
        /// 是否需重新热处理
        /// </summary>
        public string REDO_HOT { get; set; }
        /// <summary>
        /// 钢板尺寸类型
        /// </summary>
        public string SIZE_KND { get; set; }
        /// <summary>
        /// 边部处理
        /// </summary>
        public string TRIMMING { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string ORD_NO { get; set; }
        /// <summary>
        /// 替代率
        /// </summary>
        public string SUB_RATE { get; set; }
        /// <summary>
        /// 产品大纲号
        /// </summary>
        public string ORD_ITEM { get; set; }
        /// <summary>
        /// 钢种
        /// </summary>
        public string STLGRD { get; set; }
        /// <summary>
        /// 合同状态
        /// </summary>
        public string STATE { get; set; }
    }
}
