namespace Model
{
    using System;

    /// <summary>
    /// 劳动技能 表头 (HR_WorkSkillBillMain)
    /// </summary>
    public class ClsHR_WorkSkillBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
    }
}
