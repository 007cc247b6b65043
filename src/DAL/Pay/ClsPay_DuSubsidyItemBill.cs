/*
 * Bill type 2233 on Pay_DuSubsidyItemBillMain and Pay_DuSubsidyItemBillSub; all reads and writes
 * are inherited from the base bill.
 */
namespace DAL
{
    public class ClsPay_DuSubsidyItemBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_DuSubsidyItemBillMain, Model.ClsPay_DuSubsidyItemBillSub>
    {
        public ClsPay_DuSubsidyItemBill()
        {
            BillType = "2233"; MvarItemKey = "Pay_DuSubsidyItemBillMain"; MvarItemKeySub = "Pay_DuSubsidyItemBillSub";
        }
    }
}
