namespace Model
{
    using System;

    /// <summary>
    /// 人员晋升单 表体
    /// </summary>
    public class ClsHR_EmpUpChangeBillSub
    {
    }
}
