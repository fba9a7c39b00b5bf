using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///钢板仓库标准替代优先级维护
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("YCTD_WH_NO")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
     [Serializable]
     [Table("YCTD_WH_NO")]
     [JsonObject]
     public class YCTD_WH_NO
     {
          		///:标准号:
        [Persistent("STANDARD_NO")]
        [DisplayName("标准号")]
        public string STANDARD_NO{get;set;}
        

        ///:替代标准:
        [Persistent("TD_STANDARD_NO")]
        [DisplayName("替代标准")]
        public string TD_STANDARD_NO{get;set;}
        

        ///:替代分类:
        [Persistent("TD_FL")]
        [DisplayName("替代分类")]
        public string TD_FL{get;set;}
        

        ///:录入日期:
        [Persistent("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE{get;set;}
        

        ///:修改日期:
        [Persistent("UPD_DATE")]
        [DisplayName("修改日期")]
        public string UPD_DATE{get;set;}
        

     }
}
