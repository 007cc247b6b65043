/*
 * A Windows Forms list window that queries the cost view h_v_CB_PayMoneyCostList, shows the rows
 * in grdMain with a totals row in grdSum, and can preview or print report templates and run a
 * multi-step accounting wizard. Control starts with timer1, which is enabled at design time: its
 * first tick lays out the grid and calls Display, and the refresh button re-enables it to repeat
 * that path. Display reads the SQL and grid options from frmCondition, so that form must exist
 * before any tick or query, which is why Load creates it. Report, HMainID and HMainID_New are
 * shared between the preview loop and the report event handlers, and Sub_SetReport must run before
 * any Print or PrintPreview call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using SQLHelper;
using Pub_Class;

namespace CostM
{
    public partial class Pay_PayMentBillAutoAddnew : Form
    {
        private DAL.ClsPay_PayMentBill oBill = new DAL.ClsPay_PayMentBill();
        /// <summary>
        /// Used both as the view name handed to the query dialog and as the table name for the
        /// returned DataSet. The fallback query in Display spells the same view out again.
        /// </summary>
        private const string ViewName = "h_v_CB_PayMoneyCostList";
        
        public DBUtility.frmBillQueryCondition_New frmCondition;
        public string sDlgWhere = "";
        public PayM.Pay_PayMentBill oFrm;
        private const string ModCaption = "工资成本列表";
        /// <summary>
        /// Passed as sBillName to the template picker when setting up, printing or previewing, so
        /// it selects which saved templates are offered.
        /// </summary>
        public const string ModName = "1813";

        #region 单据权限
        public const string ModRightName = "Pay_PayMentBill";
        public const string ModRightNameEdit = "Pay_PayMentBill_Edit";
        public const string ModRightNameCheck = "Pay_PayMentBill_Check";
        public const string ModRightNameClose = "Pay_PayMentBill_Close";
        public const string ModRightNameDelete = "Pay_PayMentBill_Delete";
        public const string ModRightNameMoney = "Pay_PayMentBill_Money";
        public const string ModRightNameQty = "Pay_PayMentBill_Qty";
        #endregion

        #region 单据导出
        /// <summary>
        /// Created fresh by Sub_SetReport on every print or preview. It stays null until the first
        /// one, so any call on it must come after Sub_SetReport.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        #endregion

        /// <summary>
        /// Wired to grdMain and grdSum in Load. Display hands it the total columns, and Total
        /// recomputes it.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();

        #region Windows 窗体设计器生成的代码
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
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton xc;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        /// <summary>
        /// Current bill id for the report. yl_Click sets it per preview, and ReportBeforePostRecord
        /// matches grid rows against HMainID_New.
        /// </summary>
        public long HMainID = 0;
        public long HMainID_New = 0;

        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Only builds the controls. Data is loaded later by the first timer1 tick, not here.
        /// </summary>
        public Pay_PayMentBillAutoAddnew()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

        }

        /// <summary>
        /// Applies the column layout stored under this form's Name. bclk_Click saves it and
        /// mrlk_Click resets it under the same key.
        /// </summary>
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        #region "显示数据"
        /// <summary>
        /// A non-empty sDlgWhere takes priority, and the dialog's SqlStr is then ignored. Otherwise
        /// an empty SqlStr makes the method return with the grid unchanged. On a null result the
        /// old rows stay bound and the message carries sExeReturnInfo.
        /// </summary>
        private void Display()
        {
            ClsCN olsCN = new ClsCN();
            DataSet ds;
            string sSql1 = "";
            string sFilter = "";
            // sFilter is filled by reference and appended to whichever query is built below.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sFilter);

            if (sDlgWhere == "")
            {
                if ((((Pub_Control.frmBillQueryCondition_Base)frmCondition).SqlStr.Trim().Length == 0)) return;
                sSql1 = ((Pub_Control.frmBillQueryCondition_Base)frmCondition).SqlStr + sFilter + " order by 年,月 ";
            }
            else
            {
                // "Where 1=1" lets sFilter and sDlgWhere be appended directly, as text, one after
                // the other.
                sSql1 = "Select * from h_v_CB_PayMoneyCostList Where 1=1 " + sFilter + sDlgWhere + " order by  年,月";
            }

            ds = olsCN.RunProcReturn(sSql1, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Frozen columns are released before rebinding, so DisplayGrid below can freeze
            // iFrozenCol columns of the new column set.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = ds.Tables[0].DefaultView;

            string ShowTotalCol = "";
            ShowTotalCol = DBUtility.Gy_BaseFun.GetTotalCols(ds);
            // The helper's comma-separated column list is split into names. For example "数量,金额"
            // gives two total columns for oSumGrid.
            string[] sTotalCol = ShowTotalCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalCol);

            // isInt turns the frozen-column text box into a count, which is handed to DisplayGrid
            // together with the completion filter text.
            int iFrozenCol = ClsPub.isInt(((Pub_Control.frmBillQueryCondition_Base)frmCondition).txtFrozenCol.Text);
            string sHComplete = ((Pub_Control.frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sHComplete, iFrozenCol);

            
            // Both steps read the newly bound columns, so they must run after DisplayGrid.
            GraphLine();
            Total();
        }
        #endregion

        /// <summary>
        /// sx_Click only sets Enabled, so each refresh comes through here and runs once.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;   //禁用计时器，否则会重复
            initGrid();
            Display();
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
        }

        #region "获取第几列的位置"

        /// <summary>
        /// Looks a column up by name in grdMain and returns its index. The report code calls it
        /// inside its row loops.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        #endregion


        /// <summary>
        /// frmCondition is created here so that Display and GraphLine can cast it before the user
        /// has opened a query. oSumGrid gets its two grids before any Total call.
        /// </summary>
        private void Pay_PayMentBillAutoAddnew_Load(object sender, System.EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }

        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        #region "查询"
        private void cx_Click(object sender, System.EventArgs e)
        {
            // Each query builds a new dialog, so conditions are not carried over in this object
            // between queries.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // SetCondition clears Tag to "", so Display runs only when the dialog itself sets Tag
            // to "OK".
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Prepares a condition dialog for this view and this form's Name, and resets Tag so that a
        /// stale "OK" cannot count as confirmation.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        #endregion

        private void xz_Click(object sender, System.EventArgs e)
        {
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }
        private void Sub_DeleteBill()
        {
        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            this.timer2.Enabled = false;
        }

        #region "保存网格"

        private void bclk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region "默认列宽"

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion

        #region "画线"
        /// <summary>
        /// The helper receives the HMainID and HSubid column positions and the completion filter,
        /// and returns through k the count shown as the number of bills. The record count is simply
        /// the row count of grdMain.
        /// </summary>
        private void GraphLine()
        {

            int iHMainID = Fun_GetCol("hmainid");
            int iHSubid = Fun_GetCol("hsubid");
            string HComplete = ((Pub_Control.frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text;
            long k = 0;

            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iHMainID, iHSubid, HComplete, ref k);

            lbldj.Text = "查询出 " + k.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        #endregion
        //-----------审核--------------
        private void sh_Click(object sender, System.EventArgs e)
        {
        }

        private void Sub_CheckBill()
        {
        }

        #region "放弃审核"
        private void Sub_AbandonCheck()
        {
        }
        #endregion
        private void qsh_Click(object sender, System.EventArgs e)
        {

        }

        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// Runs on every repaint of grdMain, so GraphicsGrid is reapplied whenever the grid
        /// redraws.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// 合计
        /// </summary>
        private void Total()
        {
            // Skipped for an empty grid or one with no columns, which leaves grdSum as it was.
            if ((grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Column resizes and mouse-ups recompute the totals, so grdSum is rebuilt against
        /// grdMain's current layout.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        //-------------------------------------导出EXCEL--------------------------------
        private void dc_Click(object sender, System.EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oFrmOpenTmp = new BLL.Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
        }

        private void dy_Click(object sender, System.EventArgs e)
        {
	    BLL.Gy_OpenTmp oFrmOpenTmp = new BLL.Gy_OpenTmp();
	    oFrmOpenTmp.sBillName = ModName;
	    oFrmOpenTmp.sBillModel = ModCaption;
	    oFrmOpenTmp.ShowDialog();
	    // The record fields come from rows whose HMainID equals HMainID_New as it currently
	    // stands, which is the value the last preview left, or 0 if none ran.
	    if (oFrmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
	    {
                Sub_SetReport(oFrmOpenTmp.sOpenTmp);
                Report.Print(true);
	    }
        }

        private void yl_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oFrmOpenTmp = new BLL.Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            if (oFrmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrmOpenTmp.sOpenTmp);
                // Both ids are reset so that the first non-zero HMainID in the grid starts a
                // preview.
                HMainID = 0;
                HMainID_New = 0;
                for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
                {
                    HMainID_New = ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("HMainID")].Value);
                    // A preview is opened each time the id differs from the previous one and is
                    // not 0. Rows must therefore be grouped by id: the sequence 5,5,7,5 previews
                    // bill 5, then 7, then 5 again.
                    if ((HMainID_New != HMainID && HMainID_New != 0))
                    {
                        HMainID = HMainID_New;
                        Report.PrintPreview(true);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the chosen template file into a new report and hooks BeforePostRecord and
        /// FetchRecord to this form's handlers. These handlers read grdMain and HMainID_New while
        /// the report is printed or previewed.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Fills the single-record fields from every grdMain row of bill HMainID_New. A 冷水, 热水 or
        /// 空调 row fills that fee's six fields and adds its 金额 to d. The header fields are rewritten
        /// from each matching row, so the last one wins.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            int iHYMonthIndex = Fun_GetCol("会计月");
            int iHDateCIndex = Fun_GetCol("日期");
            int iHCustomerNumberIndex = Fun_GetCol("业户代码");
            int iHCustomerIndex = Fun_GetCol("业户");
            int iHFeeIndex = Fun_GetCol("费用项目");
            int iHQtyIndex = Fun_GetCol("数量");
            int iHPriceIndex = Fun_GetCol("单价");
            int iHMoneyIndex = Fun_GetCol("金额");
            int iHLossIndex = Fun_GetCol("损耗");
            int iHStartValueIndex = Fun_GetCol("开始数值");
            int iHEndValueIndex = Fun_GetCol("结束数值");
	        // Running total for the current bill. For example, rows 冷水 金额 30.5 and 热水 金额 20 leave
	        // d at 50.5.
	        double d = 0;

            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                // HMainID's column index is looked up again for each row, while the other indexes
                // are taken once above.
                if (ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("HMainID")].Value) == HMainID_New)
                {
                    if (ClsPub.isStrNull(grdMain.Rows[i].Cells[iHFeeIndex].Value) == "冷水")
                    {
                        Report.FieldByName("冷水开始数值").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHStartValueIndex].Value);
                        Report.FieldByName("冷水结束数值").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHEndValueIndex].Value);
                        Report.FieldByName("冷水用量").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHQtyIndex].Value);
                        Report.FieldByName("冷水损耗").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHLossIndex].Value);
                        Report.FieldByName("冷水单价").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHPriceIndex].Value);
                        Report.FieldByName("冷水金额").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHMoneyIndex].Value);
                        d = d + ClsPub.isDoule(grdMain.Rows[i].Cells[iHMoneyIndex].Value);
                    }
                    else if (ClsPub.isStrNull(grdMain.Rows[i].Cells[iHFeeIndex].Value) == "热水")
                    {
                        Report.FieldByName("热水开始数值").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHStartValueIndex].Value);
                        Report.FieldByName("热水结束数值").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHEndValueIndex].Value);
                        Report.FieldByName("热水用量").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHQtyIndex].Value);
                        Report.FieldByName("热水损耗").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHLossIndex].Value);
                        Report.FieldByName("热水单价").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHPriceIndex].Value);
                        Report.FieldByName("热水金额").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHMoneyIndex].Value);
                        d = d + ClsPub.isDoule(grdMain.Rows[i].Cells[iHMoneyIndex].Value);
                    }
                    else if (ClsPub.isStrNull(grdMain.Rows[i].Cells[iHFeeIndex].Value) == "空调")
                    {
                        Report.FieldByName("空调开始数值").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHStartValueIndex].Value);
                        Report.FieldByName("空调结束数值").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHEndValueIndex].Value);
                        Report.FieldByName("空调用量").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHQtyIndex].Value);
                        Report.FieldByName("空调损耗").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHLossIndex].Value);
                        Report.FieldByName("空调单价").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHPriceIndex].Value);
                        Report.FieldByName("空调金额").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHMoneyIndex].Value);
                        d = d + ClsPub.isDoule(grdMain.Rows[i].Cells[iHMoneyIndex].Value);
                    }
		    
                    // Both amount fields below receive this running total as plain text. After the
                    // last matching row, it is the total over all three fee types.
                    string c = d.ToString();
                    Report.FieldByName("月").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHYMonthIndex].Value);
                    Report.FieldByName("业户编号").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHCustomerNumberIndex].Value);
                    Report.FieldByName("业户").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHCustomerIndex].Value);
                    Report.FieldByName("日期").AsString = ClsPub.isStrNull(grdMain.Rows[i].Cells[iHDateCIndex].Value);
		               
                    Report.FieldByName("大写金额").AsString = d.ToString(); ;
                    Report.FieldByName("小写金额").AsString = c;
                }
            }
        }

        /// <summary>
        /// Copies grid rows into the report's detail records, with the hidden grdPrint passed to
        /// the helper and 0 as the last argument.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        private void shc_Click(object sender, System.EventArgs e)
        {
        }

        private void xc_Click(object sender, System.EventArgs e)
        {
        }

        private void toolStripButton1_Click(object sender, System.EventArgs e)
        {
	        // Wizard of five dialogs driven by iStep: 1 year/period, 2 departments, 3 gather
	        // options, 4 confirmation. In each dialog HCode 1 goes back, 2 goes forward, and
	        // anything else sets iStep to 0 and ends the loop. Every dialog is created once, so
	        // going back redisplays the entries already made.
	        DataSet ds = new DataSet();
            Pay_PayMentBillAutoAddnew1  frmQueryYearPeriod = new Pay_PayMentBillAutoAddnew1();
            Pay_PayMentBillAutoAddnew2 frmQueryDept = new  Pay_PayMentBillAutoAddnew2();
            Pay_PayMentBillAutoAddnew3  frmQueryGather = new Pay_PayMentBillAutoAddnew3();
            Pay_PayMentBillAutoAddnew4 fmYesOrNo2 = new Pay_PayMentBillAutoAddnew4();
            Pay_PayMentBillAutoAddnew5 fmYesOrNoA = new Pay_PayMentBillAutoAddnew5();

            frmQueryGather.cmbHPeriod.Text=System.DateTime.Today.Month.ToString();
            // Adds the years from two back to one ahead. Index 2 therefore selects the current
            // year.
            frmQueryGather.cmbHYear.Items.Add(System.DateTime.Today.AddYears(-2).Year);
            frmQueryGather.cmbHYear.Items.Add(System.DateTime.Today.AddYears(-1).Year);
            frmQueryGather.cmbHYear.Items.Add(System.DateTime.Today.Year);
            frmQueryGather.cmbHYear.Items.Add(System.DateTime.Today.AddYears(1).Year);
            frmQueryGather.cmbHYear.SelectedIndex = 2;

            int iStep = 1;
            while (iStep != 0)
            {
                if (iStep == 1)
                {
                    frmQueryYearPeriod.ShowDialog();
                    // The first step has no way back: only HCode 2 moves on, and anything else
                    // ends the wizard.
                    iStep = (frmQueryYearPeriod.HCode == 2) ? 2 : 0;
                }
                else if (iStep == 2)
                {
                    frmQueryDept.ShowDialog();
                    if (frmQueryDept.HCode == 1)
                    {
                        iStep = 1;
                    }
                    else if (frmQueryDept.HCode == 2)
                    {
                        iStep = 3;
                    }
                    else
                    {
                        iStep = 0;
                    }
                }
                else if (iStep == 3)
                {
                    frmQueryGather.ShowDialog();
                    if (frmQueryGather.HCode == 1)
                    {
                        iStep = 2;
                    }
                    else if (frmQueryGather.HCode == 2)
                    {
                        iStep = 4;
                    }
                    else
                    {
                        iStep = 0;
                    }
                }
                else
                {
                    fmYesOrNo2.HYear = ClsPub.isInt(frmQueryGather.cmbHYear.Text);
                    fmYesOrNo2.HPeriod = ClsPub.isInt(frmQueryGather.cmbHPeriod.Text);
                    fmYesOrNo2.HBDeptNumber = frmQueryDept.txtHBDeptID.Text;
                    fmYesOrNo2.HEDeptNumber = frmQueryDept.txtHEDeptID.Text;
                    // HDeptType 0 means all departments and 1 means the range from HBDeptNumber to
                    // HEDeptNumber. Type 2 takes a single department, whose number from txtHDeptID
                    // replaces HBDeptNumber.
                    if (frmQueryDept.rbHDeptAll.Checked == true)
                    {
                        fmYesOrNo2.HDeptType =0;
                    }
                    else if (frmQueryDept.rbHDeptAToB.Checked == true)
                    {

                        fmYesOrNo2.HDeptType = 1;
                    }

                    else
                    {
                        fmYesOrNo2.HDeptType = 2;
                        fmYesOrNo2.HBDeptNumber =frmQueryDept.txtHDeptID.Text;
                    }

                    // HSetType is assigned only when one of these two radio buttons is checked,
                    // and otherwise keeps its previous value.
                    if (frmQueryGather.rbHSetType_CZ.Checked == true)
                    {
                        fmYesOrNo2.HSetType = 0;
                    }
                    else if (frmQueryGather.rbHSetType_CL.Checked == true)
                    {
                        fmYesOrNo2.HSetType = 1;
                    }
                    
                    fmYesOrNo2.ShowDialog();
                    if (fmYesOrNo2.HCode == 1)
                    {
                        iStep = 3;
                    }
                    else if (fmYesOrNo2.HCode == 2)
                    {
                        // After confirmation, a further dialog either returns to step 4 (HCode 1)
                        // or ends the wizard.
                        fmYesOrNoA.ShowDialog();
                        iStep = (fmYesOrNoA.HCode == 1) ? 4 : 0;
                    }
                    else
                    {
                        iStep = 0;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. timer1 starts enabled, which triggers the first load. grdMain is
        /// read-only and allows no added or deleted rows. grdPrint is a small hidden grid used only
        /// by report filling. Of the toolbar buttons, only query, refresh, exit, the two
        /// column-width buttons and 核算 are visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_PayMentBillAutoAddnew));
            this.pPic = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbljl = new System.Windows.Forms.Label();
            this.lbldj = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.dc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.set = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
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
            this.pPic.Size = new System.Drawing.Size(906, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(692, 0);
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
            this.set,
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
            this.toolStripButton1,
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
            this.Tool.Size = new System.Drawing.Size(906, 50);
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
            this.dc.Visible = false;
            this.dc.Click += new System.EventHandler(this.dc_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(36, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Visible = false;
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
            this.dy.Size = new System.Drawing.Size(36, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Visible = false;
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
            this.yl.Visible = false;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator2.Visible = false;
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
            this.toolStripSeparator1.Visible = false;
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
            this.shc.Visible = false;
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
            this.xc.Visible = false;
            this.xc.Click += new System.EventHandler(this.xc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator6.Visible = false;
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
            this.xz.Visible = false;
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
            this.dj.Visible = false;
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
            this.sc.Visible = false;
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
            this.sh.Visible = false;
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
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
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
            this.mrlk.Size = new System.Drawing.Size(60, 47);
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
            this.bclk.Size = new System.Drawing.Size(60, 47);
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
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 103);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(906, 409);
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
            this.grdSum.Size = new System.Drawing.Size(906, 19);
            this.grdSum.TabIndex = 47;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.AutoSize = false;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 47);
            this.toolStripButton1.Text = "核算";
            this.toolStripButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // Pay_PayMentBillAutoAddnew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 531);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "Pay_PayMentBillAutoAddnew";
            this.Text = "单据列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_PayMentBillAutoAddnew_Load);
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
