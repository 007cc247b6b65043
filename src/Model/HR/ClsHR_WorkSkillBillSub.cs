/*
 * Entry row of work skills. It adds skill name, specialty, card, level, the card's issue and end
 * dates, and its sender field, all as text, to the common entry columns.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 劳动技能 表体 (HR_WorkSkillBillSub)
    /// </summary>
    public class ClsHR_WorkSkillBillSub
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
        public string HSkillName = "";
        public string HSpecial = "";
        public string HCard = "";
        public string HLev = "";
        /// <summary>
        /// The card dates are strings, so this class does not check the order of issue date and end
        /// date.
        /// </summary>
        public string HCardDate = "";
        public string HCardEndDate = "";
        public string HSendCard = "";
    }
}
