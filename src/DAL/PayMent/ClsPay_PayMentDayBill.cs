/*
 * Daily payment bill of type 2236 in Pay_PayMentDayBillMain with detail lines in
 * Pay_PayMentDayBillSub, all handled by the generic base bill.
 */
namespace DAL
{
    public class ClsPay_PayMentDayBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_PayMentDayBillMain, Model.ClsPay_PayMentDayBillSub>
    {
        public ClsPay_PayMentDayBill()
        {
            BillType = "2236"; MvarItemKey = "Pay_PayMentDayBillMain"; MvarItemKeySub = "Pay_PayMentDayBillSub";
        }
    }
}
