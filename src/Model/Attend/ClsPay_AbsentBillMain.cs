namespace Model
{
    using System;

    /// <summary>
    /// 旷工单 表头 (Pay_AbsentBillMain)
    /// </summary>
    public class ClsPay_AbsentBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;
        public long HGroupID;
        public long HEmpID;
        public double HAbsentDays;
    }
}
