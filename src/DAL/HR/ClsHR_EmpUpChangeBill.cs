/*
 * Header-only bill of type 2312 on HR_EmpUpChangeBillMain; the empty detail table name makes the
 * base bill skip every detail step.
 */
namespace DAL
{
    /// <summary>
    /// 人员晋升单 [2312]
    /// </summary>
    public class ClsHR_EmpUpChangeBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_EmpUpChangeBillMain, Model.ClsHR_EmpUpChangeBillSub>
    {
        public ClsHR_EmpUpChangeBill()
        {
            BillType = "2312"; MvarItemKey = "HR_EmpUpChangeBillMain"; MvarItemKeySub = "";
        }
    }
}
