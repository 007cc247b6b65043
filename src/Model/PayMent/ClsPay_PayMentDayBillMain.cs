/*
 * Daily payroll head with department and group IDs and their names.
 */
namespace Model
{
    public class ClsPay_PayMentDayBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID;
        public string HDeptName = "", HGroupName = "";
    }
}
