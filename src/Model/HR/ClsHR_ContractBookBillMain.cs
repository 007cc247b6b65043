namespace Model
{
    using System;

    /// <summary>
    /// 合同记录 表头 (HR_ContractBookBillMain)
    /// </summary>
    public class ClsHR_ContractBookBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID;
    }
}
