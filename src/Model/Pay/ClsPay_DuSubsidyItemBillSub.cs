/*
 * Entry row of a deduction/subsidy item bill. It adds item and employee IDs, price, quantity and
 * money to the common entry columns.
 */
namespace Model
{
    using System;

    public class ClsPay_DuSubsidyItemBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID, HDuSubsidyItemID, HEmpID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney, HMoney, HPrice, HQty;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
    }
}
