/*
 * Data access for the group settlement bill, which besides its main and detail tables keeps an
 * employee allocation list that the base bill's extra-data hooks save and load.
 */
namespace DAL
{
    using System.Collections.Generic;

    public class ClsPay_GroupBalBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_GroupBalBillMain, Model.ClsPay_GroupBalBillSub>
    {
        //人员分配（第二张表体）
        public List<Model.ClsPay_GroupBalBillEmp> DetailEmpColl = new List<Model.ClsPay_GroupBalBillEmp>();

        public ClsPay_GroupBalBill()
        {
            BillType = "2202"; MvarItemKey = "Pay_GroupBalBillMain"; MvarItemKeySub = "Pay_GroupBalBillSub";
        }

        protected override void Sub_SaveOther(SQLHelper.ClsCN oCn, long HInterID, bool bDelete)
        {
            // On delete, null is passed instead of the list, so no allocation rows are written
            // back for the removed bill.
            Sub_SaveList(oCn, "Pay_GroupBalBillEmp", HInterID, bDelete ? null : DetailEmpColl);
        }

        protected override void Sub_ShowOther(SQLHelper.ClsCN oCn, long HInterID)
        {
            // The list object is replaced rather than refilled, so references taken before the
            // load still point to the old list.
            DetailEmpColl = Fun_ShowList<Model.ClsPay_GroupBalBillEmp>(oCn, "Pay_GroupBalBillEmp", HInterID);
        }
    }
}
