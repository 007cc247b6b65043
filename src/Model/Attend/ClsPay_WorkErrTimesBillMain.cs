namespace Model
{
    using System;

    /// <summary>
    /// 异常考勤记录单 表头 (Pay_WorkErrTimesBillMain)
    /// </summary>
    public class ClsPay_WorkErrTimesBillMain : ClsXt_HeadBillMain
    {
        public long HErrTimes;
    }
}
