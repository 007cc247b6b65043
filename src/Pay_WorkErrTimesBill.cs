/*
 * Handles an attendance-exception bill that only has a header, adding an exception count on top of
 * the generic head-bill form. The base constructor receives the caption, the edit, check and
 * delete rights, and two bill statuses. The two overrides move HErrTimes between the text box and
 * the main record when the bill is saved or shown.
 */
using Pub_Class;
using DAL;
using Model;

namespace PayM
{
    /// <summary>
    /// 异常考勤记录单: 表头单据. 列表以 预览 打开已有单据, 其他状态新增.
    /// </summary>
    public partial class Pay_WorkErrTimesBill : Xt_HeadBill<ClsPay_WorkErrTimesBill, ClsPay_WorkErrTimesBillMain, ClsPay_WorkErrTimesBillSub>
    {
        public const string ModName = "2239";
        public const string ModCaption = "异常考勤记录单";
        public const string ModRightName = "Pay_WorkErrTimesBill";
        public const string ModRightNameEdit = "Pay_WorkErrTimesBill_Edit";
        public const string ModRightNameCheck = "Pay_WorkErrTimesBill_Check";
        public const string ModRightNameDelete = "Pay_WorkErrTimesBill_Delete";

        public Pay_WorkErrTimesBill()
            : base(ModCaption, ModRightNameEdit, ModRightNameCheck, ModRightNameDelete, ClsPub.Enum_BillStatus.预览, ClsPub.Enum_BillStatus.Bill_Add)
        {
            InitializeComponent();
        }

        protected override void Sub_SaveHead(ClsPay_WorkErrTimesBillMain oMain)
        {
            // Text is converted through ClsPub.isLong before it is stored.
            oMain.HErrTimes = ClsPub.isLong(this.txtHErrTimes.Text);
        }

        protected override void Sub_ShowHead(ClsPay_WorkErrTimesBillMain oMain)
        {
            this.txtHErrTimes.Text = oMain.HErrTimes.ToString();
        }
    }
}
