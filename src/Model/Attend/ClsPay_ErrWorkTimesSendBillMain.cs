namespace Model
{
    public class ClsPay_ErrWorkTimesSendBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HCheckFlowID, HDeptID, HEmpID, HGroupID, HMangerID, HMaterID, HWorkShopID, HWorkTypeID, HSourceInterID, HSourceEntryID;
        public string HNowStatus = "", HPlanMan = "", HSourceBillNo = "", HSourceBillType = "", HType = "", HWorkShopEmp = "";
        public double HSumRelTimes, HSumRequestTimes;
    }
}
