/*
 * Head of the process price request; it adds only a department ID.
 */
namespace Model
{
    using System;

    public class ClsPay_ProcPriceRequestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;
    }
}
