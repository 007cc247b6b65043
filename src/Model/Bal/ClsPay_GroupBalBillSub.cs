namespace Model
{
    using System;

    public class ClsPay_GroupBalBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID, HICMOInterID, HMaterID, HProcID, HProcPlanEntryID, HProcPlanInterID, HProcReportEntryID, HProcReportInterID, HSourceID, HUnitID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HICMOBillNo = "", HProcPlanBillNo = "", HProcReportBillNo = "";
        public double HRelationQty, HRelationMoney, HMoney, HPrice, HQty, HSqty, HTimes;
    }
}
