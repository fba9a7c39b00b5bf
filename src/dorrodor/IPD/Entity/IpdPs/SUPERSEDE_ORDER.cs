using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///SUPERSEDE_ORDER
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("SUPERSEDE_ORDER")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
     [Serializable]
     [Table("SUPERSEDE_ORDER")]
       
     public class SUPERSEDE_ORDER
     {
          		///:钢板号:
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO{get;set;}
        

        ///:订单号:
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO{get;set;}
        

        ///:订单项次号:
        [Persistent("ORD_ITEM")]
        [DisplayName("订单项次号")]
        public string ORD_ITEM{get;set;}
        

        ///:替代后订单订单标准:
        [Persistent("STDSPEC")]
        [DisplayName("替代后订单订单标准")]
        public string STDSPEC{get;set;}
        

        ///:替代后订单厚度:
        [Persistent("ORD_THK")]
        [DisplayName("替代后订单厚度")]
        public decimal ORD_THK{get;set;}
        

        ///:替代后订单宽度:
        [Persistent("ORD_WID")]
        [DisplayName("替代后订单宽度")]
        public decimal ORD_WID{get;set;}
        

        ///:替代后订单长度:
        [Persistent("ORD_LEN")]
        [DisplayName("替代后订单长度")]
        public decimal ORD_LEN{get;set;}
        

        ///:替代后订单重量:
        [Persistent("ORD_WGT")]
        [DisplayName("替代后订单重量")]
        public string ORD_WGT{get;set;}
        

        ///:替代后订单客户名称:
        [Persistent("CUST_CD")]
        [DisplayName("替代后订单客户名称")]
        public string CUST_CD{get;set;}
        

        ///:替代后订单订单用途:
        [Persistent("ENDUSE_CD")]
        [DisplayName("替代后订单订单用途")]
        public string ENDUSE_CD{get;set;}
        

        ///:替代后订单订单种类:
        [Persistent("ORD_KND")]
        [DisplayName("替代后订单订单种类")]
        public string ORD_KND{get;set;}
        

        ///:X坐标:
        [Persistent("X")]
        [DisplayName("X坐标")]
        public decimal X{get;set;}
        

        ///:Y坐标:
        [Persistent("Y")]
        [DisplayName("Y坐标")]
        public decimal Y{get;set;}
        

        ///:宽度:
        [Persistent("WID")]
        [DisplayName("宽度")]
        public decimal WID{get;set;}
        

        ///:高度:
        [Persistent("HEIGTH")]
        [DisplayName("高度")]
        public decimal HEIGTH{get;set;}
        

     }
}
