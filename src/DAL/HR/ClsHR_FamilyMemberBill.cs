/*
 * Bill type 2324 is stored in HR_FamilyMemberBillMain with detail lines in HR_FamilyMemberBillSub,
 * all handled by the generic base bill.
 */
namespace DAL
{
    /// <summary>
    /// 家庭成员 [2324]
    /// </summary>
    public class ClsHR_FamilyMemberBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_FamilyMemberBillMain, Model.ClsHR_FamilyMemberBillSub>
    {
        public ClsHR_FamilyMemberBill()
        {
            BillType = "2324"; MvarItemKey = "HR_FamilyMemberBillMain"; MvarItemKeySub = "HR_FamilyMemberBillSub";
        }
    }
}
