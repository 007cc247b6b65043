/*
 * Edits one contract-record bill at a time in a Windows Forms window. The bill has a header (bill
 * number, date, employee, remark), a detail grid of contract rows, and a footer of audit labels
 * (maker, checker, closer, voider, updater). BillStatus (Exist, Add or Edit) sets which toolbar
 * buttons are enabled and whether input is allowed, and Sub_OperStatus applies it. BillOld is the
 * stored bill being shown and acted on. BillNew is rebuilt from the controls on every save. Each
 * workflow action (check, close, void and their reversals, delete, edit) checks a user right, then
 * the accounting period of the header date, then a rule in Xt_BaseBillFun, then calls BillOld and
 * reloads the form.
 */
namespace PayM
{
    using BLL;
    using DAL;
    using DBUtility;
    using Model;
    using Pub_Class;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class HR_ContractBookBill : Form
    {
        /// <summary>
        /// Grid column indices for the detail rows; grdMain has 24 columns (0x18), 0 to 23. The hex
        /// values are plain indices: 0x10=16, 0x11=17, 0x12=18, 0x13=19, 0x15=21, 0x16=22, 0x17=23.
        /// initGrid uses these constants, but Sub_ShowBill, Sub_SaveBill, Sub_GridKey and
        /// Sub_WriteInForm index cells with literal numbers. Moving a column means changing all of
        /// these places together.
        /// </summary>
        public const short HBookDateCol = 5;
        public const short HCloseManCol = 20;
        public const short HCloseTypeCol = 0x16;
        public const short HContractBDateCol = 6;
        public const short HContractCompCol = 3;
        public const short HContractEDateCol = 7;
        public const short HContractNoCol = 2;
        public const short HContractTypeCol = 4;
        public const short HEntryCloseDateCol = 0x15;
        public const short HEntryIDCol = 0x17;
        public const short HIsEndCol = 8;
        public const short HMsgEndFlagCol = 12;
        public const short HMsgFlagCol = 11;
        public const short HMsgTimeCol = 10;
        public const short HMsgUserCol = 9;
        public const short HRelationMoneyCol = 0x13;
        public const short HRelationQtyCol = 0x12;
        public const short HRemarkCol = 13;
        public const short HSnoCol = 1;
        public const short HSourceBillNoCol = 0x10;
        public const short HSourceBillTypeCol = 0x11;
        public const short HSourceEntryIDCol = 15;
        public const short HSourceInterIDCol = 14;
        public const short HTagCol = 0;
        /// <summary>
        /// Shown as the window title and caption in Load, and passed as the template model name to
        /// the print-template dialog.
        /// </summary>
        public string ModCaption = "合同记录";
        /// <summary>
        /// Bill name handed to Gy_OpenTmp by preview, print and settings, so the template dialog
        /// lists templates for this bill.
        /// </summary>
        public const string ModName = "2323";
        /// <summary>
        /// Right names passed to ClsPub.Security_Log. Edit guards add, modify and save. Check
        /// guards check and uncheck. Close guards close and reopen. Drop guards void and unvoid.
        /// Delete guards deletion.
        /// </summary>
        public const string ModRightName = "HR_ContractBookBill";
        public const string ModRightNameCheck = "HR_ContractBookBill_Check";
        public const string ModRightNameClose = "HR_ContractBookBill_Close";
        public const string ModRightNameDelete = "HR_ContractBookBill_Delete";
        public const string ModRightNameDrop = "HR_ContractBookBill_Drop";
        public const string ModRightNameEdit = "HR_ContractBookBill_Edit";
        public const string ModRightNameMoney = "HR_ContractBookBill_Money";
        public const string ModRightNameQty = "HR_ContractBookBill_Qty";
        /// <summary>
        /// Set to true after every successful save, delete or workflow action; nothing in this form
        /// sets it back to false.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Current mode of the form; Sub_OperStatus reads it to enable buttons, and Sub_SaveBill
        /// reads it to choose between AddBill and ModifyBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True in Add and Edit modes. It gates F7 handling in Sub_GridKey and row checks in
        /// CellLeave, and it is passed to AllowEdit when a cell edit begins.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Rebuilt from scratch at each save, then filled from the header controls and grid rows
        /// before AddBill or ModifyBill.
        /// </summary>
        public ClsHR_ContractBookBill BillNew = new ClsHR_ContractBookBill();
        /// <summary>
        /// The stored bill behind the display; its omodel.HInterID selects the record for show,
        /// edit, delete and every workflow call, and navigation moves it.
        /// </summary>
        public ClsHR_ContractBookBill BillOld = new ClsHR_ContractBookBill();
        private IContainer components = null;
        /// <summary>
        /// The text box DataGridView is using to edit a cell; its KeyDown is hooked while editing
        /// so F7 can open a date picker, and it is released when the edit ends.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Helper linking grdMain with the totals grid grdSum (wired in Load); most grid layout,
        /// row add/delete and sum refresh go through it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// Rebuilt by Sub_SetReport on each preview or print so the chosen template and event
        /// handlers start fresh.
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
        private ToolStripButton sz;
        private ToolStripButton syz;
        private ToolStripButton xyz;
        private ToolStripButton mz;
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
        /// <summary>
        /// Enabled in InitializeComponent; its first tick does the one-time setup that shows or
        /// creates a bill.
        /// </summary>
        private Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private Label label9;
        private GroupBox gbUp;
        private ToolStripButton fz;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tc;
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
        /// <summary>
        /// Hidden grid passed with grdMain when the report fetches detail records.
        /// </summary>
        private DataGridView grdPrint;
        private ToolStripButton set;
        private ToolStripButton dy;
        private ToolStripDropDownButton qt;
        private ToolStripMenuItem 关闭ToolStripMenuItem;
        private ToolStripMenuItem 反关闭ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem 审核ToolStripMenuItem;
        private ToolStripMenuItem 反审核ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem 作废ToolStripMenuItem;
        private ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private Button cmdHEmpID;
        private TextBox txtHEmpID;
        private Label label16;
        private TextBox txtHRemark;
        private Label label20;

        public HR_ContractBookBill()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Turns itself off first so setup runs once. It then shows the bill BillOld identifies
        /// when the status is already Bill_Exist, and otherwise starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.Sub_ControlLocation();
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist)
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
                // The display path refreshes the sum grid inside Sub_ShowBill, but the add path
                // does not, so it is done here; it runs even if Sub_AddBill was refused by the
                // rights check.
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        /// <summary>
        /// Returns false for the contract-number column. For any other column it first clears
        /// oSumGrid.EditStatus, which Sub_GridKey sets to true on key presses, and then returns
        /// true.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int col = oCell.Col;
            if (col == HR_ContractBookBill.HContractNoCol)
            {
                return false;
            }
            this.oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// Row check run by CellLeave on the row just left; it currently accepts every row.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            return true;
        }

        /// <summary>
        /// A row counts as empty when isStrNull of its contract-number cell (column 2) gives an
        /// empty string. Sub_AllowSave needs at least one non-empty row, and Sub_SaveBill skips
        /// empty rows by the same test.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[Row].Cells[2].Value) == "";
        }

        /// <summary>
        /// Called by CellEndEdit with the edited row and 0; its body is empty, so nothing is
        /// recalculated per row.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// Resets the header group through the shared helper, puts the current user in the maker
        /// label, blanks every other audit label, and rebuilds the grid with initGrid. That
        /// discards all detail rows and recreates the yes/no combo cells.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.initGrid();
        }

        /// <summary>
        /// Opens the employee picker. On success the name goes in the text box and the employee id,
        /// as a string, goes in Tag. Save reads the id from Tag, not from the text. On cancel the
        /// text is cleared, which fires TextChanged and resets Tag to "0".
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View cGy_Employee_View = new ClsGy_Employee_View();
            if (cGy_Employee_View.RefreshView())
            {
                this.txtHEmpID.Text = cGy_Employee_View.oModel.HName;
                this.txtHEmpID.Tag = cGy_Employee_View.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHEmpID.Text = "";
            }
        }

        /// <summary>
        /// Wired to txtHEmpID.TextChanged. Blank text sets Tag to "0", which Sub_AllowSave rejects
        /// as "no employee chosen". Typing a name by hand leaves Tag as it was, so only the picker
        /// sets a real id.
        /// </summary>
        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHEmpID.Text.Trim() == "")
            {
                this.txtHEmpID.Tag = "0";
            }
        }

        /// <summary>
        /// Standard designer disposal of the component container (which holds timer1) before the
        /// base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Saves the current column layout of grdMain under the form's name; FormClosing does the
        /// same automatically.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, base.Name);
        }

        /// <summary>
        /// Row add and delete go through oSumGrid so the totals grid stays aligned with grdMain;
        /// both buttons are enabled only in Add and Edit modes.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        /// <summary>
        /// Restores the default column layout for this form's grid.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, base.Name);
        }

        /// <summary>
        /// Asks for a print template. Only when the dialog returns OK is a report built from the
        /// chosen file and previewed; cancelling does nothing.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp tmp = new Gy_OpenTmp
            {
                sBillName = ModName,
                sBillModel = this.ModCaption
            };
            tmp.ShowDialog();
            if (tmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(tmp.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Same flow as preview, but prints the report with the chosen template.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp tmp = new Gy_OpenTmp
            {
                sBillName = ModName,
                sBillModel = this.ModCaption
            };
            tmp.ShowDialog();
            if (tmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(tmp.sOpenTmp);
                this.Report.Print(true);
            }
        }

        /// <summary>
        /// Creates a new GridppReport each time, loads the template file, and attaches two
        /// handlers. BeforePostRecord fills the header fields, and FetchRecord copies detail rows
        /// from the grids. Because the object is new, handlers from earlier calls stay on the old
        /// instance.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Forwards the pressed key with the current row and column so Sub_GridKey can react, for
        /// example opening a date picker on F7.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            this.Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void FillSelectData(List<BillSelect> oList)
        {
        }

        /// <summary>
        /// Toolbar handlers below each call one Sub_ method; the drop-down menu handlers at the end
        /// of the class reach the same workflow methods.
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

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void fz_Click(object sender, EventArgs e)
        {
            this.Sub_CopyBill();
        }

        /// <summary>
        /// The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true. So for this grid, a
        /// true result from that helper (given grdStatus and the column) locks the cell.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int columnIndex = this.grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, columnIndex))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Refreshes totals, then detaches KeyDown and drops the reference. DataGridView reuses its
        /// editing control across cells, so without this each new edit would add another handler
        /// and F7 would run several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.RowCount(e.RowIndex, 0);
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        /// <summary>
        /// Only in Add/Edit mode. It refreshes totals and validates the row of the previously
        /// current cell, as recorded by oSumGrid.OldCell.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this.grdStatus)
            {
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
                this.CheckGridRow(this.oSumGrid.OldCell.Row);
            }
        }

        /// <summary>
        /// Column width and row-header width changes both refresh the sum grid so its columns stay
        /// lined up under grdMain.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// Hooks KeyDown only when the editor is a text box; the yes/no combo cells in columns 8,
        /// 11 and 12 use a different editing control, so F7 is not forwarded from them.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                DataGridViewTextBoxEditingControl control = e.Control as DataGridViewTextBoxEditingControl;
                if (control != null)
                {
                    this.EditingControl = control;
                    this.EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// Keeps the totals grid in step with horizontal scrolling and redisplays the current row
        /// marker.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Tells the grid helper that column 1 holds the row sequence number and links it to both
        /// grids; initGrid, row add/delete and sum refresh all work through these links.
        /// </summary>
        private void HR_ContractBookBill_Load(object sender, EventArgs e)
        {
            this.oSumGrid.NoCol = 1;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = this.ModCaption;
            this.lblCaption.Text = this.ModCaption;
        }

        /// <summary>
        /// Draws a thin gray underline below each of the ten audit value labels on panel2, with the
        /// line as wide as its label. The pen and the graphics object are disposed at the end of
        /// each paint.
        /// </summary>
        private void HR_ContractBookBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = this.panel2.CreateGraphics();
            Pen pen = new Pen(Color.Gray) {
                Width = 1f
            };
            graphics.DrawLine(pen, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            graphics.DrawLine(pen, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            graphics.DrawLine(pen, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            graphics.DrawLine(pen, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            graphics.DrawLine(pen, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            graphics.DrawLine(pen, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            graphics.DrawLine(pen, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            graphics.DrawLine(pen, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            graphics.DrawLine(pen, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            graphics.DrawLine(pen, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            pen.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// On every close the status is set to Bill_Add and the grid layout is saved; closing does
        /// not prompt about unsaved header or grid changes.
        /// </summary>
        private void HR_ContractBookBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, base.Name);
        }

        /// <summary>
        /// Only acts in Add or Edit mode after OK is confirmed. Edits are dropped by jumping to the
        /// first stored bill; when none exists, Sub_First opens a new blank bill instead.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (((this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add) || (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)) && (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK))
            {
                this.Sub_First();
            }
        }

        /// <summary>
        /// Unvoids the bill: Drop right, then the period check on the header date, then the unvoid
        /// rule on BillOld. On success the bill is reloaded from the store, so the voider labels
        /// and buttons update.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                string str = "";
                int num2 = 0;
                int num3 = 0;
                // The year and period outputs are used only by Sub_SaveBill; here only the
                // pass/fail result and the message in str matter.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num2, ref num3, ref str))
                {
                    MessageBox.Show(str, "提示");
                }
                else
                {
                    string info = "";
                    if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref info))
                    {
                        MessageBox.Show(info + "，不允许恢复正常", "提示");
                    }
                    else if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        this.BillChange = true;
                        this.Sub_ShowBill();
                    }
                    else
                    {
                        MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks the bill under the Check right, with the same period and rule gates. A
        /// successful call reloads the bill, so Sub_OperStatus sees an empty checker and re-enables
        /// edit and delete.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                string str = "";
                int num2 = 0;
                int num3 = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num2, ref num3, ref str))
                {
                    MessageBox.Show(str, "提示");
                }
                else
                {
                    string error = "";
                    if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref error))
                    {
                        MessageBox.Show(error + "，不允许反审核", "提示");
                    }
                    else if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        this.BillChange = true;
                        this.Sub_ShowBill();
                    }
                    else
                    {
                        MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    }
                }
            }
        }

        /// <summary>
        /// With the Edit right, it starts a fresh pair of bill objects, switches to Add mode,
        /// clears the form, and asks ClsPub.CreateBillCode for a new bill number, which the user
        /// may still change. Without the right, nothing on the form changes.
        /// </summary>
        private void Sub_AddBill()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                this.BillNew = new ClsHR_ContractBookBill();
                this.BillOld = new ClsHR_ContractBookBill();
                this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
                this.Sub_OperStatus();
                this.Sub_ClearBill();
                this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(this.BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                this.txtHBillNo.Enabled = true;
                this.txtHBillNo.Focus();
            }
        }

        /// <summary>
        /// Closes the bill under the Close right after the period and close-rule gates; after the
        /// reload, the closer label is filled and Sub_OperStatus shows the closed stamp.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                string str = "";
                int num2 = 0;
                int num3 = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num2, ref num3, ref str))
                {
                    MessageBox.Show(str, "提示");
                }
                else
                {
                    string info = "";
                    if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref info))
                    {
                        MessageBox.Show(info + "，不允许关闭", "提示");
                    }
                    else if (this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        this.BillChange = true;
                        this.Sub_ShowBill();
                    }
                    else
                    {
                        MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    }
                }
            }
        }

        /// <summary>
        /// Reopens a closed bill; it uses the same Close right as closing, and its own rule helper
        /// Fun_AllowCancelBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                string str = "";
                int num2 = 0;
                int num3 = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num2, ref num3, ref str))
                {
                    MessageBox.Show(str, "提示");
                }
                else
                {
                    string info = "";
                    if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref info))
                    {
                        MessageBox.Show(info + "，不允许恢复", "提示");
                    }
                    else if (this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        this.BillChange = true;
                        this.Sub_ShowBill();
                    }
                    else
                    {
                        MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    }
                }
            }
        }

        /// <summary>
        /// Voids the bill under the Drop right; after the reload, the voider label is filled and
        /// Sub_OperStatus locks every editing button.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                string str = "";
                int num2 = 0;
                int num3 = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num2, ref num3, ref str))
                {
                    MessageBox.Show(str, "提示");
                }
                else
                {
                    string info = "";
                    if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref info))
                    {
                        MessageBox.Show(info + "，不允许作废", "提示");
                    }
                    else if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        this.BillChange = true;
                        this.Sub_ShowBill();
                    }
                    else
                    {
                        MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    }
                }
            }
        }

        /// <summary>
        /// Checks (approves) the bill. Gates run in order and the first failure stops with a
        /// message: right, period of the header date, check rule. Only then is CheckBill called.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string str = "";
            int num = 0;
            int num2 = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num, ref num2, ref str))
            {
                MessageBox.Show(str, "提示");
                return;
            }
            string info = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref info))
            {
                MessageBox.Show(info + "，不允许审核", "提示");
                return;
            }
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }
            MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Called by the first timer tick before the bill is shown; its body is empty.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Puts the new stamp image in place first and then disposes the old one. Images loaded
        /// with Bitmap.FromFile hold their file open until disposed, so replacing one without
        /// disposing keeps the file locked.
        /// </summary>
        private void SetPicImage(Image image)
        {
            Image old = this.pic1.Image;
            this.pic1.Image = image;
            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Turns the displayed bill into a new unsaved one. Header fields and grid rows stay as
        /// loaded, a new bill number is generated, and the audit labels are reset to the current
        /// maker. BillOld is not cleared, but the Add status makes Sub_SaveBill call AddBill, so
        /// the copy is inserted as a new record.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(this.BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
        }

        /// <summary>
        /// Reloads BillOld from the store before deciding, so the checks use stored values rather
        /// than the labels. Deletion is refused for a checked bill, for any HBillStatus above 1, or
        /// when the delete rule says no, and otherwise needs confirmation.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                string str = "";
                int num2 = 0;
                int num3 = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num2, ref num3, ref str))
                {
                    MessageBox.Show(str, "提示");
                }
                else
                {
                    string error = "";
                    if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref error))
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
                    else if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref error))
                    {
                        MessageBox.Show(error + "，不允许删除", "提示");
                    }
                    else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                        {
                            this.BillChange = true;
                            MessageBox.Show("删除成功", "提示");
                            // After deletion, a fresh bill object is used, and navigation starts
                            // from the deleted bill's number, which is still in txtHBillNo.
                            // Deleting a middle bill shows the next one. Deleting the last one
                            // falls back to the previous one. Deleting the only bill leaves the id
                            // at 0 and clears the form.
                            this.BillOld = new ClsHR_ContractBookBill();
                            this.Sub_Next();
                            if (this.BillOld.omodel.HInterID == 0L)
                            {
                                this.Sub_Prev();
                            }
                            if (this.BillOld.omodel.HInterID == 0L)
                            {
                                this.Sub_ClearBill();
                            }
                            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist;
                            this.Sub_OperStatus();
                        }
                        else
                        {
                            MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enters Edit mode only after the same stored-state checks as delete (reload ok,
        /// unchecked, HBillStatus not above 1, edit rule). The bill number is locked so the record
        /// keeps its number, and the updater label is set to the current user.
        /// </summary>
        private void Sub_EditBill()
        {
            if (Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                string str = "";
                int num2 = 0;
                int num3 = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num2, ref num3, ref str))
                {
                    MessageBox.Show(str, "提示");
                }
                else
                {
                    string info = "";
                    if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref info))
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
                    else if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref info))
                    {
                        MessageBox.Show(info + "，不允许修改", "提示");
                    }
                    else
                    {
                        this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit;
                        this.Sub_OperStatus();
                        this.txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
                        this.txtHBillNo.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Always starts from a fresh bill object. When no first bill can be read (for example an
        /// empty table), it falls back to creating a new bill rather than leaving the form blank.
        /// </summary>
        private void Sub_First()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist;
            this.BillOld = new ClsHR_ContractBookBill();
            if (this.BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }

        /// <summary>
        /// Acts only in Add/Edit mode, and marks the grid helper as editing on every key press.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View view = new ClsGy_Employee_View();
            ClsGy_Department_View view2 = new ClsGy_Department_View();
            ClsGy_Group_View view3 = new ClsGy_Group_View();
            ClsGy_Post_View view4 = new ClsGy_Post_View();
            if (this.grdStatus)
            {
                this.oSumGrid.EditStatus = true;
                // 0x76 is the F7 value of System.Windows.Forms.Keys. On the four date columns (5
                // booked, 6 start, 7 end, 10 reminder time) it opens a date picker for that cell.
                // The picked value is then copied into the live editor text, because the editor
                // text is what gets committed when editing ends.
                if (sKeyCode == 0x76)
                {
                    switch (sCol)
                    {
                        case 5:
                            ClsPub_BLL.Sub_SelectDate(this.grdMain, sRow, 5);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[5].Value);
                            break;

                        case 6:
                            ClsPub_BLL.Sub_SelectDate(this.grdMain, sRow, 6);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[6].Value);
                            break;

                        case 7:
                            ClsPub_BLL.Sub_SelectDate(this.grdMain, sRow, 7);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[7].Value);
                            break;

                        case 10:
                            ClsPub_BLL.Sub_SelectDate(this.grdMain, sRow, 10);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[10].Value);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the header group and colours grdMain as editable or view-only;
        /// whether grid cells accept edits is decided separately by grdStatus and CellBeginEdit.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Applies BillStatus to the toolbar. In Exist mode the choice also depends on the audit
        /// labels, so it must run after they are filled, which is why Sub_ShowBill calls it last.
        /// Statuses not listed in the switch leave everything unchanged.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist:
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
                    // Stamp choice from the labels. Checker "", closer "B": no stamp,
                    // check/edit/delete on. Checker "A", closer "": Checked stamp, only uncheck
                    // on. Checker "A", closer "B": Closed stamp, check and uncheck both off. The
                    // stamp files are read from Pic under AppPath each time.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.SetPicImage(null);
                    }
                    else if ((this.txtHCloseMan.Text.Trim() == "") && (this.txtHChecker.Text.Trim() != ""))
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        this.SetPicImage(Bitmap.FromFile(Pub_Class.ClsPub.AppPath + @"/Pic/Checked.jpg"));
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        this.SetPicImage(Bitmap.FromFile(Pub_Class.ClsPub.AppPath + @"/Pic/Closed.jpg"));
                    }
                    // A voided bill overrides the checked/closed result: every editing and
                    // workflow button is disabled and the Deleted stamp replaces any earlier one.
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
                        this.pic1.Visible = true;
                        this.SetPicImage(Bitmap.FromFile(Pub_Class.ClsPub.AppPath + @"/Pic/Deleted.jpg"));
                    }
                    this.Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;

                // Add and Edit set the same state. Navigation, new, modify, delete, check, copy
                // and preview are off; save, abandon and row add/delete are on; input is enabled
                // and the stamp is hidden.
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Add:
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
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;

                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit:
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
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Moves relative to the bill number shown in txtHBillNo, not the id. If there is no
        /// earlier bill, BillOld and the display stay as they were, but the status is still set to
        /// Bill_Exist.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist;
            if (this.BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Save is refused, in this order: no employee id in Tag (isLong gives 0); a bill number
        /// already used, checked with the current status and BillOld's id so an edited bill may
        /// keep its own number; or no grid row with a contract number.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (Pub_Class.ClsPub.isLong(this.txtHEmpID.Tag) == 0L)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            if (this.BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool hasRow = false;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!this.IsNullRow(i))
                {
                    hasRow = true;
                    break;
                }
            }
            if (!hasRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gates: Edit right, then the period of the header date. The period check also supplies
        /// the year and period stored on the bill.
        /// </summary>
        private bool Sub_SaveBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(HR_ContractBookBill.ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return false;
            }
            string str = "";
            int num = 0;
            int num2 = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref num, ref num2, ref str))
            {
                MessageBox.Show(str, "提示");
                return false;
            }
            this.BillNew = new ClsHR_ContractBookBill();
            this.lblCaption.Focus();
            if (!this.Sub_AllowSave())
            {
                return false;
            }
            // Edit and Bill_Update keep the stored id so ModifyBill updates the same record; in
            // Add mode the id is left as a new object has it.
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            else if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Update)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            this.BillNew.omodel.HYear = num;
            this.BillNew.omodel.HPeriod = num2;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            this.BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(this.txtHEmpID.Tag);
            this.BillNew.DetailColl = new List<ClsHR_ContractBookBillSub>();
            // Only rows with a contract number are saved. HEntryID comes from grid position, not
            // from the stored entry id in column 23. With rows 0 and 2 filled, the entries get 1
            // and 3. Dates are saved as short date strings of ClsPub.isDate's result.
            for (int i = 0; i <= (this.grdMain.RowCount - 1); i++)
            {
                if (Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[2].Value) != "")
                {
                    ClsHR_ContractBookBillSub model = new ClsHR_ContractBookBillSub {
                        HEntryID = i + 1,
                        HRemark = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[13].Value),
                        HSourceInterID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[14].Value),
                        HSourceEntryID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[15].Value),
                        HSourceBillType = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[0x11].Value),
                        HSourceBillNo = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[0x10].Value),
                        HRelationQty = Pub_Class.ClsPub.isDoule(this.grdMain.Rows[i].Cells[0x12].Value),
                        HRelationMoney = Pub_Class.ClsPub.isDoule(this.grdMain.Rows[i].Cells[0x13].Value),
                        HCloseMan = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[20].Value),
                        HEntryCloseDate = Pub_Class.ClsPub.isDate(this.grdMain.Rows[i].Cells[0x15].Value),
                        HCloseType = Pub_Class.ClsPub.isBool(this.grdMain.Rows[i].Cells[0x16].Value),
                        HContractNo = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[2].Value),
                        HContractComp = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[3].Value),
                        HContractType = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[4].Value),
                        HBookDate = Pub_Class.ClsPub.isDate(this.grdMain.Rows[i].Cells[5].Value).ToShortDateString(),
                        HContractBDate = Pub_Class.ClsPub.isDate(this.grdMain.Rows[i].Cells[6].Value).ToShortDateString(),
                        HContractEDate = Pub_Class.ClsPub.isDate(this.grdMain.Rows[i].Cells[7].Value).ToShortDateString(),
                        HIsEnd = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[8].Value),
                        HMsgUser = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[9].Value),
                        HMsgTime = Pub_Class.ClsPub.isDate(this.grdMain.Rows[i].Cells[10].Value).ToShortDateString(),
                        HMsgFlag = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[11].Value),
                        HMsgEndFlag = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[12].Value)
                    };
                    this.BillNew.DetailColl.Add(model);
                }
            }
            bool flag = false;
            // Add mode inserts with AddBill; any other status updates the record whose id was
            // copied from BillOld above.
            flag = this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add ? this.BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo) : this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (flag)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes the id held by BillNew after AddBill and the bill
                // is reloaded from the store. After an edit, the form keeps what was typed and
                // only returns to Exist mode.
                if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist;
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    this.Sub_ShowBill();
                }
                else if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist;
                }
                this.Sub_OperStatus();
                return true;
            }
            MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            return false;
        }

        /// <summary>
        /// Reads BillOld by its id. If that fails, the message is shown and the form is left
        /// untouched. Otherwise the form is cleared (which rebuilds the grid), then the employee
        /// name, header, audit labels and rows are filled in.
        /// </summary>
        public void Sub_ShowBill()
        {
            ClsGy_Employee_View view = new ClsGy_Employee_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.Sub_ClearBill();
            if (view.GetInfoByID(this.BillOld.omodel.HEmpID))
            {
                this.txtHEmpID.Text = view.omodel.HName;
                this.txtHEmpID.Tag = view.omodel.HItemID.ToString();
            }
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            this.txtHMaker.Text = this.BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = this.BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = this.BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = this.BillOld.omodel.HCloseMan;
            this.txtHCloseDate.Text = this.BillOld.omodel.HCloseDate;
            this.txtHDeleteMan.Text = this.BillOld.omodel.HDeleteMan;
            this.txtHDeleteDate.Text = this.BillOld.omodel.HDeleteDate;
            this.txtHUpDater.Text = this.BillOld.omodel.HUpDater;
            this.txtHUpDateDate.Text = this.BillOld.omodel.HUpDateDate;
            int i = 0;
            foreach (ClsHR_ContractBookBillSub model in this.BillOld.DetailColl)
            {
                // A row is added whenever the next index reaches the last existing row, so a blank
                // row stays below the data. Starting with 3 rows and two entries fills rows 0 and
                // 1 and adds nothing. A third entry adds a row first, giving 4 rows with row 3
                // blank. Added rows do not get the yes/no combo cells that initGrid creates.
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[2].Value = model.HContractNo;
                this.grdMain.Rows[i].Cells[3].Value = model.HContractComp;
                this.grdMain.Rows[i].Cells[4].Value = model.HContractType;
                this.grdMain.Rows[i].Cells[5].Value = model.HBookDate;
                this.grdMain.Rows[i].Cells[6].Value = model.HContractBDate;
                this.grdMain.Rows[i].Cells[7].Value = model.HContractEDate;
                this.grdMain.Rows[i].Cells[8].Value = model.HIsEnd;
                this.grdMain.Rows[i].Cells[9].Value = model.HMsgUser;
                this.grdMain.Rows[i].Cells[10].Value = model.HMsgTime;
                this.grdMain.Rows[i].Cells[11].Value = model.HMsgFlag;
                this.grdMain.Rows[i].Cells[12].Value = model.HMsgEndFlag;
                this.grdMain.Rows[i].Cells[13].Value = model.HRemark;
                this.grdMain.Rows[i].Cells[14].Value = model.HSourceInterID;
                this.grdMain.Rows[i].Cells[15].Value = model.HSourceEntryID;
                this.grdMain.Rows[i].Cells[0x10].Value = model.HSourceBillNo;
                this.grdMain.Rows[i].Cells[0x11].Value = model.HSourceBillType;
                this.grdMain.Rows[i].Cells[0x12].Value = model.HRelationQty;
                this.grdMain.Rows[i].Cells[0x13].Value = model.HRelationMoney;
                this.grdMain.Rows[i].Cells[20].Value = model.HCloseMan;
                this.grdMain.Rows[i].Cells[0x15].Value = model.HEntryCloseDate;
                this.grdMain.Rows[i].Cells[0x16].Value = model.HCloseType;
                this.grdMain.Rows[i].Cells[0x17].Value = model.HEntryID;
                i++;
            }
            // Totals and toolbar state are refreshed last, because Sub_OperStatus reads the
            // checker, closer and voider labels filled above.
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Starts from a fresh bill object and shows the last bill only when one is found;
        /// otherwise the display is left as it was.
        /// </summary>
        private void Sub_Last()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist;
            this.BillOld = new ClsHR_ContractBookBill();
            if (this.BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Moves to the bill after the number shown in txtHBillNo; when there is none, nothing is
        /// reloaded.
        /// </summary>
        private void Sub_Next()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Exist;
            if (this.BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Designer layout. grdMain starts read-only, and users cannot add or delete rows directly,
        /// so rows come from initGrid, the AddRow helper and Sub_ShowBill. timer1 is enabled here
        /// so its first tick runs the setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HR_ContractBookBill));
            this.Tool = new ToolStrip();
            this.set = new ToolStripButton();
            this.dy = new ToolStripButton();
            this.yl = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.xz = new ToolStripButton();
            this.xg = new ToolStripButton();
            this.sc = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.AddRow = new ToolStripButton();
            this.DelRow = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.bc = new ToolStripButton();
            this.fq = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.sh = new ToolStripButton();
            this.qsh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.sz = new ToolStripButton();
            this.syz = new ToolStripButton();
            this.xyz = new ToolStripButton();
            this.mz = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.fz = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.qt = new ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.审核ToolStripMenuItem = new ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.作废ToolStripMenuItem = new ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.tc = new ToolStripButton();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.mrlk = new ToolStripButton();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.bclk = new ToolStripButton();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.lblCaption = new Label();
            this.label2 = new Label();
            this.txtHBillNo = new TextBox();
            this.P1 = new Panel();
            this.pic1 = new PictureBox();
            this.gbUp = new GroupBox();
            this.txtHRemark = new TextBox();
            this.label20 = new Label();
            this.cmdHEmpID = new Button();
            this.txtHEmpID = new TextBox();
            this.label16 = new Label();
            this.dtpHDate = new DateTimePicker();
            this.label9 = new Label();
            this.panel2 = new Panel();
            this.txtHDeleteDate = new Label();
            this.label25 = new Label();
            this.txtHDeleteMan = new Label();
            this.label27 = new Label();
            this.txtHUpDateDate = new Label();
            this.label23 = new Label();
            this.txtHUpDater = new Label();
            this.label21 = new Label();
            this.txtHCloseDate = new Label();
            this.label19 = new Label();
            this.txtHCloseMan = new Label();
            this.label17 = new Label();
            this.txtHCheckDate = new Label();
            this.label15 = new Label();
            this.txtHChecker = new Label();
            this.label13 = new Label();
            this.txtHMakeDate = new Label();
            this.label11 = new Label();
            this.txtHMaker = new Label();
            this.label8 = new Label();
            this.timer1 = new Timer(this.components);
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.grdMain = new DataGridView();
            this.grdSum = new DataGridView();
            this.grdPrint = new DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((ISupportInitialize)this.pic1).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.grdMain).BeginInit();
            ((ISupportInitialize)this.grdSum).BeginInit();
            ((ISupportInitialize)this.grdPrint).BeginInit();
            base.SuspendLayout();
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = (Image)resources.GetObject("Tool.BackgroundImage");
            this.Tool.BackgroundImageLayout = ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new Size(22, 22);
            this.Tool.Items.AddRange(new ToolStripItem[] { this.set, this.dy, this.yl, this.toolStripSeparator2, this.xz, this.xg, this.sc, this.toolStripSeparator8, this.AddRow, this.DelRow, this.toolStripSeparator4, this.bc, this.fq, this.toolStripSeparator5, this.sh, this.qsh, this.toolStripSeparator1, this.sz, this.syz, this.xyz, this.mz, this.toolStripSeparator3, this.fz, this.toolStripSeparator6, this.qt, this.toolStripSeparator9, this.tc, this.toolStripSeparator12, this.mrlk, this.toolStripSeparator11,
                this.bclk, this.toolStripSeparator10 });
            this.Tool.Location = new Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new Padding(0);
            this.Tool.Size = new Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            this.set.AutoSize = false;
            this.set.Image = (Image)resources.GetObject("set.Image");
            this.set.ImageAlign = ContentAlignment.BottomCenter;
            this.set.ImageScaling = ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = Color.White;
            this.set.Name = "set";
            this.set.Size = new Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = ContentAlignment.BottomCenter;
            this.set.TextImageRelation = TextImageRelation.ImageAboveText;
            this.set.Click += new EventHandler(this.set_Click);
            this.dy.AutoSize = false;
            this.dy.Image = (Image)resources.GetObject("dy.Image");
            this.dy.ImageAlign = ContentAlignment.BottomCenter;
            this.dy.ImageScaling = ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = TextImageRelation.ImageAboveText;
            this.dy.Click += new EventHandler(this.dy_Click);
            this.yl.AutoSize = false;
            this.yl.Image = (Image)resources.GetObject("yl.Image");
            this.yl.ImageAlign = ContentAlignment.BottomCenter;
            this.yl.ImageScaling = ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = TextImageRelation.ImageAboveText;
            this.yl.Click += new EventHandler(this.yl_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 50);
            this.xz.AutoSize = false;
            this.xz.Image = (Image)resources.GetObject("xz.Image");
            this.xz.ImageAlign = ContentAlignment.BottomCenter;
            this.xz.ImageScaling = ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xz.Click += new EventHandler(this.xz_Click);
            this.xg.AutoSize = false;
            this.xg.Image = (Image)resources.GetObject("xg.Image");
            this.xg.ImageAlign = ContentAlignment.BottomCenter;
            this.xg.ImageScaling = ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xg.Click += new EventHandler(this.xg_Click);
            this.sc.AutoSize = false;
            this.sc.Image = (Image)resources.GetObject("sc.Image");
            this.sc.ImageAlign = ContentAlignment.BottomCenter;
            this.sc.ImageScaling = ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sc.Click += new EventHandler(this.sc_Click);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 50);
            this.AddRow.AutoSize = false;
            this.AddRow.Image = (Image)resources.GetObject("AddRow.Image");
            this.AddRow.ImageAlign = ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = TextImageRelation.ImageAboveText;
            this.AddRow.Click += new EventHandler(this.AddRow_Click);
            this.DelRow.AutoSize = false;
            this.DelRow.Image = (Image)resources.GetObject("DelRow.Image");
            this.DelRow.ImageAlign = ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = TextImageRelation.ImageAboveText;
            this.DelRow.Click += new EventHandler(this.DelRow_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 50);
            this.bc.AutoSize = false;
            this.bc.Image = (Image)resources.GetObject("bc.Image");
            this.bc.ImageAlign = ContentAlignment.BottomCenter;
            this.bc.ImageScaling = ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bc.Click += new EventHandler(this.bc_Click);
            this.fq.AutoSize = false;
            this.fq.Image = (Image)resources.GetObject("fq.Image");
            this.fq.ImageAlign = ContentAlignment.BottomCenter;
            this.fq.ImageScaling = ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = TextImageRelation.ImageAboveText;
            this.fq.Click += new EventHandler(this.fq_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 50);
            this.sh.AutoSize = false;
            this.sh.Image = (Image)resources.GetObject("sh.Image");
            this.sh.ImageAlign = ContentAlignment.BottomCenter;
            this.sh.ImageScaling = ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sh.Click += new EventHandler(this.sh_Click);
            this.qsh.AutoSize = false;
            this.qsh.Image = (Image)resources.GetObject("qsh.Image");
            this.qsh.ImageAlign = ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.qsh.Click += new EventHandler(this.qsh_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 50);
            this.sz.AutoSize = false;
            this.sz.Image = (Image)resources.GetObject("sz.Image");
            this.sz.ImageAlign = ContentAlignment.BottomCenter;
            this.sz.ImageScaling = ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sz.Click += new EventHandler(this.sz_Click);
            this.syz.AutoSize = false;
            this.syz.Image = (Image)resources.GetObject("syz.Image");
            this.syz.ImageAlign = ContentAlignment.BottomCenter;
            this.syz.ImageScaling = ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.syz.Click += new EventHandler(this.syz_Click);
            this.xyz.AutoSize = false;
            this.xyz.Image = (Image)resources.GetObject("xyz.Image");
            this.xyz.ImageAlign = ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xyz.Click += new EventHandler(this.xyz_Click);
            this.mz.AutoSize = false;
            this.mz.Image = (Image)resources.GetObject("mz.Image");
            this.mz.ImageAlign = ContentAlignment.BottomCenter;
            this.mz.ImageScaling = ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mz.Click += new EventHandler(this.mz_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 50);
            this.fz.AutoSize = false;
            this.fz.Image = (Image)resources.GetObject("fz.Image");
            this.fz.ImageAlign = ContentAlignment.BottomCenter;
            this.fz.ImageScaling = ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.fz.Click += new EventHandler(this.fz_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 50);
            this.qt.DropDownItems.AddRange(new ToolStripItem[] { this.关闭ToolStripMenuItem, this.反关闭ToolStripMenuItem, this.toolStripSeparator15, this.审核ToolStripMenuItem, this.反审核ToolStripMenuItem, this.toolStripSeparator14, this.作废ToolStripMenuItem, this.撤销作废ToolStripMenuItem, this.toolStripMenuItem1, this.隐藏列设置ToolStripMenuItem });
            this.qt.Image = (Image)resources.GetObject("qt.Image");
            this.qt.ImageAlign = ContentAlignment.BottomCenter;
            this.qt.ImageScaling = ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = TextImageRelation.ImageAboveText;
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new EventHandler(this.关闭ToolStripMenuItem_Click);
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new EventHandler(this.反关闭ToolStripMenuItem_Click);
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new Size(133, 6);
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new EventHandler(this.审核ToolStripMenuItem_Click);
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new EventHandler(this.反审核ToolStripMenuItem_Click);
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new Size(133, 6);
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new EventHandler(this.作废ToolStripMenuItem_Click);
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new EventHandler(this.撤销作废ToolStripMenuItem_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(133, 6);
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(6, 50);
            this.tc.AutoSize = false;
            this.tc.Image = (Image)resources.GetObject("tc.Image");
            this.tc.ImageAlign = ContentAlignment.BottomCenter;
            this.tc.ImageScaling = ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tc.Click += new EventHandler(this.tc_Click);
            this.toolStripSeparator12.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(6, 50);
            this.mrlk.Alignment = ToolStripItemAlignment.Right;
            this.mrlk.Image = (Image)resources.GetObject("mrlk.Image");
            this.mrlk.ImageAlign = ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mrlk.Click += new EventHandler(this.mrlk_Click);
            this.toolStripSeparator11.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(6, 50);
            this.bclk.Alignment = ToolStripItemAlignment.Right;
            this.bclk.Image = (Image)resources.GetObject("bclk.Image");
            this.bclk.ImageAlign = ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bclk.Click += new EventHandler(this.bclk_Click);
            this.toolStripSeparator10.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(6, 50);
            this.lblCaption.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblCaption.Location = new Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(31, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            this.txtHBillNo.BackColor = Color.Beige;
            this.txtHBillNo.ImeMode = ImeMode.NoControl;
            this.txtHBillNo.Location = new Point(90, 21);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            this.P1.BackColor = Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = DockStyle.Top;
            this.P1.Location = new Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new Size(937, 126);
            this.P1.TabIndex = 31;
            this.pic1.Location = new Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new Size(78, 41);
            this.pic1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            this.gbUp.BackColor = Color.Transparent;
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new Size(892, 82);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            this.txtHRemark.ImeMode = ImeMode.NoControl;
            this.txtHRemark.Location = new Point(90, 55);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new Size(763, 21);
            this.txtHRemark.TabIndex = 59;
            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Black;
            this.label20.Location = new Point(31, 59);
            this.label20.Name = "label20";
            this.label20.Size = new Size(53, 12);
            this.label20.TabIndex = 58;
            this.label20.Text = "备    注";
            this.cmdHEmpID.BackColor = Color.Transparent;
            this.cmdHEmpID.Image = (Image)resources.GetObject("cmdHEmpID.Image");
            this.cmdHEmpID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new Point(836, 21);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new Size(22, 22);
            this.cmdHEmpID.TabIndex = 82;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new EventHandler(this.cmdHEmpID_Click);
            this.txtHEmpID.BackColor = Color.Beige;
            this.txtHEmpID.ImeMode = ImeMode.NoControl;
            this.txtHEmpID.Location = new Point(670, 21);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new Size(166, 21);
            this.txtHEmpID.TabIndex = 81;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new EventHandler(this.cmdHEmpID_TextChanged);
            this.label16.AutoSize = true;
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(597, 24);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 12);
            this.label16.TabIndex = 80;
            this.label16.Text = "职    员";
            this.dtpHDate.Format = DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = ImeMode.NoControl;
            this.dtpHDate.Location = new Point(375, 21);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(314, 25);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            this.panel2.BackColor = Color.Lavender;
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
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(937, 93);
            this.panel2.TabIndex = 32;
            this.txtHDeleteDate.BackColor = Color.Transparent;
            this.txtHDeleteDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            this.label25.AutoSize = true;
            this.label25.BackColor = Color.Transparent;
            this.label25.ForeColor = SystemColors.ControlDarkDark;
            this.label25.Location = new Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            this.txtHDeleteMan.BackColor = Color.Transparent;
            this.txtHDeleteMan.ForeColor = SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            this.label27.AutoSize = true;
            this.label27.BackColor = Color.Transparent;
            this.label27.ForeColor = SystemColors.ControlDarkDark;
            this.label27.Location = new Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            this.txtHUpDateDate.BackColor = Color.Transparent;
            this.txtHUpDateDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            this.label23.AutoSize = true;
            this.label23.BackColor = Color.Transparent;
            this.label23.ForeColor = SystemColors.ControlDarkDark;
            this.label23.Location = new Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            this.txtHUpDater.BackColor = Color.Transparent;
            this.txtHUpDater.ForeColor = SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.Transparent;
            this.label21.ForeColor = SystemColors.ControlDarkDark;
            this.label21.Location = new Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            this.txtHCloseDate.BackColor = Color.Transparent;
            this.txtHCloseDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.Transparent;
            this.label19.ForeColor = SystemColors.ControlDarkDark;
            this.label19.Location = new Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            this.txtHCloseMan.BackColor = Color.Transparent;
            this.txtHCloseMan.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.Transparent;
            this.label17.ForeColor = SystemColors.ControlDarkDark;
            this.label17.Location = new Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            this.txtHCheckDate.BackColor = Color.Transparent;
            this.txtHCheckDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.ForeColor = SystemColors.ControlDarkDark;
            this.label15.Location = new Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            this.txtHChecker.BackColor = Color.Transparent;
            this.txtHChecker.ForeColor = SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.ForeColor = SystemColors.ControlDarkDark;
            this.label13.Location = new Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            this.txtHMakeDate.BackColor = Color.Transparent;
            this.txtHMakeDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.ForeColor = SystemColors.ControlDarkDark;
            this.label11.Location = new Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            this.txtHMaker.BackColor = Color.Transparent;
            this.txtHMaker.ForeColor = SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.ForeColor = SystemColors.ControlDarkDark;
            this.label8.Location = new Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(41, 692);
            this.panel1.TabIndex = 33;
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(39, 692);
            this.panel3.TabIndex = 34;
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = Color.WhiteSmoke;
            this.grdMain.BorderStyle = BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = DockStyle.Fill;
            this.grdMain.ImeMode = ImeMode.NoControl;
            this.grdMain.Location = new Point(41, 176);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new Size(937, 454);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = DockStyle.Bottom;
            this.grdSum.Location = new Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = ScrollBars.None;
            this.grdSum.Size = new Size(937, 19);
            this.grdSum.TabIndex = 45;
            this.grdPrint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Lavender;
            base.ClientSize = new Size(1017, 742);
            base.Controls.Add(this.grdMain);
            base.Controls.Add(this.grdSum);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.P1);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.panel3);
            base.Controls.Add(this.Tool);
            base.Controls.Add(this.grdPrint);
            this.ForeColor = Color.Black;
            base.KeyPreview = true;
            base.Name = "HR_ContractBookBill";
            this.Text = "合同记录编辑";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.HR_ContractBookBill_Load);
            base.Paint += new PaintEventHandler(this.HR_ContractBookBill_Paint);
            base.FormClosing += new FormClosingEventHandler(this.HR_ContractBookBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            ((ISupportInitialize)this.pic1).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.grdMain).EndInit();
            ((ISupportInitialize)this.grdSum).EndInit();
            ((ISupportInitialize)this.grdPrint).EndInit();
            base.ResumeLayout(false);
        }

        private void initGrid()
        {
            // Forces 24 columns, lets initGridFst prepare grdMain for this form's name, and then
            // sets the header texts.
            this.grdMain.ColumnCount = 0x18;
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, base.Name);
            this.grdMain.Columns[2].HeaderText = "合同编号";
            this.grdMain.Columns[3].HeaderText = "合同签约公司";
            this.grdMain.Columns[4].HeaderText = "合同类型";
            this.grdMain.Columns[5].HeaderText = "合同签订日期";
            this.grdMain.Columns[6].HeaderText = "合同生效日期";
            this.grdMain.Columns[7].HeaderText = "合同终止日期";
            this.grdMain.Columns[8].HeaderText = "合同是否已解除";
            this.grdMain.Columns[9].HeaderText = "被提醒人";
            this.grdMain.Columns[10].HeaderText = "预计提醒时间";
            this.grdMain.Columns[11].HeaderText = "是否提醒";
            this.grdMain.Columns[12].HeaderText = "提醒完毕";
            this.grdMain.Columns[1].HeaderText = "序号";
            this.grdMain.Columns[13].HeaderText = "备注";
            this.grdMain.Columns[14].HeaderText = "源单主内码";
            this.grdMain.Columns[0x10].HeaderText = "源单单号";
            this.grdMain.Columns[15].HeaderText = "源单子内码";
            this.grdMain.Columns[0x11].HeaderText = "源单类型";
            this.grdMain.Columns[0x12].HeaderText = "关联数量";
            this.grdMain.Columns[0x13].HeaderText = "关联金额";
            this.grdMain.Columns[20].HeaderText = "行关闭人";
            this.grdMain.Columns[0x15].HeaderText = "关闭时间";
            this.grdMain.Columns[0x16].HeaderText = "手工关闭";
            // Columns 0 and 14 to 23 (source ids, relation quantity and money, row close data and
            // stored entry id) are hidden; columns 1 to 13 stay visible.
            this.grdMain.Columns[14].Visible = false;
            this.grdMain.Columns[0x10].Visible = false;
            this.grdMain.Columns[15].Visible = false;
            this.grdMain.Columns[0x11].Visible = false;
            this.grdMain.Columns[0x12].Visible = false;
            this.grdMain.Columns[0x13].Visible = false;
            this.grdMain.Columns[0x15].Visible = false;
            this.grdMain.Columns[0x16].Visible = false;
            this.grdMain.Columns[20].Visible = false;
            this.grdMain.Columns[0].Visible = false;
            this.grdMain.Columns[0x17].Visible = false;
            // Builds the column list "2,3,4,5,6,7,8,9,10,11,12,13" from the constants, and passes
            // it with "18" (the relation quantity column) to initGridLast.
            string[] items = new string[] {
                HContractNoCol.ToString(), ",", HContractCompCol.ToString(), ",", HContractTypeCol.ToString(), ",", HBookDateCol.ToString(), ",", HContractBDateCol.ToString(), ",", HContractEDateCol.ToString(), ",",
                HIsEndCol.ToString(), ",", HMsgUserCol.ToString(), ",", HMsgTimeCol.ToString(), ",", HMsgFlagCol.ToString(), ",", HMsgEndFlagCol.ToString(), ",", HRemarkCol.ToString()
            };
            string grdColName = string.Concat(items);
            string nNullCol = HRelationQtyCol.ToString();
            DBUtility.Xt_BaseBillFun.initGridLast(grdColName, nNullCol, this.oSumGrid);
            // Replaces columns 8, 11 and 12 in each existing row with combo cells offering 是 and
            // 否. Rows added later by Sub_ShowBill or the row helper keep plain text cells in these
            // columns.
            int num2 = this.grdMain.Rows.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                cell.Items.Add("是");
                cell.Items.Add("否");
                this.grdMain.Rows[i].Cells[8] = cell;
                DataGridViewComboBoxCell cell2 = new DataGridViewComboBoxCell();
                cell2.Items.Add("是");
                cell2.Items.Add("否");
                this.grdMain.Rows[i].Cells[11] = cell2;
                DataGridViewComboBoxCell cell3 = new DataGridViewComboBoxCell();
                cell3.Items.Add("是");
                cell3.Items.Add("否");
                this.grdMain.Rows[i].Cells[12] = cell3;
            }
        }

        /// <summary>
        /// Fills the template's header fields by their Chinese names. The date uses
        /// Convert.ToString, so it prints in the current culture's general format, including the
        /// time part.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            this.Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            this.Report.FieldByName("日期").AsString = Convert.ToString(this.dtpHDate.Value);
            this.Report.FieldByName("职员").AsString = this.txtHEmpID.Text;
        }

        /// <summary>
        /// Copies detail records into the report from grdMain, using the hidden grdPrint and the
        /// value 2 as BLL.Utility.FillRecordToReport expects.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 2);
        }

        /// <summary>
        /// Opens the template dialog for this bill and does nothing with its result, so templates
        /// can be managed without printing.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp tmp = new Gy_OpenTmp
            {
                sBillName = ModName,
                sBillModel = this.ModCaption
            };
            tmp.ShowDialog();
        }

        /// <summary>
        /// Copies the first row of oTable into the header employee fields and into grid row i,
        /// marking column 0 with "*". Only Rows[0] is read whatever i is, and every named column
        /// must exist in the table.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            this.txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            this.txtHEmpID.Text = oTable.Rows[0]["职员"].ToString();
            this.grdMain.Rows[i].Cells[0].Value = "*";
            this.grdMain.Rows[i].Cells[2].Value = oTable.Rows[0]["合同编号"].ToString();
            this.grdMain.Rows[i].Cells[3].Value = oTable.Rows[0]["合同签约公司"].ToString();
            this.grdMain.Rows[i].Cells[4].Value = oTable.Rows[0]["合同类型"].ToString();
            this.grdMain.Rows[i].Cells[5].Value = oTable.Rows[0]["合同签订日期"].ToString();
            this.grdMain.Rows[i].Cells[6].Value = oTable.Rows[0]["合同生效日期"].ToString();
            this.grdMain.Rows[i].Cells[7].Value = oTable.Rows[0]["合同终止日期"].ToString();
            this.grdMain.Rows[i].Cells[8].Value = oTable.Rows[0]["合同是否已解除"].ToString();
            this.grdMain.Rows[i].Cells[9].Value = oTable.Rows[0]["被提醒人"].ToString();
            this.grdMain.Rows[i].Cells[10].Value = oTable.Rows[0]["预计提醒时间"].ToString();
            this.grdMain.Rows[i].Cells[11].Value = oTable.Rows[0]["是否提醒"].ToString();
            this.grdMain.Rows[i].Cells[12].Value = oTable.Rows[0]["提醒完毕"].ToString();
        }

        /// <summary>
        /// Drop-down menu handlers call the same workflow methods as the toolbar, so they pass the
        /// same right, period and rule gates.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        /// <summary>
        /// Lets the user choose hidden columns for this form's grid, then applies the saved choice
        /// to grdMain with ClsPub.HideGridView.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide hide = new Gy_GridView_Hide();
            hide.KeyItem = base.Name;
            hide.oGrd = this.grdMain;
            hide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(this.grdMain, base.Name, Pub_Class.ClsPub.AppPath);
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }
    }
}
