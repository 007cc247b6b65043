/*
 * Lists, calculates and writes one period's card recharge records, and posts them to employees'
 * cards. The query dialog oDlg opens once on start through timer2 and again from the query button;
 * a confirmed dialog enables timer1, whose tick runs Display, which binds the stored procedure's
 * result to grdMain and has oSumGrid total it into grdSum. Calculation (button1 for everyone, cs
 * for one employee) takes the year and month from cmbYear/cmbPeriod, combines each employee's
 * summed subsidy with card balances fetched through ClsCNK32, and inserts Pay_MonthWriteBill rows
 * whose HWriteFlag is unset. Card recharge (button2, or czh for one employee) sends unwritten
 * amounts to a card procedure and sets HWriteFlag to 1, while the hidden button3 sends written
 * amounts to a second procedure and sets the flag back to 0. Each of these five actions first
 * requires the period's HXFEndFlag to be 0, and HWriteFlag is the state they share: rows with a
 * set flag are kept out of recalculation.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using SQLHelper;
using DBUtility;
using Pub_Class;

namespace PayM
{
    public partial class Pay_MonthWriteBillReport : System.Windows.Forms.Form
    {
        public string ModName = "";
        /// <summary>
        /// Becomes both the window text and lblCaption's text in SetFormCaption, and the export
        /// title in yc_Click.
        /// </summary>
        public string ModCaption = "充值统计表";

        /// <summary>
        /// Grid++ report object, null until the first print or preview; Sub_SetReport replaces it
        /// with a fresh instance on every call.
        /// </summary>
        gregn6Lib.GridppReport Report;
        /// <summary>
        /// Totals helper for the sum row; it is given grdMain and grdSum in the Load handler, gets
        /// its column list in Display, and is recalculated by Total.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Query dialog shared by timer2_Tick and cx_Click; its year, period and department fields
        /// are read by Display, and its IsOk value decides whether a query runs.
        /// </summary>
        public Pay_MonthSubsidyEntryBillReportDlg oDlg = new Pay_MonthSubsidyEntryBillReportDlg();

        /// <summary>
        /// timer2 is enabled in the designer, so shortly after the form is shown its first tick
        /// opens the query dialog without any user action.
        /// </summary>
        public Pay_MonthWriteBillReport()
        {
            InitializeComponent();
        }
        //初始化表格
        private void initGrid()
        {
            // Resets grdMain through the shared helper, keyed by this form's Name; it runs once
            // while the caption is set up and again before each query.
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }

        private int Fun_GetCol(string sCol)
        {
            // Returns the grdMain column index for the name sCol; the row-based handlers use it
            // with "年", "月" and "员工代码" to read the selected row.
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string, so the literal becomes ''.
        /// </summary>
        private static string Fun_SqlStr(string sValue)
        {
            if (sValue == null) return "";
            return sValue.Replace("'", "''");
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // IsOk equal to 1 marks a confirmed dialog; the query itself then runs on timer1's
            // next tick rather than inside this handler.
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }

        }

        //设置窗口标题栏及列名
        private void SetFormCaption()
        {
            // The module caption drives the title bar and the panel label, then the grid is reset
            // with the same form Name key used for saving layouts.
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
        }

        private void initHeadCaption()
        {
        }

        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            // Offers the current year and the four before it; index 4 is the current year. Setting
            // Text on the drop-down-list period box selects the matching item among "1" to "12",
            // i.e. the current month.
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year - 4);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 1);
            cmbYear.Items.Add(DateTime.Today.Year);
            cmbYear.SelectedIndex = 4;
            cmbPeriod.Text = DateTime.Today.Month.ToString();
            SetFormCaption();
            // These links must exist before Total runs, since oSumGrid works on these two grids.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        //按查询条件取数据,显示到显示表格中
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes timer1 a one-shot trigger; left enabled, it would rerun the
            // whole query on every interval.
            timer1.Enabled = false;
            // Fun_AllowQuery returns true unconditionally, so this branch is taken on every tick.
            if (Fun_AllowQuery())
            {
                initGrid();

                // The DoEvents calls let the wait window paint before Display blocks the UI
                // thread, and let it vanish cleanly afterwards.
                Xt_Wait wait = new Xt_Wait();
                wait.Show();
                System.Windows.Forms.Application.DoEvents();
                Display();
                System.Windows.Forms.Application.DoEvents();
                wait.Close();
                wait.Dispose();
                
            }
        }

        private void Pay_MonthWriteBillReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; KeyPreview is on, so Enter pressed in any child control
            // reruns the query with the dialog's current conditions.
            if (e.KeyValue == 13)
                timer1.Enabled = true;
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column layout for the layout key this form's Name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths under the form Name, the key that Display's
            // DisplayGrid/GetGrid calls also use.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // The template is reloaded before each print, so edits to the .grf file take effect
            // without reopening the form.
            Sub_SetReport();
            Report.Print(true);
        }

        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        private void Sub_SetReport()
        {
            Report = new gregn6Lib.GridppReport();
            // Template path is the application folder plus "/Report/" plus this form's Name with a
            // .grf extension.
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            // Both attached handlers have empty bodies, so these events supply no records to the
            // report.
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private bool Fun_AllowQuery()
        {
            return true;
        }

        //显示查询内容
        private void Display()
        {
            // Builds the procedure's argument list as ",a,b,c,d" and then strips the leading
            // comma; order is year text, period number, first department and second department.
            ClsCN oCn = new ClsCN();
            DataSet oData = new DataSet();

            string sSql = "";
            // Example: year "X", period " 3 ", departments "D1" and "D2" give "'X',3,'D1','D2'"
            // once the first character is removed. The period passes through ClsPub.isInt, so it
            // is written without quotes.
            sSql = sSql + "," + "'" + Fun_SqlStr(oDlg.cmbYear.Text) + "'";
            sSql = sSql + "," + ClsPub.isInt(oDlg.cmbPeriod.Text.Trim()).ToString();
            sSql = sSql + "," + "'" + Fun_SqlStr(oDlg.txtHDeptID.Text) + "'";
            sSql = sSql + "," + "'" + Fun_SqlStr(oDlg.txtHEDeptID.Text) + "'";
        
            // The string always starts with a comma at this point, so the Substring always runs
            // and only drops that comma.
            if (sSql.Trim().Length > 0)
            {
                sSql = sSql.Substring(1, sSql.Length - 1);
            }
            // Any error text from the call is returned through ClsPub.sExeReturnInfo, which the
            // null branch shows.
            oData = oCn.RunProcReturn("exec h_p_Pay_MonthWriteBillReport " + sSql, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            if (oData == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                // Clearing the shared error text keeps it from being appended to a later message.
                ClsPub.sExeReturnInfo = "";
            }
            else
            {
                // Binding the first table's DefaultView makes the grid's columns follow the
                // procedure's result columns.
                grdMain.DataSource = oData.Tables[0].DefaultView;
                string sTotalCols = "";
                // The comma-separated list of columns to total, taken from the result, decides
                // which grdSum cells oSumGrid fills.
                sTotalCols = Gy_BaseFun.GetTotalCols(oData);
                string[] arrCols = sTotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(arrCols);
                // Applies the display settings and then the saved layout for this form's Name
                // before the totals are computed.
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
                Xt_BaseBillFun.GetGrid(grdMain, this.Name);
                Total();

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
            // Exports the grid's contents using the window text as the title.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // One-shot like timer1: disabled at once, so the dialog appears only on the first tick
            // after the form opens.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }

        //合计
        private void Total()
        {
            // With no rows or columns there is nothing to total, so the sum grid is left as it is.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }


        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recomputing after clicks and width changes keeps grdSum's cells lined up with
            // grdMain's columns.
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Custom drawing on every paint of the grid through the shared helper.
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Year and month come from the panel combos, not from the query dialog. StartDate is
            // the first day of that month and EndDate the first day of the next; for month 12 of
            // year Y, AddMonths(1) gives January 1 of Y+1.
            int iYear = ClsPub.isInt(cmbYear.Text);
            int iPeriod = ClsPub.isInt(cmbPeriod.Text);
            DateTime StartDate = ClsPub.isDate(iYear.ToString() + "-" + iPeriod.ToString() + "-" + "01");
            DateTime EndDate = ClsPub.isDate(iYear.ToString() + "-" + iPeriod.ToString() + "-" + "01").AddMonths(1);

            // ClsCN runs against the bill tables, while ClsCNK32 runs the card balance and card
            // write procedures.
            ClsCN oCn = new ClsCN();
            DataSet oData = new DataSet();
            DataSet oData2 = new DataSet();
            ClsCNK32 oCnK32 = new ClsCNK32();
            DataSet XfHistory = new DataSet();
            DataSet LeftMoney = new DataSet();


            // Nothing is computed unless the user confirms with OK.
            if (MessageBox.Show("是否计算" + iYear.ToString() + "年" + iPeriod.ToString()+ "月充值金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                
                oData2 = oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear="+iYear.ToString()+" and HPeriod="+iPeriod.ToString(), "Xt_AccountPeriod");
                // Calculation goes ahead only when Xt_AccountPeriod holds the period and its
                // HXFEndFlag is 0; any other value means the month's consumption is closed.
                if (oData2.Tables[0].Rows.Count > 0 && ClsPub.isInt(oData2.Tables[0].Rows[0][0]) == 0)
                {
                    // The period is rebuilt from nothing, except rows already written to the
                    // cards: those stay, and their employees are left out of the new rows.
                    oCn.RunProc("delete Pay_MonthWriteBill where hyear=" + iYear.ToString() + " and hperiod=" + iPeriod.ToString() + " and isnull(hwriteflag,0)=0");
                    //生成月度充值记录
                    oData = oCn.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney  from h_v_K3_Employee e  left join  (select HEmpCode,HEmpName,sum(HMoney) HMoney  from   Pay_MonthSubsidyEntryBill Where HYear=" + iYear.ToString() + " and HPeriod=" + iPeriod.ToString() + " Group by HEmpCode,HEmpName) b on e.hnumber=b.hempcode  "
                        + " where not exists (select 1 from Pay_MonthWriteBill w where w.hyear=@HYear and w.hperiod=@HPeriod and isnull(w.hwriteflag,0)<>0 and w.hempcode=e.hnumber)",
                        "h_v_K3_Employee", new System.Data.SqlClient.SqlParameter("@HYear", iYear), new System.Data.SqlClient.SqlParameter("@HPeriod", iPeriod));
                    // If the employee query returns no rows, nothing is inserted and no completion
                    // message appears.
                    if (oData.Tables[0].Rows.Count > 0)
                    {
                        // The bar starts at 1 and is stepped once per row, so the clamp below
                        // keeps it from passing Maximum.
                        p1.Maximum = oData.Tables[0].Rows.Count;
                        p1.Value = 1;
                        double m_Sub = 0;
                        double m_Used = 0;
                        long HItemId = 0;
                        string sEmpCode = "";
                        string sEmpName = "";
                        double m_Save = 0;
                        double m_alluse = 0;
                        double m_preleft = 0;
                        for (int i = 0; i < oData.Tables[0].Rows.Count; i++)
                        {
                            HItemId = ClsPub.isLong(oData.Tables[0].Rows[i]["hitemid"]);
                            // Subsidy is multiplied by 100 and every later amount uses that scale;
                            // e.g. a summed hmoney of 250.5 gives m_Sub 25050.
                            m_Sub = ClsPub.isDoule(oData.Tables[0].Rows[i]["hmoney"]) * 100;
                            sEmpCode = ClsPub.isStrNull(oData.Tables[0].Rows[i]["hnumber"]);
                            sEmpName = ClsPub.isStrNull(oData.Tables[0].Rows[i]["hname"]);

                            // Card balance as of EndDate, from the _End variant of the balance
                            // procedure; it becomes m_Save and HLeftMoney.
                            XfHistory = oCnK32.RunProcReturn("h_p_Pay_GetCardLeftMoney_End '"+Fun_SqlStr(sEmpCode)+"', '"+Fun_SqlStr(sEmpName)+"','"+EndDate.ToString()+"'", "h_p_Pay_GetCardLeftMoney");
                            // Card balance as of StartDate, stored as HPreLeftMoney.
                            LeftMoney = oCnK32.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlStr(sEmpCode) + "', '" + Fun_SqlStr(sEmpName) + "','" + StartDate.ToString() + "'", "h_p_Pay_GetCardLeftMoney");
                            // Reset for each employee so a previous employee's StartDate balance
                            // is not carried over when this one's LeftMoney is empty.
                            m_preleft = 0;
                            // An employee with no EndDate balance row gets no bill row at all for
                            // this period.
                            if (XfHistory.Tables[0].Rows.Count > 0) 
                            {
                                if (LeftMoney.Tables[0].Rows.Count > 0)
                                {
                                    m_preleft = ClsPub.isDoule(LeftMoney.Tables[0].Rows[0]["save_money"]);

                                }
                                m_Save = ClsPub.isDoule(XfHistory.Tables[0].Rows[0]["save_money"]);
                                // 100000 is the limit the card is topped up to, on the same scale
                                // as m_Sub and m_Save.
                                if (m_Save + m_Sub >= 100000)
                                {
                                    // Balance plus subsidy already reaches 100000, so only the
                                    // subsidy is charged: HPrice and HMoney equal m_Sub, and
                                    // HDeuct is 0.
                                    m_Used = m_Sub;
                                    oCn.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + iYear.ToString() + "," + iPeriod.ToString() + ",'','" + DateTime.Today.ToString() + "','" + Fun_SqlStr(ClsPub.CurUserName) + "','" + DateTime.Today.ToString() + "','','" + Fun_SqlStr(sEmpCode) + "','补助',1," + m_Used.ToString() + ","+m_Used.ToString()+","+m_Save.ToString()+"," + m_Sub.ToString() + ",0," + m_preleft.ToString() + ")");
                                }
                                else
                                {
                                    // The gap up to 100000 is added to the subsidy. Example:
                                    // m_Save 30000 and m_Sub 20000 give m_alluse 50000 and m_Used
                                    // 70000, which brings the card to 100000; m_Used always equals
                                    // 100000 minus m_Save here.
                                    m_alluse = 100000 - m_Save - m_Sub;
                                    m_Used = m_Sub + m_alluse;
                                    long aa = ClsPub.CreateBillID("2233", ref ClsPub.sExeReturnInfo);
                                    string code = ClsPub.CreateBillCode("2233", ref ClsPub.sExeReturnInfo,true);
                                    
                                    // Same row as in the other branch, except that HDeuct holds
                                    // the top-up part m_alluse.
                                    oCn.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + iYear.ToString() + "," + iPeriod.ToString() + ",'','" + DateTime.Today.ToString() + "','" + Fun_SqlStr(ClsPub.CurUserName) + "','" + DateTime.Today.ToString() + "','','" + Fun_SqlStr(sEmpCode) + "','补助',1," + m_Used.ToString() + "," + m_Used.ToString() + "," + m_Save.ToString() + "," + m_Sub.ToString() + "," + m_alluse.ToString() + "," + m_preleft.ToString() + ")");
                                }
                            }
                     
                            Application.DoEvents();
                            // Setting a ProgressBar above Maximum throws, so at the top the value
                            // is left where it is.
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
                        MessageBox.Show("月度充值完毕！");
                        // The refresh uses the query dialog's year, period and departments, not
                        // cmbYear/cmbPeriod, so it can show a different period from the one just
                        // calculated.
                        Display();
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能月度充值！");
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            int iYear = ClsPub.isInt(cmbYear.Text);
            int iPeriod = ClsPub.isInt(cmbPeriod.Text);

            ClsCN oCn = new ClsCN();
            DataSet oData = new DataSet();
            DataSet oData2 = new DataSet();
            ClsCNK32 oCnK32 = new ClsCNK32();
            DataSet ds = new DataSet();


            // The card is written only after OK.
            if (MessageBox.Show("是否充值" + iYear.ToString() + "年" + iPeriod.ToString()+ "月金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {

                oData2 = oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear.ToString() + " and HPeriod=" + iPeriod.ToString(), "Xt_AccountPeriod");
                // Reads the first returned row directly, so the period must have an
                // Xt_AccountPeriod row; a flag of 0 allows writing.
                if (ClsPub.isInt(oData2.Tables[0].Rows[0][0]) == 0)
                {
                    // Selects rows whose HWriteFlag equals 0; in SQL a row whose flag is NULL does
                    // not match this condition.
                    oData = oCn.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + iYear.ToString() + " and hperiod=" + iPeriod.ToString() + " and hwriteflag=0", "Pay_MonthWriteBill");
                    if (oData.Tables[0].Rows.Count > 0)
                    {
                        p1.Maximum = oData.Tables[0].Rows.Count;
                        p1.Value = 1;
                        long HItemId = 0;
                        string sEmpCode = "";
                        double m_Used = 0;
                        for (int i = 0; i < oData.Tables[0].Rows.Count; i++)
                        {
                            HItemId = ClsPub.isLong(oData.Tables[0].Rows[i]["hitemid"]);
                            sEmpCode = ClsPub.isStrNull(oData.Tables[0].Rows[i]["HEmpCode"]);
                            m_Used = ClsPub.isDoule(oData.Tables[0].Rows[i]["HMoney"]);
                            // Only positive amounts go to the card procedure; a row with amount 0
                            // or less is still marked as written below.
                            if (m_Used > 0)
                            {
                                oCnK32.RunProc("h_p_Pay_MonthWriteBill '" + Fun_SqlStr(sEmpCode) + "'," + m_Used.ToString());
                            }

                            // Once HWriteFlag is 1, button1's delete and employee query leave this
                            // row and its employee alone, and cs refuses to recalculate it.
                            oCn.RunProc("update Pay_MonthWriteBill set HWriteFlag=1 where HItemid=" + HItemId.ToString());

                            Application.DoEvents();
                            // Same clamp as in button1 so the bar never exceeds Maximum.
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
                        MessageBox.Show("卡充值完毕！");
                        // Refreshes with the dialog's conditions so the written flags show up.
                        Display();
                       
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡充值！");
                }
            }
            
        }

        private void mx_Click(object sender, EventArgs e)
        {
            int HYear = 0;
            int HPeriod = 0;
            string HEmpCode = "";
            if (grdMain.CurrentRow == null) return;
            
            HYear = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            HPeriod = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            HEmpCode = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            // A blank employee code in the selected row opens no dialog.
            if (HEmpCode == "") return;
            // The detail dialog gets year and month from the selected row, not from the combos.
            Pay_MonthWriteBillReportMX oDlg = new Pay_MonthWriteBillReportMX();
            oDlg.HYear = HYear;
            oDlg.HPeriod = HPeriod;
            oDlg.HEmpNumber = HEmpCode;
            oDlg.ShowDialog();

        }

        private void bt_Click(object sender, EventArgs e)
        {
            int HYear = 0;
            int HPeriod = 0;
            string HEmpCode = "";
            if (grdMain.CurrentRow == null) return;

            HYear = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            HPeriod = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            HEmpCode = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (HEmpCode == "") return;
            Pay_MonthSubsidyEntryBillReportMX oDlg = new Pay_MonthSubsidyEntryBillReportMX();
            oDlg.HYear = HYear;
            oDlg.HPeriod = HPeriod;
            oDlg.HEmpNumber = HEmpCode;
            oDlg.ShowDialog();
        }

        private void czh_Click(object sender, EventArgs e)
        {
            string HEmpCode = "";
            if (grdMain.CurrentRow == null) return;

            // The employee comes from the selected row, while the year and month come from
            // cmbYear/cmbPeriod.
            HEmpCode = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (HEmpCode == "") return;
            int iYear = ClsPub.isInt(cmbYear.Text);
            int iPeriod = ClsPub.isInt(cmbPeriod.Text);

            ClsCN oCn = new ClsCN();
            DataSet oData = new DataSet();
            DataSet oData2 = new DataSet();
            ClsCNK32 oCnK32 = new ClsCNK32();
            DataSet ds = new DataSet();


            if (MessageBox.Show("是否充值" + iYear.ToString() + "年" + iPeriod.ToString() + "月，职员代码："+HEmpCode+" 金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {

                oData2 = oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear.ToString() + " and HPeriod=" + iPeriod.ToString(), "Xt_AccountPeriod");
                if (ClsPub.isInt(oData2.Tables[0].Rows[0][0]) == 0)
                {
                    // Only this employee's unwritten rows for the combo period are picked.
                    oData = oCn.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + iYear.ToString() + " and hperiod=" + iPeriod.ToString() + " and hwriteflag=0 and hempcode='"+Fun_SqlStr(HEmpCode)+"'", "Pay_MonthWriteBill");
                    if (oData.Tables[0].Rows.Count > 0)
                    {
                        long HItemId = 0;
                        string sEmpCode = "";
                        double m_Used = 0;
                        for (int i = 0; i < oData.Tables[0].Rows.Count; i++)
                        {
                            HItemId = ClsPub.isLong(oData.Tables[0].Rows[i]["hitemid"]);
                            sEmpCode = ClsPub.isStrNull(oData.Tables[0].Rows[i]["HEmpCode"]);
                            m_Used = ClsPub.isDoule(oData.Tables[0].Rows[i]["HMoney"]);
                            // Unlike button2, every amount is sent to the card procedure,
                            // including zero.
                            oCnK32.RunProc("h_p_Pay_MonthWriteBill '" + Fun_SqlStr(sEmpCode) + "'," + m_Used.ToString());
                            
                            // Each row is flagged right after its own card call, so a failure
                            // partway leaves the earlier rows marked as written.
                            oCn.RunProc("update Pay_MonthWriteBill set HWriteFlag=1 where HItemid=" + HItemId.ToString());
                        }
                        MessageBox.Show("卡充值完毕！");
                        Display();
                       
                    }
                    else
                    {
                        // Shown when the employee has no unwritten rows for the period.
                        MessageBox.Show(iYear.ToString() + "年" + iPeriod.ToString() + "月，职员代码：" + HEmpCode + " 没有未充值记录？");
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡充值！");
                }
            }
        }

        private void cs_Click(object sender, EventArgs e)
        {
            string HEmpCode = "";
            if (grdMain.CurrentRow == null) return;

            // Employee from the selected row; year and month from the combos, from which StartDate
            // and EndDate are built as in button1.
            HEmpCode = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (HEmpCode == "") return;
            int iYear = ClsPub.isInt(cmbYear.Text);
            int iPeriod = ClsPub.isInt(cmbPeriod.Text);


            DateTime StartDate = ClsPub.isDate(iYear.ToString() + "-" + iPeriod.ToString() + "-" + "01");
            DateTime EndDate = ClsPub.isDate(iYear.ToString() + "-" + iPeriod.ToString() + "-" + "01").AddMonths(1);


            ClsCN oCn = new ClsCN();
            DataSet oData = new DataSet();
            DataSet oData2 = new DataSet();
            DataSet oData3 = new DataSet();
            ClsCNK32 oCnK32 = new ClsCNK32();
            DataSet XfHistory = new DataSet();
            DataSet LeftMoney = new DataSet();

            if (MessageBox.Show("是否重新计算" + iYear.ToString() + "年" + iPeriod.ToString() + "月，职员代码：" + HEmpCode + " 充值金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {

                oData2 = oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear.ToString() + " and HPeriod=" + iPeriod.ToString(), "Xt_AccountPeriod");
                if (ClsPub.isInt(oData2.Tables[0].Rows[0][0]) == 0)
                {
                    // Reads the employee's rows for the period; with none, the employee is told
                    // there is no record and nothing is recalculated.
                    oData3 = oCn.RunProcReturn("select hwriteflag from Pay_MonthWriteBill where hyear=" + iYear.ToString() + " and hperiod=" + iPeriod.ToString() + " and hempcode='" + Fun_SqlStr(HEmpCode) + "'", "Pay_MonthWriteBill");
                    if (oData3.Tables[0].Rows.Count > 0)
                    {
                        // Only the first returned row's flag is checked; 0 allows the delete and
                        // rebuild.
                        if (ClsPub.isInt(oData3.Tables[0].Rows[0][0]) == 0)
                        {
                            // Removes all of the employee's rows for the period, whatever their
                            // flags, before one new row is built.
                            oCn.RunProc("delete Pay_MonthWriteBill where hyear=" + iYear.ToString() + " and hperiod=" + iPeriod.ToString() + " and hempcode='" + Fun_SqlStr(HEmpCode) + "'");
                            //生成月度充值记录
                            oData = oCn.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney  from h_v_K3_Employee e  left join  (select HEmpCode,HEmpName,sum(HMoney) HMoney  from   Pay_MonthSubsidyEntryBill Where HYear=" + iYear.ToString() + " and HPeriod=" + iPeriod.ToString() + " and hempcode='" + Fun_SqlStr(HEmpCode) + "' Group by HEmpCode,HEmpName) b on e.hnumber=b.hempcode  where e.hnumber='" + Fun_SqlStr(HEmpCode) + "'", "h_v_K3_Employee");
                            if (oData.Tables[0].Rows.Count > 0)
                            {
                                double m_Sub = 0;
                                double m_Used = 0;
                                string sEmpCode = "";
                                string sEmpName = "";
                                double m_Save = 0;
                                double m_alluse = 0;
                                double m_preleft = 0;
                                for (int i = 0; i < oData.Tables[0].Rows.Count; i++)
                                {
                                    m_Sub = ClsPub.isDoule(oData.Tables[0].Rows[i]["hmoney"]) * 100;
                                    sEmpCode = ClsPub.isStrNull(oData.Tables[0].Rows[i]["hnumber"]);
                                    sEmpName = ClsPub.isStrNull(oData.Tables[0].Rows[i]["hname"]);

                                    // Both balances come from h_p_Pay_GetCardLeftMoney, one at
                                    // EndDate and one at StartDate.
                                    XfHistory = oCnK32.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlStr(sEmpCode) + "', '" + Fun_SqlStr(sEmpName) + "','" + EndDate.ToString() + "'", "h_p_Pay_GetCardLeftMoney");
                                    LeftMoney = oCnK32.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + Fun_SqlStr(sEmpCode) + "', '" + Fun_SqlStr(sEmpName) + "','" + StartDate.ToString() + "'", "h_p_Pay_GetCardLeftMoney");
                                    if (XfHistory.Tables[0].Rows.Count > 0)
                                    {
                                        if (LeftMoney.Tables[0].Rows.Count > 0)
                                        {
                                            m_preleft = ClsPub.isDoule(LeftMoney.Tables[0].Rows[0]["save_money"]);

                                        }
                                        m_Save = ClsPub.isDoule(XfHistory.Tables[0].Rows[0]["save_money"]);
                                        // Same top-up rule as button1: charge m_Sub alone at
                                        // 100000 or more, otherwise raise the card to 100000 and
                                        // record the extra in HDeuct.
                                        if (m_Save + m_Sub >= 100000)
                                        {
                                            m_Used = m_Sub;
                                            oCn.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + iYear.ToString() + "," + iPeriod.ToString() + ",'','" + DateTime.Today.ToString() + "','" + Fun_SqlStr(ClsPub.CurUserName) + "','" + DateTime.Today.ToString() + "','','" + Fun_SqlStr(sEmpCode) + "','补助',1," + m_Used.ToString() + "," + m_Used.ToString() + "," + m_Save.ToString() + "," + m_Sub.ToString() + ",0," + m_preleft.ToString() + ")");
                                        }
                                        else
                                        {
                                            m_alluse = 100000 - m_Save - m_Sub;
                                            m_Used = m_Sub + m_alluse;
                                            oCn.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + iYear.ToString() + "," + iPeriod.ToString() + ",'','" + DateTime.Today.ToString() + "','" + Fun_SqlStr(ClsPub.CurUserName) + "','" + DateTime.Today.ToString() + "','','" + Fun_SqlStr(sEmpCode) + "','补助',1," + m_Used.ToString() + "," + m_Used.ToString() + "," + m_Save.ToString() + "," + m_Sub.ToString() + "," + m_alluse.ToString() + "," + m_preleft.ToString() + ")");
                                        }
                                    }
                                }
                                MessageBox.Show("计算完毕！");
                                // Refreshes the grid using the query dialog's conditions.
                                Display();
                            }
                        }
                        else
                        {
                            MessageBox.Show("本条记录已充值，不能重新计算！");
                        }
                    }
                    else
                    {
                        MessageBox.Show(iYear.ToString() + "年" + iPeriod.ToString() + "月，职员代码：" + HEmpCode + " 没有记录！", "提示");
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能重新计算！");
                }
            }
        }

        private void Tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void zh_Click(object sender, EventArgs e)
        {
            int HYear = 0;
            int HPeriod = 0;
            string HEmpCode = "";
            if (grdMain.CurrentRow == null) return;

            HYear = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            HPeriod = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            HEmpCode = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (HEmpCode == "") return;
            // Third detail dialog, fed the selected row's year, month and employee code like mx
            // and bt.
            Pay_MonthWriteBillReportMX2 oDlg = new Pay_MonthWriteBillReportMX2();
            oDlg.HYear = HYear;
            oDlg.HPeriod = HPeriod;
            oDlg.HEmpNumber = HEmpCode;
            oDlg.ShowDialog();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Runs only from button3, which the designer hides, so this handler cannot be reached
            // from the screen as laid out.
            int iYear = ClsPub.isInt(cmbYear.Text);
            int iPeriod = ClsPub.isInt(cmbPeriod.Text);

            ClsCN oCn = new ClsCN();
            DataSet oData = new DataSet();
            DataSet oData2 = new DataSet();
            ClsCNK32 oCnK32 = new ClsCNK32();
            DataSet ds = new DataSet();


            if (MessageBox.Show("是否扣除" + iYear.ToString() + "年" + iPeriod.ToString() + "月金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {

                oData2 = oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + iYear.ToString() + " and HPeriod=" + iPeriod.ToString(), "Xt_AccountPeriod");
                if (ClsPub.isInt(oData2.Tables[0].Rows[0][0]) == 0)
                {
                    // Selects rows already written to cards, the reverse of button2's selection.
                    oData = oCn.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + iYear.ToString() + " and hperiod=" + iPeriod.ToString() + " and hwriteflag<>0", "Pay_MonthWriteBill");
                    if (oData.Tables[0].Rows.Count > 0)
                    {

                        p1.Maximum = oData.Tables[0].Rows.Count;
                        p1.Value = 1;
                        long HItemId = 0;
                        string sEmpCode = "";
                        double m_Used = 0;
                        for (int i = 0; i < oData.Tables[0].Rows.Count; i++)
                        {
                            HItemId = ClsPub.isLong(oData.Tables[0].Rows[i]["hitemid"]);
                            sEmpCode = ClsPub.isStrNull(oData.Tables[0].Rows[i]["HEmpCode"]);
                            m_Used = ClsPub.isDoule(oData.Tables[0].Rows[i]["HMoney"]);
                            if (m_Used > 0)
                            {
                                // Positive amounts go to h_p_Pay_YearToCashBill with the employee
                                // code; zero or negative amounts skip the call.
                                oCnK32.RunProc("h_p_Pay_YearToCashBill '" + Fun_SqlStr(sEmpCode) + "'," + m_Used.ToString());
                            }

                            // Resetting HWriteFlag to 0 makes the row unwritten again, so button1
                            // will delete and rebuild it and button2 will write it again.
                            oCn.RunProc("update Pay_MonthWriteBill set HWriteFlag=0 where HItemid=" + HItemId.ToString());

                            Application.DoEvents();
                            // Same clamp as in button1 so the bar never exceeds Maximum.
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
                        MessageBox.Show("卡扣款完毕！");
                        Display();
                  
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡扣款！");
                }
            }
        }
    }
}
