/*
 * Drives a year-end cash-out report form: a query dialog collects a year and two department codes,
 * and a stored procedure fills the main grid, with column totals shown in the lower summary grid.
 * Queries run through timer1, which is switched on by the dialog (opened once by timer2 at start,
 * or by the query button) and by the Enter key; each tick disables it, so one query runs per
 * arming. The calculate button writes one unwritten subsidy change bill for each employee whose
 * card balance is above 100000. The debit button posts those bills through ClsCNK32 and marks them
 * written. Two handlers redo or post the Pay_YearToCashBill rows of the employee selected in the
 * grid, and the debit path and both of these first require HXFEndFlag 0 for the year.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DBUtility;
using DAL;
using SQLHelper;
using Pub_Class; 
namespace PayM
{
    public partial class Pay_YearToCashBillReport : System.Windows.Forms.Form
    {
        public Pay_YearToCashBillReport()
        {
            InitializeComponent();
        }

        #region "Public ation..."
        public string ModName = "";
        /// <summary>
        /// Load copies this into the form title and the caption label through SetFormCaption.
        /// </summary>
        public string ModCaption = "折现统计表";
        /// <summary>
        /// Sums the columns of grdMain into grdSum; Load hands it both grids, and Display tells it
        /// which columns to total.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// The one query dialog is kept for the whole life of the form, so Display can read its
        /// year and department boxes after ShowDialog returns.
        /// </summary>
        public Pay_YearToCashBillReportDlg oDlg = new Pay_YearToCashBillReportDlg();

        /// <summary>
        /// Column layout is stored per form under this.Name, the same key used by the save,
        /// default-width, display and print paths.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name.ToString());
        }
        /// <summary>
        /// Looks up a column index in grdMain by header text, as czh_Click and cs_Click do with the
        /// employee code column.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            int Fun_GetCol = Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
            return Fun_GetCol;
        }
        #endregion

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The query does not run here: a confirmed dialog only arms timer1, whose tick runs the
        /// query.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true; 
            }
            else
            {
                return;
            }
        }
       
        /// <summary>
        /// Sets both captions, then lays out the grid; Load calls it before the summary helper gets
        /// its grids.
        /// </summary>
        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
        }
         
        /// <summary>
        /// Fills the year list with the last five years and selects the current one; for a run in
        /// 2024 the list is 2020 to 2024 and index 4 is 2024. This replaces the single item set in
        /// the designer.
        /// </summary>
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year-4);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 1);
            cmbYear.Items.Add(DateTime.Today.Year );
            cmbYear.SelectedIndex = 4;
            
            SetFormCaption();
            // The summary helper needs both grids before Total can run; Display calls Total and
            // can only be reached after this point.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }     
 
        /// <summary>
        /// Runs one query per arming. Turning the timer off first keeps the next tick from starting
        /// another query while the wait form and DoEvents let other events run.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            // Fun_AllowQuery returns true, so the else branch is not reached.
            if (Fun_AllowQuery() == true)
            {
                initGrid();
                // The wait form is shown and DoEvents is called so it paints before Display blocks
                // on the database, and again so the grid paints before the wait form closes.
                Xt_Wait oWait = new Xt_Wait();
                oWait.Show();
                Application.DoEvents();
                Display();
                Application.DoEvents();
                oWait.Close();
                oWait.Dispose();
            }
            else
            {
                return;
            }
        }

        private void Pay_YearToCashBillReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; with KeyPreview on, Enter anywhere on the form reruns the
            // last query with the dialog's current values.
            if (e.KeyValue == 13)
                timer1.Enabled = true;
        }

        /// <summary>
        /// Resets grdMain's columns to the default layout kept under this form's name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name.ToString());
        }

        /// <summary>
        /// Saves the current column widths under this form's name for later loads.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name.ToString());
        }
 
        /// <summary>
        /// Print and preview each build a fresh report object first, so the template file is read
        /// again on every click.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.Print(true);
        }

        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        /// <summary>
        /// Loads the template named after the form from the Report folder under the application
        /// path. The two event handlers attached here have empty bodies.
        /// </summary>
        private void Sub_SetReport()
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        private void initHeadCaption()
        {
             
        }

        /// <summary>
        /// Always allows the query; timer1_Tick takes its else branch only if this changes.
        /// </summary>
        private bool Fun_AllowQuery()
        {
            return true;
        }

        /// <summary>
        /// Runs the report procedure with the dialog's year and two department codes and binds the
        /// first table to grdMain. On a null result it shows the returned message and clears it so
        /// it does not carry into the next call.
        /// </summary>
        private void Display()
        {
            ClsCN oCn = new ClsCN();
            System.Data.DataSet dSet = new DataSet();
            string srtFieldNames = "";
            // Each value is quoted with single quotes doubled and gets a leading comma; for year
            // 2023 and codes 01 and 09 the text becomes ",'2023','01','09'".
            srtFieldNames = srtFieldNames + "," + ("'" + oDlg.cmbYear.Text.Replace("'", "''") + "'");
            srtFieldNames = srtFieldNames + "," + ("'" + oDlg.txtHDeptID.Text.Replace("'", "''") + "'");
            srtFieldNames = srtFieldNames + "," + ("'" + oDlg.txtHEDeptID.Text.Replace("'", "''") + "'");
            // Drops the leading comma, giving "'2023','01','09'" in the example; three values are
            // always appended, so this branch always runs.
            if (srtFieldNames.Trim().Length > 0) srtFieldNames = srtFieldNames.Substring(1, srtFieldNames.Length - 1);
            dSet = oCn.RunProcReturn("exec h_p_Pay_YearToCashBillReport " + srtFieldNames, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            if (dSet == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                ClsPub.sExeReturnInfo = "";
                return;
            }
            else
            {
                // Binding the DefaultView lets the grid sort without changing the table.
                grdMain.DataSource = dSet.Tables[0].DefaultView;
                string strColHead = "";
                // Gets the column names to total as one comma-separated string, which is split and
                // passed to the summary helper before Total runs.
                strColHead = Gy_BaseFun.GetTotalCols(dSet);
                string[] oCols = strColHead.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(oCols);
                // Applies the saved display settings for this form, then the saved layout, before
                // the totals are drawn so grdSum matches grdMain's final columns.
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name.ToString(), "是", 0);
                Xt_BaseBillFun.GetGrid(grdMain, this.Name.ToString());
                Total();

            }
        }

         

 

        private void ReportBeforePostRecord()
        {

        }

        private void ReportFetchRecordByDataTable()
        {

        }

        /// <summary>
        /// Exports grdMain to Excel using the form title as the sheet or file title.
        /// </summary>
        private void yc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// timer2 starts enabled in the designer, so this fires once after the form opens, shows
        /// the query dialog, and turns itself off for the rest of the form's life.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false; 
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true; 
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Redraws grdSum from grdMain. An empty grid, by rows or by columns, skips the work;
        /// SetGridsum must run before Total.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count <= 0) return;
            if (grdMain.ColumnCount <= 0) return;
            else
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are redrawn after clicks and width changes so grdSum stays aligned with grdMain's
        /// columns.
        /// </summary>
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
        /// Creates the year-end change bills for the year picked on the form. For each active
        /// employee still employed after January 31 of the next year who has no written bill for
        /// that year, it reads the card balance at the next year's January 1 and writes a bill for
        /// the part above 100000.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int iyear=Pub_Class.ClsPub.isInt(cmbYear.Text);
            // For 2023 this gives 2024-01-01, the date passed to the balance procedure.
            DateTime dDate = Pub_Class.ClsPub.isDate(Convert.ToString(iyear+1) + "-01-01");//下年月初
            ClsCN oCn = new ClsCN();
            System.Data.DataSet dSet = new DataSet();
            System.Data.DataSet dk3 = new DataSet();
            ClsCNK32 oCnk = new ClsCNK32();
            System.Data.DataSet dstmp = new DataSet();
            
            if(MessageBox.Show("是否计算"+iyear.ToString()+"年末 折现金额？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
            {

                // This removes the year's earlier year-end bills first, so a rerun replaces them
                // instead of adding a second set. Only bills not yet written are deleted, and
                // employees whose bill is written are left out below.
                oCn.RunProc("delete Pay_SubsidyChangeBillMain where  HChangeReason='年底折现' and hperiod=12 and HWriteFlag=0 and hyear=" + iyear.ToString());

                // A null dismissal date counts as 2050-01-01, so staff with no leaving date pass
                // the filter; for year 2023 the cut-off is '2024-01-31'. Employees whose 2023 bill
                // is already written are skipped so a rerun does not bill them twice.
                dSet = oCn.RunProcReturn("select hitemid,hnumber,hname from  Gy_Employee where HStopflag =0 and isnull(HDimissionDate,'2050-01-01')>'"
                    + Convert.ToString(iyear + 1) + "-01-31'"
                    + " and not exists (select 1 from Pay_SubsidyChangeBillMain w where w.HChangeReason='年底折现' and w.hperiod=12 and w.HWriteFlag=1 and w.hyear=@HYear and w.HEmpCode=Gy_Employee.hnumber)",
                    "h_v_K3_Employee", new System.Data.SqlClient.SqlParameter("@HYear", iyear));

                if (dSet.Tables[0].Rows.Count > 0)
                {
                    // The bar starts at 1 and rises by one per employee, stopping at the row
                    // count; with 3 rows it goes 1, 2, 3 and stays at 3.
                    p1.Maximum = dSet.Tables[0].Rows.Count;
                    p1.Value = 1;
                    double dcash = 0;
                    double d1 = 0;
                    long ihitemid = 0;
                    string sHEmpCode = "";
                    string sHEmpName="";
                    double trialsum=0;
                    double savemoney = 0;
                    double mindiscountsum=0;
                    for (int i = 0; i < dSet.Tables[0].Rows.Count; i++)
                    {
                        ihitemid = Pub_Class.ClsPub.isLong(dSet.Tables[0].Rows[i]["hitemid"]);
                        sHEmpCode = Pub_Class.ClsPub.isStrNull(dSet.Tables[0].Rows[i]["hnumber"]);
                        sHEmpName = Pub_Class.ClsPub.isStrNull(dSet.Tables[0].Rows[i]["hname"]);

                        // Card balance comes from the card database through ClsCNK32, not from the
                        // main connection.
                        dstmp = oCnk.RunProcReturn("h_p_Pay_GetCardLeftMoney_End_ForCash '"
                            + sHEmpCode.Replace("'", "''") + "', '" + sHEmpName.Replace("'", "''") + "','" + dDate + "'", "h_p_Pay_GetCardLeftMoney");
                        if (dstmp.Tables[0].Rows.Count > 0)
                        {
                            savemoney = Pub_Class.ClsPub.isDoule(dstmp.Tables[0].Rows[0]["save_money"]);
                            // Only balances above 100000 produce a bill; an employee at exactly
                            // 100000 or with no balance row is skipped.
                            if (savemoney > 100000)
                            {
                                // The excess is divided by 100; a balance of 150000 gives 500.
                                d1 = (savemoney - 100000)/100;
                                // Each bill gets its own newly created bill number.
                                string sHBillNo = Pub_Class.ClsPub.CreateBillCode("2234", ref ClsPub.sExeReturnInfo, true);
                                //生成补助调整单

                                DAL.ClsPay_SubsidyChangeBill oBill = new DAL.ClsPay_SubsidyChangeBill();
                                oBill.omodel.HYear = iyear;
                                oBill.omodel.HPeriod = 12;
                                oBill.omodel.HBillNo = sHBillNo;
                                oBill.omodel.HDate = DateTime.Today;

                                // This reason, period 12 and the year are the keys the delete, the
                                // employee filter and the debit button use to find these bills.
                                oBill.omodel.HChangeReason = "年底折现";//调整原因
                                oBill.omodel.HAddFlag = "增加";
                                oBill.omodel.HWriteFlag = false;
                                oBill.omodel.HMoney = d1;//调整金额
                                // The discount is 70 and the cash is 70 percent of the money; for
                                // 500 the cash is 350.
                                oBill.omodel.HDiscount = 70;
                                oBill.omodel.HCash = d1 * 0.7;
                                oBill.omodel.HEmpCode = sHEmpCode;
                                oBill.omodel.HEmpName = sHEmpName;
                                oBill.omodel.HSourceBillType = "";
                                oBill.omodel.HSourceEntryID = 0;
                                oBill.omodel.HSourceInterID = 0;
                                oBill.omodel.HSourceBillNo = "";


                                // A failed save only shows a message; the loop goes on to the next
                                // employee.
                                if (oBill.AddBill(ref ClsPub.sExeReturnInfo) == true)
                                {
                                }
                                else
                                {
                                    MessageBox.Show("生成补助调整单失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                                }
                            }
                            else
                            { 
                            }
                        }
                      
                        //刷新界面
                        Application.DoEvents();
                        // Keeps the bar from passing Maximum, which would throw.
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
                    // Refreshes the grid with the dialog's last query values, not with the year
                    // chosen on the form.
                    MessageBox.Show("年度折现完毕！");
                    Display();
                }
            }
        }

        /// <summary>
        /// Posts every unwritten year-end change bill of the chosen year to the card database and
        /// marks each one written. The year must exist in Xt_AccountPeriod with HXFEndFlag 0, and
        /// nothing happens when no unwritten bill is found.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int iyear=Pub_Class.ClsPub.isInt(cmbYear.Text);
            ClsCN oCn = new ClsCN();
            System.Data.DataSet dSet = new DataSet();
            System.Data.DataSet dk3 = new DataSet();
            ClsCNK32 oCnk = new ClsCNK32();
            System.Data.DataSet dstmp = new DataSet();
            
            if(MessageBox.Show("是否扣费"+iyear.ToString()+"年 金额？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
            {
                dk3= oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear="+iyear.ToString(), "Xt_AccountPeriod");
                
                // A year with no row in Xt_AccountPeriod, or a non-zero HXFEndFlag, blocks the
                // debit.
                if( dk3.Tables[0].Rows.Count > 0 && Pub_Class.ClsPub.isInt(dk3.Tables[0].Rows[0][0])==0)//是否本期已结账
                {
                    // This picks only the unwritten year-end change bills of the year.
                    dSet = oCn.RunProcReturn("select HInterID,HEmpCode,HMoney from Pay_SubsidyChangeBillMain where hyear=" + iyear.ToString() + "  and hwriteflag=0 and HChangeReason='年底折现'", "Pay_SubsidyChangeBillMain");
                    
                    if (dSet.Tables[0].Rows.Count > 0)
                    {
                        // Same progress pattern as the calculate button: starts at 1 and stops at
                        // the row count.
                        p1.Maximum = dSet.Tables[0].Rows.Count;
                        p1.Value = 1;
                        long ihitemid = 0;
                        string sHEmpCode = "";
                        double savesum = 0;
                        for (int i = 0; i < dSet.Tables[0].Rows.Count; i++)
                        {
                           
                             ihitemid = Pub_Class.ClsPub.isLong(dSet.Tables[0].Rows[i]["HInterID"]);
                             sHEmpCode = Pub_Class.ClsPub.isStrNull(dSet.Tables[0].Rows[i]["HEmpCode"]);
                             savesum = Pub_Class.ClsPub.isDoule(dSet.Tables[0].Rows[i]["HMoney"]);
                                                          
                            // HMoney is multiplied by 100 before it is passed; a bill of 500 is
                            // sent as 50000.
                            oCnk.RunProc("h_p_Pay_YearToCashBill '"
                                + sHEmpCode.Replace("'", "''") + "'," + (savesum*100).ToString() );
                            // The flag is set right after each posting, so a later run picks up
                            // only bills not yet posted.
                            oCn.RunProc("update Pay_SubsidyChangeBillMain set HWriteFlag=1 where HInterID="
                                + ihitemid);
                         
                            //刷新界面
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

        /// <summary>
        /// Posts the unwritten Pay_YearToCashBill rows of the employee in the current grid row for
        /// the chosen year, after the same HXFEndFlag check as the debit button.
        /// </summary>
        private void czh_Click(object sender, EventArgs e)
        {
            string sHEmpCode = "";
            
            // Returns when no row is selected or its employee code cell is empty.
            if (grdMain.CurrentRow == null) return; 
            sHEmpCode = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (sHEmpCode == "") return;
            int iyear=Pub_Class.ClsPub.isInt(cmbYear.Text);
            ClsCN oCn = new ClsCN();
            System.Data.DataSet dSet = new DataSet();
            System.Data.DataSet dk3 = new DataSet();
            ClsCNK32 oCnk = new ClsCNK32();
            System.Data.DataSet dstmp = new DataSet();
            
            if(MessageBox.Show("是否折现"+iyear.ToString()+"年 ，职员代码："+sHEmpCode+" 金额？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
            {
                dk3= oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear="+iyear.ToString(), "Xt_AccountPeriod");
                
                if( dk3.Tables[0].Rows.Count > 0 && Pub_Class.ClsPub.isInt(dk3.Tables[0].Rows[0][0])==0)//是否本月已结账
                {
                    dSet = oCn.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_YearToCashBill where hyear=" + iyear.ToString() + " and hwriteflag=0 and hempcode='"
                        + sHEmpCode.Replace("'", "''") + "'", "Pay_YearToCashBill");
                    
                    if (dSet.Tables[0].Rows.Count > 0)
                    {
                          
                        long ihitemid = 0;
                        string sHEmpName = "";
                        double savesum = 0;
                        for (int i = 0; i < dSet.Tables[0].Rows.Count; i++)
                        {
                           
                             ihitemid = Pub_Class.ClsPub.isLong(dSet.Tables[0].Rows[i]["hitemid"]);
                             sHEmpName = Pub_Class.ClsPub.isStrNull(dSet.Tables[0].Rows[i]["HEmpCode"]);
                             savesum = Pub_Class.ClsPub.isDoule(dSet.Tables[0].Rows[i]["HMoney"]);
                                                          
                            // Here HMoney is passed as stored, with no scaling by 100, and the
                            // code comes from the row's HEmpCode column.
                            oCnk.RunProc("h_p_Pay_YearToCashBill '"
                                + sHEmpName.Replace("'", "''") + "'," + savesum
                                );
                            // Each row is marked written by its HItemid right after it is posted.
                            oCn.RunProc("update Pay_YearToCashBill set HWriteFlag=1 where HItemid="
                                + ihitemid
                                );
                        }
                        MessageBox.Show("卡折现完毕！");
                        Display();
                    }
                    else
                    {
                        // Shown when the employee has no unwritten row for the year.
                        MessageBox.Show(iyear.ToString()+"年 ，职员代码："+sHEmpCode+" 没有未折现记录？" );  
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡折现！");
                }
            }
            
        }

        /// <summary>
        /// Recalculates one employee's Pay_YearToCashBill row for the chosen year. It runs only
        /// when the period check passes, a row already exists, and the first row found is
        /// unwritten; the old rows are then deleted and a new one is built from the year's subsidy
        /// sum and card balances.
        /// </summary>
        private void cs_Click(object sender, EventArgs e)
        {
            string sHEmpCode = "";
            
            if (grdMain.CurrentRow == null) return; 
            sHEmpCode = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (sHEmpCode == "") return;
            int iyear=Pub_Class.ClsPub.isInt(cmbYear.Text);
            // Balance before the year starts, later stored as HPreLeftMoney.
            DateTime dBegin=Pub_Class.ClsPub.isDate(iyear+"-01-01");
            // dBegin opens the selected year and dEnd closes it. For 2023, dBegin is 2023-01-01 and
            // dEnd is 2024-01-01.
            DateTime dEnd=Pub_Class.ClsPub.isDate(iyear+"-01-01").AddYears (1);//下年初
            ClsCN oCn = new ClsCN();
            System.Data.DataSet dSet = new DataSet();
            System.Data.DataSet dHY = new DataSet();
            System.Data.DataSet dHYL = new DataSet();            
            System.Data.DataSet dk3 = new DataSet();
            ClsCNK32 oCnk = new ClsCNK32();
            System.Data.DataSet dstmp = new DataSet();
            
            if(MessageBox.Show("是否重新计算"+iyear.ToString()+"年 ，职员代码："+sHEmpCode+" 折现金额？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
            {
                // dHY is reused later for the opening balance.
                dHY= oCn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear="+iyear.ToString(), "Xt_AccountPeriod");
                
                if( dHY.Tables[0].Rows.Count > 0 && Pub_Class.ClsPub.isInt(dHY.Tables[0].Rows[0][0])==0)//是否本月已结账
                {
                    //看对应的员工头表是否结账，如果已经结账，不能重算
                    dHYL = oCn.RunProcReturn("select hwriteflag from Pay_YearToCashBill where hyear=" + iyear.ToString() + "   and hempcode='"
                        + sHEmpCode.Replace("'", "''") + "'", "Pay_YearToCashBill");
                    // With no existing row the recalculation stops with a message, so this path
                    // can only rebuild rows, never create the first one.
                    if (dHYL.Tables[0].Rows.Count > 0)
                    {
                        // Only the first returned row's flag is checked, then all of the
                        // employee's rows for the year are deleted.
                        if (Pub_Class.ClsPub.isInt(dHYL.Tables[0].Rows[0][0]) == 0)
                        {
                            //先删除该条记录
                            oCn.RunProc("delete Pay_YearToCashBill where hyear="+iyear.ToString () +"   and hempcode='"
                                + sHEmpCode.Replace("'", "''") + "'"   
                                );


                            // The employee row is kept even with no subsidy entries for the year,
                            // with hmoney 0 from isnull.
                            dSet = oCn.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney  from h_v_K3_Employee e  left join  (select HEmpCode,HEmpName,sum(HMoney) HMoney  from   Pay_MonthSubsidyEntryBill Where HYear="
                            + iyear.ToString() + "    and hempcode='" + sHEmpCode.Replace("'", "''")+"' Group by HEmpCode,HEmpName) b on e.hnumber=b.hempcode  where e.hnumber='"
                            +sHEmpCode.Replace("'", "''")+"'", "h_v_K3_Employee");

                            if (dSet.Tables[0].Rows.Count > 0)
                            {

                                
                                double smoney = 0;
                                double trialsum = 0;
                                string sHEmpCode1 = "";
                                string sHEmpName = "";
                                double savemoney = 0;
                                double mindiscountsum = 0;
                                double save_money = 0;
                                double d1 = 0;
                                for (int i = 0; i < dSet.Tables[0].Rows.Count; i++)
                                {
                                    // The subsidy sum is multiplied by 100; 500 becomes 50000.
                                    smoney = Pub_Class.ClsPub.isDoule(dSet.Tables[0].Rows[i]["hmoney"]) * 100;
                                    sHEmpCode1 = Pub_Class.ClsPub.isStrNull(dSet.Tables[0].Rows[i]["hnumber"]);
                                    sHEmpName = Pub_Class.ClsPub.isStrNull(dSet.Tables[0].Rows[i]["hname"]);
                                    //得到截止本年末账户剩余金额
                                    dstmp = oCnk.RunProcReturn("h_p_Pay_GetCardLeftMoney '"
                                            + sHEmpCode1.Replace("'", "''") + "', '" + sHEmpName.Replace("'", "''")
                                            + "','" + dEnd + "'", "h_p_Pay_GetCardLeftMoney");
                                    //得到截止本月初账户剩余金额
                                      dHY = oCnk.RunProcReturn("h_p_Pay_GetCardLeftMoney '"
                                            + sHEmpCode1.Replace("'", "''") + "', '" + sHEmpName.Replace("'", "''")
                                            + "','" + dBegin + "'", "h_p_Pay_GetCardLeftMoney");
                                    // Without a year-end balance row nothing is inserted, but the
                                    // completion message still shows.
                                    if (dstmp.Tables[0].Rows.Count > 0)
                                    {
                                        if (dHY.Tables[0].Rows.Count > 0)
                                        {
                                            // Without an opening balance row, save_money keeps its
                                            // earlier value, 0 on the first pass.
                                            save_money =Pub_Class.ClsPub.isDoule(dHY.Tables[0].Rows[0]["save_money"]);
                                        }
                                        trialsum = Pub_Class.ClsPub.isDoule(dstmp.Tables[0].Rows[0]["save_money"]);
                                        // If year-end balance plus subsidy reaches 100000, the
                                        // subsidy alone is recorded and the deduction is 0; for
                                        // 80000 plus 50000 the money is 50000.
                                        if (trialsum + smoney >= 100000)
                                        {
                                            savemoney = smoney;


                                            // Stores the result with HMoney and HPrice as the
                                            // recorded amount, HLeftMoney as the year-end balance,
                                            // HSubsidy as the scaled subsidy and HPreLeftMoney as
                                            // the opening balance.
                                            oCn.RunProc("insert into Pay_YearToCashBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values("
                                              + iyear + ",0,'','"
                                            + System.DateTime.Today + "','" + Pub_Class.ClsPub.CurUserName.Replace("'", "''") + "','" + System.DateTime.Today + "',"
                                            + "''" + ",'" + sHEmpCode1.Replace("'", "''") + "','补助',1," + savemoney + "," + savemoney + "," + trialsum + "," + smoney + ",0," + save_money
                                            + ")"
                                            );




                                        }
                                        else
                                        {
                                            // Short of 100000 the gap is stored as HDeuct; for
                                            // balance 30000 and subsidy 50000 it is 20000.
                                            mindiscountsum = 100000 - trialsum - smoney;
                                            // This makes the money 100000 minus the balance; in
                                            // the example 50000 plus 20000 is 70000.
                                            savemoney = smoney + mindiscountsum;
                                            oCn.RunProc("insert into Pay_YearToCashBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values("
                                            + iyear + ",0,'','"
                                            + System.DateTime.Today + "','" + Pub_Class.ClsPub.CurUserName.Replace("'", "''") + "','" + System.DateTime.Today + "',"
                                            + "''" + ",'" + sHEmpCode1.Replace("'", "''") + "','补助',1,"
                                            + savemoney + "," + savemoney + "," + trialsum + "," + smoney + "," + mindiscountsum + "," + save_money
                                            + ")"
                                            );
                                            
                                        }
                                    }
                                    
                                }
                                // After the insert the grid is refreshed with the dialog's last
                                // query values.
                                MessageBox.Show("计算完毕！");
                                Display();
                            }
                        }
                        else
                        {
                            // A written row blocks recalculation and its rows are left untouched.
                            MessageBox.Show("本条记录已折现，不能重新计算！");
                        }
                    }
                    else
                    {
                        MessageBox.Show(iyear.ToString()+"年 ，职员代码："+sHEmpCode+" 没有记录！","提示" );  
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能重新计算！");
                }
            }

            
        }

        /// <summary>
        /// Clicks on the toolbar are handled by each button's own Click handler; this handler does
        /// nothing.
        /// </summary>
        private void Tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void zh_Click(object sender, EventArgs e)
        {

        }

         
    }
}
