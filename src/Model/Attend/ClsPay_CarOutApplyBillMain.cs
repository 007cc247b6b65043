namespace Model
{
    using System;

    public class ClsPay_CarOutApplyBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HEmpID, HOutMark, HBackMark, HUseMark, HUseTimes;
        public string HAddress = "";
        public DateTime HOutTime = DateTime.Now, HBackTime = DateTime.Now;
    }
}
