namespace Model
{
    using System;

    /// <summary>
    /// 旷工单 表头 (Pay_AbsentBillMain)
    /// </summary>
    public class ClsPay_AbsentBillMain : ClsXt_HeadBillMain
    {
        public double HAbsentDays;
    }
}
