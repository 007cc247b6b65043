namespace Model
{
    using System;

    public class ClsPay_OtherMoneySub
    {
        public long HItemID;
        public double HMoney;
        public string HType = "", HRemark = "";
    }
}
