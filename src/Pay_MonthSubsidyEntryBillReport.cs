/*
 * Lets a user pick a year, month and department range in the dialog oDlg, runs a stored procedure
 * with those values, and shows the result in grdMain with a totals strip in grdSum. The query
 * button, the Enter key and the one-shot timer2 after load do not query directly; each switches
 * timer1 on, and its tick rebuilds the grid and calls Display behind a wait window. Calculating,
 * deleting and refreshing call Display directly. The monthly calculation reads the year and month
 * combo boxes on this form, while Display reads oDlg, so the two sets of fields are separate
 * state. _ScrollValue is updated by grid scrolling so that Display can keep the scroll position
 * across reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using DBUtility;
using Pub_Class;



namespace PayM
{
    public partial class Pay_MonthSubsidyEntryBillReport : System.Windows.Forms.Form
    {

        private gregn6Lib.GridppReport Report;
        public System.Windows.Forms.Timer timer1;



        public string ModName = "";
        public string ModCaption = "补助统计表";


        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton view;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Fills grdSum with totals for grdMain. Its grids are bound in Load, and its total columns
        /// are set in Display before Total runs.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new ClsGridListSum();
        private System.Windows.Forms.DataGridView grdSum;
         private System.Windows.Forms.Button button2;
        public System.Windows.Forms.ComboBox cmbPeriod;
        public System.Windows.Forms.ComboBox cmbYear;
        private Label label1;
        private Label label4;
        /// <summary>
        /// Kept as a field so the criteria stay between queries; Display reads its controls rather
        /// than this form's combo boxes.
        /// </summary>
        public Pay_MonthSubsidyEntryBillReportDlg oDlg = new Pay_MonthSubsidyEntryBillReportDlg();
        private ProgressBar p1;
        private System.Windows.Forms.ToolStripButton mx;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripButton sx;




        public Pay_MonthSubsidyEntryBillReport()
        {
            this.InitializeComponent();
        }






        private void initGrid()
        {
           Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }



        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);


        }
        
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        private void cx_Click(object sender, System.EventArgs e)
        {

             oDlg.ShowDialog();
             if (oDlg.IsOk == 1)
             {
                 this.timer1.Enabled = true;
             }
        }


        private void SetFormCaption()
        {
            this.Text = this.ModCaption;
            this.lblCaption.Text = this.Text;

            this.initGrid();
            this.initHeadCaption();


        }

        private void Frm_EasyReport_Load(object sender, System.EventArgs e)
        {

            this.cmbYear.Items.Clear();
            // Lists the current year and the four before it, so index 4 selects the current year.
            this.cmbYear.Items.Add(DateTime.Today.Year-4);
            this.cmbYear.Items.Add(DateTime.Today.Year-3);
            this.cmbYear.Items.Add(DateTime.Today.Year-2);
            this.cmbYear.Items.Add(DateTime.Today.Year - 1);
            this.cmbYear.Items.Add(DateTime.Today.Year);
            this.cmbYear.SelectedIndex = 4;

            // cmbPeriod is a DropDownList with items "1" to "12". Month.ToString has no leading
            // zero, so it matches an item.
            this.cmbPeriod.Text = System.DateTime.Today.Month.ToString();
       
            this.SetFormCaption();


           
            // Bound in Load, which runs before timer2's first tick, so the totals object is ready
            // before any Display.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;



        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Turned off first so the tick runs once per request and does not fire again while the
            // query blocks.
            this.timer1.Enabled = false;
            if (this.Fun_AllowQuery())
            {
                initGrid();

                Xt_Wait oXt_Wait = new Xt_Wait();
                oXt_Wait.Show();
                // Lets the wait window paint before the query blocks the UI thread.
                System.Windows.Forms.Application.DoEvents();


                this.Display();
                System.Windows.Forms.Application.DoEvents();
                oXt_Wait.Close();
                oXt_Wait.Dispose();

            }

        }
        private void Pay_MonthSubsidyEntryBillReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set, so the form sees Enter (key value 13) from any control. It reruns
            // the query with the dialog's current criteria.
            if (e.KeyValue == 13)
                this.timer1.Enabled = true;
        }


        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);

        }



        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }




        private void dy_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();

            Report.Print(true);



        }



        private void view_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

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
            return true;
        }
        private void Display()
        {
            ClsCN ocn = new ClsCN();
            DataSet myds = new DataSet();
            string SqlCommandText = "";
            // Each value is wrapped in single quotes with inner quotes doubled, and each is
            // prefixed with a comma. For example, year "X", month "3" and departments "01" and
            // "09" give ",'X','3','01','09'".
            SqlCommandText = SqlCommandText + "," + "'" + this.oDlg.cmbYear.Text.Replace("'", "''") + "'";
            SqlCommandText = SqlCommandText + "," + "'" + this.oDlg.cmbPeriod.Text.Trim().Replace("'", "''") + "'";
            SqlCommandText = SqlCommandText + "," + "'" + this.oDlg.txtHDeptID.Text.Replace("'", "''") + "'";
            SqlCommandText = SqlCommandText + "," + "'" + this.oDlg.txtHEDeptID.Text.Replace("'", "''") + "'";

            if (SqlCommandText.Trim().Length > 0)
            {
                // Drops the leading comma, so the example becomes "'X','3','01','09'", the
                // argument list for the procedure.
                SqlCommandText = SqlCommandText.Substring(1, SqlCommandText.Length - 1);
            }
            myds = ocn.RunProcReturn("exec h_p_Pay_MonthSubsidyEntryBillReport " + SqlCommandText, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            // On failure, shows the returned info and then clears the shared ClsPub.sExeReturnInfo
            // so the text does not carry over into a later message.
            if (myds == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                ClsPub.sExeReturnInfo = "";
                return;
            }
            int iRow = 0;

            // Remembers the current row index so the same row can be selected after the rebind
            // below.
            if (grdMain.CurrentRow != null)
            {
                iRow =ClsPub.isInt(grdMain.CurrentRow.Index);  
                
             }

            grdMain.DataSource = myds.Tables[0].DefaultView;

           string sTotalCols = "";
            // Derives a comma-separated list of total columns from the dataset and hands it to
            // oSumGrid before the totals are computed.
            sTotalCols = Gy_BaseFun.GetTotalCols(myds);
            string[] aTotalCols = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(aTotalCols);

            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name,"是",0);
            Xt_BaseBillFun.GetGrid(grdMain, this.Name);

            Total();
          
            grdMain.DataSource = myds.Tables[0].DefaultView;

            // Restores the saved scroll offset only when the grid has more rows than that offset.
            // For example, an offset of 40 with 30 rows leaves the scroll unchanged.
            if (grdMain.Rows.Count > _ScrollValue)
            {
                grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
                if (iRow < grdMain.Rows.Count)
                    grdMain.Rows[iRow].Selected = true;

            }
        }

        private void ReportBeforePostRecord()
        {

        }

        private void ReportFetchRecordByDataTable()
        {

        }

        private void yc_Click(object sender, System.EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);

        }

        /// <summary>
        /// Enabled in the designer, so it fires once after the form shows, disables itself and
        /// opens the criteria dialog.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                this.timer1.Enabled = true;
            }
        }
        private void Total()
        {
             // Skips totalling when the grid has no rows or no columns.
             if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {


          
                oSumGrid.SetGridsum();
                oSumGrid.Total();
                 
                 
            }

        }

        /// <summary>
        /// Totals are recomputed on cell mouse-up and on column resize, as well as after each
        /// Display.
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

        private void button2_Click(object sender, EventArgs e)
        {
             ClsCN ocn = new ClsCN();
            DataSet myds= new DataSet(); 
            DataSet myds1=new DataSet();

            // Year and month come from this form's combo boxes, not from oDlg.
            int s=ClsPub.isInt(cmbYear.Text);
            int q =ClsPub.isInt(cmbPeriod.Text);
            if (MessageBox.Show("是否计算" + s.ToString() + "年" + q.ToString() + "月补贴？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Reads HXFEndFlag for the chosen period. Zero lets the calculation run; any other
                // value, or no period row, shows the closed-consumption message.
                myds1=ocn.RunProcReturn("select HXFEndFlag from Xt_AccountPeriod where HYear="+s.ToString()+" and HPeriod="+q.ToString(),"Xt_AccountPeriod");
                if (myds1.Tables[0].Rows.Count > 0 && ClsPub.isInt(myds1.Tables[0].Rows[0][0]) == 0)
                {
                    // Removes the period's existing 补助 entries before the per-employee procedure
                    // runs, so the month's entries are rebuilt.
                    ocn.RunProc("delete Pay_MonthSubsidyEntryBill where hyear=" + s.ToString() + " and hperiod=" + q.ToString() + " and HExpenseType='补助'");


                    // Selects employees with no dismissal date, or one on or after the first day
                    // of the chosen month. A null date is replaced by a fixed later date, so it
                    // always passes.
                    myds = ocn.RunProcReturn("select  * from Gy_Employee Where isnull(HDimissionDate,convert(datetime,'2100-1-1'))>=convert(datetime,'" + s.ToString() + "-" + q.ToString() + "-1')", "Gy_Employee");
                    if (myds.Tables[0].Rows.Count > 0)
                    {
                        // Maximum is the employee count and Value starts at 1, rising by one per
                        // employee and capped at Maximum. With 3 employees, Value goes 1 → 2 → 3 →
                        // 3.
                        p1.Maximum = myds.Tables[0].Rows.Count;
                        p1.Value = 1;
                        Int64 s1=0;

                        for (int i = 0; i < myds.Tables[0].Rows.Count; i++)
                        {
                            // The first column of each Gy_Employee row is passed to the procedure
                            // as the employee argument, after the year and month.
                            s1 = ClsPub.isLong(myds.Tables[0].Rows[i][0]);
                            ocn.RunProc("h_p_Pay_MonthSubsidyEntryBill " + s.ToString() + "," + q.ToString() + "," + s1.ToString());
                            // DoEvents keeps the progress bar painting during the long loop.
                            System.Windows.Forms.Application.DoEvents();
                            if (p1.Value == p1.Maximum)
                            {
                                p1.Value = p1.Value; 
                            }
                            else
                            {
                                p1.Value = p1.Value + 1;
                            }
                            System.Windows.Forms.Application.DoEvents();
                        }
                    
                        MessageBox.Show("月度补贴计算完毕！");
                        // Display reloads with oDlg's criteria, which may be a different year or
                        // month from the one just calculated.
                        Display();

                    }
                }
                else
                {
                    MessageBox.Show("本月消费已结账，不能计算月度补贴！");
                    return;
                }
            }
        }

        private void mx_Click(object sender, EventArgs e)
        {
            int f=0;
            int h=0;
            string bh="";
            if (grdMain.CurrentRow == null) return;
            // Columns are found by header text through Fun_GetCol. The current row's year, month
            // and employee code are passed to the detail form.
            f=ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("年")].Value);
            h=ClsPub.isInt(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("月")].Value);
            bh = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("员工代码")].Value);

            // Returns without opening the detail form when the employee code is empty.
            if (bh == "") return;
            Pay_MonthSubsidyEntryBillReportMX o=new Pay_MonthSubsidyEntryBillReportMX();
            o.HYear = f;
            o.HPeriod = h;
            o.HEmpNumber = bh;

            o.ShowDialog();
        }


        
        private void xz_Click(object sender, EventArgs e)
        {
            // Opens the add form non-modally with the same year and month defaults as this form,
            // so this grid is not reloaded when it closes.
            Pay_MonthSubsidyEntryBillAdd o = new Pay_MonthSubsidyEntryBillAdd();
             o.cmbYear.Items.Clear();
            o.cmbYear.Items.Add(DateTime.Today.Year-4);
            o.cmbYear.Items.Add(DateTime.Today.Year-3);
            o.cmbYear.Items.Add(DateTime.Today.Year-2);
            o.cmbYear.Items.Add(DateTime.Today.Year - 1);
            o.cmbYear.Items.Add(DateTime.Today.Year);
            o.cmbYear.SelectedIndex = 4;

            o.cmbPeriod.Text = System.DateTime.Today.Month.ToString();
       
            o.Show();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            // Confirmation comes before the row check, so the prompt appears even when no row is
            // current.
            if (MessageBox.Show("是否删除本条记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                long hitemid = 0;

                if (grdMain.CurrentRow == null) return;

                 hitemid = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hitemid")].Value);

                 // A zero hitemid, as from an empty or non-numeric cell, deletes nothing.
                 if (hitemid == 0) return;

                ClsCN ocn = new ClsCN();
                ocn.RunProc("delete Pay_MonthSubsidyEntryBill where hitemid=" + hitemid.ToString());
                MessageBox.Show("删除成功！", "提示");

                // Reloading shows the grid without the deleted row, and _ScrollValue keeps the
                // scroll position.
                Display();
            }

        }
        /// <summary>
        /// Last vertical scroll offset of grdMain, reused by Display after each reload.
        /// </summary>
        private int _ScrollValue = 0;

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Horizontal scrolling is ignored, so only the vertical position is restored.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                _ScrollValue = e.NewValue;
            }
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // Reruns the last query from oDlg's criteria without reopening the dialog.
            Display();
        }













    }
}
