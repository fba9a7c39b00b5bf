using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///钢板仓库标准替代维护
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("YCTD_WH")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
     [Serializable]
     [Table("YCTD_WH")]
     [JsonObject]
     public class YCTD_WH
     {
          		///:工厂:
        [Persistent("PLT")]
        [DisplayName("工厂")]
        public string PLT{get;set;}
        

        ///:工厂名称:
        [Persistent("PLT_NAME")]
        [DisplayName("工厂名称")]
        public string PLT_NAME{get;set;}
        

        ///:标准号:
        [Persistent("STANDARD_NO")]
        [DisplayName("标准号")]
        public string STANDARD_NO{get;set;}
        

        ///:替代标准:
        [Persistent("TD_STANDARD_NO")]
        [DisplayName("替代标准")]
        public string TD_STANDARD_NO{get;set;}
        

        ///:替代分类:区分总厂与外厂替代
        [Persistent("TD_FL")]
        [DisplayName("替代分类")]
        public string TD_FL{get;set;}
        

        ///:优先顺序:等于1的是直接替代，其他都是间接替代顺序可以1.2,1.1.2,1.1.1.2线性展开
        [Persistent("SEQ_NO")]
        [DisplayName("优先顺序")]
        public string SEQ_NO{get;set;}
        

        ///:录入日期:
        [Persistent("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE{get;set;}
        

        ///:录入时刻:
        [Persistent("INS_TIME")]
        [DisplayName("录入时刻")]
        public string INS_TIME{get;set;}
        

        ///:录入人员:
        [Persistent("INS_EMP")]
        [DisplayName("录入人员")]
        public string INS_EMP{get;set;}
        

        ///:修改日期:
        [Persistent("UPD_DATE")]
        [DisplayName("修改日期")]
        public string UPD_DATE{get;set;}
        

        ///:修改时刻:
        [Persistent("UPD_TIEM")]
        [DisplayName("修改时刻")]
        public string UPD_TIEM{get;set;}
        

        ///:修改人员:
        [Persistent("UPD_EMP")]
        [DisplayName("修改人员")]
        public string UPD_EMP{get;set;}
        

        ///:船板标准:因为船板不支持部分船级社、淡蓝色警示线，所以先尝试船板，不行再按照标准替代
        [Persistent("FCB_TD")]
        [DisplayName("船板标准")]
        public string FCB_TD{get;set;}
        

     }
}
