namespace Model
{
    using System;

    /// <summary>
    /// 异常考勤记录单 表体
    /// </summary>
    public class ClsPay_WorkErrTimesBillSub
    {
    }
}
