/*
 * A WinForms editor for one job-application bill at a time (the form title reads 求职申请单), covering
 * the applicant's personal, education, contract and certificate fields. BillOld holds the bill
 * read from the database and drives viewing, navigation and the status actions: check, uncheck,
 * close, recover, void and restore. BillNew is rebuilt from the controls on every save. BillStatus
 * (view, add or editing) is the shared state: each action sets it and then calls Sub_OperStatus,
 * which enables the toolbar buttons and the input group to match it. A one-shot timer shows the
 * first bill after Load, and lr_Click pushes a checked bill into the employee table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace OAM
{
    public partial class HR_EmpEngageRequestBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column indexes into grdMain. initGrid titles and hides columns through these constants,
        /// so they must stay in step with the 16 columns it creates.
        /// </summary>
        public const short HTagCol = 0;             //单据体标识列
        public const short HSnoCol = 1;             //序号列
        public const short HEntryIDCol = 2;             //单据体内码列
        public const short HRemarkCol = 3;             //备注
        public const short HSourceInterIDCol = 4;             //源单主内码
        public const short HSourceEntryIDCol = 5;             //源单单据体内码
        public const short HSourceBillNoCol = 6;             //源单单号
        public const short HSourceBillTypeCol = 7;             //源单类型
        public const short HRelationQtyCol = 8;             //关联数量
        public const short HRelationMoneyCol = 9;             //关联金额
        public const short HCloseManCol = 10;             //行关闭人
        public const short HEntryCloseDateCol = 11;             //行关闭日期
        public const short HCloseTypeCol = 12;             //手工关闭

        /// <summary>
        /// Scratch bill for saving: Sub_SaveBill replaces it with a fresh instance and fills its
        /// model from the form controls before AddBill or ModifyBill.
        /// </summary>
        public DAL.ClsHR_EmpEngageRequestBill BillNew = new DAL.ClsHR_EmpEngageRequestBill();
        /// <summary>
        /// The bill currently loaded from the database. Its omodel.HInterID is the key every show,
        /// check, close, void and delete call passes back, and navigation moves relative to it.
        /// </summary>
        public DAL.ClsHR_EmpEngageRequestBill BillOld = new DAL.ClsHR_EmpEngageRequestBill();

        /// <summary>
        /// Passed as sBillName and sBillModel to the template dialog for preview, print and
        /// settings. ModCaption is also the window and caption text.
        /// </summary>
        public const string ModName = "2301";
        public const string ModCaption = "求职申请单";

        /// <summary>
        /// Right names passed to Pub_Class.ClsPub.Security_Log before each action. Edit guards add,
        /// edit, save and the employee input, Check guards check and uncheck, Close guards close
        /// and recover, Drop guards void and restore, and Delete guards delete.
        /// </summary>
        public const string ModRightName = "HR_EmpEngageRequestBill";
        public const string ModRightNameEdit = "HR_EmpEngageRequestBill_Edit";
        public const string ModRightNameCheck = "HR_EmpEngageRequestBill_Check";
        public const string ModRightNameClose = "HR_EmpEngageRequestBill_Close";
        public const string ModRightNameDelete = "HR_EmpEngageRequestBill_Delete";
        public const string ModRightNameDrop = "HR_EmpEngageRequestBill_Drop";
        public const string ModRightNameMoney = "HR_EmpEngageRequestBill_Money";
        public const string ModRightNameQty = "HR_EmpEngageRequestBill_Qty";

        /// <summary>
        /// Only ever set to true, after a successful save, delete, check, uncheck, close, recover,
        /// void or restore, so a caller can tell whether any data was written.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Current mode of the form. Sub_OperStatus reads it to set button states, and Sub_SaveBill
        /// reads it to choose between AddBill and ModifyBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;

        /// <summary>
        /// Database connection used directly only by lr_Click's lookup in gy_employee.
        /// </summary>
        public SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// Text editor of the grid cell being edited. It is held so its KeyDown handler can be
        /// detached again in grdMain_CellEndEdit.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl = null;
        /// <summary>
        /// True in add and editing modes and false in view mode. grdMain_CellLeave checks it, and
        /// it is passed to AllowEdit to decide whether grid cells may be edited.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// Helper that ties grdMain to the grdSum totals grid. Load wires it up, and the row,
        /// scroll and resize handlers go through it.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();

        /// <summary>
        /// Built afresh by Sub_SetReport for each preview or print.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton xz;
        private ToolStripButton xg;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton bc;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton fq;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton gb;
        private ToolStripButton hf;
        private ToolStripButton zf;
        private ToolStripButton zc;
        private ToolStripButton sz;
        private ToolStripButton syz;
        private ToolStripButton xyz;
        private ToolStripButton mz;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator6;
        private Label lblCaption;
        private Label label2;
        private TextBox txtHBillNo;
        private Panel P1;
        private Panel panel2;
        private Label txtHMaker;
        private Label label8;
        private Label txtHUpDateDate;
        private Label label23;
        private Label txtHUpDater;
        private Label label21;
        private Label txtHCloseDate;
        private Label label19;
        private Label txtHCloseMan;
        private Label label17;
        private Label txtHCheckDate;
        private Label label15;
        private Label txtHChecker;
        private Label label13;
        private Label txtHMakeDate;
        private Label label11;
        private Label txtHDeleteDate;
        private Label label25;
        private Label txtHDeleteMan;
        private Label label27;
        private System.Windows.Forms.Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private Label label9;
        private GroupBox gbUp;
        private Label label10;
        private ToolStripButton fz;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tc;
        private TextBox txtHNation;
        private Label label20;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        private PictureBox pic1;
        private Panel panel1;
        private Panel panel3;
        private DataGridView grdMain;
        private DataGridView grdSum;
        private DataGridView grdPrint;
        private ToolStripButton set;
        private ToolStripButton dy;
        private Label label1;
        private Label label16;
        private TextBox txtHArchivesNo;
        private Label label49;
        private Label label50;
        private Label label51;
        private TextBox txtHOldCompany;
        private Label label37;
        private Label label38;
        private Label label39;
        private TextBox txtHWantPay;
        private TextBox txtHHomeAdd;
        private Label label41;
        private Label label42;
        private TextBox txtHSpec;
        private TextBox txtHLinkPhone;
        private Label label43;
        private Label label44;
        private TextBox txtHAvoird;
        private Label label45;
        private Label label46;
        private TextBox txtHBlighty;
        private Label label47;
        private Label label48;
        private TextBox txtHPostalCode;
        private TextBox txtHJobCardNo;
        private Label label22;
        private Label label24;
        private TextBox txtHInsuranceNo;
        private TextBox txtHContractYear;
        private Label label26;
        private Label label28;
        private TextBox txtHNowAdd;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        private TextBox txtHStature;
        private Label label33;
        private Label label34;
        private TextBox txtHAge;
        private Label label35;
        private Label label36;
        private TextBox txtHIDCard;
        private Label label7;
        private Label label12;
        private Label label14;
        private Label label18;
        private TextBox txtHEmail;
        private Label label3;
        private Label label4;
        private TextBox txtHGradSchool;
        private Label label5;
        private Label label6;
        private TextBox txtHName;
        private TextBox txtHRemark;
        private Label label52;
        private CheckBox chkHInsuranceStatus;
        private ComboBox cmbHCompLev;
        private ComboBox cmbHEngLev;
        private ComboBox cmbHProTitleID;
        private ComboBox cmbHKnowLev;
        private ComboBox cmbHBloodType;
        private ComboBox cmbHGovStatus;
        private ComboBox cmbHBlightyType;
        private ComboBox cmbHMarr;
        private ComboBox cmbHSex;
        private DateTimePicker dtpHHealthCardEDate;
        private DateTimePicker dtpHStayCardEDate;
        private DateTimePicker dtpHCheckCardEDate;
        private DateTimePicker dtpHJobCardEDate;
        private DateTimePicker dtpHContractEDate;
        private DateTimePicker dtpHContractBDate;
        private DateTimePicker dtpHInsuranceDate;
        private DateTimePicker dtpHGradDate;
        private DateTimePicker dtpHBirthday;
        private ToolStripButton lr;
        //// 必需的设计器变量。
        private System.ComponentModel.IContainer components = null;

        public HR_EmpEngageRequestBill()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form to an empty new bill: the shared helper clears the inputs in gbUp, then
        /// the audit labels in panel2 are blanked and the grid is rebuilt.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            // Only the maker shows a value on a blank bill: the current user, who will be recorded
            // as its maker.
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            // Rebuilds the grid columns as well, so every clear also resets the detail rows.
            initGrid();           
        }

        /// <summary>
        /// Puts the loaded bill into editing mode after the right, the accounting period and the
        /// bill's current database state all pass. Any failure shows a message and leaves the mode
        /// unchanged.
        /// </summary>
        private void Sub_EditBill()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameEdit, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            // The period helper checks the bill date against the open year and period. It also
            // returns iYear and iPeriod, which are not used here.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            string sWhere = "";
            // Re-reads the bill from the database by its HInterID so the checks below see its
            // current state rather than what the form showed earlier.
            if (((DBUtility.ClsXt_BaseBill)BillOld).ShowBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref sWhere) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // A checked bill (non-empty HChecker) cannot be edited; it must be unchecked first.
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // HBillStatus above 1 also blocks editing. The shared Fun_AllowEditBill check then
            // gets the last word, and its reason text is shown in the message.
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许修改", "提示");
                return;
            }
            // Only after every check passes does the mode switch, so Sub_OperStatus unlocks the
            // inputs and the save and abandon buttons.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEditing;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // The bill number is locked while editing, because Sub_SaveBill writes whatever number
            // is in the box.
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Deletes the loaded bill after the same right, period and state checks as editing, plus
        /// Fun_AllowDeleteBill and a confirmation box, and then moves to a neighbouring bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameDelete, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }

            string sWhere = "";
            if (((DBUtility.ClsXt_BaseBill)BillOld).ShowBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref sWhere) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许删除", "提示");
                return;
            }
            // Nothing is deleted unless the user answers OK; Cancel just returns.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (((DBUtility.ClsXt_BaseBill)BillOld).DeleteBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // The deleted bill's object is replaced. txtHBillNo still shows the deleted
                    // number, so the next and previous lookups below search relative to it.
                    BillOld = new DAL.ClsHR_EmpEngageRequestBill();
                    // Tries the following bill first. An HInterID still 0 afterwards is treated as
                    // "none found", so it then tries the preceding bill, and if neither exists it
                    // clears the form.
                    Sub_Next();
                    if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID == 0) { Sub_Prev(); }
                    if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID == 0) { Sub_ClearBill(); }
                    // View mode is forced so the buttons match the bill now shown, or the blank
                    // form.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsView;
                    Sub_OperStatus();
                }
            }
        }

        /// <summary>
        /// Stores the current grdMain column layout under this form's Name; mrlk_Click restores the
        /// default layout.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row adding and removing go through the oSumGrid helper so the totals grid stays linked.
        /// Both buttons are hidden in InitializeComponent.
        /// </summary>
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name); 
        }

        /// <summary>
        /// Discards unsaved changes only in add or editing mode and only after OK. It then jumps to
        /// the first bill rather than the one that was shown before, and in view mode it does
        /// nothing.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEditing)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray line under each of the ten audit labels in panel2, as underlines
        /// for the read-only fields.
        /// </summary>
        private void HR_EmpEngageRequestBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws on panel2 through its own Graphics while the form's Paint runs. The pen and
            // the graphics are disposed at the end.
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Wires the totals helper to both grids before any grid work happens. NoCol = 1 matches
        /// HSnoCol, the sequence-number column.
        /// </summary>
        private void HR_EmpEngageRequestBill_Load(object sender, System.EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Shows the first bill, or opens a new bill when GetFirstBill fails, for example when no
        /// bills exist yet.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsView;
            // A fresh BillOld makes the lookup independent of whatever bill was shown before.
            BillOld = new DAL.ClsHR_EmpEngageRequestBill();
            if (((DBUtility.ClsXt_BaseBill)BillOld).GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Moves to the bill before the number currently in txtHBillNo. When there is none, the
        /// form keeps showing the current bill, but BillStatus is still set to view.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsView;
            if (((DBUtility.ClsXt_BaseBill)BillOld).GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Moves to the bill after the number in txtHBillNo; when there is none, nothing is
        /// redrawn.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsView;
            if (((DBUtility.ClsXt_BaseBill)BillOld).GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Shows the last bill. Unlike Sub_First, a failed lookup leaves the form as it is instead
        /// of starting a new bill.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsView;
            BillOld = new DAL.ClsHR_EmpEngageRequestBill();
            if (((DBUtility.ClsXt_BaseBill)BillOld).GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the loaded bill: the right, the period and Fun_AllowCheckBill must all pass, then
        /// CheckBill runs in the database.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameCheck, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            string sWhere = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许审核", "提示");
                return;
            }
            // On success the bill is re-read, so the checker and check date appear and
            // Sub_OperStatus switches to the checked button set.
            if (((DBUtility.ClsXt_BaseBill)BillOld).CheckBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a check. It uses the same Check right as checking, and
        /// Fun_AllowAbandonCheckBill decides whether the bill may be unchecked.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameCheck, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            string sWhere = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许反审核", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBill)BillOld).AbandonCheck(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closes a checked bill. After the re-read, a non-empty HCloseMan makes Sub_OperStatus
        /// offer only recover (hf).
        /// </summary>
        private void Sub_CloseBill()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameClose, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            string sWhere = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许关闭", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBill)BillOld).CloseBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose. It is guarded by the Close right, the same
        /// right used for closing.
        /// </summary>
        private void Sub_Cancel()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameClose, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            string sWhere = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许恢复", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBill)BillOld).CancelClose(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voids the bill under the Drop right. The re-read fills HDeleteMan, which makes
        /// Sub_OperStatus lock almost every action and show the voided stamp.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameDrop, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            string sWhere = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许作废", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBill)BillOld).Cancelltion(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Restores a voided bill to normal under the Drop right, through AbandonCancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameDrop, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            string sWhere = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sWhere) == false)
            {
                MessageBox.Show(sWhere + "，不允许恢复正常", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBill)BillOld).AbandonCancelltion(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Toolbar click handlers: each forwards to one Sub_ routine, so the rules live in those
        /// routines and not in the handlers.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, System.EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, System.EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, System.EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, System.EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, System.EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, System.EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, System.EventArgs e)
        {
            Sub_Last();
        }

        /// <summary>
        /// Close() raises FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enables or disables the whole gbUp group, which covers every header input including the
        /// bill number and date, and colours the grid for edit or view.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled == true)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Starts a new bill that keeps the values of the bill on screen. Only the mode, the bill
        /// number and the audit labels change, so saving inserts those values under a new number.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            // A new number is generated from BillNew's bill type, and the box is enabled and
            // focused so the user can change it.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(((DBUtility.ClsXt_BaseBill)BillNew).BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }

        private void fz_Click(object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Copies a checked, open, non-voided application into the employee table through
        /// InPutBill, and refuses when gy_employee already has a row whose HNumber equals this bill
        /// number.
        /// </summary>
        private void lr_Click(object sender, System.EventArgs e)
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameEdit, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sWhere = "";
            if (((DBUtility.ClsXt_BaseBill)BillOld).ShowBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref sWhere) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // The bill is re-read first, and then three states block input: unchecked (empty
            // HChecker), closed (HCloseMan set) and voided (HDeleteMan set).
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HChecker == "")
            {
                MessageBox.Show("此单据还未审核，不允许录入", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HCloseMan != "")
            {
                MessageBox.Show("此单据已关闭，不允许录入", "提示");
                return;
            }
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HDeleteMan != "")
            {
                MessageBox.Show("此单据已作废，不允许录入", "提示");
                return;
            }
            // Single quotes in the bill number are doubled before the number is placed inside the
            // quoted HNumber literal of the query text.
            string sBillNo = Pub_Class.ClsPub.isStrNull(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HBillNo).Replace("'", "''");
            DataSet oQDataSet = oCn.RunProcReturn("Select * from gy_employee  Where HNumber='" + sBillNo + "'", "gy_employee");
            // Any matching row counts as already entered, which prevents a second employee record
            // for the same application.
            if (oQDataSet.Tables[0].Rows.Count != 0)
            {
                MessageBox.Show("该单据已成功录入，不可再重复录入!", "提示");
                return;
            }
            if (BillOld.InPutBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("录入成功!", "提示");
            }
            else
            {
                MessageBox.Show("录入失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 延迟初始化指定的变量 Load事件后执行
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The timer is enabled in InitializeComponent and switched off on its first tick, so
            // this runs once, after Load has finished.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // If BillStatus is bsView at the first tick, the bill held in BillOld is shown; in any
            // other mode the form starts a new bill.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsView)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Sets the mode to add and saves the current grid column layout under the form's Name each
        /// time the form closes.
        /// </summary>
        private void HR_EmpEngageRequestBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Starts a blank bill under the Edit right: both bill objects are replaced, so no earlier
        /// HInterID can reach the save.
        /// </summary>
        private void Sub_AddBill()
        {
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameEdit, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            BillNew = new DAL.ClsHR_EmpEngageRequestBill();
            BillOld = new DAL.ClsHR_EmpEngageRequestBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            // The mode is applied before clearing, so the inputs are already enabled when the bill
            // number is filled in and focused.
            Sub_OperStatus();
            Sub_ClearBill();
            // Generates the next number for this bill type. The user can still change it, and
            // Sub_AllowSave rejects duplicates.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(((DBUtility.ClsXt_BaseBill)BillNew).BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Sets toolbar buttons, the status picture and input locking from BillStatus. In view mode
        /// it also reads the audit labels that Sub_ShowBill fills, so it has to run after them.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.bsView:
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;

                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    fz.Enabled = true;
                    lr.Enabled = true;
                    // Unchecked bill: check, edit and delete are offered; uncheck, close and
                    // recover are not, and no stamp is shown.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;

                        
                        gb.Enabled = false;
                        hf.Enabled = false;
                        
                        xg.Enabled = true;
                        sc.Enabled = true;
                        
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        // Checked but open: uncheck and close are offered, edit and delete are
                        // locked, and the checked stamp is shown. The else branch below is a
                        // closed bill, where only recover is offered.
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            gb.Enabled = true;
                            hf.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // Image.FromFile loads the stamp from the Pic folder under AppPath and
                            // throws when the file is missing.
                            pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            gb.Enabled = false;
                            hf.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                    }
                    // The void state is tested last and overrides the branches above: a voided
                    // bill offers only restore (zc) and shows the deleted stamp.
                    if (this.txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        zf.Enabled = false;
                        zc.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;

                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // Every view-mode path ends with the inputs locked and grid editing off.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add mode: navigation, edit, delete and the status actions are off; save,
                // abandon, the row buttons and exit are on; the inputs are unlocked.
                case Pub_Class.ClsPub.Enum_BillStatus.bsAdd:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;

                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;

                    sh.Enabled = false;
                    qsh.Enabled = false;
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    lr.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                // Editing uses the same button set as add; copy is turned off here too.
                case Pub_Class.ClsPub.Enum_BillStatus.bsEditing:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;

                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;

                    sh.Enabled = false;
                    qsh.Enabled = false;
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);
                    grdStatus = true;

                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Gate before saving. The bill number in the box is passed to IsExistBillNo together with
        /// the current mode and the loaded HInterID, and a hit stops the save.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (((DBUtility.ClsXt_BaseBill)BillNew).IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            //==判断表体是否有数据
            Boolean bIsNull;
            bIsNull = true;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!(this.IsNullRow(i)))
                {
                    bIsNull = true;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Re-reads BillOld from the database by its HInterID and copies every model field into the
        /// controls. On a read failure it shows the reason and leaves the form untouched.
        /// </summary>
        public void Sub_ShowBill()
        {
            if (!((DBUtility.ClsXt_BaseBill)BillOld).ShowBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing first also rebuilds the grid and resets the maker label before the stored
            // values overwrite it.
            Sub_ClearBill();
            txtHBillNo.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HBillNo;
            // Assigning a DateTimePicker a date outside its MinDate to MaxDate range throws, so
            // the stored dates have to be inside that range.
            dtpHDate.Value = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HDate;
            txtHName.Text = BillOld.omodel.HName;
            cmbHSex.Text = BillOld.omodel.HSex;
            cmbHMarr.Text = BillOld.omodel.HMarr;
            dtpHBirthday.Value = BillOld.omodel.HBirthday;
            txtHAge.Text = BillOld.omodel.HAge.ToString();
            txtHBlighty.Text = BillOld.omodel.HBlighty;
            txtHNation.Text = BillOld.omodel.HNation;
            cmbHBlightyType.Text = BillOld.omodel.HBlightyType;
            cmbHGovStatus.Text = BillOld.omodel.HGovStatus;
            cmbHBloodType.Text = BillOld.omodel.HBloodType;
            txtHStature.Text = BillOld.omodel.HStature;
            txtHAvoird.Text = BillOld.omodel.HAvoird;
            cmbHKnowLev.Text = BillOld.omodel.HKnowLev;
            cmbHProTitleID.Text = BillOld.omodel.HProTitleID;
            txtHWantPay.Text = BillOld.omodel.HWantPay.ToString();
            txtHGradSchool.Text = BillOld.omodel.HGradSchool;
            dtpHGradDate.Value = BillOld.omodel.HGradDate;
            cmbHEngLev.Text = BillOld.omodel.HEngLev;
            cmbHCompLev.Text = BillOld.omodel.HCompLev;
            txtHSpec.Text = BillOld.omodel.HSpec;
            txtHEmail.Text = BillOld.omodel.HEmail;
            txtHNowAdd.Text = BillOld.omodel.HNowAdd;
            txtHHomeAdd.Text = BillOld.omodel.HHomeAdd;
            txtHIDCard.Text = BillOld.omodel.HIDCard;
            txtHPostalCode.Text = BillOld.omodel.HPostalCode;
            txtHLinkPhone.Text = BillOld.omodel.HLinkPhone;
            txtHOldCompany.Text = BillOld.omodel.HOldCompany;
            chkHInsuranceStatus.Checked = BillOld.omodel.HInsuranceStatus;
            dtpHInsuranceDate.Value = BillOld.omodel.HInsuranceDate;
            txtHInsuranceNo.Text = BillOld.omodel.HInsuranceNo;
            dtpHContractBDate.Value = BillOld.omodel.HContractBDate;
            txtHContractYear.Text = BillOld.omodel.HContractYear.ToString();
            dtpHContractEDate.Value = BillOld.omodel.HContractEDate;
            dtpHJobCardEDate.Value = BillOld.omodel.HJobCardEDate;
            txtHJobCardNo.Text = BillOld.omodel.HJobCardNo;
            dtpHCheckCardEDate.Value = BillOld.omodel.HCheckCardEDate;
            dtpHStayCardEDate.Value = BillOld.omodel.HStayCardEDate;
            dtpHHealthCardEDate.Value = BillOld.omodel.HHealthCardEDate;
            txtHArchivesNo.Text = BillOld.omodel.HArchivesNo;
            txtHRemark.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HRemark;
            txtHMaker.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HMaker;
            txtHMakeDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HMakeDate;
            txtHChecker.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HChecker;
            txtHCheckDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HCheckDate;
            txtHCloseMan.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HCloseMan;
            txtHCloseDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HCloseDate;
            txtHDeleteMan.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HDeleteMan;
            txtHDeleteDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HDeleteDate;
            txtHUpDater.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HUpDater;
            txtHUpDateDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HUpDateDate;
            // Runs last because it decides the button states from the checker, closer and voider
            // labels filled just above.
            Sub_OperStatus();
        }

        /// <summary>
        /// Builds BillNew from the controls and inserts it in add mode or updates it otherwise,
        /// then returns to view. It returns false when the right, the period, the number check or
        /// the database write fails.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsHR_EmpEngageRequestBillSub oSub = new Model.ClsHR_EmpEngageRequestBillSub();
            if (Pub_Class.ClsPub.Security_Log(OAM.HR_EmpEngageRequestBill.ModRightNameEdit, Pub_Class.ClsPub.Enum_EditRight.Edit_Info, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return false;
            }

            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            // Besides validating the bill date, this supplies iYear and iPeriod, which are stored
            // on the bill as HYear and HPeriod.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }

            BillNew = new DAL.ClsHR_EmpEngageRequestBill();
            // Moving focus raises Leave on the control being edited, so handlers such as
            // dtpHBirthday_Leave update the age before the values are read.
            lblCaption.Focus();
            if (Sub_AllowSave() == false)
            {
                return false;
            }
            // Editing modes carry over the loaded HInterID so ModifyBill updates that row. In add
            // mode the new model keeps its default id.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEditing)
            {
                ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HInterID = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID;
            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsTrustEditing)
            {
                ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HInterID = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID;
            }
            ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HYear = iYear;
            ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HPeriod = iPeriod;
            ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HBillNo = txtHBillNo.Text.Trim();
            ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HDate = dtpHDate.Value;

            // Text inputs go through isStrNull; age and contract years go through isLong and
            // expected pay through isDoule, so numeric text is converted before storing.
            BillNew.omodel.HName = Pub_Class.ClsPub.isStrNull(txtHName.Text);
            BillNew.omodel.HSex = Pub_Class.ClsPub.isStrNull(cmbHSex.Text);
            BillNew.omodel.HMarr = Pub_Class.ClsPub.isStrNull(cmbHMarr.Text);
            BillNew.omodel.HBirthday = dtpHBirthday.Value;
            BillNew.omodel.HAge = Pub_Class.ClsPub.isLong(txtHAge.Text);
            BillNew.omodel.HBlighty = Pub_Class.ClsPub.isStrNull(txtHBlighty.Text);
            BillNew.omodel.HNation = Pub_Class.ClsPub.isStrNull(txtHNation.Text);
            BillNew.omodel.HBlightyType = Pub_Class.ClsPub.isStrNull(cmbHBlightyType.Text);
            BillNew.omodel.HGovStatus = Pub_Class.ClsPub.isStrNull(cmbHGovStatus.Text);
            BillNew.omodel.HBloodType = Pub_Class.ClsPub.isStrNull(cmbHBloodType.Text);
            BillNew.omodel.HStature = Pub_Class.ClsPub.isStrNull(txtHStature.Text);
            BillNew.omodel.HAvoird = Pub_Class.ClsPub.isStrNull(txtHAvoird.Text);
            BillNew.omodel.HKnowLev = Pub_Class.ClsPub.isStrNull(cmbHKnowLev.Text);
            BillNew.omodel.HProTitleID = Pub_Class.ClsPub.isStrNull(cmbHProTitleID.Text);
            BillNew.omodel.HWantPay = Pub_Class.ClsPub.isDoule(txtHWantPay.Text);
            BillNew.omodel.HGradSchool = Pub_Class.ClsPub.isStrNull(txtHGradSchool.Text);
            BillNew.omodel.HGradDate = dtpHGradDate.Value;
            BillNew.omodel.HEngLev = Pub_Class.ClsPub.isStrNull(cmbHEngLev.Text);
            BillNew.omodel.HCompLev = Pub_Class.ClsPub.isStrNull(cmbHCompLev.Text);
            BillNew.omodel.HSpec = Pub_Class.ClsPub.isStrNull(txtHSpec.Text);
            BillNew.omodel.HEmail = Pub_Class.ClsPub.isStrNull(txtHEmail.Text);
            BillNew.omodel.HNowAdd = Pub_Class.ClsPub.isStrNull(txtHNowAdd.Text);
            BillNew.omodel.HHomeAdd = Pub_Class.ClsPub.isStrNull(txtHHomeAdd.Text);
            BillNew.omodel.HIDCard = Pub_Class.ClsPub.isStrNull(txtHIDCard.Text);
            BillNew.omodel.HPostalCode = Pub_Class.ClsPub.isStrNull(txtHPostalCode.Text);
            BillNew.omodel.HLinkPhone = Pub_Class.ClsPub.isStrNull(txtHLinkPhone.Text);
            BillNew.omodel.HOldCompany = Pub_Class.ClsPub.isStrNull(txtHOldCompany.Text);
            BillNew.omodel.HInsuranceStatus = this.chkHInsuranceStatus.Checked;
            BillNew.omodel.HInsuranceDate = dtpHInsuranceDate.Value;
            BillNew.omodel.HInsuranceNo = Pub_Class.ClsPub.isStrNull(txtHInsuranceNo.Text);
            BillNew.omodel.HContractBDate = dtpHContractBDate.Value;
            BillNew.omodel.HContractYear = Pub_Class.ClsPub.isLong(txtHContractYear.Text);
            BillNew.omodel.HContractEDate = dtpHContractEDate.Value;
            BillNew.omodel.HJobCardEDate = dtpHJobCardEDate.Value;
            BillNew.omodel.HJobCardNo = Pub_Class.ClsPub.isStrNull(txtHJobCardNo.Text);
            BillNew.omodel.HCheckCardEDate = dtpHCheckCardEDate.Value;
            BillNew.omodel.HStayCardEDate = dtpHStayCardEDate.Value;
            BillNew.omodel.HHealthCardEDate = dtpHHealthCardEDate.Value;
            BillNew.omodel.HArchivesNo = Pub_Class.ClsPub.isStrNull(txtHArchivesNo.Text);

            ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HRemark = Pub_Class.ClsPub.isStrNull(txtHRemark.Text);

            bool bOk;
            // The mode decides the write: only bsAdd inserts; every other mode updates by
            // HInterID.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
            {
                bOk = ((DBUtility.ClsXt_BaseBill)BillNew).AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bOk = ((DBUtility.ClsXt_BaseBill)BillNew).ModifyBill(((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (bOk)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes the id that BillNew's model holds after AddBill,
                // and Sub_ShowBill reloads it so the audit labels show the stored values.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsView;
                    ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID = ((DBUtility.ClsXt_BaseBillMain)BillNew.omodel).HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEditing)
                {
                    // After an edit the mode returns to view without a reload, so the form keeps
                    // the values just typed.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsView;
                 }
                // Called in both cases to relock the inputs and reset the buttons for view mode.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        
        /// <summary>
        /// Creates 16 columns. The shared first and last helpers set up and restore layout around
        /// the headers set here, and the designer keeps grdMain and grdSum hidden on this form.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 16;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";



            // The tag and entry-id columns carry internal values and are hidden from the user.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;

            // The remark and tag column indexes are passed as strings. The trailing note says the
            // helper adds one row.
            DBUtility.Xt_BaseBillFun.initGridLast(HRemarkCol.ToString(), HTagCol.ToString(), oSumGrid);//新加一行
        }

        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// Cell validation hook: it clears the helper's EditStatus and returns true for every cell.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;

            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int lGetUnitQty = 0;

            return true;
        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
        }

        private bool IsNullRow(int Row)
        {
            return true;
        }

        /// <summary>
        /// AllowEdit returning true cancels the edit, so a true result means the cell is blocked,
        /// for example when grdStatus is false in view mode.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Scrolling, column-width and row-header-width changes all re-sync the totals grid through
        /// oSumGrid; scrolling also redisplays the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// After an edit the sum grid is re-synced and the KeyDown handler is detached.
        /// DataGridView reuses its editing control, so without the detach each new edit would add
        /// another subscription.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// Runs only while editing. It re-syncs the totals and validates the row recorded in
        /// oSumGrid.OldCell, which is the row being left.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false) { return; }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Hooks KeyDown on text-box editors only; other editor types get no key routing. The
        /// handler is removed again in grdMain_CellEndEdit.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        /// <summary>
        /// Forwards the key code with the current row and column to Sub_GridKey.
        /// </summary>
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        
        /// <summary>
        /// The template dialog is keyed by ModName and ModCaption. The preview is shown only when
        /// the dialog ends with Enum_OK, using the chosen template path.
        /// </summary>
        private void yl_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oOpen = new BLL.Gy_OpenTmp();
            oOpen.sBillName = ModName;
            oOpen.sBillModel = ModCaption;
            oOpen.ShowDialog();
            if (oOpen.OKTag == Pub_Class.ClsPub.Enum_OKTag.Enum_OK)
            {
                Sub_SetReport(oOpen.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills the report's 单据号 and 日期 fields from the on-screen bill number and date, so the
        /// template has to define fields with exactly these names.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        /// <summary>
        /// Opens the same template dialog as preview and print, but does nothing with its result.
        /// </summary>
        private void set_Click(object sender, System.EventArgs e)
        {
            
            BLL.Gy_OpenTmp oOpen = new BLL.Gy_OpenTmp();
            oOpen.sBillName = ModName;
            oOpen.sBillModel = ModCaption;
            oOpen.ShowDialog();
        }

        /// <summary>
        /// Same flow as preview, but it prints the chosen template instead of showing it.
        /// </summary>
        private void dy_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oOpen = new BLL.Gy_OpenTmp();
            oOpen.sBillName = ModName;
            oOpen.sBillModel = ModCaption;
            oOpen.ShowDialog();
            if (oOpen.OKTag == Pub_Class.ClsPub.Enum_OKTag.Enum_OK)
            {
                Sub_SetReport(oOpen.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Creates a new report object for each preview or print, loads the chosen template file
        /// and attaches the record events before the report is run.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }

        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {
        }

        /// <summary>
        /// Recomputes the age text when focus leaves the birthday picker. The age is the bill
        /// date's year minus the birth year, so with a bill date in year Y and a birthday in year
        /// Y-30 it gives 30 whether or not the birthday has passed yet.
        /// </summary>
        private void dtpHBirthday_Leave(object sender, System.EventArgs e)
        {
            txtHAge.Text = Pub_Class.ClsPub.isStrNull(Pub_Class.ClsPub.isDoule(dtpHDate.Value.Year.ToString()) - Pub_Class.ClsPub.isDoule(dtpHBirthday.Value.Year.ToString()));
        }

        /// <summary>
        /// Standard form disposal: the designer component container is released only when disposing
        /// is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HR_EmpEngageRequestBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.gb = new System.Windows.Forms.ToolStripButton();
            this.hf = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.zf = new System.Windows.Forms.ToolStripButton();
            this.zc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fz = new System.Windows.Forms.ToolStripButton();
            this.lr = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.dtpHHealthCardEDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHStayCardEDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHCheckCardEDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHJobCardEDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHContractEDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHContractBDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHInsuranceDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHGradDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHBirthday = new System.Windows.Forms.DateTimePicker();
            this.cmbHCompLev = new System.Windows.Forms.ComboBox();
            this.cmbHEngLev = new System.Windows.Forms.ComboBox();
            this.cmbHProTitleID = new System.Windows.Forms.ComboBox();
            this.cmbHKnowLev = new System.Windows.Forms.ComboBox();
            this.cmbHBloodType = new System.Windows.Forms.ComboBox();
            this.cmbHGovStatus = new System.Windows.Forms.ComboBox();
            this.cmbHBlightyType = new System.Windows.Forms.ComboBox();
            this.cmbHMarr = new System.Windows.Forms.ComboBox();
            this.cmbHSex = new System.Windows.Forms.ComboBox();
            this.chkHInsuranceStatus = new System.Windows.Forms.CheckBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtHArchivesNo = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.txtHOldCompany = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.txtHWantPay = new System.Windows.Forms.TextBox();
            this.txtHHomeAdd = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtHSpec = new System.Windows.Forms.TextBox();
            this.txtHLinkPhone = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.txtHAvoird = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtHBlighty = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.txtHPostalCode = new System.Windows.Forms.TextBox();
            this.txtHJobCardNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtHInsuranceNo = new System.Windows.Forms.TextBox();
            this.txtHContractYear = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtHNowAdd = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.txtHStature = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtHAge = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.txtHIDCard = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHEmail = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHGradSchool = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHNation = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator1,
            this.gb,
            this.hf,
            this.toolStripSeparator7,
            this.zf,
            this.zc,
            this.toolStripSeparator6,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
            this.lr,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Visible = false;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Visible = false;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator4.Visible = false;
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // gb
            // 
            this.gb.AutoSize = false;
            this.gb.Image = ((System.Drawing.Image)(resources.GetObject("gb.Image")));
            this.gb.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gb.ImageTransparentColor = System.Drawing.Color.White;
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(35, 47);
            this.gb.Text = "关闭";
            this.gb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.gb.Click += new System.EventHandler(this.gb_Click);
            // 
            // hf
            // 
            this.hf.AutoSize = false;
            this.hf.Image = ((System.Drawing.Image)(resources.GetObject("hf.Image")));
            this.hf.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.hf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.hf.ImageTransparentColor = System.Drawing.Color.White;
            this.hf.Name = "hf";
            this.hf.Size = new System.Drawing.Size(35, 47);
            this.hf.Text = "恢复";
            this.hf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.hf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.hf.Click += new System.EventHandler(this.hf_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // zf
            // 
            this.zf.AutoSize = false;
            this.zf.Image = ((System.Drawing.Image)(resources.GetObject("zf.Image")));
            this.zf.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zf.Name = "zf";
            this.zf.Size = new System.Drawing.Size(35, 47);
            this.zf.Text = "作废";
            this.zf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zf.Click += new System.EventHandler(this.zf_Click);
            // 
            // zc
            // 
            this.zc.AutoSize = false;
            this.zc.Image = ((System.Drawing.Image)(resources.GetObject("zc.Image")));
            this.zc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zc.Name = "zc";
            this.zc.Size = new System.Drawing.Size(35, 47);
            this.zc.Text = "正常";
            this.zc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zc.Click += new System.EventHandler(this.zc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((System.Drawing.Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = System.Drawing.Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new System.Drawing.Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fz.Click += new System.EventHandler(this.fz_Click);
            // 
            // lr
            // 
            this.lr.AutoSize = false;
            this.lr.Image = ((System.Drawing.Image)(resources.GetObject("lr.Image")));
            this.lr.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lr.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lr.Name = "lr";
            this.lr.Size = new System.Drawing.Size(35, 47);
            this.lr.Text = "录入";
            this.lr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.lr.Click += new System.EventHandler(this.lr_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(57, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(57, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(89, 19);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(33, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(92, 30);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(190, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 614);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.dtpHHealthCardEDate);
            this.gbUp.Controls.Add(this.dtpHStayCardEDate);
            this.gbUp.Controls.Add(this.dtpHCheckCardEDate);
            this.gbUp.Controls.Add(this.dtpHJobCardEDate);
            this.gbUp.Controls.Add(this.dtpHContractEDate);
            this.gbUp.Controls.Add(this.dtpHContractBDate);
            this.gbUp.Controls.Add(this.dtpHInsuranceDate);
            this.gbUp.Controls.Add(this.dtpHGradDate);
            this.gbUp.Controls.Add(this.dtpHBirthday);
            this.gbUp.Controls.Add(this.cmbHCompLev);
            this.gbUp.Controls.Add(this.cmbHEngLev);
            this.gbUp.Controls.Add(this.cmbHProTitleID);
            this.gbUp.Controls.Add(this.cmbHKnowLev);
            this.gbUp.Controls.Add(this.cmbHBloodType);
            this.gbUp.Controls.Add(this.cmbHGovStatus);
            this.gbUp.Controls.Add(this.cmbHBlightyType);
            this.gbUp.Controls.Add(this.cmbHMarr);
            this.gbUp.Controls.Add(this.cmbHSex);
            this.gbUp.Controls.Add(this.chkHInsuranceStatus);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label52);
            this.gbUp.Controls.Add(this.txtHArchivesNo);
            this.gbUp.Controls.Add(this.label49);
            this.gbUp.Controls.Add(this.label50);
            this.gbUp.Controls.Add(this.label51);
            this.gbUp.Controls.Add(this.txtHOldCompany);
            this.gbUp.Controls.Add(this.label37);
            this.gbUp.Controls.Add(this.label38);
            this.gbUp.Controls.Add(this.label39);
            this.gbUp.Controls.Add(this.txtHWantPay);
            this.gbUp.Controls.Add(this.txtHHomeAdd);
            this.gbUp.Controls.Add(this.label41);
            this.gbUp.Controls.Add(this.label42);
            this.gbUp.Controls.Add(this.txtHSpec);
            this.gbUp.Controls.Add(this.txtHLinkPhone);
            this.gbUp.Controls.Add(this.label43);
            this.gbUp.Controls.Add(this.label44);
            this.gbUp.Controls.Add(this.txtHAvoird);
            this.gbUp.Controls.Add(this.label45);
            this.gbUp.Controls.Add(this.label46);
            this.gbUp.Controls.Add(this.txtHBlighty);
            this.gbUp.Controls.Add(this.label47);
            this.gbUp.Controls.Add(this.label48);
            this.gbUp.Controls.Add(this.txtHPostalCode);
            this.gbUp.Controls.Add(this.txtHJobCardNo);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.label24);
            this.gbUp.Controls.Add(this.txtHInsuranceNo);
            this.gbUp.Controls.Add(this.txtHContractYear);
            this.gbUp.Controls.Add(this.label26);
            this.gbUp.Controls.Add(this.label28);
            this.gbUp.Controls.Add(this.txtHNowAdd);
            this.gbUp.Controls.Add(this.label29);
            this.gbUp.Controls.Add(this.label30);
            this.gbUp.Controls.Add(this.label31);
            this.gbUp.Controls.Add(this.label32);
            this.gbUp.Controls.Add(this.txtHStature);
            this.gbUp.Controls.Add(this.label33);
            this.gbUp.Controls.Add(this.label34);
            this.gbUp.Controls.Add(this.txtHAge);
            this.gbUp.Controls.Add(this.label35);
            this.gbUp.Controls.Add(this.label36);
            this.gbUp.Controls.Add(this.txtHIDCard);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHEmail);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHGradSchool);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHName);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHNation);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 569);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // dtpHHealthCardEDate
            // 
            this.dtpHHealthCardEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHHealthCardEDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHHealthCardEDate.Location = new System.Drawing.Point(379, 403);
            this.dtpHHealthCardEDate.Name = "dtpHHealthCardEDate";
            this.dtpHHealthCardEDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHHealthCardEDate.TabIndex = 208;
            // 
            // dtpHStayCardEDate
            // 
            this.dtpHStayCardEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHStayCardEDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHStayCardEDate.Location = new System.Drawing.Point(92, 403);
            this.dtpHStayCardEDate.Name = "dtpHStayCardEDate";
            this.dtpHStayCardEDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHStayCardEDate.TabIndex = 207;
            // 
            // dtpHCheckCardEDate
            // 
            this.dtpHCheckCardEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHCheckCardEDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHCheckCardEDate.Location = new System.Drawing.Point(671, 374);
            this.dtpHCheckCardEDate.Name = "dtpHCheckCardEDate";
            this.dtpHCheckCardEDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHCheckCardEDate.TabIndex = 206;
            // 
            // dtpHJobCardEDate
            // 
            this.dtpHJobCardEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHJobCardEDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHJobCardEDate.Location = new System.Drawing.Point(92, 374);
            this.dtpHJobCardEDate.Name = "dtpHJobCardEDate";
            this.dtpHJobCardEDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHJobCardEDate.TabIndex = 205;
            // 
            // dtpHContractEDate
            // 
            this.dtpHContractEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHContractEDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHContractEDate.Location = new System.Drawing.Point(671, 345);
            this.dtpHContractEDate.Name = "dtpHContractEDate";
            this.dtpHContractEDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHContractEDate.TabIndex = 204;
            // 
            // dtpHContractBDate
            // 
            this.dtpHContractBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHContractBDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHContractBDate.Location = new System.Drawing.Point(92, 345);
            this.dtpHContractBDate.Name = "dtpHContractBDate";
            this.dtpHContractBDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHContractBDate.TabIndex = 203;
            // 
            // dtpHInsuranceDate
            // 
            this.dtpHInsuranceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHInsuranceDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHInsuranceDate.Location = new System.Drawing.Point(379, 316);
            this.dtpHInsuranceDate.Name = "dtpHInsuranceDate";
            this.dtpHInsuranceDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHInsuranceDate.TabIndex = 202;
            // 
            // dtpHGradDate
            // 
            this.dtpHGradDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHGradDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHGradDate.Location = new System.Drawing.Point(379, 201);
            this.dtpHGradDate.Name = "dtpHGradDate";
            this.dtpHGradDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHGradDate.TabIndex = 201;
            // 
            // dtpHBirthday
            // 
            this.dtpHBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBirthday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHBirthday.Location = new System.Drawing.Point(92, 87);
            this.dtpHBirthday.Name = "dtpHBirthday";
            this.dtpHBirthday.Size = new System.Drawing.Size(190, 21);
            this.dtpHBirthday.TabIndex = 200;
            this.dtpHBirthday.Leave += new System.EventHandler(this.dtpHBirthday_Leave);
            // 
            // cmbHCompLev
            // 
            this.cmbHCompLev.FormattingEnabled = true;
            this.cmbHCompLev.Items.AddRange(new object[] {
            "",
            "一般",
            "熟悉",
            "精通"});
            this.cmbHCompLev.Location = new System.Drawing.Point(379, 230);
            this.cmbHCompLev.Name = "cmbHCompLev";
            this.cmbHCompLev.Size = new System.Drawing.Size(190, 20);
            this.cmbHCompLev.TabIndex = 199;
            // 
            // cmbHEngLev
            // 
            this.cmbHEngLev.FormattingEnabled = true;
            this.cmbHEngLev.Items.AddRange(new object[] {
            "",
            "一般",
            "熟悉",
            "精通"});
            this.cmbHEngLev.Location = new System.Drawing.Point(92, 230);
            this.cmbHEngLev.Name = "cmbHEngLev";
            this.cmbHEngLev.Size = new System.Drawing.Size(190, 20);
            this.cmbHEngLev.TabIndex = 198;
            // 
            // cmbHProTitleID
            // 
            this.cmbHProTitleID.FormattingEnabled = true;
            this.cmbHProTitleID.Items.AddRange(new object[] {
            "初级",
            "中级",
            "高级",
            "其他"});
            this.cmbHProTitleID.Location = new System.Drawing.Point(379, 173);
            this.cmbHProTitleID.Name = "cmbHProTitleID";
            this.cmbHProTitleID.Size = new System.Drawing.Size(190, 20);
            this.cmbHProTitleID.TabIndex = 197;
            // 
            // cmbHKnowLev
            // 
            this.cmbHKnowLev.FormattingEnabled = true;
            this.cmbHKnowLev.Items.AddRange(new object[] {
            "小学",
            "初中",
            "高中",
            "大专",
            "本科",
            "硕士",
            "博士",
            "其他"});
            this.cmbHKnowLev.Location = new System.Drawing.Point(92, 173);
            this.cmbHKnowLev.Name = "cmbHKnowLev";
            this.cmbHKnowLev.Size = new System.Drawing.Size(190, 20);
            this.cmbHKnowLev.TabIndex = 196;
            // 
            // cmbHBloodType
            // 
            this.cmbHBloodType.FormattingEnabled = true;
            this.cmbHBloodType.Items.AddRange(new object[] {
            "A",
            "B",
            "O",
            "AB",
            "其他"});
            this.cmbHBloodType.Location = new System.Drawing.Point(92, 144);
            this.cmbHBloodType.Name = "cmbHBloodType";
            this.cmbHBloodType.Size = new System.Drawing.Size(190, 20);
            this.cmbHBloodType.TabIndex = 195;
            // 
            // cmbHGovStatus
            // 
            this.cmbHGovStatus.FormattingEnabled = true;
            this.cmbHGovStatus.Items.AddRange(new object[] {
            "群众",
            "团员",
            "党员",
            "无党派人士",
            "其他党派"});
            this.cmbHGovStatus.Location = new System.Drawing.Point(671, 116);
            this.cmbHGovStatus.Name = "cmbHGovStatus";
            this.cmbHGovStatus.Size = new System.Drawing.Size(190, 20);
            this.cmbHGovStatus.TabIndex = 194;
            // 
            // cmbHBlightyType
            // 
            this.cmbHBlightyType.FormattingEnabled = true;
            this.cmbHBlightyType.Items.AddRange(new object[] {
            "本地",
            "外地"});
            this.cmbHBlightyType.Location = new System.Drawing.Point(379, 116);
            this.cmbHBlightyType.Name = "cmbHBlightyType";
            this.cmbHBlightyType.Size = new System.Drawing.Size(190, 20);
            this.cmbHBlightyType.TabIndex = 193;
            // 
            // cmbHMarr
            // 
            this.cmbHMarr.FormattingEnabled = true;
            this.cmbHMarr.Items.AddRange(new object[] {
            "未婚",
            "已婚",
            "离异"});
            this.cmbHMarr.Location = new System.Drawing.Point(671, 59);
            this.cmbHMarr.Name = "cmbHMarr";
            this.cmbHMarr.Size = new System.Drawing.Size(190, 20);
            this.cmbHMarr.TabIndex = 192;
            // 
            // cmbHSex
            // 
            this.cmbHSex.FormattingEnabled = true;
            this.cmbHSex.Items.AddRange(new object[] {
            "男",
            "女"});
            this.cmbHSex.Location = new System.Drawing.Point(379, 59);
            this.cmbHSex.Name = "cmbHSex";
            this.cmbHSex.Size = new System.Drawing.Size(190, 20);
            this.cmbHSex.TabIndex = 191;
            // 
            // chkHInsuranceStatus
            // 
            this.chkHInsuranceStatus.AutoSize = true;
            this.chkHInsuranceStatus.Location = new System.Drawing.Point(92, 318);
            this.chkHInsuranceStatus.Name = "chkHInsuranceStatus";
            this.chkHInsuranceStatus.Size = new System.Drawing.Size(72, 16);
            this.chkHInsuranceStatus.TabIndex = 190;
            this.chkHInsuranceStatus.Text = "参    保";
            this.chkHInsuranceStatus.UseVisualStyleBackColor = true;
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(92, 432);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(769, 21);
            this.txtHRemark.TabIndex = 189;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Location = new System.Drawing.Point(33, 436);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(53, 12);
            this.label52.TabIndex = 188;
            this.label52.Text = "备    注";
            // 
            // txtHArchivesNo
            // 
            this.txtHArchivesNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHArchivesNo.Location = new System.Drawing.Point(671, 403);
            this.txtHArchivesNo.Name = "txtHArchivesNo";
            this.txtHArchivesNo.Size = new System.Drawing.Size(190, 21);
            this.txtHArchivesNo.TabIndex = 186;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(611, 407);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(53, 12);
            this.label49.TabIndex = 185;
            this.label49.Text = "档案编号";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.Location = new System.Drawing.Point(294, 407);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(77, 12);
            this.label50.TabIndex = 183;
            this.label50.Text = "健康证到期日";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Location = new System.Drawing.Point(9, 407);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(77, 12);
            this.label51.TabIndex = 181;
            this.label51.Text = "暂住证到期日";
            // 
            // txtHOldCompany
            // 
            this.txtHOldCompany.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHOldCompany.Location = new System.Drawing.Point(671, 287);
            this.txtHOldCompany.Name = "txtHOldCompany";
            this.txtHOldCompany.Size = new System.Drawing.Size(190, 21);
            this.txtHOldCompany.TabIndex = 180;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(587, 378);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(77, 12);
            this.label37.TabIndex = 178;
            this.label37.Text = "审检证到期日";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.ForeColor = System.Drawing.Color.Black;
            this.label38.Location = new System.Drawing.Point(611, 291);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(53, 12);
            this.label38.TabIndex = 177;
            this.label38.Text = "原 公 司";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.Color.Black;
            this.label39.Location = new System.Drawing.Point(587, 349);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(77, 12);
            this.label39.TabIndex = 174;
            this.label39.Text = "合同到期日期";
            // 
            // txtHWantPay
            // 
            this.txtHWantPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHWantPay.Location = new System.Drawing.Point(671, 173);
            this.txtHWantPay.Name = "txtHWantPay";
            this.txtHWantPay.Size = new System.Drawing.Size(190, 21);
            this.txtHWantPay.TabIndex = 172;
            // 
            // txtHHomeAdd
            // 
            this.txtHHomeAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHHomeAdd.Location = new System.Drawing.Point(671, 258);
            this.txtHHomeAdd.Name = "txtHHomeAdd";
            this.txtHHomeAdd.Size = new System.Drawing.Size(190, 21);
            this.txtHHomeAdd.TabIndex = 171;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.Location = new System.Drawing.Point(611, 262);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(53, 12);
            this.label41.TabIndex = 170;
            this.label41.Text = "家庭地址";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.ForeColor = System.Drawing.Color.Black;
            this.label42.Location = new System.Drawing.Point(611, 177);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(53, 12);
            this.label42.TabIndex = 169;
            this.label42.Text = "期望薪水";
            // 
            // txtHSpec
            // 
            this.txtHSpec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSpec.Location = new System.Drawing.Point(671, 201);
            this.txtHSpec.Name = "txtHSpec";
            this.txtHSpec.Size = new System.Drawing.Size(190, 21);
            this.txtHSpec.TabIndex = 168;
            // 
            // txtHLinkPhone
            // 
            this.txtHLinkPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHLinkPhone.Location = new System.Drawing.Point(671, 230);
            this.txtHLinkPhone.Name = "txtHLinkPhone";
            this.txtHLinkPhone.Size = new System.Drawing.Size(190, 21);
            this.txtHLinkPhone.TabIndex = 167;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.Location = new System.Drawing.Point(611, 234);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(53, 12);
            this.label43.TabIndex = 166;
            this.label43.Text = "联系电话";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.label44.Location = new System.Drawing.Point(611, 205);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(53, 12);
            this.label44.TabIndex = 165;
            this.label44.Text = "专    业";
            // 
            // txtHAvoird
            // 
            this.txtHAvoird.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAvoird.Location = new System.Drawing.Point(671, 144);
            this.txtHAvoird.Name = "txtHAvoird";
            this.txtHAvoird.Size = new System.Drawing.Size(190, 21);
            this.txtHAvoird.TabIndex = 163;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(611, 148);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(53, 12);
            this.label45.TabIndex = 162;
            this.label45.Text = "体    重";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.ForeColor = System.Drawing.Color.Black;
            this.label46.Location = new System.Drawing.Point(611, 63);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(53, 12);
            this.label46.TabIndex = 161;
            this.label46.Text = "婚姻状况";
            // 
            // txtHBlighty
            // 
            this.txtHBlighty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBlighty.Location = new System.Drawing.Point(671, 87);
            this.txtHBlighty.Name = "txtHBlighty";
            this.txtHBlighty.Size = new System.Drawing.Size(190, 21);
            this.txtHBlighty.TabIndex = 160;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(611, 120);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(53, 12);
            this.label47.TabIndex = 158;
            this.label47.Text = "政治面貌";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.ForeColor = System.Drawing.Color.Black;
            this.label48.Location = new System.Drawing.Point(611, 91);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(53, 12);
            this.label48.TabIndex = 157;
            this.label48.Text = "籍    贯";
            // 
            // txtHPostalCode
            // 
            this.txtHPostalCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHPostalCode.Location = new System.Drawing.Point(379, 287);
            this.txtHPostalCode.Name = "txtHPostalCode";
            this.txtHPostalCode.Size = new System.Drawing.Size(190, 21);
            this.txtHPostalCode.TabIndex = 156;
            // 
            // txtHJobCardNo
            // 
            this.txtHJobCardNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHJobCardNo.Location = new System.Drawing.Point(379, 374);
            this.txtHJobCardNo.Name = "txtHJobCardNo";
            this.txtHJobCardNo.Size = new System.Drawing.Size(190, 21);
            this.txtHJobCardNo.TabIndex = 155;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(306, 378);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 12);
            this.label22.TabIndex = 154;
            this.label22.Text = "就业证编号";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(318, 291);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 153;
            this.label24.Text = "邮政编码";
            // 
            // txtHInsuranceNo
            // 
            this.txtHInsuranceNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInsuranceNo.Location = new System.Drawing.Point(671, 316);
            this.txtHInsuranceNo.Name = "txtHInsuranceNo";
            this.txtHInsuranceNo.Size = new System.Drawing.Size(190, 21);
            this.txtHInsuranceNo.TabIndex = 152;
            // 
            // txtHContractYear
            // 
            this.txtHContractYear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHContractYear.Location = new System.Drawing.Point(379, 345);
            this.txtHContractYear.Name = "txtHContractYear";
            this.txtHContractYear.Size = new System.Drawing.Size(190, 21);
            this.txtHContractYear.TabIndex = 151;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(318, 349);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 150;
            this.label26.Text = "合同期限";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(599, 320);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 149;
            this.label28.Text = "保险证编号";
            // 
            // txtHNowAdd
            // 
            this.txtHNowAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHNowAdd.Location = new System.Drawing.Point(379, 258);
            this.txtHNowAdd.Name = "txtHNowAdd";
            this.txtHNowAdd.Size = new System.Drawing.Size(190, 21);
            this.txtHNowAdd.TabIndex = 147;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(318, 262);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 12);
            this.label29.TabIndex = 146;
            this.label29.Text = "现 住 地";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(318, 177);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 12);
            this.label30.TabIndex = 145;
            this.label30.Text = "职    称";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(306, 234);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(65, 12);
            this.label31.TabIndex = 142;
            this.label31.Text = "计算机水平";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(318, 205);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 12);
            this.label32.TabIndex = 141;
            this.label32.Text = "毕业时间";
            // 
            // txtHStature
            // 
            this.txtHStature.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHStature.Location = new System.Drawing.Point(379, 144);
            this.txtHStature.Name = "txtHStature";
            this.txtHStature.Size = new System.Drawing.Size(190, 21);
            this.txtHStature.TabIndex = 139;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(318, 148);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(53, 12);
            this.label33.TabIndex = 138;
            this.label33.Text = "身    高";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(318, 63);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 12);
            this.label34.TabIndex = 137;
            this.label34.Text = "性    别";
            // 
            // txtHAge
            // 
            this.txtHAge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAge.Location = new System.Drawing.Point(379, 87);
            this.txtHAge.Name = "txtHAge";
            this.txtHAge.Size = new System.Drawing.Size(190, 21);
            this.txtHAge.TabIndex = 136;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(318, 120);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(53, 12);
            this.label35.TabIndex = 134;
            this.label35.Text = "户籍类别";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(318, 91);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(53, 12);
            this.label36.TabIndex = 133;
            this.label36.Text = "年    龄";
            // 
            // txtHIDCard
            // 
            this.txtHIDCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHIDCard.Location = new System.Drawing.Point(92, 287);
            this.txtHIDCard.Name = "txtHIDCard";
            this.txtHIDCard.Size = new System.Drawing.Size(190, 21);
            this.txtHIDCard.TabIndex = 132;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(9, 378);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 130;
            this.label7.Text = "就业证到期日";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(33, 291);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 129;
            this.label12.Text = "身 份 证";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(9, 349);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 126;
            this.label14.Text = "合同开始日期";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(318, 320);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 125;
            this.label18.Text = "参保日期";
            // 
            // txtHEmail
            // 
            this.txtHEmail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmail.Location = new System.Drawing.Point(92, 258);
            this.txtHEmail.Name = "txtHEmail";
            this.txtHEmail.Size = new System.Drawing.Size(190, 21);
            this.txtHEmail.TabIndex = 123;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(33, 262);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 122;
            this.label3.Text = "电子邮箱";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(33, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 121;
            this.label4.Text = "学    历";
            // 
            // txtHGradSchool
            // 
            this.txtHGradSchool.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGradSchool.Location = new System.Drawing.Point(92, 201);
            this.txtHGradSchool.Name = "txtHGradSchool";
            this.txtHGradSchool.Size = new System.Drawing.Size(190, 21);
            this.txtHGradSchool.TabIndex = 120;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(33, 234);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 118;
            this.label5.Text = "外语水平";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(33, 205);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 117;
            this.label6.Text = "毕业学校";
            // 
            // txtHName
            // 
            this.txtHName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHName.Location = new System.Drawing.Point(92, 59);
            this.txtHName.Name = "txtHName";
            this.txtHName.Size = new System.Drawing.Size(190, 21);
            this.txtHName.TabIndex = 116;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(33, 148);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 114;
            this.label16.Text = "血    型";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(33, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "姓    名";
            // 
            // txtHNation
            // 
            this.txtHNation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHNation.Location = new System.Drawing.Point(92, 116);
            this.txtHNation.Name = "txtHNation";
            this.txtHNation.Size = new System.Drawing.Size(190, 21);
            this.txtHNation.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(33, 120);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "民    族";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(33, 91);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "出生年月";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(379, 30);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(190, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(318, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 656);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(758, 48);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(699, 51);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(758, 13);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(699, 13);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(595, 48);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(536, 48);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(595, 13);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(536, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(430, 48);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(371, 51);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(429, 14);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(371, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(267, 48);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(208, 51);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(267, 14);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(208, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(104, 48);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(45, 51);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(104, 14);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(45, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 699);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 699);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 664);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 0);
            this.grdMain.TabIndex = 44;
            this.grdMain.Visible = false;
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 637);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
            this.grdSum.TabIndex = 45;
            this.grdSum.Visible = false;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // HR_EmpEngageRequestBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 749);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "HR_EmpEngageRequestBill";
            this.Text = "求职申请编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HR_EmpEngageRequestBill_FormClosing);
            this.Load += new System.EventHandler(this.HR_EmpEngageRequestBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HR_EmpEngageRequestBill_Paint);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
