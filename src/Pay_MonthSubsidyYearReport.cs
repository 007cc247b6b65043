/*
 * Shows a yearly subsidy summary in a read-only grid. Load fills the year list and binds the
 * totals helper to grdMain and grdSum. timer2, enabled at design time, then hands off once to
 * timer1, whose tick shows a wait window and runs Display. Display calls the stored procedure
 * h_p_Pay_MonthSubsidyYearReport with the chosen year, binds the first returned table, applies the
 * saved column layout and refreshes the totals row through oSumGrid. Enter and Refresh re-run the
 * query, and grid events recompute the totals. Export, print and preview work from the grid or
 * from a .grf template named after the form.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;
using SQLHelper;

namespace PayM
{
    /// <summary>
    /// 补助年统计表
    /// </summary>
    public partial class Pay_MonthSubsidyYearReport : Form
    {

        /// <summary>
        /// One-shot query trigger: its tick switches it off first, so each time it is enabled, one
        /// query runs.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton view;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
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
        /// Enabled at design time; its single tick starts the first query once the form's message
        /// loop is running.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Totals strip docked under grdMain; oSumGrid fills it.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        public System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton sx;

        /// <summary>
        /// Sub_SetReport recreates this before every print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// KeyPreview is set so the form's KeyUp sees Enter pressed inside any child control;
        /// toolbar buttons, grid events and both timers are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_MonthSubsidyYearReport));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.view = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.pPic = new System.Windows.Forms.Panel();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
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
            this.sx,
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
            // sx
            // 
            this.sx.AutoSize = false;
            this.sx.Image = ((System.Drawing.Image)(resources.GetObject("sx.Image")));
            this.sx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sx.Name = "sx";
            this.sx.Size = new System.Drawing.Size(36, 47);
            this.sx.Text = "刷新";
            this.sx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sx.Click += new System.EventHandler(this.sx_Click);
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
            this.pPic.Controls.Add(this.cmbYear);
            this.pPic.Controls.Add(this.label1);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 47);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(932, 68);
            this.pPic.TabIndex = 17;
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Items.AddRange(new object[] {
            "2014"});
            this.cmbYear.Location = new System.Drawing.Point(277, 16);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(137, 20);
            this.cmbYear.TabIndex = 94;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(230, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 92;
            this.label1.Text = "会计年";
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
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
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
            // Pay_MonthSubsidyYearReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 453);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.KeyPreview = true;
            this.Name = "Pay_MonthSubsidyYearReport";
            this.Text = "MentSumReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_EasyReport_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Pay_MonthSubsidyYearReport_KeyUp);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);

        }

        public string ModName = string.Empty;

         
        /// <summary>
        /// SetFormCaption copies this to the window title and lblCaption.
        /// </summary>
        public string ModCaption = "年度补助统计汇总表";

        /// <summary>
        /// Load points this at grdMain and grdSum; Display and Total rely on that binding.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();

        /// <summary>
        /// Last vertical scroll offset recorded by grdMain_Scroll, restored after Display; it stays
        /// 0 until the user scrolls.
        /// </summary>
        private int _ScrollValue=0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pay_MonthSubsidyYearReport()
        {
            InitializeComponent();

           
        }

        private void initGrid()
        {
            // The form's Name is the key for the grid settings, the saved column layout and the
            // report template file.
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }

        private int Fun_GetCol(string sCol)
        {
            // Returns the index of the named column in grdMain; sc_Click uses it to read hitemid.
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void cx_Click(object sender, System.EventArgs e)
        {
            // Goes through timer1 rather than calling Display, so the wait-window path is used.
            timer1.Enabled = true;
        }

        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;

            initGrid();
            initHeadCaption();
        }

        private void Frm_EasyReport_Load(object sender, System.EventArgs e)
        {
            // Replaces the design-time year entry with the current year N and the four years
            // before it; index 4 selects N as the default query year.
            cmbYear.Items.Clear();
            cmbYear.Items.Add(System.DateTime.Today.Year-4);
            cmbYear.Items.Add(System.DateTime.Today.Year - 3);
            cmbYear.Items.Add(System.DateTime.Today.Year - 2);
            cmbYear.Items.Add(System.DateTime.Today.Year - 1);
            cmbYear.Items.Add(System.DateTime.Today.Year);
            cmbYear.SelectedIndex = 4;

            SetFormCaption();

            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Switched off before querying; Enter, cx_Click and timer2 switch it back on to query
            // again.
            timer1.Enabled = false;

            if (Fun_AllowQuery())
            {
                initGrid();
                // DoEvents lets the wait window paint before Display runs on the UI thread; the
                // second call processes pending messages before the window closes.
                DBUtility.Xt_Wait AA = new DBUtility.Xt_Wait();
                AA.Show();
                System.Windows.Forms.Application.DoEvents();
                Display();
                System.Windows.Forms.Application.DoEvents();
                AA.Close(); AA.Dispose();
            }

        }

        private void Pay_MonthSubsidyYearReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyValue 13 is Enter; with KeyPreview on, pressing it anywhere on the form starts a
            // query.
            if (e.KeyValue == 13) timer1.Enabled = true;
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            // bclk_Click saves the layout under the same Name key that this call uses.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void bclk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void dy_Click(object sender, System.EventArgs e)
        {
            // The report is rebuilt from the template on every click, so print and preview each
            // get a fresh object with new event hooks.
            Sub_SetReport();
            this.Report.Print(true);
        }

        private void view_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            this.Report.PrintPreview(true);
        }

        private void Sub_SetReport()
        {
            Report = new gregn6Lib.GridppReport();
            // The template path is AppPath/Report/<form Name>.grf.
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void initHeadCaption()
        {
        }

        private Boolean Fun_AllowQuery()
        {
            // Always true, so timer1_Tick always runs the query.
            return true;
        }

        private void Display()
        {
            SQLHelper.ClsCN DB = new ClsCN();
            DataSet ds = new DataSet();



            string sWhere = "";
          

            // Single quotes in the year text are doubled before it is placed into the SQL; year Y
            // gives ",'Y'".
            sWhere += ",'" + this.cmbYear.Text.Replace("'", "''") + "'";

          
            if (sWhere.Trim().Length > 0)
            {

                // Drops the leading comma: ",'Y'" becomes "'Y'", giving "exec
                // h_p_Pay_MonthSubsidyYearReport 'Y'".
                sWhere = sWhere.Substring(1, sWhere.Length - 1);


            }
            ds = DB.RunProcReturn("exec h_p_Pay_MonthSubsidyYearReport " + sWhere, "Gy_Czygl", ref Pub_Class.ClsPub.sExeReturnInfo);


            // A null DataSet is the only failure case handled; the text that RunProcReturn wrote
            // to sExeReturnInfo is shown with the message.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                // Cleared after showing so the shared message text does not carry into the next
                // call.
                Pub_Class.ClsPub.sExeReturnInfo = "";
            }
            else
            {
                grdMain.DataSource = ds.Tables[0].DefaultView;

                string sSumCols = "";


                // The returned DataSet decides which columns get totals; the comma-separated
                // result is split and passed to oSumGrid before Total runs.
                sSumCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);



                string[] sSumColss = null;

                sSumColss = (sSumCols.Split(Convert.ToChar(",")));

                oSumGrid.BuildTotalCols(sSumColss);
                // The layout is applied after binding so the saved settings for this form's Name
                // act on the freshly bound columns.
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
                DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);
                Total();

                // Current row index before rebinding, 0 if there is none; it is used to reselect a
                // row after scrolling.
                int iIndex = 0;
                if (grdMain.CurrentRow != null)
                {
                    iIndex = Pub_Class.ClsPub.isInt(grdMain.CurrentRow.Index);
                }

                grdMain.DataSource = ds.Tables[0].DefaultView;

                // Scroll and selection are restored only when the result has more rows than the
                // saved offset; with _ScrollValue 30, a 20-row result keeps the top position.
                if (grdMain.Rows.Count > _ScrollValue)
                {
                    this.grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
                    this.grdMain.Rows[iIndex].Selected = true;
                }
            }
        }

        private void ReportBeforePostRecord()
        {
        }
        private void ReportFetchRecordByDataTable()
        {

        }

        /// <summary>
        /// Exports grdMain under the window title; the yl button is wired to this handler.
        /// </summary>
        private void yc_Click(object sender, System.EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, this.grdMain);

        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            timer2.Enabled = false;
            timer1.Enabled = true;
        }

        private void Total()
        {
            // Skipped on an empty result or when no columns exist, leaving grdSum as it was.
            if ((grdMain.Rows.Count > 0) && (grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Totals are recomputed after clicks and column-width changes as well as after each
            // query.
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Runs the shared custom drawing for grdMain on every paint.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void button2_Click(object sender, System.EventArgs e)
        {

        }

        private void mx_Click(object sender, System.EventArgs e)
        {

        }

        private void xz_Click(object sender, System.EventArgs e)
        {

            // Opens the entry form with the same five-year list, the current year selected and the
            // period set to the current month number.
            Pay_MonthSubsidyEntryBillAdd f = new Pay_MonthSubsidyEntryBillAdd();
            f.cmbYear.Items.Clear();
            f.cmbYear.Items.Add(System.DateTime.Today.Year - 4);
            f.cmbYear.Items.Add(System.DateTime.Today.Year - 3);
            f.cmbYear.Items.Add(System.DateTime.Today.Year - 2);
            f.cmbYear.Items.Add(System.DateTime.Today.Year - 1);
            f.cmbYear.Items.Add(System.DateTime.Today.Year);
            f.cmbYear.SelectedIndex = 4;

            f.cmbPeriod.Text = System.DateTime.Today.Month.ToString();
            f.Show();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
           

            if (System.Windows.Forms.MessageBox.Show("是否删除本条记录？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                long hitemid = 0;
                // The confirmation comes first, so with no current row the dialog still shows and
                // then nothing is deleted.
                if (grdMain.CurrentRow == null) return;
                hitemid = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hitemid")].Value);

                // A row whose hitemid reads as 0 is not deleted.
                if (hitemid == 0) return;
                SQLHelper.ClsCN DB = new SQLHelper.ClsCN();
                // Deletes the entry row by id, then re-queries so the grid no longer shows it.
                DB.RunProc("delete Pay_MonthSubsidyEntryBill where hitemid=" + hitemid);
                MessageBox.Show("删除成功！", "提示");
                Display();
            }


        }

        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll)
            {
                // Only vertical scrolling is remembered, so Display does not restore the
                // horizontal offset.
                _ScrollValue = e.NewValue;
            }
        }

        private void sx_Click(object sender, System.EventArgs e)
        {
            // Refresh calls Display directly, skipping the wait window and Fun_AllowQuery used by
            // timer1.
            Display();
        }

    }
}
