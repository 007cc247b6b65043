namespace Model
{
    using System;

    /// <summary>
    /// 迟到早退记录单 表头 (Pay_EarlyLateErrBillMain)
    /// </summary>
    public class ClsPay_EarlyLateErrBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;
        public long HGroupID;
        public long HEmpID;
        public long HLateTimes;
        public long HEarlyTimes;
    }
}
