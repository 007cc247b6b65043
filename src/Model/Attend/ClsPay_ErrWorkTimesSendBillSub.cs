namespace Model
{
    using System;

    public class ClsPay_ErrWorkTimesSendBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public long HEmpID, HWorkTypeID;
        public DateTime HBTimes = DateTime.Now, HETimes = DateTime.Now;
        public double HPayMoney, HRelPay, HRelTimes, HTimes;
    }
}
