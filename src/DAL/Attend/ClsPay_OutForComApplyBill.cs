/*
 * Data access for the OutForCom application bill: bill type 2220, plus the main and detail table
 * keys.
 */
namespace DAL
{
    public class ClsPay_OutForComApplyBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_OutForComApplyBillMain, Model.ClsPay_OutForComApplyBillSub>
    {
        public ClsPay_OutForComApplyBill()
        {
            BillType = "2220"; MvarItemKey = "Pay_OutForComApplyBillMain"; MvarItemKeySub = "Pay_OutForComApplyBillSub";
        }
    }
}
