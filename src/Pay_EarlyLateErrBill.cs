using System;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using DAL;
using BLL;

namespace PayM
{
    /// <summary>
    /// 迟到早退记录单: 表头单据. 列表以 查看 打开已有单据, 其他状态新增.
    /// </summary>
    public partial class Pay_EarlyLateErrBill : Form
    {
        public const string ModName = "2239";
        public const string ModCaption = "迟到早退记录单";
        public const string ModRightName = "Pay_EarlyLateErrBill";
        public const string ModRightNameEdit = "Pay_EarlyLateErrBill_Edit";
        public const string ModRightNameCheck = "Pay_EarlyLateErrBill_Check";
        public const string ModRightNameDelete = "Pay_EarlyLateErrBill_Delete";

        public ClsPay_EarlyLateErrBill BillNew = new ClsPay_EarlyLateErrBill();
        public ClsPay_EarlyLateErrBill BillOld = new ClsPay_EarlyLateErrBill();
        public bool BillChange = false;
        public ClsPub.Enum_BillStatus BillStatus;

        public Pay_EarlyLateErrBill()
        {
            InitializeComponent();
        }

        private void Pay_EarlyLateErrBill_Load(object sender, EventArgs e)
        {
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            if (this.BillStatus == ClsPub.Enum_BillStatus.查看)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHDeleteMan.Text = "";
        }

        /// <summary>
        /// 按状态设置按钮和表头; 浏览时审核、关闭、作废的印章取自 AppPath/Pic
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.查看:
                    this.xz.Enabled = true;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    this.gbUp.Enabled = false;
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else
                    {
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = this.txtHCloseMan.Text.Trim() == "";
                        this.pic1.Visible = true;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + (this.txtHCloseMan.Text.Trim() == "" ? "/Pic/Checked.jpg" : "/Pic/Closed.jpg"));
                    }
                    if (this.txtHDeleteMan.Text.Trim() != "")
                    {
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.pic1.Visible = true;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    break;
                case ClsPub.Enum_BillStatus.Bill_Add:
                case ClsPub.Enum_BillStatus.Bill_Edit:
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.gbUp.Enabled = true;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }

        private void Sub_AddBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            this.BillNew = new ClsPay_EarlyLateErrBill();
            this.BillOld = new ClsPay_EarlyLateErrBill();
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_ClearBill();
            Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许修改", "提示");
                return;
            }
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            this.txtHBillNo.Enabled = false;
        }

        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            if (this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                MessageBox.Show("删除成功", "提示");
                Sub_AddBill();
            }
            else
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许审核", "提示");
                return;
            }
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许反审核", "提示");
                return;
            }
            if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private bool Sub_AllowSave()
        {
            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(this.txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }

        private bool Sub_SaveBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return false;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return false;
            }
            this.BillNew = new ClsPay_EarlyLateErrBill();
            this.lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            this.BillNew.omodel.HYear = iYear;
            this.BillNew.omodel.HPeriod = iPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            this.BillNew.omodel.HGroupID = ClsPub.isLong(this.txtHGroupID.Tag);
            this.BillNew.omodel.HEmpID = ClsPub.isLong(this.txtHEmpID.Tag);
            this.BillNew.omodel.HLateTimes = ClsPub.isLong(this.txtHLateTimes.Text);
            this.BillNew.omodel.HEarlyTimes = ClsPub.isLong(this.txtHEarlyTimes.Text);
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            bool bOk;
            if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
            {
                bOk = this.BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bOk = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (!bOk)
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            this.BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
            this.BillStatus = ClsPub.Enum_BillStatus.查看;
            this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
            Sub_ShowBill();
            return true;
        }

        public void Sub_ShowBill()
        {
            ClsGy_Department_View o_Department = new ClsGy_Department_View();
            ClsGy_Employee_View o_Employee = new ClsGy_Employee_View();
            ClsGy_Group_View o_Group = new ClsGy_Group_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillStatus = ClsPub.Enum_BillStatus.查看;
            Sub_ClearBill();
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            if (o_Department.GetInfoByID(this.BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = o_Department.omodel.HName;
                this.txtHDeptID.Tag = o_Department.omodel.HItemID.ToString();
            }
            if (o_Group.GetInfoByID(this.BillOld.omodel.HGroupID))
            {
                this.txtHGroupID.Text = o_Group.omodel.HName;
                this.txtHGroupID.Tag = o_Group.omodel.HItemID.ToString();
            }
            if (o_Employee.GetInfoByID(this.BillOld.omodel.HEmpID))
            {
                this.txtHEmpID.Text = o_Employee.omodel.HName;
                this.txtHEmpID.Tag = o_Employee.omodel.HItemID.ToString();
            }
            this.txtHLateTimes.Text = this.BillOld.omodel.HLateTimes.ToString();
            this.txtHEarlyTimes.Text = this.BillOld.omodel.HEarlyTimes.ToString();
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            this.txtHMaker.Text = this.BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = this.BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = this.BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = this.BillOld.omodel.HCloseMan;
            this.txtHDeleteMan.Text = this.BillOld.omodel.HDeleteMan;
            Sub_OperStatus();
        }

        private void Sub_AbandonBill()
        {
            if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            if (this.BillOld.omodel.HInterID == 0)
            {
                Sub_AddBill();
            }
            else
            {
                Sub_ShowBill();
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsGy_Department_View oView = new ClsGy_Department_View();
            oView.WherePart = "";
            if (oView.RefreshView())
            {
                this.txtHDeptID.Text = oView.oModel.HName;
                this.txtHDeptID.Tag = oView.oModel.HItemID.ToString();
            }
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            ClsGy_Group_View oView = new ClsGy_Group_View();
            oView.WherePart = "";
            if (oView.RefreshView())
            {
                this.txtHGroupID.Text = oView.oModel.HName;
                this.txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            oView.WherePart = "";
            if (oView.RefreshView())
            {
                this.txtHEmpID.Text = oView.oModel.HName;
                this.txtHEmpID.Tag = oView.oModel.HItemID.ToString();
            }
        }

        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
