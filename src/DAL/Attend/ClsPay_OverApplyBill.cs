/*
 * Data access for the OverApply bill: bill type 2209, with main and detail table keys for the base
 * bill.
 */
namespace DAL
{
    public class ClsPay_OverApplyBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_OverApplyBillMain, Model.ClsPay_OverApplyBillSub>
    {
        public ClsPay_OverApplyBill()
        {
            BillType = "2209"; MvarItemKey = "Pay_OverApplyBillMain"; MvarItemKeySub = "Pay_OverApplyBillSub";
        }
    }
}
