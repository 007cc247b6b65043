namespace PayM {
    
    
    public partial class Pay_ErrWorkTimesRequestBill {
        
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Pay_ErrWorkTimesRequestBill));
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
            this.msg = new System.Windows.Forms.ToolStripButton();
            this.fz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.fj = new System.Windows.Forms.ToolStripButton();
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
            this.txtHRelationQty = new System.Windows.Forms.TextBox();
            this.txtHRelationMoney = new System.Windows.Forms.TextBox();
            this.txtHSourceEntryID = new System.Windows.Forms.TextBox();
            this.txtHSourceBillType = new System.Windows.Forms.TextBox();
            this.txtHSourceInterID = new System.Windows.Forms.TextBox();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.cmdHPlanMan = new System.Windows.Forms.Button();
            this.txtHPlanMan = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtHTime = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtHSourceBillNo = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtHPlanQty = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtHUnitID = new System.Windows.Forms.TextBox();
            this.cmdHUnitID = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.txtHMaterModel = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtHMaterName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHMaterNumber = new System.Windows.Forms.TextBox();
            this.cmdHMaterID = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdSourceBillNo = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.dtpBeginTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbHSourceBillType = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmdHCheckFlow = new System.Windows.Forms.Button();
            this.txtHCheckFlow = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHWorkTypeID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHWorkTypeID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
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
            this.Tool.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new global::System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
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
            this.msg,
            this.fz,
            this.toolStripSeparator13,
            this.fj,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new global::System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new global::System.Windows.Forms.Padding(0);
            this.Tool.Size = new global::System.Drawing.Size(1190, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((global::System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = global::System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new global::System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new global::System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((global::System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = global::System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new global::System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new global::System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((global::System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new global::System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new global::System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new global::System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((global::System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = global::System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new global::System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new global::System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((global::System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new global::System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new global::System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((global::System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new global::System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new global::System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new global::System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((global::System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new global::System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new global::System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((global::System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new global::System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new global::System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new global::System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((global::System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new global::System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new global::System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((global::System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new global::System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new global::System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new global::System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((global::System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new global::System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new global::System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((global::System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new global::System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new global::System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new global::System.Drawing.Size(6, 50);
            // 
            // gb
            // 
            this.gb.AutoSize = false;
            this.gb.Image = ((global::System.Drawing.Image)(resources.GetObject("gb.Image")));
            this.gb.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.gb.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gb.ImageTransparentColor = global::System.Drawing.Color.White;
            this.gb.Name = "gb";
            this.gb.Size = new global::System.Drawing.Size(35, 47);
            this.gb.Text = "关闭";
            this.gb.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.gb.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.gb.Click += new global::System.EventHandler(this.gb_Click);
            // 
            // hf
            // 
            this.hf.AutoSize = false;
            this.hf.Image = ((global::System.Drawing.Image)(resources.GetObject("hf.Image")));
            this.hf.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.hf.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.hf.ImageTransparentColor = global::System.Drawing.Color.White;
            this.hf.Name = "hf";
            this.hf.Size = new global::System.Drawing.Size(35, 47);
            this.hf.Text = "恢复";
            this.hf.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.hf.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.hf.Click += new global::System.EventHandler(this.hf_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new global::System.Drawing.Size(6, 50);
            // 
            // zf
            // 
            this.zf.AutoSize = false;
            this.zf.Image = ((global::System.Drawing.Image)(resources.GetObject("zf.Image")));
            this.zf.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.zf.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zf.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.zf.Name = "zf";
            this.zf.Size = new global::System.Drawing.Size(35, 47);
            this.zf.Text = "作废";
            this.zf.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.zf.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zf.Click += new global::System.EventHandler(this.zf_Click);
            // 
            // zc
            // 
            this.zc.AutoSize = false;
            this.zc.Image = ((global::System.Drawing.Image)(resources.GetObject("zc.Image")));
            this.zc.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.zc.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zc.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.zc.Name = "zc";
            this.zc.Size = new global::System.Drawing.Size(35, 47);
            this.zc.Text = "正常";
            this.zc.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.zc.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zc.Click += new global::System.EventHandler(this.zc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new global::System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((global::System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = global::System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new global::System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new global::System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((global::System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = global::System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new global::System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new global::System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((global::System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = global::System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new global::System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new global::System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((global::System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = global::System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new global::System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new global::System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new global::System.Drawing.Size(6, 50);
            // 
            // msg
            // 
            this.msg.AutoSize = false;
            this.msg.Image = ((global::System.Drawing.Image)(resources.GetObject("msg.Image")));
            this.msg.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.msg.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.msg.ImageTransparentColor = global::System.Drawing.Color.White;
            this.msg.Name = "msg";
            this.msg.Size = new global::System.Drawing.Size(36, 47);
            this.msg.Text = "消息";
            this.msg.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.msg.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.msg.Click += new global::System.EventHandler(this.msg_Click);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((global::System.Drawing.Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.fz.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = global::System.Drawing.Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new global::System.Drawing.Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fz.Click += new global::System.EventHandler(this.fz_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new global::System.Drawing.Size(6, 50);
            // 
            // fj
            // 
            this.fj.AutoSize = false;
            this.fj.Image = ((global::System.Drawing.Image)(resources.GetObject("fj.Image")));
            this.fj.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.fj.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fj.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.fj.Name = "fj";
            this.fj.Size = new global::System.Drawing.Size(36, 47);
            this.fj.Text = "附件";
            this.fj.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.fj.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fj.Click += new global::System.EventHandler(this.fj_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new global::System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((global::System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = global::System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new global::System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new global::System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new global::System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((global::System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = global::System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new global::System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new global::System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new global::System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((global::System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = global::System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new global::System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new global::System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new global::System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new global::System.Drawing.Font("宋体", 14.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new global::System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new global::System.Drawing.Size(89, 19);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = global::System.Drawing.Color.Black;
            this.label2.Location = new global::System.Drawing.Point(23, 32);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = global::System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new global::System.Drawing.Point(95, 28);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new global::System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // P1
            // 
            this.P1.BackColor = global::System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.txtHRelationQty);
            this.P1.Controls.Add(this.txtHRelationMoney);
            this.P1.Controls.Add(this.txtHSourceEntryID);
            this.P1.Controls.Add(this.txtHSourceBillType);
            this.P1.Controls.Add(this.txtHSourceInterID);
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new global::System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new global::System.Drawing.Size(1110, 568);
            this.P1.TabIndex = 31;
            // 
            // txtHRelationQty
            // 
            this.txtHRelationQty.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHRelationQty.Location = new global::System.Drawing.Point(159, 15);
            this.txtHRelationQty.Name = "txtHRelationQty";
            this.txtHRelationQty.Size = new global::System.Drawing.Size(184, 21);
            this.txtHRelationQty.TabIndex = 233;
            this.txtHRelationQty.Visible = false;
            // 
            // txtHRelationMoney
            // 
            this.txtHRelationMoney.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHRelationMoney.Location = new global::System.Drawing.Point(186, 12);
            this.txtHRelationMoney.Name = "txtHRelationMoney";
            this.txtHRelationMoney.Size = new global::System.Drawing.Size(184, 21);
            this.txtHRelationMoney.TabIndex = 236;
            this.txtHRelationMoney.Visible = false;
            // 
            // txtHSourceEntryID
            // 
            this.txtHSourceEntryID.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHSourceEntryID.Location = new global::System.Drawing.Point(23, 12);
            this.txtHSourceEntryID.Name = "txtHSourceEntryID";
            this.txtHSourceEntryID.Size = new global::System.Drawing.Size(184, 21);
            this.txtHSourceEntryID.TabIndex = 235;
            this.txtHSourceEntryID.Visible = false;
            // 
            // txtHSourceBillType
            // 
            this.txtHSourceBillType.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHSourceBillType.Location = new global::System.Drawing.Point(44, 10);
            this.txtHSourceBillType.Name = "txtHSourceBillType";
            this.txtHSourceBillType.Size = new global::System.Drawing.Size(184, 21);
            this.txtHSourceBillType.TabIndex = 232;
            this.txtHSourceBillType.Visible = false;
            // 
            // txtHSourceInterID
            // 
            this.txtHSourceInterID.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHSourceInterID.Location = new global::System.Drawing.Point(14, 10);
            this.txtHSourceInterID.Name = "txtHSourceInterID";
            this.txtHSourceInterID.Size = new global::System.Drawing.Size(184, 21);
            this.txtHSourceInterID.TabIndex = 234;
            this.txtHSourceInterID.Visible = false;
            // 
            // pic1
            // 
            this.pic1.Location = new global::System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new global::System.Drawing.Size(78, 41);
            this.pic1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = global::System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.cmdHPlanMan);
            this.gbUp.Controls.Add(this.txtHPlanMan);
            this.gbUp.Controls.Add(this.label31);
            this.gbUp.Controls.Add(this.txtHTime);
            this.gbUp.Controls.Add(this.label30);
            this.gbUp.Controls.Add(this.txtHSourceBillNo);
            this.gbUp.Controls.Add(this.label26);
            this.gbUp.Controls.Add(this.txtHPlanQty);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.txtHUnitID);
            this.gbUp.Controls.Add(this.cmdHUnitID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.txtHMaterModel);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.txtHMaterName);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.txtHMaterNumber);
            this.gbUp.Controls.Add(this.cmdHMaterID);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label29);
            this.gbUp.Controls.Add(this.dtpEndTime);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.dtpBeginTime);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.cmbHSourceBillType);
            this.gbUp.Controls.Add(this.label28);
            this.gbUp.Controls.Add(this.cmdHCheckFlow);
            this.gbUp.Controls.Add(this.txtHCheckFlow);
            this.gbUp.Controls.Add(this.label24);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHWorkTypeID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHWorkTypeID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new global::System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new global::System.Drawing.Size(892, 523);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // cmdHPlanMan
            // 
            this.cmdHPlanMan.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdHPlanMan.Image")));
            this.cmdHPlanMan.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdHPlanMan.Location = new global::System.Drawing.Point(540, 215);
            this.cmdHPlanMan.Name = "cmdHPlanMan";
            this.cmdHPlanMan.Size = new global::System.Drawing.Size(22, 22);
            this.cmdHPlanMan.TabIndex = 228;
            this.cmdHPlanMan.UseVisualStyleBackColor = true;
            this.cmdHPlanMan.Click += new global::System.EventHandler(this.cmdHPlanMan_Click);
            // 
            // txtHPlanMan
            // 
            this.txtHPlanMan.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHPlanMan.Location = new global::System.Drawing.Point(375, 216);
            this.txtHPlanMan.Name = "txtHPlanMan";
            this.txtHPlanMan.Size = new global::System.Drawing.Size(166, 21);
            this.txtHPlanMan.TabIndex = 227;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = global::System.Drawing.Color.Black;
            this.label31.Location = new global::System.Drawing.Point(314, 219);
            this.label31.Name = "label31";
            this.label31.Size = new global::System.Drawing.Size(53, 12);
            this.label31.TabIndex = 226;
            this.label31.Text = "计 划 员";
            // 
            // txtHTime
            // 
            this.txtHTime.BackColor = global::System.Drawing.Color.Beige;
            this.txtHTime.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHTime.Location = new global::System.Drawing.Point(95, 216);
            this.txtHTime.Name = "txtHTime";
            this.txtHTime.Size = new global::System.Drawing.Size(184, 21);
            this.txtHTime.TabIndex = 225;
            this.txtHTime.Tag = "0";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = global::System.Drawing.Color.Black;
            this.label30.Location = new global::System.Drawing.Point(23, 219);
            this.label30.Name = "label30";
            this.label30.Size = new global::System.Drawing.Size(53, 12);
            this.label30.TabIndex = 224;
            this.label30.Text = "申请工时";
            // 
            // txtHSourceBillNo
            // 
            this.txtHSourceBillNo.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHSourceBillNo.Location = new global::System.Drawing.Point(665, 180);
            this.txtHSourceBillNo.Name = "txtHSourceBillNo";
            this.txtHSourceBillNo.Size = new global::System.Drawing.Size(184, 21);
            this.txtHSourceBillNo.TabIndex = 223;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = global::System.Drawing.Color.Black;
            this.label26.Location = new global::System.Drawing.Point(606, 183);
            this.label26.Name = "label26";
            this.label26.Size = new global::System.Drawing.Size(53, 12);
            this.label26.TabIndex = 222;
            this.label26.Text = "源单单号";
            // 
            // txtHPlanQty
            // 
            this.txtHPlanQty.BackColor = global::System.Drawing.SystemColors.Window;
            this.txtHPlanQty.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHPlanQty.Location = new global::System.Drawing.Point(375, 140);
            this.txtHPlanQty.Name = "txtHPlanQty";
            this.txtHPlanQty.Size = new global::System.Drawing.Size(188, 21);
            this.txtHPlanQty.TabIndex = 171;
            this.txtHPlanQty.Tag = "0";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = global::System.Drawing.Color.Black;
            this.label22.Location = new global::System.Drawing.Point(314, 144);
            this.label22.Name = "label22";
            this.label22.Size = new global::System.Drawing.Size(53, 12);
            this.label22.TabIndex = 170;
            this.label22.Text = "计划数量";
            // 
            // txtHUnitID
            // 
            this.txtHUnitID.BackColor = global::System.Drawing.Color.Beige;
            this.txtHUnitID.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHUnitID.Location = new global::System.Drawing.Point(95, 141);
            this.txtHUnitID.Name = "txtHUnitID";
            this.txtHUnitID.Size = new global::System.Drawing.Size(166, 21);
            this.txtHUnitID.TabIndex = 168;
            this.txtHUnitID.Tag = "0";
            this.txtHUnitID.TextChanged += new global::System.EventHandler(this.txtHUnitID_TextChanged);
            this.txtHUnitID.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtHUnitID_KeyDown);
            // 
            // cmdHUnitID
            // 
            this.cmdHUnitID.BackColor = global::System.Drawing.Color.Transparent;
            this.cmdHUnitID.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdHUnitID.Image")));
            this.cmdHUnitID.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdHUnitID.Location = new global::System.Drawing.Point(260, 140);
            this.cmdHUnitID.Name = "cmdHUnitID";
            this.cmdHUnitID.Size = new global::System.Drawing.Size(22, 22);
            this.cmdHUnitID.TabIndex = 169;
            this.cmdHUnitID.UseVisualStyleBackColor = false;
            this.cmdHUnitID.Click += new global::System.EventHandler(this.cmdHUnitID_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = global::System.Drawing.Color.Black;
            this.label16.Location = new global::System.Drawing.Point(23, 143);
            this.label16.Name = "label16";
            this.label16.Size = new global::System.Drawing.Size(53, 12);
            this.label16.TabIndex = 167;
            this.label16.Text = "计量单位";
            // 
            // txtHMaterModel
            // 
            this.txtHMaterModel.BackColor = global::System.Drawing.SystemColors.Window;
            this.txtHMaterModel.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterModel.Location = new global::System.Drawing.Point(665, 103);
            this.txtHMaterModel.Name = "txtHMaterModel";
            this.txtHMaterModel.Size = new global::System.Drawing.Size(188, 21);
            this.txtHMaterModel.TabIndex = 166;
            this.txtHMaterModel.Tag = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = global::System.Drawing.Color.Black;
            this.label14.Location = new global::System.Drawing.Point(604, 107);
            this.label14.Name = "label14";
            this.label14.Size = new global::System.Drawing.Size(53, 12);
            this.label14.TabIndex = 165;
            this.label14.Text = "规格型号";
            // 
            // txtHMaterName
            // 
            this.txtHMaterName.BackColor = global::System.Drawing.SystemColors.Window;
            this.txtHMaterName.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterName.Location = new global::System.Drawing.Point(375, 103);
            this.txtHMaterName.Name = "txtHMaterName";
            this.txtHMaterName.Size = new global::System.Drawing.Size(188, 21);
            this.txtHMaterName.TabIndex = 164;
            this.txtHMaterName.Tag = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = global::System.Drawing.Color.Black;
            this.label12.Location = new global::System.Drawing.Point(314, 107);
            this.label12.Name = "label12";
            this.label12.Size = new global::System.Drawing.Size(53, 12);
            this.label12.TabIndex = 163;
            this.label12.Text = "产品名称";
            // 
            // txtHMaterNumber
            // 
            this.txtHMaterNumber.BackColor = global::System.Drawing.Color.Beige;
            this.txtHMaterNumber.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterNumber.Location = new global::System.Drawing.Point(95, 104);
            this.txtHMaterNumber.Name = "txtHMaterNumber";
            this.txtHMaterNumber.Size = new global::System.Drawing.Size(166, 21);
            this.txtHMaterNumber.TabIndex = 161;
            this.txtHMaterNumber.Tag = "0";
            this.txtHMaterNumber.TextChanged += new global::System.EventHandler(this.txtHMaterNumber_TextChanged);
            this.txtHMaterNumber.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtHMaterNumber_KeyDown);
            // 
            // cmdHMaterID
            // 
            this.cmdHMaterID.BackColor = global::System.Drawing.Color.Transparent;
            this.cmdHMaterID.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdHMaterID.Image")));
            this.cmdHMaterID.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdHMaterID.Location = new global::System.Drawing.Point(260, 103);
            this.cmdHMaterID.Name = "cmdHMaterID";
            this.cmdHMaterID.Size = new global::System.Drawing.Size(22, 22);
            this.cmdHMaterID.TabIndex = 162;
            this.cmdHMaterID.UseVisualStyleBackColor = false;
            this.cmdHMaterID.Click += new global::System.EventHandler(this.cmdHMaterID_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = global::System.Drawing.Color.Black;
            this.label4.Location = new global::System.Drawing.Point(23, 106);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(53, 12);
            this.label4.TabIndex = 160;
            this.label4.Text = "产品代码";
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new global::System.Drawing.Point(542, 180);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new global::System.Drawing.Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 159;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new global::System.EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new global::System.Drawing.Point(375, 182);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new global::System.Drawing.Size(166, 21);
            this.textBox2.TabIndex = 158;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = global::System.Drawing.Color.Black;
            this.label29.Location = new global::System.Drawing.Point(314, 185);
            this.label29.Name = "label29";
            this.label29.Size = new global::System.Drawing.Size(53, 12);
            this.label29.TabIndex = 157;
            this.label29.Text = "选 单 号";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Format = global::System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpEndTime.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.dtpEndTime.Location = new global::System.Drawing.Point(374, 454);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new global::System.Drawing.Size(188, 21);
            this.dtpEndTime.TabIndex = 156;
            this.dtpEndTime.Visible = false;
            this.dtpEndTime.ValueChanged += new global::System.EventHandler(this.dtpEndTime_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = global::System.Drawing.Color.Black;
            this.label7.Location = new global::System.Drawing.Point(313, 454);
            this.label7.Name = "label7";
            this.label7.Size = new global::System.Drawing.Size(53, 12);
            this.label7.TabIndex = 155;
            this.label7.Text = "结束时间";
            this.label7.Visible = false;
            // 
            // dtpBeginTime
            // 
            this.dtpBeginTime.Format = global::System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpBeginTime.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.dtpBeginTime.Location = new global::System.Drawing.Point(94, 454);
            this.dtpBeginTime.Name = "dtpBeginTime";
            this.dtpBeginTime.Size = new global::System.Drawing.Size(188, 21);
            this.dtpBeginTime.TabIndex = 154;
            this.dtpBeginTime.Visible = false;
            this.dtpBeginTime.ValueChanged += new global::System.EventHandler(this.dtpBeginTime_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = global::System.Drawing.Color.Black;
            this.label6.Location = new global::System.Drawing.Point(22, 460);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(53, 12);
            this.label6.TabIndex = 153;
            this.label6.Text = "开始时间";
            this.label6.Visible = false;
            // 
            // cmbHSourceBillType
            // 
            this.cmbHSourceBillType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHSourceBillType.FormattingEnabled = true;
            this.cmbHSourceBillType.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.cmbHSourceBillType.Items.AddRange(new object[] {
            "KD生产任务单",
            "手工录入"});
            this.cmbHSourceBillType.Location = new global::System.Drawing.Point(95, 180);
            this.cmbHSourceBillType.Name = "cmbHSourceBillType";
            this.cmbHSourceBillType.Size = new global::System.Drawing.Size(187, 20);
            this.cmbHSourceBillType.TabIndex = 152;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = global::System.Drawing.Color.Black;
            this.label28.Location = new global::System.Drawing.Point(23, 183);
            this.label28.Name = "label28";
            this.label28.Size = new global::System.Drawing.Size(53, 12);
            this.label28.TabIndex = 151;
            this.label28.Text = "源单类型";
            // 
            // cmdHCheckFlow
            // 
            this.cmdHCheckFlow.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdHCheckFlow.Image")));
            this.cmdHCheckFlow.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdHCheckFlow.Location = new global::System.Drawing.Point(830, 139);
            this.cmdHCheckFlow.Name = "cmdHCheckFlow";
            this.cmdHCheckFlow.Size = new global::System.Drawing.Size(22, 22);
            this.cmdHCheckFlow.TabIndex = 98;
            this.cmdHCheckFlow.UseVisualStyleBackColor = true;
            this.cmdHCheckFlow.Click += new global::System.EventHandler(this.cmdHCheckFlow_Click);
            // 
            // txtHCheckFlow
            // 
            this.txtHCheckFlow.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHCheckFlow.Location = new global::System.Drawing.Point(665, 140);
            this.txtHCheckFlow.Name = "txtHCheckFlow";
            this.txtHCheckFlow.Size = new global::System.Drawing.Size(166, 21);
            this.txtHCheckFlow.TabIndex = 97;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = global::System.Drawing.Color.Black;
            this.label24.Location = new global::System.Drawing.Point(604, 143);
            this.label24.Name = "label24";
            this.label24.Size = new global::System.Drawing.Size(53, 12);
            this.label24.TabIndex = 96;
            this.label24.Text = "审 批 流";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new global::System.Drawing.Point(94, 252);
            this.txtHExplanation.Multiline = true;
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new global::System.Drawing.Size(759, 21);
            this.txtHExplanation.TabIndex = 95;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = global::System.Drawing.Color.Black;
            this.label18.Location = new global::System.Drawing.Point(22, 255);
            this.label18.Name = "label18";
            this.label18.Size = new global::System.Drawing.Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.BackColor = global::System.Drawing.Color.Beige;
            this.txtHEmpID.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new global::System.Drawing.Point(95, 65);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new global::System.Drawing.Size(166, 21);
            this.txtHEmpID.TabIndex = 87;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new global::System.EventHandler(this.txtHEmpID_TextChanged);
            this.txtHEmpID.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtHEmpID_KeyDown);
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = global::System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new global::System.Drawing.Point(260, 64);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new global::System.Drawing.Size(22, 22);
            this.cmdHEmpID.TabIndex = 88;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new global::System.EventHandler(this.cmdHEmpID_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = global::System.Drawing.Color.Black;
            this.label1.Location = new global::System.Drawing.Point(314, 70);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "部    门";
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = global::System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new global::System.Drawing.Point(375, 67);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new global::System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 85;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new global::System.EventHandler(this.txtHDeptID_TextChanged);
            this.txtHDeptID.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtHDeptID_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = global::System.Drawing.Color.Black;
            this.label3.Location = new global::System.Drawing.Point(23, 67);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "申 请 人";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new global::System.Drawing.Point(665, 28);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new global::System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHWorkTypeID
            // 
            this.cmdHWorkTypeID.BackColor = global::System.Drawing.Color.Transparent;
            this.cmdHWorkTypeID.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdHWorkTypeID.Image")));
            this.cmdHWorkTypeID.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdHWorkTypeID.Location = new global::System.Drawing.Point(833, 69);
            this.cmdHWorkTypeID.Name = "cmdHWorkTypeID";
            this.cmdHWorkTypeID.Size = new global::System.Drawing.Size(22, 22);
            this.cmdHWorkTypeID.TabIndex = 78;
            this.cmdHWorkTypeID.UseVisualStyleBackColor = false;
            this.cmdHWorkTypeID.Click += new global::System.EventHandler(this.cmdHWorkTypeID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = global::System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((global::System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new global::System.Drawing.Point(543, 66);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new global::System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new global::System.EventHandler(this.cmdHDeptID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = global::System.Drawing.Color.Black;
            this.label5.Location = new global::System.Drawing.Point(606, 74);
            this.label5.Name = "label5";
            this.label5.Size = new global::System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "工    种";
            // 
            // txtHWorkTypeID
            // 
            this.txtHWorkTypeID.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHWorkTypeID.Location = new global::System.Drawing.Point(665, 70);
            this.txtHWorkTypeID.Name = "txtHWorkTypeID";
            this.txtHWorkTypeID.Size = new global::System.Drawing.Size(166, 21);
            this.txtHWorkTypeID.TabIndex = 63;
            this.txtHWorkTypeID.Tag = "0";
            this.txtHWorkTypeID.TextChanged += new global::System.EventHandler(this.txtHWorkTypeID_TextChanged);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new global::System.Drawing.Point(95, 290);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new global::System.Drawing.Size(758, 63);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = global::System.Drawing.Color.Black;
            this.label20.Location = new global::System.Drawing.Point(23, 293);
            this.label20.Name = "label20";
            this.label20.Size = new global::System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = global::System.Drawing.Color.Black;
            this.label10.Location = new global::System.Drawing.Point(593, 32);
            this.label10.Name = "label10";
            this.label10.Size = new global::System.Drawing.Size(65, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "内部单据号";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = global::System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new global::System.Drawing.Point(375, 28);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new global::System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = global::System.Drawing.Color.Black;
            this.label9.Location = new global::System.Drawing.Point(314, 32);
            this.label9.Name = "label9";
            this.label9.Size = new global::System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel2
            // 
            this.panel2.BackColor = global::System.Drawing.Color.Lavender;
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
            this.panel2.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new global::System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new global::System.Drawing.Size(1110, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new global::System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new global::System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = global::System.Drawing.Color.Transparent;
            this.label25.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new global::System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new global::System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new global::System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new global::System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = global::System.Drawing.Color.Transparent;
            this.label27.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new global::System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new global::System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new global::System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new global::System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = global::System.Drawing.Color.Transparent;
            this.label23.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new global::System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new global::System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new global::System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new global::System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = global::System.Drawing.Color.Transparent;
            this.label21.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new global::System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new global::System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new global::System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new global::System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = global::System.Drawing.Color.Transparent;
            this.label19.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new global::System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new global::System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new global::System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new global::System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = global::System.Drawing.Color.Transparent;
            this.label17.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new global::System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new global::System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new global::System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new global::System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = global::System.Drawing.Color.Transparent;
            this.label15.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new global::System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new global::System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new global::System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new global::System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = global::System.Drawing.Color.Transparent;
            this.label13.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new global::System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new global::System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new global::System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new global::System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = global::System.Drawing.Color.Transparent;
            this.label11.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new global::System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new global::System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = global::System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new global::System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new global::System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = global::System.Drawing.Color.Transparent;
            this.label8.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new global::System.Drawing.Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new global::System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new global::System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new global::System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new global::System.Drawing.Point(1151, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new global::System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = global::System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new global::System.Drawing.Point(41, 618);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new global::System.Drawing.Size(1110, 12);
            this.grdMain.TabIndex = 44;
            this.grdMain.Visible = false;
            this.grdMain.Scroll += new global::System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new global::System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new global::System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new global::System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new global::System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = global::System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new global::System.Drawing.Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = global::System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new global::System.Drawing.Size(1110, 19);
            this.grdSum.TabIndex = 45;
            this.grdSum.Visible = false;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new global::System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new global::System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // Pay_ErrWorkTimesRequestBill
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.Lavender;
            this.ClientSize = new global::System.Drawing.Size(1190, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = global::System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "Pay_ErrWorkTimesRequestBill";
            this.Text = "异常工时申请单编辑";
            this.WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new global::System.EventHandler(this.Pay_ErrWorkTimesRequestBill_Load);
            this.Paint += new global::System.Windows.Forms.PaintEventHandler(this.Pay_ErrWorkTimesRequestBill_Paint);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.Pay_ErrWorkTimesRequestBill_FormClosing);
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
            this.ResumeLayout(false);
        }
        
        #endregion
        
        
        
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();                                      //窗体用的选择日期的控件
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
        private System.Windows.Forms.ToolStripButton gb;
        private System.Windows.Forms.ToolStripButton hf;
        private System.Windows.Forms.ToolStripButton zf;
        private System.Windows.Forms.ToolStripButton zc;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHBillNo;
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
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ToolStripButton fz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHWorkTypeID;
        private System.Windows.Forms.Button cmdHWorkTypeID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.TextBox txtHExplanation;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
        private System.Windows.Forms.Button cmdHEmpID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHEmpID;
        private System.Windows.Forms.Button cmdHCheckFlow;
        private System.Windows.Forms.TextBox txtHCheckFlow;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbHSourceBillType;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dtpBeginTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdSourceBillNo;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtHPlanQty;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtHUnitID;
        private System.Windows.Forms.Button cmdHUnitID;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtHMaterModel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtHMaterName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHMaterNumber;
        private System.Windows.Forms.Button cmdHMaterID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHRelationQty;
        private System.Windows.Forms.TextBox txtHRelationMoney;
        private System.Windows.Forms.TextBox txtHSourceEntryID;
        private System.Windows.Forms.TextBox txtHSourceBillType;
        private System.Windows.Forms.TextBox txtHSourceInterID;
        private System.Windows.Forms.TextBox txtHSourceBillNo;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtHTime;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton fj;
        private System.Windows.Forms.ToolStripButton msg;
        private System.Windows.Forms.Button cmdHPlanMan;
        private System.Windows.Forms.TextBox txtHPlanMan;
        private System.Windows.Forms.Label label31;
    }
}
