namespace Model
{
    using System;

    /// <summary>
    /// 异常考勤记录单 表头 (Pay_WorkErrTimesBillMain)
    /// </summary>
    public class ClsPay_WorkErrTimesBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;
        public long HGroupID;
        public long HEmpID;
        public long HErrTimes;
    }
}
