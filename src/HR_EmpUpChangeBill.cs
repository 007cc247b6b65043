using System;
using Pub_Class;
using DAL;
using Model;

namespace PayM
{
    /// <summary>
    /// 人员晋升单: 表头单据. 列表以 ReadOnly 打开已有单据, 其他状态新增.
    /// </summary>
    public partial class HR_EmpUpChangeBill : Xt_HeadBill<ClsHR_EmpUpChangeBill, ClsHR_EmpUpChangeBillMain, ClsHR_EmpUpChangeBillSub>
    {
        public const string ModName = "2312";
        public const string ModCaption = "人员晋升单";
        public const string ModRightName = "HR_EmpUpChangeBill";
        public const string ModRightNameEdit = "HR_EmpUpChangeBill_Edit";
        public const string ModRightNameCheck = "HR_EmpUpChangeBill_Check";
        public const string ModRightNameDelete = "HR_EmpUpChangeBill_Delete";

        public HR_EmpUpChangeBill()
            : base(ModCaption, ModRightNameEdit, ModRightNameCheck, ModRightNameDelete, ClsPub.Enum_BillStatus.ReadOnly, ClsPub.Enum_BillStatus.Bill_New)
        {
            InitializeComponent();
        }

        protected override void Sub_SaveHead(ClsHR_EmpUpChangeBillMain oMain)
        {
            oMain.HOldPostID = ClsPub.isLong(this.txtHOldPostID.Tag);
            oMain.HPostID = ClsPub.isLong(this.txtHPostID.Tag);
            oMain.HReason = this.txtHReason.Text.Trim();
        }

        protected override void Sub_ShowHead(ClsHR_EmpUpChangeBillMain oMain)
        {
            Sub_ShowItem(new ClsGy_Post_View(), oMain.HOldPostID, this.txtHOldPostID);
            Sub_ShowItem(new ClsGy_Post_View(), oMain.HPostID, this.txtHPostID);
            this.txtHReason.Text = oMain.HReason;
        }

        private void cmdHOldPostID_Click(object sender, EventArgs e)
        {
            Sub_Pick(new ClsGy_Post_View(), this.txtHOldPostID);
        }

        private void cmdHPostID_Click(object sender, EventArgs e)
        {
            Sub_Pick(new ClsGy_Post_View(), this.txtHPostID);
        }
    }
}
