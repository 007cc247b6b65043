/*
 * Shows a grid report of monthly subsidy entries and lets the user query, recalculate a month's
 * subsidies, delete single entries, open per-employee detail, export and print. The query button,
 * the Enter key and timer2 all lead to timer1, and its tick runs Display under a wait window.
 * Display reads its filter values from the shared oDlg instance, runs a stored procedure, binds
 * grdMain, rebuilds the total columns and restores the saved scroll position and selected row. The
 * load handler links oSumGrid to grdMain and grdSum, and Total depends on that link.
 */
using System;
using System.Data;
using System.Windows.Forms;
using grproLib;

namespace PayM
{
    public partial class Pay_MonthSubsidyEntryBillReport : Form
    {
        /// <summary>
        /// Built anew by Sub_SetReport on every print or preview, so it stays null until one of
        /// those runs.
        /// </summary>
        private GridppReport Report;//声明报表对象
        public String ModName = "";
        public String ModCaption = "补助统计表";
        /// <summary>
        /// Set only by grdMain_Scroll, and only for vertical scrolling; Display uses it to bring
        /// back the first visible row after it rebinds the grid.
        /// </summary>
        private int _ScrollValue = 0;//保存垂直滚动条的位置
        /// <summary>
        /// Holds the total columns that Display passes in and writes their totals into grdSum.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        /// <summary>
        /// A single dialog kept for the life of the form, so the filter values stay between
        /// queries; Display reads its year, period and the two department text boxes.
        /// </summary>
        public Pay_MonthSubsidyEntryBillReportDlg oDlg = new Pay_MonthSubsidyEntryBillReportDlg();

        public Pay_MonthSubsidyEntryBillReport()
        {
            InitializeComponent();

        }


        /// <summary>
        /// The form's Name is the key here, the same key used to load, save and reset the grid
        /// layout.
        /// </summary>
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridRpt(this.grdMain, this.Name);
        }
        /// <summary>
        /// Looks up a column index by its caption; mx_Click and sc_Click use it to read cells from
        /// the current row.
        /// </summary>
        private int Fun_GetCol(String sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }




        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Only an IsOk of 1 starts a query, and the query itself runs on timer1's next tick.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
           oDlg.ShowDialog();
           if (oDlg.IsOk == 1)
           {
               timer1.Enabled = true;
           }
        }


        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
            
        }
        /// <summary>
        /// The year list holds five entries ending with the current year, so index 4 selects the
        /// current year; the period box gets the month number as text, such as "7".
        /// </summary>
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            this.cmbYear.Items.Clear();
            this.cmbYear.Items.Add(System.DateTime.Today.Year - 4);
            this.cmbYear.Items.Add(System.DateTime.Today.Year - 3);
            this.cmbYear.Items.Add(System.DateTime.Today.Year - 2);
            this.cmbYear.Items.Add(System.DateTime.Today.Year - 1);
            this.cmbYear.Items.Add(System.DateTime.Today.Year);
            this.cmbYear.SelectedIndex = 4;
            this.cmbPeriod.Text = System.DateTime.Today.Month.ToString();
            SetFormCaption();
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }

        /// <summary>
        /// The timer turns itself off first, so each enable gives exactly one query. DoEvents lets
        /// the wait window paint before the blocking call to Display.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (Fun_AllowQuery() == true)
            {
                this.initGrid();
                DBUtility.Xt_Wait f = new DBUtility.Xt_Wait();
                f.Show();
                System.Windows.Forms.Application.DoEvents();
                this.Display();
                System.Windows.Forms.Application.DoEvents();
                f.Close();
                f.Dispose();
            }
        }

        private void Pay_MonthSubsidyEntryBillReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter (key value 13) runs the query again with the dialog's current values, without
            // opening the dialog.
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);

        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }


        private void dy_Click(object sender, EventArgs e)
        {
            this.Sub_SetReport();
            this.Report.Print(true);
        }

        private void view_Click(object sender, EventArgs e)
        {
           
            this.Sub_SetReport();
            //设置要预览的数据集
            Report.PrintPreview(true);
        }

        /// <summary>
        /// Loads the template from the Report folder under AppPath, named after the form, e.g.
        /// Report/&lt;Name&gt;.grf.
        /// </summary>
        private void Sub_SetReport()
        {
            Report = new GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void initHeadCaption()
        {
        }




        private Boolean Fun_AllowQuery()
        {
            return true;
        }

        /// <summary>
        /// The stored procedure gets year, period and two department ids in that order, all taken
        /// from oDlg, not from the form's own year and period boxes.
        /// </summary>
        private void Display()
        {
             
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            System.Data.DataSet dsMain = new System.Data.DataSet();
            String stPar = "";
            // Each part is added with a leading comma, and single quotes are doubled in the quoted
            // text. For period "3" and departments A and B this gives ",'X',3,'A','B'".
            stPar = stPar + "," + "'" + oDlg.cmbYear.Text.Replace("'", "''") + "'";
            stPar = stPar + "," + Pub_Class.ClsPub.isInt(oDlg.cmbPeriod.Text.Trim());
            stPar = stPar + "," + "'" + oDlg.txtHDeptID.Text.Replace("'", "''") + "'";
            stPar = stPar + "," + "'" + oDlg.txtHEDeptID.Text.Replace("'", "''") + "'";

            // This always holds once four parts are appended; Substring(1) drops the leading
            // comma.
            if (stPar.Trim().Length > 0)
            {
                stPar = stPar.Substring(1, stPar.Length - 1);
            }
            dsMain = oCN.RunProcReturn("exec h_p_Pay_MonthSubsidyEntryBillReport " + stPar, "Gy_Czygl", ref Pub_Class.ClsPub.sExeReturnInfo);
           

            // The error text is cleared after it is shown, so a later failure does not show stale
            // text.
            if (dsMain == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                Pub_Class.ClsPub.sExeReturnInfo = "";
                return;
            }
            int currentrow = 0;
            // The selected row index is saved before rebinding, because binding a new source moves
            // the current row.
            if (this.grdMain.CurrentRow != null)
            {
                currentrow = Pub_Class.ClsPub.isInt(this.grdMain.CurrentRow.Index);
            }
            this.grdMain.DataSource = dsMain.Tables[0].DefaultView;//建议用视图

            //在DISPLAY后,取合计的列.
            string totalcol = "";
            // The columns to total come back from the dataset as one comma-separated string.
            totalcol = DBUtility.Gy_BaseFun.GetTotalCols(dsMain);
            string[] TotalCols = totalcol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(TotalCols);



            // The saved layout is applied, totals are computed, and then the view is bound again.
            DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, "是", 0);
            DBUtility.Xt_BaseBillFun.GetGrid(this.grdMain, this.Name);
            Total();
            this.grdMain.DataSource = dsMain.Tables[0].DefaultView;//建议用视图
            // The scroll position is restored only while the grid has more rows than the saved
            // index, and the selection only if that row still exists.
            if (this.grdMain.Rows.Count > this._ScrollValue)
            {
                this.grdMain.FirstDisplayedScrollingRowIndex = this._ScrollValue;
                if (currentrow < this.grdMain.Rows.Count)
                {
                    this.grdMain.Rows[currentrow].Selected = true;
                }
            }

        }

        private void ReportBeforePostRecord()
        {
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        private void yc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// A one-shot timer that opens the filter dialog once; it runs a query only when the dialog
        /// returns IsOk 1.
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

        /// <summary>
        /// Skipped when the grid has no rows or no columns.
        /// </summary>
        private void Total()
        {
            if ((grdMain.Rows.Count > 0) && (grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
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
            DBUtility.Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }

        /// <summary>
        /// Recalculates subsidies for the year and period chosen on the form itself. It runs only
        /// after the user confirms, the accounting period row exists and its HXFEndFlag reads 0.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            System.Data.DataSet dsMain = new System.Data.DataSet();
            System.Data.DataSet dsPar = new System.Data.DataSet();
            int j = Pub_Class.ClsPub.isInt(cmbYear.Text);
            int k = Pub_Class.ClsPub.isInt(cmbPeriod.Text);
            if (MessageBox.Show("是否计算" + j + "年" + k + "月补贴？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                
                //会计期间是否已结账
                dsPar = oCN.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + j + " and HPeriod=" + k + "", "Xt_AccountPeriod");
                // Only a month whose HXFEndFlag reads as 0 may be recalculated. A year and month
                // with no Xt_AccountPeriod row is reported and stops here.
                if (dsPar.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("没有找到" + j + "年" + k + "月的会计期间！");
                    return;
                }
                if (Pub_Class.ClsPub.isInt(dsPar.Tables[0].Rows[0][0]) == 0)
                {
                    // Existing subsidy rows for that month are deleted before the per-employee
                    // procedure fills them again.
                    oCN.RunProc("delete Pay_MonthSubsidyEntryBill where hyear=" + j + " and hperiod=" + k + " and HExpenseType='补助'");//先清空　

                    // Employees with no dimission date count as leaving in 2100; for period 3 the
                    // cutoff is the first day of month 3 of year j, so anyone who left before it
                    // is left out.
                    dsMain = oCN.RunProcReturn("select  * from Gy_Employee Where isnull(HDimissionDate,convert(datetime,'2100-1-1'))>=convert(datetime,'" + j + "-" + k + "-1')", "Gy_Employee");
                    if (dsMain.Tables[0].Rows.Count > 0)
                    {
                        // When no employee matches, the month stays emptied, with no message and
                        // no refresh.
                        p1.Maximum = dsMain.Tables[0].Rows.Count;
                        p1.Value = 1;

                        long empId = 0;
                        for (int i = 0; i < dsMain.Tables[0].Rows.Count; i++)
                        {
                            // Column 0 of each employee row is taken as the id passed to the
                            // procedure.
                            empId = Pub_Class.ClsPub.isLong(dsMain.Tables[0].Rows[i][0]);
                            oCN.RunProc("h_p_Pay_MonthSubsidyEntryBill " + j + "," + k + "," + empId + "");


                            System.Windows.Forms.Application.DoEvents();//增加显示过程　
                            // The bar starts at 1 and is capped at Maximum. With 3 employees it
                            // goes 1 to 2 to 3, then stays at 3 on the last pass.
                            if (p1.Value == p1.Maximum)
                            {
                                p1.Value = p1.Value;
                            }
                            else
                            {
                                p1.Value = p1.Value + 1;
                            }
                            System.Windows.Forms.Application.DoEvents();//增加显示过程　
                        }

                        MessageBox.Show("月度补贴计算完毕！");
                        this.Display();
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能计算月度补贴！");
                }
            }
        }

        /// <summary>
        /// Reads year, month and employee code from the current row and opens the detail form
        /// modally. It stops if no row is current or the code is empty.
        /// </summary>
        private void mx_Click(object sender, EventArgs e)
        {

            int iyear = 0;
            int iperiod = 0;
            string sempnumber = "";
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            iyear = Pub_Class.ClsPub.isInt(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            iperiod = Pub_Class.ClsPub.isInt(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            sempnumber = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (sempnumber == "")
            {
                return;
            }
            Pay_MonthSubsidyEntryBillReportMX f = new Pay_MonthSubsidyEntryBillReportMX();
            f.HYear = iyear;
            f.HPeriod = iperiod;
            f.HEmpNumber = sempnumber;
            f.ShowDialog();

        }

        /// <summary>
        /// Opens the add form without blocking, with the same year and period setup as the load
        /// handler; this grid is not refreshed afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Confirmation comes before the row check. A current row whose hitemid reads as 0 deletes
        /// nothing; otherwise the row is deleted by hitemid and the grid is requeried.
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否删除本条记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                long id = 0;
                if (this.grdMain.CurrentRow == null)
                {
                    return;
                }
                id = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hitemid")].Value);
                if (id== 0)
                {
                    return;
                }

                SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
                oCN.RunProc("delete Pay_MonthSubsidyEntryBill where hitemid=" + id + "");
                MessageBox.Show("删除成功！", "提示");
                this.Display();
            }


        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            //If the Scroll event is for the vertical scroll bar, save its position.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                this._ScrollValue = e.NewValue;

        }

        /// <summary>
        /// Queries again with the dialog's current values, without the wait window.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            this.Display();
        }
    }
}
