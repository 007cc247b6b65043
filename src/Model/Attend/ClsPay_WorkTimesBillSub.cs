namespace Model
{
    using System;

    public class ClsPay_WorkTimesBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public long HEmpID, HSchClassID, HCTPrjID, HWorkTypeID, HLateQty, HEarlyQty, HOutForEmpQty, HOutForComQty, HAbsentDays;
        public float HEmpRate, HPMTimes, HAMTimes, HBaseTimes, HBaseDays, HOverTimes, HOverDays, HLeaveTimes, HLeaveDays;
        public float HLateTimes, HEarlyTimes, HOutForEmpTimes, HOutForComTimes, HPayMoney, HMoney;
        public bool HRestFlag;
    }
}
