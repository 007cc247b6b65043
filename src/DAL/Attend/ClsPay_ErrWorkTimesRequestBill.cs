/*
 * Data access for the error work-hours request bill, type 2231, with only the main table key set.
 */
namespace DAL
{
    public class ClsPay_ErrWorkTimesRequestBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_ErrWorkTimesRequestBillMain, Model.ClsPay_ErrWorkTimesRequestBillSub>
    {
        public ClsPay_ErrWorkTimesRequestBill()
        {
            BillType = "2231"; MvarItemKey = "Pay_ErrWorkTimesRequestBillMain"; MvarItemKeySub = "";
        }
    }
}
