using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("RACTLAYOUT")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
    
     public class RACTLAYOUT
     {
          		///:宽度:钢板宽度
        [Persistent("WIDTH")]
        [DisplayName("宽度")]
        public string WIDTH{get;set;}
        

        ///:水平线集合:订单长度所形成的水平线集合
        [Persistent("LINE_LIST")]
        [DisplayName("水平线集合")]
        public List<OutLine> LINE_LIST{get;set;}
        

        ///:最低水平线:已知矩形依次放置后，高度最低的水平线
        [Persistent("LOWEST_LINE")]
        [DisplayName("最低水平线")]
        public OutLine  LOWEST_LINE{get;set;}
        

        ///:最低水平线索引:已知矩形依次放置后，高度最低的水平线的索引（在水平线集合中）
        [Persistent("LOWEST_LINE_IDX")]
        [DisplayName("最低水平线索引")]
        public int LOWEST_LINE_IDX{get;set;}
        

        ///:结果集合:
        [Persistent("LTRESULT_POS")]
        [DisplayName("结果集合")]
        public List<RESULT_POS> LTRESULTPOS{get;set;}
        

        ///:替代率:
        [Persistent("RATIO")]
        [DisplayName("替代率")]
        public string RATIO{get;set;}
        

     }
}
