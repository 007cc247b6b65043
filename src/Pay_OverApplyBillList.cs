/*
 * Lists bill rows from the view h_v_Pay_OverApplyBillList in grdMain, with a totals strip in
 * grdSum, and lets the user open, add, delete, check, uncheck, close, reopen, void, unvoid, export
 * and print the bill under the current row. Loading starts with timer2, which the designer
 * enables: it shows the condition dialog, or goes straight on if sDlgWhere was preset. Either path
 * then enables timer1, whose tick runs initGrid and Display. Display takes its SQL from the dialog
 * or from sDlgWhere, binds the result, and then redraws the bill lines and totals. Each row action
 * reads hmainid from the current row and works on a freshly created ClsPay_OverApplyBill.
 */
namespace PayM
{
	using System;
	using System.Windows.Forms;
	using System.Data;
	using DBUtility;
	using SQLHelper;
	using Pub_Class;
	using BLL;
	using DAL;
	using gregn6Lib;

	/// <summary>
	/// Pay_OverApplyBillList 的摘要说明。
	/// </summary>
	public partial class Pay_OverApplyBillList : System.Windows.Forms.Form
	{
		#region 成员变量
		/// <summary>
		/// 过滤条件窗体
		/// </summary>
		public frmBillQueryCondition_New frmCondition;
		/// <summary>
		/// Passed to RunProcReturn and to the condition dialog; the fast-query SQL in Display
		/// spells the same view name out, so both must change together.
		/// </summary>
		const string ViewName = "h_v_Pay_OverApplyBillList";
		const string ModCaption="加班申请单";
		/// <summary>
		/// 单据类对象
		/// </summary>
		private ClsPay_OverApplyBill oBill=new ClsPay_OverApplyBill();
		/// <summary>
		/// 单据窗体
		/// </summary>
		public Pay_OverApplyBill oFrm;
		/// <summary>
		/// 模块编码
		/// </summary>
		public const string ModName = "2209";
		/// <summary>
		/// 模块权限点名称(新增单据与简单查看)
		/// </summary>
		public const string ModRightName = "Pay_OverApplyBill";
		/// <summary>
		/// 模块权限点名称(编辑单据)
		/// </summary>
		public const string ModRightNameEdit = "Pay_OverApplyBill_Edit";
		/// <summary>
		/// 模块权限点名称(审核单据)
		/// </summary>
		public const string ModRightNameCheck = "Pay_OverApplyBill_Check";
		/// <summary>
		/// 模块权限点名称(关闭或反关闭)
		/// </summary>
		public const string ModRightNameClose = "Pay_OverApplyBill_Close";
		/// <summary>
		/// 模块权限点名称(删除单据)
		/// </summary>
		public const string ModRightNameDelete = "Pay_OverApplyBill_Delete";
		/// <summary>
		/// 模块权限点名称(作废或反作废)
		/// </summary>
		public const string ModRightNameDrop = "Pay_OverApplyBill_Drop";
		/// <summary>
		/// 模块权限点名称(查看金额)
		/// </summary>
		public const string ModRightNameMoney = "Pay_OverApplyBill_Money";
		/// <summary>
		/// 模块权限点名称(查看数量)
		/// </summary>
		public const string ModRightNameQty = "Pay_OverApplyBill_Qty";
		/// <summary>
		/// sql过滤条件
		/// </summary>
		public string sDlgWhere="";
		/// <summary>
		/// Linked to grdMain and grdSum in Load; Display feeds it the total column names and Total
		/// recomputes it.
		/// </summary>
		private ClsGridListSum oSumGrid=new ClsGridListSum();

		#endregion
		/// <summary>
		/// 报表控件
		/// </summary>
		private GridppReport Report;
		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Only builds the controls; frmCondition stays null until the Load handler runs.
		/// </summary>
		public Pay_OverApplyBillList()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		
		#endregion
		/// <summary>
		/// The grid layout is keyed by the form's Name; it is re-applied on every timer1 tick
		/// before Display.
		/// </summary>
		private void initGrid()
		{
			Xt_BaseBillFun.initGridList(grdMain,this.Name);
		}

		/// <summary>
		/// 显示单据列表
		/// </summary>
		private void Display()
		{
			ClsCN oCn=new ClsCN();
			DataSet oDs;
			string strSql="";
			string strDlgWhere="";
			//系统内置的过滤条件
			Xt_BaseBillFun.Sub_SQLWhere(ref strDlgWhere);
			// An empty sDlgWhere means the SQL comes from the condition dialog; a non-empty one
			// means a fast query is running.
			if (this.sDlgWhere=="")
			{
				// When the dialog produced no SQL, nothing is queried and the grid keeps its
				// previous rows.
				if (frmCondition.SqlStr.Trim().Length==0)
					return;
				// Sorting by bill number descending, then hsubid, keeps all rows of one bill
				// together and in order.
				strSql=frmCondition.SqlStr+strDlgWhere+" order by 单据号 desc,hsubid ";
			}
			else
			{
				// The "1=1" lets each fragment start with " and". For example, sDlgWhere " and 部门
				// like '%A%'" gives "... Where 1=1 <built-in> and 部门 like '%A%' order by ...".
				strSql="Select * from h_v_Pay_OverApplyBillList Where 1=1 "+strDlgWhere +this.sDlgWhere + " order by 单据号 desc,hsubid ";
			}
			// On failure the error text lands in the shared ClsPub.sExeReturnInfo, which the
			// message below shows.
			oDs=oCn.RunProcReturn(strSql,ViewName,ref ClsPub.sExeReturnInfo);
			if (oDs==null)
			{
				MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！"+ClsPub.sExeReturnInfo);
				return;
			}
			// Frozen columns are released before rebinding; DisplayGrid sets them again from the
			// dialog's count.
			Xt_BaseBillFun.CancelFrozenCol(grdMain);
			grdMain.DataSource=oDs.Tables[0].DefaultView;
			string sTotalCol="";
			// The comma-separated total column list is split into names; for example, "a,b" gives
			// {"a","b"} for BuildTotalCols.
			sTotalCol=Gy_BaseFun.GetTotalCols(oDs);
			string[] sArr=sTotalCol.Split(System.Convert.ToChar(","));
			oSumGrid.BuildTotalCols(sArr);
			// The frozen count and status are read from frmCondition even on the fast-query path,
			// so the Load handler must have created it.
			int iFrozenCol=ClsPub.isInt(this.frmCondition.txtFrozenCol.Text);
			string sStatus=this.frmCondition.cmbHComplete.Text;
			Xt_BaseBillFun.DisplayGrid(grdMain,this.Name,sStatus,iFrozenCol);

			// Both steps run after binding because they read the newly loaded rows.
			GraphLine();
			Total();
		}



		/// <summary>
		/// timer1 works as a one-shot deferred refresh: it disables itself, so each enable causes
		/// exactly one reload.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Enabled=false;
			initGrid();
			Display();
		}

		private void tc_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Refresh goes through timer1, so initGrid runs again before Display.
		/// </summary>
		private void sx_Click(object sender, System.EventArgs e)
		{
			timer1.Enabled=true;
		}

		private void dj_Click(object sender, System.EventArgs e)
		{
			Sub_ShowBill();
		}

		/// <summary>
		/// 显示单据
		/// </summary>
		private void Sub_ShowBill()
		{
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			// The bill is found by the hmainid column of the current row; a value of 0 means there
			// is nothing to open.
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			// This local instance hides the oBill field.
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (oBill.ShowBill(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				oFrm=new Pay_OverApplyBill();
				// The bill form opens in query status with the already loaded bill.
				oFrm.BillStatus=ClsPub.Enum_BillStatus.BillQuery;
				oFrm.BillOld=oBill;
				oFrm.ShowDialog();
				//如果单据收单条件发生变化,提示是否刷新
				if (oFrm.BillChange)
				{
					// Only when the dialog reports a change is the user asked; OK triggers a
					// timer1 reload.
					if(MessageBox.Show("单据列表已经发生变化,是否刷新", "提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
					{timer1.Enabled=true;};
				}
			}
			else
			{
				MessageBox.Show("单据未找到","提示");
			}
			oBill=null;
		}
		/// <summary>
		/// 取行坐标
		/// </summary>
		/// <param name="sCol">要返回的列名</param>
		/// <returns></returns>
		private int Fun_GetCol(string sCol)
		{
			// Finds a column index by name in grdMain.
			return Xt_BaseBillFun.Fun_GetCol(sCol,grdMain);
		}

		private void Pay_OverApplyBillList_Load(object sender, System.EventArgs e)
		{
			// Created here so Display and GraphLine can read its controls even before any query
			// dialog has been shown.
			frmCondition = new frmBillQueryCondition_New();
			this.Text=ModCaption;
			lblCaption.Text=ModCaption;
			oSumGrid.ogrdMain=grdMain;
			oSumGrid.oGridsum=grdSum;
			initGrid();
		}

		private void grdMain_DblClick(object sender, System.EventArgs e)
		{
			
			Sub_ShowBill();
		}

		private void cx_Click(object sender, System.EventArgs e)
		{
			// A new dialog each time; only a Tag of "OK" runs Display, which is called directly
			// and so skips initGrid.
			frmCondition = new frmBillQueryCondition_New();
			SetCondition(frmCondition, ViewName, this.Name);
			frmCondition.ShowDialog();
			if (frmCondition.Tag.ToString()=="OK")
			{
				Display();
			}
		}
		public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
		{
			// Tag is cleared first so that only an explicit confirmation counts as "OK".
			frmCondition.Tag = "";
			frmCondition.ViewName = ViewName;
			frmCondition.ModName = Name;
		}


		private void xz_Click(object sender, System.EventArgs e)
		{
			// Opens a blank bill form; the list is not reloaded afterwards.
			oFrm=new Pay_OverApplyBill();
			oFrm.ShowDialog();
		}

		private void sc_Click(object sender, System.EventArgs e)
		{
			Sub_DeleteBill();
		}

		/// <summary>
		/// 删除单据
		/// </summary>
		private void Sub_DeleteBill()
		{
			//权限检查
			if (!ClsPub.Security_Log(ModRightNameDelete,1,true,ClsPub.CurUserName))
				return;
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			// An empty cell stops the action before the id conversion.
			if (grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value ==null)
				return;
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (oBill.ShowBill(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				//会计期间检查
				string sErrInfo="";
				int iYear=0;
				int iPeriod=0;
				// The accounting period is checked against the bill date; the year and period
				// outputs are not used here.
				if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate,ref iYear,ref iPeriod,ref sErrInfo))
				{
					MessageBox.Show(sErrInfo,"提示");
					return;
				}

				//单据完整性检查
				if (oBill.omodel.HBillStatus>1)
				{
					MessageBox.Show("单据当前处于不能删除状态,不能删除！","提示");
					return;
				}
				//审核性检查
				if (oBill.omodel.HChecker!="")
				{
					MessageBox.Show("单据已经审核,不能删除！","提示");
					return;
				}

				if (MessageBox.Show("确定要删除当前单据？","提示",MessageBoxButtons.OKCancel)==DialogResult.OK)
				{
					// Deletion uses HInterID from the loaded model rather than the grid id.
					if (!oBill.DeleteBill(oBill.omodel.HInterID,ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show(ClsPub.sExeReturnInfo,"提示");
						return;
					}
					// sDlgWhere is empty by now even after a fast query, so this reload reruns the
					// dialog's SQL, or does nothing if that SQL is empty.
					Display();
				}
			}
			else
			{
				MessageBox.Show("单据未找到","提示");
				return ;
			}
		}

		/// <summary>
		/// Fires once after the form opens. If a caller preset the public sDlgWhere, the dialog is
		/// skipped; if the dialog is cancelled, nothing loads.
		/// </summary>
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			timer2.Enabled=false;
			if (this.sDlgWhere=="")
			{
				frmCondition = new frmBillQueryCondition_New();
				SetCondition(frmCondition, ViewName, this.Name);
				frmCondition.ShowDialog();
				if (frmCondition.Tag.ToString()=="OK")
				{
					timer1.Enabled=true;
				}
			}
			else
			{
				timer1.Enabled=true;
			}
		}

		private void bclk_Click(object sender, System.EventArgs e)
		{
			// Column widths are saved under this form's Name; mrlk restores the defaults under the
			// same key.
			Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
		}

		private void mrlk_Click(object sender, System.EventArgs e)
		{
			Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
		}

		/// <summary>
		/// 画表格中的明细线
		/// </summary>
		private void GraphLine()
		{
			int iColMainid=Fun_GetCol("hmainid");
			int iColSubid=Fun_GetCol("hsubid");
			string sStatus=this.frmCondition.cmbHComplete.Text;
			long lngRecCount=0;
			// GraphLine reports the number of distinct bills in lngRecCount; the second label
			// shows the raw row count.
			Xt_BaseBillFun.GraphLine(grdMain,iColMainid,iColSubid,sStatus,ref lngRecCount);
			this.lbldj.Text="查询出 "+lngRecCount.ToString()+" 张单据";
			this.lbljl.Text="共有 "+this.grdMain.RowCount.ToString()+" 条记录";
		}

		private void sh_Click(object sender, System.EventArgs e)
		{
			Sub_CheckBill();
		}

		/// <summary>
		/// 审核当前行单据
		/// </summary>
		private void Sub_CheckBill()
		{
			//权限检查
			if (!ClsPub.Security_Log(ModRightNameCheck,1,true,ClsPub.CurUserName))
				return;
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			if (grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value ==null)
				return;
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (oBill.ShowBill(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				//会计期间检查
				string sErrInfo="";
				int iYear=0;
				int iPeriod=0;
				if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate,ref iYear,ref iPeriod,ref sErrInfo))
				{
					MessageBox.Show(sErrInfo,"提示");
					return;
				}
				//如果已经审核
				if (oBill.omodel.HChecker.Trim()!="")
				{
					MessageBox.Show("单据已审核!不能再次审核","提示");
					return;
				}
				//已经关闭
				if (oBill.omodel.HCloseMan.Trim()!="")
				{
					MessageBox.Show("单据已关闭!不能再次审核","提示");
					return;
				}
				//已经作废
				if (oBill.omodel.HDeleteMan.Trim()!="")
				{
					MessageBox.Show("单据已作废!不能再次审核","提示");
					return;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:"+ClsPub.sExeReturnInfo,"提示");
				return ;
			}
			// Checks by the grid id; the list is not reloaded, so the row shows its old state
			// until the next refresh.
			if (!oBill.CheckBill(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("审核失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return;
			}
			MessageBox.Show("审核成功!","提示");
		}
		/// <summary>
		/// 反审核当前行单据
		/// </summary>
		private void Sub_AbandonCheck()
		{
			//权限检查
			if (!ClsPub.Security_Log(ModRightNameCheck,1,true,ClsPub.CurUserName))
				return;
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			if (grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value ==null)
				return;
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (oBill.ShowBill(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				//会计期间检查
				string sErrInfo="";
				int iYear=0;
				int iPeriod=0;
				if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate,ref iYear,ref iPeriod,ref sErrInfo))
				{
					MessageBox.Show(sErrInfo,"提示");
					return;
				}
				//如果未审核
				if (oBill.omodel.HChecker.Trim()=="")
				{
					MessageBox.Show("单据未审核!不需要反审核!","提示");
					return;
				}
				//已经关闭
				if (oBill.omodel.HCloseMan.Trim()!="")
				{
					MessageBox.Show("单据已关闭!不能再次审核","提示");
					return;
				}
				//已经作废
				if (oBill.omodel.HDeleteMan.Trim()!="")
				{
					MessageBox.Show("单据已作废!不能再次审核","提示");
					return;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:"+ClsPub.sExeReturnInfo,"提示");
				return ;
			}
			// On success, as with checking, the grid is left unrefreshed.
			if (!oBill.AbandonCheck(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("反审核失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return;
			}
			MessageBox.Show("反审核成功!","提示");
		}


		private void qsh_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCheck();
		}
		/// <summary>
		/// 画表格中的分割线
		/// </summary>
		private void GraphicsGrid()
		{
			// Runs on every Paint of grdMain.
			Xt_BaseBillFun.GraphicsGrid(grdMain);
		}
		

		private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			GraphicsGrid();
		}

		private void Total()
		{
			// Skipped on an empty grid. The handlers below re-run it when column widths change or
			// the mouse is released, keeping grdSum aligned.
			if (grdMain.Rows.Count>0 && grdMain.ColumnCount>0)
			{
				oSumGrid.SetGridsum();
				oSumGrid.Total();
			}
		}
		private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			Total();
		}

		private void grdMain_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			Total();
		}

		private void dc_Click(object sender, System.EventArgs e)
		{
			// The export title is the form Text, which Load sets to ModCaption.
			DBUtility.Gy_BaseFun.DataToExcel(this.Text,grdMain);
		}

		private void set_Click(object sender, System.EventArgs e)
		{
			// Opens the template dialog with the module code and caption only; its result is
			// ignored here.
			Gy_OpenTmp oOpen=new Gy_OpenTmp();
			//设置加载单据指定路径和类型方式,如果是从数据库中获取则加载单据编码模块编码，加载方式为0
			oOpen.sBillName=ModName;
			oOpen.sBillModel=ModCaption;
			oOpen.ShowDialog();
		}

		private void dy_Click(object sender, System.EventArgs e)
		{
			//弹出选择模版界面
			Gy_OpenTmp oOpen=new Gy_OpenTmp();
			//设置加载单据指定路径和类型方式,如果是从数据库中获取则加载单据编码模块编码，加载方式为0
			oOpen.sBillName=ModName;
			oOpen.sBillModel=ModCaption;
			oOpen.ShowDialog();
			// Prints only when a template was confirmed; Sub_SetReport must run first so that
			// Report exists.
			if (oOpen.OKTag==ClsPub.Enum_OKTag.OK)
			{
				Sub_SetReport(oOpen.sOpenTmp);			
				Report.Print(true);
			}

		}


		private void yl_Click(object sender, System.EventArgs e)
		{
			//弹出选择模版界面
			Gy_OpenTmp oOpen=new Gy_OpenTmp();
			//设置加载单据指定路径和类型方式,如果是从数据库中获取则加载单据编码模块编码，加载方式为0
			oOpen.sBillName=ModName;
			oOpen.sBillModel=ModCaption;
			oOpen.ShowDialog();
			if (oOpen.OKTag==ClsPub.Enum_OKTag.OK)
			{
				Sub_SetReport(oOpen.sOpenTmp);			
				Report.PrintPreview(true);
			}
		}

		private void Sub_SetReport(string sOpenTmp)
		{
			// A new report object is built each time, so the FetchRecord handler is attached once
			// per report.
			Report = new GridppReport();
			Report.LoadFromFile(sOpenTmp);
			Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
		}
		
		

		


		/// <summary>
		/// 将列表数据写入报表
		/// </summary>
		private void ReportFetchRecordByDataTable()
		{
			// Fills the report from grdMain, using the hidden grdPrint with the argument 0.
			BLL.Utility.FillRecordToReport(this.Report,this.grdMain,this.grdPrint,0);
		}

		/// <summary>
		/// 关闭单据
		/// </summary>
		private void Sub_CloseBill()
		{
			//权限检查
			if (!ClsPub.Security_Log(ModRightNameClose,1,true,ClsPub.CurUserName))
				return;
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (!oBill.CloseBill(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("关闭失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return;
			}
			MessageBox.Show("关闭成功!","提示");
		}

		/// <summary>
		/// 反关闭单据
		/// </summary>
		private void Sub_Cancel()
		{
			//权限检查
			if (!ClsPub.Security_Log(ModRightNameClose,1,true,ClsPub.CurUserName))
				return;
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (!oBill.CancelClose(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("反关闭失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return;
			}
			MessageBox.Show("反关闭成功!","提示");

		}

		/// <summary>
		/// 作废单据
		/// </summary>
		private void Sub_Cancelltion()
		{
			//权限检查
			if (!ClsPub.Security_Log(ModRightNameDrop,1,true,ClsPub.CurUserName))
				return;
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (!oBill.Cancelltion(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("作废失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return;
			}
			MessageBox.Show("作废成功!","提示");
		}

		/// <summary>
		/// 反作废
		/// </summary>
		private void Sub_AbandonCancelltion()
		{
			//权限检查
			if (!ClsPub.Security_Log(ModRightNameDrop,1,true,ClsPub.CurUserName))
				return;
			long lngMainid=0;
			if (grdMain.CurrentRow == null) return;
			lngMainid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lngMainid==0)
				return;
			ClsPay_OverApplyBill oBill= new ClsPay_OverApplyBill();
			if (!oBill.AbandonCancelltion(lngMainid,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("反作废失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return;
			}
			MessageBox.Show("反作废成功!","提示");
		}

		private void shc_Click(object sender, System.EventArgs e)
		{
			//上查
		}

		private void xc_Click(object sender, System.EventArgs e)
		{
			//下查
		}

		private void 关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_CloseBill();
		}

		private void 反关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_Cancel();
		}

		private void 审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_CheckBill();
		}

		private void 反审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCheck();
		}

		private void 作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_Cancelltion();
		}

		private void 撤销作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCancelltion();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Sub_FastQuery();
		}

		/// <summary>
		/// 快速查询
		/// </summary>
		private void Sub_FastQuery()
		{
			// Each filled field adds an " and ..." fragment, and Display appends them after "1=1".
			string sWhere="";
			//开始日期
			if (dtpHBDate.Checked)
			{
				// Dates are written in the short date format of the current culture.
				sWhere=sWhere + " and 日期>='"+dtpHBDate.Value.ToShortDateString()+"'";
			}
			//结束日期
			if (dtpHEDate.Checked)
			{
				sWhere=sWhere + " and 日期<='"+dtpHEDate.Value.ToShortDateString()+"'";
			}
			//单据号
			if (this.txtHBillNo.Text.Trim()!="")
			{
				// Single quotes are doubled and the text is not trimmed. For example, " O'1"
				// becomes like '% O''1%', keeping the leading space.
				sWhere=sWhere + " and 单据号 like '%"+this.txtHBillNo.Text.Replace("'","''")+"%'";
			}
			//部门
			if (this.txtHDeptID.Text.Trim()!="")
			{
				sWhere=sWhere + " and 部门 like '%"+this.txtHDeptID.Text.Replace("'","''")+"%'";
			}
			//班组
			if (this.txtHGroupID.Text.Trim()!="")
			{
				sWhere=sWhere + " and 班组 like '%"+this.txtHGroupID.Text.Replace("'","''")+"%'";
			}
			//职员
			if (this.txtHEmpID.Text.Trim()!="")
			{
				sWhere=sWhere + " and 职员 like '%"+this.txtHEmpID.Text.Replace("'","''")+"%'";
			}

			// With no field filled, no query runs.
			if (sWhere.Trim()=="")
			{
				MessageBox.Show("没有输入条件!");
				return;
			}
			// sDlgWhere holds the fast condition only during this Display and is then cleared, so
			// later refreshes use the dialog's SQL again.
			this.sDlgWhere=sWhere;
			Display();
			this.sDlgWhere="";

		}
	}
}
