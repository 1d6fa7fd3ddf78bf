using System;

namespace BLL
{
    /// <summary>
    /// Plain field holder for one check record. Fields left unset keep their defaults: strings are
    /// null, numbers are 0 and DateTime fields are DateTime.MinValue. Several date values
    /// (HRequestDate, HManagerDate and the other confirm dates) are strings, while others are
    /// DateTime, so converting between them is left to the code that fills this.
    /// </summary>
    public class ClsXt_CheckExtend_Model
    {
        #region Model
        /// <summary>
        /// 订单内部号
        /// </summary>
        public  long HItemID;
        /// <summary>
        /// 订单号
        /// </summary>
        public  string HBillNo;
        /// <summary>
        /// 客户编码
        /// </summary>
        public  string HCusNumber;
        /// <summary>
        /// 拟制人
        /// </summary>
        public  string HBacker;
        /// <summary>
        /// 拟制日期
        /// </summary>
        public  DateTime HBackDate;
        /// <summary>
        /// 业务员核对日期
        /// </summary>
        public  DateTime HCommDate;
        /// <summary>
        /// 核对类型
        /// </summary>
        public  string HType;
        /// <summary>
        /// 核对类型备注
        /// </summary>
        public  string HTypeNote;
        /// <summary>
        /// 类型能否选择
        /// </summary>
        public  string HSelType;
        /// <summary>
        /// 请求部门
        /// </summary>
        public  string HRequester;
        /// <summary>
        /// 请求批日期
        /// </summary>
        public  string HRequestDate;
        /// <summary>
        /// 请求部门意见
        /// </summary>
        public  string HRequestNote;
        /// <summary>
        /// 最终确认项
        /// </summary>
        public  string HCheckItem;
        /// <summary>
        /// 经理
        /// </summary>
        public  string HManager;
        /// <summary>
        /// 经理确认时间
        /// </summary>
        public  string HManagerDate;
        /// <summary>
        /// 经理确认备注
        /// </summary>
        public  string HManagerNote;
        /// <summary>
        /// 首席经理
        /// </summary>
        public string HFstManager;
        /// <summary>
        /// 首席经理时间 
        /// </summary>
        public  string HFstManagerDate;
        /// <summary>
        /// 首席经理备注
        /// </summary>
        public  string HFstManagerNote;
        /// <summary>
        /// 生产核对时间
        /// </summary>
        public DateTime HProdCheckDate;
        /// <summary>
        /// 生产经理
        /// </summary>
        public  string HProdMan;
        /// <summary>
        /// 生产经理确认时间
        /// </summary>
        public  string HProdManDate;
        /// <summary>
        /// 生产经理确认备注
        /// </summary>
        public  string HProdManNote;
        /// <summary>
        /// 最近请求核对日期
        /// </summary>
        public DateTime HLstRequesterCheckDate;
        /// <summary>
        /// 最近确认人
        /// </summary>
        public  string HLstRequester;
        /// <summary>
        /// 最近确认时间
        /// </summary>
        public  string HLstRequesterDate;
        /// <summary>
        /// 最近确认备注
        /// </summary>
        public  string HLstRequesterNote;
        /// <summary>
        /// 最近核单时间
        /// </summary>
        public  DateTime HLstCommDate;
        /// <summary>
        /// 需求号确认人
        /// </summary>
        public  string HRequesterSign;
        /// <summary>
        /// 需求号确认日期
        /// </summary>
        public  string HRequesterSignDate;
        /// <summary>
        /// 需求号生产经理确认人
        /// </summary>
        public  string HProdManSign;
        /// <summary>
        /// 需求号生产经理确认日期
        /// </summary>
        public  string HProdManSignDate;
        /// <summary>
        /// 需求号经理确认人
        /// </summary>
        public  string HLstManager;
        /// <summary>
        /// 需求号经理确认日期
        /// </summary>
        public  string HLstManagerDate;
        /// <summary>
        /// 需求号经理确认备注
        /// </summary>
        public  string HLstManagerNote;
        /// <summary>
        /// 单据状态
        /// </summary>
        public long HStatus;
        #endregion Model
    }
}
