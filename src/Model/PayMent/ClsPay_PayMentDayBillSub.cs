/*
 * Daily payroll entry row for one employee. It adds average hourly pay, piece and time pay, hours
 * worked and a pay total, all as floats, to the common entry columns.
 */
namespace Model
{
    using System;

    public class ClsPay_PayMentDayBillSub
    {
        public long HEntryID, HSourceInterID, HSourceEntryID;
        public string HRemark = "", HSourceBillNo = "", HSourceBillType = "", HCloseMan = "";
        public double HRelationQty, HRelationMoney;
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
        public long HEmpID, HPostID;
        public string HEmpName = "", HEmpType = "";
        public float HAvghourPay, HPayTotal, HPiecePay, HTimesPay, HWorkTimes;
    }
}
