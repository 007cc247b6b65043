/*
 * Runs an edit window for a single-person payroll settlement bill, whose one detail line is built
 * from the header fields. BillStatus (Exist, New or Edit) is the shared mode: each action sets it
 * and then calls Sub_OperStatus, which enables the toolbar buttons and the header group to match.
 * BillOld is the bill on screen and is re-read from the database by Sub_ShowBill; BillNew is
 * rebuilt on every save. Lookup boxes keep the chosen record's ID in Tag and reset it to "0" when
 * blanked, and validation, pricing and saving all read those Tags. A one-shot timer after Load
 * shows BillOld or starts a new bill.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using BLL;
using DBUtility;

namespace PayM
{
    /// <summary>
    /// <para>Module Name:工资结算单（单人）</para>
    /// </summary>
    public partial class Pay_SingleBalBill_Enter : System.Windows.Forms.Form
    {
        // 固定的列号标识
        public const short HTagCol = 0;
        /// <summary>
        /// The grdMain column positions are fixed. Column 0 holds the row mark that Sub_ShowBill
        /// and Sub_LoadEmployee set to "*". Column 1 is the sequence column, matching
        /// oSumGrid.NoCol = 1 set at load. Columns 2 to 4 hold the employee ID, number and name.
        /// grdMain_CellBeginEdit and Sub_GridKey use the literals 3 and 4 rather than these
        /// constants, so renumbering a column means changing those places as well.
        /// </summary>
        public const short HSnoCol = 1;
        // 职员内码
        public const short HEmpIDCol = 2;
        // 职员代码
        public const short HEmpNumberCol = 3;
        // 职员名称
        public const short HEmpNameCol = 4;
        /// <summary>
        /// Set to true after each successful save, delete, check, uncheck, close, reopen, void or
        /// restore, and also when a delete fails. Nothing in this class sets it back to false. It
        /// is public, so whoever opens the form can read it.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Passed as the module key to ClsPub_BLL.GetBillSource at load, and as sBillName to the
        /// print-template picker in yl_Click, dy_Click and set_Click.
        /// </summary>
        public const string ModName = "2205";
        public const string ModCaption = "工资结算单（单人）";
        /// <summary>
        /// These are right names for ClsPub.Security_Log. Only three of them are used here. Check
        /// guards both check and uncheck, Close guards close and reopen, and Delete guards void and
        /// restore. Edit and delete of the bill itself go through Xt_BaseBillFun rules, not
        /// Security_Log.
        /// </summary>
        public const string ModRightName = "Pay_SingleBalBill_Enter";
        public const string ModRightNameEdit = "Pay_SingleBalBill_Enter_Edit";
        public const string ModRightNameCheck = "Pay_SingleBalBill_Enter_Check";
        public const string ModRightNameClose = "Pay_SingleBalBill_Enter_Close";
        public const string ModRightNameDelete = "Pay_SingleBalBill_Enter_Delete";
        public const string ModRightNameMoney = "Pay_SingleBalBill_Enter_Money";
        public const string ModRightNameQty = "Pay_SingleBalBill_Enter_Qty";
        /// <summary>
        /// Read by Sub_OperStatus to choose the button layout, by Sub_SaveBill to choose AddBill
        /// (New) or ModifyBill (any other status), and by timer1_Tick to choose between showing
        /// BillOld and starting a new bill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// The list view that Display queries. Its rows are filtered by the source bill's main ID
        /// held in textBox2.Tag.
        /// </summary>
        private const string ViewName = "h_v_Pay_SingleBalBillList";
        // Type of the source bill in textBox2 (85 = 生产任务单), set by the pick and by Sub_ShowBill.
        private string sSourceBillType = "85";
        /// <summary>
        /// BillNew is rebuilt at the start of each Sub_SaveBill and filled only from the screen.
        /// BillOld carries the HInterID of the bill on screen, which edit, delete, check, close,
        /// void and the navigation methods all act on.
        /// </summary>
        public DAL.ClsPay_SingleBalBill BillNew = new DAL.ClsPay_SingleBalBill();
        public DAL.ClsPay_SingleBalBill BillOld = new DAL.ClsPay_SingleBalBill();
        /// <summary>
        /// Bound to grdMain and grdSum in the Load handler. AddRow, DelRow, SetSumGrid and the
        /// Changelock flag in FillSelectData all go through it.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// True only in New and Edit mode, as set by Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave return at once while it is false.
        /// </summary>
        public bool grdStatus;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton xz;
        private ToolStripButton xg;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton bc;
        private ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHBillNo;
        private Panel P1;
        private Panel panel2;
        private System.Windows.Forms.Label txtHMaker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtHUpDateDate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label txtHUpDater;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtHCloseDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label txtHCloseMan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label txtHCheckDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label txtHChecker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label txtHMakeDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label txtHDeleteDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtHDeleteMan;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        private GroupBox gbUp;
        private ToolStripButton fq;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton sz;
        private ToolStripButton syz;
        private ToolStripButton xyz;
        private ToolStripButton mz;
        private ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label label10;
        private ToolStripButton fz;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tc;
        private TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        private PictureBox pic1;
        private System.Windows.Forms.Label label5;
        private TextBox txtHGroupID;
        /// <summary>
        /// Remembers the grid's text editor hooked in grdMain_EditingControlShowing, so that
        /// grdMain_CellEndEdit can remove the same KeyDown handler later.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        private System.Windows.Forms.Button cmdHGroupID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.DataGridView grdPrint;
        /// <summary>
        /// Replaced with a new report object by Sub_SetReport on every preview or print.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private ToolStripButton set;
        private ToolStripButton dy;
        private TextBox txtHExplanation;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button cmdHEmpID;
        private System.Windows.Forms.Label label1;
        private TextBox txtHEmpID;
        private TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        private TextBox txtHInnerBillNo;
        /// <summary>
        /// One dialog instance is kept for the form's lifetime and shown again by each 拆分 click, so
        /// its fields keep their last values between uses.
        /// </summary>
        public Pay_SingleBalBillDlg oDlg = new Pay_SingleBalBillDlg();
        private TextBox txtHQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdSourceBillNo;
        private TextBox textBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbSourceBillType;
        private System.Windows.Forms.Label label4;
        private ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private ToolStripButton cx;
        private TextBox txtHMaterID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdHMaterID;
        private TextBox txtHProcID;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button cmdHProcID;
        private TextBox txtHSubEmpID;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button cmdHSubEmpID;

        /// <summary>
        /// Only builds the controls. Loading data waits for the Load handler and the first timer
        /// tick, so a caller can set BillStatus and BillOld.omodel.HInterID after construction.
        /// </summary>
        public Pay_SingleBalBill_Enter()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Empties every input inside gbUp through Xt_BaseBillFun, stamps the current user as maker
        /// and blanks the other audit labels. It then rebuilds the grid layout through initGrid.
        /// Sub_ShowBill calls this before filling the form, so any header box it does not set
        /// afterwards stays empty.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            this.initGrid();
        }

        /// <summary>
        /// Re-reads BillOld by its ID first, so the guards test the stored bill rather than the
        /// screen. The guards run in order: load failure, already checked, status above 1, then the
        /// shared Fun_AllowEditBill rule. Only when all pass does it switch to Edit mode, stamp the
        /// updater and lock the bill number. The screen is not redisplayed here, so the header
        /// keeps what was shown before.
        /// </summary>
        private void Sub_EditBill()
        {
            string sErrInfo = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
            }
            else if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
            }
            else if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
            }
            else
            {
                this.BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
                this.Sub_OperStatus();
                this.txtHUpDater.Text = ClsPub.CurUserName;
                this.txtHBillNo.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same guard chain as Sub_EditBill and adds a confirmation. Deleting acts on
        /// BillOld's HInterID after the fresh read, not on what the header boxes show.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sErrInfo = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
            }
            else if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
            }
            else if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许删除", "提示");
            }
            else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                     DialogResult.OK)
            {
                if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    // BillChange is set whether the delete fails or succeeds.
                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // A fresh BillOld lets the code tell whether navigation found anything by
                    // testing HInterID against 0 afterwards. Sub_Next and Sub_Prev search from the
                    // deleted bill's number, which is still in txtHBillNo. If neither finds a
                    // neighbour, the form is cleared.
                    this.BillOld = new DAL.ClsPay_SingleBalBill();
                    this.Sub_Next();
                    if (this.BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_Prev();
                    }
                    if (this.BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_ClearBill();
                    }
                    // After a delete the form is always left in Exist mode, even when it was
                    // cleared because no bill remains.
                    this.BillStatus = ClsPub.Enum_BillStatus.Bill_Exist;
                    this.Sub_OperStatus();
                }
            }
        }

        /// <summary>
        /// Column widths are stored under this form's Name. The same key is used by mrlk_Click to
        /// restore defaults, by initGrid to lay out the grid, and by FormClosing, which saves
        /// widths again on every close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion and removal are handled by oSumGrid, which owns grdMain and grdSum after
        /// Load.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Does nothing outside New and Edit mode, or when the user cancels. Otherwise it discards
        /// the unsaved input by loading the first bill through Sub_First. That is not necessarily
        /// the bill that was being edited; if no bill exists, Sub_First starts a new one.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((this.BillStatus == ClsPub.Enum_BillStatus.Bill_New
                 || this.BillStatus == ClsPub.Enum_BillStatus.Bill_Edit) &&
                MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                DialogResult.OK)
            {
                this.Sub_First();
            }
        }

        /// <summary>
        /// Underlines each audit label on panel2 with a 1-pixel gray line along its bottom edge.
        /// For example, txtHMaker at (71, 13) with size 98×15 gets a line from (71, 28) to (169,
        /// 28). The lines are drawn on panel2's own graphics each time the form paints.
        /// </summary>
        private void Pay_SingleBalBill_Enter_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(System.Drawing.Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height),
                new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height),
                new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width,
                          this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height),
                new Point(this.txtHChecker.Left + this.txtHChecker.Width,
                          this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height),
                new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width,
                          this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height),
                new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width,
                          this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height),
                new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width,
                          this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height),
                new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width,
                          this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height),
                new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width,
                          this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height),
                new Point(this.txtHUpDater.Left + this.txtHUpDater.Width,
                          this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height),
                new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width,
                          this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
        }

        /// <summary>
        /// Called once from timer1_Tick before the first bill is shown. It has no statements, so
        /// the layout comes from the docking set in InitializeComponent.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Wires oSumGrid to grdMain and grdSum before any row or sum operation can run; NoCol 1
        /// matches HSnoCol. It then sets both captions and has GetBillSource fill the source-type
        /// combo for ModName. No bill is loaded here: timer1, enabled at design time, does that on
        /// its first tick.
        /// </summary>
        private void Pay_SingleBalBill_Enter_Load(object sender, EventArgs e)
        {
            this.oSumGrid.NoCol = 1;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
        }

        /// <summary>
        /// Replaces BillOld before asking for the first bill, so the lookup does not depend on the
        /// bill currently shown. When there is no first bill, the form falls through to
        /// Sub_AddBill, which is how an empty table opens straight into New mode.
        /// </summary>
        private void Sub_First()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Exist;
            this.BillOld = new DAL.ClsPay_SingleBalBill();
            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, this keeps BillOld and searches from the number in txtHBillNo. When no
        /// earlier bill exists nothing is redisplayed, although BillStatus has already been set to
        /// Exist. Sub_Next works the same way in the other direction.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Exist;
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Exist;
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Same pattern as Sub_First, but with no fallback: when no last bill exists, the form
        /// keeps what it shows.
        /// </summary>
        private void Sub_Last()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Exist;
            this.BillOld = new DAL.ClsPay_SingleBalBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// All six state actions (check, uncheck, close, reopen, void, restore) share one sequence.
        /// First the user's right is logged and tested, then an Xt_BaseBillFun rule is applied to
        /// BillOld, then the database action runs on BillOld's HInterID, and on success
        /// Sub_ShowBill re-reads the bill. That re-read refills the audit labels, which
        /// Sub_OperStatus reads to reset the buttons and the status picture.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                string sErrInfo = "";
                if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo + "，不允许审核", "提示");
                }
                else if (!this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
            }
        }

        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                string sErrInfo = "";
                if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
                }
                else if (!this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
            }
        }

        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                string sErrInfo = "";
                if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
                }
                else if (!this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
            }
        }

        /// <summary>
        /// Reopens a closed bill and is guarded by the Close right, the same one used for closing.
        /// </summary>
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                string sErrInfo = "";
                if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
                }
                else if (!this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
            }
        }

        /// <summary>
        /// Voids the bill and is guarded by the Delete right. Sub_AbandonCancelltion uses the same
        /// right to restore it.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                string sErrInfo = "";
                if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo + "，不允许作废", "提示");
                }
                else if (!this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
            }
        }

        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                string sErrInfo = "";
                if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
                }
                else if (!this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
            }
        }

        /// <summary>
        /// The toolbar and menu handlers below only forward to the Sub_ methods, so any rule for an
        /// action belongs in the Sub_ method, not in its handler.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            this.Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            this.Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            this.Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            this.Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            this.Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            this.Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            this.Sub_Last();
        }

        /// <summary>
        /// Closing raises FormClosing, which saves the grid column widths before the form goes
        /// away.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enabling or disabling gbUp switches every header input and picker button at once. The
        /// grid background switches between ClsPub.EditColor and ClsPub.ViewColor to show the mode.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Keeps every header value and BillOld as they are on screen, switches to New, and takes a
        /// fresh bill number, so the next save calls AddBill and stores the copy as a new bill.
        /// Sub_OperStatus has to run before Focus, because it re-enables gbUp and a disabled text
        /// box cannot take focus.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_New;
            this.Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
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

        private void fz_Click(object sender, EventArgs e)
        {
            this.Sub_CopyBill();
        }

        /// <summary>
        /// Disables itself first, so the body runs exactly once, after Load and after the window
        /// exists. If a caller left BillStatus at Bill_Exist, the bill whose HInterID is in BillOld
        /// is shown; any other status starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.Sub_ControlLocation();
            if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Exist)
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }

        /// <summary>
        /// Saves the grid widths on every close, including closes through the window frame, so the
        /// user's column sizes persist without clicking 保存列宽.
        /// </summary>
        private void Pay_SingleBalBill_Enter_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_New;
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Both bill objects are replaced, so a later save or duplicate-number check does not reuse
        /// the previous bill's HInterID. Sub_OperStatus runs before Sub_ClearBill and the focus
        /// call, so gbUp is enabled when the number box is focused. The new number comes from
        /// ClsPub.CreateBillCode for BillNew's bill type.
        /// </summary>
        private void Sub_AddBill()
        {
            this.BillNew = new DAL.ClsPay_SingleBalBill();
            this.BillOld = new DAL.ClsPay_SingleBalBill();
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_New;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        /// <summary>
        /// In Exist mode the choice depends on the text in the audit labels, so callers must fill
        /// those labels first, as Sub_ShowBill does just before calling this. New and Edit share
        /// one layout: saving, abandoning and row buttons are on, while navigation, preview, check
        /// and copy are off. Any other status matches no case and leaves every control as it was.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_Exist:
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    this.sz.Enabled = true;
                    this.syz.Enabled = true;
                    this.xyz.Enabled = true;
                    this.mz.Enabled = true;
                    this.tc.Enabled = true;
                    this.fz.Enabled = true;
                    // There are three states, from least to most final. With no checker, the bill
                    // can be checked, edited and deleted. With a checker but no closer, only
                    // uncheck is allowed and the checked picture is shown. With a closer, no state
                    // button is allowed. For example, checker "A" and an empty closer take the
                    // middle branch.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // A void mark overrides the previous branch: whatever it enabled, every change
                    // button is switched off and the deleted picture replaces the checked or
                    // closed one.
                    if (this.txtHDeleteMan.Text.Trim() != "")
                    {
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        pic1.Visible = true;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Exist mode always locks the header group and clears grdStatus, so grid key
                    // handling stops as well.
                    this.Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.Bill_New:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                case ClsPub.Enum_BillStatus.Bill_Edit:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Re-reads BillOld from the database by its HInterID, clears the form, and then resolves
        /// the stored group, department and employee IDs to names through the view classes. When
        /// the read fails, only the error text is shown and the form is left as it was.
        /// Sub_OperStatus runs last because it reads the audit labels filled here.
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsIF_Group_View groupView = new DAL.ClsIF_Group_View();
            DAL.ClsIF_Department_View deptView = new DAL.ClsIF_Department_View();
            DAL.ClsIF_Employee_View empView = new DAL.ClsIF_Employee_View();
            DAL.ClsIF_Material_View matView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View procView = new DAL.ClsIF_Process_View();
            DAL.ClsIF_Source_View sourceView = new DAL.ClsIF_Source_View();
            if (this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ClearBill();
                // An ID that no longer resolves leaves the box blank instead of showing the raw
                // number. TextChanged resets Tag to "0" only for blank text, so when a name is
                // returned the ID stays in Tag whether Tag or Text is set first.
                if (groupView.GetInfoByID(BillOld.omodel.HGroupID))
                {
                    this.txtHGroupID.Tag = groupView.omodel.HItemID.ToString().Trim();
                    this.txtHGroupID.Text = groupView.omodel.HName;
                }
                else
                {
                    this.txtHGroupID.Text = "";
                }
                if (deptView.GetInfoByID(BillOld.omodel.HDeptID))
                {
                    this.txtHDeptID.Text = deptView.omodel.HName;
                    this.txtHDeptID.Tag = deptView.omodel.HItemID.ToString().Trim();
                }
                else
                {
                    this.txtHDeptID.Text = "";
                }
                if (empView.GetInfoByID(BillOld.omodel.HEmpID))
                {
                    this.txtHEmpID.Text = empView.omodel.HName;
                    this.txtHEmpID.Tag = empView.omodel.HItemID.ToString().Trim();
                }
                else
                {
                    this.txtHEmpID.Text = "";
                }
                dtpHDate.Value = this.BillOld.omodel.HDate;
                txtHBillNo.Text = this.BillOld.omodel.HBillNo;
                txtHRemark.Text = this.BillOld.omodel.HRemark;
                txtHMaker.Text = this.BillOld.omodel.HMaker;
                txtHMakeDate.Text = this.BillOld.omodel.HMakeDate;
                txtHChecker.Text = this.BillOld.omodel.HChecker;
                txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
                txtHCloseMan.Text = this.BillOld.omodel.HCloseMan;
                txtHCloseDate.Text = this.BillOld.omodel.HCloseDate;
                txtHDeleteMan.Text = this.BillOld.omodel.HDeleteMan;
                txtHDeleteDate.Text = this.BillOld.omodel.HDeleteDate;
                txtHUpDater.Text = this.BillOld.omodel.HUpDater;
                txtHUpDateDate.Text = this.BillOld.omodel.HUpDateDate;
                txtHExplanation.Text = this.BillOld.omodel.HExplanation;
                txtHInnerBillNo.Text = this.BillOld.omodel.HInnerBillNo;
                // Each detail line overwrites the same header boxes, so with several lines the
                // last one decides what the header shows. Sub_SaveBill always writes exactly one
                // line, so a bill saved here round-trips.
                int i = 0;
                foreach (Model.ClsPay_SingleBalBillSub oDtlInfo in this.BillOld.DetailColl)
                {
                    if (i >= this.grdMain.RowCount - 1)
                        this.grdMain.Rows.Add();
                    this.grdMain.Rows[i].Cells[0].Value = "*";
                    this.grdMain.Rows[i].Cells[HEmpIDCol].Value = oDtlInfo.HEmpID.ToString();
                    if (empView.GetInfoByID(oDtlInfo.HEmpID))
                    {
                        this.grdMain.Rows[i].Cells[HEmpNumberCol].Value = empView.omodel.HNumber;
                        this.grdMain.Rows[i].Cells[HEmpNameCol].Value = empView.omodel.HName;
                        this.txtHSubEmpID.Tag = empView.omodel.HItemID.ToString().Trim();
                        this.txtHSubEmpID.Text = empView.omodel.HName;
                    }
                    else
                    {
                        this.grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
                        this.grdMain.Rows[i].Cells[HEmpNumberCol].Value = "";
                    }
                    // The line also fills the header boxes that Sub_SaveBill builds the line from:
                    // the employee above, then product, process, quantity and source order.
                    if (matView.GetInfoByID(oDtlInfo.HMaterID))
                    {
                        this.txtHMaterID.Tag = matView.omodel.HItemID.ToString().Trim();
                        this.txtHMaterID.Text = matView.omodel.HName;
                    }
                    if (procView.GetInfoByID(oDtlInfo.HProcID))
                    {
                        this.txtHProcID.Tag = procView.omodel.HItemID.ToString().Trim();
                        this.txtHProcID.Text = procView.omodel.HName;
                    }
                    txtHQty.Text = oDtlInfo.HQty.ToString();
                    // The source ID goes into Tag and the number into Text, the same layout
                    // Sub_WriteInForm produces. Display and the process picker read the source ID
                    // from this Tag.
                    textBox2.Tag = oDtlInfo.HSourceInterID;
                    textBox2.Text = oDtlInfo.HSourceBillNo;
                    sSourceBillType = oDtlInfo.HSourceBillType;
                    i++;
                }
                // The sum grid is refreshed only after every line has been written, so the totals
                // cover all rows.
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Stops at the first failure with its own message. Group, department, line employee and
        /// process are treated as chosen when their Tag parses to a non-zero ID. A missing product
        /// is caught later in Sub_SaveBill, because Sub_LoadProcPrice returns 0 without a product
        /// ID. The duplicate-number check also receives the current status and BillOld's ID.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (Pub_Class.ClsPub.isLong(this.txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(this.txtHSubEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(this.txtHProcID.Tag) == 0)
            {
                MessageBox.Show("工序没有选择！", "提示");
                return false;
            }
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus,
                                           this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates, then keeps BillOld's ID when editing so ModifyBill updates the same record;
        /// New leaves HInterID at the fresh object's value for AddBill. The year and period come
        /// from the bill date, and a date outside an allowed period stops the save with that rule's
        /// message. The header employee comes from txtHEmpID, while the single detail line takes
        /// its employee from txtHSubEmpID.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsPay_SingleBalBillSub DtlInfo = new Model.ClsPay_SingleBalBillSub();
            this.BillNew = new DAL.ClsPay_SingleBalBill();
            this.lblCaption.Focus();
            if (!this.Sub_AllowSave()) return false;
            if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            else if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_BCPlan)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            string sErrInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, "提示");
                return false;
            }
            this.BillNew.omodel.HYear = iYear;
            this.BillNew.omodel.HPeriod = iPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(this.txtHGroupID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(this.txtHEmpID.Tag);
            BillNew.omodel.HPayType = 0;
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            this.BillNew.DetailColl = new List<Model.ClsPay_SingleBalBillSub>();
            Model.ClsPay_SingleBalBillSub oDtlInfo = new Model.ClsPay_SingleBalBillSub();
            // Exactly one detail line is written, always entry 1, so each save replaces the bill's
            // whole detail with what the header boxes show now.
            oDtlInfo.HEntryID = 1;
            oDtlInfo.HRemark = "";
            // textBox2 carries the source bill number in Text and its internal ID in Tag. Both
            // are written below as the source reference, and as the production order reference
            // only when the source is a production order (85).
            oDtlInfo.HSourceInterID = Pub_Class.ClsPub.isLong(this.textBox2.Tag);
            oDtlInfo.HSourceEntryID = 1;
            oDtlInfo.HSourceBillType = this.sSourceBillType;
            oDtlInfo.HSourceBillNo = Pub_Class.ClsPub.isStrNull(this.textBox2.Text);
            oDtlInfo.HRelationQty = 0;
            oDtlInfo.HRelationMoney = 0;
            oDtlInfo.HCloseMan = "";
            oDtlInfo.HEntryCloseDate = Pub_Class.ClsPub.isDate("1900-01-01");
            oDtlInfo.HCloseType = false;
            oDtlInfo.HMaterID = Pub_Class.ClsPub.isLong(this.txtHMaterID.Tag);
            oDtlInfo.HProcID = Pub_Class.ClsPub.isLong(this.txtHProcID.Tag);
            oDtlInfo.HSourceID = 0;
            oDtlInfo.HEmpID = Pub_Class.ClsPub.isLong(this.txtHSubEmpID.Tag);
            oDtlInfo.HTimes = 0;
            oDtlInfo.HQty = Pub_Class.ClsPub.isDoule(this.txtHQty.Text);
            
            // A price of 0 or less stops the save. That includes the case where the product or
            // process is not chosen, because Sub_LoadProcPrice then returns 0 without a lookup.
            oDtlInfo.HPrice = Sub_LoadProcPrice();
            if (oDtlInfo.HPrice <= 0)
            {
                MessageBox.Show("工价不能为0");
                return false;
            }

            oDtlInfo.HPriceRate = 1;
            oDtlInfo.HSubsidyTotal = 0;
            oDtlInfo.HDeuctTotal = 0;
            oDtlInfo.HSubsidyID = 0;
            oDtlInfo.HDeuctID = 0;
            // The line amount is quantity times price with a rate of 1. For example, 120 pieces at
            // 0.5 each gives 60.
            oDtlInfo.HMoney = oDtlInfo.HQty * oDtlInfo.HPrice;
            oDtlInfo.HICMOInterID = this.sSourceBillType == "85" ? Pub_Class.ClsPub.isLong(this.textBox2.Tag) : 0;
            oDtlInfo.HICMOBillNo = this.sSourceBillType == "85" ? Pub_Class.ClsPub.isStrNull(this.textBox2.Text) : "";
            oDtlInfo.HProcReportInterID = 0;
            oDtlInfo.HProcReportEntryID = 0;
            oDtlInfo.HProcReportBillNo = "";
            oDtlInfo.HProcPlanInterID = 0;
            oDtlInfo.HProcPlanEntryID = 0;
            oDtlInfo.HProcPlanBillNo = "";
            oDtlInfo.HPackQty = 0;
            oDtlInfo.HPackPrice = 0;
            oDtlInfo.HPackMoney = 0;
            oDtlInfo.HPackMaterID = 0;
            oDtlInfo.HSubsidyQty = 0;
            oDtlInfo.HSubsidyMoney = 0;
            oDtlInfo.HSqty = 0;
            this.BillNew.DetailColl.Add(oDtlInfo);
            // Any status other than New, including Bill_BCPlan, is saved through ModifyBill with
            // the ID copied above.
            bool blnRst;
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_New)
            {
                blnRst = this.BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                blnRst = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (blnRst)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After a new bill is saved, the form stays in New mode with the header values
                // kept and a fresh number. Display then lists the saved lines for the same source
                // bill in grdMain. An edited bill returns to Exist mode. Other statuses are left
                // as they are.
                if (BillStatus == ClsPub.Enum_BillStatus.Bill_New)
                {
                    this.Display();
                    this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_Exist;
                }
                this.Sub_OperStatus();

                return true;
            }
            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }

        /// <summary>
        /// Grid layout is keyed by the form's Name, the same key that SaveGrid, DefaultGridView and
        /// the hidden-column settings use.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }

        /// <summary>
        /// Lists rows of ViewName whose 源单主内码 equals textBox2.Tag, after
        /// Xt_BaseBillFun.Sub_SQLWhere has appended its own conditions, newest bill number first
        /// and then by hsubid. For example, a Tag of 1532 adds " and 源单主内码=1532". Frozen columns
        /// are cancelled before rebinding, and on a null result only a message is shown.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();
            System.Data.DataSet oDs;
            string sql = "";
            string sWhere = " and 源单主内码=" + this.textBox2.Tag;
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            sql = "Select * from " + ViewName + " Where 1=1 " + sWhere +
                  " order by 单据号 desc,hsubid ";

            oDs = ocn.RunProcReturn(sql, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
                this.grdMain.DataSource = oDs.Tables[0].DefaultView;
                string s = "";
                // GetTotalCols returns a comma-separated list of column names to total, and it is
                // split here for the sum grid. The grid is then displayed with no hidden and no
                // frozen columns.
                s = Gy_BaseFun.GetTotalCols(oDs);
                string[] arrTotalCol = s.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(arrTotalCol);
                int iFrozenCol = 0;
                string sHideCols = "";
                Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sHideCols, iFrozenCol);
                GraphLine();
                this.Total();
            }
        }

        /// <summary>
        /// Works on the row of grdMain.CurrentCell, not on its arguments. It looks up the employee
        /// number typed in column 3 and writes the matching name into column 4, or blanks the name
        /// when there is no match. The ID in column 2 is not touched.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            DAL.ClsIF_Employee_View oView = new DAL.ClsIF_Employee_View();
            DAL.ClsIF_Material_View matView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View procView = new DAL.ClsIF_Process_View();
            DAL.ClsIF_Source_View sourceView = new DAL.ClsIF_Source_View();
            int i = this.grdMain.CurrentCell.RowIndex;
            #region 职员
            if (oView.GetInfoByNumber(ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HEmpNumberCol].Value)))
            {
                this.grdMain.Rows[i].Cells[HEmpNameCol].Value = oView.omodel.HName;
            }
            else
            {
                this.grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
            }
            #endregion
        }

        /// <summary>
        /// Always returns true. Its only effect is clearing oSumGrid.EditStatus, which Sub_GridKey
        /// sets on every key in edit mode.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            this.oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// Returns true for any row number.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int i = 0;
            return true;
        }

        /// <summary>
        /// Runs for every key pressed in a grid text editor, but only in New or Edit mode, and
        /// marks oSumGrid as being edited. In column 3, F7 opens an employee picker limited to the
        /// header group's Tag, and F6 opens one over all employees. The picked number is then
        /// copied into the open editor, because ending the edit writes the editor text back into
        /// the cell and would otherwise restore the typed value.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsIF_Material_View matView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View procView = new DAL.ClsIF_Process_View();
            DAL.ClsIF_Employee_View empView = new DAL.ClsIF_Employee_View();

            if (this.grdStatus == false) return;
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case 3:
                            BLL.ClsBaseSelect_InterFace.SetGridByEmp_Group(this.grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol, Pub_Class.ClsPub.isLong(this.txtHGroupID.Tag));
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[3].Value);
                            break;
                    }
                    break;
                case (int)Keys.F6:
                    switch (sCol)
                    {
                        case 3:
                            BLL.ClsBaseSelect_InterFace.SetGridByEmp(this.grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[3].Value);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// A row counts as empty according to its employee ID column.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, this.grdMain);
        }

        /// <summary>
        /// Blocks editing of columns 0, 1 and 2, the mark, sequence and employee ID. Column 3, the
        /// employee number, stays editable, as does every column from 4 up. For example, column 2
        /// is cancelled, while columns 3 and 5 are allowed.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex < 4 && e.ColumnIndex != 3)
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            this.oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Refreshes the employee name from the typed number, then removes the KeyDown handler and
        /// forgets the editor. The grid reuses its editing control, and EditingControlShowing adds
        /// the handler every time an edit starts. Without this removal one key press would run
        /// Sub_GridKey once for every earlier edit.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.RowCount(e.RowIndex, 0);
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -=
                    new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        /// <summary>
        /// Does nothing in view mode. In edit mode it runs the row check for oSumGrid's previous
        /// cell.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.grdStatus)
            {
                return;
            }
            if (!this.CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// Only text-box editors are hooked, so other editor types never reach Sub_GridKey.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                if (e.Control is System.Windows.Forms.DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = ((DataGridViewTextBoxEditingControl)e.Control);
                    this.EditingControl.KeyDown +=
                        new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// Hands the raw key value and the current row and column to Sub_GridKey, together with the
        /// editor that raised the event.
        /// </summary>
        private void EditingControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex,
                             EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick a print template for this module. On OK, a fresh report is loaded
        /// from the chosen file and previewed. dy_Click follows the same path but prints instead.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.OK_Yes)
            {
                Sub_SetReport(frm.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills header fields that the template must define under these exact names. The date uses
        /// DateTime.ToString, so its format follows the current culture. The 职员 field takes the
        /// header employee box, not the line employee.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("职员").AsString = this.txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }

        /// <summary>
        /// Report rows are taken from grdMain through the hidden grdPrint grid, with HEmpIDCol
        /// passed as the column argument.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint,
                                           HEmpIDCol);
        }

        /// <summary>
        /// Only opens the template picker for this module and ignores its result, so no report is
        /// built.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.OK_Yes)
            {
                Sub_SetReport(frm.sOpenTmp);
                this.Report.Print(true);
            }
        }

        /// <summary>
        /// Creates a new report object on every call, so each object gets its two event handlers
        /// exactly once, however often the user prints.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Locks oSumGrid and resets the grid layout, then handles each selected source line by
        /// type. For each line it queries the matching view by main and sub ID and passes the first
        /// row to Sub_WriteInForm. Every type except 85 adds a grid row first. Because
        /// Sub_WriteInForm overwrites the header boxes, the last selection that returns rows
        /// decides the source. DoEvents lets pending window messages run between queries.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            System.Data.DataSet oDs;
            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();
            this.oSumGrid.Changelock = true;
            this.initGrid();
            // i counts every selected line of every type, so the index passed on is the position
            // in the selection list.
            int i = -1;
            foreach (DBUtility.BillSelect oBill in oList)
            {
                i++;
                if (oBill.BillType == "1243")//调拨单
                {
                    this.grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();
                    oDs = ocn.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + oBill.BillMainID
                                            + " and hsubid=" + oBill.BillSubID, "h_v_Kf_MoveStockBillList_K3");
                    this.Sub_WriteInForm(oDs.Tables[0], i, oBill.BillType);
                    System.Windows.Forms.Application.DoEvents();
                }
                if (oBill.BillType == "1202")//产品入库单
                {
                    this.grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();
                    oDs = ocn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + oBill.BillMainID
                                            + " and hsubid=" + oBill.BillSubID, "h_v_Kf_ProductInBillList_K3");
                    this.Sub_WriteInForm(oDs.Tables[0], i, oBill.BillType);
                    System.Windows.Forms.Application.DoEvents();
                }
                if (oBill.BillType == "85")//生产任务单
                {
                    System.Windows.Forms.Application.DoEvents();
                    oDs = ocn.RunProcReturn("select * from K3_ICMOBillList_HProcID where hmainid=" +
                                            oBill.BillMainID +
                                            " and hsubid=" + oBill.BillSubID, "K3_ICMOBillList_HProcID");
                    this.Sub_WriteInForm(oDs.Tables[0], i, oBill.BillType);
                    System.Windows.Forms.Application.DoEvents();
                }
                if (oBill.BillType == "3714")//工序汇报单
                {
                    this.grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();
                    oDs = ocn.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" +
                                            oBill.BillMainID
                                            + " and hsubid=" + oBill.BillSubID, "h_v_Sc_ProcessReportList_Source");
                    this.Sub_WriteInForm(oDs.Tables[0], i, oBill.BillType);
                    System.Windows.Forms.Application.DoEvents();
                }
                if (oBill.BillType == "551")//产品入库统计表
                {
                    this.grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();
                    oDs = ocn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + oBill.BillMainID
                                            + " and hsubid=" + oBill.BillSubID, "h_v_Kf_ProductInBillList_K3");
                    this.Sub_WriteInForm(oDs.Tables[0], i, oBill.BillType);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            // The lock is released only at the end, so the summing in oSumGrid is held off while
            // rows are being filled.
            this.oSumGrid.Changelock = false;
        }

        /// <summary>
        /// Copies the source line into the header: bill number, ID and type, product, and quantity.
        /// Only the first row of the result is read; an order without process rows fills nothing.
        /// </summary>
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i, string sBillType)
        {
            double dblDeliveryNeed = 0;
            int rowColour = 4;
            if (oTable.Rows.Count == 0)
            {
                return;
            }
            // The source line's HQty becomes the quantity box text. For example, an order row with
            // HQty 500 shows "500".
            dblDeliveryNeed = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["HQty"]);
            textBox2.Text = oTable.Rows[0]["HBillNO"].ToString();
            textBox2.Tag = Pub_Class.ClsPub.isLong(oTable.Rows[0]["hmainid"]);
            // Recording the source type here decides two things: whether Sub_SaveBill also stores
            // the order reference, and which process picker cmdHProcID_Click opens.
            sSourceBillType = sBillType;
            txtHMaterID.Tag = Pub_Class.ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            txtHMaterID.Text = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["HMaterName"]);
            txtHQty.Text = dblDeliveryNeed.ToString();
            // Display then lists saved settlement lines whose source main ID equals the Tag just
            // set.
            this.Display();
        }

        #region 职员、班组、部门

        /// <summary>
        /// The picker is given the box itself. Sub_AllowSave, Sub_SaveBill, Sub_LoadEmployee and
        /// the line-employee pickers read the group ID from its Tag.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByGroup(this.txtHGroupID);
        }

        /// <summary>
        /// Blanking the text resets Tag to "0", so a cleared box counts as not chosen in
        /// Sub_AllowSave. The department, employee and process boxes follow the same rule.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHGroupID.Text.Trim() == "")
            {
                this.txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByEmp(this.txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHEmpID.Text.Trim() == "")
            {
                this.txtHEmpID.Tag = "0";
            }
        }

        #endregion

        #region 源单

        /// <summary>
        /// The combo's text selects one of five selection classes. When its Refresh("") returns
        /// true, the class's oBillSelectColl is passed to FillSelectData. Text matching none of the
        /// five does nothing.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            DAL.Cls_S_K3_MoveStockBill oBill1;
            DAL.Cls_S_K3_ProdInBillList oBill;//产品入库单
            DAL.Cls_S_K3_ProdInBillList2 oBill12;//产品入库单(红单)
            DAL.Cls_S_Sc_ProcessReport oBill3;//工序汇报单
            DAL.Cls_S_K3_ICMOForProdInList oBill7;//生产任务单
            if (this.cmbSourceBillType.Text.Trim() == "调拨单")
            {
                oBill1 = new DAL.Cls_S_K3_MoveStockBill();
                if (oBill1.Refresh(""))
                {
                    this.FillSelectData(oBill1.oBillSelectColl);
                }
            }
            else
                if (this.cmbSourceBillType.Text.Trim() == "产品入库单")
                {
                    oBill = new DAL.Cls_S_K3_ProdInBillList();
                    if (oBill.Refresh(""))
                    {
                        this.FillSelectData(oBill.oBillSelectColl);
                    }
                }
                else
                    if (this.cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
                    {
                        oBill12 = new DAL.Cls_S_K3_ProdInBillList2();
                        if (oBill12.Refresh(""))
                        {
                            this.FillSelectData(oBill12.oBillSelectColl);
                        }
                    }
                    else
                        if (this.cmbSourceBillType.Text.Trim() == "工序汇报单")
                        {
                            oBill3 = new DAL.Cls_S_Sc_ProcessReport();
                            if (oBill3.Refresh(""))
                            {
                                this.FillSelectData(oBill3.oBillSelectColl);
                            }
                        }
                        else
                            if (this.cmbSourceBillType.Text.Trim() == "生产任务单")
                            {
                                oBill7 = new DAL.Cls_S_K3_ICMOForProdInList();
                                if (oBill7.Refresh(""))
                                {
                                    this.FillSelectData(oBill7.oBillSelectColl);
                                }
                            }
        }

        #endregion

        #region 设置工价
        /// <summary>
        /// Returns 0 without any lookup unless both the product and process Tags hold non-zero IDs.
        /// Otherwise it asks ClsGy_ProcPrice_Ctl for the price with source ID 0 and the flag true.
        /// Sub_SaveBill rejects any result of 0 or less.
        /// </summary>
        private double Sub_LoadProcPrice()
        {
            double dblPrice = 0;
            if (Pub_Class.ClsPub.isLong(this.txtHMaterID.Tag) != 0 && Pub_Class.ClsPub.isLong(this.txtHProcID.Tag) != 0)
            {
                DAL.ClsGy_ProcPrice_Ctl oPriceBLL = new DAL.ClsGy_ProcPrice_Ctl();
                dblPrice = oPriceBLL.LoadProcPrice(Pub_Class.ClsPub.isLong(this.txtHMaterID.Tag),
                                                          Pub_Class.ClsPub.isLong(this.txtHProcID.Tag),
                                                          0,
                                                          true);
            }
            return dblPrice;
        }

        /// <summary>
        /// Same price lookup as Sub_LoadProcPrice, but with the product, process, source ID and
        /// flag all given by the caller.
        /// </summary>
        private double FindProcPrice(long HMaterID, long HProcID, long HSourceID,bool b)
        {
            DAL.ClsGy_ProcPrice_Ctl oPriceBLL = new DAL.ClsGy_ProcPrice_Ctl();
            return oPriceBLL.LoadProcPrice(HMaterID, HProcID, HSourceID, b);
        }
        #endregion

        #region 功能区
        /// <summary>
        /// The 其他 menu items call the same Sub_ methods as the toolbar buttons, so rights and rules
        /// apply the same way from either place.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// After the dialog closes, the saved hidden-column settings for this form's Name are
        /// applied to grdMain from the application path.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = this.grdMain;
            frm.ShowDialog();
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// Shows the split dialog. Only when its IsOk is 1 is the integer parsed from its txtHQ box
        /// passed on to grdMainData_CF.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            this.oDlg.ShowDialog();
            if (this.oDlg.IsOk == 1)
            {
                this.grdMainData_CF(Pub_Class.ClsPub.isInt(this.oDlg.txtHQ.Text));
            }
        }

        private void grdMainData_CF(int HQty)
        {
        }
        #endregion

        #region 针对工资结算单

        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Group_View groupView = new DAL.ClsIF_Group_View();
            // The typed text is looked up as a group number. A match sets Tag to its ID and replaces
            // the text with the name; no match clears the box, which resets Tag through TextChanged,
            // unless the box still shows the name of the group in Tag (re-entered box).
            if (groupView.GetInfoByNumber(ClsPub.isStrNull(this.txtHGroupID.Text)))
            {
                this.txtHGroupID.Tag = groupView.omodel.HItemID.ToString().Trim();
                this.txtHGroupID.Text = groupView.omodel.HName;
            }
            else if (!groupView.GetInfoByID(ClsPub.isLong(this.txtHGroupID.Tag)) || groupView.omodel.HName != this.txtHGroupID.Text)
            {
                this.txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// Applies the same rule as txtHGroupID_Leave with the department view: a number match sets
        /// Tag and the name, and otherwise the text is cleared unless it already equals the name of
        /// the department in Tag.
        /// </summary>
        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Department_View deptView = new DAL.ClsIF_Department_View();
            if (deptView.GetInfoByNumber(ClsPub.isStrNull(this.txtHDeptID.Text)))
            {
                this.txtHDeptID.Tag = deptView.omodel.HItemID.ToString().Trim();
                this.txtHDeptID.Text = deptView.omodel.HName;
            }
            else if (!deptView.GetInfoByID(ClsPub.isLong(this.txtHDeptID.Tag)) || deptView.omodel.HName != this.txtHDeptID.Text)
            {
                this.txtHDeptID.Text = "";
            }
        }

        #region 职员

        /// <summary>
        /// Replaces the grid's employees with those of the header group. If row index 1 already
        /// holds an employee ID, the user is asked first. Rows with an ID are blanked, then the
        /// group's employees are written from row 0 down. Rows are written by index and none are
        /// added, so the grid needs at least as many rows as the group has employees.
        /// </summary>
        private void Sub_LoadEmployee()
        {
            DAL.ClsK3_Employee_View eView = new DAL.ClsK3_Employee_View();
            if (Pub_Class.ClsPub.isLong(this.grdMain.Rows[1].Cells[HEmpIDCol].Value) != 0)
            {
                if (
                    MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) ==
                    DialogResult.Cancel)
                {
                    return;
                }
            }
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    this.grdMain.Rows[i].Cells[0].Value = "";
                    this.grdMain.Rows[i].Cells[HEmpIDCol].Value = "";
                    this.grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
                    this.grdMain.Rows[i].Cells[HEmpNumberCol].Value = "";
                }
            }
            int iRow = 0;
            if (eView.GetInfoByGroup(Pub_Class.ClsPub.isLong(this.txtHGroupID.Tag)))
            {
                foreach (Model.ClsK3_Employee_Model oDtlInfo in eView.oEmpList)
                {
                    this.grdMain.Rows[iRow].Cells[0].Value = "*";
                    this.grdMain.Rows[iRow].Cells[HEmpIDCol].Value = oDtlInfo.HItemID.ToString();
                    this.grdMain.Rows[iRow].Cells[HEmpNameCol].Value = oDtlInfo.HName.ToString();
                    this.grdMain.Rows[iRow].Cells[HEmpNumberCol].Value = oDtlInfo.HNumber.ToString();
                    iRow++;
                }
            }
        }

        #endregion

        #region 工序

        /// <summary>
        /// The chosen process ID ends up in txtHProcID.Tag, where Sub_AllowSave requires it and
        /// Sub_LoadProcPrice uses it together with the product to find the price.
        /// </summary>
        private void cmdHProcID_Click(object sender, EventArgs e)
        {
            //未确定源单，或源单不是生产任务单
            if (Pub_Class.ClsPub.isLong(this.textBox2.Tag) == 0 || this.sSourceBillType != "85")
            {
                ClsBaseSelect_InterFace.SetTextByProc(this.txtHProcID);
            }
            //源单是生产任务单
            else
            {
                // Once a production order is picked, its internal ID is handed to the process picker.
                ClsBaseSelect_InterFace.SetTextByProc_ICMO(this.txtHProcID, Pub_Class.ClsPub.isLong(this.textBox2.Tag));
            }
        }

        private void txtHProcID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHProcID.Text.Trim() == "")
            {
                this.txtHProcID.Tag = "0";
            }
        }

        #endregion

        #region 职员

        /// <summary>
        /// When a group is chosen in the header, only that group's employees are offered. With no
        /// group, any employee can be picked. The result's Tag becomes the detail line's employee
        /// on save.
        /// </summary>
        private void cmdHSubEmpID_Click(object sender, EventArgs e)
        {
            if (Pub_Class.ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                ClsBaseSelect_InterFace.SetTextByEmp(this.txtHSubEmpID);
            }
            else
            {
                ClsBaseSelect_InterFace.SetTextByEmp_Group(this.txtHSubEmpID, Pub_Class.ClsPub.isLong(txtHGroupID.Tag));
            }
        }

        #endregion

        #endregion

        #region 关联查询
        /// <summary>
        /// Looks up the hmainid and hsubid columns by name in the grid as it is now bound, so it
        /// only works after Display has set the DataSource. Both indexes then go to
        /// Xt_BaseBillFun.GraphLine.
        /// </summary>
        void GraphLine()
        {
            int iColHMainID = this.Fun_GetCol("hmainid");
            int iColhsubid = this.Fun_GetCol("hsubid");
            string sHideCols = "";
            long iCurRow = 0;
            Xt_BaseBillFun.GraphLine(this.grdMain, iColHMainID, iColhsubid, sHideCols, ref iCurRow);
        }
        void Total()
        {
        }
        /// <summary>
        /// Column indexes are resolved by name through Xt_BaseBillFun against grdMain's current
        /// columns.
        /// </summary>
        int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }
        #endregion
    }
}
