namespace Model
{
    public class ClsPay_WorkTimesBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID, HGroupID;
        public bool HSaveType;
    }
}
