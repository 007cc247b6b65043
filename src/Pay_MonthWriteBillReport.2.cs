/*
 * A WinForms report form that shows one month of card recharge records from
 * `h_p_Pay_MonthWriteBill` and can also build, write, re-calculate or reverse those records. On
 * load it fills the year and month pickers, and `timer2` then opens the filter dialog `oDlg` once.
 * When that dialog returns `IsOk == 1`, `timer1` runs `Display`, which fills `grdMain` and the
 * totals grid `grdSum`. The calculation and card buttons take year and month from the form's own
 * pickers, and each one refuses to run once the period's `HXFEndFlag` is non-zero. Every one of
 * these actions ends by calling `Display`, which reuses the dialog's last filters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using SQLHelper;
using Pub_Class;

namespace PayM
{
    public partial class Pay_MonthWriteBillReport : Form
    {
        public string ModName = "";

        /// <summary>
        /// Becomes both the window title and the caption label when `SetFormCaption` runs.
        /// </summary>
        public string ModCaption = "充值统计表";

        /// <summary>
        /// Computes column totals of `grdMain` into `grdSum`; the load handler wires both grids
        /// into it before any `Total` call can reach it.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Holds the filter values that `Display` reads: year, period and two department fields. It
        /// is kept for the form's lifetime, so reopening it keeps the last choices.
        /// </summary>
        public Pay_MonthWriteBillReportDlg oDlg = new Pay_MonthWriteBillReportDlg();

        public Pay_MonthWriteBillReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so a value placed between quotes in the concatenated SQL stays
        /// one literal, e.g. O'Neil becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(this.grdMain, this.Name);
        }

        /// <summary>
        /// Maps a column header text such as "员工代码" to its column index in `grdMain`, so the
        /// row-based handlers do not depend on column order.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Query button: reopens the filter dialog, and if it is confirmed, arms `timer1` so the
        /// reload runs from the timer tick rather than inside this click.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {            
            this.oDlg.ShowDialog();
            if (this.oDlg.IsOk == 1)
            {
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Sets up the grid through `initGrid` using the form's `Name` as the layout key; `Display`
        /// reuses the same key.
        /// </summary>
        private void SetFormCaption()
        {
            this.Text = ModCaption;
            this.lblCaption.Text = this.Text;
            this.initGrid();
            this.initHeadCaption();
        }

        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            // Offers the current year and the four before it; index 4 is the last one added, so
            // the current year is preselected.
            this.cmbYear.Items.Clear();
            this.cmbYear.Items.Add(DateTime.Today.Year - 4);
            this.cmbYear.Items.Add(DateTime.Today.Year - 3);
            this.cmbYear.Items.Add(DateTime.Today.Year - 2);
            this.cmbYear.Items.Add(DateTime.Today.Year - 1);
            this.cmbYear.Items.Add(DateTime.Today.Year);
            this.cmbYear.SelectedIndex = 4;
            // With a DropDownList style, setting `Text` selects the matching item "1" to "12", so
            // the current month is preselected.
            this.cmbPeriod.Text = DateTime.Today.Month.ToString();

            this.SetFormCaption();
            // Both grids must be attached before `Total` runs; that happens only after `Display`,
            // which follows the dialog opened by `timer2`.
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each enabling cause exactly one reload, even though `Display`
            // pumps messages while it works.
            this.timer1.Enabled = false;
            if (this.Fun_AllowQuery())
            {
                this.initGrid();
                // The wait window is shown and `DoEvents` lets it paint before the blocking query;
                // it is closed and disposed afterward.
                Xt_Wait oform = new Xt_Wait();
                oform.Show();
                Application.DoEvents();
                this.Display();
                Application.DoEvents();
                oform.Close();
                oform.Dispose();
            }
        }



        private void Pay_MonthWriteBillReport_KeyUp(object sender, KeyEventArgs e)
        {
            // `KeyPreview` is on, so releasing Enter (key value 13) anywhere on the form reruns
            // the current query through `timer1`.
            if (e.KeyValue == 13) this.timer1.Enabled = true;
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);

        }

        private void dy_Click(object sender, EventArgs e)
        {           
            this.Sub_SetReport();
            this.Report.Print(true);
        
        }

        private void view_Click(object sender, EventArgs e)
        {
            this.Sub_SetReport();
            this.Report.PrintPreview(true);
        }

        /// <summary>
        /// Builds a new report object on each print or preview, loads the `.grf` template named
        /// after the form from the `Report` folder under the application path, and hooks the record
        /// events.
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

        private bool Fun_AllowQuery()
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Runs `h_p_Pay_MonthWriteBillReport` with the dialog's year, period and two department
        /// values. It binds the first returned table to `grdMain`, applies the saved layout and
        /// refreshes the totals.
        /// </summary>
        private void Display()
        {
            ClsCN sqlZH = new ClsCN();
            DataSet ds1 = new DataSet();
            string strWhere = "";
          

            // Each argument is added with a leading comma. Year and department values are quoted,
            // and the period is passed as a bare integer from `isInt`.
            strWhere = strWhere + ",'" + SqlText(this.oDlg.cmbYear.Text) + "'";
            strWhere = strWhere + "," + ClsPub.isInt(this.oDlg.cmbPeriod.Text.Trim());
            strWhere = strWhere + ",'" + SqlText(this.oDlg.txtHDeptID.Text) + "'";
            strWhere = strWhere + ",'" + SqlText(this.oDlg.txtHEDeptID.Text) + "'";
            if (strWhere.Trim().Length > 0)
            {
                // Removes the first leading comma, e.g. ",'2024',3,'01','09'" becomes
                // "'2024',3,'01','09'". Four parts are always appended, so this branch always
                // runs.
                strWhere = strWhere.Substring(1, strWhere.Length - 1);
            }
            // A null result means the call failed, and the reason is left in
            // `ClsPub.sExeReturnInfo`.
            ds1 = sqlZH.RunProcReturn("exec h_p_Pay_MonthWriteBillReport " + strWhere, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            if (ds1 == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                // Cleared after showing, so a later failure does not report this message again.
                ClsPub.sExeReturnInfo = "";
            }
            else
            {
                grdMain.DataSource = ds1.Tables[0].DefaultView;
                string strTotalCols = "";
                // Gets the names of the columns to total as one comma-separated string, then
                // splits it into the list that `oSumGrid` totals.
                strTotalCols = Gy_BaseFun.GetTotalCols(ds1);
                string[] strTemp = strTotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(strTemp);
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
                Xt_BaseBillFun.GetGrid(grdMain, this.Name);
                // Totals are computed last, after the layout calls have set column widths, so
                // `grdSum` matches the final columns.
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
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Fires once after load, because it disables itself first; this makes the filter dialog
        /// open automatically when the form first shows.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            this.oDlg.ShowDialog();
            if (this.oDlg.IsOk == 1)
            {
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Skipped when the grid is empty or has no columns, e.g. before the first query or when
        /// the procedure returns no rows.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are recomputed after clicks and column resizes so `grdSum` stays aligned with
        /// `grdMain`.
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
            Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }

        //月度充值
        private void button1_Click(object sender, EventArgs e)
        {
            // Monthly calculation: builds one `Pay_MonthWriteBill` row per employee for the year
            // and month picked on the form, not in the dialog.
            int HYear = ClsPub.isInt(this.cmbYear.Text);
            int HPeriod = ClsPub.isInt(this.cmbPeriod.Text);
            DateTime dtHDateStart, dtHDateEnd;
            // For 2024 and month 3, the start is 2024-03-01 and the end, one month later, is
            // 2024-04-01.
            dtHDateStart = ClsPub.isDate(HYear + "-" + HPeriod + "-" + "01");
            dtHDateEnd = ClsPub.isDate(HYear + "-" + HPeriod + "-" + "01").AddMonths(1);

            ClsCN sql = new ClsCN();
            DataSet ds = new DataSet();
            DataSet dscard = new DataSet();
            ClsCNK32 sqlk3 = new ClsCNK32();
            DataSet dscardYear = new DataSet();
            double iMoney1 ;
            DataSet dsType = new DataSet();
            
             // The chosen period must not be closed. The check reads the first row's `HXFEndFlag`,
             // so a row for that year and period is expected to exist in `Xt_AccountPeriod`.
             if (MessageBox.Show("是否计算" + HYear + "年" + HPeriod + "月充值金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
             {
                 //是否已经结账，没有结账才能月度充值
                 dsType = sql.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + HYear + " and HPeriod=" + HPeriod + "", "Xt_AccountPeriod");
                 if (ClsPub.isInt(dsType.Tables[0].Rows[0][0]) == 0)
                 {
                     //先删除本月的充值记录
                     sql.RunProc("delete Pay_MonthWriteBill where hyear=" + HYear + " and hperiod=" + HPeriod + "");

                     //重新计算
                     ds = sql.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney  from h_v_K3_Employee e  left join  (select HEmpCode,HEmpName,sum(HMoney) HMoney  from   Pay_MonthSubsidyEntryBill Where HYear=" + HYear.ToString() + " and HPeriod=" + HPeriod + " Group by HEmpCode,HEmpName) b on e.hnumber=b.hempcode  " ,"h_v_K3_Employee");
                     // The employee view is left-joined to the month's summed subsidies, so
                     // employees without a subsidy still come back with an `hmoney` of 0. The
                     // month's old records were deleted just before this.
                     if (ds.Tables[0].Rows.Count > 0)
                     {

                         // The progress bar counts rows, starting at 1; the increment below stops
                         // at `Maximum`, because a `ProgressBar` rejects a `Value` above its
                         // `Maximum`.
                         this.p1.Maximum = ds.Tables[0].Rows.Count;
                         this.p1.Value = 1;

                         double iMoney = 0.00;
                         long itemid = 0;
                         double ileftMoney = 0.00;
                         double leftmoney = 0.00;

                         string stuid;
                         string stuname;
                         double lYearMoney = 0.00;

                         for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                         {


                             itemid = ClsPub.isLong(ds.Tables[0].Rows[i]["hitemid"]);
                             // The subsidy is multiplied by 100 before it is compared with
                             // balances and the 100000 limit; e.g. a subsidy of 200 gives 20000.
                             iMoney = ClsPub.isDoule(ds.Tables[0].Rows[i]["hmoney"])*100;
                             stuid = ClsPub.isStrNull(ds.Tables[0].Rows[i]["hnumber"]);
                             stuname = ClsPub.isStrNull(ds.Tables[0].Rows[i]["hname"]);



                             // Gets the card balance as of the month's end date (`dscardYear`)
                             // from the `_End` procedure, and the balance as of the start date
                             // (`dscard`) from the other procedure.
                             dscardYear = sqlk3.RunProcReturn("h_p_Pay_GetCardLeftMoney_End '" + SqlText(stuid) + "', '" + SqlText(stuname) + "','" + dtHDateEnd + "'", "h_p_Pay_GetCardLeftMoney");
                             dscard = sqlk3.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + SqlText(stuid) + "', '" + SqlText(stuname) + "','" + dtHDateStart + "'", "h_p_Pay_GetCardLeftMoney");

                             //卡剩余金额
                             if (dscardYear.Tables[0].Rows.Count > 0)
                             {
                                 if (dscard.Tables[0].Rows.Count > 0)
                                 {
                                     // The start-date balance is stored as `HPreLeftMoney`; it is
                                     // read only when that query returns a row.
                                     lYearMoney = ClsPub.isDoule(dscard.Tables[0].Rows[0]["save_money"]);
                                 }
                                 leftmoney = ClsPub.isDoule(dscardYear.Tables[0].Rows[0]["save_money"]);
                                 // If balance plus subsidy already reaches 100000, only the
                                 // subsidy is recorded and `HDeuct` is 0. For example, 90000 plus
                                 // 20000 makes 110000, so the recorded amount is 20000.
                                 if (leftmoney + iMoney >= 100000)
                                 {
                                     iMoney1 = iMoney;
                                     sql.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + HYear + "," + HPeriod + ",'','" + System.DateTime.Today + "','" + SqlText(ClsPub.CurUserName) + "','" + System.DateTime.Today + "','','" + SqlText(stuid) + "','补助',1," + iMoney1 + "," + iMoney1 + "," + leftmoney + "," + iMoney + ",0," + lYearMoney + ")");
                                 }
                                 else
                                 {
                                     // Otherwise the gap up to 100000 is added, so the amount
                                     // recorded brings the balance to exactly 100000. For example,
                                     // with a balance of 30000 and a subsidy of 20000, the gap is
                                     // 50000 and the amount is 70000, which is stored in `HPrice`,
                                     // `HMoney` and `HDeuct`.
                                     ileftMoney = 100000 - leftmoney - iMoney;
                                     iMoney1 = iMoney + ileftMoney;

                                     long billid=ClsPub.CreateBillID("2233", ref ClsPub.sExeReturnInfo);
                                     string billcode=ClsPub.CreateBillCode("2233", ref ClsPub.sExeReturnInfo, true);

                                     sql.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + HYear + "," + HPeriod + ",'','" + System.DateTime.Today + "','" + SqlText(ClsPub.CurUserName) + "','" + System.DateTime.Today + "','','" + SqlText(stuid) + "','补助',1," + iMoney1 + "," + iMoney1 + "," + leftmoney + "," + iMoney + "," + ileftMoney + "," + lYearMoney + ")");
                                 
                                 }
                                 

                             }
                             // `DoEvents` lets the progress bar and window repaint during this
                             // long loop on the UI thread.
                             Application.DoEvents();
                             if (this.p1.Value == this.p1.Maximum)
                             {
                                 this.p1.Value = this.p1.Value;
                             }
                             else
                             {
                                 this.p1.Value = this.p1.Value + 1;
                             }

                             Application.DoEvents();
                         }
                         MessageBox.Show("月度充值完毕！");
                         // Reloads the grid with the filter dialog's settings, which can differ
                         // from the month just calculated.
                         this.Display();
                     }
                 }
                 else
                 {
                     MessageBox.Show("本月消费已结账，不能月度充值！");
                 }
             }
            
        }
        //卡充值
        private void button2_Click(object sender, EventArgs e)
        {
            // Writes every record of the picked month that still has `HWriteFlag = 0` to its card
            // through `h_p_Pay_MonthWriteBill`, then flags the record as written.
            int HYear = ClsPub.isInt(this.cmbYear.Text);
            int HPeriod = ClsPub.isInt(this.cmbPeriod.Text);
            ClsCN sql = new ClsCN();
            DataSet ds = new DataSet();
            DataSet dsType = new DataSet();
            ClsCNK32 sqlk3 = new ClsCNK32();
            DataSet dscard = new DataSet();

            if (MessageBox.Show("是否充值" + HYear + "年" + HPeriod + "月金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //是否已经结账，没有结账才能月度充值
                dsType = sql.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + HYear + " and HPeriod=" + HPeriod + "", "Xt_AccountPeriod");
                if (ClsPub.isInt(dsType.Tables[0].Rows[0][0]) == 0)
                { 
                    ds = sql.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + HYear + " and hperiod=" + HPeriod + " and hwriteflag=0", "Pay_MonthWriteBill");

                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        this.p1.Maximum = ds.Tables[0].Rows.Count;
                        this.p1.Value = 1;
                        long itemid = 0;
                        string stuid = "";
                        double iMoney = 0.00;
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            itemid = ClsPub.isLong(ds.Tables[0].Rows[i]["hitemid"]);
                            stuid = ClsPub.isStrNull(ds.Tables[0].Rows[i]["HEmpCode"]);
                            iMoney = ClsPub.isDoule(ds.Tables[0].Rows[i]["HMoney"]);

                            // A zero or negative amount makes no card call, but its record is
                            // still flagged below, so it is not picked up again.
                            if (iMoney > 0)
                            {
                                sqlk3.RunProc("h_p_Pay_MonthWriteBill '" + SqlText(stuid) + "'," + iMoney + "");
                            }
                            //标记已充值
                            sql.RunProc("update Pay_MonthWriteBill set HWriteFlag=1 where HItemid=" + itemid + "");

                            Application.DoEvents();

                            if (this.p1.Value == this.p1.Maximum)
                            {
                                this.p1.Value = this.p1.Value;
                            }
                            else
                            {
                                this.p1.Value = this.p1.Value + 1;
                            }
                            Application.DoEvents();
                        }

                        MessageBox.Show("卡充值完毕！");
                        this.Display();
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡充值！");
                }
            }
        }
        //月度充值明细
        private void mx_Click(object sender, EventArgs e)
        {
            // Opens the recharge detail form for the selected row, using that row's own year,
            // month and employee code rather than the pickers. It does nothing when no row is
            // selected or the code is empty.
            int intYear = 0;
            int intPerid = 0;
            string strempNumber = "";

            if (grdMain.CurrentRow == null)
                return;
            intYear = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            intPerid = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            strempNumber = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (strempNumber == "")
                return;

            Pay_MonthWriteBillReportMX ofrm = new Pay_MonthWriteBillReportMX();
            ofrm.HYear = intYear;
            ofrm.HPeriod = intPerid;
            ofrm.HEmpNumber = strempNumber;
            ofrm.ShowDialog();

        }

        //月度补助明细
        private void bt_Click(object sender, EventArgs e)
        {
            // Same row lookup as the recharge detail, but opens the subsidy detail form.
            int intYear = 0;
            int intPerid = 0;
            string strempNumber = "";

            if (grdMain.CurrentRow == null)
                return;
            intYear = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            intPerid = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            strempNumber = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (strempNumber == "")
                return;

            Pay_MonthSubsidyEntryBillReportMX ofrm = new Pay_MonthSubsidyEntryBillReportMX();
            ofrm.HYear = intYear;
            ofrm.HPeriod = intPerid;
            ofrm.HEmpNumber = strempNumber;
            ofrm.ShowDialog();

        }
        /// <summary>
        /// Single-employee card write for the selected grid row and the form's year and month.
        /// Unlike the month-wide run, it calls the card procedure for every unwritten record,
        /// whatever the amount, and shows no progress.
        /// </summary>
        private void czh_Click(object sender, EventArgs e)
        {
            string HEmpCode = "";
            int HYear = 0;
            int HPeriod = 0;
            if (grdMain.CurrentRow == null)
                return;
            HEmpCode = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (HEmpCode == "")
                return;

            HYear = ClsPub.isInt(this.cmbYear.Text);
            HPeriod = ClsPub.isInt(this.cmbPeriod.Text);

            ClsCN sql = new ClsCN();
            DataSet ds = new DataSet();
            DataSet dsType = new DataSet();
            ClsCNK32 sqlk3 = new ClsCNK32();
            DataSet dscard = new DataSet();

            if (MessageBox.Show("是否充值" + HYear + "年" + HPeriod + "月，职员代码：" + HEmpCode + " 金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //是否已经结账，没有结账才能月度充值
                dsType = sql.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + HYear + " and HPeriod=" + HPeriod + "", "Xt_AccountPeriod");
                if (ClsPub.isInt(dsType.Tables[0].Rows[0][0]) == 0)
                {
                    // Only records with `HWriteFlag = 0` are chosen, so repeating this for the
                    // same employee does not recharge twice.
                    ds = sql.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + HYear + " and hperiod=" + HPeriod + " and hwriteflag=0 and hempcode='" + SqlText(HEmpCode) + "'", "Pay_MonthWriteBill");

                    if (ds.Tables[0].Rows.Count > 0)
                    {                   
                        long itemid = 0;
                        string stuid = "";
                        double iMoney = 0.00;
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            itemid = ClsPub.isLong(ds.Tables[0].Rows[i]["hitemid"]);
                            stuid = ClsPub.isStrNull(ds.Tables[0].Rows[i]["HEmpCode"]);
                            iMoney = ClsPub.isDoule(ds.Tables[0].Rows[i]["HMoney"]);

                            sqlk3.RunProc("h_p_Pay_MonthWriteBill '" + SqlText(stuid) + "'," + iMoney + "");
                            //标记已充值
                            sql.RunProc("update Pay_MonthWriteBill set HWriteFlag=1 where HItemid=" + itemid + "");

                        }

                        MessageBox.Show("卡充值完毕！");
                        this.Display();
                    }
                    else
                    {
                        MessageBox.Show(HYear + "年" + HPeriod + "月，职员代码：" + HEmpCode + " 没有未充值记录？");
                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能卡充值！");
                }
            }
        }
        //重算
        private void cs_Click(object sender, EventArgs e)
        {
            // Recalculates one employee's record for the form's year and month. It deletes the
            // record and rebuilds it with the same rule as the monthly calculation.
            string HEmpCode = "";
            int HYear = 0;
            int HPeriod = 0;
            if (grdMain.CurrentRow == null)
                return;
            HEmpCode = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (HEmpCode == "")
                return;

            HYear = ClsPub.isInt(this.cmbYear.Text);
            HPeriod = ClsPub.isInt(this.cmbPeriod.Text);
            DateTime dtHDateStart, dtHDateEnd;
            dtHDateStart = ClsPub.isDate(HYear + "-" + HPeriod + "-" + "01");
            dtHDateEnd = ClsPub.isDate(HYear + "-" + HPeriod + "-" + "01").AddMonths(1);

            ClsCN sql = new ClsCN();
            DataSet ds = new DataSet();
            DataSet dsType = new DataSet();
            DataSet dsWrite = new DataSet();
            ClsCNK32 sqlk3 = new ClsCNK32();
            DataSet dscardYear = new DataSet();
            double iMoney1 = 0.00;
            DataSet dscard = new DataSet();

            if (MessageBox.Show("是否重新计算" + HYear + "年" + HPeriod + "月，职员代码：" + HEmpCode + " 充值金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //是否已经结账，没有结账才能月度充值
                dsType = sql.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + HYear + " and HPeriod=" + HPeriod + "", "Xt_AccountPeriod");
                if (ClsPub.isInt(dsType.Tables[0].Rows[0][0]) == 0)
                {
                    //是否已经充值
                    dsWrite = sql.RunProcReturn("select hwriteflag from Pay_MonthWriteBill where hyear=" + HYear + " and hperiod=" + HPeriod + " and hempcode='" + SqlText(HEmpCode) + "'", "Pay_MonthWriteBill");
                    if (dsWrite.Tables[0].Rows.Count > 0)
                    {
                        // Only the first returned record's flag is checked; once a record has been
                        // written to the card, it cannot be recalculated.
                        if (ClsPub.isInt(dsWrite.Tables[0].Rows[0][0]) == 0)
                        {
                            //先删除本月的充值记录
                            sql.RunProc("delete Pay_MonthWriteBill where hyear=" + HYear + " and hperiod=" + HPeriod + " and hempcode='" + SqlText(HEmpCode) + "'");

                            //重新计算
                            ds = sql.RunProcReturn("select e.hitemid,e.hnumber,e.hname,isnull(b.hmoney,0) hmoney  from h_v_K3_Employee e  left join  (select HEmpCode,HEmpName,sum(HMoney) HMoney  from   Pay_MonthSubsidyEntryBill Where HYear=" + HYear.ToString() + " and HPeriod=" + HPeriod + " and hempcode='" + SqlText(HEmpCode) + "' Group by HEmpCode,HEmpName) b on e.hnumber=b.hempcode  where e.hnumber='" + SqlText(HEmpCode) + "'", "h_v_K3_Employee");
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                double iMoney = 0.00;
                                double ileftMoney = 0.00;
                                double leftmoney = 0.00;

                                string stuid;
                                string stuname;
                                double lYearMoney = 0.00;

                                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                                {
                                    iMoney = ClsPub.isDoule(ds.Tables[0].Rows[i]["hmoney"])*100;
                                    stuid = ClsPub.isStrNull(ds.Tables[0].Rows[i]["hnumber"]);
                                    stuname = ClsPub.isStrNull(ds.Tables[0].Rows[i]["hname"]);

                                    // Unlike the monthly run, both balances come from
                                    // `h_p_Pay_GetCardLeftMoney`, and the two calls differ only in
                                    // the date: the month's end and its start.
                                    dscardYear = sqlk3.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + SqlText(stuid) + "', '" + SqlText(stuname) + "','" + dtHDateEnd + "'", "h_p_Pay_GetCardLeftMoney");
                                    dscard = sqlk3.RunProcReturn("h_p_Pay_GetCardLeftMoney '" + SqlText(stuid) + "', '" + SqlText(stuname) + "','" + dtHDateStart + "'", "h_p_Pay_GetCardLeftMoney");

                                    //卡剩余金额
                                    if (dscardYear.Tables[0].Rows.Count > 0)
                                    {
                                        if (dscard.Tables[0].Rows.Count > 0)
                                        {
                                            lYearMoney = ClsPub.isDoule(dscard.Tables[0].Rows[0]["save_money"]);
                                        }
                                        leftmoney = ClsPub.isDoule(dscardYear.Tables[0].Rows[0]["save_money"]);
                                        // Same limit as the monthly run: amounts under 100000 are
                                        // topped up to it and recorded in `HDeuct`; otherwise
                                        // `HDeuct` is 0.
                                        if (leftmoney + iMoney >= 100000)
                                        {
                                            iMoney1 = iMoney;
                                            sql.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + HYear + "," + HPeriod + ",'','" + System.DateTime.Today + "','" + SqlText(ClsPub.CurUserName) + "','" + System.DateTime.Today + "','','" + SqlText(stuid) + "','补助',1," + iMoney1 + "," + iMoney1 + "," + leftmoney + "," + iMoney + ",0," + lYearMoney +")");
                                        }
                                        else
                                        {
                                            ileftMoney =100000 - leftmoney - iMoney;
                                            iMoney1 = iMoney + ileftMoney;
                                            sql.RunProc("insert into Pay_MonthWriteBill (HYear,HPeriod,HDeptCode,HDate,HMaker,HMakeDate,HRemark,HEmpCode,HExpenseType,HQty,HPrice,HMoney,HLeftMoney,HSubsidy,HDeuct,HPreLeftMoney) values(" + HYear + "," + HPeriod + ",'','" + System.DateTime.Today + "','" + SqlText(ClsPub.CurUserName) + "','" + System.DateTime.Today + "','','" + SqlText(stuid) + "','补助',1," + iMoney1 + "," + iMoney1 + "," + leftmoney + "," + iMoney + "," + ileftMoney + "," + lYearMoney + ")");
                                        }
                                    }

                                }
                                MessageBox.Show("计算完毕！");
                                this.Display();

                            }
                        }
                        else
                        {
                            MessageBox.Show("本条记录已充值，不能重新计算！");
                        }
                    }
                    else
                    {
                        MessageBox.Show(HYear + "年" + HPeriod + "月，职员代码：" + HEmpCode + " 没有记录！","提示");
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

        //综合详情
        private void zh_Click(object sender, EventArgs e)
        {
            // Same row lookup again; opens the combined detail form for that employee and month.
            int intYear = 0;
            int intPerid = 0;
            string strempNumber = "";

            if (grdMain.CurrentRow == null)
                return;
            intYear = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            intPerid = ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            strempNumber = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);
            if (strempNumber == "")
                return;

            Pay_MonthWriteBillReportMX2 ofrm = new Pay_MonthWriteBillReportMX2();
            ofrm.HYear = intYear;
            ofrm.HPeriod = intPerid;
            ofrm.HEmpNumber = strempNumber;
            ofrm.ShowDialog();
        }

        //卡扣款
        private void button3_Click(object sender, EventArgs e)
        {
            // The reverse of the card write: for each written record (`HWriteFlag <> 0`) of the
            // picked month, a positive amount is passed to `h_p_Pay_YearToCashBill`. The flag is
            // then reset to 0, so the card write can pick up the record again.
            int HYear = ClsPub.isInt(this.cmbYear.Text);
            int HPeriod = ClsPub.isInt(this.cmbPeriod.Text);
            ClsCN sql = new ClsCN();
            DataSet ds = new DataSet();
            DataSet dsType = new DataSet();
            ClsCNK32 sqlk3 = new ClsCNK32();
            DataSet dscard = new DataSet();

            if (MessageBox.Show("是否扣除" + HYear + "年" + HPeriod + "月金额？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //是否已经结账，没有结账才能月度充值
                dsType = sql.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear=" + HYear + " and HPeriod=" + HPeriod + "", "Xt_AccountPeriod");
                if (ClsPub.isInt(dsType.Tables[0].Rows[0][0]) == 0)
                {
                    ds = sql.RunProcReturn("select hitemid,HEmpCode,HMoney from Pay_MonthWriteBill where hyear=" + HYear + " and hperiod=" + HPeriod + " and hwriteflag<>0", "Pay_MonthWriteBill");
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        this.p1.Maximum = ds.Tables[0].Rows.Count;
                        this.p1.Value = 1;
                        long itemid = 0;
                        string stuid = "";
                        double iMoney = 0.00;
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            itemid = ClsPub.isLong(ds.Tables[0].Rows[i]["hitemid"]);
                            stuid = ClsPub.isStrNull(ds.Tables[0].Rows[i]["HEmpCode"]);
                            iMoney = ClsPub.isDoule(ds.Tables[0].Rows[i]["HMoney"]);

                            if (iMoney > 0)
                            {
                                sqlk3.RunProc("h_p_Pay_YearToCashBill '" + SqlText(stuid) + "'," + iMoney + "");
                            }
                            //取消充值标记
                            sql.RunProc("update Pay_MonthWriteBill set HWriteFlag=0 where HItemid=" + itemid + "");

                            Application.DoEvents();

                            if (this.p1.Value == this.p1.Maximum)
                            {
                                this.p1.Value = this.p1.Value;
                            }
                            else
                            {
                                this.p1.Value = this.p1.Value + 1;
                            }
                            Application.DoEvents();
                        }

                        MessageBox.Show("卡扣款完毕！");
                        this.Display();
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
