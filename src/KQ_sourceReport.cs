/*
 * Shows a report of unusual card swipes for a chosen year and period. On load the form sets its
 * caption and hands both grids to the summary helper. Right after startup, timer2 opens the shared
 * filter dialog once. Confirming that dialog enables timer1, whose tick runs Display. Display
 * calls the stored procedure `h_p_KQ_source`, binds the result to grdMain and refreshes the sum
 * row in grdSum. Pressing Enter repeats the query with the dialog's last values, and print or
 * preview load a report template named after the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;


namespace PayM
{
    public partial class KQ_sourceReport : Form
    {
        public KQ_sourceReport()
        {
            InitializeComponent();
        }
        #region//程序参数
        public string ModName = "";
        public string ModCaption = "异常刷卡查询";        
        /// <summary>
        /// Receives grdMain and grdSum in the Load handler. Display gives it the total columns, and
        /// Total redraws them into grdSum.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Created once per form, so the year and period the user picked stay set between queries.
        /// Display reads cmbYear and cmbPeriod from it.
        /// </summary>
        public Pay_PayMentSendListDlg oDlg = new Pay_PayMentSendListDlg();
        /// <summary>
        /// Replaced with a new instance by Sub_SetReport before every print or preview.
        /// </summary>
        private grproLib.GridppReport Report;
        #endregion

        #region 初始化
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }
        private Int32 Fun_GetCol(string sCol)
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
            // Only a confirmed dialog (IsOk equal to 1) starts a query.
            if (oDlg.IsOk == 1)
            {
                // The query itself runs in timer1_Tick.
                timer1.Enabled = true;  
             }
        }
        private void SetFormCaption()
        {
            //设置窗体标题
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
        #endregion


        #region 窗体事件
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off first, so each enabling of timer1 produces exactly one query.
            timer1.Enabled = false;
            if (Fun_AllowQuery() == true)
            {
                initGrid();
                Xt_Wait fwait = new Xt_Wait();
                fwait.Show();
                // Lets the wait window paint before Display blocks the UI thread with the database
                // call.
                Application.DoEvents();
                Display();
                Application.DoEvents();
                fwait.Close();
                fwait.Dispose();
            }
        }

        private void KQ_sourceReport_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Enter pressed in any control reaches here and
            // reruns the query without reopening the dialog.
            if (e.KeyValue == System.Convert.ToInt32(System.Windows.Forms.Keys.Enter))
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
            Report = new grproLib.GridppReport();
            // The template file is the Report folder under ClsPub.AppPath plus the form name with
            // a .grf extension.
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #endregion

        #region//自定义函数
        //设置表头标题
        private void initHeadCaption()
        {
        }

        //检查是否允许查询
        private bool Fun_AllowQuery()
        {
            return true;
        }
        //Grid显示
        private void Display()
        {
            SQLHelper.ClsCN SQLCN = new SQLHelper.ClsCN();
            DataSet DS = new DataSet();
            string ParentID = "";

            // Each single quote is doubled so the value stays inside its SQL literal. For year
            // 2024 and period 3, ParentID becomes ",'2024'" and then ",'2024','3'".
            ParentID = ParentID + ",'" + oDlg.cmbYear.Text.Trim().Replace("'", "''") + "'";
            ParentID = ParentID + ",'" + oDlg.cmbPeriod.Text.Trim().Replace("'", "''") + "'";

            if (ParentID.Trim().Length > 0)
            {
                // Drops the leading comma, turning ",'2024','3'" into "'2024','3'" as the
                // procedure's argument list.
                ParentID = ParentID.Substring(1, ParentID.Length - 1);
            }
            DS = SQLCN.RunProcReturn("exec h_p_KQ_source " + ParentID, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            if (DS == null)
            {
                // On a null result the grid keeps whatever it showed before.
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
           
            grdMain.DataSource = DS.Tables[0].DefaultView;
            string sTotalCol = "";
            // Returns a comma-separated list of column names, which is split and passed to the
            // summary helper.
            sTotalCol = Gy_BaseFun.GetTotalCols(DS);
            string[] ColArr = sTotalCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(ColArr);
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, @"是", 0);
            Xt_BaseBillFun.GetGrid(grdMain, this.Name);
            Total();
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

        private void timer2_Tick(object sender, EventArgs e)
        {//定时调用
            // Runs only once, because it disables its own timer before prompting.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
        private void Total()
        {
            // With no rows or no columns there is nothing to sum.
            if (grdMain.Rows.Count == 0) { return; }
            if (grdMain.ColumnCount == 0) { return; }
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The sum row is recomputed after mouse actions on the grid and after column resizes.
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
