/*
 * Header-only bill of type 2234 on Pay_SubsidyChangeBillMain; with no detail table named, detail
 * rows are never read or saved.
 */
namespace DAL
{
    public class ClsPay_SubsidyChangeBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_SubsidyChangeBillMain, Model.ClsPay_SubsidyChangeBillSub>
    {
        public ClsPay_SubsidyChangeBill()
        {
            BillType = "2234"; MvarItemKey = "Pay_SubsidyChangeBillMain"; MvarItemKeySub = "";
        }
    }
}
