namespace dorrodor.IPD.Entity
{
    /// <summary>
    /// code is a string, so success is tested against "200", not the number 200.
    /// </summary>
    public class RequestEntity
    {
        /// <summary>
        /// 返回消息
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 返回code 200处理成功
        /// </summary>
        public string code { get; set; }
    }
}
