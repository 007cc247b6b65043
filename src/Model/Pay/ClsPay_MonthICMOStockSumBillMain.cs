/*
 * Head of the monthly summary bill, carrying department and group IDs.
 */
namespace Model
{
    using System;

    public class ClsPay_MonthICMOStockSumBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID;
    }
}
