/*
 * Bill type 2219 on Pay_ProcPriceRequestBillMain and Pay_ProcPriceRequestBillSub; all reads and
 * writes are inherited from the base bill.
 */
namespace DAL
{
    public class ClsPay_ProcPriceRequestBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_ProcPriceRequestBillMain, Model.ClsPay_ProcPriceRequestBillSub>
    {
        public ClsPay_ProcPriceRequestBill()
        {
            BillType = "2219"; MvarItemKey = "Pay_ProcPriceRequestBillMain"; MvarItemKeySub = "Pay_ProcPriceRequestBillSub";
        }
    }
}
