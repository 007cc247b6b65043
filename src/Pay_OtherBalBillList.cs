/*
 * Lists the "other" payroll settlement bills from the view h_v_Pay_OtherBalBillList in a read-only
 * grid, with a totals grid under it, and runs bill actions on the selected row. At startup timer2
 * ticks once and shows the query dialog, unless sDlgWhere was already set; confirming the dialog
 * enables timer1, whose tick lays out the grid and calls Display. Display builds the SQL either
 * from the dialog's SqlStr or from sDlgWhere, binds the result, then counts bills and refreshes
 * totals. Each action reads hmainid from the current row, reloads the bill through the DAL class,
 * checks its state and reports failures from the shared ClsPub.sExeReturnInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;

namespace PayM
{
	public partial class Pay_OtherBalBillList : Form
	{
		/// <summary>
		/// Query dialog, replaced by a fresh instance on load, on each query and at startup.
		/// Display reads its SqlStr, frozen-column count and sort text, so it must be set before
		/// Display runs.
		/// </summary>
		public frmBillQueryCondition_New frmCondition;
		private DAL.ClsPay_OtherBalBill oBill = new DAL.ClsPay_OtherBalBill();
		private const string ViewName = "h_v_Pay_OtherBalBillList";
		private const string ModCaption = "工资结算单（其他）";
		/// <summary>
		/// Extra where fragment, each clause starting with " and". When it is non-empty, Display
		/// queries the view directly instead of using the dialog's SQL. Sub_FastQuery sets it for a
		/// single Display and then clears it. If it is set before the form shows, the startup
		/// dialog is skipped.
		/// </summary>
		public string sDlgWhere = "";
		/// <summary>
		/// Totals helper linked to grdMain and grdSum in Load. Its list of total columns is rebuilt
		/// on every Display.
		/// </summary>
		private ClsGridListSum oSumGrid = new ClsGridListSum();
		/// <summary>
		/// Holds the last bill editor opened, so Sub_ShowBill can read BillChange after the dialog
		/// closes.
		/// </summary>
		public Pay_OtherBalBill oFrm;
		/// <summary>
		/// The Security_Log calls below pass literal strings equal to these right names, not the
		/// constants, so editing a constant does not change the checks.
		/// </summary>
		public const string ModName = "2206";
		public const string ModRightName = "Pay_OtherBalBill";
		public const string ModRightNameEdit = "Pay_OtherBalBill_Edit";
		public const string ModRightNameCheck = "Pay_OtherBalBill_Check";
		public const string ModRightNameClose = "Pay_OtherBalBill_Close";
		public const string ModRightNameDelete = "Pay_OtherBalBill_Delete";
		public const string ModRightNameDrop = "Pay_OtherBalBill_Drop";
		public const string ModRightNameMoney = "Pay_OtherBalBill_Money";
		public const string ModRightNameQty = "Pay_OtherBalBill_Qty";
		private gregn6Lib.GridppReport Report;
		private Panel pPic;
		private Label lblCaption;
		private ToolStrip Tool;
		private ToolStripButton yl;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton cx;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tc;
		private ToolStripSeparator toolStripSeparator3;
		/// <summary>
		/// Deferred reload: enabling it runs initGrid and Display once on the next tick, because
		/// the tick handler disables it first.
		/// </summary>
		public Timer timer1;
		private ToolStripButton sx;
		private ToolStripButton dj;
		private ToolStripButton xz;
		private ToolStripButton sc;
		private ToolStripSeparator toolStripSeparator4;
		/// <summary>
		/// Enabled by the designer, so it ticks once after the form appears and drives the first
		/// query.
		/// </summary>
		private Timer timer2;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripButton mrlk;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton bclk;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton sh;
		private ToolStripButton qsh;
		private DataGridView grdMain;
		private Panel panel1;
		private Label lbljl;
		private Label lbldj;
		private DataGridView grdPrint;
		private DataGridView grdSum;
		private IContainer components = null;
		private ToolStripButton dc;
		private ToolStripButton shc;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripButton set;
		private ToolStripButton dy;
		private ToolStripButton xc;
		private ToolStripDropDownButton qt;
		private ToolStripMenuItem 关闭ToolStripMenuItem;
		private ToolStripMenuItem 反关闭ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem 审核ToolStripMenuItem;
		private ToolStripMenuItem 反审核ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripMenuItem 作废ToolStripMenuItem;
		private ToolStripMenuItem 撤销作废ToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private GroupBox groupBox1;
		private TextBox txtHEmpID;
		private Label label6;
		private TextBox txtHGroupID;
		private Label label5;
		private DateTimePicker dtpHBDate;
		private Label label2;
		private TextBox txtHDeptID;
		private DateTimePicker dtpHEDate;
		private Label label4;
		private Label label1;
		private Button btnOK;
		private TextBox txtHBillNo;
		private Label label3;

		public Pay_OtherBalBillList()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Applies the column layout stored under this form's Name.
		/// </summary>
		private void initGrid()
		{
			Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
		}

		/// <summary>
		/// Two query paths. With no fast-query fragment, it uses the dialog's SqlStr. Otherwise it
		/// selects from the view with "Where 1=1", so every appended fragment can begin with "
		/// and". Both paths sort by bill number descending, then hsubid, which keeps each bill's
		/// lines together for GraphLine.
		/// </summary>
		private void Display()
		{
			SQLHelper.ClsCN clsCN = new SQLHelper.ClsCN();
			string[] totalCols;
			DataSet dataSet;
			if (this.sDlgWhere == "")
			{
				// An empty SqlStr means no condition has been accepted yet, so the grid is left as
				// it is.
				if (this.frmCondition.SqlStr.Trim().Length == 0)
				{
					return;
				}
				string condition = "";
				// The shared condition from Sub_SQLWhere is appended directly after the dialog's
				// SQL, and the order by comes after both.
				Xt_BaseBillFun.Sub_SQLWhere(ref condition);
				string cmdText = this.frmCondition.SqlStr + condition + " order by 单据号 desc,hsubid ";
				dataSet = clsCN.RunProcReturn(cmdText, "h_v_Pay_OtherBalBillList", ref ClsPub.sExeReturnInfo);
			}
			else
			{
				string condition = "";
				Xt_BaseBillFun.Sub_SQLWhere(ref condition);
				// Example: sDlgWhere " and 部门 like '%A%'" gives "Select * from
				// h_v_Pay_OtherBalBillList Where 1=1 " + condition + " and 部门 like '%A%' order by
				// 单据号 desc,hsubid ".
				string cmdText = "Select * from h_v_Pay_OtherBalBillList Where 1=1 " + condition + this.sDlgWhere + " order by 单据号 desc,hsubid ";
				dataSet = clsCN.RunProcReturn(cmdText, "h_v_Pay_OtherBalBillList", ref ClsPub.sExeReturnInfo);
			}
			// A null DataSet means the query failed. The reason left in sExeReturnInfo is appended
			// to the message, and the old grid contents stay.
			if (dataSet == null)
			{
				MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
				return;
			}
			// Frozen columns are cleared before rebinding, and DisplayGrid then freezes the count
			// taken from the dialog.
			Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
			this.grdMain.DataSource = dataSet.Tables[0].DefaultView;
			// The comma list from GetTotalCols is split into names, so "a,b" becomes {"a","b"} and
			// those columns are summed.
			string totalCols2 = Gy_BaseFun.GetTotalCols(dataSet);
			char separator = Convert.ToChar(",");
			totalCols = totalCols2.Split(new char[1]
			{
				separator
			});
			this.oSumGrid.BuildTotalCols(totalCols);
			int num = 0;
			string Sort = "";
			num = ClsPub.isInt(this.frmCondition.txtFrozenCol.Text);
			Sort = this.frmCondition.cmbHComplete.Text;
			Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, Sort, num);
			// GraphLine and Total must run after binding, because they read the bound rows and
			// columns.
			this.GraphLine();
			this.Total();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Disabled first, so a single enable causes exactly one reload.
			this.timer1.Enabled = false;
			this.initGrid();
			this.Display();
		}

		private void tc_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void sx_Click(object sender, EventArgs e)
		{
			// Refresh reuses the current dialog's SqlStr. Because sDlgWhere is cleared after a
			// fast query, refreshing reruns the dialog query, not the fast one.
			this.timer1.Enabled = true;
		}

		private void dj_Click(object sender, EventArgs e)
		{
			this.Sub_ShowBill();
		}

		/// <summary>
		/// Does nothing when there is no current row or its hmainid is 0. The bill is reloaded from
		/// the database rather than taken from the grid, then shown read-only. Refresh is offered
		/// only when the editor reports BillChange, and it goes through timer1 so that it runs
		/// after this handler returns.
		/// </summary>
		private void Sub_ShowBill()
		{
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill billClass = new DAL.ClsPay_OtherBalBill();
					if (billClass.ShowBill(num, ref ClsPub.sExeReturnInfo))
					{
						this.oFrm = new Pay_OtherBalBill();
						this.oFrm.BillStatus = ClsPub.Enum_BillStatus.readonly_;
						this.oFrm.BillOld = billClass;
						this.oFrm.ShowDialog();
						if (this.oFrm.BillChange && MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
						{
							this.timer1.Enabled = true;
						}
					}
					else
					{
						MessageBox.Show("单据未找到", "提示");
					}
					billClass = null;
				}
			}
		}

		/// <summary>
		/// Finds a grdMain column index by column name.
		/// </summary>
		private int Fun_GetCol(string sCol)
		{
			return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
		}

		private void Pay_OtherBalBillList_Load(object sender, EventArgs e)
		{
			// Creating the dialog here means Display can read it even when the startup dialog is
			// skipped because sDlgWhere is preset.
			this.frmCondition = new frmBillQueryCondition_New();
			this.Text = "工资结算单（其他）";
			this.lblCaption.Text = this.Text;
			this.oSumGrid.ogrdMain = this.grdMain;
			this.oSumGrid.oGridsum = this.grdSum;
			this.initGrid();
		}

		private void grdMain_DblClick(object sender, EventArgs e)
		{
			this.Sub_ShowBill();
		}

		private void cx_Click(object sender, EventArgs e)
		{
			// A new dialog is made for each query. SetCondition resets Tag to "", so only an
			// explicit "OK" from the dialog triggers Display; cancelling leaves the grid
			// unchanged.
			this.frmCondition = new frmBillQueryCondition_New();
			this.SetCondition(this.frmCondition, "h_v_Pay_OtherBalBillList", this.Name);
			this.frmCondition.ShowDialog();
			if (this.frmCondition.Tag.ToString() == "OK")
			{
				this.Display();
			}
		}

		public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
		{
			frmCondition.Tag = "";
			frmCondition.ViewName = ViewName;
			frmCondition.ModName = Name;
		}

		private void xz_Click(object sender, EventArgs e)
		{
			// The list is not refreshed after a new bill is entered; use refresh.
			this.oFrm = new Pay_OtherBalBill();
			this.oFrm.ShowDialog();
		}

		private void sc_Click(object sender, EventArgs e)
		{
			this.Sub_DeleteBill();
		}

		/// <summary>
		/// Checks run in this order: delete right, a selected row, reload of the bill, open pay
		/// period, status not above 1, not yet audited, then user confirmation. For example, a bill
		/// with HBillStatus 2 is refused before any prompt. On success Display is called directly
		/// with the current filter.
		/// </summary>
		private void Sub_DeleteBill()
		{
			if (!ClsPub.Security_Log("Pay_OtherBalBill_Delete", 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill clsPay_OtherBalBill = new DAL.ClsPay_OtherBalBill();
					if (clsPay_OtherBalBill.ShowBill(num, ref ClsPub.sExeReturnInfo))
					{
						string text = "";
						int num2 = 0;
						int num3 = 0;
						// Returns false with the reason in text when the bill date falls outside
						// an allowed pay period. The two int outputs are not used here.
						if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(clsPay_OtherBalBill.omodel.HDate, ref num2, ref num3, ref text))
						{
							MessageBox.Show(text, "提示");
						}
						else if (clsPay_OtherBalBill.omodel.HBillStatus > 1)
						{
							MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
						}
						else if (clsPay_OtherBalBill.omodel.HChecker != "")
						{
							MessageBox.Show("单据已经审核,不能删除！", "提示");
						}
						else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
						{
							if (!clsPay_OtherBalBill.DeleteBill(clsPay_OtherBalBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
							{
								MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
							}
							else
							{
								this.Display();
							}
						}
					}
					else
					{
						MessageBox.Show("单据未找到", "提示");
					}
				}
			}
		}

		/// <summary>
		/// Startup path. Without a preset fragment the user must confirm the dialog, or the grid
		/// stays empty; with one, timer1 loads straight away.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			this.timer2.Enabled = false;
			if (this.sDlgWhere == "")
			{
				this.frmCondition = new frmBillQueryCondition_New();
				this.SetCondition(this.frmCondition, "h_v_Pay_OtherBalBillList", this.Name);
				this.frmCondition.ShowDialog();
				if (this.frmCondition.Tag.ToString() == "OK")
				{
					this.timer1.Enabled = true;
				}
			}
			else
			{
				this.timer1.Enabled = true;
			}
		}

		/// <summary>
		/// Stores the current column widths under this form's Name; mrlk restores the defaults for
		/// the same key.
		/// </summary>
		private void bclk_Click(object sender, EventArgs e)
		{
			Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
		}

		private void mrlk_Click(object sender, EventArgs e)
		{
			Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
		}

		/// <summary>
		/// Counts distinct bills from the hmainid/hsubid columns in the current sort. For example,
		/// 3 bills with 7 lines show "查询出 3 张单据" and "共有 7 条记录".
		/// </summary>
		private void GraphLine()
		{
			int colIndex = this.Fun_GetCol("hmainid");
			int colIndex2 = this.Fun_GetCol("hsubid");
			string sSortType = this.frmCondition.cmbHComplete.Text;
			long num = 0L;
			Xt_BaseBillFun.GraphLine(this.grdMain, colIndex, colIndex2, sSortType, ref num);
			this.lbldj.Text = "查询出 " + num + " 张单据";
			this.lbljl.Text = "共有 " + this.grdMain.RowCount + " 条记录";
		}

		private void sh_Click(object sender, EventArgs e)
		{
			this.Sub_CheckBill();
		}

		/// <summary>
		/// Refuses when HChecker, HCloseMan or HDeleteMan is non-blank after Trim, and these are
		/// expected to be non-null. A bill that cannot be reloaded reports the DAL reason. The grid
		/// is not refreshed after a successful audit.
		/// </summary>
		private void Sub_CheckBill()
		{
			if (!ClsPub.Security_Log("Pay_OtherBalBill_Check", 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill clsPay_OtherBalBill = new DAL.ClsPay_OtherBalBill();
					if (clsPay_OtherBalBill.ShowBill(num, ref ClsPub.sExeReturnInfo))
					{
						string text = "";
						int num2 = 0;
						int num3 = 0;
						if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(clsPay_OtherBalBill.omodel.HDate, ref num2, ref num3, ref text))
						{
							MessageBox.Show(text, "提示");
							return;
						}
						if (clsPay_OtherBalBill.omodel.HChecker.Trim() != "")
						{
							MessageBox.Show("单据已审核!不能再次审核", "提示");
							return;
						}
						if (clsPay_OtherBalBill.omodel.HCloseMan.Trim() != "")
						{
							MessageBox.Show("单据已关闭!不能再次审核", "提示");
							return;
						}
						if (clsPay_OtherBalBill.omodel.HDeleteMan.Trim() != "")
						{
							MessageBox.Show("单据已作废!不能再次审核", "提示");
							return;
						}
					}
					else
					{
						MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
						return;
					}
					if (clsPay_OtherBalBill.CheckBill(num, ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show("审核成功!", "提示");
					}
					else
					{
						MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
					}
				}
			}
		}

		/// <summary>
		/// Mirror of Sub_CheckBill that uses the same audit right. It requires a checker to be set
		/// and refuses closed or voided bills.
		/// </summary>
		private void Sub_AbandonCheck()
		{
			if (!ClsPub.Security_Log("Pay_OtherBalBill_Check", 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill clsPay_OtherBalBill = new DAL.ClsPay_OtherBalBill();
					if (clsPay_OtherBalBill.ShowBill(num, ref ClsPub.sExeReturnInfo))
					{
						string text = "";
						int num2 = 0;
						int num3 = 0;
						if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(clsPay_OtherBalBill.omodel.HDate, ref num2, ref num3, ref text))
						{
							MessageBox.Show(text, "提示");
							return;
						}
						if (clsPay_OtherBalBill.omodel.HChecker.Trim() == "")
						{
							MessageBox.Show("单据未审核!不需要反审核!", "提示");
							return;
						}
						if (clsPay_OtherBalBill.omodel.HCloseMan.Trim() != "")
						{
							MessageBox.Show("单据已关闭!不能再次审核", "提示");
							return;
						}
						if (clsPay_OtherBalBill.omodel.HDeleteMan.Trim() != "")
						{
							MessageBox.Show("单据已作废!不能再次审核", "提示");
							return;
						}
					}
					else
					{
						MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
						return;
					}
					if (clsPay_OtherBalBill.AbandonCheck(num, ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show("反审核成功!", "提示");
					}
					else
					{
						MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
					}
				}
			}
		}

		private void qsh_Click(object sender, EventArgs e)
		{
			this.Sub_AbandonCheck();
		}

		/// <summary>
		/// Runs on every grdMain repaint, so it must stay cheap.
		/// </summary>
		private void GraphicsGrid()
		{
			Xt_BaseBillFun.GraphicsGrid(this.grdMain);
		}

		private void grdMain_Paint(object sender, PaintEventArgs e)
		{
			this.GraphicsGrid();
		}

		/// <summary>
		/// Skipped when there are no rows or no columns, so an empty result leaves the totals row
		/// untouched.
		/// </summary>
		private void Total()
		{
			if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
			{
				this.oSumGrid.SetGridsum();
				this.oSumGrid.Total();
			}
		}

		/// <summary>
		/// Recomputed when a column width changes or the mouse is released, so the totals cells
		/// stay aligned under the main grid's columns.
		/// </summary>
		private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			this.Total();
		}

		private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			this.Total();
		}

		private void dc_Click(object sender, EventArgs e)
		{
			Gy_BaseFun.DataToExcel(base.Text, this.grdMain);
		}

		/// <summary>
		/// Only opens the template dialog for this bill type; no report is produced.
		/// </summary>
		private void set_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp gy_OpenTmp = new BLL.Gy_OpenTmp();
			gy_OpenTmp.sBillName = "2206";
			gy_OpenTmp.sBillModel = "工资结算单（其他）";
			gy_OpenTmp.ShowDialog();
		}

		/// <summary>
		/// Printing happens only when the template dialog returns OK. The chosen template is loaded
		/// first, and Print(true) then runs on Report.
		/// </summary>
		private void dy_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp gy_OpenTmp = new BLL.Gy_OpenTmp();
			gy_OpenTmp.sBillName = "2206";
			gy_OpenTmp.sBillModel = "工资结算单（其他）";
			gy_OpenTmp.ShowDialog();
			if (gy_OpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
			{
				this.Sub_SetReport(gy_OpenTmp.sOpenTmp);
				this.Report.Print(true);
			}
		}

		private void yl_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp gy_OpenTmp = new BLL.Gy_OpenTmp();
			gy_OpenTmp.sBillName = "2206";
			gy_OpenTmp.sBillModel = "工资结算单（其他）";
			gy_OpenTmp.ShowDialog();
			if (gy_OpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
			{
				this.Sub_SetReport(gy_OpenTmp.sOpenTmp);
				this.Report.PrintPreview(true);
			}
		}

		private void Sub_SetReport(string sOpenTmp)
		{
			Report = new gregn6Lib.GridppReport();
			Report.LoadFromFile(sOpenTmp);
			Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
		}

		private void ReportFetchRecordByDataTable()
		{
			// Passes the main grid and the hidden grdPrint to FillRecordToReport, which fills
			// Report's records from them.
			BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 0);
		}

		/// <summary>
		/// No state check is made on this screen; the DAL call decides and its reason is shown on
		/// failure. The grid is not refreshed afterwards.
		/// </summary>
		private void Sub_CloseBill()
		{
			if (!ClsPub.Security_Log("Pay_OtherBalBill_Close", 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill clsPay_OtherBalBill = new DAL.ClsPay_OtherBalBill();
					if (clsPay_OtherBalBill.CloseBill(num, ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show("关闭成功!", "提示");
					}
					else
					{
						MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
					}
				}
			}
		}

		private void Sub_Cancel()
		{
			if (!ClsPub.Security_Log("Pay_OtherBalBill_Close", 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill clsPay_OtherBalBill = new DAL.ClsPay_OtherBalBill();
					if (clsPay_OtherBalBill.CancelClose(num, ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show("反关闭成功!", "提示");
					}
					else
					{
						MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
					}
				}
			}
		}

		/// <summary>
		/// Void and restore use the Drop right, not the Close right.
		/// </summary>
		private void Sub_Cancelltion()
		{
			if (!ClsPub.Security_Log("Pay_OtherBalBill_Drop", 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill clsPay_OtherBalBill = new DAL.ClsPay_OtherBalBill();
					if (clsPay_OtherBalBill.Cancelltion(num, ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show("作废成功!", "提示");
					}
					else
					{
						MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
					}
				}
			}
		}

		private void Sub_AbandonCancelltion()
		{
			if (!ClsPub.Security_Log("Pay_OtherBalBill_Drop", 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long num = 0L;
			if (this.grdMain.CurrentRow != null)
			{
				num = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
				if (num != 0)
				{
					DAL.ClsPay_OtherBalBill clsPay_OtherBalBill = new DAL.ClsPay_OtherBalBill();
					if (clsPay_OtherBalBill.AbandonCancelltion(num, ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show("反作废成功!", "提示");
					}
					else
					{
						MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
					}
				}
			}
		}

		private void shc_Click(object sender, EventArgs e)
		{
		}

		private void xc_Click(object sender, EventArgs e)
		{
		}

		private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Sub_CloseBill();
		}

		private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Sub_Cancel();
		}

		private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Sub_CheckBill();
		}

		private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Sub_AbandonCheck();
		}

		private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Sub_Cancelltion();
		}

		private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Sub_AbandonCancelltion();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.Sub_FastQuery();
		}

		/// <summary>
		/// Each filled box adds one " and" clause. Quotes are doubled, so O'Neil is sent as
		/// O''Neil, and dates are written with ToShortDateString in the current culture. For
		/// example, only bill number 12 gives " and 单据号 like '%12%'". With no input it warns and
		/// returns without querying.
		/// </summary>
		private void Sub_FastQuery()
		{
			string text = "";
			// Checked follows the checkbox enabled by ShowCheckBox; unchecked means that side of
			// the date range is open.
			if (this.dtpHBDate.Checked)
			{
				text = text + " and 日期>='" + this.dtpHBDate.Value.ToShortDateString() + "'";
			}
			if (this.dtpHEDate.Checked)
			{
				text = text + " and 日期<='" + this.dtpHEDate.Value.ToShortDateString() + "'";
			}
			if (this.txtHBillNo.Text.Trim() != "")
			{
				text = text + " and 单据号 like '%" + this.txtHBillNo.Text.Replace("'", "''") + "%'";
			}
			if (this.txtHDeptID.Text.Trim() != "")
			{
				text = text + " and 部门 like '%" + this.txtHDeptID.Text.Replace("'", "''") + "%'";
			}
			if (this.txtHGroupID.Text.Trim() != "")
			{
				text = text + " and 班组 like '%" + this.txtHGroupID.Text.Replace("'", "''") + "%'";
			}
			if (this.txtHEmpID.Text.Trim() != "")
			{
				text = text + " and 职员 like '%" + this.txtHEmpID.Text.Replace("'", "''") + "%'";
			}
			if (text.Trim() == "")
			{
				MessageBox.Show("没有输入条件!");
				return;
			}
			// Set only for this one Display call, then cleared, so later refreshes return to the
			// dialog query.
			this.sDlgWhere = text;
			this.Display();
			this.sDlgWhere = "";
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the two timers, so disposing it stops them.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the toolbar, the caption panel, the quick-filter group, the
		/// fill-docked read-only grdMain, grdSum docked at the bottom, and a hidden 25x24 grdPrint.
		/// The 其他 drop-down that hosts close, reopen, audit and void items starts hidden, and
		/// timer2 is enabled here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Pay_OtherBalBillList));
			this.pPic = new Panel();
			this.panel1 = new Panel();
			this.lbljl = new Label();
			this.lbldj = new Label();
			this.lblCaption = new Label();
			this.Tool = new ToolStrip();
			this.dc = new ToolStripButton();
			this.toolStripSeparator10 = new ToolStripSeparator();
			this.set = new ToolStripButton();
			this.dy = new ToolStripButton();
			this.yl = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.cx = new ToolStripButton();
			this.sx = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.shc = new ToolStripButton();
			this.xc = new ToolStripButton();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.xz = new ToolStripButton();
			this.dj = new ToolStripButton();
			this.sc = new ToolStripButton();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.sh = new ToolStripButton();
			this.qsh = new ToolStripButton();
			this.qt = new ToolStripDropDownButton();
			this.关闭ToolStripMenuItem = new ToolStripMenuItem();
			this.反关闭ToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator11 = new ToolStripSeparator();
			this.审核ToolStripMenuItem = new ToolStripMenuItem();
			this.反审核ToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator14 = new ToolStripSeparator();
			this.作废ToolStripMenuItem = new ToolStripMenuItem();
			this.撤销作废ToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.tc = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.toolStripSeparator9 = new ToolStripSeparator();
			this.mrlk = new ToolStripButton();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.bclk = new ToolStripButton();
			this.toolStripSeparator8 = new ToolStripSeparator();
			this.timer1 = new Timer(this.components);
			this.timer2 = new Timer(this.components);
			this.grdMain = new DataGridView();
			this.grdPrint = new DataGridView();
			this.grdSum = new DataGridView();
			this.groupBox1 = new GroupBox();
			this.txtHEmpID = new TextBox();
			this.label6 = new Label();
			this.txtHGroupID = new TextBox();
			this.label5 = new Label();
			this.dtpHBDate = new DateTimePicker();
			this.label2 = new Label();
			this.txtHDeptID = new TextBox();
			this.dtpHEDate = new DateTimePicker();
			this.label4 = new Label();
			this.label1 = new Label();
			this.btnOK = new Button();
			this.txtHBillNo = new TextBox();
			this.label3 = new Label();
			this.pPic.SuspendLayout();
			this.panel1.SuspendLayout();
			this.Tool.SuspendLayout();
			((ISupportInitialize)this.grdMain).BeginInit();
			((ISupportInitialize)this.grdPrint).BeginInit();
			((ISupportInitialize)this.grdSum).BeginInit();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.pPic.BackColor = Color.White;
			this.pPic.BackgroundImage = (Image)componentResourceManager.GetObject("pPic.BackgroundImage");
			this.pPic.BackgroundImageLayout = ImageLayout.None;
			this.pPic.Controls.Add(this.panel1);
			this.pPic.Controls.Add(this.lblCaption);
			this.pPic.Dock = DockStyle.Top;
			this.pPic.Location = new Point(0, 50);
			this.pPic.Name = "pPic";
			this.pPic.Size = new Size(1248, 53);
			this.pPic.TabIndex = 15;
			this.panel1.Controls.Add(this.lbljl);
			this.panel1.Controls.Add(this.lbldj);
			this.panel1.Dock = DockStyle.Right;
			this.panel1.Location = new Point(1034, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(214, 53);
			this.panel1.TabIndex = 7;
			this.lbljl.AutoSize = true;
			this.lbljl.Location = new Point(24, 30);
			this.lbljl.Name = "lbljl";
			this.lbljl.Size = new Size(11, 12);
			this.lbljl.TabIndex = 1;
			this.lbljl.Text = " ";
			this.lbldj.AutoSize = true;
			this.lbldj.Location = new Point(24, 12);
			this.lbldj.Name = "lbldj";
			this.lbldj.Size = new Size(0, 12);
			this.lbldj.TabIndex = 0;
			this.lblCaption.AutoSize = true;
			this.lblCaption.BackColor = Color.Transparent;
			this.lblCaption.Cursor = Cursors.No;
			this.lblCaption.Font = new Font("宋体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblCaption.Location = new Point(12, 15);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new Size(98, 21);
			this.lblCaption.TabIndex = 4;
			this.lblCaption.Text = "单据列表";
			this.lblCaption.TextAlign = ContentAlignment.MiddleLeft;
			this.Tool.AutoSize = false;
			this.Tool.BackgroundImage = (Image)componentResourceManager.GetObject("Tool.BackgroundImage");
			this.Tool.BackgroundImageLayout = ImageLayout.Stretch;
			this.Tool.ImageScalingSize = new Size(22, 22);
			this.Tool.Items.AddRange(new ToolStripItem[]
			{
				this.dc,
				this.toolStripSeparator10,
				this.set,
				this.dy,
				this.yl,
				this.toolStripSeparator2,
				this.cx,
				this.sx,
				this.toolStripSeparator1,
				this.shc,
				this.xc,
				this.toolStripSeparator6,
				this.xz,
				this.dj,
				this.sc,
				this.toolStripSeparator5,
				this.sh,
				this.qsh,
				this.qt,
				this.toolStripSeparator4,
				this.tc,
				this.toolStripSeparator3,
				this.toolStripSeparator9,
				this.mrlk,
				this.toolStripSeparator7,
				this.bclk,
				this.toolStripSeparator8
			});
			this.Tool.Location = new Point(0, 0);
			this.Tool.Name = "Tool";
			this.Tool.Padding = new Padding(0);
			this.Tool.Size = new Size(1248, 50);
			this.Tool.Stretch = true;
			this.Tool.TabIndex = 16;
			this.Tool.Text = "toolStrip1";
			this.dc.AutoSize = false;
			this.dc.Image = (Image)componentResourceManager.GetObject("dc.Image");
			this.dc.ImageAlign = ContentAlignment.BottomCenter;
			this.dc.ImageScaling = ToolStripItemImageScaling.None;
			this.dc.ImageTransparentColor = Color.White;
			this.dc.Name = "dc";
			this.dc.Size = new Size(36, 47);
			this.dc.Text = "引出";
			this.dc.TextAlign = ContentAlignment.BottomCenter;
			this.dc.TextImageRelation = TextImageRelation.ImageAboveText;
			this.dc.Click += new EventHandler(this.dc_Click);
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new Size(6, 50);
			this.set.AutoSize = false;
			this.set.Image = (Image)componentResourceManager.GetObject("set.Image");
			this.set.ImageAlign = ContentAlignment.BottomCenter;
			this.set.ImageScaling = ToolStripItemImageScaling.None;
			this.set.ImageTransparentColor = Color.White;
			this.set.Name = "set";
			this.set.Size = new Size(36, 47);
			this.set.Text = "设置";
			this.set.TextAlign = ContentAlignment.BottomCenter;
			this.set.TextImageRelation = TextImageRelation.ImageAboveText;
			this.set.Click += new EventHandler(this.set_Click);
			this.dy.AutoSize = false;
			this.dy.Image = (Image)componentResourceManager.GetObject("dy.Image");
			this.dy.ImageAlign = ContentAlignment.BottomCenter;
			this.dy.ImageScaling = ToolStripItemImageScaling.None;
			this.dy.ImageTransparentColor = Color.White;
			this.dy.Name = "dy";
			this.dy.Size = new Size(36, 47);
			this.dy.Text = "打印";
			this.dy.TextAlign = ContentAlignment.BottomCenter;
			this.dy.TextImageRelation = TextImageRelation.ImageAboveText;
			this.dy.Click += new EventHandler(this.dy_Click);
			this.yl.AutoSize = false;
			this.yl.Image = (Image)componentResourceManager.GetObject("yl.Image");
			this.yl.ImageAlign = ContentAlignment.BottomCenter;
			this.yl.ImageScaling = ToolStripItemImageScaling.None;
			this.yl.ImageTransparentColor = Color.Magenta;
			this.yl.Name = "yl";
			this.yl.Size = new Size(36, 47);
			this.yl.Text = "预览";
			this.yl.TextAlign = ContentAlignment.BottomCenter;
			this.yl.TextImageRelation = TextImageRelation.ImageAboveText;
			this.yl.Click += new EventHandler(this.yl_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 50);
			this.cx.AutoSize = false;
			this.cx.Image = (Image)componentResourceManager.GetObject("cx.Image");
			this.cx.ImageAlign = ContentAlignment.BottomCenter;
			this.cx.ImageScaling = ToolStripItemImageScaling.None;
			this.cx.ImageTransparentColor = Color.White;
			this.cx.Name = "cx";
			this.cx.Size = new Size(36, 47);
			this.cx.Text = "查询";
			this.cx.TextAlign = ContentAlignment.BottomCenter;
			this.cx.TextImageRelation = TextImageRelation.ImageAboveText;
			this.cx.Click += new EventHandler(this.cx_Click);
			this.sx.AutoSize = false;
			this.sx.Image = (Image)componentResourceManager.GetObject("sx.Image");
			this.sx.ImageAlign = ContentAlignment.BottomCenter;
			this.sx.ImageScaling = ToolStripItemImageScaling.None;
			this.sx.ImageTransparentColor = Color.Magenta;
			this.sx.Name = "sx";
			this.sx.Size = new Size(36, 47);
			this.sx.Text = "刷新";
			this.sx.TextAlign = ContentAlignment.BottomCenter;
			this.sx.TextImageRelation = TextImageRelation.ImageAboveText;
			this.sx.Click += new EventHandler(this.sx_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 50);
			this.shc.AutoSize = false;
			this.shc.Image = (Image)componentResourceManager.GetObject("shc.Image");
			this.shc.ImageAlign = ContentAlignment.BottomCenter;
			this.shc.ImageScaling = ToolStripItemImageScaling.None;
			this.shc.ImageTransparentColor = Color.White;
			this.shc.Name = "shc";
			this.shc.Size = new Size(36, 47);
			this.shc.Text = "上查";
			this.shc.TextAlign = ContentAlignment.BottomCenter;
			this.shc.TextImageRelation = TextImageRelation.ImageAboveText;
			this.shc.Click += new EventHandler(this.shc_Click);
			this.xc.AutoSize = false;
			this.xc.Image = (Image)componentResourceManager.GetObject("xc.Image");
			this.xc.ImageAlign = ContentAlignment.BottomCenter;
			this.xc.ImageScaling = ToolStripItemImageScaling.None;
			this.xc.ImageTransparentColor = Color.White;
			this.xc.Name = "xc";
			this.xc.Size = new Size(36, 47);
			this.xc.Text = "下查";
			this.xc.TextAlign = ContentAlignment.BottomCenter;
			this.xc.TextImageRelation = TextImageRelation.ImageAboveText;
			this.xc.ToolTipText = "下查";
			this.xc.Click += new EventHandler(this.xc_Click);
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new Size(6, 50);
			this.xz.AutoSize = false;
			this.xz.Image = (Image)componentResourceManager.GetObject("xz.Image");
			this.xz.ImageAlign = ContentAlignment.BottomCenter;
			this.xz.ImageScaling = ToolStripItemImageScaling.None;
			this.xz.ImageTransparentColor = Color.Magenta;
			this.xz.Name = "xz";
			this.xz.Size = new Size(36, 47);
			this.xz.Text = "新增";
			this.xz.TextAlign = ContentAlignment.BottomCenter;
			this.xz.TextImageRelation = TextImageRelation.ImageAboveText;
			this.xz.Click += new EventHandler(this.xz_Click);
			this.dj.AutoSize = false;
			this.dj.Image = (Image)componentResourceManager.GetObject("dj.Image");
			this.dj.ImageAlign = ContentAlignment.BottomCenter;
			this.dj.ImageScaling = ToolStripItemImageScaling.None;
			this.dj.ImageTransparentColor = Color.White;
			this.dj.Name = "dj";
			this.dj.Size = new Size(36, 47);
			this.dj.Text = "单据";
			this.dj.TextAlign = ContentAlignment.BottomCenter;
			this.dj.TextImageRelation = TextImageRelation.ImageAboveText;
			this.dj.Click += new EventHandler(this.dj_Click);
			this.sc.AutoSize = false;
			this.sc.Image = (Image)componentResourceManager.GetObject("sc.Image");
			this.sc.ImageAlign = ContentAlignment.BottomCenter;
			this.sc.ImageScaling = ToolStripItemImageScaling.None;
			this.sc.ImageTransparentColor = Color.Magenta;
			this.sc.Name = "sc";
			this.sc.Size = new Size(36, 47);
			this.sc.Text = "删除";
			this.sc.TextAlign = ContentAlignment.BottomCenter;
			this.sc.TextImageRelation = TextImageRelation.ImageAboveText;
			this.sc.Click += new EventHandler(this.sc_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new Size(6, 50);
			this.sh.AutoSize = false;
			this.sh.Image = (Image)componentResourceManager.GetObject("sh.Image");
			this.sh.ImageAlign = ContentAlignment.BottomCenter;
			this.sh.ImageScaling = ToolStripItemImageScaling.None;
			this.sh.ImageTransparentColor = Color.Magenta;
			this.sh.Name = "sh";
			this.sh.Size = new Size(36, 47);
			this.sh.Text = "审核";
			this.sh.TextAlign = ContentAlignment.BottomCenter;
			this.sh.TextImageRelation = TextImageRelation.ImageAboveText;
			this.sh.Click += new EventHandler(this.sh_Click);
			this.qsh.AutoSize = false;
			this.qsh.Image = (Image)componentResourceManager.GetObject("qsh.Image");
			this.qsh.ImageAlign = ContentAlignment.BottomCenter;
			this.qsh.ImageScaling = ToolStripItemImageScaling.None;
			this.qsh.ImageTransparentColor = Color.Magenta;
			this.qsh.Name = "qsh";
			this.qsh.Size = new Size(36, 47);
			this.qsh.Text = "反审";
			this.qsh.TextAlign = ContentAlignment.BottomCenter;
			this.qsh.TextImageRelation = TextImageRelation.ImageAboveText;
			this.qsh.Click += new EventHandler(this.qsh_Click);
			ToolStripItem[] dropDownItems = new ToolStripItem[]
			{
				this.关闭ToolStripMenuItem,
				this.反关闭ToolStripMenuItem,
				this.toolStripSeparator11,
				this.审核ToolStripMenuItem,
				this.反审核ToolStripMenuItem,
				this.toolStripSeparator14,
				this.作废ToolStripMenuItem,
				this.撤销作废ToolStripMenuItem,
				this.toolStripMenuItem1
			};
			this.qt.DropDownItems.AddRange(dropDownItems);
			this.qt.Image = (Image)componentResourceManager.GetObject("qt.Image");
			this.qt.ImageAlign = ContentAlignment.BottomCenter;
			this.qt.ImageScaling = ToolStripItemImageScaling.None;
			this.qt.ImageTransparentColor = Color.White;
			this.qt.Name = "qt";
			this.qt.Size = new Size(42, 47);
			this.qt.Text = "其他";
			this.qt.TextAlign = ContentAlignment.BottomCenter;
			this.qt.TextImageRelation = TextImageRelation.ImageAboveText;
			this.qt.Visible = false;
			this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
			this.关闭ToolStripMenuItem.Size = new Size(118, 22);
			this.关闭ToolStripMenuItem.Text = "关闭";
			this.关闭ToolStripMenuItem.Click += new EventHandler(this.关闭ToolStripMenuItem_Click);
			this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
			this.反关闭ToolStripMenuItem.Size = new Size(118, 22);
			this.反关闭ToolStripMenuItem.Text = "反关闭";
			this.反关闭ToolStripMenuItem.Click += new EventHandler(this.反关闭ToolStripMenuItem_Click);
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new Size(115, 6);
			this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
			this.审核ToolStripMenuItem.Size = new Size(118, 22);
			this.审核ToolStripMenuItem.Text = "审核";
			this.审核ToolStripMenuItem.Click += new EventHandler(this.审核ToolStripMenuItem_Click);
			this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
			this.反审核ToolStripMenuItem.Size = new Size(118, 22);
			this.反审核ToolStripMenuItem.Text = "反审核";
			this.反审核ToolStripMenuItem.Click += new EventHandler(this.反审核ToolStripMenuItem_Click);
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new Size(115, 6);
			this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
			this.作废ToolStripMenuItem.Size = new Size(118, 22);
			this.作废ToolStripMenuItem.Text = "作废";
			this.作废ToolStripMenuItem.Click += new EventHandler(this.作废ToolStripMenuItem_Click);
			this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
			this.撤销作废ToolStripMenuItem.Size = new Size(118, 22);
			this.撤销作废ToolStripMenuItem.Text = "撤销作废";
			this.撤销作废ToolStripMenuItem.Click += new EventHandler(this.撤销作废ToolStripMenuItem_Click);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(115, 6);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new Size(6, 50);
			this.tc.AutoSize = false;
			this.tc.Image = (Image)componentResourceManager.GetObject("tc.Image");
			this.tc.ImageAlign = ContentAlignment.BottomCenter;
			this.tc.ImageScaling = ToolStripItemImageScaling.None;
			this.tc.ImageTransparentColor = Color.White;
			this.tc.Name = "tc";
			this.tc.Size = new Size(36, 47);
			this.tc.Text = "退出";
			this.tc.TextAlign = ContentAlignment.BottomCenter;
			this.tc.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tc.Click += new EventHandler(this.tc_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 50);
			this.toolStripSeparator9.Alignment = ToolStripItemAlignment.Right;
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new Size(6, 50);
			this.mrlk.Alignment = ToolStripItemAlignment.Right;
			this.mrlk.Image = (Image)componentResourceManager.GetObject("mrlk.Image");
			this.mrlk.ImageAlign = ContentAlignment.BottomCenter;
			this.mrlk.ImageScaling = ToolStripItemImageScaling.None;
			this.mrlk.ImageTransparentColor = Color.White;
			this.mrlk.Name = "mrlk";
			this.mrlk.Size = new Size(57, 47);
			this.mrlk.Text = "默认列宽";
			this.mrlk.TextAlign = ContentAlignment.BottomCenter;
			this.mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
			this.mrlk.Click += new EventHandler(this.mrlk_Click);
			this.toolStripSeparator7.Alignment = ToolStripItemAlignment.Right;
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new Size(6, 50);
			this.bclk.Alignment = ToolStripItemAlignment.Right;
			this.bclk.Image = (Image)componentResourceManager.GetObject("bclk.Image");
			this.bclk.ImageAlign = ContentAlignment.BottomCenter;
			this.bclk.ImageScaling = ToolStripItemImageScaling.None;
			this.bclk.ImageTransparentColor = Color.White;
			this.bclk.Name = "bclk";
			this.bclk.Size = new Size(57, 47);
			this.bclk.Text = "保存列宽";
			this.bclk.TextAlign = ContentAlignment.BottomCenter;
			this.bclk.TextImageRelation = TextImageRelation.ImageAboveText;
			this.bclk.Click += new EventHandler(this.bclk_Click);
			this.toolStripSeparator8.Alignment = ToolStripItemAlignment.Right;
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new Size(6, 50);
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			this.timer2.Enabled = true;
			this.timer2.Tick += new EventHandler(this.timer2_Tick);
			this.grdMain.AllowUserToAddRows = false;
			this.grdMain.AllowUserToDeleteRows = false;
			this.grdMain.BackgroundColor = SystemColors.InactiveCaption;
			this.grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdMain.Dock = DockStyle.Fill;
			this.grdMain.Location = new Point(0, 144);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowTemplate.Height = 23;
			this.grdMain.Size = new Size(1248, 368);
			this.grdMain.TabIndex = 19;
			this.grdMain.CellMouseUp += new DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
			this.grdMain.DoubleClick += new EventHandler(this.grdMain_DblClick);
			this.grdMain.Paint += new PaintEventHandler(this.grdMain_Paint);
			this.grdMain.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
			this.grdPrint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdPrint.Location = new Point(772, 146);
			this.grdPrint.Name = "grdPrint";
			this.grdPrint.RowTemplate.Height = 23;
			this.grdPrint.Size = new Size(25, 24);
			this.grdPrint.TabIndex = 8;
			this.grdPrint.Visible = false;
			this.grdSum.AllowUserToAddRows = false;
			this.grdSum.AllowUserToDeleteRows = false;
			this.grdSum.BackgroundColor = SystemColors.Control;
			this.grdSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdSum.Dock = DockStyle.Bottom;
			this.grdSum.Location = new Point(0, 512);
			this.grdSum.Name = "grdSum";
			this.grdSum.ReadOnly = true;
			this.grdSum.RowTemplate.Height = 23;
			this.grdSum.ScrollBars = ScrollBars.None;
			this.grdSum.Size = new Size(1248, 19);
			this.grdSum.TabIndex = 47;
			this.groupBox1.BackColor = Color.Lavender;
			this.groupBox1.Controls.Add(this.txtHEmpID);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtHGroupID);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.dtpHBDate);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtHDeptID);
			this.groupBox1.Controls.Add(this.dtpHEDate);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnOK);
			this.groupBox1.Controls.Add(this.txtHBillNo);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Dock = DockStyle.Top;
			this.groupBox1.Location = new Point(0, 103);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(1248, 41);
			this.groupBox1.TabIndex = 52;
			this.groupBox1.TabStop = false;
			this.txtHEmpID.Location = new Point(1026, 14);
			this.txtHEmpID.Name = "txtHEmpID";
			this.txtHEmpID.Size = new Size(122, 21);
			this.txtHEmpID.TabIndex = 12;
			this.label6.AutoSize = true;
			this.label6.Location = new Point(970, 18);
			this.label6.Name = "label6";
			this.label6.Size = new Size(53, 12);
			this.label6.TabIndex = 11;
			this.label6.Text = "职  员：";
			this.txtHGroupID.Location = new Point(841, 14);
			this.txtHGroupID.Name = "txtHGroupID";
			this.txtHGroupID.Size = new Size(122, 21);
			this.txtHGroupID.TabIndex = 10;
			this.label5.AutoSize = true;
			this.label5.Location = new Point(785, 18);
			this.label5.Name = "label5";
			this.label5.Size = new Size(53, 12);
			this.label5.TabIndex = 9;
			this.label5.Text = "班  组：";
			this.dtpHBDate.Checked = false;
			this.dtpHBDate.Format = DateTimePickerFormat.Short;
			this.dtpHBDate.Location = new Point(89, 14);
			this.dtpHBDate.Name = "dtpHBDate";
			this.dtpHBDate.ShowCheckBox = true;
			this.dtpHBDate.Size = new Size(122, 21);
			this.dtpHBDate.TabIndex = 3;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 18);
			this.label2.Name = "label2";
			this.label2.Size = new Size(65, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "开始日期：";
			this.txtHDeptID.Location = new Point(656, 14);
			this.txtHDeptID.Name = "txtHDeptID";
			this.txtHDeptID.Size = new Size(122, 21);
			this.txtHDeptID.TabIndex = 8;
			this.dtpHEDate.Checked = false;
			this.dtpHEDate.Format = DateTimePickerFormat.Short;
			this.dtpHEDate.Location = new Point(286, 14);
			this.dtpHEDate.Name = "dtpHEDate";
			this.dtpHEDate.ShowCheckBox = true;
			this.dtpHEDate.Size = new Size(122, 21);
			this.dtpHEDate.TabIndex = 5;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(600, 18);
			this.label4.Name = "label4";
			this.label4.Size = new Size(53, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "部  门：";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(415, 18);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "单据号：";
			this.btnOK.Location = new Point(1155, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(73, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "快速查询";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.txtHBillNo.Location = new Point(471, 14);
			this.txtHBillNo.Name = "txtHBillNo";
			this.txtHBillNo.Size = new Size(122, 21);
			this.txtHBillNo.TabIndex = 1;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(218, 18);
			this.label3.Name = "label3";
			this.label3.Size = new Size(65, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "结束日期：";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1248, 531);
			base.Controls.Add(this.grdMain);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.grdPrint);
			base.Controls.Add(this.grdSum);
			base.Controls.Add(this.pPic);
			base.Controls.Add(this.Tool);
			base.Name = "Pay_OtherBalBillList";
			this.Text = "工资结算单（其他）列表";
			base.WindowState = FormWindowState.Maximized;
			base.Load += new EventHandler(this.Pay_OtherBalBillList_Load);
			this.pPic.ResumeLayout(false);
			this.pPic.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.Tool.ResumeLayout(false);
			this.Tool.PerformLayout();
			((ISupportInitialize)this.grdMain).EndInit();
			((ISupportInitialize)this.grdPrint).EndInit();
			((ISupportInitialize)this.grdSum).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
