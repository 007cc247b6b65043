/*
 * Data access for the contract record bill: it sets bill type 2323 and the main and detail table
 * keys for the shared base bill class.
 */
namespace DAL
{
    /// <summary>
    /// 合同记录 [2323]
    /// </summary>
    public class ClsHR_ContractBookBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_ContractBookBillMain, Model.ClsHR_ContractBookBillSub>
    {
        public ClsHR_ContractBookBill()
        {
            BillType = "2323"; MvarItemKey = "HR_ContractBookBillMain"; MvarItemKeySub = "HR_ContractBookBillSub";
        }
    }
}
