/*
 * Bill type 2320 is stored in HR_InsuranceBookBillMain with detail lines in
 * HR_InsuranceBookBillSub, all handled by the generic base bill.
 */
namespace DAL
{
    /// <summary>
    /// 保险登记 [2320]
    /// </summary>
    public class ClsHR_InsuranceBookBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_InsuranceBookBillMain, Model.ClsHR_InsuranceBookBillSub>
    {
        public ClsHR_InsuranceBookBill()
        {
            BillType = "2320"; MvarItemKey = "HR_InsuranceBookBillMain"; MvarItemKeySub = "HR_InsuranceBookBillSub";
        }
    }
}
