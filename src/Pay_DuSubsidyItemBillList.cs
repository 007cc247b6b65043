/*
 * Drives a bill list window in which every action starts from the selected grid row's hmainid and
 * goes through ClsPay_DuSubsidyItemBill. On startup timer2 fires once and opens the
 * query-condition dialog; a confirmed dialog enables timer1, whose tick runs Display. Display is
 * the single loader for the grid and the sum grid: it uses either the condition dialog's SQL or
 * the quick-filter fragment held in sDlgWhere. Delete, approve and revoke each check the user's
 * right first, then load the bill to test its pay period and status, and only then call the bill
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using gregn6Lib;
using BLL;
using DAL;
using Pub_Class;
using SQLHelper;
namespace PayM
{
	public partial class Pay_DuSubsidyItemBillList : System.Windows.Forms.Form
	{
        private ClsPay_DuSubsidyItemBill oBill = new ClsPay_DuSubsidyItemBill();
        /// <summary>
        /// Extra WHERE fragment, each clause starting with " and". When it is non-empty, Display
        /// and timer2 skip the condition dialog's SQL and query the view with this fragment
        /// instead.
        /// </summary>
        public string sDlgWhere = "";
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// View queried by the quick filter; also handed to the condition dialog as its ViewName.
        /// </summary>
        private const string ViewName = "h_v_Pay_DuSubsidyItemBillList";
        private const string ModCaption = "扣补项目费用单";
        public const string ModName = "2233";
        public const string ModRightName = "Pay_DuSubsidyItemBill";
        public const string ModRightNameEdit = "Pay_DuSubsidyItemBill_Edit";
        public const string ModRightNameCheck = "Pay_DuSubsidyItemBill_Check";
        public const string ModRightNameClose = "Pay_DuSubsidyItemBill_Close";
        public const string ModRightNameDelete = "Pay_DuSubsidyItemBill_Delete";
        public const string ModRightNameDrop = "Pay_DuSubsidyItemBill_Drop";
        public const string ModRightNameMoney = "Pay_DuSubsidyItemBill_Money";
        public const string ModRightNameQty = "Pay_DuSubsidyItemBill_Qty";
        public Pay_DuSubsidyItemBill oFrm;
        //打印
        private GridppReport Report;
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton sx;
        private System.Windows.Forms.ToolStripButton dj;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbljl;
        private System.Windows.Forms.Label lbldj;
        private System.Windows.Forms.DataGridView grdPrint;
        /// <summary>
        /// Keeps the totals row: linked to grdMain and grdSum in the Load handler and given the
        /// numeric columns by Display.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        private DataGridView grdSum;
        private ToolStripButton dc;
        private ToolStripButton shc;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton set;
        private ToolStripButton dy;
        private ToolStripButton xc;
        private GroupBox groupBox1;
        private DateTimePicker dtpHBDate;
        private Label label2;
        private TextBox txtHDeptID;
        private DateTimePicker dtpHEDate;
        private Label label4;
        private Label label1;
        private Button btnOK;
        private TextBox txtHBillNo;
        private Label label3;
        private TextBox txtHEmpID;
        private Label label6;
        private TextBox txtHGroupID;
        private Label label5;
		private System.ComponentModel.IContainer components = null;

		public Pay_DuSubsidyItemBillList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        #region 初始化


        /// <summary>
        /// Prepares grdMain's layout for this form, keyed by the form Name, so the saved widths
        /// (bclk) and the default widths (mrlk) use the same key.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        #endregion
        #region 引入数据
        /// <summary>
        /// Reloads grdMain. It picks the SQL source, runs it against ViewName, rebinds the grid,
        /// hands the summable columns to oSumGrid, reapplies the freeze and grid layout, and then
        /// refreshes the counters and totals.
        /// </summary>
        private void Display()
        {
            ClsCN oSql = new ClsCN();
            DataSet obds;
            string sqlstr = "";
            string sWhere = "";
            // Xt_BaseBillFun.Sub_SQLWhere adds its own fragment, which is appended on both paths
            // below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            // An empty sDlgWhere means a normal query: the condition dialog must already hold SQL,
            // or the method returns and leaves the current grid as it is.
            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;
                sqlstr = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets every fragment begin with " and". The sort puts bill numbers in
                // descending order and keeps each bill's detail rows (hsubid) together in
                // ascending order.
                sqlstr = "Select * from h_v_Pay_DuSubsidyItemBillList Where 1=1 " + sWhere + sDlgWhere
                + " order by 单据号 desc,hsubid ";
            }

            // A null DataSet shows the message together with sExeReturnInfo, and the grid keeps
            // its previous data.
            obds = oSql.RunProcReturn(sqlstr, ViewName, ref ClsPub.sExeReturnInfo);
            if (obds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are released before the new view is bound; DisplayGrid below applies
            // the freeze again using the count from the condition dialog.
            Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
            this.grdMain.DataSource = obds.Tables[0].DefaultView;
            string TotalCols = "";
            TotalCols = Gy_BaseFun.GetTotalCols(obds);
            // GetTotalCols returns a comma-separated list of column names; splitting it gives
            // oSumGrid the columns it should sum.
            string[] TotalColsAry = TotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(TotalColsAry);
            // The frozen-column count and the completion filter are read from frmCondition on both
            // paths, so a condition dialog must exist even for a quick query.
            int FrozenCount = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sComplete, FrozenCount);
            // GraphLine runs before Total so the bill and row counters match the newly bound rows.
            GraphLine();
            Total();
        }

        /// <summary>
        /// The timer is turned off first so Display runs once per enable; enabling timer1 is how
        /// other handlers ask for a reload after their own event has finished.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            Display();
        }
        #endregion
        #region 退出
        private void tc_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion
        #region 刷新
        private void sx_Click(object sender, System.EventArgs e)
        {
            // Re-runs Display with the current frmCondition SQL, or with sDlgWhere if a caller has
            // set it.
            timer1.Enabled = true;
        }
        #endregion
        #region 查看单据
        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the selected bill in the bill form in CheckBill status. A missing current row or
        /// an hmainid of 0 ends the method without a message. After the modal form closes, a
        /// BillChange flag offers a reload through timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            long lMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            // Fun_GetCol resolves the hmainid column index by name, so the method still works when
            // the column order changes.
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            ClsPay_DuSubsidyItemBill oBill = new ClsPay_DuSubsidyItemBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_DuSubsidyItemBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.CheckBill;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // BillChange is read only after ShowDialog returns, so the reload offer reflects
                // whatever the user did in the bill form.
                if (oFrm.BillChange)
                {
                    if (System.Windows.Forms.MessageBox.Show("单据列表已经发生变化,是否刷新", "提示",
                        System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        timer1.Enabled = true;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }
        /// <summary>
        /// Turns a column name into its index in grdMain through Xt_BaseBillFun.Fun_GetCol.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        #endregion

        #region  页面加载
        /// <summary>
        /// Runs before timer2's first tick, so frmCondition, the captions and the sum-grid links
        /// are all in place before any query.
        /// </summary>
        private void Pay_DuSubsidyItemBillList_Load(object sender, System.EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }
        #endregion
        #region 双击浏览
        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        #endregion
        #region 查询
        /// <summary>
        /// Each query builds a new condition dialog; Display and GraphLine then read SqlStr,
        /// txtFrozenCol and cmbHComplete from this new instance.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            //设置条件
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // SetCondition clears Tag first, so closing the dialog in any way other than OK leaves
            // the grid unchanged.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Prepares a condition dialog for this list. Tag is reset to "" so that only the dialog
        /// itself can mark it "OK"; ViewName and ModName tell the dialog which view and module it
        /// serves.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        #endregion
        #region 新增
        /// <summary>
        /// Opens an empty bill form modally; the list is not reloaded afterwards.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            oFrm = new Pay_DuSubsidyItemBill();
            oFrm.ShowDialog();
        }
        #endregion
        #region 删除
        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the selected bill. The order of checks is right, pay period allowed for the
        /// bill's HDate, HBillStatus not above 1, no checker, and user confirmation. Only a
        /// successful DeleteBill reloads the grid.
        /// </summary>
        private void Sub_DeleteBill()
        {
            // A false Security_Log result for the delete right ends the method with no further
            // prompt from this form.
            if (!(ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Restrict.Logic, true, ClsPub.CurUserName)))
            {
                return;
            }
            long lMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            ClsPay_DuSubsidyItemBill oBill = new ClsPay_DuSubsidyItemBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int lyear = 0;
                int lPeriod = 0;
                // Fun_AllowYearPeriod_Pay decides from the bill's HDate whether its pay period is
                // open, and fills sMsg with the reason when it is not.
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref lyear, ref lPeriod, ref sMsg) == false)
                {
                    System.Windows.Forms.MessageBox.Show(sMsg, "提示");
                    return;
                }
                // An HBillStatus of 2 or more blocks deletion; 0 and 1 pass on to the approval
                // check.
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // The delete uses HInterID from the reloaded model rather than the hmainid
                    // read from the grid; on failure the message from sExeReturnInfo is shown and
                    // the grid stays as it was.
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        Display();
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("单据未找到", "提示");
            }
        }

        #endregion

        /// <summary>
        /// Starts the form. It fires once because it disables itself. An empty sDlgWhere opens the
        /// condition dialog and loads only after OK. A caller that set sDlgWhere before showing the
        /// form gets a direct load through timer1.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New();
                //设置条件
                SetCondition(frmCondition, ViewName, this.Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                timer1.Enabled = true;
            }
        }
        #region 列宽设置
        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion
        /// <summary>
        /// Updates the two counter labels. Xt_BaseBillFun.GraphLine gets the hmainid and hsubid
        /// column indices and the completion filter, and returns the bill count through lCount.
        /// lbljl shows the grid's row count, which can be higher when a bill has several detail
        /// rows.
        /// </summary>
        private void GraphLine()
        {
            int iColIDMainID = Fun_GetCol("hmainid");
            int iColIDSubID = Fun_GetCol("hsubid");
            string sComplete = frmCondition.cmbHComplete.Text;
            long lCount = 0;
            Xt_BaseBillFun.GraphLine(this.grdMain, iColIDMainID, iColIDSubID, sComplete, ref lCount);
            lbldj.Text = "查询出 " + lCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }
        #region 审核
        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Approves the selected bill after the check right and pay period checks pass. Bills that
        /// are already approved, closed (HCloseMan) or voided (HDeleteMan) are refused. The grid is
        /// not reloaded here.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!(ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Restrict.Logic, true, ClsPub.CurUserName)))
            {
                return;
            }
            long lMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            ClsPay_DuSubsidyItemBill oBill = new ClsPay_DuSubsidyItemBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int lyear = 0;
                int lPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref lyear, ref lPeriod, ref sMsg) == false)
                {
                    System.Windows.Forms.MessageBox.Show(sMsg, "提示");
                    return;
                }
                // Each state field is trimmed, so a value made only of spaces counts as empty.
                if (oBill.omodel.HChecker.Trim() != "")
                {

                    System.Windows.Forms.MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {

                    System.Windows.Forms.MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {

                    System.Windows.Forms.MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // CheckBill is given the hmainid read from the grid; the result text comes from
            // sExeReturnInfo.
            if (oBill.CheckBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                System.Windows.Forms.MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Revokes approval and mirrors Sub_CheckBill, except that it needs HChecker to be set.
        /// Closed or voided bills are refused, and the grid is not reloaded afterwards.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Revoking is controlled by the same ModRightNameCheck right as approving.
            if (!(ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Restrict.Logic, true, ClsPub.CurUserName)))
            {
                return;
            }
            long lMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            ClsPay_DuSubsidyItemBill oBill = new ClsPay_DuSubsidyItemBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int lyear = 0;
                int lPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref lyear, ref lPeriod, ref sMsg) == false)
                {
                    System.Windows.Forms.MessageBox.Show(sMsg, "提示");
                    return;
                }
                if (oBill.omodel.HChecker.Trim() == "")
                {

                    System.Windows.Forms.MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {

                    System.Windows.Forms.MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {

                    System.Windows.Forms.MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // AbandonCheck is called with the grid's hmainid only after the bill has reloaded and
            // passed every check above.
            if (oBill.AbandonCheck(lMainID, ref ClsPub.sExeReturnInfo))
            {
                System.Windows.Forms.MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #endregion

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Refreshes the totals row through oSumGrid, first SetGridsum and then Total. It does
        /// nothing while grdMain has no rows or no columns, for example before the first query.
        /// </summary>
        private void Total()
        {
            if ((grdMain.Rows.Count > 0) && (grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }
        /// <summary>
        /// Totals are rebuilt after a column resize and after a mouse release in the grid, as well
        /// as after each Display.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Opens the template chooser for this module (ModName and ModCaption) without printing
        /// anything afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp OpenTmpFrm = new Gy_OpenTmp();
            OpenTmpFrm.sBillName = ModName;
            OpenTmpFrm.sBillModel = ModCaption;
            OpenTmpFrm.ShowDialog();
        }

        /// <summary>
        /// Prints only when the template chooser returns OKTag_OK. Sub_SetReport prepares Report
        /// from the chosen sOpenTmp before Print is called.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp OpenTmpFrm = new Gy_OpenTmp();
            OpenTmpFrm.sBillName = ModName;
            OpenTmpFrm.sBillModel = ModCaption;
            OpenTmpFrm.ShowDialog();
            if (OpenTmpFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(OpenTmpFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp OpenTmpFrm = new Gy_OpenTmp();
            OpenTmpFrm.sBillName = ModName;
            OpenTmpFrm.sBillModel = ModCaption;
            OpenTmpFrm.ShowDialog();
            if (OpenTmpFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(OpenTmpFrm.sOpenTmp);
                Report.PrintPreview(true);
            }

        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        //报表数据源
        private void ReportFetchRecordByDataTable()
        {
            // Fills Report with records through Utility.FillRecordToReport, using grdMain as the
            // source and the hidden grdPrint grid alongside it.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();//快速查询
        }
        /// <summary>
        /// Builds sDlgWhere from the quick-filter bar and runs one Display with it. Dates are
        /// included only when their checkbox is ticked; the text boxes match as substrings with
        /// LIKE '%…%'.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            // Both date bounds are inclusive and are written as ToShortDateString text, so the
            // literal follows the current culture's short date format.
            if (dtpHBDate.Checked)
            {
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            // Single quotes are doubled so the typed text stays inside the SQL literal; for
            // example, A'1 becomes " and 单据号 like '%A''1%'". The emptiness test trims the text,
            // but the pattern uses it untrimmed, so surrounding spaces are part of the match.
            if (txtHBillNo.Text.Trim() != "")
            {
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 部门名称 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (txtHGroupID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 班组名称 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 职员名称 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            // With no box filled and no date ticked, the method shows a message and runs no query.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            sDlgWhere = sWhere;
            Display();
            // sDlgWhere is cleared right after the load, so later refreshes and queries use the
            // condition dialog's SQL again.
            sDlgWhere = "";

        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes timer1 and timer2, which InitializeComponent
            // creates on that container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_DuSubsidyItemBillList));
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
            this.groupBox1.TabIndex = 51;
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
            // Pay_DuSubsidyItemBillList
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
            this.Name = "Pay_DuSubsidyItemBillList";
            this.Text = "扣补项目费用单列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_DuSubsidyItemBillList_Load);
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
