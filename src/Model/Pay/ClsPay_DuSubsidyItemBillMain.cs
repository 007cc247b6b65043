/*
 * Deduction/subsidy item bill head: an auto-save flag plus department, item and group IDs.
 */
namespace Model
{
    using System;

    public class ClsPay_DuSubsidyItemBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public bool HAutoSaveFlag;
        public long HDeptID, HDuSubsidyItemID, HGroupID;
    }
}
