namespace Model
{
    using System;

    /// <summary>
    /// 家庭成员 表头 (HR_FamilyMemberBillMain)
    /// </summary>
    public class ClsHR_FamilyMemberBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
    }
}
