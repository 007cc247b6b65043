namespace Model
{
    using System;

    /// <summary>
    /// 人员异动表 表头 (HR_EmpChangeBillMain)
    /// </summary>
    public class ClsHR_EmpChangeBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;
    }
}
