/*
 * Entry row of the monthly summary. Beyond the common entry columns it holds an HICMO reference
 * (interior ID, bill number, status), material, property and routing, planned begin and end dates,
 * plan, back and actual quantities, and a secondary unit with its rate.
 */
namespace Model
{
    using System;

    public class ClsPay_MonthICMOStockSumBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID, HICMOInterID, HMaterID, HPropertyID, HRoutingInterID, HSecUnitID, HUnitID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "", HICMOBillNo = "", HICMOStatus = "", HRoutingBillNo = "";
        public double HRelationQty, HRelationMoney, HBackQty, HPlanQty, HQty;
        public DateTime HEntryCloseDate = DateTime.Today, HPlanBeginDate = DateTime.Today, HPlanEndDate = DateTime.Today;
        public bool HCloseType;
        public float HSecUnitRate;
    }
}
