namespace Model
{
    using System;

    public class ClsPay_SingleBalBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID, HDeuctID, HEmpID, HICMOInterID, HMaterID, HPackMaterID, HProcID, HProcPlanEntryID, HProcPlanInterID, HProcReportEntryID, HProcReportInterID, HSourceID, HSubsidyID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "", HICMOBillNo = "", HProcPlanBillNo = "", HProcReportBillNo = "";
        public double HRelationQty, HRelationMoney, HMoney, HPackMoney, HPackPrice, HPackQty, HPrice, HQty, HSqty, HSubsidyMoney, HSubsidyQty, HTimes;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public float HDeuctTotal, HPriceRate, HSubsidyTotal;
    }
}
