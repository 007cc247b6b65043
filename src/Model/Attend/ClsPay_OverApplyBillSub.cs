namespace Model
{
    using System;

    public class ClsPay_OverApplyBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public long HEmpID;
        public DateTime HBTimes = DateTime.Now, HETimes = DateTime.Now;
        public float HTimes, HRestTimes, HRelTimes;
        public bool HRestFlag;
    }
}
