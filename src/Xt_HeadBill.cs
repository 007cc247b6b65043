/*
 * Drives a WinForms window for one header-only bill: department, group and employee picked from
 * lists, bill number, date, remark, the audit fields, and any fields a subclass adds through
 * Sub_SaveHead and Sub_ShowHead. After the form loads, timer1 fires once and either shows the
 * stored bill keyed by BillOld.omodel.HInterID, when the caller set BillStatus to the view status,
 * or starts a new bill. BillOld holds the bill as stored and is reloaded by Sub_ShowBill after
 * each save, check and uncheck, while BillNew is rebuilt from the form for each save. BillStatus,
 * with the checker, closer and deleter boxes, decides in Sub_OperStatus which buttons work; edit,
 * delete, check, uncheck and save first need the right and a year and period accepted for the
 * form's date.
 */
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
    /// 表头单据（部门、班组、职员加几个表头字段，无表体）的共用窗体. 列表以该单据的浏览状态打开已有单据, 其他状态新增;
    /// 子类给出标题、权限、浏览和新增状态名, 在 Designer 里加自己的字段, 并在 Sub_SaveHead / Sub_ShowHead 里存取它们.
    /// </summary>
    public partial class Xt_HeadBill<TBill, TMain, TSub> : Form
        where TBill : ClsXt_BaseBill<TMain, TSub>, new()
        where TMain : Model.ClsXt_HeadBillMain, new()
        where TSub : new()
    {
        /// <summary>
        /// Rebuilt from the form at the start of every save; its omodel is what AddBill or
        /// ModifyBill writes, and after an add its HInterID must hold the new key because it is
        /// copied into BillOld to show the saved bill.
        /// </summary>
        public TBill BillNew = new TBill();
        /// <summary>
        /// Its omodel.HInterID names the current bill: Sub_ShowBill, edit, delete, check and
        /// uncheck all act on that key, and Sub_AbandonBill takes 0 as a bill never saved.
        /// </summary>
        public TBill BillOld = new TBill();
        /// <summary>
        /// Set true after a successful save, delete, check or uncheck, and never reset here.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Must be set by the caller before the first timer1 tick: StatusView shows the bill keyed
        /// by BillOld, any other value opens a new one.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;

        private readonly string sCaption;
        private readonly string sRightNameEdit;
        private readonly string sRightNameCheck;
        private readonly string sRightNameDelete;
        private readonly ClsPub.Enum_BillStatus StatusView;
        /// <summary>
        /// Per-subclass statuses; editing uses the shared Bill_Edit, which Sub_OperStatus treats
        /// like StatusAdd and Sub_SaveBill sends to ModifyBill.
        /// </summary>
        private readonly ClsPub.Enum_BillStatus StatusAdd;

        protected Xt_HeadBill(string sCaption, string sRightNameEdit, string sRightNameCheck, string sRightNameDelete, ClsPub.Enum_BillStatus StatusView, ClsPub.Enum_BillStatus StatusAdd)
        {
            this.sCaption = sCaption;
            this.sRightNameEdit = sRightNameEdit;
            this.sRightNameCheck = sRightNameCheck;
            this.sRightNameDelete = sRightNameDelete;
            this.StatusView = StatusView;
            this.StatusAdd = StatusAdd;
            InitializeComponent();
        }

        /// <summary>
        /// 子类自己的表头字段写入 oMain
        /// </summary>
        protected virtual void Sub_SaveHead(TMain oMain)
        {
        }

        /// <summary>
        /// 子类自己的表头字段按 oMain 显示
        /// </summary>
        protected virtual void Sub_ShowHead(TMain oMain)
        {
        }

        /// <summary>
        /// 弹出基础资料选择, 选中的名称和内码填入 oBox
        /// </summary>
        protected static void Sub_Pick(ClsGy_Base_View oView, TextBox oBox)
        {
            oView.WherePart = "";
            // If RefreshView returns false the box keeps its old text and Tag.
            if (oView.RefreshView())
            {
                oBox.Text = oView.oModel.HName;
                // The Tag carries the item's ID as text; saving reads it back through
                // ClsPub.isLong, and Sub_AllowSave refuses department or employee when that gives
                // 0.
                oBox.Tag = oView.oModel.HItemID.ToString();
            }
        }

        /// <summary>
        /// 按内码显示基础资料的名称和内码
        /// </summary>
        protected static void Sub_ShowItem<T>(ClsGy_Base_View<T> oView, long HItemID, TextBox oBox) where T : Model.ClsGy_Base_Model, new()
        {
            // When the lookup fails the box stays as Sub_ClearBill left it.
            if (oView.GetInfoByID(HItemID))
            {
                oBox.Text = oView.omodel.HName;
                oBox.Tag = oView.omodel.HItemID.ToString();
            }
        }

        private void Xt_HeadBill_Load(object sender, EventArgs e)
        {
            this.Text = this.sCaption;
            this.lblCaption.Text = this.sCaption;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off before anything else so the first tick alone decides the opening state,
            // after the form has loaded.
            this.timer1.Enabled = false;
            if (this.BillStatus == this.StatusView)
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
            // The maker defaults to the current user for a new bill; Sub_ShowBill overwrites it
            // with the stored maker.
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
            if (this.BillStatus == this.StatusView)
            {
                this.xz.Enabled = true;
                this.bc.Enabled = false;
                this.fq.Enabled = false;
                this.gbUp.Enabled = false;
                // No checker: the bill may still be edited, deleted or checked, and unchecking is
                // off.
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
                    // A checked bill can be unchecked only while it isn't closed, and the stamp
                    // shows Closed instead of Checked; Image.FromFile throws if the picture is
                    // missing.
                    this.qsh.Enabled = this.txtHCloseMan.Text.Trim() == "";
                    this.pic1.Visible = true;
                    this.pic1.Image = Image.FromFile(ClsPub.AppPath + (this.txtHCloseMan.Text.Trim() == "" ? "/Pic/Checked.jpg" : "/Pic/Closed.jpg"));
                }
                // Tested after the checked block so a deleter wins over either case: every action
                // is off and the Deleted stamp is shown.
                if (this.txtHDeleteMan.Text.Trim() != "")
                {
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.pic1.Visible = true;
                    this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                }
            }
            else if (this.BillStatus == this.StatusAdd || this.BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                // Add and edit share this layout; a status that is neither view, StatusAdd nor
                // Bill_Edit leaves the buttons as they were.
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
            }
        }

        /// <summary>
        /// 有 sRightName 权限且单据日期所在的工资期间可用时返回 true 和该年、期间, 否则提示
        /// </summary>
        private bool Fun_AllowRightPeriod(string sRightName, out int iYear, out int iPeriod)
        {
            // Zero on failure; callers use the year and period only when this returns true.
            iYear = 0;
            iPeriod = 0;
            if (!ClsPub.Security_Log(sRightName, 1, true, ClsPub.CurUserName))
            {
                return false;
            }
            string sReturn = "";
            // The year and period come from the date now in dtpHDate: in view mode that is the
            // stored date, when saving it is the date being saved, which Sub_SaveBill stores in
            // HYear and HPeriod.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return false;
            }
            return true;
        }

        protected void Sub_AddBill()
        {
            // A new bill needs only the edit right; the period is checked when it is saved.
            if (!ClsPub.Security_Log(this.sRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            // Both replaced, so nothing of the previously shown bill stays in BillOld or BillNew.
            this.BillNew = new TBill();
            this.BillOld = new TBill();
            this.BillStatus = this.StatusAdd;
            Sub_ClearBill();
            Sub_OperStatus();
            // Numbered after Sub_ClearBill so the clear can't wipe it, using the bill type of the
            // fresh BillNew; the number box stays editable for a new bill.
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        protected void Sub_EditBill()
        {
            int iYear, iPeriod;
            if (!Fun_AllowRightPeriod(this.sRightNameEdit, out iYear, out iPeriod))
            {
                return;
            }
            string sReturn = "";
            // Reloaded by key so the checker test below sees the stored state, not what the form
            // was showing.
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
            // BillOld and its key stay as loaded, so the next save modifies that bill; the bill
            // number is locked while editing.
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            this.txtHBillNo.Enabled = false;
        }

        protected void Sub_DeleteBill()
        {
            int iYear, iPeriod;
            if (!Fun_AllowRightPeriod(this.sRightNameDelete, out iYear, out iPeriod))
            {
                return;
            }
            string sReturn = "";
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
            // Asked only after every check has passed, so the user isn't asked about a deletion
            // that would be refused.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            if (this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After a deletion the form moves on to a blank new bill.
                Sub_AddBill();
            }
            else
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        protected void Sub_CheckBill()
        {
            int iYear, iPeriod;
            if (!Fun_AllowRightPeriod(this.sRightNameCheck, out iYear, out iPeriod))
            {
                return;
            }
            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许审核", "提示");
                return;
            }
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                // Reloaded so the checker box, stamp and buttons show the new state.
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        protected void Sub_AbandonCheck()
        {
            int iYear, iPeriod;
            if (!Fun_AllowRightPeriod(this.sRightNameCheck, out iYear, out iPeriod))
            {
                return;
            }
            string sReturn = "";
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

        protected bool Sub_AllowSave()
        {
            // Department and employee are required; the group may be left empty.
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

        protected bool Sub_SaveBill()
        {
            int iYear, iPeriod;
            if (!Fun_AllowRightPeriod(this.sRightNameEdit, out iYear, out iPeriod))
            {
                return false;
            }
            // A fresh bill each time, so no value from an earlier failed attempt carries over.
            this.BillNew = new TBill();
            // Moving focus off the edit boxes first lets the focused control finish its Leave and
            // Validating handling before the fields are read.
            this.lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // On edit the stored key is carried over so ModifyBill updates the same bill; on add
            // the key is left to AddBill.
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
            // Called once the shared fields are set; the remark is written after it.
            Sub_SaveHead(this.BillNew.omodel);
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            bool bOk;
            // Only StatusAdd adds; Bill_Edit or any other status modifies the bill keyed by
            // HInterID.
            if (this.BillStatus == this.StatusAdd)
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
            // Back to view with the saved key, then reloaded from the store so maker, dates and
            // audit fields show as stored.
            this.BillStatus = this.StatusView;
            this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
            Sub_ShowBill();
            return true;
        }

        public void Sub_ShowBill()
        {
            // On a failed load the status and the form stay unchanged.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillStatus = this.StatusView;
            // Cleared first so any field the stored bill doesn't set stays blank instead of
            // showing the previous bill.
            Sub_ClearBill();
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            Sub_ShowItem(new ClsGy_Department_View(), this.BillOld.omodel.HDeptID, this.txtHDeptID);
            Sub_ShowItem(new ClsGy_Group_View(), this.BillOld.omodel.HGroupID, this.txtHGroupID);
            Sub_ShowItem(new ClsGy_Employee_View(), this.BillOld.omodel.HEmpID, this.txtHEmpID);
            Sub_ShowHead(this.BillOld.omodel);
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            this.txtHMaker.Text = this.BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = this.BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = this.BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = this.BillOld.omodel.HCloseMan;
            this.txtHDeleteMan.Text = this.BillOld.omodel.HDeleteMan;
            // Last, because it reads the checker, closer and deleter boxes just filled.
            Sub_OperStatus();
        }

        protected void Sub_AbandonBill()
        {
            if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // A key of 0 means the bill was never saved, so a fresh bill is started; otherwise the
            // stored bill is reloaded and the edits are dropped.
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
            Sub_Pick(new ClsGy_Department_View(), this.txtHDeptID);
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            Sub_Pick(new ClsGy_Group_View(), this.txtHGroupID);
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            Sub_Pick(new ClsGy_Employee_View(), this.txtHEmpID);
        }

        /// <summary>
        /// The toolbar buttons only call the matching Sub_ method; which of them are enabled is
        /// decided in Sub_OperStatus.
        /// </summary>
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
