/*
 * Entry row that proposes prices for one material and process. It holds the old and new price and
 * the old and new fixed price side by side, a begin and end date range, and a cost flag.
 */
namespace Model
{
    using System;

    public class ClsPay_ProcPriceRequestBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID, HMaterID, HProcID, HSourceID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney, HFixPrice, HOldFixPrice, HOldPrice, HPrice;
        public DateTime HEntryCloseDate = DateTime.Today, HBeginDate = DateTime.Today, HEndDate = DateTime.Today;
        public bool HCloseType, HCostFlag;
    }
}
