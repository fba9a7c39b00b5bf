namespace dorrodor.IPD.Entity.IPD_PS.QueryArgs
{
    /// <summary>
    /// Search arguments for finding substitute plates. Thickness is given as a range through
    /// START_THK and END_THK, while width and length are single values. All bounds are strings, so
    /// any numeric comparison depends on how the consumer parses them.
    /// </summary>
    public class SupersedeQueryArgs
    {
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
        /// 厚度起始位
        /// </summary>
        public string START_THK { get; set; }
        /// <summary>
        /// 厚度终止位
        /// </summary>
        public string END_THK { get; set; }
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
    }
}
