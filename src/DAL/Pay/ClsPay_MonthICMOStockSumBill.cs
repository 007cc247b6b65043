/*
 * Bill type 2212 on Pay_MonthICMOStockSumBillMain and Pay_MonthICMOStockSumBillSub; all reads and
 * writes are inherited from the base bill.
 */
namespace DAL
{
    public class ClsPay_MonthICMOStockSumBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_MonthICMOStockSumBillMain, Model.ClsPay_MonthICMOStockSumBillSub>
    {
        public ClsPay_MonthICMOStockSumBill()
        {
            BillType = "2212"; MvarItemKey = "Pay_MonthICMOStockSumBillMain"; MvarItemKeySub = "Pay_MonthICMOStockSumBillSub";
        }
    }
}
