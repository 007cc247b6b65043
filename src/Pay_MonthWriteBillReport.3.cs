/*
 * Shows a per-employee monthly top-up table in grdMain with a totals row in grdSum, and lets the
 * user compute and apply monthly card top-ups. On load, timer2 opens the condition dialog oDlg
 * once. When the dialog returns IsOk == 1, timer1 runs Display on its next tick, which calls
 * stored procedure h_p_Pay_MonthWriteBillReport with oDlg's year, month and two department ids.
 * The calculate buttons (button1 for everyone, cs for the selected employee) delete unwritten
 * Pay_MonthWriteBill rows and insert new ones from summed subsidies and card balances. The top-up
 * buttons (button2 and czh) send each unwritten row to h_p_Pay_MonthWriteBill and set HWriteFlag
 * to 1, and all four refuse to run when the month's HXFEndFlag in Xt_AccountPeriod is nonzero.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace PayM
{
    public partial class Pay_MonthWriteBillReport : System.Windows.Forms.Form
    {
        public string ModName = "";
        /// <summary>
        /// Copied into the window title and lblCaption by SetFormCaption during Load.
        /// </summary>
        public string ModCaption = "充值统计表";
        /// <summary>
        /// Linked to grdMain and grdSum in Load; Display gives it the total columns, and Total asks
        /// it to recompute the sums shown in grdSum.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        /// <summary>
        /// Created once with the form and reused, so the last entered conditions persist between
        /// queries; Display reads its cmbYear, cmbPeriod, txtHDeptID and txtHEDeptID.
        /// </summary>
        public Pay_MonthWriteBillReportDlg oDlg = new Pay_MonthWriteBillReportDlg();
        
        #region 初始化相关
        #region Designer生成的代码
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its interval is not set in the designer, so it uses the Timer default; cx_Click,
        /// timer2_Tick and the Enter key enable it, and its Tick disables it again before querying.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton view;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        /// <summary>
        /// Enabled in the designer, so it ticks once shortly after the form starts and opens the
        /// condition dialog.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Docked under grdMain without scroll bars; oSumGrid fills it with the column totals.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        public System.Windows.Forms.ComboBox cmbPeriod;
        public System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Advanced once per processed row by button1_Click and button2_Click.
        /// </summary>
        private System.Windows.Forms.ProgressBar p1;
        private System.Windows.Forms.ToolStripButton mx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton bt;
        private System.Windows.Forms.ToolStripButton czh;
        private System.Windows.Forms.ToolStripButton cs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Replaced with a new instance by Sub_SetReport each time the user prints or previews.
        /// </summary>
        private grproLib.GridppReport Report;

        /// <summary>
        /// The components container owns timer1 and timer2, so disposing it stops and releases both
        /// timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cmbYear item added here is replaced in Load. KeyPreview lets the form's KeyUp
        /// handler see Enter pressed inside child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_MonthWriteBillReport));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.view = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.bt = new System.Windows.Forms.ToolStripButton();
            this.mx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.pPic = new System.Windows.Forms.Panel();
            this.p1 = new System.Windows.Forms.ProgressBar();
            this.button2 = new System.Windows.Forms.Button();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblCaption = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.czh = new System.Windows.Forms.ToolStripButton();
            this.Tool.SuspendLayout();
            this.pPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackColor = System.Drawing.SystemColors.Control;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yl,
            this.toolStripSeparator4,
            this.dy,
            this.view,
            this.toolStripSeparator2,
            this.czh,
            this.cs,
            this.toolStripSeparator10,
            this.cx,
            this.toolStripSeparator5,
            this.bt,
            this.toolStripSeparator6,
            this.mx,
            this.toolStripSeparator1,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator8,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator9});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(932, 47);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 16;
            this.Tool.Text = "toolStrip1";
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 42);
            this.yl.Text = "引出";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yc_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 47);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 42);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // view
            // 
            this.view.AutoSize = false;
            this.view.Image = ((System.Drawing.Image)(resources.GetObject("view.Image")));
            this.view.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.view.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.view.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.view.Name = "view";
            this.view.Size = new System.Drawing.Size(35, 42);
            this.view.Text = "预览";
            this.view.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.view.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.view.Click += new System.EventHandler(this.view_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 47);
            // 
            // cx
            // 
            this.cx.AutoSize = false;
            this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
            this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cx.ImageTransparentColor = System.Drawing.Color.White;
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(35, 42);
            this.cx.Text = "查询";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 47);
            // 
            // bt
            // 
            this.bt.AutoSize = false;
            this.bt.Image = ((System.Drawing.Image)(resources.GetObject("bt.Image")));
            this.bt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bt.Name = "bt";
            this.bt.Size = new System.Drawing.Size(35, 42);
            this.bt.Text = "补助";
            this.bt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bt.Click += new System.EventHandler(this.bt_Click);
            // 
            // mx
            // 
            this.mx.AutoSize = false;
            this.mx.Image = ((System.Drawing.Image)(resources.GetObject("mx.Image")));
            this.mx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mx.Name = "mx";
            this.mx.Size = new System.Drawing.Size(35, 42);
            this.mx.Text = "消费";
            this.mx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mx.Click += new System.EventHandler(this.mx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 47);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 42);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 47);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 44);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 47);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 44);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 47);
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.p1);
            this.pPic.Controls.Add(this.button2);
            this.pPic.Controls.Add(this.cmbPeriod);
            this.pPic.Controls.Add(this.cmbYear);
            this.pPic.Controls.Add(this.label1);
            this.pPic.Controls.Add(this.label4);
            this.pPic.Controls.Add(this.button1);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 47);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(932, 68);
            this.pPic.TabIndex = 17;
            // 
            // p1
            // 
            this.p1.Location = new System.Drawing.Point(225, 41);
            this.p1.Name = "p1";
            this.p1.Size = new System.Drawing.Size(374, 21);
            this.p1.TabIndex = 102;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(725, 15);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 101;
            this.button2.Text = "卡充值";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbPeriod.Location = new System.Drawing.Point(466, 15);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(133, 20);
            this.cmbPeriod.TabIndex = 100;
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Items.AddRange(new object[] {
            "2014"});
            this.cmbYear.Location = new System.Drawing.Point(270, 15);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(137, 20);
            this.cmbYear.TabIndex = 99;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(223, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 97;
            this.label1.Text = "会计年";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(419, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 98;
            this.label4.Text = "会计月";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(634, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 96;
            this.button1.Text = "计算";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 16);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(152, 19);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "ReportTemplet";
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.White;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 115);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(932, 319);
            this.grdMain.TabIndex = 48;
            this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
            this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(0, 434);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(932, 19);
            this.grdSum.TabIndex = 49;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 47);
            // 
            // cs
            // 
            this.cs.AutoSize = false;
            this.cs.Image = ((System.Drawing.Image)(resources.GetObject("cs.Image")));
            this.cs.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cs.ImageTransparentColor = System.Drawing.Color.White;
            this.cs.Name = "cs";
            this.cs.Size = new System.Drawing.Size(35, 42);
            this.cs.Text = "重算";
            this.cs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cs.Click += new System.EventHandler(this.cs_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 47);
            // 
            // czh
            // 
            this.czh.AutoSize = false;
            this.czh.Image = ((System.Drawing.Image)(resources.GetObject("czh.Image")));
            this.czh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.czh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.czh.ImageTransparentColor = System.Drawing.Color.White;
            this.czh.Name = "czh";
            this.czh.Size = new System.Drawing.Size(35, 42);
            this.czh.Text = "单充";
            this.czh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.czh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.czh.Click += new System.EventHandler(this.czh_Click);
            // 
            // Pay_MonthWriteBillReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 453);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.KeyPreview = true;
            this.Name = "Pay_MonthWriteBillReport";
            this.Text = "MentSumReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_EasyReport_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Pay_MonthWriteBillReport_KeyUp);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        public Pay_MonthWriteBillReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shared helper keys the grid layout by the form's Name, so the column setup saved
        /// through bclk is reapplied here before each query.
        /// </summary>
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }

        /// <summary>
        /// Finds a grdMain column index by its header text; mx, bt, czh and cs use it to read the
        /// year, month and employee code cells of the current row.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, for
        /// example a'b becomes a''b; null becomes an empty string.
        /// </summary>
        private string Fun_SqlStr(string sValue)
        {
            if (sValue == null)
            {
                return "";
            }
            return sValue.Replace("'", "''");
        }
        #endregion

        #region Grid查询条件相关

        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The query does not run inside this handler; it runs on the next timer1 tick, after the
        /// modal dialog has closed.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Order matters: the title is set first, because lblCaption copies this.Text.
        /// </summary>
        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
        }

        /// <summary>
        /// If today's year is Y, the items are Y-4 through Y and index 4 selects Y. Setting
        /// cmbPeriod.Text selects the matching item "1".."12" in the drop-down list. The summary
        /// grids are linked only after SetFormCaption has set up grdMain.
        /// </summary>
        private void Frm_EasyReport_Load(object sender, System.EventArgs e)
        {
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year - 4);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 1);
            cmbYear.Items.Add(DateTime.Today.Year);
            cmbYear.SelectedIndex = 4;
            cmbPeriod.Text = DateTime.Today.Month.ToString();
            SetFormCaption();
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        /// <summary>
        /// Disabling the timer first makes each enable produce exactly one query. The wait window
        /// is shown and DoEvents is pumped so it paints before Display blocks the UI thread.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                initGrid();
                DBUtility.Xt_Wait frmWait = new DBUtility.Xt_Wait();
                frmWait.Show();
                System.Windows.Forms.Application.DoEvents();

                Display();

                System.Windows.Forms.Application.DoEvents();
                frmWait.Close();
                frmWait.Dispose();

            }
        }
        #endregion  // End Grid 查询条件相关

        #region “打印、预览”
        #endregion

        #region Report事件
#endregion

        #region 用户自定义的
        /// <summary>
        /// Key value 13 is Enter. It reruns the query with the conditions already held in oDlg,
        /// without reopening the dialog.
        /// </summary>
        private void Pay_MonthWriteBillReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 13) {  timer1.Enabled = true; }
        }

        /// <summary>
        /// Restores the default column layout stored for this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Stores the current grdMain column layout under this form's Name, which initGrid and
        /// GetGrid reapply later.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Builds a fresh report from its template, then prints.
        /// </summary>
        private void dy_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            Report.Print(true);
        }

        /// <summary>
        /// Builds a fresh report from its template, then opens the print preview.
        /// </summary>
        private void view_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        /// <summary>
        /// The template is read from AppPath/Report/ plus the form's Name plus ".grf", so the file
        /// name has to match the form's Name.
        /// </summary>
        private void Sub_SetReport()
        {
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void initHeadCaption()
        {

        }
        #endregion

        #region 显示数据

        private bool Fun_AllowQuery()
        {
            return true;
        }

        /// <summary>
        /// Builds the procedure's argument list by prefixing every quoted value with a comma and
        /// then dropping the first character. For example, year Y, month 3 and departments D1 and
        /// D2 give "'Y','3','D1','D2'".
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oleDB = new SQLHelper.ClsCN();
            DataSet oDs = new DataSet();

            string sSql="";
            sSql = sSql + "," + "'" +  Fun_SqlStr(oDlg.cmbYear.Text) + "'";
            sSql = sSql + "," + "'" + Fun_SqlStr(oDlg.cmbPeriod.Text.Trim()) + "'";
            sSql = sSql + "," + "'" + Fun_SqlStr(oDlg.txtHDeptID.Text) + "'";
            sSql = sSql + "," + "'" + Fun_SqlStr(oDlg.txtHEDeptID.Text) + "'";
            
            // Four parts are always appended before this check, so the leading comma is always
            // removed.
            if (sSql.Trim().Length > 0)
            {
                sSql = sSql.Substring(1, sSql.Length - 1);
            }

            // On failure the helper fills sExeReturnInfo, which is shown to the user below and
            // then cleared so a later message does not repeat it.
            oDs = oleDB.RunProcReturn("exec h_p_Pay_MonthWriteBillReport " + sSql, "Gy_Czygl", ref Pub_Class.ClsPub.sExeReturnInfo);

            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                Pub_Class.ClsPub.sExeReturnInfo = "";
                return;
            }
            // Only the first table of the result is shown; binding its DefaultView replaces
            // whatever a previous query displayed.
            grdMain.DataSource = oDs.Tables[0].DefaultView;
            string sSumCol = "";
            
            //'添加统计列
            sSumCol = DBUtility.Gy_BaseFun.GetTotalCols(oDs);
            // GetTotalCols returns comma-separated column names, which become the columns that
            // oSumGrid sums.
            string[] aSumCol = sSumCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(aSumCol);
            // Saved column settings are applied after binding, because binding recreates the
            // columns.
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
            DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);

            // Totals are computed last, so grdSum matches the final column layout and widths.
            Total();
        }

        private void ReportBeforePostRecord()
        {
            
        }

        private void ReportFetchRecordByDataTable()
        {
            
        }

        /// <summary>
        /// Exports grdMain to Excel, using the window title as the sheet heading.
        /// </summary>
        private void yc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text,grdMain);
        }

        /// <summary>
        /// Disables itself on the first tick, so the dialog opens only once at startup; afterwards
        /// it is reopened through cx_Click.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
        #endregion

        #region 统计
        /// <summary>
        /// 合计
        /// </summary>
        private void Total()
        {
            // An empty grid or a grid with no columns leaves grdSum as it is.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                //'先保存合计栏中的数据（宽度）
                oSumGrid.SetGridsum();

                //'开始合计
                oSumGrid.Total();
            }
        }
        #endregion

        #region Grid事件
        /// <summary>
        /// Recomputing after a click keeps grdSum in step with grdMain.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// After a column is resized, the totals row is rebuilt so its columns line up with grdMain
        /// again.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Runs the shared grid drawing helper on every repaint of grdMain.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        #endregion

        /// <summary>
        /// Recalculates the month for all employees. Year and month come from this form's combos,
        /// not from oDlg, and Display afterwards shows whatever oDlg selects.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int iYear, iQuarter;
            string qsh;
            string yxh;
            double  dSubsidyMoney, dSubsidyMoney_1,dSubsidyMoney_2;

            string hXFbeginTime_1;
            string hXFendTime_1;

            double dSaveMoney, dTotalSaveMoney;

            iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);
            iQuarter = Pub_Class.ClsPub.isInt(cmbPeriod.Text);

            // The range runs from the first day of the month to the first day of the next month.
            // For month 12, AddMonths rolls over to January 1 of the following year. Both dates
            // are turned into text with the current culture's ToString.
            hXFbeginTime_1=Pub_Class.ClsPub.isDate(iYear + "-" + iQuarter + "-" +  "01").ToString();
            hXFendTime_1=Pub_Class.ClsPub.isDate(iYear + "-" + iQuarter + "-" +  "01").AddMonths(1).ToString();
            
            SQLHelper.ClsCN oleDB = new SQLHelper.ClsCN();
            DataSet dsEmployee = new DataSet();
            DataSet dsAccountPeriod = new DataSet();
            SQLHelper.ClsCNK32 oleDbK32 = new SQLHelper.ClsCNK32();
            DataSet dsBalanceMoney = new DataSet();
            DataSet dsPreBalanceMoney = new DataSet();
            if (MessageBox.Show("是否计算" + iYear + "年" + iQuarter + "月充值金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                
                // The query returns either no row or the month's HXFEndFlag.
                dsAccountPeriod = oleDB.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear + " and HPeriod=" + iQuarter,"Xt_AccountPeriod");
                // Calculation is allowed only when Xt_AccountPeriod holds a row for the chosen year
                // and month and its HXFEndFlag is 0, meaning consumption for that
                // month is not yet closed.
                if (dsAccountPeriod.Tables[0].Rows.Count > 0 && Pub_Class.ClsPub.isInt(dsAccountPeriod.Tables[0].Rows[0][0]) == 0)
                {
                    //统计充值 清除本月记录
                    oleDB.RunProc("delete Pay_MonthWriteBill where hyear=" + iYear + " and hperiod=" + iQuarter + " and isnull(hwriteflag,0)=0");
                    // Lists each employee with the month's summed Pay_MonthSubsidyEntryBill money,
                    // or 0 when none exists. Employees who already have a written row
                    // (hwriteflag=1) for the month are left out. The unwritten rows were just
                    // deleted, so each listed employee gets at most one new row.
                    dsEmployee=oleDB.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney "
                                        + " from h_v_K3_Employee e "
                                        + " left join  "
                                        + " (select HEmpCode,HEmpName,sum(HMoney) HMoney "
                                        + " from   Pay_MonthSubsidyEntryBill Where HYear=" + iYear .ToString() + " and HPeriod=" + iQuarter + " Group by HEmpCode,HEmpName) b"
                                        + " on e.hnumber=b.hempcode  "
                                        + " where not exists (select 1 from Pay_MonthWriteBill w where w.hyear=@HYear and w.hperiod=@HPeriod and w.hwriteflag=1 and w.hempcode=e.hnumber)", "h_v_K3_Employee",
                                        new System.Data.SqlClient.SqlParameter("@HYear", iYear), new System.Data.SqlClient.SqlParameter("@HPeriod", iQuarter));
                    
                    // When no employee qualifies, nothing is inserted and no message is shown.
                    if (dsEmployee.Tables[0].Rows.Count > 0)
                    {
                        // The bar starts at 1 and is capped at Maximum, so the last row does not
                        // push Value past the limit.
                        p1.Maximum = dsEmployee.Tables[0].Rows.Count;
                        p1.Value = 1;

                        dSubsidyMoney = 0;
                        dSubsidyMoney_1 = 0;

                        yxh="";
                        qsh="";

                        dSaveMoney = 0;
                        dTotalSaveMoney = 0;
                        dSubsidyMoney_2 = 0;
                        
                        for (int i = 0; i < dsEmployee.Tables[0].Rows.Count; i++)
                        {
                            Pub_Class.ClsPub.isLong(dsEmployee.Tables[0].Rows[i]["hitemid"]);
                            // The subsidy is multiplied by 100 before use, and this scaled figure
                            // is compared with save_money and stored in HSubsidy. For example,
                            // hmoney 350 becomes 35000.
                            dSubsidyMoney = Pub_Class.ClsPub.isDoule(dsEmployee.Tables[0].Rows[i]["hmoney"]) * 100;

                            yxh = Pub_Class.ClsPub.isStrNull(dsEmployee.Tables[0].Rows[i]["hnumber"]);
                            qsh = Pub_Class.ClsPub.isStrNull(dsEmployee.Tables[0].Rows[i]["hname"]);
                           
                            // Two round trips per employee on the oleDbK32 connection give the
                            // balance up to the end date and up to the start date.
                            dsBalanceMoney = oleDbK32.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlStr(yxh) + "', '" + Fun_SqlStr(qsh) + "','" + hXFendTime_1 + "'", "h_p_Pay_GetCardLeftMoney");  //截止本月结余

                            dsPreBalanceMoney = oleDbK32.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlStr(yxh) + "', '" + Fun_SqlStr(qsh) + "','" + hXFbeginTime_1 + "'", "h_p_Pay_GetCardLeftMoney");  //截止上月结余
                            // An employee for whom the end-balance query returns no row gets no
                            // Pay_MonthWriteBill row.
                            if (dsBalanceMoney.Tables[0].Rows.Count > 0)
                            {
                                // dSaveMoney is reset for each employee, so when the
                                // opening-balance query returns nothing, HPreLeftMoney is 0.
                                dSaveMoney = 0;
                                if (dsPreBalanceMoney.Tables[0].Rows.Count > 0)
                                {
                                    dSaveMoney = Pub_Class.ClsPub.isDoule(dsPreBalanceMoney.Tables[0].Rows[0]["save_money"]);
                                }
                                dTotalSaveMoney = Pub_Class.ClsPub.isDoule(dsBalanceMoney.Tables[0].Rows[0]["save_money"]);
                                // Example: balance 80000 plus subsidy 30000 gives 110000, which is
                                // at least 100000. So HPrice and HMoney are 30000, HDeuct is 0 and
                                // HLeftMoney is 80000.
                                if (dTotalSaveMoney + dSubsidyMoney >= 100000)  //本月合并大于10万月底充值
                                {
                                    dSubsidyMoney_1 = dSubsidyMoney;
                                    oleDB.RunProc("insert into Pay_MonthWriteBill "
                                        + " (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) "
                                        + " values(" + iYear + "," + iQuarter + ",'','" + DateTime.Today + "','" + Fun_SqlStr(Pub_Class.ClsPub.CurUserName) + "','" + DateTime.Today + "','','" + Fun_SqlStr(yxh) + "','补助',1," + dSubsidyMoney_1 + "," + dSubsidyMoney_1 + "," + dTotalSaveMoney + "," + dSubsidyMoney + ",0," + dSaveMoney + ")");
                                }
                                else //本月合并小于10万1号充值
                                {
                                    // Example: balance 40000 and subsidy 20000 give
                                    // dSubsidyMoney_1 = 40000 and dSubsidyMoney_2 = 60000.
                                    // dSubsidyMoney_2 always equals 100000 minus the balance, so
                                    // balance plus HMoney reaches exactly 100000, and HDeuct
                                    // records the part above the subsidy.
                                    dSubsidyMoney_1 = 100000 - dTotalSaveMoney - dSubsidyMoney;
                                    dSubsidyMoney_2 = dSubsidyMoney + dSubsidyMoney_1;
                                    Pub_Class.ClsPub.CreateBillID("2233", ref Pub_Class.ClsPub.sExeReturnInfo);   //表ID
                                    Pub_Class.ClsPub.CreateBillCode("2233", ref Pub_Class.ClsPub.sExeReturnInfo, true);   //预付号

                                    oleDB.RunProc("insert into Pay_MonthWriteBill "
                                       + " (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) "
                                       + " values(" + iYear + "," + iQuarter + ",'','" + DateTime.Today + "','" + Fun_SqlStr(Pub_Class.ClsPub.CurUserName) + "','" + DateTime.Today + "','','" + Fun_SqlStr(yxh) + "','补助'," + 1 + "," + dSubsidyMoney_2 + "," + dSubsidyMoney_2 + "," + dTotalSaveMoney  + "," + dSubsidyMoney  + "," + dSubsidyMoney_1 + "," + dSaveMoney + ")");
                                }
                            }
                            // DoEvents lets the window repaint the progress bar during the long
                            // loop.
                            System.Windows.Forms.Application.DoEvents();
                            if (p1.Value == p1.Maximum)
                            {
                                p1.Value = p1.Value;
                            }
                            else
                            {
                                p1.Value = p1.Value + 1;
                            }
                            System.Windows.Forms.Application.DoEvents();
                        }

                        MessageBox.Show("月度充值完毕！");
                        // Reloads the grid using the conditions held in oDlg, which may not be the
                        // year and month just calculated.
                        this.Display();
                    }
                }
                else
                {
                     MessageBox.Show("本月消费已结账，不能月度充值！");
                }
            }
        }

        /// <summary>
        /// Sends every unwritten Pay_MonthWriteBill row of the month chosen in this form's combos
        /// to the card side, then marks each row as written.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int iYear, iQuarter;
            
            double dSubsidyMoney;
            string yxh;
                
            iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);
            iQuarter = Pub_Class.ClsPub.isInt(cmbPeriod.Text);
                        
            
            SQLHelper.ClsCN oleDB = new SQLHelper.ClsCN();
            DataSet dsEmployee = new DataSet();
            DataSet dsAccountPeriod = new DataSet();
            SQLHelper.ClsCNK32 oleDbK32 = new SQLHelper.ClsCNK32();
            DataSet dsTempEmployee = new DataSet();

            long llItemId;

            if (MessageBox.Show("是否充值" + iYear + "年" + iQuarter + "月金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                dsAccountPeriod = oleDB.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear + " and HPeriod=" + iQuarter, "Xt_AccountPeriod");
                // A nonzero HXFEndFlag means the month is closed, and the else branch refuses the
                // top-up.
                if (Pub_Class.ClsPub.isInt(dsAccountPeriod.Tables[0].Rows[0][0]) == 0)
                {
                    // Only rows with hwriteflag=0 are picked up, so rows already written are never
                    // sent again.
                    dsEmployee = oleDB.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + iYear + " and hperiod=" + iQuarter + " and hwriteflag=0", "Pay_MonthWriteBill");

                    if (dsEmployee.Tables[0].Rows.Count > 0)
                    {
                        p1.Maximum = dsEmployee.Tables[0].Rows.Count;
                        p1.Value = 1;

                        llItemId = 0;
                       
                        yxh="";
                        dSubsidyMoney = 0;
                        for (int i = 0; i < dsEmployee.Tables[0].Rows.Count; i++)
                        {
                            llItemId = Pub_Class.ClsPub.isLong(dsEmployee.Tables[0].Rows[i]["hitemid"]);

                            yxh = Pub_Class.ClsPub.isStrNull(dsEmployee.Tables[0].Rows[i]["HEmpCode"]);

                            dSubsidyMoney = Pub_Class.ClsPub.isDoule(dsEmployee.Tables[0].Rows[i]["HMoney"]);

                            // HMoney is passed unchanged as a number literal, together with the
                            // quoted employee code.
                            oleDbK32.RunProc("h_p_Pay_MonthWriteBill '" + Fun_SqlStr(yxh) + "'," + dSubsidyMoney);

                            //置本月补助记录为已充值
                            oleDB.RunProc("update Pay_MonthWriteBill set HWriteFlag=1 where HItemid=" + llItemId);
                   
                            // The progress bar is advanced once per row.
                            System.Windows.Forms.Application.DoEvents();
                            if (p1.Value == p1.Maximum)
                            {
                                p1.Value = p1.Value;
                            }
                            else
                            {
                                p1.Value = p1.Value + 1;
                            }
                            System.Windows.Forms.Application.DoEvents();
                        }
                        MessageBox.Show("卡充值完毕！");
                        this.Display();
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡充值！");
                }
            }
        }

        /// <summary>
        /// Opens Pay_MonthWriteBillReportMX for the year, month and employee code of the current
        /// row; an empty employee code opens nothing.
        /// </summary>
        private void mx_Click(object sender, EventArgs e)
        {
            int iYear=0, iPeriod=0;
            string sEmpNumber = "";

            if (grdMain.CurrentRow == null) { return; }

            iYear=Pub_Class.ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("年")].Value);
            iPeriod = Pub_Class.ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("月")].Value);
            sEmpNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("员工代码")].Value);
            if (sEmpNumber == "") { return; }

            PayM.Pay_MonthWriteBillReportMX x = new Pay_MonthWriteBillReportMX();
            x.HYear=iYear;
            x.HPeriod = iPeriod;
            x.HEmpNumber = sEmpNumber;
            x.ShowDialog();
        }

        /// <summary>
        /// Same as mx_Click, but opens Pay_MonthSubsidyEntryBillReportMX for the current row.
        /// </summary>
        private void bt_Click(object sender, EventArgs e)
        {
            int iYear = 0, iPeriod = 0;
            string sEmpNumber = "";

            if (grdMain.CurrentRow == null) { return; }

            iYear = Pub_Class.ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("年")].Value);
            iPeriod = Pub_Class.ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("月")].Value);
            sEmpNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("员工代码")].Value);
            if (sEmpNumber == "") { return; }
            
            Pay_MonthSubsidyEntryBillReportMX x = new Pay_MonthSubsidyEntryBillReportMX();
            x.HYear = iYear;
            x.HPeriod = iPeriod;
            x.HEmpNumber = sEmpNumber;
            x.ShowDialog();
        }

        /// <summary>
        /// Does the same as button2_Click for the employee in the selected grid row only. The year
        /// and month come from this form's combos, not from the row, and no progress is shown.
        /// </summary>
        private void czh_Click(object sender, EventArgs e)
        {
            int iYear, iQuarter;
            double dSubsidyMoney;
            string yxh;

            string sEmpNumber = "";

            if (grdMain.CurrentRow == null) { return; }

            sEmpNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("员工代码")].Value);
            if (sEmpNumber == "") { return; }

            iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);
            iQuarter = Pub_Class.ClsPub.isInt(cmbPeriod.Text);


            SQLHelper.ClsCN oleDB = new SQLHelper.ClsCN();
            DataSet dsEmployee = new DataSet();
            DataSet dsAccountPeriod = new DataSet();
            SQLHelper.ClsCNK32 oleDbK32 = new SQLHelper.ClsCNK32();
            DataSet dsTempEmployee = new DataSet();

            long llItemId;

            if (MessageBox.Show("是否充值" + iYear + "年" + iQuarter + "月，职员代码："+ sEmpNumber + " 金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                dsAccountPeriod = oleDB.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear + " and HPeriod=" + iQuarter, "Xt_AccountPeriod");
                if (Pub_Class.ClsPub.isInt(dsAccountPeriod.Tables[0].Rows[0][0]) == 0)
                {
                    // Every unwritten row of this employee for the month is sent, not just the one
                    // selected in the grid.
                    dsEmployee = oleDB.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + iYear + " and hperiod=" + iQuarter + " and hwriteflag=0 and hempcode='"+ Fun_SqlStr(sEmpNumber)  +"'", "Pay_MonthWriteBill");

                    if (dsEmployee.Tables[0].Rows.Count > 0)
                    {
                                                
                        llItemId = 0;
                       
                        yxh="";
                        dSubsidyMoney = 0;
                        for (int i = 0; i < dsEmployee.Tables[0].Rows.Count; i++)
                        {
                            llItemId = Pub_Class.ClsPub.isLong(dsEmployee.Tables[0].Rows[i]["hitemid"]);

                            yxh = Pub_Class.ClsPub.isStrNull(dsEmployee.Tables[0].Rows[i]["HEmpCode"]);

                            dSubsidyMoney = Pub_Class.ClsPub.isDoule(dsEmployee.Tables[0].Rows[i]["HMoney"]);

                            oleDbK32.RunProc("h_p_Pay_MonthWriteBill '" + Fun_SqlStr(yxh) + "'," + dSubsidyMoney);

                            //置本月补助记录为已充值
                            oleDB.RunProc("update Pay_MonthWriteBill set HWriteFlag=1 where HItemid=" + llItemId);
                   
                        }
                        
                        MessageBox.Show("卡充值完毕！");
                        this.Display();
                    }
                    else
                    {
                        // Shown when the employee has no unwritten row for the chosen month.
                        MessageBox.Show(iYear  + "年" + iQuarter + "月，职员代码：" + sEmpNumber + " 没有未充值记录？");
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡充值！");
                }
            }
        }

        /// <summary>
        /// Recalculates one employee's row for the month in this form's combos, using the same
        /// 100000 rule as button1_Click.
        /// </summary>
        private void cs_Click(object sender, EventArgs e)
        {
            int iYear, iQuarter;
            string qsh;
            string yxh;
            double dSubsidyMoney, dSubsidyMoney_1, dSubsidyMoney_2;

            string hXFbeginTime_1;
            string hXFendTime_1;

            double dSaveMoney, dTotalSaveMoney;

            string sEmpNumber = "";

            if (grdMain.CurrentRow == null) { return; }

            sEmpNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("员工代码")].Value);
            if (sEmpNumber == "") { return; }

            iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);
            iQuarter = Pub_Class.ClsPub.isInt(cmbPeriod.Text);

            hXFbeginTime_1 = Pub_Class.ClsPub.isDate(iYear + "-" + iQuarter + "-" + "01").ToString();
            hXFendTime_1 = Pub_Class.ClsPub.isDate(iYear + "-" + iQuarter + "-" + "01").AddMonths(1).ToString();

            SQLHelper.ClsCN oleDB = new SQLHelper.ClsCN();
            DataSet dsEmployee = new DataSet();
            DataSet dsAccountPeriod = new DataSet();
            DataSet dsMonthWriteBill = new DataSet();
            SQLHelper.ClsCNK32 oleDbK32 = new SQLHelper.ClsCNK32();
            DataSet dsBalanceMoney = new DataSet();
            DataSet dsPreBalanceMoney = new DataSet();
            if (MessageBox.Show("是否重新计算" + iYear + "年" + iQuarter + "月，职员代码：" + sEmpNumber + " 充值金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {

                dsAccountPeriod = oleDB.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear + " and HPeriod=" + iQuarter, "Xt_AccountPeriod");
           
                if (Pub_Class.ClsPub.isInt(dsAccountPeriod.Tables[0].Rows[0][0]) == 0)
                {
                    // Only the first returned row's hwriteflag decides whether recalculation is
                    // allowed.
                    dsMonthWriteBill = oleDB.RunProcReturn("select hwriteflag from Pay_MonthWriteBill where hyear=" + iYear  + " and hperiod=" + iQuarter + " and hempcode='" + Fun_SqlStr(sEmpNumber)  + "'", "Pay_MonthWriteBill");
                    
                    if (dsMonthWriteBill.Tables[0].Rows.Count > 0)
                    {
                        if (Pub_Class.ClsPub.isInt(dsMonthWriteBill.Tables[0].Rows[0][0]) == 0)
                        {
                            //统计充值 清除本月该职员记录
                            oleDB.RunProc("delete Pay_MonthWriteBill where hyear=" + iYear + " and hperiod=" + iQuarter + " and hempcode='" + Fun_SqlStr(sEmpNumber) + "'");
                            // Unlike button1_Click, this query has no written-row filter; the flag
                            // check above already ensured the first row was unwritten.
                            dsEmployee = oleDB.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney "
                                                + " from h_v_K3_Employee e "
                                                + " left join  "
                                                + " (select HEmpCode,HEmpName,sum(HMoney) HMoney "
                                                + " from   Pay_MonthSubsidyEntryBill Where HYear=" + iYear.ToString() + " and HPeriod=" + iQuarter + " and hempcode='" + Fun_SqlStr(sEmpNumber) + "' Group by HEmpCode,HEmpName) b"
                                                + " on e.hnumber=b.hempcode " 
                                                + " where e.hnumber='" + Fun_SqlStr(sEmpNumber) + "'","h_v_K3_Employee"); 

                            // The employee code comes from a displayed row, so normally a single
                            // employee row is returned.
                            if (dsEmployee.Tables[0].Rows.Count > 0)
                            {


                                dSubsidyMoney = 0;
                                dSubsidyMoney_1 = 0;

                                yxh = "";
                                qsh = "";

                                // Initialized once before the loop; when the start-balance query
                                // returns nothing, HPreLeftMoney is stored as 0.
                                dSaveMoney = 0;
                                dTotalSaveMoney = 0;
                                dSubsidyMoney_2 = 0;

                                for (int i = 0; i < dsEmployee.Tables[0].Rows.Count; i++)
                                {
                                    dSubsidyMoney = Pub_Class.ClsPub.isDoule(dsEmployee.Tables[0].Rows[i]["hmoney"]) * 100;

                                    yxh = Pub_Class.ClsPub.isStrNull(dsEmployee.Tables[0].Rows[i]["hnumber"]);
                                    qsh = Pub_Class.ClsPub.isStrNull(dsEmployee.Tables[0].Rows[i]["hname"]);

                                    dsBalanceMoney = oleDbK32.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlStr(yxh) + "', '" + Fun_SqlStr(qsh) + "','" + hXFendTime_1 + "'", "h_p_Pay_GetCardLeftMoney");  //截止本月结余

                                    dsPreBalanceMoney = oleDbK32.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlStr(yxh) + "', '" + Fun_SqlStr(qsh) + "','" + hXFbeginTime_1 + "'", "h_p_Pay_GetCardLeftMoney");  //截止上月结余
                                    if (dsBalanceMoney.Tables[0].Rows.Count > 0)
                                    {
                                        if (dsPreBalanceMoney.Tables[0].Rows.Count > 0)
                                        {
                                            dSaveMoney = Pub_Class.ClsPub.isDoule(dsPreBalanceMoney.Tables[0].Rows[0]["save_money"]);
                                        }
                                        dTotalSaveMoney = Pub_Class.ClsPub.isDoule(dsBalanceMoney.Tables[0].Rows[0]["save_money"]);
                                        // Same split as in button1_Click. At or above 100000 only
                                        // the scaled subsidy is charged.
                                        if (dTotalSaveMoney + dSubsidyMoney >= 100000)  //本月合并大于10万月底充值
                                        {
                                            dSubsidyMoney_1 = dSubsidyMoney;
                                            oleDB.RunProc("insert into Pay_MonthWriteBill "
                                                + " (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) "
                                                + " values(" + iYear + "," + iQuarter + ",'','" + DateTime.Today + "','" + Fun_SqlStr(Pub_Class.ClsPub.CurUserName) + "','" + DateTime.Today + "','','" + Fun_SqlStr(yxh) + "','补助',1," + dSubsidyMoney_1 + "," + dSubsidyMoney_1 + "," + dTotalSaveMoney + "," + dSubsidyMoney + ",0," + dSaveMoney + ")");
                                        }
                                        else //本月合并小于10万1号充值
                                        {
                                            // Below the threshold, HMoney is raised to 100000
                                            // minus the balance, and the extra part goes into
                                            // HDeuct.
                                            dSubsidyMoney_1 = 100000 - dTotalSaveMoney - dSubsidyMoney;
                                            dSubsidyMoney_2 = dSubsidyMoney + dSubsidyMoney_1;
                                          
                                            oleDB.RunProc("insert into Pay_MonthWriteBill "
                                               + " (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) "
                                               + " values(" + iYear + "," + iQuarter + ",'','" + DateTime.Today + "','" + Fun_SqlStr(Pub_Class.ClsPub.CurUserName) + "','" + DateTime.Today + "','','" + Fun_SqlStr(yxh) + "','补助'," + 1 + "," + dSubsidyMoney_2 + "," + dSubsidyMoney_2 + "," + dTotalSaveMoney + "," + dSubsidyMoney + "," + dSubsidyMoney_1 + "," + dSaveMoney + ")");
                                        }
                                    }
                                }
                                                                
                                MessageBox.Show("计算完毕！");
                                this.Display();
                            }
                        }
                        else
                        {
                            // A written row blocks recalculation, so a card top-up is never undone
                            // here.
                            MessageBox.Show("本条记录已充值，不能重新计算！");
                        }
                    }
                    else
                    {
                        // Shown when the employee has no Pay_MonthWriteBill row at all for the
                        // chosen month.
                        MessageBox.Show(iYear + "年" + iQuarter + "月，职员代码：" + sEmpNumber + " 没有记录！","提示");
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能重新计算！");
                }
            }
        }
    }
}
