namespace Model
{
    using System;

    public class ClsPay_GroupBalBillEmp
    {
        public long HEntryID, HCTPrjID, HEmpID;
        public string HRemark = "";
        public bool HAvgFlag, HIsPay;
        public double HBaseDays, HBaseTimes, HEmpRate, HLeaveDays, HLeaveTimes, HMoney, HOtherDeduct, HOtherSubsidy, HOverDays, HOverTimes, HYf;
    }
}
