/*
 * Payroll entry row for one employee. After the common entry columns come the pay parts (piece,
 * time, fixed, base), hours, subsidy and deduction totals, due pay, insurance, pre-tax amount, tax
 * and net pay, all as floats, plus a paid flag and remarks.
 */
namespace Model
{
    using System;

    public class ClsPay_PayMentBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public long HEmpID, HPostID;
        public string HEmpName = "", HEmpType = "", HPayRemark = "", HUnPayRemark = "";
        public float HPiecePay, HTimesPay, HFixPay, HBasePay, HWorkTimes, HPayTotal, HSubsidyTotal, HDeuctTotal;
        public float HShoudPay, HInsurance, HTaxBefore, HTax, HRelPay;
        public bool HPayStatus;
    }
}
