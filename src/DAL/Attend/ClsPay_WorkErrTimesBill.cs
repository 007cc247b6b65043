/*
 * Data access for the abnormal attendance record bill: bill type 2239, main table key set, detail
 * key empty.
 */
namespace DAL
{
    /// <summary>
    /// 异常考勤记录单 [2239]
    /// </summary>
    public class ClsPay_WorkErrTimesBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_WorkErrTimesBillMain, Model.ClsPay_WorkErrTimesBillSub>
    {
        public ClsPay_WorkErrTimesBill()
        {
            BillType = "2239"; MvarItemKey = "Pay_WorkErrTimesBillMain"; MvarItemKeySub = "";
        }
    }
}
