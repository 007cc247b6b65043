namespace Model
{
    public class ClsPay_OutForComApplyBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID, HMangerID;
        public string HAddress = "", HLeaveName = "", HTarget = "";
    }
}
