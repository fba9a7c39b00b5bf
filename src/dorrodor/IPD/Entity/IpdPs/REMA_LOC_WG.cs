using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///总厂钢板替代订单
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("REMA_LOC_WG")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
     [Serializable]
     [Table("REMA_LOC_WG")]
     [JsonObject]
     public class REMA_LOC_WG
     {
          		///:钢板号:
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO{get;set;}
        

        ///:订单号:
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO{get;set;}
        

        ///:订单序列号:
        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM{get;set;}
        

        ///:仓库库别:
        [Persistent("GP_CUR_INV")]
        [DisplayName("仓库库别")]
        public string GP_CUR_INV{get;set;}
        

        ///:货位:
        [Persistent("LOC")]
        [DisplayName("货位")]
        public string LOC{get;set;}
        

        ///:是否全部替代:
        [Persistent("SUB_FULL")]
        [DisplayName("是否全部替代")]
        public string SUB_FULL{get;set;}
        

        ///:录入日期:
        [Persistent("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE{get;set;}
        

        ///:前10位记录FORMID(例如：BKD001/BKD002):
        [Persistent("DATA")]
        [DisplayName("前10位记录FORMID(例如：BKD001/BKD002)")]
        public string DATA{get;set;}
        

        ///:主键，BKDYC0001 ，有时序先后顺序的必须用同一个QUEUEID:
        [Persistent("QUEUEID")]
        [DisplayName("主键，BKDYC0001 ，有时序先后顺序的必须用同一个QUEUEID")]
        public string QUEUEID{get;set;}
        

     }
}
