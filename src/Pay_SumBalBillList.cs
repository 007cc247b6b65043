/*
 * Lists payroll summary settlement bills from a database view in a grid, with a sum strip, a
 * quick-filter bar and toolbar actions on the selected bill. Loading only prepares the grid.
 * timer2, enabled at design time, then opens the query dialog, and a confirmed dialog or the quick
 * filter leads to Display, either through timer1 or by a direct call. Display builds the SQL from
 * the dialog's SqlStr or from the quick-filter clause held in sDlgWhere, binds the result, draws
 * bill separators and refreshes the sum strip. Every state-changing action (delete, check, close,
 * void and their reversals) reads the current row's hmainid, checks the user's right and the
 * bill's pay period, then calls the data-access class.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PayM
{
	/// <summary>
	/// 工资汇总结算表
	/// </summary>
	public partial class Pay_SumBalBillList : System.Windows.Forms.Form
	{
		#region 变量声明

		/// <summary>
		/// View queried on the quick-filter path. It is also handed to the query dialog, so both
		/// query paths read the same columns (单据号, hmainid, hsubid, 日期 and others).
		/// </summary>
		private const string ViewName="h_v_Pay_SumBalBillList";
		private const string ModCaption="工资汇总结算表";
		/// <summary>
		/// Passed as sBillName to the print-template chooser, together with ModCaption as the model
		/// name.
		/// </summary>
		public const string ModName="2210";
		public const string ModRightName="Pay_SumBalBill";
		public const string ModRightNameEdit="Pay_SumBalBill_Edit";
		public const string ModRightNameCheck="Pay_SumBalBill_Check";
		public const string ModRightNameClose="Pay_SumBalBill_Close";
		public const string ModRightNameDelete="Pay_SumBalBill_Delete";
		public const string ModRightNameDrop="Pay_SumBalBill_Drop";
		public const string ModRightNameMoney="Pay_SumBalBill_Money";
		public const string ModRightNameQty="Pay_SumBalBill_Qty";
		/// <summary>
		/// Query dialog. It is created in Load and recreated by cx_Click and timer2_Tick. Display
		/// reads its SqlStr, frozen-column count and completion filter on both query paths, so it
		/// must exist before any Display call.
		/// </summary>
		public DBUtility.frmBillQueryCondition_New frmCondition;
		DAL.ClsPay_SumBalBill oBill=new DAL.ClsPay_SumBalBill();
		public Pay_SumBalBill oFrm;
		/// <summary>
		/// Extra WHERE text used by the quick-filter path of Display. Sub_FastQuery sets it only
		/// for one Display call and then clears it, so the empty value selects the dialog path.
		/// </summary>
		public string sDlgWhere="";
		/// <summary>
		/// Keeps the totals row in grdSum in step with grdMain. Load attaches both grids, and
		/// Display tells it which columns to total.
		/// </summary>
		Pub_Class.ClsGridListSum oSumGrid =new Pub_Class.ClsGridListSum ();

		/// <summary>
		/// Recreated by Sub_SetReport for each print or preview, with its record-fetch event bound
		/// to this form.
		/// </summary>
		private gregn6Lib.GridppReport Report;
		private System.Windows.Forms.Panel pPic;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.ToolStrip Tool;
		private System.Windows.Forms.ToolStripButton yl;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton cx;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton sx;
		private System.Windows.Forms.ToolStripButton dj;
		private System.Windows.Forms.ToolStripButton xz;
		private System.Windows.Forms.ToolStripButton sc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton mrlk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton bclk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton sh;
		private System.Windows.Forms.ToolStripButton qsh;
		private System.Windows.Forms.DataGridView grdMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbljl;
		private System.Windows.Forms.Label lbldj;
		private System.Windows.Forms.DataGridView grdPrint;
		private System.Windows.Forms.DataGridView grdSum;
		private System.Windows.Forms.ToolStripButton dc;
		private System.Windows.Forms.ToolStripButton shc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton @set;
		private System.Windows.Forms.ToolStripButton dy;
		private System.Windows.Forms.ToolStripButton xc;
		private System.Windows.Forms.ToolStripDropDownButton qt;
		private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripButton js;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtHEmpID;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtHGroupID;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dtpHBDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtHDeptID;
		private System.Windows.Forms.DateTimePicker dtpHEDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtHBillNo;
		private System.Windows.Forms.Label label3;

		#endregion
		
		#region 窗体代码

		private System.ComponentModel.IContainer components = null;


        
		/// <summary>
		/// Only builds the controls. Grid setup and data loading happen in Load and in the timer
		/// ticks.
		/// </summary>
		public Pay_SumBalBillList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container, which owns both timers, before the base form releases
		/// its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout. grdMain is added to Controls first and docks Fill, so it takes the
		/// space left by the top toolbar, the caption panel, the quick-filter group and the bottom
		/// sum strip. grdPrint stays hidden and serves only as the work grid for report filling.
		/// timer2 starts enabled, so its first tick opens the query dialog shortly after the form
		/// appears.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_SumBalBillList));
			this.pPic = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbljl = new System.Windows.Forms.Label();
			this.lbldj = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.Tool = new System.Windows.Forms.ToolStrip();
			this.dc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.@set = new System.Windows.Forms.ToolStripButton();
			this.dy = new System.Windows.Forms.ToolStripButton();
			this.yl = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cx = new System.Windows.Forms.ToolStripButton();
			this.sx = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.shc = new System.Windows.Forms.ToolStripButton();
			this.xc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.xz = new System.Windows.Forms.ToolStripButton();
			this.dj = new System.Windows.Forms.ToolStripButton();
			this.sc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.sh = new System.Windows.Forms.ToolStripButton();
			this.qsh = new System.Windows.Forms.ToolStripButton();
			this.qt = new System.Windows.Forms.ToolStripDropDownButton();
			this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.js = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mrlk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.bclk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.grdMain = new System.Windows.Forms.DataGridView();
			this.grdPrint = new System.Windows.Forms.DataGridView();
			this.grdSum = new System.Windows.Forms.DataGridView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtHEmpID = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtHGroupID = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.txtHDeptID = new System.Windows.Forms.TextBox();
			this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtHBillNo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pPic.SuspendLayout();
			this.panel1.SuspendLayout();
			this.Tool.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pPic
			// 
			this.pPic.BackColor = System.Drawing.Color.White;
			this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
			this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pPic.Controls.Add(this.panel1);
			this.pPic.Controls.Add(this.lblCaption);
			this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
			this.pPic.Location = new System.Drawing.Point(0, 50);
			this.pPic.Name = "pPic";
			this.pPic.Size = new System.Drawing.Size(1256, 53);
			this.pPic.TabIndex = 15;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lbljl);
			this.panel1.Controls.Add(this.lbldj);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(1042, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(214, 53);
			this.panel1.TabIndex = 7;
			// 
			// lbljl
			// 
			this.lbljl.AutoSize = true;
			this.lbljl.Location = new System.Drawing.Point(24, 30);
			this.lbljl.Name = "lbljl";
			this.lbljl.Size = new System.Drawing.Size(11, 12);
			this.lbljl.TabIndex = 1;
			this.lbljl.Text = " ";
			// 
			// lbldj
			// 
			this.lbldj.AutoSize = true;
			this.lbldj.Location = new System.Drawing.Point(24, 12);
			this.lbldj.Name = "lbldj";
			this.lbldj.Size = new System.Drawing.Size(0, 12);
			this.lbldj.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.AutoSize = true;
			this.lblCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
			this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaption.Location = new System.Drawing.Point(12, 15);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(98, 21);
			this.lblCaption.TabIndex = 4;
			this.lblCaption.Text = "单据列表";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Tool
			// 
			this.Tool.AutoSize = false;
			this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
			this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
			this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dc,
			this.toolStripSeparator10,
			this.@set,
			this.dy,
			this.yl,
			this.toolStripSeparator2,
			this.cx,
			this.sx,
			this.toolStripSeparator1,
			this.shc,
			this.xc,
			this.toolStripSeparator6,
			this.xz,
			this.dj,
			this.sc,
			this.toolStripSeparator5,
			this.sh,
			this.qsh,
			this.qt,
			this.js,
			this.toolStripSeparator4,
			this.tc,
			this.toolStripSeparator3,
			this.toolStripSeparator9,
			this.mrlk,
			this.toolStripSeparator7,
			this.bclk,
			this.toolStripSeparator8});
			this.Tool.Location = new System.Drawing.Point(0, 0);
			this.Tool.Name = "Tool";
			this.Tool.Padding = new System.Windows.Forms.Padding(0);
			this.Tool.Size = new System.Drawing.Size(1256, 50);
			this.Tool.Stretch = true;
			this.Tool.TabIndex = 16;
			this.Tool.Text = "toolStrip1";
			// 
			// dc
			// 
			this.dc.AutoSize = false;
			this.dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
			this.dc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dc.ImageTransparentColor = System.Drawing.Color.White;
			this.dc.Name = "dc";
			this.dc.Size = new System.Drawing.Size(36, 47);
			this.dc.Text = "引出";
			this.dc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dc.Click += new System.EventHandler(this.dc_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
			// 
			// set
			// 
			this.@set.AutoSize = false;
			this.@set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
			this.@set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.@set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.@set.ImageTransparentColor = System.Drawing.Color.White;
			this.@set.Name = "set";
			this.@set.Size = new System.Drawing.Size(36, 47);
			this.@set.Text = "设置";
			this.@set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.@set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.@set.Click += new System.EventHandler(this.set_Click);
			// 
			// dy
			// 
			this.dy.AutoSize = false;
			this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
			this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dy.ImageTransparentColor = System.Drawing.Color.White;
			this.dy.Name = "dy";
			this.dy.Size = new System.Drawing.Size(36, 47);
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
			this.yl.Size = new System.Drawing.Size(36, 47);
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
			// cx
			// 
			this.cx.AutoSize = false;
			this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
			this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cx.ImageTransparentColor = System.Drawing.Color.White;
			this.cx.Name = "cx";
			this.cx.Size = new System.Drawing.Size(36, 47);
			this.cx.Text = "查询";
			this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.cx.Click += new System.EventHandler(this.cx_Click);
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
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
			// 
			// shc
			// 
			this.shc.AutoSize = false;
			this.shc.Image = ((System.Drawing.Image)(resources.GetObject("shc.Image")));
			this.shc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.shc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.shc.ImageTransparentColor = System.Drawing.Color.White;
			this.shc.Name = "shc";
			this.shc.Size = new System.Drawing.Size(36, 47);
			this.shc.Text = "上查";
			this.shc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.shc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.shc.Click += new System.EventHandler(this.shc_Click);
			// 
			// xc
			// 
			this.xc.AutoSize = false;
			this.xc.Image = ((System.Drawing.Image)(resources.GetObject("xc.Image")));
			this.xc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xc.ImageTransparentColor = System.Drawing.Color.White;
			this.xc.Name = "xc";
			this.xc.Size = new System.Drawing.Size(36, 47);
			this.xc.Text = "下查";
			this.xc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xc.ToolTipText = "下查";
			this.xc.Click += new System.EventHandler(this.xc_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
			// 
			// xz
			// 
			this.xz.AutoSize = false;
			this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
			this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xz.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.xz.Name = "xz";
			this.xz.Size = new System.Drawing.Size(36, 47);
			this.xz.Text = "新增";
			this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xz.Click += new System.EventHandler(this.xz_Click);
			// 
			// dj
			// 
			this.dj.AutoSize = false;
			this.dj.Image = ((System.Drawing.Image)(resources.GetObject("dj.Image")));
			this.dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dj.ImageTransparentColor = System.Drawing.Color.White;
			this.dj.Name = "dj";
			this.dj.Size = new System.Drawing.Size(36, 47);
			this.dj.Text = "单据";
			this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dj.Click += new System.EventHandler(this.dj_Click);
			// 
			// sc
			// 
			this.sc.AutoSize = false;
			this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
			this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sc.Name = "sc";
			this.sc.Size = new System.Drawing.Size(36, 47);
			this.sc.Text = "删除";
			this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sc.Click += new System.EventHandler(this.sc_Click);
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
			this.sh.Size = new System.Drawing.Size(36, 47);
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
			this.qsh.Size = new System.Drawing.Size(36, 47);
			this.qsh.Text = "反审";
			this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.qsh.Click += new System.EventHandler(this.qsh_Click);
			// 
			// qt
			// 
			this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.关闭ToolStripMenuItem,
			this.反关闭ToolStripMenuItem,
			this.toolStripSeparator11,
			this.审核ToolStripMenuItem,
			this.反审核ToolStripMenuItem,
			this.toolStripSeparator14,
			this.作废ToolStripMenuItem,
			this.撤销作废ToolStripMenuItem,
			this.toolStripMenuItem1});
			this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
			this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.qt.ImageTransparentColor = System.Drawing.Color.White;
			this.qt.Name = "qt";
			this.qt.Size = new System.Drawing.Size(42, 47);
			this.qt.Text = "其他";
			this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.qt.Visible = false;
			// 
			// 关闭ToolStripMenuItem
			// 
			this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
			this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.关闭ToolStripMenuItem.Text = "关闭";
			this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
			// 
			// 反关闭ToolStripMenuItem
			// 
			this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
			this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.反关闭ToolStripMenuItem.Text = "反关闭";
			this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(115, 6);
			// 
			// 审核ToolStripMenuItem
			// 
			this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
			this.审核ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.审核ToolStripMenuItem.Text = "审核";
			this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
			// 
			// 反审核ToolStripMenuItem
			// 
			this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
			this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.反审核ToolStripMenuItem.Text = "反审核";
			this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(115, 6);
			// 
			// 作废ToolStripMenuItem
			// 
			this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
			this.作废ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.作废ToolStripMenuItem.Text = "作废";
			this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
			// 
			// 撤销作废ToolStripMenuItem
			// 
			this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
			this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.撤销作废ToolStripMenuItem.Text = "撤销作废";
			this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(115, 6);
			// 
			// js
			// 
			this.js.AutoSize = false;
			this.js.Image = ((System.Drawing.Image)(resources.GetObject("js.Image")));
			this.js.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.js.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.js.ImageTransparentColor = System.Drawing.Color.White;
			this.js.Name = "js";
			this.js.Size = new System.Drawing.Size(36, 47);
			this.js.Text = "计算";
			this.js.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.js.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.js.Click += new System.EventHandler(this.js_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
			// 
			// tc
			// 
			this.tc.AutoSize = false;
			this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
			this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tc.ImageTransparentColor = System.Drawing.Color.White;
			this.tc.Name = "tc";
			this.tc.Size = new System.Drawing.Size(36, 47);
			this.tc.Text = "退出";
			this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tc.Click += new System.EventHandler(this.tc_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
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
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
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
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
			this.grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
			this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.Location = new System.Drawing.Point(0, 144);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowTemplate.Height = 23;
			this.grdMain.Size = new System.Drawing.Size(1256, 368);
			this.grdMain.TabIndex = 19;
			this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
			this.grdMain.DoubleClick += new System.EventHandler(this.grdMain_DblClick);
			this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
			this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
			// 
			// grdPrint
			// 
			this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdPrint.Location = new System.Drawing.Point(772, 146);
			this.grdPrint.Name = "grdPrint";
			this.grdPrint.RowTemplate.Height = 23;
			this.grdPrint.Size = new System.Drawing.Size(25, 24);
			this.grdPrint.TabIndex = 8;
			this.grdPrint.Visible = false;
			// 
			// grdSum
			// 
			this.grdSum.AllowUserToAddRows = false;
			this.grdSum.AllowUserToDeleteRows = false;
			this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
			this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grdSum.Location = new System.Drawing.Point(0, 512);
			this.grdSum.Name = "grdSum";
			this.grdSum.ReadOnly = true;
			this.grdSum.RowTemplate.Height = 23;
			this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.grdSum.Size = new System.Drawing.Size(1256, 19);
			this.grdSum.TabIndex = 47;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Lavender;
			this.groupBox1.Controls.Add(this.txtHEmpID);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtHGroupID);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.dtpHBDate);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtHDeptID);
			this.groupBox1.Controls.Add(this.dtpHEDate);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnOK);
			this.groupBox1.Controls.Add(this.txtHBillNo);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 103);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1256, 41);
			this.groupBox1.TabIndex = 52;
			this.groupBox1.TabStop = false;
			// 
			// txtHEmpID
			// 
			this.txtHEmpID.Location = new System.Drawing.Point(1026, 14);
			this.txtHEmpID.Name = "txtHEmpID";
			this.txtHEmpID.Size = new System.Drawing.Size(122, 21);
			this.txtHEmpID.TabIndex = 12;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(970, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 12);
			this.label6.TabIndex = 11;
			this.label6.Text = "职  员：";
			// 
			// txtHGroupID
			// 
			this.txtHGroupID.Location = new System.Drawing.Point(841, 14);
			this.txtHGroupID.Name = "txtHGroupID";
			this.txtHGroupID.Size = new System.Drawing.Size(122, 21);
			this.txtHGroupID.TabIndex = 10;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(785, 18);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 9;
			this.label5.Text = "班  组：";
			// 
			// dtpHBDate
			// 
			this.dtpHBDate.Checked = false;
			this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpHBDate.Location = new System.Drawing.Point(89, 14);
			this.dtpHBDate.Name = "dtpHBDate";
			this.dtpHBDate.ShowCheckBox = true;
			this.dtpHBDate.Size = new System.Drawing.Size(122, 21);
			this.dtpHBDate.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "开始日期：";
			// 
			// txtHDeptID
			// 
			this.txtHDeptID.Location = new System.Drawing.Point(656, 14);
			this.txtHDeptID.Name = "txtHDeptID";
			this.txtHDeptID.Size = new System.Drawing.Size(122, 21);
			this.txtHDeptID.TabIndex = 8;
			// 
			// dtpHEDate
			// 
			this.dtpHEDate.Checked = false;
			this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpHEDate.Location = new System.Drawing.Point(286, 14);
			this.dtpHEDate.Name = "dtpHEDate";
			this.dtpHEDate.ShowCheckBox = true;
			this.dtpHEDate.Size = new System.Drawing.Size(122, 21);
			this.dtpHEDate.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(600, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "部  门：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(415, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "单据号：";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(1155, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(73, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "快速查询";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtHBillNo
			// 
			this.txtHBillNo.Location = new System.Drawing.Point(471, 14);
			this.txtHBillNo.Name = "txtHBillNo";
			this.txtHBillNo.Size = new System.Drawing.Size(122, 21);
			this.txtHBillNo.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(218, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "结束日期：";
			// 
			// Pay_SumBalBillList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1256, 531);
			this.Controls.Add(this.grdMain);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grdPrint);
			this.Controls.Add(this.grdSum);
			this.Controls.Add(this.pPic);
			this.Controls.Add(this.Tool);
			this.Name = "Pay_SumBalBillList";
			this.Text = "工资汇总结算列表";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Pay_SumBalBillList_Load);
			this.pPic.ResumeLayout(false);
			this.pPic.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.Tool.ResumeLayout(false);
			this.Tool.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		 
		#region 数据操作函数

		/// <summary>
		/// 初始化报表的信息
		/// </summary>
		private void initGrid()
		{	
			// Applies the saved column layout for this form name to grdMain. The same name is used
			// when widths are saved or reset.
			DBUtility.Xt_BaseBillFun.initGridList(this.grdMain,this.Name);
		}

		/// <summary>
		/// 显示符合条件的数据
		/// </summary>
		private void Display()
		{
			// Each call opens its own connection helper. The query result replaces the grid's data
			// source as a whole.
			SQLHelper.ClsCN oCN=new SQLHelper.ClsCN();
			DataSet ds;
			string sSQL="";

			string sSQLWhere="";
			// Gets a shared WHERE fragment from the shared helper. It is appended on both paths,
			// after the dialog SQL or after "1=1".
			DBUtility.Xt_BaseBillFun.Sub_SQLWhere( ref sSQLWhere);


			//从DlG控制
			if (sDlgWhere=="")
			{
				//从查询对话框
				if (frmCondition.SqlStr.Trim().Length==0) return;
				// The dialog SQL must end where a WHERE clause can be continued, because the
				// fragment and the ORDER BY are appended straight to it. An empty SqlStr (dialog
				// never confirmed) leaves the grid as it is.
				sSQL=frmCondition.SqlStr + sSQLWhere + " order by 单据号 desc,hsubid ";
			}
			else
			{
				// "Where 1=1" lets every quick-filter condition begin with " and ". Sorting by
				// bill number descending and then hsubid keeps each bill's detail rows together,
				// which GraphLine relies on.
				sSQL="Select * from h_v_Pay_SumBalBillList Where 1=1 " + sSQLWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
			}
		   	// On failure the reason is left in the shared sExeReturnInfo, which the null check
		   	// below shows to the user.
		   	ds= oCN.RunProcReturn(sSQL ,ViewName ,ref Pub_Class.ClsPub.sExeReturnInfo);
			
			if (ds  == null)
			{
				MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" +
					Pub_Class.ClsPub.sExeReturnInfo);
				return;
			}

			//解决Grid列问题
			DBUtility.Xt_BaseBillFun.CancelFrozenCol( grdMain ); 
				
			// Binding to the DefaultView lets grid sorting work on the view without touching the
			// table.
			grdMain.DataSource  = ds.Tables[0].DefaultView;

			string  sTotalCols="";
			// The helper returns a comma-separated list of the columns to total, for example
			// "金额,数量" becomes two entries after the split.
			sTotalCols=DBUtility.Gy_BaseFun. GetTotalCols(ds);
			string [] myArr=sTotalCols.Split(Convert.ToChar(","));
			oSumGrid .BuildTotalCols(myArr);  

			// The frozen-column count comes from the dialog even on the quick-filter path. isInt
			// is used so that non-numeric text does not throw.
			int n=Pub_Class.ClsPub.isInt (frmCondition.txtFrozenCol.Text);
			string sComplete=frmCondition.cmbHComplete.Text;
			DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name,sComplete, n);

			// GraphLine and Total run after DisplayGrid, so they see the final column order and
			// widths.
			GraphLine();

			Total();

		}

		/// <summary>
		/// Returns the grdMain column index for a field name. The bill actions use it to find
		/// hmainid in the current row.
		/// </summary>
		private int Fun_GetCol(string sCol)
		{
			return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol,grdMain);
		}

		#endregion
		
		#region 窗体事件

		/// <summary>
		/// The timer is switched off first so that one enable gives exactly one reload. The grid
		/// layout is re-applied before loading, unlike in cx_Click.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Enabled =false;
			initGrid();//初始化Grid
			Display();//显示过滤后数据
		}

		private void tc_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		private void sx_Click(object sender, System.EventArgs e)
		{
			// Refresh is deferred to timer1 and reruns the last dialog query. It does not reopen
			// the dialog.
			timer1.Enabled=true;
		}

		private void dj_Click(object sender, System.EventArgs e)
		{
			Sub_ShowBill();
		}

		/// <summary>
		/// Here frmCondition gets a first instance, so Display can read its fields even if the
		/// dialog has not been shown. The sum helper is attached to both grids before any data
		/// arrives.
		/// </summary>
		private void Pay_SumBalBillList_Load(object sender, System.EventArgs e)
		{

			//处理对话框
			frmCondition=new DBUtility.frmBillQueryCondition_New();

			this.Text =ModCaption;
			this.lblCaption.Text =ModCaption;

			oSumGrid.ogrdMain=grdMain;
			oSumGrid.oGridsum =grdSum;

			initGrid();//初始化Grid

		}

		private void grdMain_DblClick(object sender, System.EventArgs e)
		{
			Sub_ShowBill();
		}

		/// <summary>
		/// The previous dialog is disposed and a new one is built, so each query starts from a
		/// fresh dialog. Only an OK result reloads, directly through Display.
		/// </summary>
		private void cx_Click(object sender, System.EventArgs e)
		{
			//新建ｍｒｕ查询对话框
			if (frmCondition!=null) frmCondition.Dispose();
			frmCondition=new DBUtility.frmBillQueryCondition_New();
			SetCondition(frmCondition,ViewName,this.Name);

			frmCondition.ShowDialog();
			if (frmCondition.Tag.ToString()=="OK")
			{
				Display();
			}
		}

		public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition,string ViewName,string Name)
		{
			// Tag is cleared before the dialog is shown, so only a dialog that sets "OK" starts a
			// query, and Tag is never null when it is read afterwards.
			frmCondition.Tag="";
			frmCondition.ViewName=ViewName;
			frmCondition.ModName=Name;
			
		}

		private void xz_Click(object sender, System.EventArgs e)
		{
			// The new-bill form opens modally. The list is not reloaded afterwards; sx does that.
			oFrm=new Pay_SumBalBill();
			oFrm.ShowDialog();
			
		}

		private void sc_Click(object sender, System.EventArgs e)
		{
			Sub_DeleteBill();
		}

		/// <summary>
		/// Runs once, as the tick turns its own timer off. If a quick-filter clause is already set
		/// it loads at once; otherwise it waits for the dialog to return "OK".
		/// </summary>
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			timer2.Enabled =false;
			if (sDlgWhere=="")
			{
				//打开单据弹出对话框
				frmCondition=new DBUtility.frmBillQueryCondition_New();
				SetCondition(frmCondition,ViewName,this.Name);

				frmCondition.ShowDialog();
				if (frmCondition.Tag.ToString()=="OK")
				{
					timer1.Enabled =true;
				}
			}
			else
			{
				//快速查询时
				timer1.Enabled =true;
			}
			
		}

		/// <summary>
		/// Saves grdMain's column widths under this form's name. initGrid applies them on later
		/// loads.
		/// </summary>
		private void bclk_Click(object sender, System.EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain,this.Name);
		}

		private void mrlk_Click(object sender, System.EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
		}

		/// <summary>
		/// The helper draws separators where hmainid changes and counts distinct bills into
		/// lBillAmt. For example, 3 bills with 5, 2 and 4 detail rows show "查询出 3 张单据" and "共有 11
		/// 条记录".
		/// </summary>
		private void GraphLine()
		{
			int HMainIDCol=Fun_GetCol("hmainid");
			int HSubIDCol=Fun_GetCol("hsubid");
			string sComplete=frmCondition.cmbHComplete.Text;
			long lBillAmt=0;

			DBUtility.Xt_BaseBillFun.GraphLine(this.grdMain,HMainIDCol,HSubIDCol,sComplete, ref lBillAmt);
		
			lbldj.Text="查询出 " + lBillAmt.ToString()+ " 张单据";
			lbljl.Text="共有 " + grdMain .RowCount.ToString()+ " 条记录";
		}

		#endregion
		
		#region 单据操作函数

		//删除单据资料
		private void Sub_DeleteBill()
		{
			//权限检查
			if (!Pub_Class.ClsPub.Security_Log(Pay_SumBalBillList.ModRightNameDelete,1 ,true,Pub_Class.ClsPub.CurUserName )) 
			{
				// Security_Log returns false when the current user lacks the delete right, and
				// nothing further is done.
				return ;
			}



			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			// isLong turns an empty or non-numeric cell into 0, which the next check treats as no
			// bill selected.
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();
			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				//确认Year,Period 
				string sMsg="";
				int lYear=0;
				int lPeriod=0;
				// The bill date must fall in a pay year and period that still allows changes.
				// Otherwise the helper's message is shown and nothing is changed.
				if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oOld.omodel.HDate ,ref lYear,ref lPeriod, ref  sMsg))
				{
					MessageBox.Show(sMsg,"提示");
					return ;
				}

                // Status values above 1 block deletion, as does a set checker. Checked bills must
                // be un-checked first.
                if (oOld.omodel.HBillStatus > 1)
				{
					MessageBox.Show("单据当前处于不能删除状态,不能删除！","提示");
					return ;
				}
				
				if(oOld.omodel.HChecker !="")
				{
					MessageBox.Show("单据已经审核,不能删除！","提示");
					return ;
				}

				if (MessageBox.Show("确定要删除当前单据？","提示" ,MessageBoxButtons.OKCancel )==DialogResult.OK )
				{
					// The delete uses the reloaded bill's HInterID, not the grid value. After
					// success the list reloads through Display.
					if (!oOld.DeleteBill(oOld.omodel.HInterID,ref Pub_Class.ClsPub.sExeReturnInfo))
					{
						MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo,"提示");
						return ;
					}

					Display();
				}
			}
			else
			{
				MessageBox.Show("单据未找到","提示");
				return ;
			}
		}

		//显示单据资料
		private void Sub_ShowBill()
		{
			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();

			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				// The bill form opens in show mode on the loaded bill. If it reports a change, the
				// user is asked before timer1 reloads the list.
				oFrm=new Pay_SumBalBill();
				oFrm.BillStatus =Pub_Class.ClsPub.Enum_BillStatus.bsShow;
				oFrm.BillOld =oOld;
				oFrm.ShowDialog();
				if (oFrm.BillChange)
				{
					if (MessageBox.Show("单据列表已经发生变化,是否刷新","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question   )==DialogResult.OK )
					{
						timer1.Enabled =true;
					}
				}
			}
			else
			{
				MessageBox.Show("单据未找到","提示");
			}

			oOld=null;
		}
		//审核单据资料
		private void Sub_CheckBill()
		{
			//权限检查
			if (!Pub_Class.ClsPub.Security_Log(Pay_SumBalBillList.ModRightNameCheck,1 ,true,Pub_Class.ClsPub.CurUserName )) 
			{
				return ;
			}

			
			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();

			
			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				//确认Year,Period 
				string sMsg="";
				int lYear=0;
				int lPeriod=0;
				if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oOld.omodel.HDate ,ref lYear,ref lPeriod, ref  sMsg))
				{
					MessageBox.Show(sMsg,"提示");
					return ;
				}

				if (oOld.omodel.HChecker .Trim()!="")
				{
					MessageBox.Show("单据已审核!不能再次审核","提示");
					return ;
				}
				if (oOld.omodel.HCloseMan.Trim()!="")
				{
					MessageBox.Show("单据已关闭!不能再次审核","提示");
					return ;
				}
				if (oOld.omodel.HDeleteMan .Trim()!="")
				{
					MessageBox.Show("单据已作废!不能再次审核","提示");
					return ;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
				return ;
			}

			// On success only a message is shown. The checker column in the grid changes after the
			// next refresh.
			if (oOld.CheckBill(lMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("审核成功!","提示");
			}
			else
			{
				MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
			}

		}

		//反审核单据资料
		private void Sub_AbandonCheck()
		{
			//权限检查
			if (!Pub_Class.ClsPub.Security_Log(Pay_SumBalBillList.ModRightNameCheck,1 ,true,Pub_Class.ClsPub.CurUserName )) 
			{
				return ;
			}

			
			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();

			
			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				//确认Year,Period 
				string sMsg="";
				int lYear=0;
				int lPeriod=0;
				if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oOld.omodel.HDate ,ref lYear,ref lPeriod, ref  sMsg))
				{
					MessageBox.Show(sMsg,"提示");
					return ;
				}

				// Un-checking needs a checker already set. It is refused while the bill is closed
				// or voided, and those two cases reuse the check-refusal messages.
				if (oOld.omodel.HChecker .Trim()=="")
				{
					MessageBox.Show("单据未审核!不需要反审核!","提示");
					return ;
				}
				if (oOld.omodel.HCloseMan.Trim()!="")
				{
					MessageBox.Show("单据已关闭!不能再次审核","提示");
					return ;
				}
				if (oOld.omodel.HDeleteMan .Trim()!="")
				{
					MessageBox.Show("单据已作废!不能再次审核","提示");
					return ;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
				return ;
			}

			if (oOld.AbandonCheck(lMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("反审核成功!","提示");
			}
			else
			{
				MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
			}

		}


		private void sh_Click(object sender, System.EventArgs e)
		{
			Sub_CheckBill();
		}

		private void qsh_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCheck();
		}

		//画网格线
		private void GraphicsGrid()
		{
			DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
		}

		/// <summary>
		/// The separator grid is redrawn on every paint of grdMain.
		/// </summary>
		private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			GraphicsGrid();
		}

		//汇总
		private void Total()
		{			

			// Totals are skipped for an empty result or before any columns are bound, since the
			// sum strip has nothing to line up with.
			if (grdMain.Rows.Count >0 && grdMain.ColumnCount >0 ) 
			{
				oSumGrid.SetGridsum();
				oSumGrid.Total();
			}

		}

		/// <summary>
		/// The totals are recalculated when a column width changes or the mouse is released on a
		/// cell, so that the sum strip stays aligned with grdMain.
		/// </summary>
		private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			Total();
		}

		private void grdMain_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			Total();
		}

		#endregion
		
		#region 引出数据

		private void dc_Click(object sender, System.EventArgs e)
		{
			// Exports what grdMain currently shows, using the window title as the sheet name.
			DBUtility.Gy_BaseFun.DataToExcel(this.Text,this.grdMain);
		}

		#endregion		
		
		#region 打印

		private void set_Click(object sender, System.EventArgs e)
		{
			// Opens the template chooser for this bill type only to set up templates. No report is
			// run.
			BLL.Gy_OpenTmp oFrm=new BLL.Gy_OpenTmp ();

			oFrm.sBillName=ModName;
			oFrm.sBillModel =ModCaption;

			oFrm.ShowDialog();

		}

		private void dy_Click(object sender, System.EventArgs e)
		{
			
			BLL.Gy_OpenTmp oFrm=new BLL.Gy_OpenTmp ();
			oFrm.sBillName=ModName;
			oFrm.sBillModel =ModCaption;

			oFrm.ShowDialog();
			// The report is printed only when the user confirms a template, using the template
			// path returned by the chooser.
			if (oFrm.OKTag==Pub_Class.ClsPub.Enum_OKTag.OK  )
			{
				Sub_SetReport (oFrm.sOpenTmp);
				Report.Print (true);
			}
		}

		private void yl_Click(object sender, System.EventArgs e)
		{
			BLL.Gy_OpenTmp oFrm=new BLL.Gy_OpenTmp ();
			oFrm.sBillName=ModName;
			oFrm.sBillModel =ModCaption;

			oFrm.ShowDialog();
			
			if (oFrm.OKTag==Pub_Class.ClsPub.Enum_OKTag.OK  )
			{
				Sub_SetReport (oFrm.sOpenTmp);
				Report.PrintPreview (true);
			}
		}

		/// <summary>
		/// The report object is rebuilt for each run, so the FetchRecord handler is attached once
		/// per run.
		/// </summary>
		private void Sub_SetReport(string sOpenTmp)
		{
			Report = new gregn6Lib.GridppReport();
			Report.LoadFromFile(sOpenTmp);
			Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
		}
		
		private void ReportFetchRecordByDataTable() 
		{
			// Fills report records from grdMain's rows, with grdPrint as the work grid.
			BLL.Utility.FillRecordToReport(this.Report,grdMain,
				grdPrint, 0 );

		}

		#endregion 

		#region 设置单据状态

		
		//关闭单据资料
		private void Sub_CloseBill()
		{
			//权限检查
			if (!Pub_Class.ClsPub.Security_Log(Pay_SumBalBillList.ModRightNameClose,1 ,true,Pub_Class.ClsPub.CurUserName )) 
			{
				return ;
			}

			
			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();

			
			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				//确认Year,Period 
				string sMsg="";
				int lYear=0;
				int lPeriod=0;
				if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oOld.omodel.HDate ,ref lYear,ref lPeriod, ref  sMsg))
				{
					MessageBox.Show(sMsg,"提示");
					return ;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
				return ;
			}

			if (oOld.CloseBill(lMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("关闭成功!","提示");
			}
			else
			{
				MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
			}

		}

		//取消关闭单据资料
		private void Sub_Cancel()
		{		
			//权限检查
			if (!Pub_Class.ClsPub.Security_Log(Pay_SumBalBillList.ModRightNameClose,1 ,true,Pub_Class.ClsPub.CurUserName )) 
			{
				return ;
			}

			
			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();

			
			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				//确认Year,Period 
				string sMsg="";
				int lYear=0;
				int lPeriod=0;
				if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oOld.omodel.HDate ,ref lYear,ref lPeriod, ref  sMsg))
				{
					MessageBox.Show(sMsg,"提示");
					return ;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
				return ;
			}

			if (oOld.CancelClose(lMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("反关闭成功!","提示");
			}
			else
			{
				MessageBox.Show("反关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
			}
		}


		//作废单据资料
		private void Sub_Cancelltion()
		{
			//权限检查
			if (!Pub_Class.ClsPub.Security_Log(Pay_SumBalBillList.ModRightNameDrop,1 ,true,Pub_Class.ClsPub.CurUserName )) 
			{
				return ;
			}

			
			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();

			
			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				//确认Year,Period 
				string sMsg="";
				int lYear=0;
				int lPeriod=0;
				if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oOld.omodel.HDate ,ref lYear,ref lPeriod, ref  sMsg))
				{
					MessageBox.Show(sMsg,"提示");
					return ;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
				return ;
			}

			if (oOld.Cancelltion (lMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("作废成功!","提示");
			}
			else
			{
				MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
			}
		}

		//取消单据作废
		private void Sub_AbandonCancelltion()
		{		
			//权限检查
			if (!Pub_Class.ClsPub.Security_Log(Pay_SumBalBillList.ModRightNameDrop,1 ,true,Pub_Class.ClsPub.CurUserName )) 
			{
				return ;
			}

			
			long lMainID=0;
			if (grdMain.CurrentRow ==null) return ;
			lMainID=Pub_Class.ClsPub.isLong(grdMain.Rows [grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lMainID==0) return;

			DAL.ClsPay_SumBalBill oOld=new DAL.ClsPay_SumBalBill();

			
			//读取单据数据
			if (oOld.ShowBill(lMainID ,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				//确认Year,Period 
				string sMsg="";
				int lYear=0;
				int lPeriod=0;
				if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oOld.omodel.HDate ,ref lYear,ref lPeriod, ref  sMsg))
				{
					MessageBox.Show(sMsg,"提示");
					return ;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
				return ;
			}

			if (oOld.AbandonCancelltion(lMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("反作废成功!","提示");
			}
			else
			{
				MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
			}
		}


		#endregion

		#region 上查下查

		private void shc_Click(object sender, System.EventArgs e)
		{
		}

		private void xc_Click(object sender, System.EventArgs e)
		{
		}

		#endregion		

		

		#region 菜单函数

		private void 关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_CloseBill();
		}

		private void 反关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_Cancel();
		}

		private void 审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_CheckBill();
		}

		private void 反审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCheck();
		}

		private void 作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_Cancelltion();
		}

		private void 撤销作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCancelltion();
		}

		#endregion

		private void js_Click(object sender, System.EventArgs e)
		{
			// The calculation form opens modally, and the list reloads afterwards whatever the
			// user did in it.
			Pay_SumBalBill_JS  frm=new Pay_SumBalBill_JS ();
			frm.ShowDialog();

			Display();
		}

		#region 快速定位设计
		/// <summary>
		/// Builds an AND-joined filter from the quick bar. Single quotes are doubled, so a bill
		/// number A'1 becomes " and 单据号 like '%A''1%'". Whitespace-only text boxes are skipped.
		/// Dates use the current culture's short format.
		/// </summary>
		private void Sub_FastQuery()
		{

			//从快速输入框中读取数据
			string sWhere="";
			if (dtpHBDate.Checked ) 
			{
				sWhere=sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
			}
			
			if (dtpHEDate .Checked ) 
			{
				sWhere=sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
			}

			if (this.txtHBillNo .Text.Trim()!="") 
			{
				sWhere=sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'","''") + "%'";
			}

			if (this.txtHDeptID .Text.Trim()!="") 
			{
				sWhere=sWhere + " and 部门 like '%" + this.txtHDeptID.Text.Replace("'","''") + "%'";
			}

			if (this.txtHGroupID .Text.Trim()!="") 
			{
				sWhere=sWhere + " and 班组 like '%" + this.txtHGroupID.Text.Replace("'","''") + "%'";
			}

			if (this.txtHEmpID .Text.Trim()!="") 
			{
				sWhere=sWhere + " and 职员 like '%" + this.txtHEmpID.Text.Replace("'","''") + "%'";
			}

			if (sWhere.Trim()=="") 
			{
				MessageBox.Show("没有输入条件!");
				return ;
			}

			// The clause is set only for the duration of one Display call and cleared afterwards,
			// so later refreshes go back to the dialog query.
			sDlgWhere=sWhere;
			Display();
			sDlgWhere="";
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Sub_FastQuery();
		}


		#endregion

	}
}
