/*
 * Runs a stored procedure over a date range and a material-code range, shows the result in a
 * read-only grid with a totals grid docked below, and prints or previews through a Grid++ report
 * file. timer2 starts enabled, so its first tick opens the parameter dialog once; if the dialog
 * returns IsOk == 1, timer1 is enabled and its tick runs Display. The query button goes through
 * the same dialog-then-timer route, while Enter enables timer1 directly. The load handler wires
 * oSumGrid to both grids before any query, and Total reruns after cell clicks and column resizes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using grproLib;

namespace PayM
{
    public partial class Pay_InnerScrap : Form
    {
        private GridppReport Report;
        public string ModName = "";
        public string ModCaption = "产品内圈报废汇总分析";
        private System.ComponentModel.IContainer components;
        public Timer timer1;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton dy;
        private ToolStripButton view;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton cx;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator9;
        private Panel pPic;
        private Label lblCaption;
        private Timer timer2;
        private DataGridView grdMain;
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        private DataGridView grdSum;
        /// <summary>
        /// One dialog instance is kept for the form's life, so its dates and material codes hold
        /// their last values; Display reads them on every query, including Enter-triggered ones
        /// that skip the dialog.
        /// </summary>
        public Pay_InnerScrapDlg oDlg = new Pay_InnerScrapDlg();
        private Label label1;
        private Label label4;
        private Label txtHBDate;
        private Label txtHEDate;
        public Pay_InnerScrap()
        {
            InitializeComponent();
        }


        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            this.oDlg.ShowDialog();
            // The query runs on timer1's next tick, not inside this handler.
            if (this.oDlg.IsOk == 1) this.timer1.Enabled = true;

        }

        private void SetFormCaption()
        {
            this.Text = ModCaption;
            this.lblCaption.Text = this.Text;
          
            this.initGrid();
            //初始化标题字符显示
            this.initHeadCaption();

        }
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each enable produce a single query run.
            this.timer1.Enabled = false;
            if (this.Fun_AllowQuery() == true)
            {
                this.initGrid();
                // The wait window is shown and DoEvents lets it paint before the blocking Display
                // call.
                DBUtility.Xt_Wait oWair = new DBUtility.Xt_Wait();
                oWair.Show();
                Application.DoEvents();

                Display();
                Application.DoEvents();
                oWair.Close();
                oWair.Dispose();
            }
        }

        /// <summary>
        /// 在页面空白的地方按Enter键，执行查询操作
        /// </summary>
        private void Pay_InnerScrap_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Enter (key value 13) anywhere reaches this handler
            // and requeries with the dialog's current values, without reopening it.
            if (e.KeyValue == 13) this.timer1.Enabled = true;
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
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

        /// <summary>
        /// A fresh report object is built on each print or preview, loaded from AppPath/Report/
        /// plus the form's Name and ".grf", so saved layouts and templates share the form Name as
        /// key.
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


        private bool Fun_AllowQuery()
        {
            return true;
        }

        private void Display()
        {

            ClsCN clscn = new ClsCN();

            DataSet dd = new DataSet();
            this.txtHBDate.Text = this.oDlg.dtpHBDate.Value.ToShortDateString();
            this.txtHEDate.Text = this.oDlg.dtpHEDate.Value.ToShortDateString();
            // Each value is appended as ",'value'" and the leading comma is dropped afterwards;
            // for example parts 'A' and 'B' give ",'A','B'" and then "'A','B'".
            string sparam = "";
            sparam = sparam + ",'"+oDlg.dtpHBDate.Value.ToShortDateString()+"'";
            sparam = sparam + ",'"+oDlg.dtpHEDate.Value.ToShortDateString()+"'";
            // Single quotes in the material codes are doubled, so O'K is sent as 'O''K' inside the
            // SQL literal.
            sparam = sparam + ",'"+oDlg.txtHBMaterID.Text.Replace("'", "''")+"'";
            sparam = sparam + ",'" + oDlg.txtHEMaterID.Text.Replace("'", "''") + "'";

           
            // With four parts always appended the string is never empty here, so the first
            // character (a comma) is always removed.
            if (sparam.Trim().Length > 0)
            {
                sparam = sparam.Substring(1, sparam.Length - 1);
            }
            // A null DataSet means the call failed or returned nothing; ClsPub.sExeReturnInfo,
            // filled by reference, is appended to the message.
            dd = clscn.RunProcReturn("exec h_p_Pay_InnerScrap_K3 " + sparam, "Gy_Czygl",ref Pub_Class.ClsPub.sExeReturnInfo);
            if (dd == null)
            {
                System.Windows.Forms.MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            else
            {
                grdMain.DataSource = dd.Tables[0].DefaultView;

                string str = "";

                // GetTotalCols returns a comma-separated list of column names from the result,
                // which is split and handed to the sum helper as the columns to total.
                str = DBUtility.Gy_BaseFun.GetTotalCols(dd);
                char[] spearator = { Convert.ToChar(",") };
                string[] gridcol = str.Split(spearator);

                oSumGrid.BuildTotalCols(gridcol);
                // Column display and any saved widths are applied by form Name after binding, so
                // they act on the newly generated columns.
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name,"是", 0);
                DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);

                this.Total();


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

        }
        
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            this.oDlg.ShowDialog();
            if (this.oDlg.IsOk == 1) this.timer1.Enabled = true;

        }

        private void Total() {
            // Empty results or an unbound grid skip totalling, since the sum helper works from
            // grdMain's rows and columns.
            if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
            {
                this.oSumGrid.SetGridsum();
                this.oSumGrid.Total();

            }
        
        }
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Total();
        }

        /// <summary>
        /// Recomputing after a width change keeps the totals grid's columns in step with grdMain.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // GraphicsGrid is called on every repaint of grdMain.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }
    }
}
