/*
 * Bill type 2211 on Pay_EmpInitChangeBillMain and Pay_EmpInitChangeBillSub; all reads and writes
 * are inherited from the base bill.
 */
namespace DAL
{
    public class ClsPay_EmpInitChangeBill : DBUtility.ClsXt_BaseBill<Model.ClsPay_EmpInitChangeBillMain, Model.ClsPay_EmpInitChangeBillSub>
    {
        public ClsPay_EmpInitChangeBill()
        {
            BillType = "2211"; MvarItemKey = "Pay_EmpInitChangeBillMain"; MvarItemKeySub = "Pay_EmpInitChangeBillSub";
        }
    }
}
