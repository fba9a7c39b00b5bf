using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("Product")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
    
     public class Product
     {
          		///:编号:
        [Persistent("NUM")]
        [DisplayName("编号")]
        public int NUM{get;set;}
        

        ///:宽度:
        [Persistent("WID")]
        [DisplayName("宽度")]
        public int WID{get;set;}
        

        ///:长度:
        [Persistent("LEN")]
        [DisplayName("长度")]
        public int LEN{get;set;}
        

        ///:订单:
        [Persistent("BOI")]
        [DisplayName("订单")]
        public BP_ORDER_ITEM BOI{get;set;}
        

        ///:删除FLG:
        [Persistent("DEL_FLG")]
        [DisplayName("删除FLG")]
        public string DEL_FLG{get;set;}
        
     }
}
