namespace Model
{
    using System;

    public class ClsPay_OutForComApplyBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public long HEmpID;
        public string HBTimes = "", HETimes = "", HWorkShop = "";
        public float HTimes, HRestTimes, HRelTimes;
        public bool HRestFlag;
    }
}
