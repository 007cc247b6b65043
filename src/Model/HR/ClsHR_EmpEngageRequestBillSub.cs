namespace Model
{
    using System;

    /// <summary>
    /// 求职申请单 表体
    /// </summary>
    public class ClsHR_EmpEngageRequestBillSub
    {
    }
}
