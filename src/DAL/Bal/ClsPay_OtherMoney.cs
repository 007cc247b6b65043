/*
 * Data access for the OtherMoney bill: bill type 99999, with main and detail table keys.
 */
namespace DAL
{
    public class ClsPay_OtherMoney : DBUtility.ClsXt_BaseBill<Model.ClsPay_OtherMoneyMain, Model.ClsPay_OtherMoneySub>
    {
        public ClsPay_OtherMoney()
        {
            BillType = "99999"; MvarItemKey = "Pay_OtherMoneyMain"; MvarItemKeySub = "Pay_OtherMoneySub";
        }
    }
}
