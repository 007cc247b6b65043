/*
 * Entry row of rewards and penalties. It adds item number, type and date as text, a pay month and
 * a money amount to the common entry columns.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 奖惩记录 表体 (HR_RewardsPunishBillSub)
    /// </summary>
    public class ClsHR_RewardsPunishBillSub
    {
        public long HEntryID;
        public string HRemark = "";
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo = "";
        public string HSourceBillType = "";
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan = "";
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public string HItemNo = "";
        public string HItemType = "";
        public string HItemDate = "";
        /// <summary>
        /// The pay month is numeric and stays 0 when not set.
        /// </summary>
        public long HPayMonth;
        public double HMoney;
    }
}
