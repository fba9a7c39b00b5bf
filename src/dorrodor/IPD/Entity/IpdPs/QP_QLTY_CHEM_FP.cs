using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///QP_QLTY_CHEM_FP
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("QP_QLTY_CHEM_FP")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
     [Serializable]
     [Table("QP_QLTY_CHEM_FP")]
       
     public class QP_QLTY_CHEM_FP
     {
          		///:订单号:
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO{get;set;}
        

        ///:订单序列号:
        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM{get;set;}
        

        ///:分类:
        [Persistent("KND")]
        [DisplayName("分类")]
        public string KND{get;set;}
        

        ///:元素:
        [Persistent("CHEM_COMP_CD")]
        [DisplayName("元素")]
        public string CHEM_COMP_CD{get;set;}
        

        ///:公式代码:
        [Persistent("FOMULA_CD")]
        [DisplayName("公式代码")]
        public string FOMULA_CD{get;set;}
        

        ///:成品成分下限:
        [Persistent("CHEM_COMP_MIN")]
        [DisplayName("成品成分下限")]
        public decimal CHEM_COMP_MIN{get;set;}
        

        ///:成品成分上限:
        [Persistent("CHEM_COMP_MAX")]
        [DisplayName("成品成分上限")]
        public decimal CHEM_COMP_MAX{get;set;}
        

        ///:写入日期:
        [Persistent("INS_DATE")]
        [DisplayName("写入日期")]
        public string INS_DATE{get;set;}
        

        ///:写入时间:
        [Persistent("INS_TIME")]
        [DisplayName("写入时间")]
        public string INS_TIME{get;set;}
        

        ///:更新日期:
        [Persistent("UPD_DATE")]
        [DisplayName("更新日期")]
        public string UPD_DATE{get;set;}
        

        ///:更新时间:
        [Persistent("UPD_TIME")]
        [DisplayName("更新时间")]
        public string UPD_TIME{get;set;}
        

        ///:更新人员:
        [Persistent("UPD_EMP")]
        [DisplayName("更新人员")]
        public string UPD_EMP{get;set;}
        

        ///:成品成分组距下限:
        [Persistent("CHEM_DIFF_MIN")]
        [DisplayName("成品成分组距下限")]
        public int CHEM_DIFF_MIN{get;set;}
        

        ///:成品成分组距上限:
        [Persistent("CHEM_DIFF_MAX")]
        [DisplayName("成品成分组距上限")]
        public int CHEM_DIFF_MAX{get;set;}
        

        ///:组数:
        [Persistent("SMP_CNT")]
        [DisplayName("组数")]
        public int SMP_CNT{get;set;}
        

        ///:GC号:
        [Persistent("GC_NO")]
        [DisplayName("GC号")]
        public string GC_NO{get;set;}
        

        ///:修约位数:
        [Persistent("CHEM_DIGIT")]
        [DisplayName("修约位数")]
        public int CHEM_DIGIT{get;set;}
        

        ///:成品成分取样频率类型:A按炉B按性能
        [Persistent("SMP_GC_TYPE")]
        [DisplayName("成品成分取样频率类型A按炉B按性能")]
        public string SMP_GC_TYPE{get;set;}
        

     }
}
