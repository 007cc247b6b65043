/*
 * Shows a report for one department range and one year, filtered through the shared dialog oDlg.
 * After load, timer2 opens the dialog once. Confirming it, or pressing Enter, enables timer1,
 * whose tick runs Display. Display calls a stored procedure, binds the first result table to
 * grdMain, and hands the summable columns to oSumGrid, which fills grdSum through Total. Print and
 * preview each load a fresh Grid++ template named after the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using DAL;
using Model;
using System.Data.SqlClient;
using SQLHelper;
using Pub_Class;
using Pub_Control;
using BLL;

namespace PayM
{
    public partial class Pay_PayMentDeptYearReport : Form
    {
        public string ModName = "";
        public string ModCaption = "部门年度分析";
        /// <summary>
        /// Summing helper for the footer grid. It has no grids until the Load handler attaches
        /// grdMain and grdSum, so Total must not run before Load.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

       /// <summary>
       /// One dialog instance is kept for the form's life, so Display reads whatever its fields
       /// held when it was last confirmed.
       /// </summary>
       public Pay_YearToCashBillReportDlg oDlg = new Pay_YearToCashBillReportDlg();
        public Pay_PayMentDeptYearReport()
        {
            InitializeComponent();
        }




        #region "基础资料"
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }


        private int Fun_GetCol(string sCol)
        {
           return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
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

        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();

            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        /// <summary>
        /// Turning the timer off first means each enabling runs exactly one query.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                initGrid();
                Xt_Wait oWait = new Xt_Wait();
                // DoEvents lets the wait window paint before Display blocks the UI thread, and
                // lets the grid repaint before the window closes.
                oWait.Show();
                Application.DoEvents();
                Display();
                Application.DoEvents();
                oWait.Close();
                oWait.Dispose();
            }
        }


        private void Pay_PayMentDeptYearReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. KeyPreview, set on the form, passes keys from child controls
            // up to this handler.
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion "基础资料over"

        //"打印输出"
        #region "打印输出"
        grproLib.GridppReport Report;
     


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

        private void Sub_SetReport()
        {
            // A new report object is built on every print or preview, and the template file
            // <AppPath>/Report/<form Name>.grf must exist.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        //"打印输出 over"
        #endregion

        #region "验证过滤条件"
        private void initHeadCaption()
        {

          
        }

        private bool Fun_AllowQuery()
        {
            return true;
        }
        #endregion


        #region "显示"

        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet oDS = new DataSet();
            string sWhere = "";
            // Each value is quoted, with single quotes doubled, and prefixed by a comma. Start
            // department A, end department B and year Y give ",'A','B','Y'".
            sWhere = sWhere + "," +"'"+ oDlg.txtHDeptID.Text.Replace("'", "''") + "'";
            sWhere = sWhere + "," + "'" + oDlg.txtHEDeptID.Text.Replace("'", "''") + "'";
            sWhere = sWhere + "," + "'" + oDlg.cmbYear.Text.Trim().Replace("'", "''") + "'";

            // The string is never empty at this point, so the leading comma is always cut. The
            // example becomes "'A','B','Y'", which is the argument list for the procedure.
            if (sWhere.Trim().Length > 0)
            {
                sWhere = sWhere.Substring(1, sWhere.Length - 1);
            }

            oDS = oCN.RunProcReturn("exec h_p_PayMentDeptYearReport " + sWhere, "Gy_Czygl",ref ClsPub.sExeReturnInfo);
            // A null DataSet stops the query before any binding, so the previous grid contents
            // stay visible. The message adds whatever RunProcReturn wrote into
            // ClsPub.sExeReturnInfo.
            if (oDS == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！"+ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = oDS.Tables[0].DefaultView;

            string TotalCols = "";
            TotalCols = Gy_BaseFun.GetTotalCols(oDS);

            // The comma-separated result of GetTotalCols becomes the array of column names that
            // oSumGrid totals.
            string[] arrayStr = TotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(arrayStr);

            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);

            Xt_BaseBillFun.GetGrid(grdMain, this.Name);

            Total();
           
          
        }
        private void ReportBeforePostRecord()
        {
           
        }
        #endregion

        #region 报表事件
        private void ReportFetchRecordByDataTable()
        {

        }
        #endregion

        private void yc_Click(object sender, EventArgs e)
        {

        }
          

        /// <summary>
        /// timer2 starts enabled, and disabling it here keeps the filter dialog to a single
        /// automatic opening after the form appears.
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

       #region "计算合"

        private void Total()
        {
            // Skipping an empty grid or one with no columns keeps the footer from being totalled
            // before any data is bound.
            if(grdMain.Rows.Count>0 && grdMain.ColumnCount>0)
            {
            oSumGrid.SetGridsum();
            oSumGrid.Total();
            }
        }

        /// <summary>
        /// The footer is recomputed after each mouse-up on a cell and each column resize, so grdSum
        /// matches grdMain's current state.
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
        #endregion

    }
}
