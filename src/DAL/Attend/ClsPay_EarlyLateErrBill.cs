/*
 * Data access for the late and early leave record bill: bill type 2239, main table key set, detail
 * key empty.
 */
namespace DAL
{
    /// <summary>
    /// 迟到早退记录单 [2239]
    /// </summary>
    public class ClsPay_EarlyLateErrBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_EarlyLateErrBillMain, Model.ClsPay_EarlyLateErrBillSub>
    {
        public ClsPay_EarlyLateErrBill()
        {
            BillType = "2239"; MvarItemKey = "Pay_EarlyLateErrBillMain"; MvarItemKeySub = "";
        }
    }
}
