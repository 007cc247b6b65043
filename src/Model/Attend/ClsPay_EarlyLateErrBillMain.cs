namespace Model
{
    using System;

    /// <summary>
    /// 迟到早退记录单 表头 (Pay_EarlyLateErrBillMain)
    /// </summary>
    public class ClsPay_EarlyLateErrBillMain : ClsXt_HeadBillMain
    {
        public long HLateTimes;
        public long HEarlyTimes;
    }
}
