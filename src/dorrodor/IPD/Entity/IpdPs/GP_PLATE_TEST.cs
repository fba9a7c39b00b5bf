using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     ///钢板试算中间表
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("GP_PLATE_TEST")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
     [Serializable]
     [Table("GP_PLATE_TEST")]
     [JsonObject]
     public class GP_PLATE_TEST
     {
          		///:钢板号:用主键表示
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO{get;set;}
        

        ///:厚度公差最小值:
        [Persistent("THK_TOL_MIN")]
        [DisplayName("厚度公差最小值")]
        public string THK_TOL_MIN{get;set;}
        

        ///:厚度公差最大值:
        [Persistent("THK_TOL_MAX")]
        [DisplayName("厚度公差最大值")]
        public string THK_TOL_MAX{get;set;}
        

        ///:工厂代码:
        [Persistent("PLT")]
        [DisplayName("工厂代码")]
        public string PLT{get;set;}
        

        ///:状态代码:
        [Persistent("REC_STS")]
        [DisplayName("状态代码")]
        public string REC_STS{get;set;}
        

        ///:进程代码:WH3是人工车间，WH2是自动车间，记录最后一次状态
        [Persistent("PROC_CD")]
        [DisplayName("进程代码")]
        public string PROC_CD{get;set;}
        

        ///:产品代码:
        [Persistent("PROD_CD")]
        [DisplayName("产品代码")]
        public string PROD_CD{get;set;}
        

        ///:钢种:
        [Persistent("STLGRD")]
        [DisplayName("钢种")]
        public string STLGRD{get;set;}
        

        ///:厚度:
        [Persistent("THK")]
        [DisplayName("厚度")]
        public string THK{get;set;}
        

        ///:宽度:
        [Persistent("WID")]
        [DisplayName("宽度")]
        public string WID{get;set;}
        

        ///:长度:
        [Persistent("LEN")]
        [DisplayName("长度")]
        public string LEN{get;set;}
        

        ///:重量:
        [Persistent("WGT")]
        [DisplayName("重量")]
        public string WGT{get;set;}
        

        ///:订单材/余材代码:
        [Persistent("ORD_FL")]
        [DisplayName("订单材/余材代码")]
        public string ORD_FL{get;set;}
        

        ///:余材原因代码:
        [Persistent("WOO_RSN")]
        [DisplayName("余材原因代码")]
        public string WOO_RSN{get;set;}
        

        ///:垛位号:
        [Persistent("LOC")]
        [DisplayName("垛位号")]
        public string LOC{get;set;}
        

        ///:取样号:
        [Persistent("SMP_NO")]
        [DisplayName("取样号")]
        public string SMP_NO{get;set;}
        

        ///:产品等级:
        [Persistent("PROD_GRD")]
        [DisplayName("产品等级")]
        public string PROD_GRD{get;set;}
        

        ///:外观等级:
        [Persistent("SURF_GRD")]
        [DisplayName("外观等级")]
        public string SURF_GRD{get;set;}
        

        ///:材质等级:
        [Persistent("QUALITY_GRD")]
        [DisplayName("材质等级")]
        public string QUALITY_GRD{get;set;}
        

        ///:标准号:
        [Persistent("APLY_STDSPEC")]
        [DisplayName("标准号")]
        public string APLY_STDSPEC{get;set;}
        

        ///:2 现货、1 或者空 非现货:
        [Persistent("PRICE_GRD")]
        [DisplayName("2 现货、1 或者空 非现货")]
        public string PRICE_GRD{get;set;}
        

        ///:堆放工厂:用于堆放在外的钢板
        [Persistent("CUR_INV")]
        [DisplayName("堆放工厂")]
        public string CUR_INV{get;set;}
        

        ///:改判前标准:
        [Persistent("BEF_APLY_STDSPEC")]
        [DisplayName("改判前标准")]
        public string BEF_APLY_STDSPEC{get;set;}
        

        ///:标准改判标志:
        [Persistent("STDSPEC_UPD_FL")]
        [DisplayName("标准改判标志")]
        public string STDSPEC_UPD_FL{get;set;}
        

        ///:定尺代码:0:总厂大板1:外厂大板
        [Persistent("SIZE_KND")]
        [DisplayName("定尺代码")]
        public string SIZE_KND{get;set;}
        

        ///:改判原因:
        [Persistent("CHG_GRD_RES")]
        [DisplayName("改判原因")]
        public string CHG_GRD_RES{get;set;}
        

        ///:是否余材替代:
        [Persistent("TD_FL")]
        [DisplayName("是否余材替代")]
        public string TD_FL{get;set;}
        

        ///:录入日:格式yyyyMMdd
        [Persistent("INS_DATE")]
        [DisplayName("录入日")]
        public string INS_DATE{get;set;}
        

        ///:录入日:录入时间,格式yyyyMMddHHmmssfff
        [Persistent("INS_TIME")]
        [DisplayName("录入日")]
        public string INS_TIME{get;set;}
        

     }
}
