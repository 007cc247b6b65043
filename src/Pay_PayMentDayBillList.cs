/*
 * Lists daily wage slips in a grid and runs actions on the selected slip. The enabled timer2 fires
 * once at start. It either opens the condition dialog or, when sDlgWhere is already set, enables
 * timer1, whose tick rebuilds the grid columns and calls Display. Display builds SQL from
 * frmCondition.SqlStr or from sDlgWhere, binds the result to grdMain, then GraphLine writes the
 * counts and Total fills grdSum through oSumGrid. Row actions read the hmainid cell of the current
 * row, check a right with Security_Log and call the bill object; print and preview first pick a
 * template with Gy_OpenTmp.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace PayM
{
	public partial class Pay_PayMentDayBillList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Condition dialog whose SqlStr, txtFrozenCol and cmbHComplete are read by Display and
		/// GraphLine; Load creates the first one, and cx_Click and timer2_Tick replace it, so it is
		/// non-null once the form has loaded.
		/// </summary>
		public DBUtility.frmBillQueryCondition_New frmCondition;
		/// <summary>
		/// Passed both to the condition dialog and to RunProcReturn as the table name; the
		/// quick-query branch of Display names the same view literally, so the two must change
		/// together.
		/// </summary>
		private const string ViewName="h_v_Pay_PayMentDayBillList";
		private const string ModCaption="日工资单";
		/// <summary>
		/// Module key passed with ModCaption to Gy_OpenTmp in set_Click, dy_Click and yl_Click.
		/// </summary>
		public const string ModName = "2236";
		/// <summary>
		/// Right names handed to Security_Log; here Delete, Check, Close and Drop are checked, with
		/// Check guarding both approve and unapprove, Close guarding close and reopen, and Drop
		/// guarding void and unvoid.
		/// </summary>
		public const string ModRightName = "Pay_PayMentDayBill";
		public const string ModRightNameEdit = "Pay_PayMentDayBill_Edit";
		public const string ModRightNameCheck = "Pay_PayMentDayBill_Check";
		public const string ModRightNameClose = "Pay_PayMentDayBill_Close";
		public const string ModRightNameDelete = "Pay_PayMentDayBill_Delete";
		public const string ModRightNameDrop = "Pay_PayMentDayBill_Drop";
		public const string ModRightNameMoney = "Pay_PayMentDayBill_Money";
		public const string ModRightNameQty = "Pay_PayMentDayBill_Qty";
		/// <summary>
		/// Last bill form opened; Sub_ShowBill reads its BillChange after the modal dialog returns
		/// to decide whether to offer a refresh.
		/// </summary>
		public Pay_PayMentDayBill oFrm;
		/// <summary>
		/// dy_Click and yl_Click call Sub_SetReport with the chosen template before calling Print
		/// or PrintPreview on this object.
		/// </summary>
		private gregn6Lib.GridppReport Report;
		private System.Windows.Forms.Panel pPic;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.ToolStrip Tool;
		private System.Windows.Forms.ToolStripButton yl;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton cx;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Enabling it requests a reload: the tick disables it, rebuilds the columns and calls
        /// Display, so the load runs after the current event handler has finished.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton sx;
		private System.Windows.Forms.ToolStripButton dj;
		private System.Windows.Forms.ToolStripButton xz;
		private System.Windows.Forms.ToolStripButton sc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Enabled at design time, so it fires once after the form is shown and starts the first
        /// query.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        /// <summary>
        /// Shared by Sub_CheckBill and Sub_AbandonCheck, which load the selected slip into it with
        /// ShowBill before acting; Sub_ShowBill and Sub_DeleteBill use a local instance instead.
        /// </summary>
        private DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
        /// <summary>
        /// Extra where-clause text in which every part starts with " and "; when it is non-empty
        /// Display queries the view directly instead of using the dialog SQL. Sub_FastQuery sets it
        /// only for the length of one Display call.
        /// </summary>
        public string sDlgWhere = "";
        private Label label1;
        private DataGridView grdMain;
        private Panel panel1;
        private Label lbljl;
        private Label lbldj;
        private DataGridView grdPrint;
        private DataGridView grdSum;
        /// <summary>
        /// Totals helper that Load links to grdMain and grdSum; Display calls BuildTotalCols before
        /// Total so it knows which columns to sum.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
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
        private Button btnOK;
        private TextBox txtHBillNo;
        private Label label3;
         /// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public Pay_PayMentDayBillList()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#region local functions

		

		/// <summary>
		/// Sets up grdMain's list columns, keyed by the form's Name; runs in Load and again before
		/// each timer-driven Display.
		/// </summary>
		private void initGrid()
		{
			DBUtility.Xt_BaseBillFun.initGridList(this.grdMain,this.Name);//列表方式初始
		}
		/// <summary>
		/// Queries the view and rebinds grdMain. Without quick-query text it relies on the dialog's
		/// SQL and returns silently when SqlStr is blank. The user filter from Sub_SQLWhere is
		/// appended in both branches, and ordering by bill number descending and then hsubid keeps
		/// the detail rows of each slip together.
		/// </summary>
		private void Display()
		{
			SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
			DataSet ds;
			string strSQL="";
			string sqlwhere = "";
			// Sub_SQLWhere fills sqlwhere by reference, and its text is placed directly after the
			// dialog SQL or after "Where 1=1".
			DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sqlwhere);
			if(this.sDlgWhere=="")
			{
				if (this.frmCondition.SqlStr.Trim().Length == 0) return;
				strSQL = this.frmCondition.SqlStr + sqlwhere + " order by 单据号 desc,hsubid ";
			}
			else
			{
				// "Where 1=1" lets each appended part start with " and ". Example: with only a
				// start date this reads Select * ... Where 1=1 [user filter] and 日期>='<date>'
				// order by 单据号 desc,hsubid.
				strSQL="Select * from h_v_Pay_PayMentDayBillList Where 1=1 "+ sqlwhere + sDlgWhere + " order by 单据号 desc,hsubid ";
			}
			// A null DataSet means the query failed; sExeReturnInfo holds the reason and is
			// appended to the message.
			ds = cn.RunProcReturn(strSQL, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
			if(ds==null)
			{
				MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！"+Pub_Class.ClsPub.sExeReturnInfo);
			}
			else
			{
				// Frozen columns are released before the new data is bound; DisplayGrid freezes
				// them again below.
				DBUtility.Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
				this.grdMain.DataSource = ds.Tables[0].DefaultView;
				string sTotalCol="";
				// GetTotalCols returns the columns to sum as one comma-separated string; for
				// example "A,B" splits into two names for BuildTotalCols.
				sTotalCol = DBUtility.Gy_BaseFun.GetTotalCols(ds);
				string[] strTotalCols = sTotalCol.Split(Convert.ToChar(","));
                //求和的字段
				this.oSumGrid.BuildTotalCols(strTotalCols);   //统计小计 
				
				// isInt turns the frozen-column text box into a count; DisplayGrid uses it
				// together with the completion choice from the dialog.
				int iFrozCol = Pub_Class.ClsPub.isInt(this.frmCondition.txtFrozenCol.Text);//冻结列数
				string sComplete = this.frmCondition.cmbHComplete.Text;
				DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain,this.Name,sComplete,iFrozCol);//冻结操作
				// GraphLine needs the data already bound, and Total runs last so grdSum reflects
				// the new rows.
				this.GraphLine();
				this.Total();
			}
		}
		
		#endregion

		#region override functions
		#endregion
		#region event functions
		/// <summary>
		/// Disabling first makes each enable produce exactly one reload.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			//在form显示出来后再加载数据
			this.timer1.Enabled = false;
			this .initGrid();//初始化动态创建的列表
			this.Display();
		}
		private void tc_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Refresh goes through timer1, so it reuses the last dialog SQL and rebuilds the columns
		/// instead of calling Display directly.
		/// </summary>
		private void sx_Click(object sender, System.EventArgs e)
		{
            this.timer1.Enabled = true;
        }
		
	
		private void dj_Click(object sender, System.EventArgs e)
		{
			Sub_ShowBill();
		}
		
		/// <summary>
		/// Opens the current row's slip in browse status. A missing current row or an id of 0 does
		/// nothing, and a failed ShowBill shows a not-found message. The dialog is modal, so
		/// BillChange is read only after it closes, and a confirmed refresh goes through timer1.
		/// </summary>
		private void Sub_ShowBill()
		{
			Int64 iRowID = 0;

			if(this.grdMain.CurrentRow==null)return;
			// Rows[CurrentRow.Index] reads hmainid from the focused row; every row action in this
			// class uses the same lookup.
			iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);//单据impid赋给irowid
			if(iRowID==0)return;
			DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
			if( oBill.ShowBill(iRowID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				this.oFrm = new Pay_PayMentDayBill();
				this.oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillBrowse;
				this.oFrm.BillOld = oBill;
				this.oFrm.ShowDialog();
				if(this.oFrm.BillChange == true)
				{
					if(MessageBox.Show("单据列表已经发生变化,是否刷新","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
					{
						this.timer1.Enabled=true;
					}
				}
			}
			else
			{
				MessageBox.Show("单据未找到","提示");
			}
			oBill = null;
		}

		/// <summary>
		/// Maps a column name to its index in grdMain; all row actions and GraphLine depend on the
		/// hmainid and hsubid columns being present.
		/// </summary>
		private int Fun_GetCol(string sCol)
		{
			return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol,this.grdMain);
		}
		/// <summary>
		/// Creates a dialog so frmCondition is non-null before timer2 replaces it, and links the
		/// totals helper to both grids before any Display runs.
		/// </summary>
		private void Pay_PayMentDayBillList_Load(object sender, System.EventArgs e)
		{
			this.frmCondition = new DBUtility.frmBillQueryCondition_New();
			this.Text = ModCaption;
			this.lblCaption.Text = ModCaption;
			this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
			this.initGrid();

		}
		private void grdMain_DblClick(object sender, System.EventArgs e)
		{
			Sub_ShowBill();
		}
		/// <summary>
		/// Builds a fresh dialog each time. SetCondition clears Tag, so only a dialog that sets Tag
		/// to "OK" leads to Display, which runs directly here without rebuilding the columns.
		/// </summary>
		private void cx_Click(object sender, System.EventArgs e)
		{
			//条件过滤
			this.frmCondition = new DBUtility.frmBillQueryCondition_New();
			this.SetCondition(this.frmCondition, ViewName, this.Name );
			this.frmCondition.ShowDialog();
			if (this.frmCondition.Tag.ToString() == "OK")
			{
				this.Display();
			}
			
		}
		/// <summary>
		/// Clears Tag so a dialog that is closed without confirming reads as not OK, then gives it
		/// the view and module name to query.
		/// </summary>
		public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition ,string ViewName , string Name)
		{
			frmCondition.Tag = "";
			frmCondition.ViewName = ViewName;
			frmCondition.ModName = Name;
		}

		/// <summary>
		/// Opens a blank bill form modally; the list is left as it is.
		/// </summary>
		private void xz_Click(object sender, System.EventArgs e)
		{
			oFrm = new Pay_PayMentDayBill();
			oFrm.ShowDialog();
		}

		private void sc_Click(object sender, System.EventArgs e)
		{
			this.Sub_DeleteBill();
		}

		/// <summary>
		/// Deletes the selected slip only after these pass in order: the delete right, a non-zero
		/// hmainid, a successful load, a date in an allowed pay period, a status no later than
		/// BillEdit, no checker, and user confirmation. Each failure shows a message and stops; a
		/// successful delete reloads the list at once with Display.
		/// </summary>
		private void Sub_DeleteBill()
		{
			if(!Pub_Class.ClsPub.Security_Log(Pay_PayMentDayBillList.ModRightNameDelete,(int) Pub_Class.ClsPub.Enum_FunPara.FunOpen,true,Pub_Class.ClsPub.CurUserName))
			{
				return;
			}
			Int64 iRowID = 0;

			if(this.grdMain.CurrentRow==null)return;
			iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

			if(iRowID==0)return;
			DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
			if( oBill.ShowBill(iRowID,ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				string sBeyondMsg = "";
				int iRet=0;
				int iPeriod=0;
				// Fun_AllowYearPeriod_Pay returns the reason in sBeyondMsg when the slip's date
				// falls outside an allowed period; iRet and iPeriod are filled but not read here.
				if(!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate,ref iRet,ref iPeriod,ref sBeyondMsg))
				{
					MessageBox.Show(sBeyondMsg,"提示");
					return;
				}
				// Statuses compare as integers, so any status ordered after BillEdit in
				// Enum_BillStatus blocks deletion.
				if(oBill.omodel.HBillStatus>(int)Pub_Class.ClsPub.Enum_BillStatus.BillEdit)
				{
					MessageBox.Show("单据当前处于不能删除状态,不能删除！","提示");
					return;
				}
				// A non-empty checker name marks the slip as approved, and an approved slip cannot
				// be deleted.
				if(oBill.omodel.HChecker != "")
				{
					MessageBox.Show("单据已经审核,不能删除！","提示");
					return;
				}
				if(MessageBox.Show("确定要删除当前单据？","提示",MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// Deletes by HInterID from the loaded model, which ShowBill filled from
					// iRowID.
					if(oBill.DeleteBill(oBill.omodel.HInterID,ref Pub_Class.ClsPub.sExeReturnInfo) == false)
					{
						MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo,"提示");
						return;
					}
					Display();
				}
			}
			else
			{
				MessageBox.Show("单据未找到","提示");
			}
		}

        /// <summary>
        /// Runs once at start. If sDlgWhere was set before the form was shown, the dialog is
        /// skipped and timer1 loads with that filter; otherwise the load happens only when the
        /// dialog returns OK.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            if (this.sDlgWhere == "")
            {
                this.frmCondition = new DBUtility.frmBillQueryCondition_New();
                this.SetCondition(this.frmCondition, ViewName, this.Name);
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
        /// Saves the current column widths under the form's Name; mrlk_Click restores the defaults
        /// under the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Passes the main and detail id columns to the shared GraphLine, which returns the slip
        /// count in iTotalDJ. lbldj shows that count and lbljl shows the grid's row count, so the
        /// two labels differ whenever a slip has several rows.
        /// </summary>
        private void GraphLine()
        {
            int iMainCol = Fun_GetCol("hmainid");
            int iSubCol = Fun_GetCol("hsubid");
            string sComplete = this.frmCondition.cmbHComplete.Text;
            Int64 iTotalDJ = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(this.grdMain,iMainCol,iSubCol,sComplete,ref iTotalDJ);
            this.lbldj.Text = "查询出 " + iTotalDJ.ToString()+" 张单据";
            this.lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";

        }

        private void sh_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        /// <summary>
        /// Approves the current slip. It needs the check right, a loaded slip in an allowed period,
        /// and no checker, closer or voider. Only then does CheckBill run, and its result is shown.
        /// The grid is not reloaded, so the new state appears after a refresh.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, (int)Pub_Class.ClsPub.Enum_FunPara.FunOpen, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 iRowID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (iRowID == 0) return;

            if (oBill.ShowBill(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                string sBeyondMsg = "";
                int iRet = 0;
                int iPeriod = 0;
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iRet, ref iPeriod, ref sBeyondMsg))
                {
                    MessageBox.Show(sBeyondMsg, "提示");
                    return;
                }
                // Because of Trim, a checker made only of spaces counts as not approved.
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }


                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }

                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.CheckBill(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Counterpart of Sub_CheckBill. It uses the same check right and requires the slip to be
        /// approved, not closed and not voided, then calls AbandonCheck; the grid is not reloaded
        /// afterwards.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, (int)Pub_Class.ClsPub.Enum_FunPara.FunOpen, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 iRowID = 0;
            if(this.grdMain.CurrentRow==null)return;
			iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (iRowID == 0) return;

            if (oBill.ShowBill(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                string sBeyondMsg = "";
                int iRet=0;
                int iPeriod=0;
                if(!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate,ref iRet,ref iPeriod,ref sBeyondMsg))
                {
                    MessageBox.Show(sBeyondMsg,"提示");
                    return;
                }
                if (oBill.omodel.HChecker.Trim() == "" )
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }

                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }

                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.AbandonCheck(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }
        /// <summary>
        /// Reapplies the shared grid styling; grdMain_Paint calls it on every repaint, so the
        /// styling stays after scrolling or resizing.
        /// </summary>
        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            this.GraphicsGrid();
        }
        /// <summary>
        /// Skips an empty grid or one without columns; otherwise SetGridsum runs before Total each
        /// time.
        /// </summary>
        private void Total()
        {
            //小计
            if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
            {
                this.oSumGrid.SetGridsum();
                this.oSumGrid.Total();
            }
        }

        /// <summary>
        /// Width changes and cell mouse-ups both recompute the totals row.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Total();
        }

        /// <summary>
        /// Exports grdMain's contents, passing the form caption along with the grid.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        /// <summary>
        /// Opens the template dialog for this module; the result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp opentemp = new BLL.Gy_OpenTmp();
            opentemp.sBillName = Pay_PayMentDayBillList.ModName;
            opentemp.sBillModel = Pay_PayMentDayBillList.ModCaption;
            opentemp.ShowDialog();

        }

        /// <summary>
        /// Only an OK result loads the chosen template into Report before it prints; cancelling
        /// does nothing.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            
            BLL.Gy_OpenTmp opentemp = new BLL.Gy_OpenTmp();
            opentemp.sBillName = Pay_PayMentDayBillList.ModName;
            opentemp.sBillModel = Pay_PayMentDayBillList.ModCaption;

            opentemp.ShowDialog();

            if (opentemp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(opentemp.sOpenTmp);
                this.Report.Print(true);
            }

            
        }
        /// <summary>
        /// Same template flow as dy_Click, but the report is previewed instead of printed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp opentemp = new BLL.Gy_OpenTmp();
            opentemp.sBillName = Pay_PayMentDayBillList.ModName;
            opentemp.sBillModel = Pay_PayMentDayBillList.ModCaption;

            opentemp.ShowDialog();

            if (opentemp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(opentemp.sOpenTmp);
                this.Report.PrintPreview(true); 
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        /// <summary>
        /// Fills Report's records from grdMain, with the hidden grdPrint as the second grid and 0
        /// as the last argument.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(
                this.Report,    //gridppreport
                this.grdMain,   //datagridview
                this.grdPrint,    //datagridview2         
                0);
        }

        /// <summary>
        /// Closes the selected slip after checking the close right and a non-zero id. Unlike
        /// approval, it loads nothing first and checks no status, so any rule is left to CloseBill;
        /// the grid is not reloaded.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, (int)Pub_Class.ClsPub.Enum_FunPara.FunOpen, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 iRowID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
 
            if (iRowID == 0) return;

            DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
            if (oBill.CloseBill(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }      
        }

        /// <summary>
        /// Reopens a closed slip under the same close right and id checks as Sub_CloseBill, leaving
        /// the rules to CancelClose.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, (int)Pub_Class.ClsPub.Enum_FunPara.FunOpen, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 iRowID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
 
            if (iRowID == 0) return;


            DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();

            if (oBill.CancelClose(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        
        }

        /// <summary>
        /// Voids the selected slip under the drop right after the id check, leaving the rules to
        /// Cancelltion.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, (int)Pub_Class.ClsPub.Enum_FunPara.FunOpen, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 iRowID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
 
            if (iRowID == 0) return;

            DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
         
            if (oBill.Cancelltion(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        
        }

        /// <summary>
        /// Reverses a void under the drop right after the id check, leaving the rules to
        /// AbandonCancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, (int)Pub_Class.ClsPub.Enum_FunPara.FunOpen, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 iRowID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iRowID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (iRowID == 0) return;

            DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
          
            if (oBill.AbandonCancelltion(iRowID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        
        }

        private void shc_Click(object sender, EventArgs e)
        {
            
        }

        private void xc_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// These menu handlers belong to the qt drop-down, which is hidden at design time, so they
        /// are reachable only when qt is made visible.
        /// </summary>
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
            Sub_FastQuery();
        }

        /// <summary>
        /// Builds a where fragment from the fields that are filled in, each part starting with "
        /// and ". Dates compare as short date strings, and text fields match with LIKE after
        /// doubling single quotes. Example: bill number O'K and department A give " and 单据号 like
        /// '%O''K%' and 部门 like '%A%'".
        /// </summary>
        private void Sub_FastQuery()
        {
            string sql = "";
            // Only a ticked picker adds a bound; with both ticked the range includes both end
            // dates.
            if (dtpHBDate.Checked == true)
            {
                sql = sql + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }       
            if (dtpHEDate.Checked == true)
            {
                sql = sql + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                sql = sql + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
           
            
            if (txtHDeptID.Text.Trim() != "")
            {
                sql = sql + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }

            if (txtHGroupID.Text.Trim() != "")
            {
                sql = sql + " and 班组 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                sql = sql + " and 职员 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            // With nothing filled in, no query runs and the grid keeps its old rows.
            if (sql.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            this.sDlgWhere = sql;
            this.Display();
            // Clearing it after Display means refresh and later timer loads go back to
            // frmCondition.SqlStr.
            this.sDlgWhere = "";
        }
		#endregion

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing components also disposes timer1 and timer2, which were created with that
			// container.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

        /// <summary>
        /// Lays out the form: Tool and pPic dock at the top, groupBox1 holds the quick-query
        /// fields, grdSum docks at the bottom and grdMain fills the rest. grdPrint and qt are
        /// hidden, and timer2 starts enabled while timer1 starts off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_PayMentDayBillList));
            this.pPic = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbljl = new System.Windows.Forms.Label();
            this.lbldj = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.dc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.sx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.shc = new System.Windows.Forms.ToolStripButton();
            this.xc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.dj = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHGroupID = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.panel1);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 50);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(1256, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(1042, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 53);
            this.panel1.TabIndex = 7;
            // 
            // lbljl
            // 
            this.lbljl.AutoSize = true;
            this.lbljl.Location = new System.Drawing.Point(24, 30);
            this.lbljl.Name = "lbljl";
            this.lbljl.Size = new System.Drawing.Size(11, 12);
            this.lbljl.TabIndex = 1;
            this.lbljl.Text = " ";
            // 
            // lbldj
            // 
            this.lbldj.AutoSize = true;
            this.lbldj.Location = new System.Drawing.Point(24, 12);
            this.lbldj.Name = "lbldj";
            this.lbldj.Size = new System.Drawing.Size(0, 12);
            this.lbldj.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 15);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(98, 21);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "单据列表";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.toolStripSeparator8});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1256, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 16;
            this.Tool.Text = "toolStrip1";
            // 
            // dc
            // 
            this.dc.AutoSize = false;
            this.dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
            this.dc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dc.ImageTransparentColor = System.Drawing.Color.White;
            this.dc.Name = "dc";
            this.dc.Size = new System.Drawing.Size(36, 47);
            this.dc.Text = "引出";
            this.dc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dc.Click += new System.EventHandler(this.dc_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(36, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(36, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(36, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // cx
            // 
            this.cx.AutoSize = false;
            this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
            this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cx.ImageTransparentColor = System.Drawing.Color.White;
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(36, 47);
            this.cx.Text = "查询";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // sx
            // 
            this.sx.AutoSize = false;
            this.sx.Image = ((System.Drawing.Image)(resources.GetObject("sx.Image")));
            this.sx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sx.Name = "sx";
            this.sx.Size = new System.Drawing.Size(36, 47);
            this.sx.Text = "刷新";
            this.sx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sx.Click += new System.EventHandler(this.sx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // shc
            // 
            this.shc.AutoSize = false;
            this.shc.Image = ((System.Drawing.Image)(resources.GetObject("shc.Image")));
            this.shc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.shc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.shc.ImageTransparentColor = System.Drawing.Color.White;
            this.shc.Name = "shc";
            this.shc.Size = new System.Drawing.Size(36, 47);
            this.shc.Text = "上查";
            this.shc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.shc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.shc.Click += new System.EventHandler(this.shc_Click);
            // 
            // xc
            // 
            this.xc.AutoSize = false;
            this.xc.Image = ((System.Drawing.Image)(resources.GetObject("xc.Image")));
            this.xc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xc.ImageTransparentColor = System.Drawing.Color.White;
            this.xc.Name = "xc";
            this.xc.Size = new System.Drawing.Size(36, 47);
            this.xc.Text = "下查";
            this.xc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xc.ToolTipText = "下查";
            this.xc.Click += new System.EventHandler(this.xc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(36, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // dj
            // 
            this.dj.AutoSize = false;
            this.dj.Image = ((System.Drawing.Image)(resources.GetObject("dj.Image")));
            this.dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dj.ImageTransparentColor = System.Drawing.Color.White;
            this.dj.Name = "dj";
            this.dj.Size = new System.Drawing.Size(36, 47);
            this.dj.Text = "单据";
            this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dj.Click += new System.EventHandler(this.dj_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(36, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(36, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(36, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator11,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(42, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qt.Visible = false;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(115, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(115, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(115, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(36, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(57, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(57, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 144);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(1256, 368);
            this.grdMain.TabIndex = 19;
            this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
            this.grdMain.DoubleClick += new System.EventHandler(this.grdMain_DblClick);
            this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(772, 146);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 8;
            this.grdPrint.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(0, 512);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(1256, 19);
            this.grdSum.TabIndex = 47;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Lavender;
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
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1256, 41);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.Location = new System.Drawing.Point(1026, 14);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(122, 21);
            this.txtHEmpID.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(970, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "职  员：";
            // 
            // txtHGroupID
            // 
            this.txtHGroupID.Location = new System.Drawing.Point(841, 14);
            this.txtHGroupID.Name = "txtHGroupID";
            this.txtHGroupID.Size = new System.Drawing.Size(122, 21);
            this.txtHGroupID.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(785, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "班  组：";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Checked = false;
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(89, 14);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.ShowCheckBox = true;
            this.dtpHBDate.Size = new System.Drawing.Size(122, 21);
            this.dtpHBDate.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "开始日期：";
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.Location = new System.Drawing.Point(656, 14);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(122, 21);
            this.txtHDeptID.TabIndex = 8;
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Checked = false;
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(286, 14);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.ShowCheckBox = true;
            this.dtpHEDate.Size = new System.Drawing.Size(122, 21);
            this.dtpHEDate.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(600, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "部  门：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(415, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "单据号：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(1155, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 24);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "快速查询";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.Location = new System.Drawing.Point(471, 14);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(122, 21);
            this.txtHBillNo.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(218, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "结束日期：";
            // 
            // Pay_PayMentDayBillList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1256, 531);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "Pay_PayMentDayBillList";
            this.Text = "工资结算单（单人）列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_PayMentDayBillList_Load);
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
