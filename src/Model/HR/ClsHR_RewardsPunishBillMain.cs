namespace Model
{
    using System;

    /// <summary>
    /// 奖惩记录 表头 (HR_RewardsPunishBillMain)
    /// </summary>
    public class ClsHR_RewardsPunishBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
    }
}
