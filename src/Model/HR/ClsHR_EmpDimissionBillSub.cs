namespace Model
{
    using System;

    /// <summary>
    /// 离职申请单 表体
    /// </summary>
    public class ClsHR_EmpDimissionBillSub
    {
    }
}
