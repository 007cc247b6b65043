/*
 * Implements the edit window for a group pay settlement bill. It has a header of group,
 * department, date and money boxes, a piece-work grid (grdMain) of material, process and resource
 * rows, and a member grid (grdMainSec) of employees who share the pay. BillOld holds the bill
 * loaded from the database, and BillNew is rebuilt from the controls on every save. BillStatus
 * (browse, New or Edit) drives Sub_OperStatus, which enables toolbar buttons and locks or unlocks
 * the header. Rows are entered by hand with F7 lookups or pulled from source bills through
 * cmdSourceBillNo. After each cell edit, RowCount recomputes row money, the piece-work total, the
 * payable amount and each member's share; the first timer tick decides, from the BillStatus set by
 * the caller, whether to show BillOld or start a new bill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Threading;
using grproLib;
using BLL;
using DBUtility;
using DAL;
using SQLHelper;
using Pub_Class;
using Model;

namespace PayM
{
    public partial class Pay_GroupBalBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column indexes of grdMain, which initGrid creates with 34 columns so that 0 to 33 all
        /// exist. Sub_SaveBill, RowCount, Sub_WriteInForm and the F7 lookups all address cells
        /// through these constants, so renumbering one means checking each of them. Column 0 holds
        /// the "*" marker that Sub_WriteInForm writes on filled rows.
        /// </summary>
        public const System.Int16 HTagCol = 0;
        public const System.Int16 HSnoCol = 1;
        /// <summary>
        /// A grdMain row counts as a detail line only when this hidden cell parses to a nonzero
        /// long. IsNullRow and Sub_SaveBill both test this column, and RowCount also requires it
        /// before adding a row's money to the total.
        /// </summary>
        public const System.Int16 HMaterIDCol = 2;
        public const System.Int16 HMaterNumberCol = 3;
        public const System.Int16 HMaterNameCol = 4;
        public const System.Int16 HMaterModelCol = 5;
        public const System.Int16 HUnitIDCol = 6;
        public const System.Int16 HUnitNameCol = 7;
        /// <summary>
        /// Hidden process ID. RowCount adds a row's money to the piece-work total only when both
        /// this ID and the material ID are nonzero, so a row with a price but no process adds
        /// nothing.
        /// </summary>
        public const System.Int16 HProcIDCol = 8;
        public const System.Int16 HProcNumberCol = 9;
        public const System.Int16 HProcNameCol = 10;
        /// <summary>
        /// Hidden resource ID. It is the third key, after material and process, passed to
        /// LoadProcPrice when a unit price is looked up.
        /// </summary>
        public const System.Int16 HSourceIDCol = 11;
        public const System.Int16 HSourceNumberCol = 12;
        public const System.Int16 HSourceNameCol = 13;
        public const System.Int16 HTimesCol = 14;
        /// <summary>
        /// Quantity. Initgrid hides it for users without the ModRightNameQty right. Sub_SaveBill
        /// checks it against the hidden HSqtyCol bound unless the source type is manual entry.
        /// </summary>
        public const System.Int16 HQtyCol = 15;
        /// <summary>
        /// Unit price, filled by Sub_LoadProcPrice or Sub_WriteInForm. Sub_SaveBill rejects the
        /// whole save when any detail row still has a zero price here.
        /// </summary>
        public const System.Int16 HPriceCol = 16;
        /// <summary>
        /// Row money. RowCount sets it to price × quantity rounded to two places, and
        /// Sub_WriteInForm sets it when filling from a source bill. Sub_SaveBill stores the value
        /// as shown without recomputing it.
        /// </summary>
        public const System.Int16 HMoneyCol = 17;
        public const System.Int16 HRemarkCol = 18;
        public const System.Int16 HICMOInterIDCol = 19;
        public const System.Int16 HICMOBillNoCol = 20;
        public const System.Int16 HProcReportInterIDCol = 21;
        public const System.Int16 HProcReportEntryIDCol = 22;
        public const System.Int16 HProcReportBillNoCol = 23;
        public const System.Int16 HProcPlanInterIDCol = 24;
        public const System.Int16 HProcPlanEntryIDCol = 25;
        public const System.Int16 HProcPlanBillNoCol = 26;
        /// <summary>
        /// Source bill identity. Sub_WriteInForm copies it from the selected row's hmainID, hsubid
        /// and 单据号, and Sub_SaveBill writes it to the detail line.
        /// </summary>
        public const System.Int16 HSourceInterIDCol = 27;
        public const System.Int16 HSourceEntryIDCol = 28;
        public const System.Int16 HSourceBillNoCol = 29;
        public const System.Int16 HSourceBillTypeCol = 30;
        public const System.Int16 HRelationQtyCol = 31;
        public const System.Int16 HRelationMoneyCol = 32;
        /// <summary>
        /// Hidden copy of the source quantity, written by Sub_WriteInForm at the same time as
        /// HQtyCol. It is the bound Sub_SaveBill checks: for a source of 40, any quantity from 1 to
        /// 40 passes and 41 is refused.
        /// </summary>
        public const System.Int16 HSqtyCol = 33;

        /// <summary>
        /// Column indexes of grdMainSec, the member grid, which initGridSec creates with 22 columns
        /// (0 to 21). The same row index is also used to touch grdMain inside RowCount.
        /// </summary>
        public const System.Int16 SecHTagCol = 0;
        public const System.Int16 SecHSnoCol = 1;
        public const System.Int16 SecHEmpIDCol = 2;
        public const System.Int16 SecHEmpNumberCol = 3;
        public const System.Int16 SecHEmpNameCol = 4;
        /// <summary>
        /// Member rate. RowCount multiplies it by base hours to weight each member's share of the
        /// payable amount.
        /// </summary>
        public const System.Int16 SecHEmpRateCol = 5;
        /// <summary>
        /// Base hours. A member with zero here is neither weighted nor paid by RowCount, so newly
        /// loaded members with blank hours receive nothing until hours are entered.
        /// </summary>
        public const System.Int16 SecHBaseTimesCol = 6;
        public const System.Int16 SecHOverTimesCol = 7;
        public const System.Int16 SecHLeaveTimesCol = 8;
        public const System.Int16 SecHCTPrjIDCol = 9;
        public const System.Int16 SecHCTPrjNumberCol = 10;
        public const System.Int16 SecHCTPrjNameCol = 11;
        public const System.Int16 SecHBaseDaysCol = 12;
        public const System.Int16 SecHOverDaysCol = 13;
        public const System.Int16 SecHLeaveDaysCol = 14;
        /// <summary>
        /// Member's piece-work share. RowCount overwrites it whenever shares are redistributed.
        /// </summary>
        public const System.Int16 SecHMoneyCol = 15;
        public const System.Int16 SecHOtherSubsidyCol = 16;
        public const System.Int16 SecHOtherDeductCol = 17;
        /// <summary>
        /// Member payable = share + member subsidy − member deduction, written by RowCount. It is
        /// not read back by Sub_SaveBill.
        /// </summary>
        public const System.Int16 SecHYfCol = 18;
        /// <summary>
        /// Checkbox cell. Only members with it checked receive a share in RowCount; unchecked
        /// members have their share set to null and payable emptied.
        /// </summary>
        public const System.Int16 SecHIsPayCol = 19;
        /// <summary>
        /// Checkbox cell. Only members with it checked add base hours × rate to the weight total
        /// that RowCount divides the pay by.
        /// </summary>
        public const System.Int16 SecHAvgFlagCol = 20;
        public const System.Int16 SecHRemarkCol = 21;

        //模块名称
        public const string ModName = "2202";
        /// <summary>
        /// Used as the window title and caption in Load, and passed with ModName to the print
        /// template picker so templates are found for this bill.
        /// </summary>
        public const string ModCaption = "工资结算单（班组）";
        //模块控制权
        public const string ModRightName = "Pay_GroupBalBill";
        public const string ModRightNameEdit = "Pay_GroupBalBill_Edit";
        /// <summary>
        /// Right checked by both Sub_CheckBill and Sub_AbandonCheck, so one right covers auditing
        /// and un-auditing.
        /// </summary>
        public const string ModRightNameCheck = "Pay_GroupBalBill_Check";
        /// <summary>
        /// Right checked by both Sub_CloseBill and Sub_Cancel.
        /// </summary>
        public const string ModRightNameClose = "Pay_GroupBalBill_Close";
        /// <summary>
        /// Right checked by the void and unvoid methods (Sub_Cancelltion and
        /// Sub_AbandonCancelltion); Sub_DeleteBill does not check it.
        /// </summary>
        public const string ModRightNameDelete = "Pay_GroupBalBill_Delete";
        /// <summary>
        /// Without this right, initGrid hides both the price and money columns of grdMain.
        /// </summary>
        public const string ModRightNameMoney = "Pay_GroupBalBill_Money";
        /// <summary>
        /// Without this right, initGrid hides the quantity column of grdMain.
        /// </summary>
        public const string ModRightNameQty = "Pay_GroupBalBill_Qty";
        /// <summary>
        /// Container for non-visual components; timer1 is created with it, so Dispose releases the
        /// timer too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton bc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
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
        /// <summary>
        /// Enabled at startup. The first tick turns it off again, so the bill load it triggers runs
        /// once, after the constructor and Load have finished.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.ToolStripButton fz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Hidden stamp picture. Sub_OperStatus shows it with Checked, Closed or Deleted images in
        /// browse mode and hides it in New and Edit.
        /// </summary>
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Set to true after any successful save, status change or delete attempt. The code that
        /// opened this form can use it to know the data may have changed.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Bill built from the form at save time. Sub_SaveBill replaces it with a fresh object each
        /// time, so no old detail lines survive. Sub_AddBill and Sub_CopyBill also read its
        /// BillType to generate a bill number.
        /// </summary>
        public DAL.ClsPay_GroupBalBill BillNew = new DAL.ClsPay_GroupBalBill();
        /// <summary>
        /// Bill currently shown. Its omodel.HInterID is the target of edit, delete, audit, close
        /// and void calls, and the navigation methods load into it.
        /// </summary>
        public DAL.ClsPay_GroupBalBill BillOld = new DAL.ClsPay_GroupBalBill();
        /// <summary>
        /// Current mode of the window. Sub_OperStatus switches on it, and timer1_Tick reads it once
        /// to decide between showing BillOld and starting a new bill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus = new Pub_Class.ClsPub.Enum_BillStatus();
        public long KeyID = 0;
        /// <summary>
        /// Ties grdMain to its one-row sum grid grdSum once Load has run. The shared row, sum and
        /// edit helpers all receive this object rather than the grids.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// Same pairing for grdMainSec and grdSumSec, used by the member-grid handlers and
        /// initGridSec.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGridSec = new ClsGridViewSum();
        /// <summary>
        /// Print report object, recreated by Sub_SetReport for every preview or print.
        /// </summary>
        private grproLib.GridppReport Report;
        /// <summary>
        /// Text editor currently hooked for F7 handling. Both grids share this one field; each
        /// grid's CellEndEdit removes its own handler and sets it back to null.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Hidden grid passed to Utility.FillRecordToReport when the report fetches detail records.
        /// </summary>
        private DataGridView grdPrint;
        private ToolStripButton set;
        private ToolStripButton dy;
        private Button cmdHDeptID;
        private TextBox txtHOtherDeduct;
        private Label label6;
        private TextBox txtHPayMoney;
        private Label label5;
        private TextBox txtHOtherSubsidy;
        private Label label3;
        private TextBox txtHInnerBillNo;
        private Label label22;
        private TextBox txtHRemark;
        private Label label20;
        private Button cmdHGroupID;
        private Label label18;
        private TextBox txtHGroupID;
        private TextBox txtHSumMoney;
        private Label label1;
        private Button cmdSourceBillNo;
        private TextBox textBox2;
        private Label label14;
        private ComboBox cmbSourceBillType;
        private Label label10;
        private DateTimePicker dtpHDate;
        private Label label9;
        private TextBox txtHExplanation;
        private Label label7;
        private Label label2;
        private TextBox txtHBillNo;
        private Label label4;
        private TextBox txtHDeptID;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGridView grdMain;
        private DataGridView grdSum;
        private DataGridView grdMainSec;
        private DataGridView grdSumSec;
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
        /// <summary>
        /// True in New and Edit modes, false in browse. It gates the F7 lookups, the CellLeave work
        /// and the AllowEdit decision in both grids.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// Disposes the components container, which owns timer1, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the toolbar Tool with its Click handlers, the header box gbUp that
        /// Sub_LrtextStatus enables or disables as a whole, the footer panel2 of audit labels, and
        /// tabControl1, whose two pages each dock a detail grid above a one-row sum grid. Both
        /// detail grids start ReadOnly with user row adding off. txtHGroupID and txtHDeptID start
        /// with Tag "0", the value Sub_AllowSave treats as nothing chosen. Load, Paint and
        /// FormClosing are wired here as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_GroupBalBill));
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
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.txtHOtherDeduct = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHPayMoney = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHOtherSubsidy = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmdHGroupID = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHGroupID = new System.Windows.Forms.TextBox();
            this.txtHSumMoney = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdSourceBillNo = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbSourceBillType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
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
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grdMainSec = new System.Windows.Forms.DataGridView();
            this.grdSumSec = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSumSec)).BeginInit();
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
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
            this.toolStripSeparator6,
            this.qt,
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
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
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
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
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
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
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
            this.mrlk.Size = new System.Drawing.Size(60, 47);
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
            this.bclk.Size = new System.Drawing.Size(60, 47);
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
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 227);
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
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.txtHOtherDeduct);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHPayMoney);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHOtherSubsidy);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.cmdHGroupID);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHGroupID);
            this.gbUp.Controls.Add(this.txtHSumMoney);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.cmbSourceBillType);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Location = new System.Drawing.Point(14, 34);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 186);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(268, 73);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 94;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // txtHOtherDeduct
            // 
            this.txtHOtherDeduct.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHOtherDeduct.Location = new System.Drawing.Point(678, 73);
            this.txtHOtherDeduct.Name = "txtHOtherDeduct";
            this.txtHOtherDeduct.Size = new System.Drawing.Size(184, 21);
            this.txtHOtherDeduct.TabIndex = 93;
            this.txtHOtherDeduct.TextChanged += new System.EventHandler(this.txtHOtherDeduct_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(606, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 92;
            this.label6.Text = "其他扣款";
            // 
            // txtHPayMoney
            // 
            this.txtHPayMoney.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHPayMoney.Location = new System.Drawing.Point(396, 76);
            this.txtHPayMoney.Name = "txtHPayMoney";
            this.txtHPayMoney.ReadOnly = true;
            this.txtHPayMoney.Size = new System.Drawing.Size(184, 21);
            this.txtHPayMoney.TabIndex = 91;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(321, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 90;
            this.label5.Text = "应支付工资";
            // 
            // txtHOtherSubsidy
            // 
            this.txtHOtherSubsidy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHOtherSubsidy.Location = new System.Drawing.Point(678, 46);
            this.txtHOtherSubsidy.Name = "txtHOtherSubsidy";
            this.txtHOtherSubsidy.Size = new System.Drawing.Size(184, 21);
            this.txtHOtherSubsidy.TabIndex = 89;
            this.txtHOtherSubsidy.TextChanged += new System.EventHandler(this.txtHOtherSubsidy_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(606, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 88;
            this.label3.Text = "其他补贴";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(678, 20);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(184, 21);
            this.txtHInnerBillNo.TabIndex = 87;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(599, 23);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 12);
            this.label22.TabIndex = 86;
            this.label22.Text = "内部单据号";
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(102, 154);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(760, 21);
            this.txtHRemark.TabIndex = 85;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(26, 157);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 84;
            this.label20.Text = "备    注";
            // 
            // cmdHGroupID
            // 
            this.cmdHGroupID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHGroupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHGroupID.Image")));
            this.cmdHGroupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHGroupID.Location = new System.Drawing.Point(268, 46);
            this.cmdHGroupID.Name = "cmdHGroupID";
            this.cmdHGroupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHGroupID.TabIndex = 83;
            this.cmdHGroupID.UseVisualStyleBackColor = false;
            this.cmdHGroupID.Click += new System.EventHandler(this.cmdHGroupID_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(30, 51);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 81;
            this.label18.Text = "班    组";
            // 
            // txtHGroupID
            // 
            this.txtHGroupID.BackColor = System.Drawing.Color.Beige;
            this.txtHGroupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGroupID.Location = new System.Drawing.Point(102, 46);
            this.txtHGroupID.Name = "txtHGroupID";
            this.txtHGroupID.Size = new System.Drawing.Size(166, 21);
            this.txtHGroupID.TabIndex = 82;
            this.txtHGroupID.Tag = "0";
            this.txtHGroupID.TextChanged += new System.EventHandler(this.txtHGroupID_TextChanged);
            this.txtHGroupID.Leave += new System.EventHandler(this.txtHGroupID_Leave);
            // 
            // txtHSumMoney
            // 
            this.txtHSumMoney.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSumMoney.Location = new System.Drawing.Point(396, 48);
            this.txtHSumMoney.Name = "txtHSumMoney";
            this.txtHSumMoney.ReadOnly = true;
            this.txtHSumMoney.Size = new System.Drawing.Size(184, 21);
            this.txtHSumMoney.TabIndex = 80;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(321, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 79;
            this.label1.Text = "计件工资";
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((System.Drawing.Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new System.Drawing.Point(561, 102);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new System.Drawing.Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 78;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new System.EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new System.Drawing.Point(395, 103);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(166, 21);
            this.textBox2.TabIndex = 77;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(323, 107);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 76;
            this.label14.Text = "选 单 号";
            // 
            // cmbSourceBillType
            // 
            this.cmbSourceBillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceBillType.FormattingEnabled = true;
            this.cmbSourceBillType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbSourceBillType.Items.AddRange(new object[] {
            "产品入库单",
            "产品入库单(红单)",
            "调拨单",
            "生产任务单",
            "工序汇报单",
            "生产汇报单",
            "手工录入"});
            this.cmbSourceBillType.Location = new System.Drawing.Point(102, 101);
            this.cmbSourceBillType.Name = "cmbSourceBillType";
            this.cmbSourceBillType.Size = new System.Drawing.Size(184, 20);
            this.cmbSourceBillType.TabIndex = 75;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(28, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 74;
            this.label10.Text = "源单类型";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(395, 20);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(184, 21);
            this.dtpHDate.TabIndex = 73;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(320, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 72;
            this.label9.Text = "日    期";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(102, 127);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(762, 21);
            this.txtHExplanation.TabIndex = 71;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(25, 133);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 70;
            this.label7.Text = "摘    要";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(30, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 66;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(102, 20);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 67;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(30, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 68;
            this.label4.Text = "部    门";
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(102, 73);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 69;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            this.txtHDeptID.Leave += new System.EventHandler(this.txtHDeptID_Leave);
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
            this.panel2.Location = new System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(12, 16);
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
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(41, 277);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(937, 372);
            this.tabControl1.TabIndex = 47;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdMain);
            this.tabPage1.Controls.Add(this.grdSum);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(929, 346);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "生产汇报";
            this.tabPage1.UseVisualStyleBackColor = true;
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
            this.grdMain.Location = new System.Drawing.Point(3, 3);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(923, 321);
            this.grdMain.TabIndex = 45;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(3, 324);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(923, 19);
            this.grdSum.TabIndex = 46;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grdMainSec);
            this.tabPage2.Controls.Add(this.grdSumSec);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(929, 346);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "工时汇报";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grdMainSec
            // 
            this.grdMainSec.AllowUserToAddRows = false;
            this.grdMainSec.AllowUserToDeleteRows = false;
            this.grdMainSec.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMainSec.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMainSec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMainSec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMainSec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMainSec.Location = new System.Drawing.Point(3, 3);
            this.grdMainSec.Name = "grdMainSec";
            this.grdMainSec.ReadOnly = true;
            this.grdMainSec.RowHeadersWidth = 30;
            this.grdMainSec.RowTemplate.Height = 23;
            this.grdMainSec.Size = new System.Drawing.Size(923, 321);
            this.grdMainSec.TabIndex = 46;
            this.grdMainSec.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMainSec_Scroll);
            this.grdMainSec.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMainSec_CellBeginEdit);
            this.grdMainSec.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMainSec_CellLeave);
            this.grdMainSec.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMainSec_CellEndEdit);
            this.grdMainSec.RowHeadersWidthChanged += new System.EventHandler(this.grdMainSec_RowHeadersWidthChanged);
            this.grdMainSec.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMainSec_EditingControlShowing);
            this.grdMainSec.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMainSec_ColumnWidthChanged);
            // 
            // grdSumSec
            // 
            this.grdSumSec.AllowUserToAddRows = false;
            this.grdSumSec.AllowUserToDeleteRows = false;
            this.grdSumSec.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSumSec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSumSec.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSumSec.Location = new System.Drawing.Point(3, 324);
            this.grdSumSec.Name = "grdSumSec";
            this.grdSumSec.ReadOnly = true;
            this.grdSumSec.RowTemplate.Height = 23;
            this.grdSumSec.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSumSec.Size = new System.Drawing.Size(923, 19);
            this.grdSumSec.TabIndex = 47;
            // 
            // Pay_GroupBalBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "Pay_GroupBalBill";
            this.Text = "工资结算单（班组）编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_GroupBalBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Pay_GroupBalBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pay_GroupBalBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMainSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSumSec)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the controls. Loading a bill waits for the first timer tick, which gives the
        /// caller time to set BillStatus and BillOld after construction.
        /// </summary>
        public Pay_GroupBalBill()
        {
            InitializeComponent();   
        }

        //清空单据窗体显示内容
        public void Sub_ClearBill()
        {
            // The shared helper clears the controls inside gbUp. The audit labels live in panel2,
            // outside gbUp, so they are reset one by one below.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            
            // A cleared form is about to hold a new bill, so the maker shows the current user
            // while the other audit fields stay empty.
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
            // Rebuilding both grids drops every row and reapplies column headers and right-based
            // visibility.
            initGrid();
            initGridSec();
        }

        //编辑单据
        private void Sub_EditBill()
        {
            string PrivateError = "";
            // Reloads BillOld from the database by its ID before any check, so the audit and
            // status tests use stored values rather than what is on screen.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref PrivateError))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // Three refusals in order: already audited, status past New, then the shared edit
            // rule, whose reason text is shown followed by "不允许修改".
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > (Int16)ClsPub.Enum_HBillStatus.New)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许修改", "提示");
                return;
            }
            // Edit mode enables save, abandon and row buttons and unlocks the header. The bill
            // number box is then disabled because an edit keeps the existing number.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            this.txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        //删除单据
        private void Sub_DeleteBill()
        {
            string PrivateError = "";
            // Same reload and the same three refusals as Sub_EditBill, followed by a confirmation
            // before anything is deleted.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref PrivateError))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            if (BillOld.omodel.HBillStatus > (Int16)ClsPub.Enum_HBillStatus.New)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure BillChange is still set, and the reason comes from the shared
                // ClsPub.sExeReturnInfo string filled by DeleteBill.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    System.Windows.Forms.MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }

                BillChange = true;
                System.Windows.Forms.MessageBox.Show("删除成功", "提示");

                // After a delete, a fresh BillOld is used to find a neighbour by the bill number
                // still shown in txtHBillNo: next first, then previous. An ID still zero after
                // both means nothing was found, and the form is cleared instead.
                BillOld = new DAL.ClsPay_GroupBalBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                // Back to browse mode so the toolbar matches whatever bill, or empty form, is now
                // shown.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass;
                Sub_OperStatus();
            }
        }


        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves column widths under the form name for grdMain and under the form name plus
            // "Sec" for grdMainSec, the same keys initGridFst and mrlk_Click use.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain,this.Name );
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMainSec, this.Name+"Sec");
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Acts on whichever grid is the active control by comparing its name. When focus is on
            // any other control, the click does nothing.
            if (this.ActiveControl.Name == "grdMain")
            {
                DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
            }
            else if (this.ActiveControl.Name == "grdMainSec")
            {
                DBUtility.Xt_BaseBillFun.AddRow(oSumGridSec);
            }
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            // Same focus test as AddRow_Click, deleting the current row through the grid's sum
            // helper.
            if (this.ActiveControl.Name == "grdMain")
            {
                DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
            }
            else if (this.ActiveControl.Name == "grdMainSec")
            {
                DBUtility.Xt_BaseBillFun.DelRow(oSumGridSec);
            }
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores default widths for both grids using the same layout keys bclk_Click saves
            // under.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMainSec, this.Name+"Sec");

        }

        private void Sub_AbandonBill()
        {
            // Only asks when there are unsaved changes (New or Edit). Confirming calls Sub_First,
            // which reloads the first bill, or starts a fresh one when none exist, and so discards
            // the edits.
            if ((BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit) || (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.New))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        private void Pay_GroupBalBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray underline under each audit value label in panel2. The label bounds are
            // already relative to panel2 because the labels are its children, so they serve
            // directly as line coordinates. The pen and graphics object are disposed on every
            // paint.
            System.Drawing.Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(System.Drawing.Color.Gray);
            p.Width = 1.0f;
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));

            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height)); 
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
            
        }

        private void Pay_GroupBalBill_Load(object sender, EventArgs e)
        {
            // Binds the two helpers to their grids and sum grids. This must happen before
            // initGrid, initGridSec or SetSumGrid run, and the timer's first tick, which triggers
            // them, comes after Load.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            oSumGridSec.NoCol = 1;
            oSumGridSec.ogrdMain = this.grdMainSec;
            oSumGridSec.oGridsum = this.grdSumSec;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        //第一张
        private void Sub_First()
        {
            string PrivateError = "";

            // Browse mode is set before loading so that Sub_ShowBill and Sub_OperStatus treat the
            // result as a stored bill.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass;
            BillOld = new DAL.ClsPay_GroupBalBill();
            // A fresh BillOld asks for the first bill. When the database has none, the window
            // drops straight into a new bill.
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        //上一张
        private void Sub_Prev()
        {
            string PrivateError = "";

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass;
            // Searches relative to the number in txtHBillNo. When there is no earlier bill,
            // nothing is redisplayed and BillOld keeps its current data, which is how
            // Sub_DeleteBill detects that no neighbour was found.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //下一张
        private void Sub_Next()
        {
            string PrivateError = "";

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass;
            // Same as Sub_Prev in the other direction, keyed on the bill number shown.
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //末张
        private void Sub_Last()
        {
            string PrivateError = "";

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass;
            BillOld = new DAL.ClsPay_GroupBalBill();
            // Fresh BillOld, then the last bill. If none exists, the screen is left as it was.
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        //审核单据
        private void Sub_CheckBill()
        {
            // Order of checks: user right, then the shared audit rule with its reason text, then
            // the database audit. Only a successful audit sets BillChange and redisplays the bill,
            // which also refreshes the stamp and buttons.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string PrivateError = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反审核
        private void Sub_AbandonCheck()
        {
            // Mirrors Sub_CheckBill, using the same audit right and the shared un-audit rule.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string PrivateError = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许反审核", "提示");
                return;
            }

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //关闭
        private void Sub_CloseBill()
        {
            string PrivateError = "";
            // Close follows the same right, rule, database call and redisplay sequence, under the
            // close right.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许关闭", "提示");
                return;
            }
            
            if(BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反关闭
        private void Sub_Cancel()
        {
            string PrivateError = "";
            // Reopens a closed bill under the same close right. The rule's reason text is shown
            // with "不允许恢复".
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //作废单据
        private void Sub_Cancelltion()
        {
            string PrivateError = "";
            // Voids the bill under the delete right. After a success, the redisplayed footer shows
            // the void person, and Sub_OperStatus then locks the bill and shows the Deleted stamp.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反作废
        private void Sub_AbandonCancelltion()
        {
            string PrivateError = "";
            // Undoes a void under the delete right, using the same sequence as the other status
            // changes.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref PrivateError))
            {
                MessageBox.Show(PrivateError + "，不允许恢复正常", "提示");
                return;
            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }

        }

        #region 工具条窗口处理部分

        /// <summary>
        /// Toolbar handlers only forward to the Sub_ methods. Sub_OperStatus keeps each button
        /// enabled only in the modes where its method applies.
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

        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves grdMain's column widths.
            this.Close();
        }

        #endregion

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Locks or unlocks the whole header box at once and tints grdMain to show the mode.
            // grdMainSec's color is not changed here.
            if (TextEnabled)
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

        private void Sub_CopyBill()
        {
            // Copy keeps the header and both grids of the bill on screen and switches to New, so
            // the next save calls AddBill and creates a separate record.
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.New;
            Sub_OperStatus();

            // A new number is generated because the copied bill would otherwise carry the number
            // of the original.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            // Audit fields are reset because the copy has not been made, audited, closed or voided
            // by anyone yet.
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

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off before anything else, so this load runs exactly once.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // In browse mode, shows the bill the caller placed in BillOld; otherwise, starts a new
            // bill and refreshes grdMain's sum row.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void Pay_GroupBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.New;
            // Only grdMain's widths are saved on close; the member grid's widths are saved only
            // through bclk_Click.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //增加新单据
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so the current ID becomes zero and the next save
            // goes through AddBill.
            BillNew = new DAL.ClsPay_GroupBalBill();
            BillOld = new DAL.ClsPay_GroupBalBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.New;
            // Mode is switched before the clear so the grids are rebuilt while editing is enabled.
            // The bill number is generated after the clear, because clearing gbUp would otherwise
            // erase it.
            Sub_OperStatus();

            Sub_ClearBill();

            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        private void SetPicImage(Image oImage)
        {
            // Image.FromFile keeps its file open until the image is disposed, so the previous
            // stamp image is disposed once it has been replaced.
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            if (oOld != null)
            {
                oOld.Dispose();
            }
        }

        public void Sub_OperStatus()
        {
            // Browse mode reads the footer labels, so it must run after the bill's audit values
            // have been displayed. For example, a bill with a checker and no closer gets un-audit
            // enabled, edit and delete disabled, and the Checked stamp.
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass:
                    yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    this.tc.Enabled = true;

                    fz.Enabled = true;

                    // An empty checker label means the bill is unaudited, so it can be audited,
                    // edited and deleted, and no stamp is shown.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))   //已经审核，尚未关闭
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        SetPicImage(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else    //审核关闭
                    {
                        // Reached only when both the checker and closer labels are filled: nothing
                        // but navigation, new, copy and print stays usable.
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        SetPicImage(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A void person overrides all of the above because it runs last: editing,
                    // saving and auditing are disabled, and the Deleted stamp replaces any other.
                    if (txtHDeleteMan.Text.Trim() != "")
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
                        SetPicImage(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Browse mode always locks the header and clears grdStatus, which stops F7
                    // lookups and cell edits.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // New mode disables navigation, auditing, printing and copying, so the unsaved
                // bill cannot be left except by save, abandon or exit.
                case Pub_Class.ClsPub.Enum_BillStatus.New:
                    yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;

                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;

                    fz.Enabled = false;

                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                // Edit mode enables and disables exactly the same controls as New. The two modes
                // differ only in how Sub_SaveBill stores the bill.
                case Pub_Class.ClsPub.Enum_BillStatus.Edit:
                    yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;

                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;

                    fz.Enabled = false;

                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                default:
                    break;
            }
        }

        private Boolean Sub_AllowSave()
        {
            // Checked in this order: group, department, duplicate bill number, then at least one
            // detail row. The first failure shows its message and stops. A Tag of "0", which is
            // set whenever a lookup box is emptied, counts as nothing chosen.
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("部门没有选择！", "提示");
                return false;
            }

            // The duplicate check receives the trimmed number together with the current mode and
            // BillOld's ID.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // Only grdMain needs a filled row; a bill with no member rows can still pass this
            // check.
            bool tag = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    tag = true;
                    break;

                }
            }
            if (!tag)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        private Boolean Sub_SaveBill()
        {
            ClsPay_GroupBalBillSub obillsub = new ClsPay_GroupBalBillSub();
            ClsPay_GroupBalBillEmp obillemp = new ClsPay_GroupBalBillEmp();
            // BillNew is replaced before anything is read, so a save that fails partway leaves no
            // half-filled detail lists behind for the next attempt.
            BillNew = new DAL.ClsPay_GroupBalBill();

            // Moving focus to the caption label ends any cell edit in progress, so CellEndEdit
            // commits it and RowCount recalculates before cell values are read.
            lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // Edit carries the stored ID so ModifyBill updates the same record. A new bill keeps
            // ID zero for AddBill.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.deleted)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            Int32 i;
            Boolean b;
            string err = "";
            int fnYear = 0;
            int fnPeriod = 0;
            // The bill date must fall in an accounting year and period the shared check accepts.
            // The derived year and period are stored with the bill.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref fnYear, ref fnPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return false;
            }
            BillNew.omodel.HYear = fnYear;
            BillNew.omodel.HPeriod = fnPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HOtherSubsidy = ClsPub.isDoule(txtHOtherSubsidy.Text);
            BillNew.omodel.HOtherDeduct = ClsPub.isDoule(txtHOtherDeduct.Text);
            BillNew.omodel.HSumMoney = ClsPub.isDoule(txtHSumMoney.Text);
            BillNew.omodel.HPayMoney = ClsPub.isDoule(txtHPayMoney.Text);
            BillNew.omodel.HPayType = 2;
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            BillNew.DetailColl = new List<ClsPay_GroupBalBillSub>();
            // Rows without a material ID are skipped, but the entry ID is still the grid row index
            // + 1, so filled rows 0 and 2 become entries 1 and 3.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    ClsPay_GroupBalBillSub oBalBillSub = new ClsPay_GroupBalBillSub();

                    oBalBillSub.HEntryID = i + 1;
                    oBalBillSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oBalBillSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oBalBillSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oBalBillSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oBalBillSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oBalBillSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oBalBillSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);

                    oBalBillSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oBalBillSub.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value);
                    oBalBillSub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    oBalBillSub.HTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[HTimesCol].Value);
                    // Manually entered bills accept any quantity. For source-based rows, a
                    // positive quantity may not exceed the source quantity HSqty, and a negative
                    // (red) quantity may not go below it. For example, if HSqty is -5, then -3 is
                    // allowed and -6 is rejected. When the signs differ or one side is zero, the
                    // save stops with a message.
                    if (cmbSourceBillType.Text.Trim() == "手工录入")
                    {
                        oBalBillSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    }
                    else if ((ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) > 0) && (ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value) > 0))
                    {
                        if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) <= ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value))
                        {
                            oBalBillSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                            if (oBalBillSub.HQty == 0)
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0");
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量超过总数");
                            return false;
                        }
                    }
                    else if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) < 0 && ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value) < 0)
                    {
                        if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) >= ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value))
                        {
                            oBalBillSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                            if (oBalBillSub.HQty == 0)
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0");
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量超过总数");
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量为0或与总数正负不符");
                        return false;
                    }

                    // A zero price refuses the whole save, naming the grid row. Nothing is
                    // written, because the database call only comes after both loops.
                    oBalBillSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    if (oBalBillSub.HPrice == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，工价不能为0");
                        return false;
                    }

                    // The money value is taken exactly as shown in the grid, as RowCount last
                    // computed it or as Sub_WriteInForm filled it.
                    oBalBillSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    oBalBillSub.HICMOInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HICMOInterIDCol].Value);
                    oBalBillSub.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HICMOBillNoCol].Value);
                    oBalBillSub.HProcReportInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportInterIDCol].Value);
                    oBalBillSub.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportEntryIDCol].Value);
                    oBalBillSub.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcReportBillNoCol].Value);
                    oBalBillSub.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanInterIDCol].Value);
                    oBalBillSub.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanEntryIDCol].Value);
                    oBalBillSub.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcPlanBillNoCol].Value);
                    oBalBillSub.HSourceID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value);
                    // The source bound is stored with the line, so it is still available when the
                    // bill is reloaded and saved again.
                    oBalBillSub.HSqty = ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value);


                    BillNew.DetailColl.Add(oBalBillSub);
                }
            }

            BillNew.DetailEmpColl = new List<ClsPay_GroupBalBillEmp>();
            // Member rows without an employee ID are skipped, and their entry IDs follow the same
            // row index + 1 rule as the detail lines.
            for (i = 0; i <= grdMainSec.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value) != 0)
                {
                    ClsPay_GroupBalBillEmp oBalBillEmp = new ClsPay_GroupBalBillEmp();

                    oBalBillEmp.HEntryID = i + 1;
                    oBalBillEmp.HRemark = ClsPub.isStrNull(grdMainSec.Rows[i].Cells[SecHRemarkCol].Value);
                    oBalBillEmp.HEmpID = ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value);
                    oBalBillEmp.HCTPrjID = ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHCTPrjIDCol].Value);
                    oBalBillEmp.HEmpRate = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value);
                    oBalBillEmp.HBaseTimes = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value);
                    oBalBillEmp.HOverTimes = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOverTimesCol].Value);
                    oBalBillEmp.HLeaveTimes = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHLeaveTimesCol].Value);
                    oBalBillEmp.HBaseDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseDaysCol].Value);
                    oBalBillEmp.HOverDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOverDaysCol].Value);
                    oBalBillEmp.HLeaveDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHLeaveDaysCol].Value);
                    oBalBillEmp.HMoney = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHMoneyCol].Value);
                    oBalBillEmp.HOtherSubsidy = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherSubsidyCol].Value);
                    oBalBillEmp.HOtherDeduct = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherDeductCol].Value);
                    // The two checkbox cells are converted with isBool, the same conversion
                    // RowCount uses when it decides sharing.
                    oBalBillEmp.HIsPay = ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHIsPayCol].Value);
                    oBalBillEmp.HAvgFlag = ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHAvgFlagCol].Value);

                    BillNew.DetailEmpColl.Add(oBalBillEmp);
                }
            }

            // New bills are inserted. Every other mode updates the record whose ID was copied from
            // BillOld above.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.New)
            {
                b = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                b = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (b)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, the new ID is copied into BillOld and the bill is reloaded from
                // the database. After an edit, only the mode changes, and the screen keeps the
                // values just saved.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.New)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatusClass;
                }

                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #region  网格处理部分

        //明细表格初始化
        private void initGrid()
        {
            // 34 columns match the constants 0 to 33. initGridFst is keyed by the form name, the
            // same key under which bclk_Click and FormClosing save widths.
            grdMain.ColumnCount = 34;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            grdMain.Columns[HMaterIDCol].HeaderText = "";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HProcIDCol].HeaderText = "";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcNameCol].HeaderText = "工序名称";
            grdMain.Columns[HSourceIDCol].HeaderText = "";
            grdMain.Columns[HSourceNumberCol].HeaderText = "资源代码";
            grdMain.Columns[HSourceNameCol].HeaderText = "资源名称";
            grdMain.Columns[HUnitIDCol].HeaderText = "";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位";
            grdMain.Columns[HTimesCol].HeaderText = "工时";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "工价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HICMOInterIDCol].HeaderText = "生产任务单ID";
            grdMain.Columns[HICMOBillNoCol].HeaderText = "生产任务单号";
            grdMain.Columns[HProcReportInterIDCol].HeaderText = "工序汇报单ID";
            grdMain.Columns[HProcReportEntryIDCol].HeaderText = "工序汇报单子ID";
            grdMain.Columns[HProcReportBillNoCol].HeaderText = "工序汇报单号";
            grdMain.Columns[HProcPlanInterIDCol].HeaderText = "工序计划单ID";
            grdMain.Columns[HProcPlanEntryIDCol].HeaderText = "工序计划单子ID";
            grdMain.Columns[HProcPlanBillNoCol].HeaderText = "工序计划单号";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";

            // ID columns, the tag column and the source-quantity bound are hidden because users
            // only see codes and names.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HSourceIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HSqtyCol].Visible = false;

            // Rights are checked each time the grid is rebuilt, so visibility follows the current
            // user at every clear or source fill.
            if (!Pub_Class.ClsPub.Security_Log(Pay_GroupBalBill.ModRightNameQty, 1, false, Pub_Class.ClsPub.CurUserName))
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }

            if (!Pub_Class.ClsPub.Security_Log(Pay_GroupBalBill.ModRightNameMoney, 1, false, Pub_Class.ClsPub.CurUserName))
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
            }
            // Both lists are comma-joined column indexes. fs2 evaluates to "15,14,17" (quantity,
            // hours, money); fs lists quantity, the three codes, unit, hours, price, money and
            // remark. The leading "" in fs2 makes the whole expression string concatenation from
            // the start.
            string fs = HQtyCol + "," + HMaterNumberCol + "," + HProcNumberCol + "," + HSourceNumberCol + "," + HUnitNameCol + "," + HTimesCol + "," + HPriceCol + "," + HMoneyCol + "," + HRemarkCol;
            string fs2 = "" + HQtyCol + "," + HTimesCol + "," + HMoneyCol;
            DBUtility.Xt_BaseBillFun.initGridLast(fs, fs2, oSumGrid);
        }

        //人员表格初始化
        private void initGridSec()
        {
            // 22 columns match the member constants 0 to 21, and the "Sec" suffix keeps the saved
            // layout separate from grdMain's.
            grdMainSec.ColumnCount = 22;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMainSec, this.Name + "Sec");

            grdMainSec.Columns[SecHEmpIDCol].HeaderText = "职员ID";
            grdMainSec.Columns[SecHEmpNumberCol].HeaderText = "职员代码";
            grdMainSec.Columns[SecHEmpNameCol].HeaderText = "职员名称";
            grdMainSec.Columns[SecHEmpRateCol].HeaderText = "职员系数";
            grdMainSec.Columns[SecHBaseTimesCol].HeaderText = "基本工时";
            grdMainSec.Columns[SecHOverTimesCol].HeaderText = "加班工时";
            grdMainSec.Columns[SecHLeaveTimesCol].HeaderText = "请假工时";
            grdMainSec.Columns[SecHCTPrjIDCol].HeaderText = "核算ID";
            grdMainSec.Columns[SecHCTPrjNumberCol].HeaderText = "核算方式代码";
            grdMainSec.Columns[SecHCTPrjNameCol].HeaderText = "核算方式";
            grdMainSec.Columns[SecHBaseDaysCol].HeaderText = "基本天数";
            grdMainSec.Columns[SecHOverDaysCol].HeaderText = "加班天数";
            grdMainSec.Columns[SecHLeaveDaysCol].HeaderText = "请假天数";
            grdMainSec.Columns[SecHMoneyCol].HeaderText = "计件工资";
            grdMainSec.Columns[SecHOtherSubsidyCol].HeaderText = "其他补贴";
            grdMainSec.Columns[SecHOtherDeductCol].HeaderText = "其他扣款";
            grdMainSec.Columns[SecHYfCol].HeaderText = "应付工资";
            grdMainSec.Columns[SecHIsPayCol].HeaderText = "是否支付";
            grdMainSec.Columns[SecHAvgFlagCol].HeaderText = "是否分摊";
            grdMainSec.Columns[SecHSnoCol].HeaderText = "序号";
            grdMainSec.Columns[SecHRemarkCol].HeaderText = "备注";

            // IDs, overtime and leave hours, the accounting-method columns and the day counts are
            // hidden. fs2 still lists several of these hidden columns.
            grdMainSec.Columns[SecHTagCol].Visible = false;
            grdMainSec.Columns[SecHEmpIDCol].Visible = false;
            grdMainSec.Columns[SecHCTPrjIDCol].Visible = false;
            grdMainSec.Columns[SecHOverTimesCol].Visible = false;
            grdMainSec.Columns[SecHLeaveTimesCol].Visible = false;
            grdMainSec.Columns[SecHLeaveTimesCol].Visible = false;
            grdMainSec.Columns[SecHCTPrjNumberCol].Visible = false;
            grdMainSec.Columns[SecHCTPrjNameCol].Visible = false;
            grdMainSec.Columns[SecHBaseDaysCol].Visible = false;
            grdMainSec.Columns[SecHOverDaysCol].Visible = false;
            grdMainSec.Columns[SecHLeaveDaysCol].Visible = false;
            // Same two index lists as in initGrid, built from the member columns; fs2 here lists
            // the hour, day, money, subsidy and deduction columns.
            string fs = SecHEmpNumberCol + "," + SecHEmpRateCol + "," + SecHCTPrjNumberCol + "," + SecHBaseTimesCol + "," + SecHOverTimesCol + "," + SecHLeaveTimesCol + "," + SecHBaseDaysCol + "," + SecHOverDaysCol + "," + SecHLeaveDaysCol + "," + SecHMoneyCol + "," + SecHOtherSubsidyCol + "," + SecHOtherDeductCol + "," + SecHIsPayCol + "," + SecHAvgFlagCol + "," + SecHYfCol;
            string fs2 = "" + SecHBaseTimesCol + "," + SecHOverTimesCol + "," + SecHLeaveTimesCol + "," + SecHBaseDaysCol + "," + SecHOverDaysCol + "," + SecHLeaveDaysCol + "," + SecHMoneyCol + "," + SecHOtherSubsidyCol + "," + SecHOtherDeductCol;
            DBUtility.Xt_BaseBillFun.initGridLast(fs, fs2, oSumGridSec);

            // Replaces the two flag cells in every existing row with centred two-state checkbox
            // cells starting at 0. This runs after initGridLast so it applies to the rows present
            // once the grid is set up.
            for (int i = 0; i < grdMainSec.Rows.Count; i++)
            {
                //オブジェクト用意
                DataGridViewCheckBoxCell chkcell1 = new DataGridViewCheckBoxCell();
                DataGridViewCheckBoxCell chkcell2 = new DataGridViewCheckBoxCell();
                chkcell1.ThreeState = false;
                chkcell2.ThreeState = false;
                chkcell1.Value = 0;
                chkcell2.Value = 0;
                //中央寄せ
                chkcell1.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                chkcell2.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //値をセットする
                grdMainSec.Rows[i].Cells[SecHIsPayCol] = chkcell1;
                grdMainSec.Rows[i].Cells[SecHAvgFlagCol] = chkcell2;
            }
        }

        //计算总额
        private void RowCount(System.Int32 sRow, System.Int32 sTag)
        {
            // Refreshes names for the given row in both grids, then recalculates totals and shares
            // the pay among members. The same row index is used in grdMain and grdMainSec; a
            // member row past the end of grdMainSec is skipped.
            ClsIF_Employee_View oEmployee = new ClsIF_Employee_View();
            ClsIF_Material_View oMaterial = new ClsIF_Material_View();
            ClsIF_Unit_View oUnit = new ClsIF_Unit_View();
            ClsIF_Process_View oProc = new ClsIF_Process_View();
            ClsIF_Source_View oSource = new ClsIF_Source_View();
            // Names are refreshed from the typed codes, but the hidden ID cells are left alone;
            // IDs change only through F7 lookups or source fills.
            if (oMaterial.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oMaterial.omodel.HName;
                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oMaterial.omodel.HModel;
                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oMaterial.omodel.HUnitName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
            }

            if (oProc.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HProcNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProc.omodel.HName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
            }
            if (oSource.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HSourceNameCol].Value = oSource.omodel.HName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HSourceNameCol].Value = "";
            }

            // The member lookup is guarded by the row count because the row index comes from
            // grdMain edits too and may lie beyond grdMainSec's rows.
            if (sRow < grdMainSec.RowCount && oEmployee.GetInfoByNumber(ClsPub.isStrNull(grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value)))
            {
                grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = oEmployee.omodel.HName;
                grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = oEmployee.omodel.HEmpRate;
            }
            else if (sRow < grdMainSec.RowCount)
            {
                grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = "";
                grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = "";
            }
            // Row money and member payable are recomputed only when sTag is 0; every caller in
            // this window passes 0.
            if (sTag == 0)
            {
                double hvalue = 0;
                // Money = price × quantity, then rounded to two places, e.g. price 12.5 × quantity
                // 8 = "100". With no price, the cell is emptied before rounding.
                if ((ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) != 0) || (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) != 0))
                {
                    hvalue = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = hvalue.ToString();
                }
                else
                {
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = "";
                }
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value, 2);

                double hvalue2 = 0;
                // A member row's payable is money + subsidy − deduction, filled only when that
                // member already has money.
                if (sRow < grdMainSec.RowCount && ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHMoneyCol].Value) != 0)
                {
                    hvalue2 = ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHMoneyCol].Value) + ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHOtherSubsidyCol].Value) - ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHOtherDeductCol].Value);
                    grdMainSec.Rows[sRow].Cells[SecHYfCol].Value = hvalue2.ToString();
                }
                else if (sRow < grdMainSec.RowCount)
                {
                    grdMainSec.Rows[sRow].Cells[SecHYfCol].Value = "";
                }
            }
            double total = 0;
            int i;
            // Piece-work total over grdMain rows that have a material ID, a process ID and nonzero
            // money. It is shown rounded in txtHSumMoney.
            for (i = 0; i < grdMain.RowCount; i++)
            {
                if ((ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0) && (ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0) && (ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value) != 0))
                {
                    total = total + ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                }
            }
            txtHSumMoney.Text = ClsPub.isDoule(total.ToString(), 2);

            double total2 = 0;
            // Weight total = Σ base hours × rate over members with an ID, nonzero hours and the
            // share flag. For example, member A with 8 h at rate 1.0 and member B with 6 h at rate
            // 1.5 give 8 + 9 = 17.
            for (i = 0; i < grdMainSec.RowCount; i++)
            {
                if (ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value) != 0 && ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) != 0 && ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHAvgFlagCol].Value) == true)
                {
                    total2 = total2 + ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) * ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value);
                }
            }
            string avg = "0";
            // Payable = total − header deduction + header subsidy, rounded to two places, e.g. 340
            // − 20 + 30 = 350. It is written before the weight test, so the header updates even
            // when nobody is weighted.
            avg = ClsPub.isDoule((total - ClsPub.isDoule(txtHOtherDeduct.Text) + ClsPub.isDoule(txtHOtherSubsidy.Text)), 2);
            txtHPayMoney.Text = avg;
            double avg2 = 0;
            // With no weights there is nothing to divide by, so the existing member shares are
            // left as they are.
            if (total2 == 0)
            {
                return;
            }
            // Pay per weighted hour, e.g. 350 / 17 ≈ 20.588.
            avg2 = ClsPub.isDoule(avg) / total2;
            string avg3 = "0";
            for (int k = 0; k < grdMainSec.RowCount; k++)
            {
                // Each member with an ID and hours who is marked to be paid gets hours × rate ×
                // per-unit, rounded: A gets 8 × 20.588 = 164.71, B gets 9 × 20.588 = 185.29,
                // together 350.00. The payment flag is tested here, separately from the share flag
                // used in the weights.
                if (ClsPub.isLong(grdMainSec.Rows[k].Cells[SecHEmpIDCol].Value) != 0 && ClsPub.isDoule(grdMainSec.Rows[k].Cells[SecHBaseTimesCol].Value) != 0)
                {
                    if (ClsPub.isBool(grdMainSec.Rows[k].Cells[SecHIsPayCol].Value) == true)
                    {
                        avg3 = ClsPub.isDoule(ClsPub.isDoule(grdMainSec.Rows[k].Cells[SecHBaseTimesCol].Value) * ClsPub.isDoule(grdMainSec.Rows[k].Cells[SecHEmpRateCol].Value) * avg2, 2);
                        grdMainSec.Rows[k].Cells[SecHMoneyCol].Value = avg3;
                        if (ClsPub.isDoule(avg3) != 0)
                        {
                            grdMainSec.Rows[k].Cells[SecHYfCol].Value = (ClsPub.isDoule(avg3) + ClsPub.isDoule(grdMainSec.Rows[k].Cells[SecHOtherSubsidyCol].Value) - ClsPub.isDoule(grdMainSec.Rows[k].Cells[SecHOtherDeductCol].Value)).ToString();
                        }
                        else
                        {
                            grdMainSec.Rows[k].Cells[SecHYfCol].Value = "";
                        }
                    }
                    else
                    {
                        // Members not marked to be paid lose any previous share and payable, even
                        // though they may still count in the weight total.
                        grdMainSec.Rows[k].Cells[SecHMoneyCol].Value = null;
                        grdMainSec.Rows[k].Cells[SecHYfCol].Value = "";
                    }
                }
            }
        }

        //格内检查
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // Column 3 is HMaterNumberCol. For it the method returns false and leaves
            // oSumGrid.EditStatus untouched; every other column clears EditStatus and returns
            // true.
            int r = oCell.Row;
            int c = oCell.Col;
            switch (c)
            {
                case 3:
                    return false;
                default:
                    break;
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        //行检查
        private bool CheckGridRow(int Row)
        {

            Pub_Class.Cell oCell = new Pub_Class.Cell();

            // Returns true for every row, so the checks in the two CellLeave handlers never block
            // anything.
            return true;
        }

        private void Sub_GridKey(System.Int32 sKeyCode, System.Int32 sRow, System.Int32 sCol, System.Windows.Forms.DataGridViewTextBoxEditingControl oEdit)
        {
            // Lookups only work in New or Edit. Each key press while editing marks oSumGrid as
            // being edited.
            if (!grdStatus)
            {
                return;
            }

            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // Key value 118 is F7. On the material, resource and process code columns, F7
                // opens a picker, writes the chosen ID, code and name into the row, and then
                // reloads the unit price for the new combination.
                case 118:// F7
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            ClsBaseSelect_InterFace.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNameCol, HUnitNameCol);
                            // The chosen code is copied into the open editor because ending the
                            // edit writes the editor's text back into the cell, which would
                            // otherwise restore the old code.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HSourceNumberCol:
                            ClsBaseSelect_InterFace.SetGridBySource(grdMain, sRow, HSourceIDCol, HSourceNumberCol, HSourceNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                        // A unit change does not reload the price, since the price lookup uses
                        // only material, process and resource.
                        case HUnitNameCol:
                            ClsBaseSelect_InterFace.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNameCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNameCol].Value);
                            break;
                        case HProcNumberCol:
                            ClsBaseSelect_InterFace.SetGridByProc(grdMain, sRow, HProcIDCol, HProcNumberCol, HProcNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HProcNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;

                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        //人员表格按键
        private void Sub_GridKeySec(System.Int32 sKeyCode, System.Int32 sRow, System.Int32 sCol, System.Windows.Forms.DataGridViewTextBoxEditingControl oEdit)
        {
            // F7 on the member code column opens the employee picker. On a pick, the chosen ID is
            // read again with GetInfoByID, and the row gets ID, code, name and rate with both
            // flags checked, so the member is weighted and paid by default. A cancelled pick or a
            // failed reload clears the row's ID, code, name and rate.
            ClsIF_Employee_View oEmp=new ClsIF_Employee_View();
            if (!grdStatus)
            {
                return;
            }

            oSumGridSec.EditStatus = true;
            switch (sKeyCode)
            {
                case 118:// F7
                    switch (sCol)
                    {
                        case SecHEmpNumberCol:
                            
                                oEmp.WherePart = "";
                                if (oEmp.RefreshView())
                                {
                                    if (oEmp.GetInfoByID(oEmp.oModel.HItemID))
                                    {
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = oEmp.omodel.HItemID.ToString();
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value = oEmp.omodel.HNumber;
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = oEmp.omodel.HName;
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = oEmp.omodel.HEmpRate;
                                        this.grdMainSec.Rows[sRow].Cells[SecHIsPayCol].Value = true;
                                        this.grdMainSec.Rows[sRow].Cells[SecHAvgFlagCol].Value = true;
                                        oEdit.Text = oEmp.omodel.HNumber;

                                    }
                                    else
                                    {
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = 0;
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value = "";
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = "";
                                        this.grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = 0;
                                    }
                                }
                                else
                                {
                                    this.grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = 0;
                                    this.grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value = "";
                                    this.grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = "";
                                    this.grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = 0;
                                }
                           

                            break;

                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        //判断明细行是否为空
        private bool IsNullRow(int Row)
        {
            // Delegates to the shared helper, with HMaterIDCol as the column that decides whether
            // a grdMain row is empty.
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled whenever the shared AllowEdit helper returns true for the
            // current mode and column.
            int MyCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus, oSumGrid, MyCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the sum row aligned with grdMain's columns after scrolling and redraws the
            // current-row marker.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Recalculates money, totals and shares for the edited row, then unhooks the F7
            // handler. EditingControlShowing adds a new handler each time an editor opens, so
            // without the unhook one key press would run the lookup several times.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            this.RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                // Removing a new delegate instance works because delegates that point to the same
                // method on the same object compare equal.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }

            // Only in edit modes: refreshes the sum row and runs the row check for the cell just
            // left.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {

            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text editors get the F7 hook; checkbox and other editor types are ignored.
            if (grdMain.CurrentCell != null && (e.Control is DataGridViewTextBoxEditingControl))
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the key value and the current cell position of grdMain, plus the shared
            // editor, to Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void EditingControl_KeyDownSec(object sender, KeyEventArgs e)
        {
            // Member-grid counterpart, routed to Sub_GridKeySec with grdMainSec's current cell.
            Sub_GridKeySec(e.KeyValue, grdMainSec.CurrentRow.Index, grdMainSec.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion

        private void yl_Click(object sender, EventArgs e)
        {
            // Lets the user pick a print template for this bill type. Only a confirmed pick builds
            // the report and opens the preview.
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = Pay_GroupBalBill.ModName;
            ofrm.sBillModel = Pay_GroupBalBill.ModCaption;
            ofrm.ShowDialog();
            if (ofrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(ofrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Fills the report's header fields by name, so the chosen template must define fields
            // called 单据号, 日期, 部门 and 表头备注. The department field gets the name shown in the box,
            // not its ID.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Copies grdMain's rows into the report through the hidden grdPrint, passing the
            // material ID column to the helper.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, Pay_GroupBalBill.HMaterIDCol);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template picker only for managing templates; its result is not used.
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = Pay_GroupBalBill.ModName;
            ofrm.sBillModel = Pay_GroupBalBill.ModCaption;
            ofrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same picker as preview, but a confirmed pick prints directly.
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = Pay_GroupBalBill.ModName;
            ofrm.sBillModel = Pay_GroupBalBill.ModCaption;
            ofrm.ShowDialog();
            if (ofrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(ofrm.sOpenTmp);
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is built each time, and both event handlers are attached to that
            // instance before it is returned to preview or print.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet fsDataSet = new DataSet();
            ClsCN oCN = new ClsCN();
            // The grid is rebuilt, so a source selection replaces all existing grdMain rows.
            // Changelock is held while rows are added and released before the sum row is
            // refreshed.
            oSumGrid.Changelock = true;

            initGrid();

            // i counts every selected entry. Each recognised type code adds one grid row, queries
            // its database view by the entry's main and sub IDs (both passed through isLong), and
            // writes the first result row into grid row i.
            int i = -1;
            foreach (BillSelect oBill in oList)
            {
                i += 1;
                if (oBill.BillType == "41")//调拨单
                {
                    grdMain.Rows.Add();
                    // DoEvents lets the window repaint and process input between rows and queries
                    // while a long selection is filled.
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                    fsDataSet = oCN.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) + " and hsubid=" + ClsPub.isLong(oBill.BillSubID) + "", "h_v_Kf_MoveStockBillList_K3");

                    Sub_WriteInForm(fsDataSet.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                }
                if (oBill.BillType == "2")//产品入库单
                {
                    grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                    fsDataSet = oCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) + " and hsubid=" + ClsPub.isLong(oBill.BillSubID) + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(fsDataSet.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                }

                //生产任务单
                if (oBill.BillType == "85")
                {
                    grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                    fsDataSet = oCN.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) + " and hsubid=" + ClsPub.isLong(oBill.BillSubID) + "", "h_v_Sc_ICMOBillList_K3");

                    Sub_WriteInForm(fsDataSet.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                }

                //工序汇报单
                if (oBill.BillType == "3714")
                {
                    grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                    fsDataSet = oCN.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + ClsPub.isLong(oBill.BillMainID) + " and hsubid=" + ClsPub.isLong(oBill.BillSubID) + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(fsDataSet.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                }

                //产品入库单(红单)
                if (oBill.BillType == "551")
                {
                    grdMain.Rows.Add();
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                    fsDataSet = oCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) + " and hsubid=" + ClsPub.isLong(oBill.BillSubID) + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(fsDataSet.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();//刷新消息队列
                }
            }
            // Sums are refreshed only once, after all rows are in, because the lock held during
            // filling suppresses that work.
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Reads only the first row of the returned table. Material, process and resource IDs
            // are extracted first because the price lookup needs all three.
            Int64 thMaterID = 0;
            Int64 thProcID = 0;
            Int64 thSourceID = 0;
            thMaterID = ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            thProcID = ClsPub.isLong(oTable.Rows[0]["HProcID"]);
            thSourceID = ClsPub.isLong(oTable.Rows[0]["HSourceID"]);
            ClsGy_ProcPrice_Ctl oProcPrice = new ClsGy_ProcPrice_Ctl();

            // Department and group are overwritten from every source row, so with several selected
            // rows the header ends up showing the last row's values.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            txtHGroupID.Tag = oTable.Rows[0]["HGroupID"].ToString();
            txtHGroupID.Text = oTable.Rows[0]["班组名称"].ToString();
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();

            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["HProcID"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();

            grdMain.Rows[i].Cells[HSourceIDCol].Value = oTable.Rows[0]["HSourceID"].ToString();
            grdMain.Rows[i].Cells[HSourceNumberCol].Value = oTable.Rows[0]["资源代码"].ToString();
            grdMain.Rows[i].Cells[HSourceNameCol].Value = oTable.Rows[0]["资源名称"].ToString();

            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();

            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isDoule(oTable.Rows[0]["工时"]);
            // The source quantity goes into both the visible quantity and the hidden HSqtyCol
            // bound, so the user can lower the quantity before saving but not raise it.
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);

            grdMain.Rows[i].Cells[HSqtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
            // Price comes from the price table for the row's material, process and resource. Money
            // is quantity × that price, unrounded, e.g. 40 × 2.5 = 100.
            grdMain.Rows[i].Cells[HPriceCol].Value = oProcPrice.LoadProcPrice(thMaterID, thProcID, thSourceID, true);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]) * oProcPrice.LoadProcPrice(thMaterID, thProcID, thSourceID, true);

            // The source main ID, entry ID and bill number are kept so the saved line stays linked
            // to the bill it came from.
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hmainID"]);
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["单据号"]);
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hsubid"]);
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // A confirmed pick sets the name and ID and reloads the group's members. A cancelled
            // pick empties the text, and the TextChanged handler then resets the Tag to "0".
            ClsIF_Group_View ogroup=new ClsIF_Group_View();
            if (ogroup.RefreshView())
            {
                txtHGroupID.Text = ogroup.oModel.HName;
                txtHGroupID.Tag = ogroup.oModel.HItemID.ToString();
                Sub_LoadEmployee();
            }
            else
            {
                txtHGroupID.Text = "";
            }
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // An empty box always means no group, so a stale ID cannot survive after the text is
            // cleared.
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same pattern as the group button, without reloading any members.
            ClsIF_Department_View oDept = new ClsIF_Department_View();
            if (oDept.RefreshView())
            {
                txtHDeptID.Text = oDept.oModel.HName;
                txtHDeptID.Tag = oDept.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // An emptied department box resets its Tag to "0", which Sub_AllowSave refuses.
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void grdMainSec_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Passes the member row index to RowCount, which also refreshes the grdMain row with
            // the same index before redistributing shares.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);

            this.RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                // Removes the member-grid key handler, the one added by
                // grdMainSec_EditingControlShowing.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDownSec);
                EditingControl = null;
            }
        }

        private void grdMainSec_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }

            // Edit modes only, same as grdMain_CellLeave but working through the member grid's
            // helper.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            if (!CheckGridRow(oSumGridSec.OldCell.Row))
            {

            }
        }

        private void grdMainSec_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }

        private void grdMainSec_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMainSec.CurrentCell != null && (e.Control is DataGridViewTextBoxEditingControl))
            {
                // Hooks F7 for member-grid editors through the same EditingControl field that
                // grdMain uses.
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDownSec);
            }
        }

        private void grdMainSec_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }

        private void grdMainSec_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            oSumGridSec.DisplayCurRow();
        }

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Picks the source list by the combo text. Transfer bills, product receipts, red
            // product receipts and process reports each open their own selector. Any other choice,
            // including manual entry, does nothing. Only a confirmed selection refills grdMain.
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                Cls_S_K3_MoveStockBill oSBill = new Cls_S_K3_MoveStockBill();

                if (oSBill.Refresh(""))
                {
                    this.FillSelectData(oSBill.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                Cls_S_K3_ProdInBillList oSBill2 = new Cls_S_K3_ProdInBillList();

                if (oSBill2.Refresh(""))
                {
                    FillSelectData(oSBill2.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                Cls_S_K3_ProdInBillList2 oSBill3 = new Cls_S_K3_ProdInBillList2();

                if (oSBill3.Refresh(""))
                {
                    FillSelectData(oSBill3.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                Cls_S_Sc_ProcessReport oSBill4 = new Cls_S_Sc_ProcessReport();

                if (oSBill4.Refresh(""))
                {
                    FillSelectData(oSBill4.oBillSelectColl);
                }
            }
        }

        private void txtHOtherSubsidy_TextChanged(object sender, EventArgs e)
        {
            // Any change to the header subsidy reruns RowCount with row index 1. That re-reads row
            // 1's names, recomputes its money and payable, and redistributes the new payable
            // amount among members.
            this.RowCount(1, 0);
        }

        private void txtHOtherDeduct_TextChanged(object sender, EventArgs e)
        {
            // Header deduction changes trigger the same recalculation with row index 1 as subsidy
            // changes.
            this.RowCount(1, 0);
        }

        private void Sub_LoadEmployee()
        {
            // Looks at grid row 0 for an existing member before asking whether to overwrite.
            if (grdMainSec.RowCount > 0 && ClsPub.isLong(grdMainSec.Rows[0].Cells[SecHEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            
            // After confirmation, the member grid is rebuilt, which drops all existing member
            // rows, and then the group's members are written from row 0.
            ClsIF_Employee_View oEmployee = new ClsIF_Employee_View();
            initGridSec();
            Int32 j = 0;
            

            // Members are fetched by the group ID kept in the Tag, so the Tag must be set before
            // this method is called.
            if (oEmployee.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (ClsGy_Employee_Model oMemModel in oEmployee.oEmpList)
                {
                    this.grdMainSec.Rows[j].Cells[SecHTagCol].Value = "*";
                    this.grdMainSec.Rows[j].Cells[SecHEmpIDCol].Value = oMemModel.HItemID.ToString();
                    this.grdMainSec.Rows[j].Cells[SecHEmpNameCol].Value = oMemModel.HName.ToString();
                    this.grdMainSec.Rows[j].Cells[SecHEmpNumberCol].Value = oMemModel.HNumber.ToString();
                    this.grdMainSec.Rows[j].Cells[SecHEmpRateCol].Value = oMemModel.HEmpRate.ToString();
                    // Base hours are blanked, so every loaded member has zero weight and no share
                    // until hours are entered.
                    this.grdMainSec.Rows[j].Cells[SecHBaseTimesCol].Value = "";
                    this.grdMainSec.Rows[j].Cells[SecHIsPayCol].Value = true;
                    this.grdMainSec.Rows[j].Cells[SecHAvgFlagCol].Value = true;
                    // Runs the recalculation for each member row as it is written, using the
                    // member's row index.
                    RowCount(j, 0);
                    j++;
                }
            }

        }

        private void Sub_LoadProcPrice(int i)
        {
            double hvalue = 0;
            // A price is fetched only when both material and process IDs are set; a zero resource
            // ID is still passed. RowCount runs in either case, so money and shares always follow
            // the current cells.
            if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0 && ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
            {
                ClsGy_ProcPrice_Ctl oProcPrice = new ClsGy_ProcPrice_Ctl();
                hvalue = oProcPrice.LoadProcPrice(ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value), ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value), ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value),true);
                grdMain.Rows[i].Cells[HPriceCol].Value = hvalue.ToString();
            }
            RowCount(i, 0);
        }
        /// <summary>
        /// Menu items under 其他 call the same status methods as the toolbar, including their right
        /// checks.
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

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Column hiding applies to grdMain only. After the dialog closes, HideGridView
            // reapplies the stored settings for this form's key.
            Gy_GridView_Hide oFrm = new Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd  = grdMain;
            oFrm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        private void grdMainSec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Member-grid counterpart of grdMain_CellBeginEdit, using the member grid's helper
            // object.
            int MyCol = grdMainSec.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus, oSumGridSec, MyCol))
            {
                e.Cancel = true;
            }
        }

        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            ClsIF_Group_View oGroup = new ClsIF_Group_View();
            // A typed group or department code is looked up when focus leaves the box. If not
            // found, the text is cleared, which also resets the Tag to "0", unless the box still
            // shows the name of the item in the Tag (re-entered box). A found group reloads its
            // members.
            if (oGroup.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                txtHGroupID.Text = oGroup.omodel.HName;
                txtHGroupID.Tag = oGroup.omodel.HItemID.ToString();
                // Members are reloaded only when the text is a valid group code. Leaving a box
                // that already shows the group name fails the code lookup and does not reload.
                Sub_LoadEmployee();
            }
            else if (!oGroup.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || oGroup.omodel.HName != txtHGroupID.Text)
            {
                txtHGroupID.Text = "";
            }
        }

        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            // Same rule as txtHGroupID_Leave, with no member reload: a valid code becomes the name
            // plus its ID in the Tag; the name of the stored ID is kept; anything else is emptied,
            // which resets the Tag to "0".
            ClsIF_Department_View oDept = new ClsIF_Department_View();
            if (oDept.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                txtHDeptID.Text = oDept.omodel.HName;
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
            else if (!oDept.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || oDept.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }
    }
}
