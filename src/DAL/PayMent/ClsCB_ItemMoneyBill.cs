/*
 * Bill type 2213 is kept in the single table Pay_InitReportBalBill. No detail table is named, so
 * the object detail type is never loaded or saved.
 */
namespace DAL
{
    //成本项目期初（期初员工结存表的行）
    public class ClsCB_ItemMoneyBill : DBUtility.ClsXt_BaseBill<Model.ClsCB_ItemMoneyBillMain, object>
    {
        public ClsCB_ItemMoneyBill()
        {
            BillType = "2213"; MvarItemKey = "Pay_InitReportBalBill"; MvarItemKeySub = "";
        }
    }
}
