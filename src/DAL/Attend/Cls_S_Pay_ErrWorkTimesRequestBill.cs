/*
 * List query settings for the error work-hours request bill: its list view, bill type 2231 and
 * caption.
 */
namespace DAL
{
    //异常工时申请单
    public class Cls_S_Pay_ErrWorkTimesRequestBill : Cls_S_Base
    {
        public Cls_S_Pay_ErrWorkTimesRequestBill()
        {
            ViewName = "h_v_Pay_ErrWorkTimesRequestBillList"; BillType = "2231"; Caption = "异常工时申请单";
        }
    }
}
