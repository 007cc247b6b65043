/*
 * Shows a product summary report whose query is driven by timers and a parameter dialog. The
 * timer2 tick, which the designer enables, opens oDlg once after the form starts. A confirmed
 * dialog, the query button or the Enter key only enables timer1. The timer1 tick then runs
 * Display, which calls a stored procedure with the dialog values, binds the result to grdMain and
 * fills the totals grid through oSumGrid. Printing and preview each load a report template named
 * after the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;

namespace PayM
{
    public partial class Pay_ProdWorkQtySumReport : Form
    {
		private grproLib.GridppReport Report;

		/// <summary>
		/// 菜单对象
		/// </summary>
		public string ModName = "";
		/// <summary>
		/// 菜单标题
		/// </summary>
		public string ModCaption = "产品汇总分析";

		/// <summary>
		/// Load points this helper at grdMain and grdSum. Display sets which columns it totals, and
		/// Total recomputes grdSum from it.
		/// </summary>
		ClsGridListSum oSumGrid = new ClsGridListSum();

		/// <summary>
		/// Kept for the life of the form, so the last dates and material range stay available to
		/// Display. IsOk equal to 1 means the user confirmed the dialog.
		/// </summary>
		public Pay_ProdWorkQtySumReportDlg oDlg = new Pay_ProdWorkQtySumReportDlg();

		public Pay_ProdWorkQtySumReport()
        {
            InitializeComponent();
		}

		private void initGrid()
		{
			Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
		}

		/// <summary>
		/// 获取表格中指定列名的列号
		/// </summary>
		/// <param name="sCol">列名</param>
		/// <returns>列号</returns>
		private int Fun_GetCol(string sCol)
		{
			return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
		}

		/// <summary>
		/// 退出
		/// </summary>
		private void tc_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Dlg显示查询
		/// </summary>
		private void cx_Click(object sender, EventArgs e)
		{
			// The query does not run here. Enabling timer1 defers it to the next tick.
			oDlg.ShowDialog();
			if (oDlg.IsOk == 1)
			{
				timer1.Enabled = true; 
			}
		}
		
		private void SetFormCaption()
		{
			this.Text = this.ModCaption;
			lblCaption.Text = this.Text;
			initGrid();
			// 显示标题文本内容
			initHeadCaption();
		}
		
		/// <summary>
		/// 打开时加载数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Frm_EasyReport_Load(object sender, EventArgs e)
		{
			SetFormCaption();
			//设置合计
			oSumGrid.ogrdMain = grdMain;
			oSumGrid.oGridsum = grdSum;
		}

		/// <summary>
		/// 显示查询目标结果
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// Disabling the timer first makes each request run the query only once.
			timer1.Enabled = false;
			if (Fun_AllowQuery())
			{
				initGrid();
                Xt_Wait wa = new Xt_Wait();
                wa.Show();
                // Lets the wait window paint before Display blocks the UI thread.
                Application.DoEvents();
				Display();
                Application.DoEvents();
                wa.Close();
                wa.Dispose();
			}
		}

		/// <summary>
		/// Enter键查询
		/// </summary>
		private void Pay_ProdWorkQtySumReport_KeyUp(object sender, KeyEventArgs e)
		{
			// 13 is Enter. KeyPreview on the form lets it catch the key from child controls. It
			// re-runs the query with the dialog's current values without reopening the dialog.
			if (e.KeyValue == 13)
			{
				timer1.Enabled = true;
			}
		}

		/// <summary>
		/// 默认列宽
		/// </summary>
		private void mrlk_Click(object sender, EventArgs e)
		{
			Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
		}

		/// <summary>
		/// 保存列宽
		/// </summary>
		private void bclk_Click(object sender, EventArgs e)
		{
			Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
		}

		/// <summary>
		/// 打印报表
		/// </summary>
		private void dy_Click(object sender, EventArgs e)
		{
			Sub_SetReport();
			Report.Print(true);
		}

		/// <summary>
		/// 报表预览
		/// </summary>
		private void view_Click(object sender, EventArgs e)
		{
			Sub_SetReport();
			Report.PrintPreview(true);
		}

		/// <summary>
		/// 按本窗体的模板建立报表，挂接取数事件
		/// </summary>
		private void Sub_SetReport()
		{
			// A new report object is built on every print or preview. It loads ClsPub.AppPath +
			// "/Report/" + the form Name + ".grf".
			Report = new grproLib.GridppReport();
			Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
			Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
			Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
		}

		/// <summary>
		/// 表头文本初始化
		/// </summary>
		private void initHeadCaption()
		{
		}

		/// <summary>
		/// 执行生成查询操作前的检查工作
		/// </summary>
		/// <returns>true - 无错误。false - 检查到错误</returns>
		private bool Fun_AllowQuery()
		{
			return true;
		}
		
		/// <summary>
		/// 处理查询动作
		/// </summary>
		private void Display()
		{
            DataSet oData = new DataSet();
			//表单数据查询调用/////////////////////////////
			SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();

			txtHBDate.Text = oDlg.dtpHBDate.Value.ToShortDateString();
			txtHEDate.Text = oDlg.dtpHEDate.Value.ToShortDateString();

            string sValue = "";
            // Each value is prefixed with a comma. Dates d1 and d2 with materials m1 and m2 give
            // ",'d1','d2','m1','m2'", and the Substring below drops the leading comma.
            sValue = sValue + "," + "'" + oDlg.dtpHBDate.Value.ToShortDateString() + "'";
            sValue = sValue + "," + "'" + oDlg.dtpHEDate.Value.ToShortDateString() + "'";
			// Doubling single quotes keeps a quote typed in the material box inside its SQL string
			// literal.
			sValue = sValue + "," + "'" + oDlg.txtHBMaterID.Text.Replace("'", "''") + "'";
			sValue = sValue + "," + "'" + oDlg.txtHEMaterID.Text.Replace("'", "''") + "'";

            if (sValue.Trim().Length > 0)
            {
                sValue = sValue.Substring(1, sValue.Length - 1);
            }

			// On a null result the message shows ClsPub.sExeReturnInfo and the grid keeps its
			// previous data.
			oData = oCN.RunProcReturn("exec h_p_Pay_ProdWorkQtySumReport_K3 " + sValue, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            if (oData == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
			this.grdMain.DataSource = oData.Tables[0].DefaultView;

			// The total columns come back as one comma-separated string, which is split into names
			// for BuildTotalCols.
			string strCols = Gy_BaseFun.GetTotalCols(oData);
			string[] strTmp = strCols.Split(Convert.ToChar(","));
			oSumGrid.BuildTotalCols(strTmp);
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
            Xt_BaseBillFun.GetGrid(grdMain, this.Name);
			//显示合计
			Total();
		  //表单数据查询调用结束/////////////////////////////
		}

		/// <summary>
		/// 生成报表数据
		/// </summary>
		private void ReportBeforePostRecord()
		{
		}
		
		/// <summary>
		/// 报表生成
		/// </summary>
		private void ReportFetchRecordByDataTable()
		{
		}

		private void yc_Click(object sender, EventArgs e)
		{

		}

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The designer enables this timer, so it fires after the form opens. Turning it off
            // first keeps the dialog from reopening on every later tick.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }

        private void Total()
        {
            // Skips summing only when the grid has no columns; an empty result is summed so the
            // totals row matches it.
            if (grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are recomputed after each mouse release on a cell.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Totals are recomputed when a column is resized.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
    }
}
