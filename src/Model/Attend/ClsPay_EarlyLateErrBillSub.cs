namespace Model
{
    using System;

    /// <summary>
    /// 迟到早退记录单 表体
    /// </summary>
    public class ClsPay_EarlyLateErrBillSub
    {
    }
}
