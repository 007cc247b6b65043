namespace Model
{
    using System;

    public class ClsPay_OtherBalBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HEmpID, HGroupID, HPayType;
    }
}
