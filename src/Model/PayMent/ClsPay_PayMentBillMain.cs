/*
 * Payroll bill head carrying department and group IDs.
 */
namespace Model
{
    public class ClsPay_PayMentBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID;
    }
}
