/*
 * Bill type 2328 is stored in HR_PaperPhotoBillMain with detail lines in HR_PaperPhotoBillSub,
 * using only the base bill's operations.
 */
namespace DAL
{
    /// <summary>
    /// 证照记录 [2328]
    /// </summary>
    public class ClsHR_PaperPhotoBill : DBUtility.ClsXt_BaseBill<Model.ClsHR_PaperPhotoBillMain, Model.ClsHR_PaperPhotoBillSub>
    {
        public ClsHR_PaperPhotoBill()
        {
            BillType = "2328"; MvarItemKey = "HR_PaperPhotoBillMain"; MvarItemKeySub = "HR_PaperPhotoBillSub";
        }
    }
}
