/*
 * Data access for the summary settlement bill: bill type 2210, with main and detail table keys.
 */
namespace DAL
{
    public class ClsPay_SumBalBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_SumBalBillMain, Model.ClsPay_SumBalBillSub>
    {
        public ClsPay_SumBalBill()
        {
            BillType = "2210"; MvarItemKey = "Pay_SumBalBillMain"; MvarItemKeySub = "Pay_SumBalBillSub";
        }
    }
}
