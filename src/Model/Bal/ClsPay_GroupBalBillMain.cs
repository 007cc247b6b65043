namespace Model
{
    using System;

    public class ClsPay_GroupBalBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID, HPayType;
        public double HOtherDeduct, HOtherSubsidy, HPayMoney, HSumMoney;
    }
}
