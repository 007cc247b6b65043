/*
 * Binds bill type 2310 to its header and detail tables, so loading, saving and status changes all
 * come from the generic base bill.
 */
namespace DAL
{
    /// <summary>
    /// 人员异动表 [2310]
    /// </summary>
    public class ClsHR_EmpChangeBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_EmpChangeBillMain, Model.ClsHR_EmpChangeBillSub>
    {
        public ClsHR_EmpChangeBill()
        {
            BillType = "2310"; MvarItemKey = "HR_EmpChangeBillMain"; MvarItemKeySub = "HR_EmpChangeBillSub";
        }
    }
}
