/*
 * Bill type 2325 is stored in HR_RewardsPunishBillMain with detail lines in
 * HR_RewardsPunishBillSub, all handled by the generic base bill.
 */
namespace DAL
{
    /// <summary>
    /// 奖惩记录 [2325]
    /// </summary>
    public class ClsHR_RewardsPunishBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_RewardsPunishBillMain, Model.ClsHR_RewardsPunishBillSub>
    {
        public ClsHR_RewardsPunishBill()
        {
            BillType = "2325"; MvarItemKey = "HR_RewardsPunishBillMain"; MvarItemKeySub = "HR_RewardsPunishBillSub";
        }
    }
}
