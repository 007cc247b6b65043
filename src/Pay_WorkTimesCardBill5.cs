/*
 * Last step; next is relabelled and, with Fun_Next's default, sets HCode 2 and hides.
 */
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 考勤记录导入向导第5步：完成
    /// </summary>
    public class Pay_WorkTimesCardBill5 : Pay_WizardStep
    {
        public Pay_WorkTimesCardBill5() : base("考勤记录导入向导", "考勤记录已导入。\r\n\r\n在列表中点【查询】查看。")
        {
            button2.Text = "完成";
        }
    }
}
