namespace Model
{
    using System;

    public class ClsPay_OverApplyBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID, HMangerID;
        public DateTime HBeginTime = DateTime.Now, HEndTime = DateTime.Now;
    }
}
