/*
 * Data access for the WorkTimes bill: bill type 2203, with main and detail table keys for the base
 * bill.
 */
namespace DAL
{
    public class ClsPay_WorkTimesBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_WorkTimesBillMain, Model.ClsPay_WorkTimesBillSub>
    {
        public ClsPay_WorkTimesBill()
        {
            BillType = "2203"; MvarItemKey = "Pay_WorkTimesBillMain"; MvarItemKeySub = "Pay_WorkTimesBillSub";
        }
    }
}
