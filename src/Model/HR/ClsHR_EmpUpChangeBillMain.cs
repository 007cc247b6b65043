namespace Model
{
    using System;

    /// <summary>
    /// 人员晋升单 表头 (HR_EmpUpChangeBillMain)
    /// </summary>
    public class ClsHR_EmpUpChangeBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;
        public long HGroupID;
        public long HEmpID;
        public long HOldPostID;
        public long HPostID;
        public string HReason = "";
    }
}
