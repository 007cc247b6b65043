namespace Model
{
    using System;

    public class ClsPay_SumBalBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID, HEmpID, HICMOInterID, HMaterID, HProcID, HProcPlanEntryID, HProcPlanInterID, HProcReportEntryID, HProcReportInterID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "", HICMOBillNo = "", HProcPlanBillNo = "", HProcReportBillNo = "";
        public double HRelationQty, HRelationMoney, HMoney, HPrice, HQty, HReportQty, HSumReportQty, HSumStockQty, HTimes;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public float HEmpRate;
    }
}
