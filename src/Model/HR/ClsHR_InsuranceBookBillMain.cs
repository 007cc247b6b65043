namespace Model
{
    using System;

    /// <summary>
    /// 保险登记 表头 (HR_InsuranceBookBillMain)
    /// </summary>
    public class ClsHR_InsuranceBookBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
    }
}
