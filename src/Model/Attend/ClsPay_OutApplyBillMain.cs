namespace Model
{
    using System;

    public class ClsPay_OutApplyBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID, HLeaveID, HMangerID;
        public DateTime HBeginTime = DateTime.Now, HEndTime = DateTime.Now;
    }
}
