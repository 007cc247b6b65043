/*
 * Lists records from a database view in grdMain, with a totals row in grdSum, lines marking where
 * each document starts, saved column widths, Excel export, template-based print and preview, and a
 * five-dialog import wizard. Load creates the query-condition dialog and lays out the grid.
 * timer1, enabled in the designer, then ticks and runs initGrid and Display; the refresh button
 * re-enables it to repeat that load. Display builds the SQL from either the condition dialog or
 * sDlgWhere, binds the result, and then runs GraphLine and Total. Print and preview load a report
 * template through Sub_SetReport, whose event handlers read grdMain rows while the report fills,
 * with HMainID_New naming the document being output.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using BLL;

namespace PayM
{
    public partial class Pay_WorkTimesCardBillList : Form
    {
        /// <summary>
        /// Queried directly when sDlgWhere is set, handed to the condition dialog, and used as the
        /// table name for RunProcReturn.
        /// </summary>
        private const string ViewName = "h_v_Pay_WorkTimesCardBillList";
        private const string ModCaption = "考勤记录列表";
        /// <summary>
        /// Passed as sBillName to the template picker in set, print and preview, so all three list
        /// the same templates.
        /// </summary>
        public const string ModName = "1814";
        public const string ModRightName = "CB_ItemMoneyBill";
        public const string ModRightNameEdit = "CB_ItemMoneyBill_Edit";
        public const string ModRightNameCheck = "CB_ItemMoneyBill_Check";
        public const string ModRightNameClose = "CB_ItemMoneyBill_Close";
        public const string ModRightNameDelete = "CB_ItemMoneyBill_Delete";
        public const string ModRightNameMoney = "CB_ItemMoneyBill_Money";
        public const string ModRightNameQty = "CB_ItemMoneyBill_Qty";

        DAL.ClsCB_ItemMoneyBill oBill = new DAL.ClsCB_ItemMoneyBill();
        /// <summary>
        /// When non-empty, Display skips the condition dialog's SQL and queries ViewName instead.
        /// This text is appended right after "Where 1=1" and sSQL, so it must start with its own
        /// connective, such as " and ".
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Sums the columns chosen in Display into grdSum; Load wires its two grids before any
        /// Total call.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        /// <summary>
        /// HMainID is the last document id previewed. HMainID_New is the id of the row being
        /// scanned, and ReportBeforePostRecord reads it to pick which rows go into the report.
        /// </summary>
        public long HMainID = 0;
        public long HMainID_New = 0;

        public Pay_WorkTimesCardBillList()
        {
            InitializeComponent();

        }

        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, Name);
        }
        /// <summary>
        /// Does nothing to the grid when no sDlgWhere is set and the dialog's SqlStr is blank, so
        /// an empty query leaves the previous results in place.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCnFun = new SQLHelper.ClsCN();
            DataSet dsTemp;
            string sqlStr = "";
            string sSQL = "";

            // Fills sSQL with an extra condition that is appended to both forms of the query.
            Xt_BaseBillFun.Sub_SQLWhere(ref sSQL);

            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // The dialog's SqlStr is used as the head of the query, with sSQL and the ordering
                // added straight after it, so it must end where more conditions can follow.
                sqlStr = frmCondition.SqlStr + sSQL + " order by 年,月 ";
            
            }
            else
            {
                sqlStr = "Select * from " + ViewName + " Where 1=1 " + sSQL + sDlgWhere + " order by  年,月";
            }
            // A null result means the query failed; the reason is left in sExeReturnInfo and
            // appended to the message.
            dsTemp = oCnFun.RunProcReturn(sqlStr, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (dsTemp == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cleared before rebinding so that DisplayGrid can freeze the new
            // column set from scratch.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);

            grdMain.DataSource = dsTemp.Tables[0].DefaultView;
            string sTotalCols = "";
            // GetTotalCols returns a comma-separated list of column names; for example "数量,金额"
            // becomes two entries for BuildTotalCols.
            sTotalCols = Gy_BaseFun.GetTotalCols(dsTemp);
            string[] sArrTotal = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sArrTotal);

            // The frozen-column count is parsed from the dialog's text box through isInt, and the
            // colour choice is passed on as text.
            int FrozenCol = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sCompleteColor = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, Name, sCompleteColor, FrozenCol);

            // Runs after DisplayGrid, so both see the final column layout.
            GraphLine();
            Total();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so each enable triggers exactly one reload.
            this.timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // The reload is deferred to the next timer tick rather than run inside the click.
            this.timer1.Enabled = true;

        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
        }

        /// <summary>
        /// Looks up a grdMain column index by its name; every column lookup in this form goes
        /// through here.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Pay_WorkTimesCardBillList_Load(object sender, EventArgs e)
        {
            // Created here so that Display can read SqlStr, txtFrozenCol and cmbHComplete on the
            // first timer tick, before the user has opened a query.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // Must be set before Total runs, because SetGridsum and Total work on these two grids.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // A new dialog replaces the old one each time, and Display reads its settings.
            // SetCondition clears Tag, so the grid reloads only when the dialog sets Tag to "OK";
            // any other close leaves the grid unchanged.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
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
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;

        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current column widths under this form's Name; mrlk restores the defaults
            // under the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, Name);

        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
            
        }
        /// <summary>
        /// Xt_BaseBillFun.GraphLine uses the hmainid and hsubid columns to draw document boundaries
        /// and fills lSum with the document count, which is shown next to the total row count.
        /// </summary>
        private void GraphLine()
        {
            int ColMainID = Fun_GetCol("hmainid");
            int ColSubID = Fun_GetCol("hsubid");
            string sCompleteColor = frmCondition.cmbHComplete.Text;
            long lSum = 0;
            Xt_BaseBillFun.GraphLine(grdMain, ColMainID, ColSubID, sCompleteColor, ref lSum);

            lbldj.Text = "查询出 " + lSum + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount + " 条记录";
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
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        /// <summary>
        /// Redraws the grid decoration on every paint.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        private void Total()
        {
            // Skips totalling when there are no rows or no columns, since the summary grid has
            // nothing to line up with.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        /// <summary>
        /// Recomputes the totals after a column resize or click so the summary row stays in step
        /// with grdMain.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();

        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // Exports grdMain to Excel, using the window title as the sheet caption.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template picker for this module; nothing is printed.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            // The report is built and printed only when the picker returns OK.
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                // Both ids are reset so that the first non-zero id triggers a preview. The loop
                // opens a preview each time the id changes between adjacent rows: ids 5,5,7,5 give
                // previews for 5, 7 and then 5 again. Rows with id 0 are skipped.
                HMainID = 0;
                HMainID_New = 0;
                for (int n = 0; n <= grdMain.Rows.Count - 1; n++)
                {
                    HMainID_New = Pub_Class.ClsPub.isLong(grdMain.Rows[n].Cells[Fun_GetCol("HMainID")].Value);
                    if (HMainID_New != HMainID && HMainID_New != 0)
                    {
                        HMainID = HMainID_New;
                        Report.PrintPreview(true);
                    }
                }
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is created on each call, so event handlers from an earlier
            // template do not pile up. The handlers are attached after the template loads.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Scans all rows whose HMainID equals HMainID_New. Rows whose 费用项目 is 冷水, 热水 or 空调 fill
        /// their own set of prefixed fields and add their 金额 to 大写金额. Any other item adds nothing
        /// but still rewrites the header fields, so the last matching row sets 月, 业户 and 日期. For
        /// example, 冷水 with 10 and 热水 with 20 give "30".
        /// </summary>
        private void ReportBeforePostRecord()
        {
            int col会计月 = Fun_GetCol("会计月");
            int col日期 = Fun_GetCol("日期");
            int col业户代码 = Fun_GetCol("业户代码");
            int col业户 = Fun_GetCol("业户");
            int col费用项目 = Fun_GetCol("费用项目");
            int col数量 = Fun_GetCol("数量");
            int col单价 = Fun_GetCol("单价");
            int col金额 = Fun_GetCol("金额");
            int col损耗 = Fun_GetCol("损耗");
            int col开始数值 = Fun_GetCol("开始数值");
            int col结束数值 = Fun_GetCol("结束数值");
            double 大写金额 = 0;
            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("HMainID")].Value) == HMainID_New)
                {
                    
                    if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col费用项目].Value) == "冷水")
                    {
                        Report.FieldByName("冷水开始数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col开始数值].Value);
                        Report.FieldByName("冷水结束数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col结束数值].Value);
                        Report.FieldByName("冷水用量").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col数量].Value);
                        Report.FieldByName("冷水损耗").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col损耗].Value);
                        Report.FieldByName("冷水单价").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col单价].Value);
                        Report.FieldByName("冷水金额").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col金额].Value);
                        大写金额 += Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[col金额].Value);
                    }
                    else if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col费用项目].Value) == "热水")
                    {
                        Report.FieldByName("热水开始数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col开始数值].Value);
                        Report.FieldByName("热水结束数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col结束数值].Value);
                        Report.FieldByName("热水用量").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col数量].Value);
                        Report.FieldByName("热水损耗").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col损耗].Value);
                        Report.FieldByName("热水单价").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col单价].Value);
                        Report.FieldByName("热水金额").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col金额].Value);
                        大写金额 += Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[col金额].Value);
                    }
                    else if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col费用项目].Value) == "空调")
                    {
                        Report.FieldByName("空调开始数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col开始数值].Value);
                        Report.FieldByName("空调结束数值").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col结束数值].Value);
                        Report.FieldByName("空调用量").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col数量].Value);
                        Report.FieldByName("空调损耗").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col损耗].Value);
                        Report.FieldByName("空调单价").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col单价].Value);
                        Report.FieldByName("空调金额").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col金额].Value);
                        大写金额 += Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[col金额].Value);
                    }
                    // Holds the running total as of this row, so both amount fields end up with
                    // the same text.
                    string 小写金额 = 大写金额.ToString();

                    Report.FieldByName("月").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col会计月].Value);
                    Report.FieldByName("业户编号").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col业户代码].Value);
                    Report.FieldByName("业户").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col业户].Value);
                    Report.FieldByName("日期").AsString = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[col日期].Value);
                    Report.FieldByName("大写金额").AsString = 大写金额.ToString();
                    Report.FieldByName("小写金额").AsString = 小写金额;
                }
            }
        }

        private void ReportFetchRecordByDataTable()
        {
            // Fills the report's records from grdMain, using the hidden grdPrint grid.
            BLL.Utility.FillRecordToReport(this.Report, grdMain, grdPrint, 0);
        }
        private void shc_Click(object sender, EventArgs e)
        {
        }

        private void xc_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the import wizard. The same five dialog objects are reused throughout, so values
        /// the user entered survive moving back and forth between steps.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {

            DataSet ds = new DataSet();
            Pay_WorkTimesCardBill1 frm1 = new Pay_WorkTimesCardBill1();
            Pay_WorkTimesCardBill2 frm2 = new Pay_WorkTimesCardBill2();
            Pay_WorkTimesCardBill3 frm3 = new Pay_WorkTimesCardBill3();
            Pay_WorkTimesCardBill4 frm4 = new Pay_WorkTimesCardBill4();
            Pay_WorkTimesCardBill5 frm5 = new Pay_WorkTimesCardBill5();

            // The period starts at the current month number. The year list runs from two years
            // back to one year ahead, and index 2 selects the current year.
            frm3.cmbHPeriod.Text = System.DateTime.Today.Month.ToString();
            frm3.cmbHYear.Items.Add(System.DateTime.Today.AddYears(-2).Year);
            frm3.cmbHYear.Items.Add(System.DateTime.Today.AddYears(-1).Year);
            frm3.cmbHYear.Items.Add(System.DateTime.Today.Year);
            frm3.cmbHYear.Items.Add(System.DateTime.Today.AddYears(1).Year);
            frm3.cmbHYear.SelectedIndex = 2;

            // step 0 ends the loop. In each dialog, HCode 1 goes back and HCode 2 goes forward;
            // the first dialog can only go forward and the last only back, and any other code ends
            // the wizard.
            int step = 1;
            while (step != 0)
            {
                if (step == 1)
                {
                    frm1.ShowDialog();
                    if (frm1.HCode == 2)
                    {
                        step = 2;
                    }
                    else
                    {
                        step = 0;
                    }
                }
                else if (step == 2)
                {
                    frm2.ShowDialog();
                    //点击“上一步”加载类型选择页面
                    if (frm2.HCode == 1)
                    {
                        step = 1;
                    }
                    else if (frm2.HCode == 2)
                    {
                        step = 3;
                    }
                    else
                    {
                        step = 0;
                    }
                }
                else if (step == 3)
                {
                    frm3.ShowDialog();
                    //点击上一步
                    if (frm3.HCode == 1)
                    {
                        step = 2;
                    }
                    else if (frm3.HCode == 2)
                    {
                        step = 4;
                    }
                    else
                    {
                        step = 0;
                    }
                }
                else if (step == 4)
                {
                    // These values are copied again each time step 4 is entered, so changes made
                    // after going back are picked up.
                    frm4.HYear = Pub_Class.ClsPub.isInt(frm3.cmbHYear.Text);
                    frm4.HPeriod = Pub_Class.ClsPub.isInt(frm3.cmbHPeriod.Text);
                    frm4.HBDeptNumber = frm2.txtHBDeptID.Text;
                    frm4.HEDeptNumber = frm2.txtHEDeptID.Text;
                    // All departments gives type 0 with a range from "" to the maximum code. A
                    // from-to choice gives type 1 with the two text boxes. Otherwise it is type 2,
                    // with both ends set to the single department.
                    if (frm2.rbHDeptAll.Checked)
                    {
                        frm4.HDeptType = 0;
                        frm4.HBDeptNumber = "";
                        //取一个与ZZ码表匹配的最大码
                        frm4.HEDeptNumber = "ZZZZZZZZZZZZZZ";
                    }
                    else if (frm2.rbHDeptAToB.Checked)
                    {
                        frm4.HDeptType = 1;
                    }
                    else
                    {
                        frm4.HDeptType = 2;
                        frm4.HBDeptNumber = frm2.txtHDeptID.Text;
                        frm4.HEDeptNumber = frm2.txtHDeptID.Text;
                    }

                    // HSetType is set only when the CZ option is checked; otherwise frm4 keeps its
                    // current value.
                    if (frm3.rbHSetType_CZ.Checked)
                    {
                        frm4.HSetType = 0;
                    }

                    frm4.ShowDialog();
                    if (frm4.HCode == 1)
                    {
                        step = 3;
                    }
                    else if (frm4.HCode == 2)
                    {
                        step = 5;
                    }
                    else
                    {
                        step = 0;
                    }
                }
                else
                {
                    // Reached only when step is 5, the last page.
                    frm5.ShowDialog();
                    if (frm5.HCode == 1)
                    {
                        // Going back re-enters step 4, which copies the settings into frm4 again.
                        step = 4;
                    }
                    else
                    {
                        step = 0;
                    }
                }
            }
        }

    }
}
