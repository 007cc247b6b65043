/*
 * Subsidy change bill that keeps its data on the head: employee code and name, cash, discount,
 * money, add and write flags, and a source-bill link.
 */
namespace Model
{
    using System;

    public class ClsPay_SubsidyChangeBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HAddFlag = "", HChangeReason = "", HEmpCode = "", HEmpName = "", HSourceBillNo = "", HSourceBillType = "";
        public double HCash, HDiscount, HMoney;
        public long HSourceEntryID, HSourceInterID;
        public bool HWriteFlag;
    }
}
