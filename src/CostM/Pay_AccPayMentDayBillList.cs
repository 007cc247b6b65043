/*
 * Shows the records of a database view in a read-only grid, with a totals row, bill and record
 * counts, Excel export, template-based printing and preview, and a five-step dialog sequence. On
 * Load a default condition form is created and the sum helper is bound to grdMain and grdSum.
 * timer1 is enabled in the designer, so its first tick runs after Load; it turns itself off and
 * runs initGrid then Display. The query button collects a new condition and calls Display
 * directly. Printing and preview build a fresh report through Sub_SetReport, whose
 * BeforePostRecord handler reads HMainID_New to choose which grid rows fill the report header.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CostM
{
    public partial class Pay_AccPayMentDayBillList : Form
    {
        #region 声明变量
        /// <summary>
        /// View name used in three places: the direct query when sDlgWhere is set, the condition
        /// dialog's view, and the table name handed to RunProcReturn.
        /// </summary>
        private const string ViewName = "h_v_Pay_AccPayMentDayBillList";
        private const string ModCaption = "日工资核算列表";
        /// <summary>
        /// Passed as sBillName to the template chooser in set_Click, dy_Click and yl_Click.
        /// </summary>
        public const string ModName = "2236";
        public const string ModRightName = "Pay_PayMentDayBill";
        public const string ModRightNameEdit = "Pay_PayMentDayBill_Edit";
        public const string ModRightNameCheck = "Pay_PayMentDayBill_Check";
        public const string ModRightNameClose = "Pay_PayMentDayBill_Close";
        public const string ModRightNameDelete = "Pay_PayMentDayBill_Delete";
        public const string ModRightNameMoney = "Pay_PayMentDayBill_Money";
        public const string ModRightNameQty = "Pay_PayMentDayBill_Qty";

        /// <summary>
        /// Display reads SqlStr, txtFrozenCol and cmbHComplete from this form, so it must be
        /// assigned before the first Display; Load creates it, and cx_Click replaces it on every
        /// query.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        private DAL.ClsCB_ItemMoneyBill oBill = new DAL.ClsCB_ItemMoneyBill();
        /// <summary>
        /// When non-empty, Display ignores the condition form's SQL and appends this text verbatim
        /// after the shared filter, so it must be a fragment that continues a WHERE clause.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Total only works after Load has bound ogrdMain and oGridsum to the two grids.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();

        /// <summary>
        /// Preview state: HMainID holds the bill last sent to preview and HMainID_New the current
        /// row's bill; ReportBeforePostRecord fills the header from rows matching HMainID_New.
        /// </summary>
        public long HMainID = 0;//单据id
        public long HMainID_New = 0;//最近的单据ID
        /// <summary>
        /// Recreated by Sub_SetReport on every print or preview, so handlers are attached to a new
        /// instance each time.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        #endregion
        #region 功能函数

        public Pay_AccPayMentDayBillList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout is keyed by the form's Name, the same key that SaveGrid and DefaultGridView use
        /// for column widths.
        /// </summary>
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }

        /// <summary>
        /// Builds the SQL, binds the result to grdMain, registers the total columns, reapplies
        /// layout and freezing, then refreshes the count labels and the totals row.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            DataSet ds;
            string sSQLStr = "";
            string sWhere = "";

            // Fills sWhere by reference with the common filter; both query branches append it
            // before any sort.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            if (this.sDlgWhere == "")
            {
                // With no condition SQL the method returns silently and the grid keeps its
                // previous contents.
                if (this.frmCondition.SqlStr.Trim().Length == 0) return;

                sSQLStr = this.frmCondition.SqlStr + sWhere + " order by 年,月 ";
            }
            else
            {
                // "Where 1=1" lets sWhere and sDlgWhere each begin with their own connector. For
                // example, with sWhere empty and sDlgWhere " and 年=2" the result is "Select * from
                // <view> Where 1=1  and 年=2 order by  年,月".
                sSQLStr = "Select * from " + ViewName + " Where 1=1 " + sWhere + this.sDlgWhere + " order by  年,月";
            }

            // On a null result the message includes sExeReturnInfo, and the grid is left bound to
            // its old data.
            ds = oCN.RunProcReturn(sSQLStr, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }

            // Freezing is removed before rebinding; DisplayGrid below freezes again using the
            // count from the condition form.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(this.grdMain); //取消冻结               
            grdMain.DataSource = ds.Tables[0].DefaultView;
            string[] arrCols;
            string sCols = "";

            // GetTotalCols returns a comma-separated list of column names, which is split so the
            // sum helper knows which columns to total.
            sCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);
            arrCols = sCols.Split(Convert.ToChar(","));
            this.oSumGrid.BuildTotalCols(arrCols);

            int nFrozen = Pub_Class.ClsPub.isInt(this.frmCondition.txtFrozenCol.Text);
            string sCaption = this.frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sCaption, nFrozen);


            // Both steps read the newly bound rows, so they must run after the DataSource
            // assignment.
            GraphLine();
            Total();
        }
        /// <summary>
        /// Disabling the timer first makes each arming run exactly one load; sx_Click re-arms it to
        /// refresh with the same condition.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            this.initGrid();
            this.Display();
        }



        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            this.Sub_ShowBill();
        }


        private void Sub_ShowBill()
        {

        }

        /// <summary>
        /// Returns grdMain's index for the named column; every column lookup in this form goes
        /// through it.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        private void Pay_AccPayMentDayBillList_Load(object sender, EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

            // These two assignments must come before any Total call.
            this.oSumGrid.ogrdMain = grdMain;
            this.oSumGrid.oGridsum = grdSum;

            this.initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// A new condition form is created on every query, so nothing entered in a previous dialog
        /// instance carries over.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.SetCondition(this.frmCondition, ViewName, this.Name);
            this.frmCondition.ShowDialog();

            // Display runs only if the dialog closed with Tag "OK"; any other value leaves the
            // grid as it was.
            if (this.frmCondition.Tag.ToString() == "OK")
            {
                this.Display();
            }
        }
        /// <summary>
        /// Resetting Tag to "" stops an earlier "OK" from triggering Display after the dialog is
        /// cancelled.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }


        private void xz_Click(object sender, EventArgs e)
        {

        }

        private void sc_Click(object sender, EventArgs e)
        {
            this.Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {

        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
        }

        /// <summary>
        /// Stores grdMain's current column widths under this form's Name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)//保存列宽
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Restores the default layout stored under this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)//默认列宽
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Column indexes for hmainid and hsubid are passed so the helper can draw lines and count
        /// bills into nBillCount. For example, 10 rows spread over 3 bills give "查询出 3 张单据" and "共有
        /// 10 条记录".
        /// </summary>
        private void GraphLine()
        {
            int n1 = Fun_GetCol("hmainid");
            int n2 = Fun_GetCol("hsubid");
            string sBillCaption = this.frmCondition.cmbHComplete.Text;
            long nBillCount = 0;

            DBUtility.Xt_BaseBillFun.GraphLine(this.grdMain, n1, n2, sBillCaption, ref nBillCount);

            lbldj.Text = "查询出 " + nBillCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {

        }

        private void Sub_CheckBill()
        {

        }
        private void Sub_AbandonCheck()
        {

        }

        private void qsh_Click(object sender, EventArgs e)
        {

        }

        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }


        /// <summary>
        /// Runs on every repaint of grdMain, so the work in GraphicsGrid repeats each time the grid
        /// is redrawn.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            this.GraphicsGrid();
        }
        private void Total()
        {
            // An empty grid, in either rows or columns, leaves the totals row untouched.
            if ((grdMain.Rows.Count <= 0) || (grdMain.ColumnCount <= 0)) return;

            // SetGridsum prepares grdSum before Total computes the sums.
            this.oSumGrid.SetGridsum();
            this.oSumGrid.Total();
        }
        /// <summary>
        /// Re-totalling after a width change keeps the totals row aligned with the resized columns.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // The form's Text is used as the export title.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);                            
        }

        /// <summary>
        /// Only shows the template chooser; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();

            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();

            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();

            // Only a confirmed template builds the report and prints it; a cancelled chooser does
            // nothing.
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Previews one report per bill. The loop compares each row's HMainID only with the last
        /// bill previewed and skips rows whose HMainID is 0. Rows 5,5,7,0,7 give two previews (5
        /// then 7), and rows 5,7,5 give three.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();

            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();

            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);

                // Both ids are reset so the first non-zero row always triggers a preview; after
                // the loop HMainID_New holds the last row's value.
                HMainID = 0;
                HMainID_New = 0;
                for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
                {
                    HMainID_New = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("HMainID")].Value);
                    if ((HMainID_New != HMainID) && (HMainID_New != 0))
                    {
                        HMainID = HMainID_New;
                        Report.PrintPreview(true);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the chosen template file. BeforePostRecord fills the header fields, and
        /// FetchRecord fills the detail records from the grid.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Column indexes are resolved once, then every row of the current bill (HMainID equal to
        /// HMainID_New) is scanned. The row's 费用项目 decides which field group is filled: 冷水, 热水 or
        /// 空调.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            int n会计月 = Fun_GetCol("会计月");
            int n日期 = Fun_GetCol("日期");
            int n业户代码 = Fun_GetCol("业户代码");
            int n业户 = Fun_GetCol("业户");
            int n费用项目 = Fun_GetCol("费用项目");
            int n数量 = Fun_GetCol("数量");
            int n单价 = Fun_GetCol("单价");
            int n数值 = Fun_GetCol("金额");
            int n损耗 = Fun_GetCol("损耗");
            int n启用开始数 = Fun_GetCol("开始数值");
            int n结束数值 = Fun_GetCol("结束数值");
            // Running sum of the 金额 of all three item kinds, not only 冷水. For example, a 冷水 row of
            // 12.5 and an 空调 row of 30 give 42.5.
            double txt冷水合计 = 0;

            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                // The HMainID column is looked up again on every row.
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("HMainID")].Value) == HMainID_New)
                {
                    if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n费用项目].Value) == "冷水")
                    {
                        Report.FieldByName("冷水开始数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n启用开始数].Value);
                        Report.FieldByName("冷水结束数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n结束数值].Value);
                        Report.FieldByName("冷水用量").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n数量].Value);
                        Report.FieldByName("冷水损耗").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n损耗].Value);
                        Report.FieldByName("冷水单价").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n单价].Value);
                        Report.FieldByName("冷水金额").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n数值].Value);
                        txt冷水合计 = txt冷水合计 + Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[n数值].Value);
                    }
                    else if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n费用项目].Value) == "热水")
                    {
                        Report.FieldByName("热水开始数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n启用开始数].Value);
                        Report.FieldByName("热水结束数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n结束数值].Value);
                        Report.FieldByName("热水用量").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n数量].Value);
                        Report.FieldByName("热水损耗").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n损耗].Value);
                        Report.FieldByName("热水单价").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n单价].Value);
                        Report.FieldByName("热水金额").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n数值].Value);
                        txt冷水合计 = txt冷水合计 + Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[n数值].Value);
                    }
                    else if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n费用项目].Value) == "空调")
                    {
                        Report.FieldByName("空调开始数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n启用开始数].Value);
                        Report.FieldByName("空调结束数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n结束数值].Value);
                        Report.FieldByName("空调用量").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n数量].Value);
                        Report.FieldByName("空调损耗").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n损耗].Value);
                        Report.FieldByName("空调单价").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n单价].Value);
                        Report.FieldByName("空调金额").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n数值].Value);
                        txt冷水合计 = txt冷水合计 + Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[n数值].Value);
                    }
                    // These header fields are rewritten on every matching row, so the last
                    // matching row's month, household and date win, and the amounts hold the total
                    // accumulated so far.
                    string txt小写 = txt冷水合计.ToString();
                    Report.FieldByName("月").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n会计月].Value);
                    Report.FieldByName("业户编号").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n业户代码].Value);
                    Report.FieldByName("业户").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n业户].Value);
                    Report.FieldByName("日期").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[n日期].Value);
                    Report.FieldByName("大写金额").AsString = txt冷水合计.ToString();
                    Report.FieldByName("小写金额").AsString = txt小写;
                }
            }
        }

        private void ReportFetchRecordByDataTable()
        {
            // Detail records come from grdMain through grdPrint, starting at 0.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);//打印具体数据            

        }


        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A wizard of five dialogs that are created once and reused, so values entered on a page
        /// survive going back and forward. On each page HCode 1 means back and HCode 2 means next;
        /// any other value ends the method.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();

            Pay_AccPayMentDayBill frm = new Pay_AccPayMentDayBill();
            Pay_AccPayMentDayBill2 frm2 = new Pay_AccPayMentDayBill2();
            Pay_AccPayMentDayBill3 frm3 = new Pay_AccPayMentDayBill3();
            Pay_AccPayMentDayBill4 frm4 = new Pay_AccPayMentDayBill4();
            Pay_AccPayMentDayBill5 frm5 = new Pay_AccPayMentDayBill5();

            // Defaults on the third page: the current month, and a year list running from two
            // years back to one year ahead, with index 2 selecting the current year. In year Y the
            // list is Y-2, Y-1, Y, Y+1.
            frm3.cmbHPeriod.Text = DateTime.Today.Month.ToString();
            frm3.cmbHYear.Items.Add(DateTime.Today.AddYears(-2).Year);
            frm3.cmbHYear.Items.Add(DateTime.Today.AddYears(-1).Year);
            frm3.cmbHYear.Items.Add(DateTime.Today.Year);
            frm3.cmbHYear.Items.Add(DateTime.Today.AddYears(1).Year);
            frm3.cmbHYear.SelectedIndex = 2;


            // Backing out of the second page shows the first page again; anything but HCode 2 on
            // the first page leaves the loop.
            while (true)
            {
                frm.ShowDialog();
                if (frm.HCode == 2)//下一页
                {
                    while (true)
                    {
                        frm2.ShowDialog();
                        if (frm2.HCode == 1)//上一页
                        {
                            break;
                        }
                        if (frm2.HCode == 2)//下一页
                        {
                            while (true)
                            {
                                frm3.ShowDialog();

                                if (frm3.HCode == 1)//上一页
                                {
                                    break;
                                }
                                if (frm3.HCode == 2)
                                {
                                    while (true)
                                    {
                                        // Parameters are copied again on every pass, so returning
                                        // from the fifth page to the fourth uses the current
                                        // selections from the second and third pages.
                                        frm4.HYear = Pub_Class.ClsPub.isInt(frm3.cmbHYear.Text);
                                        frm4.HPeriod = Pub_Class.ClsPub.isInt(frm3.cmbHPeriod.Text);
                                        frm4.HBMaterNumber = frm2.txtHBMaterID.Text;
                                        frm4.HEMaterNumber = frm2.txtHEMaterID.Text;
                                        // 0 means all materials, 1 means the range from
                                        // txtHBMaterID to txtHEMaterID, and any other choice gives
                                        // 2, which overwrites HBMaterNumber with the single number
                                        // from txtHMaterID.
                                        if (frm2.rbHMaterAll.Checked == true)
                                        {
                                            frm4.HMaterType = 0;
                                        }
                                        else if (frm2.rbHMaterAToB.Checked == true)
                                        {
                                            frm4.HMaterType = 1;
                                        }
                                        else
                                        {
                                            frm4.HMaterType = 2;
                                            frm4.HBMaterNumber = frm2.txtHMaterID.Text;
                                        }
                                        // Maps the third page's radio choice to 0-3 in declaration
                                        // order; if none of those four is checked, the value is 4.
                                        if (frm3.rbHSetType_JQ.Checked == true)
                                        {
                                            frm4.HSetType = 0;
                                        }
                                        else if (frm3.rbHSetType_YDJQ.Checked == true)
                                        {
                                            frm4.HSetType = 1;
                                        }
                                        else if (frm3.rbHSetType_New.Checked == true)
                                        {
                                            frm4.HSetType = 2;
                                        }
                                        else if (frm3.rbHSetType_Lower.Checked == true)
                                        {
                                            frm4.HSetType = 3;
                                        }
                                        else
                                        {
                                            frm4.HSetType = 4;
                                        }

                                        frm4.ShowDialog();

                                        if (frm4.HCode == 1)//上一页
                                        {
                                            break;
                                        }
                                        if (frm4.HCode == 2)
                                        {
                                            frm5.ShowDialog();
                                            if (frm5.HCode == 1)
                                            {
                                                // Going back from the fifth page repeats the
                                                // parameter copy and shows the fourth page again.
                                                continue;
                                            }
                                            // Whatever the fifth page returns other than back, the
                                            // wizard ends here.
                                            if (frm5.HCode == 2)//末页
                                            {
                                                return;
                                            }
                                            else { return; }
                                        }
                                        else
                                        { return; }
                                    }

                                }
                                else
                                { return; }

                            }
                        }
                        else
                        { return; }

                    }

                }
                else
                { break; }               
            }

        }
        #endregion
    }
}
