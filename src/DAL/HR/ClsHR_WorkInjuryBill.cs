/*
 * Bill type 2321 is stored in HR_WorkInjuryBillMain with detail lines in HR_WorkInjuryBillSub,
 * using only the base bill's operations.
 */
namespace DAL
{
    /// <summary>
    /// 工伤记录 [2321]
    /// </summary>
    public class ClsHR_WorkInjuryBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_WorkInjuryBillMain, Model.ClsHR_WorkInjuryBillSub>
    {
        public ClsHR_WorkInjuryBill()
        {
            BillType = "2321"; MvarItemKey = "HR_WorkInjuryBillMain"; MvarItemKeySub = "HR_WorkInjuryBillSub";
        }
    }
}
