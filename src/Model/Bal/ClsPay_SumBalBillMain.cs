namespace Model
{
    using System;

    public class ClsPay_SumBalBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HEmpID, HGroupID, HPayType;
        public bool HSaveFlag;
    }
}
