using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IpdPs
{
     /// 钢板判定表
     ///C#对象，属性跟数据库字段一一对应，属性名称必须和数据库字段名称一致，大小写也必须一样
    /// 属性类型对应数据库数据类型，string->Varchar2,DateTime->Date,Int32->Number等
     ///否则插入数据库或从数据库查询数据时，可能抛出异常类型不匹配，
     ///[Table("GP_USTRESULT")]：表示数据表名称，如果C#类名等于数据表名称，可以省略此配置
     ///[Serializable]：类可序列化，便于在网络上传输数据
     ///[JsonObject]：便于服务器和客户端进行json格式数据传输
     ///[DisplayName("记录主键")] ：属性的显示名称
     ///[Persistent("PKID")]：数据访问层组件，自动生成对应的insert,update等sql语句
     [Serializable]
     [Table("GP_USTRESULT")]
     [JsonObject]
     public class GP_USTRESULT
     {
          		///: 钢板号 :
        
        public string PLATE_NO{get;set;}
        

        ///: 发生位置 :
        
        public string OCCR_CD{get;set;}
        

        ///: 工厂 :
        
        public string PLT{get;set;}
        

        ///: UST合格判定 :
        
        public string UST_FL{get;set;}
        

        ///: UST钢板分类 :
        
        public string UST_GRD{get;set;}
        

        ///: UST失判原因 :
        
        public string UST_DEC{get;set;}
        

        ///: UST钢板修定分类 :
        
        public string UST_FIN_GRD{get;set;}
        

        ///: 补充探伤差 :
        
        public int ADD_THK{get;set;}
        

        ///: UST探伤厚度 :
        
        public int UST_THK{get;set;}
        

        ///: UST探伤宽度 :
        
        public int UST_WID{get;set;}
        

        ///: UST探伤长度 :
        
        public int UST_LEN{get;set;}
        

        ///: UST探伤重量 :
        
        public int UST_WGT{get;set;}
        

        ///: UST补充探伤前宽度 :
        
        public int BEF_UST_WID{get;set;}
        

        ///: UST补充探伤前长度 :
        
        public int BEF_UST_LEN{get;set;}
        

        ///: UST补充探伤前重量 :
        
        public int BEF_UST_WGT{get;set;}
        

        ///: UST标准修定原因 :
        
        public string APLY_STDSPEC{get;set;}
        

        ///: UST变更前标准修定原因 :
        
        public string BEF_APLY_STDSPEC{get;set;}
        

        ///: UST标准修定1 :
        
        public string STDSPEC_UPD_FL1{get;set;}
        

        ///: UST标准修定2 :
        
        public string STDSPEC_UPD_FL2{get;set;}
        

        ///: UST切割判定 :
        
        public string PLATE_CUT_FL{get;set;}
        

        ///: 切割描述 :
        
        public string PLATE_CUT_REASON{get;set;}
        

        ///: UST探伤OP号 :
        
        public string UST_MACHINE_NO{get;set;}
        

        ///: UST探头标志 :
        
        public string UST_HEAD_KIND{get;set;}
        

        ///: UST探伤方法 :
        
        public string UST_METHOD{get;set;}
        

        ///: UST伤情描述 :
        
        public string UST_STATESCOPE{get;set;}
        

        ///: UST备考 :
        
        public string UST_REMARTS{get;set;}
        

        ///: UST探伤日期 :
        
        public string UST_END_DATE{get;set;}
        

        ///: UST探伤员 :
        
        public string UST_MAN{get;set;}
        

        ///: 录入日期 :
        
        public string INS_DATE{get;set;}
        

        ///: 更新日期 :
        
        public string UPD_DATE{get;set;}
        

        ///: 班次 :
        
        public string SHIFT{get;set;}
        

        ///: 组 :
        
        public string GROUP_CD{get;set;}
        

        ///: 取样垛位 :
        
        public string UST_LOC{get;set;}
        

        ///: 操作员1 :
        
        public string EMP_CD1{get;set;}
        

        ///: 操作员2 :
        
        public string EMP_CD2{get;set;}
        

        ///: 操作员3 :
        
        public string EMP_CD3{get;set;}
        

        ///: 产线 :
        
        public string PRC_LINE{get;set;}
        

        ///: 产品类型 :
        
        public string PROD_CD{get;set;}
        

        ///: 状态 :
        
        public string REC_STS{get;set;}
        

        ///: 探伤机号 :
        
        public string UST_MACHINE_CD{get;set;}
        

        ///: 字母缺陷代码 :
        
        public string UST_REJ_CD{get;set;}
        

        ///: 字母缺陷个数 :
        
        public int UST_REJ_NUM{get;set;}
        

        ///: 面积 :
        
        public int UST_REJ_AREA{get;set;}
        

        ///: 占边长比例 :
        
        public int UST_REJ_AREA_RATE{get;set;}
        

        ///: 钢板温度 :
        
        public int PLATE_TEMP{get;set;}
        

        ///: 复核1:FP_1 ; 判定结果 :
        
        public string UST_FL_FP_1{get;set;}
        

        ///: 复核1:FP_1 ; 失判原因 :
        
        public string UST_DEC_FP_1{get;set;}
        

        ///: 复核1:FP_1 ; 探伤员 :
        
        public string UST_MAN_FP_1{get;set;}
        

        ///: 复核1:FP_1 ; 探伤日 :
        
        public string UST_END_DATE_FP_1{get;set;}
        

        ///: 复核2 ; 判定结果 :
        
        public string UST_FL_2{get;set;}
        

        ///: 复核2 ; 失判原因 :
        
        public string UST_DEC_2{get;set;}
        

        ///: 复核2 ; 探伤员 :
        
        public string UST_MAN_2{get;set;}
        

        ///: 复核2 ; 探伤日 :
        
        public string UST_END_DATE_2{get;set;}
        

        ///: 复核2:FP_2 ; 判定结果 :
        
        public string UST_FL_FP_2{get;set;}
        

        ///: 复核2:FP_2 ; 失判原因 :
        
        public string UST_DEC_FP_2{get;set;}
        

        ///: 复核2:FP_2 ; 探伤员 :
        
        public string UST_MAN_FP_2{get;set;}
        

        ///: 复核2:FP_2 ; 探伤日 :
        
        public string UST_END_DATE_FP_2{get;set;}
        

        ///: 再线探伤结果 :
        
        public string AG_UST_FL{get;set;}
        

        ///: 再线探伤失判原因 :
        
        public string AG_UST_DEC{get;set;}
        

        ///: 再线探伤日 :
        
        public string AG_UST_END_DATE{get;set;}
        

        ///: 再线探伤员 :
        
        public string AG_UST_MAN{get;set;}
        

        ///: 校准块id :
        
        public string JL_TOOL{get;set;}
        

        ///: 探伤员级别 :
        
        public string UST_MAN_GRADE{get;set;}
        

        ///: 探伤异常大小，单位mm :
        
        public string UST_REJ_SIZE{get;set;}
        

        ///: 探伤异常位置 :
        
        public string UST_REJ_LOC{get;set;}
    
     }
}
