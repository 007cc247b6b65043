/*
 * Bill type 2326 is stored in HR_WorkSkillBillMain with detail lines in HR_WorkSkillBillSub, using
 * only the base bill's operations.
 */
namespace DAL
{
    /// <summary>
    /// 劳动技能 [2326]
    /// </summary>
    public class ClsHR_WorkSkillBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_WorkSkillBillMain, Model.ClsHR_WorkSkillBillSub>
    {
        public ClsHR_WorkSkillBill()
        {
            BillType = "2326"; MvarItemKey = "HR_WorkSkillBillMain"; MvarItemKeySub = "HR_WorkSkillBillSub";
        }
    }
}
