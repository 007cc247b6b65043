/*
 * Data access for the absence bill: it sets bill type 2240 and the main table key, and leaves the
 * detail key empty.
 */
namespace DAL
{
    /// <summary>
    /// 旷工单 [2240]
    /// </summary>
    public class ClsPay_AbsentBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_AbsentBillMain, Model.ClsPay_AbsentBillSub>
    {
        public ClsPay_AbsentBill()
        {
            BillType = "2240"; MvarItemKey = "Pay_AbsentBillMain"; MvarItemKeySub = "";
        }
    }
}
