/*
 * Data access for the outing application bill: bill type 2221, with both main and detail table
 * keys for the base bill.
 */
namespace DAL
{
    public class ClsPay_OutApplyBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_OutApplyBillMain, Model.ClsPay_OutApplyBillSub>
    {
        public ClsPay_OutApplyBill()
        {
            BillType = "2221"; MvarItemKey = "Pay_OutApplyBillMain"; MvarItemKeySub = "Pay_OutApplyBillSub";
        }
    }
}
