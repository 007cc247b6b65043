/*
 * Car outing application bill, type 2237: only the main table key is set, and object is used as
 * the detail type.
 */
namespace DAL
{
    public class ClsPay_CarOutApplyBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_CarOutApplyBillMain, object>
    {
        public ClsPay_CarOutApplyBill()
        {
            BillType = "2237"; MvarItemKey = "Pay_CarOutApplyBillMain"; MvarItemKeySub = "";
        }
    }
}
