namespace Model
{
    using System;

    /// <summary>
    /// 工伤记录 表头 (HR_WorkInjuryBillMain)
    /// </summary>
    public class ClsHR_WorkInjuryBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
    }
}
