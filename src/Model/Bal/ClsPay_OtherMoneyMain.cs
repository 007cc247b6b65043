namespace Model
{
    public class ClsPay_OtherMoneyMain : DBUtility.ClsXt_BaseBillMain
    {
    }
}
