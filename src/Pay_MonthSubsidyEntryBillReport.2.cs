/*
 * A WinForms report form that runs a monthly subsidy query, lets the user regenerate that month's
 * subsidy rows for employees, and supports detail, add, delete, Excel export and Grid++ print or
 * preview. Query conditions live in the shared oDlg dialog, and a confirmed dialog or the Enter
 * key only enables timer1, whose tick runs Display. Display rebinds grdMain to the stored
 * procedure result and rebuilds the totals through oSumGrid, which Load wires to grdMain and
 * grdSum. The last vertical scroll offset is kept in _ScrollValue, so the view returns to the same
 * place after each reload.
 */
using System;
using DBUtility;
using System.Windows.Forms;
using System.Data;
using Pub_Class;
using System.Data.SqlClient;
using gregn6Lib;
using SQLHelper;

namespace PayM
{
    public partial class Pay_MonthSubsidyEntryBillReport : Form
    {
        /// <summary>
        /// Created again on every print or preview by Sub_SetReport, and null until one of those
        /// runs.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Total only works after Load has assigned grdMain and grdSum to this object.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Kept as a field so the last query conditions stay in place between queries; Display
        /// reads its controls directly.
        /// </summary>
        public Pay_MonthSubsidyEntryBillReportDlg oDlg = new Pay_MonthSubsidyEntryBillReportDlg();

        public string ModName = "";
        public string ModCaption = "补助统计表";
        /// <summary>
        /// Updated only by vertical scrolling in grdMain_Scroll, and used by Display to restore the
        /// first visible row after rebinding.
        /// </summary>
        private int _ScrollValue = 0;

        public Pay_MonthSubsidyEntryBillReport()
        {

            InitializeComponent();
        }

        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }

        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void tc_Click(object sender, EventArgs e)
        { Close(); }

        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            // The query does not run here; enabling timer1 defers it to timer1_Tick, and IsOk
            // equal to 1 marks a confirmed dialog.
            if (oDlg.IsOk == 1) { timer1.Enabled = true; }
        }

        private void SetFormCaption()
        {
            this.Text = ModCaption; lblCaption.Text = this.Text;
            initGrid(); initHeadCaption();
        }

        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            cmbYear.Items.Clear();
            // If the current year is Y, the list holds Y-4 through Y in order, so index 4 selects
            // the current year.
            cmbYear.Items.Add(System.DateTime.Today.Year - 4);
            cmbYear.Items.Add(System.DateTime.Today.Year - 3);
            cmbYear.Items.Add(System.DateTime.Today.Year - 2);
            cmbYear.Items.Add(System.DateTime.Today.Year - 1);
            cmbYear.Items.Add(System.DateTime.Today.Year);
            cmbYear.SelectedIndex = 4;
            cmbPeriod.Text = System.DateTime.Today.Month.ToString();
            // Runs initGrid before oSumGrid is given its grids on the next two lines.
            SetFormCaption();
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switching the timer off first makes each tick one-shot, so each query needs the
            // timer enabled again.
            timer1.Enabled = false;
            if (Fun_AllowQuery() == true)
            {
                initGrid();
                DBUtility.Xt_Wait a = new Xt_Wait();
                a.Show();
                // Lets the wait window paint before Display blocks the UI thread.
                Application.DoEvents();
                Display();
                Application.DoEvents();
                a.Close();
                a.Dispose();
            }
        }

        private void Pay_MonthSubsidyEntryBillReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; it requeries with the current oDlg values without reopening
            // the dialog.
            if (e.KeyValue == 13) timer1.Enabled = true;
        }

        private void mrlk_Click(object sender, EventArgs e)
        { Xt_BaseBillFun.DefaultGridView(grdMain, this.Name); }

        private void bclk_Click(object sender, EventArgs e)
        { Xt_BaseBillFun.SaveGrid(grdMain, this.Name); }

        private void dy_Click(object sender, EventArgs e)
        {
            Sub_SetReport(); Report.Print(true);
        }

        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport(); Report.PrintPreview(true);
        }

        private void Sub_SetReport()
        {
            Report = new GridppReport();
            // The layout file path is built from the form's Name, so renaming the form changes
            // which .grf is loaded.
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void initHeadCaption()
        { }

        private Boolean Fun_AllowQuery()
        {
            return true;
        }

        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet oDS = new DataSet();
            string sSql = "";
            // Each argument starts with a comma, and quoted text has its single quotes doubled;
            // for example, year text Y, period "3" and departments "A" and "B" build
            // ",'Y',3,'A','B'".
            sSql += ",'" + oDlg.cmbYear.Text.Replace("'", "''") + "'";
            sSql += "," + ClsPub.isInt(oDlg.cmbPeriod.Text.Trim()) + "";
            sSql += ",'" + oDlg.txtHDeptID.Text.Replace("'", "''") + "'";
            sSql += ",'" + oDlg.txtHEDeptID.Text.Replace("'", "''") + "'";
            // Substring(1, Length-1) drops the leading comma, leaving "'Y',3,'A','B'" as the
            // procedure arguments.
            if (sSql.Trim().Length > 0) sSql = sSql.Substring(1, sSql.Length - 1);

            oDS = oCN.RunProcReturn("exec h_p_Pay_MonthSubsidyEntryBillReport " + sSql, "Gy_Czygl",ref ClsPub.sExeReturnInfo);
            if (oDS == null)
            {
                // A null result is reported along with sExeReturnInfo, which is then cleared so
                // the next error message starts empty.
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo); ClsPub.sExeReturnInfo = "";
            }
            else
            {
                int i = 0;
                // Saves the selected row index before rebinding so the same position can be
                // selected again afterwards.
                if (grdMain.CurrentRow != null) i = ClsPub.isInt(grdMain.CurrentRow.Index);
                grdMain.DataSource = oDS.Tables[0].DefaultView;
                // The total column names come back as one comma-separated string, which is split
                // to set up the sum grid's columns.
                string sTotalCols = ""; sTotalCols = Gy_BaseFun.GetTotalCols(oDS);
                string[] arr = sTotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(arr);
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
                Xt_BaseBillFun.GetGrid(grdMain, this.Name);
                Total();
                grdMain.DataSource = oDS.Tables[0].DefaultView;

                // Scroll and selection are restored only when the new row count still covers them,
                // which avoids an out-of-range index after the data shrinks.
                if (grdMain.Rows.Count > _ScrollValue)
                {
                    grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
                    if (i < grdMain.Rows.Count) grdMain.Rows[i].Selected = true;
                }
            }
        }

        private void ReportBeforePostRecord()
        { }

        private void ReportFetchRecordByDataTable()
        { }

        private void yc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1) { timer1.Enabled = true; }
        }

        private void Total()
        {
            // With no rows or no columns there is nothing to sum, so the sum grid is left
            // untouched.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// Regenerates the month chosen in cmbYear and cmbPeriod on the form itself, not the
        /// dialog's period.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ClsCN oCN = new ClsCN();
            DataSet ods;
            DataSet odsAP = new DataSet();
            int hyear = ClsPub.isInt(cmbYear.Text);
            int hperiod = ClsPub.isInt(cmbPeriod.Text);
            Int64 hempnumber;
            if (MessageBox.Show("是否计算" + hyear + "年" + hperiod + "月补贴？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                odsAP = oCN.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + hyear + " and HPeriod=" + hperiod + "", "Xt_AccountPeriod");
                // A missing account period row stops the calculation before anything is deleted.
                if (odsAP == null || odsAP.Tables.Count == 0 || odsAP.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("未找到" + hyear + "年" + hperiod + "月会计期间，不能计算月度补贴！");
                    return;
                }
                // A zero HXFEndFlag lets the calculation go ahead; any other value shows the
                // closed-period message instead.
                if (ClsPub.isInt(odsAP.Tables[0].Rows[0][0]) == 0)
                {
                    // Clears the period's existing '补助' rows before the per-employee procedure
                    // runs, and it does so before the employee list is read.
                    oCN.RunProc("delete Pay_MonthSubsidyEntryBill where hyear=" + hyear + " and hperiod=" + hperiod + " and HExpenseType='补助'");

                    // A null HDimissionDate is treated as a far-future date, so employees with no
                    // leaving date, or one on or after the first day of the period, are included.
                    ods = oCN.RunProcReturn("select  * from Gy_Employee Where isnull(HDimissionDate,convert(datetime,'2100-1-1'))>=convert(datetime,'" + hyear + "-" + hperiod + "-1')", "Gy_Employee");
                    // With no matching employees, no message is shown and the grid is not
                    // refreshed.
                    if (ods.Tables[0].Rows.Count > 0)
                    {
                        // The progress bar starts at 1 and goes up once per employee, held at
                        // Maximum; with 3 employees it shows 1, 2, 3 and then stays at 3, because
                        // a Value above Maximum would throw.
                        p1.Maximum = ods.Tables[0].Rows.Count;
                        p1.Value = 1;
                        hempnumber = 0;
                        for (int i = 0; i < ods.Tables[0].Rows.Count; i++)
                        {
                            // Takes the first column of each Gy_Employee row as the employee
                            // number passed to the procedure.
                            hempnumber = ClsPub.isLong(ods.Tables[0].Rows[i][0]);
                            oCN.RunProc("h_p_Pay_MonthSubsidyEntryBill " + hyear + "," + hperiod + "," + hempnumber + "");
                            Application.DoEvents();
                            if (p1.Value == p1.Maximum)
                            {
                                p1.Value = p1.Value;
                            }
                            else
                            {
                                p1.Value = p1.Value + 1;
                            }
                            Application.DoEvents();
                        }
                        MessageBox.Show("月度补贴计算完毕！");
                        Display();
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能计算月度补贴！");
                }
            }
        }

        private void mx_Click(object sender, EventArgs e)
        {
            int hyear = 0;
            int hperiod = 0;
            string hempnumber = "";
            if (this.grdMain.CurrentRow == null) return;
            // Cells are located by header caption through Fun_GetCol, so these captions must match
            // the grid's column headers.
            hyear = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            hperiod = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            hempnumber = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            // Rows without an employee code open no detail window.
            if(hempnumber=="")return;
            Pay_MonthSubsidyEntryBillReportMX ox = new Pay_MonthSubsidyEntryBillReportMX();
            ox.HYear = hyear;
            ox.HPeriod = hperiod;
            ox.HEmpNumber = hempnumber;
            ox.ShowDialog();
        }

        private void xz_Click(object sender, EventArgs e)
        {
            Pay_MonthSubsidyEntryBillAdd ox = new Pay_MonthSubsidyEntryBillAdd();
            ox.cmbYear.Items.Clear();
            ox.cmbYear.Items.Add(System.DateTime.Today.Year - 4);
            ox.cmbYear.Items.Add(System.DateTime.Today.Year - 3);
            ox.cmbYear.Items.Add(System.DateTime.Today.Year - 2);
            ox.cmbYear.Items.Add(System.DateTime.Today.Year - 1);
            ox.cmbYear.Items.Add(System.DateTime.Today.Year);
            ox.cmbYear.SelectedIndex = 4;
            ox.cmbPeriod.Text = System.DateTime.Today.Month.ToString();
            // Opened non-modally, so this grid does not refresh when the add form saves; Refresh
            // or a new query is needed.
            ox.Show();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Int64 hitemid = 0;
            ClsCN oCN = new ClsCN();
            // Confirmation is asked before checking for a selected row, so the prompt appears even
            // when no row is selected.
            if (MessageBox.Show("是否删除本条记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                hitemid = 0;
                if (this.grdMain.CurrentRow == null) return;
                hitemid = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hitemid")].Value);
                // A zero id means the cell was empty or not numeric, so nothing is deleted.
                if (hitemid == 0) return;
                oCN.RunProc("delete Pay_MonthSubsidyEntryBill where hitemid=" + hitemid);
                MessageBox.Show("删除成功！", "提示");
                Display();
            }

        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Horizontal scrolling is ignored because only the row offset is restored.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                _ScrollValue = e.NewValue;
            }
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // Reloads with the current oDlg values, skipping Fun_AllowQuery and the wait window
            // that timer1_Tick uses.
            this.Display();
        }
    }
}
