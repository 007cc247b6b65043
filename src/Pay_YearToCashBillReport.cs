/*
 * Shows a year-end cash-out statistics grid and runs the batch jobs behind it. On load a one-shot
 * timer opens the filter dialog oDlg; accepting it arms timer1, whose tick calls Display, which
 * runs a stored procedure with the dialog's year and department range, binds the result to grdMain
 * and feeds grdSum through oSumGrid. The year picked in the form's own cmbYear drives the action
 * buttons: button1 rebuilds unwritten year-end cash-out bills from card balances read on a second
 * connection, and button2 pushes those bills to the card side and marks them written. Both rerun
 * Display afterwards, so the grid reflects the dialog filters, not cmbYear.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PayM
{
    public partial class Pay_YearToCashBillReport : Form
    {

        #region  属性定义

        /// <summary>
        /// Print engine instance; it stays null until Sub_SetReport creates a fresh one, which is
        /// why dy_Click and view_Click call Sub_SetReport before printing.
        /// </summary>
        private gregn6Lib.GridppReport Report;        //注意报表控件的名称(Report1、Report2、Report3....)

        /// <summary>
        /// Totals helper; it has no grids until the Load handler assigns grdMain and grdSum to it,
        /// and Total relies on that wiring.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();

        public string ModName = "";
        /// <summary>
        /// Window title and caption text, applied by SetFormCaption during load.
        /// </summary>
        public string ModCaption = "折现统计表";                //本窗口中文名称

        /// <summary>
        /// A single dialog instance reused for every query, so its year and department fields keep
        /// their last values; Display reads those controls directly, and IsOk equal to 1 marks an
        /// accepted dialog.
        /// </summary>
        public Pay_YearToCashBillReportDlg oDlg = new Pay_YearToCashBillReportDlg();

        #endregion

        #region  窗口初始化

        public Pay_YearToCashBillReport()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            // Resets grdMain through the shared helper keyed on the form Name, the same key used
            // by the save, default and display helpers; it runs at load and again before each
            // query.
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, Name);
        }

        //获取列的顺序
        private int Fun_GetCol(string sCol)
        {
            // Returns the grdMain column index for a header text; czh_Click and cs_Click use it to
            // read the 员工代码 cell of the current row.
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void cx_Click(object sender, EventArgs e)
        {
            // Reopens the filter dialog; only an accepted dialog arms timer1, which then runs the
            // query on its next tick.
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                this.timer1.Enabled = true;
            }
        }

        //窗口输出标题
        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            // The grid is initialised here before any data exists; timer1_Tick initialises it
            // again before each Display.
            initGrid();
            initHeadCaption();
        }

        #endregion

        #region  窗口加载事件

        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            // Replaces the design-time year list with the current year and the four years before
            // it, oldest first.
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year - 4);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 1);
            cmbYear.Items.Add(DateTime.Today.Year);

            // Index 4 is the last of the five entries, the current year: in 2025 the list is 2021
            // to 2025 and 2025 is selected.
            cmbYear.SelectedIndex = 4;

            SetFormCaption();
            // Points the totals helper at both grids; BuildTotalCols in Display and the Total
            // method work through these references.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        #endregion

        #region  窗口检索数据

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each arming of timer1 run the query exactly once.
            timer1.Enabled = false;
            // Fun_AllowQuery returns true as written, so every tick queries.
            if (Fun_AllowQuery())
            {
                initGrid();
                // The wait window gets a DoEvents pass so it paints before Display runs on the UI
                // thread; it is closed and disposed once the grid is filled.
                DBUtility.Xt_Wait p = new DBUtility.Xt_Wait();
                p.Show();
                Application.DoEvents();
                Display();
                Application.DoEvents();
                p.Close();
                p.Dispose();
            }
        }
        //窗口键盘事件
        private void Pay_YearToCashBillReport_KeyUp(object sender, KeyEventArgs e)
        {
            //查询
            if (e.KeyValue == 13)
                timer1.Enabled = true;
        }
        //默认表格
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Delegates to the shared default-layout helper keyed on the form Name, the same key
            // SaveGrid uses below.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        //表格保存
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        //打印
        private void dy_Click(object sender, EventArgs e)
        {
            // A new report object is loaded from disk on every click, so the template file is read
            // again each time.
            Sub_SetReport();
            Report.Print(true);
        }
        //报表预览
        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        private void Sub_SetReport()
        {
            Report = new gregn6Lib.GridppReport();
            // The template path is AppPath plus /Report/ plus the form Name and .grf, here
            // Report/Pay_YearToCashBillReport.grf under AppPath.
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        //输出查询条件
        private void initHeadCaption()
        {
        }


        #endregion

        #region  检索语句
        //检查函数
        private bool Fun_AllowQuery()
        {
            return true;
        }

        private void Display()
        {
            // Runs the report procedure on the main connection with the dialog's year and its two
            // department codes as quoted literals.
            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();
            DataSet ds = new DataSet();
            string sParams = "";
            // Each value is added with a leading comma; with year 2024 and departments D01 and D09
            // the string becomes ,'2024','D01','D09'.
            sParams = sParams + ",'" + Fun_SqlText(oDlg.cmbYear.Text) + "'";
            sParams = sParams + ",'" + Fun_SqlText(oDlg.txtHDeptID.Text) + "'";
            sParams = sParams + ",'" + Fun_SqlText(oDlg.txtHEDeptID.Text) + "'";
            // After three appends the length is always above zero; Substring drops the leading
            // comma, leaving '2024','D01','D09'.
            if (sParams.Trim().Length > 0)
            {
                sParams = sParams.Substring(1, sParams.Length - 1);
            }
            // sExeReturnInfo is passed by ref and shown to the user when the DataSet comes back
            // null.
            ds = ocn.RunProcReturn("exec h_p_Pay_YearToCashBillReport " + sParams, "Gy_Czygl", ref Pub_Class.ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                // The shared message is cleared after it is shown.
                Pub_Class.ClsPub.sExeReturnInfo = "";
            }
            else
            {
                // Only the first result table is shown, bound through its DefaultView.
                grdMain.DataSource = ds.Tables[0].DefaultView;
                string sTotalCols = "";
                // GetTotalCols returns a comma-separated column list for the result; the split
                // array goes to oSumGrid.BuildTotalCols before Total runs.
                sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);
                string[] sTotalColArr = sTotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(sTotalColArr);
                // Layout helpers keyed on the form Name run after binding, then Total refreshes
                // grdSum.
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
                DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);
                Total();
            }
        }


        #endregion

        #region  常用函数

        private void ReportBeforePostRecord()
        {
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        //SQL字符串转义
        private static string Fun_SqlText(string sValue)
        {
            // Doubles every single quote so a value stays inside its SQL literal: O'Neil becomes
            // O''Neil, and null becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        #endregion

        #region  窗口事件

        private void yc_Click(object sender, EventArgs e)
        {
            // Exports grdMain, using the window title as the export name.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // timer2 is enabled at design time; switching it off on its first tick makes the
            // filter dialog open once, shortly after the form is shown.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                this.timer1.Enabled = true;
            }
        }

        private void Total()//合计统计
        {

            // Skips the totals when the grid has no rows or no columns, which also covers the time
            // before any query.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                // SetGridsum is called before Total on each refresh.
                oSumGrid.SetGridsum();

                oSumGrid.Total();

            }
        }
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Totals are recomputed on every mouse-up in a cell and on every column resize.
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Custom drawing of grdMain is handed to the shared GraphicsGrid helper on every
            // paint.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The year comes from the form's own cmbYear, not from the filter dialog.
            int iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);
            // Card balances are read as at 1 January of the following year; for 2024 that is
            // 2025-01-01.
            DateTime dEndDate = Pub_Class.ClsPub.isDate(Convert.ToString(iYear+1) + "-01-01");

            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();

            DataSet ds = new DataSet();
            // ClsCNK32 is a second connection used for the card-balance procedures, while ocn
            // serves the pay tables.
            SQLHelper.ClsCNK32 ocmk3 = new SQLHelper.ClsCNK32();
            DataSet d2 = new DataSet();


            // Nothing runs on Cancel. On OK, the year's unwritten period-12 year-end bills are
            // deleted first so a rerun rebuilds them; written bills stay, and the employee query
            // leaves those employees out.
            if (MessageBox.Show("是否计算" + iYear.ToString() + "年末 折现金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //重新计算
                ocn.RunProc("delete Pay_SubsidyChangeBillMain where  HChangeReason='年底折现' and hperiod=12 and HWriteFlag=0 and hyear=" + iYear.ToString());

                // Only active employees are included. A null HDimissionDate is treated as a
                // far-future date, so those employees are kept. Anyone leaving on or before Jan 31
                // of the following year is excluded, and so is anyone whose year-end bill has
                // already been charged to the card.
                ds = ocn.RunProcReturn("select hitemid,hnumber,hname from  Gy_Employee where HStopflag =0 and isnull(HDimissionDate,'2050-01-01')>'" + Convert.ToString(iYear + 1) + "-01-31'"
                    + " and not exists (select 1 from Pay_SubsidyChangeBillMain w where w.HChangeReason='年底折现' and w.hperiod=12 and w.HWriteFlag=1 and w.hyear=@HYear and w.HEmpCode=Gy_Employee.hnumber)",
                    "h_v_K3_Employee", new System.Data.SqlClient.SqlParameter("@HYear", iYear));

                // With no qualifying employees nothing more happens and no message is shown.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Maximum is the employee count and the bar starts at 1 rather than 0.
                    p1.Maximum = ds.Tables[0].Rows.Count;
                    p1.Value = 1;
                    DAL.ClsPay_SubsidyChangeBill oBill;
                    double iMoneyChange = 0;

                    long lEmpItemIDNow = 0;
                    string sEmpCodeNow = "";
                    string sEmpNameNow = "";
                    double fff = 0;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        lEmpItemIDNow = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["hitemid"]);
                        sEmpCodeNow = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i]["hnumber"]);
                        sEmpNameNow = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i]["hname"]);

                        // The balance is read per employee on the card connection, with code and
                        // name escaped and dEndDate in its default string form.
                        d2 = ocmk3.RunProcReturn("h_p_Pay_GetCardLeftMoney_End_ForCash '" + Fun_SqlText(sEmpCodeNow) + "', '" + Fun_SqlText(sEmpNameNow) + "','" + dEndDate.ToString() + "'", "h_p_Pay_GetCardLeftMoney");

                        // Employees with no balance row get no bill.
                        if (d2.Tables[0].Rows.Count > 0)
                        {
                            fff = Pub_Class.ClsPub.isDoule(d2.Tables[0].Rows[0]["save_money"]);

                           
                         
                            // Only the part of save_money above 100000 is cashed out.
                            if (fff > 100000)//有折现
                            {
                                          
                                // Dividing by 100 is the inverse of the ×100 that button2 applies
                                // when charging the card: a balance of 125000 gives (125000 −
                                // 100000) / 100 = 250.
                                iMoneyChange=(fff-100000.0)/100.0;


                                // A new bill number is drawn for each bill, with any error text
                                // written to sExeReturnInfo.
                                string sBillCode = Pub_Class.ClsPub.CreateBillCode(
                                    "2234", ref Pub_Class.ClsPub.sExeReturnInfo, true);
                                oBill = new DAL.ClsPay_SubsidyChangeBill();
                                oBill.omodel.HYear = iYear;
                                // The delete and the NOT EXISTS filter above match on period 12
                                // and this reason; button2 matches on the reason and the year with
                                // HWriteFlag 0.
                                oBill.omodel.HPeriod = 12;
                                oBill.omodel.HBillNo = sBillCode;
                                oBill.omodel.HDate = DateTime.Today;
                                oBill.omodel.HChangeReason = "年底折现";
                                oBill.omodel.HAddFlag = "增加";
                                // Bills start unwritten; button2 sets HWriteFlag to 1 after
                                // charging the card.
                                oBill.omodel.HWriteFlag = false;
                                oBill.omodel.HMoney = iMoneyChange;
                                oBill.omodel.HDiscount = 70;
                                // HCash is 70 percent of HMoney, in line with HDiscount 70: 250
                                // becomes 175.
                                oBill.omodel.HCash = iMoneyChange * 0.70;
                                oBill.omodel.HEmpCode = sEmpCodeNow;
                                oBill.omodel.HEmpName = sEmpNameNow;

                                oBill.omodel.HSourceBillType = "";
                                oBill.omodel.HSourceEntryID = 0;
                                oBill.omodel.HSourceInterID = 0;
                                oBill.omodel.HSourceBillNo = "";

                                // A failed save shows a message, and the loop carries on with the
                                // next employee.
                                if (oBill.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                                {
                               
                                }
                                else
                                {
                                    MessageBox.Show("生成补助调整单失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                                }
                            }
                            else
                            {

                            }
                        }
                        // DoEvents before and after the bar update lets the form repaint during
                        // the loop.
                        Application.DoEvents();
                        // The guard keeps Value within Maximum: with 5 employees the bar reads 2,
                        // 3, 4, 5 after the first four rows and stays at 5 after the last.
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

                    MessageBox.Show("年度折现完毕！");
                    // Display refreshes the grid with the filter dialog's values.
                    Display();
                }



            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // As in button1, the year comes from the form's cmbYear.
            int iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);

            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();

            DataSet ds = new DataSet();
            SQLHelper.ClsCNK32 ocmk3 = new SQLHelper.ClsCNK32();
            DataSet d2 = new DataSet();
            if (MessageBox.Show("是否扣费" + iYear.ToString() + "年 金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //扣费
                d2 = ocn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear.ToString(),
                "Xt_AccountPeriod");

                // Card deductions are only allowed while Xt_AccountPeriod holds a row for the
                // year and its HXFEndFlag is 0.
                if (d2.Tables[0].Rows.Count > 0 && Pub_Class.ClsPub.isInt(d2.Tables[0].Rows[0][0]) == 0)
                {
                    // Only the year's unwritten year-end cash-out bills are picked up.
                    ds = ocn.RunProcReturn("select HInterID,HEmpCode,HMoney from Pay_SubsidyChangeBillMain where hyear=" + iYear.ToString() + "  and hwriteflag=0 and HChangeReason='年底折现'", "Pay_SubsidyChangeBillMain");
                    // With no unwritten bills for the year nothing happens and no message appears.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The progress bar works as in button1: it starts at 1 and stops at
                        // Maximum.
                        p1.Maximum = ds.Tables[0].Rows.Count;
                        p1.Value = 1;

                        long lItemidnow = 0;
                        string sEmpCodeNow = "";
                        double dMoneyNow = 0;


                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            lItemidnow = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HInterID"]);
                            sEmpCodeNow = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i]["HEmpCode"]);
                            dMoneyNow = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HMoney"]);

                            // The card procedure takes HMoney scaled by 100, so a 250 bill sends
                            // 25000, the same units save_money has in button1.
                            ocmk3.RunProc("h_p_Pay_YearToCashBill '" + Fun_SqlText(sEmpCodeNow) + "'," + (dMoneyNow * 100.0).ToString());
                            // The bill is marked written after its card call, so a later button1
                            // run neither deletes it nor bills that employee again for the year.
                            ocn.RunProc("update Pay_SubsidyChangeBillMain set HWriteFlag=1 where HInterID=" + lItemidnow.ToString());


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

                        MessageBox.Show("卡扣费完毕！");
                        // The grid is refreshed with the filter dialog's values, not with cmbYear.
                        Display();
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡折现！");
                }
            }
        }

        private void mx_Click(object sender, EventArgs e)
        {

        }

        private void bt_Click(object sender, EventArgs e)
        {

        }

        private void czh_Click(object sender, EventArgs e)
        {
            
            string sEmpCode = "";
            // Needs a current row with a non-empty 员工代码 cell; otherwise the method returns without
            // a message.
            if (grdMain.CurrentRow == null) return;
            sEmpCode = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (sEmpCode == "") return;

            int iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);

            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();

            DataSet ds = new DataSet();
            SQLHelper.ClsCNK32 ocmk3 = new SQLHelper.ClsCNK32();
            DataSet d2 = new DataSet();
            if (MessageBox.Show("是否折现" + iYear.ToString() + "年 ，职员代码："+sEmpCode+" 金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //折现

                d2 = ocn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear.ToString(),
                "Xt_AccountPeriod");

                // Same open-period check as button2: a row must exist for the year, and its
                // HXFEndFlag must be 0.
                if (d2.Tables[0].Rows.Count > 0 && Pub_Class.ClsPub.isInt(d2.Tables[0].Rows[0][0]) == 0)
                {
                // Works on Pay_YearToCashBill rows for this one employee, not on the change bills
                // that button1 and button2 use.
                ds = ocn.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_YearToCashBill where hyear=" + iYear.ToString() + " and hwriteflag=0 and hempcode='"+Fun_SqlText(sEmpCode)+"'", "Pay_YearToCashBill");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    long lItemidnow = 0;
                    string sEmpCodeNow = "";
                    double dMoneyNow = 0;


                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        lItemidnow = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["hitemid"]);
                        sEmpCodeNow = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i]["HEmpCode"]);
                        dMoneyNow = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HMoney"]);

                        // HMoney is passed to the card procedure as stored, with no ×100 scaling.
                        ocmk3.RunProc("h_p_Pay_YearToCashBill '" + Fun_SqlText(sEmpCodeNow) + "'," + (dMoneyNow).ToString());
                        // Each row is flagged written after its card call, so repeating the action
                        // finds nothing and shows the no-record message.
                        ocn.RunProc("update Pay_YearToCashBill set HWriteFlag=1 where HItemid=" + lItemidnow.ToString());
                    }

                    MessageBox.Show("卡折现完毕！");
                    Display();
                }
                else
                {
                    MessageBox.Show(iYear.ToString() + "年 ，职员代码：" + sEmpCode + " 没有未折现记录？");
                }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡折现！");
                }
            }

        }

        private void cs_Click(object sender, EventArgs e)
        {
            string sEmpCode = "";
            if (grdMain.CurrentRow == null) return;
            // Needs a current row with a non-empty 员工代码 cell, as in czh_Click.
            sEmpCode = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (sEmpCode == "") return;

            int iYear = Pub_Class.ClsPub.isInt(cmbYear.Text);
            DateTime dThisBeginDate = Pub_Class.ClsPub.isDate(iYear.ToString() + "-01-01");
            // For year Y the balance is read at Y-01-01 (opening) and at one year later, Y+1-01-01.
            DateTime dThisEndDate = Pub_Class.ClsPub.isDate(iYear.ToString() + "-01-01").AddYears(1);




            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();

            DataSet ds = new DataSet();
            DataSet d1 = new DataSet();
            SQLHelper.ClsCNK32 ocmk3 = new SQLHelper.ClsCNK32();
            DataSet d2 = new DataSet();
            DataSet d3 = new DataSet();

            if (MessageBox.Show("是否重新计算" + iYear.ToString() + "年 ，职员代码：" + sEmpCode + " 折现金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // d1 first holds the period check; it is reused below for the year-end balance.
                d1 = ocn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear.ToString(),
                 "Xt_AccountPeriod");

                // Recalculation is refused once the year's HXFEndFlag is set, or when the year has
                // no row in Xt_AccountPeriod.
                if (d1.Tables[0].Rows.Count > 0 && Pub_Class.ClsPub.isInt(d1.Tables[0].Rows[0][0]) == 0)
                {

                    // Only the first row's hwriteflag decides: 0 allows recalculation, and any
                    // other value refuses it.
                    d3 = ocn.RunProcReturn("select hwriteflag from Pay_YearToCashBill where hyear=" + iYear.ToString() + "   and hempcode='" + Fun_SqlText(sEmpCode) + "'", "Pay_YearToCashBill");
                    if (d3.Tables[0].Rows.Count > 0)
                    {
                        if (Pub_Class.ClsPub.isInt(d3.Tables[0].Rows[0][0]) == 0)
                        {//重新折现

                            // All of the employee's rows for the year are deleted before the
                            // rebuild, so at most one row per returned employee row is inserted
                            // afterwards.
                            ocn.RunProc("delete Pay_YearToCashBill where hyear=" + iYear.ToString() + "   and hempcode='" + Fun_SqlText(sEmpCode) + "'");
                            // The employee row is left-joined to the year's summed monthly
                            // subsidy, so an employee with no subsidy gets 0 instead of being
                            // dropped.
                            ds = ocn.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney "
 + " from h_v_K3_Employee e "
 + " left join "
 + " (select HEmpCode,HEmpName,sum(HMoney) HMoney "
   + " from   Pay_MonthSubsidyEntryBill "
   + " Where HYear=" + iYear.ToString() + "    and hempcode='" + Fun_SqlText(sEmpCode) + "' Group by HEmpCode,HEmpName"
   + " ) b on e.hnumber=b.hempcode "
 + " where e.hnumber='" + Fun_SqlText(sEmpCode) + "'", "h_v_K3_Employee");


                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                double iMoneyNow = 0;
                                double iMoneyNowRemove = 0;
                                string sEmpCodeNow = "";
                                string sEmpNameNow = "";

                                double n = 0;
                                double h = 0;
                                double dNewMonth = 0;

                                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                                {
                                    // The subsidy is scaled by 100 into card units: 300 becomes
                                    // 30000.
                                    iMoneyNow = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["hmoney"]) * 100.0;
                                    sEmpCodeNow = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i]["hnumber"]);
                                    sEmpNameNow = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i]["hname"]);

                                    // d1 is the balance at the year-end date and d2 the balance at
                                    // the year start; only the end balance is required for an
                                    // insert.
                                    d1 = ocmk3.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlText(sEmpCodeNow) + "', '" + Fun_SqlText(sEmpNameNow) + "','" + dThisEndDate.ToString() + "'", "h_p_Pay_GetCardLeftMoney");
                                    d2 = ocmk3.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlText(sEmpCodeNow) + "', '" + Fun_SqlText(sEmpNameNow) + "','" + dThisBeginDate.ToString() + "'", "h_p_Pay_GetCardLeftMoney");

                                    if (d1.Tables[0].Rows.Count > 0)
                                    {
                                        if (d2.Tables[0].Rows.Count > 0)
                                        {
                                            // The opening balance is stored as HPreLeftMoney; it
                                            // keeps its prior value, 0 on the first row, when no
                                            // start row comes back.
                                            iMoneyNowRemove = Pub_Class.ClsPub.isDoule(d2.Tables[0].Rows[0]["save_money"]);
                                        }
                                        dNewMonth = Pub_Class.ClsPub.isDoule(d1.Tables[0].Rows[0]["save_money"]);

                                        // When end balance plus subsidy reaches 100000, the whole
                                        // subsidy is the amount and HDeuct is 0: 80000 + 30000 =
                                        // 110000 gives 30000.
                                        if (dNewMonth + iMoneyNow >= 100000)
                                        {

                                            n = iMoneyNow;
                                            // HPrice and HMoney both get n, with HQty 1;
                                            // HLeftMoney is the end balance, HSubsidy the scaled
                                            // subsidy and HPreLeftMoney the opening balance.
                                            ocn.RunProc("insert into Pay_YearToCashBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values("
                                                        + iYear.ToString() + ",0,'','" + System.DateTime.Today.ToString() + "','" + Fun_SqlText(Pub_Class.ClsPub.CurUserName) + "','" + System.DateTime.Today.ToString()
                                                        + "','','" + Fun_SqlText(sEmpCodeNow) + "','补助',1," + n.ToString() + "," + n.ToString() + "," + dNewMonth.ToString() + "," + iMoneyNow.ToString() + ",0," + iMoneyNowRemove.ToString() + ")");
                                        }
                                        else
                                        {
                                            // Otherwise h is the shortfall to 100000 and the
                                            // amount becomes 100000 minus the end balance: 60000 +
                                            // 30000 leaves h = 10000 and n = 40000.
                                            h = 100000 - dNewMonth - iMoneyNow;
                                            n = iMoneyNow + h;
                                            ocn.RunProc("insert into Pay_YearToCashBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values("
                                                        + iYear.ToString() + ",0,'','" + System.DateTime.Today.ToString() + "','" + Fun_SqlText(Pub_Class.ClsPub.CurUserName) + "','" + System.DateTime.Today.ToString()
                                                        + "','','" + Fun_SqlText(sEmpCodeNow) + "','补助',1," + n.ToString() + "," + n.ToString() + "," + dNewMonth.ToString() + "," + iMoneyNow.ToString() + "," + h.ToString() + "," + iMoneyNowRemove.ToString() + ")");
                                        }
                                    }
                                }

                                // The grid is refreshed with the filter dialog's values after the
                                // rebuild.
                                MessageBox.Show("计算完毕！");
                                Display();
                            }
                        }
                        else
                        {
                            MessageBox.Show("本条记录已折现，不能重新计算！");
                        }
                    }
                    else
                    {
                        MessageBox.Show(iYear.ToString() + "年 ，职员代码：" + sEmpCode + " 没有记录！", "提示");
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能重新计算！");
                }
            }

        }



        #endregion

        private void Tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }


        private void zh_Click(object sender, EventArgs e)
        {
           

        }

    }
}
