/*
 * Header-only bill with an empty bill type on Kf_InceptEntOutBillMain, so the inherited close and
 * void updates can target that table.
 */
namespace DAL
{
    /// <summary>
    /// 委外入库单: 列表借用其关闭/作废
    /// </summary>
    public class ClsKf_InceptEntOutBill : DBUtility.ClsXt_BaseBill<Model.ClsKf_InceptEntOutBillMain, Model.ClsKf_InceptEntOutBillSub>
    {
        public ClsKf_InceptEntOutBill()
        {
            BillType = ""; MvarItemKey = "Kf_InceptEntOutBillMain"; MvarItemKeySub = "";
        }
    }
}
