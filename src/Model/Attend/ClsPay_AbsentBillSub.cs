namespace Model
{
    using System;

    /// <summary>
    /// 旷工单 表体
    /// </summary>
    public class ClsPay_AbsentBillSub
    {
    }
}
