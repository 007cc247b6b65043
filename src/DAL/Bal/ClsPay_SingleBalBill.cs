/*
 * Data access for the single-person settlement bill: bill type 2205, with main and detail table
 * keys.
 */
namespace DAL
{
    public class ClsPay_SingleBalBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_SingleBalBillMain, Model.ClsPay_SingleBalBillSub>
    {
        public ClsPay_SingleBalBill()
        {
            BillType = "2205"; MvarItemKey = "Pay_SingleBalBillMain"; MvarItemKeySub = "Pay_SingleBalBillSub";
        }
    }
}
