/*
 * Entry row of work injury records. After the common entry columns come the company name, booking
 * number, and the injury's date, body part, type, level and reason, followed by the diagnosis,
 * conclusion and safety-learning text.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 工伤记录 表体 (HR_WorkInjuryBillSub)
    /// </summary>
    public class ClsHR_WorkInjuryBillSub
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
        public string HCompName = "";
        public string HBookNo = "";
        /// <summary>
        /// The injury date is kept as a string, unlike the DateTime close date above.
        /// </summary>
        public string HInjuryDate = "";
        public string HInjuryPart = "";
        public string HInjuryType = "";
        public string HInjuryLev = "";
        public string HInjuryReason = "";
        public string HDiagnose = "";
        public string HConclusion = "";
        public string HSafeLearn = "";
    }
}
