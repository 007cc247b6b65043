/*
 * Entry row of family members. After the common entry columns, each row describes one relative:
 * name, relationship, date, employer and post, two phone numbers, and work and home addresses, all
 * as free text.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 家庭成员 表体 (HR_FamilyMemberBillSub)
    /// </summary>
    public class ClsHR_FamilyMemberBillSub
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
        public string HEmpName = "";
        public string HRelation = "";
        /// <summary>
        /// The date is held as a string, so no date format is enforced by this class.
        /// </summary>
        public string HDate = "";
        public string HVisage = "";
        public string HBusiness = "";
        public string HPostName = "";
        public string HLinkPhone1 = "";
        public string HLinkPhone2 = "";
        public string HWorkComp = "";
        public string HCompAddr = "";
        public string HHomeAddr = "";
    }
}
