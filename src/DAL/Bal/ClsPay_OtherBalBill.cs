/*
 * Data access for the other settlement bill: bill type 2206, with main and detail table keys.
 */
namespace DAL
{
    public class ClsPay_OtherBalBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_OtherBalBillMain, Model.ClsPay_OtherBalBillSub>
    {
        public ClsPay_OtherBalBill()
        {
            BillType = "2206"; MvarItemKey = "Pay_OtherBalBillMain"; MvarItemKeySub = "Pay_OtherBalBillSub";
        }
    }
}
