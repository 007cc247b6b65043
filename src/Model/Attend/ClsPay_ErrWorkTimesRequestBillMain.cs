namespace Model
{
    using System;

    public class ClsPay_ErrWorkTimesRequestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HCheckFlowID, HDeptID, HEmpID, HMaterID, HUnitID, HWorkTypeID, HSourceInterID, HSourceEntryID;
        public string HPlanMan = "", HSourceBillNo = "", HSourceBillType = "";
        public double HPlanQty, HRelationQty, HRelationMoney, HTimes;
        public DateTime HBTimes = DateTime.Now, HETimes = DateTime.Now;
    }
}
