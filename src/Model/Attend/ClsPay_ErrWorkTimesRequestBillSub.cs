namespace Model
{
    public class ClsPay_ErrWorkTimesRequestBillSub
    {
    }
}
