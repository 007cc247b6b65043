/*
 * Lists leave applications from the view h_v_Pay_OutApplyBillList in grdMain and runs per-bill
 * actions on the row under the cursor. Loading is deferred through two timers: timer2 fires once
 * after the form opens to ask for query conditions, then timer1 rebuilds the grid layout and calls
 * Display, which fetches rows, binds them, draws bill separators and refreshes the sum grid. Every
 * bill action reads the main id from the current row, checks the user's right through
 * ClsPub.Security_Log, and for delete and approval reloads the bill and checks its period and
 * state before calling the ClsPay_OutApplyBill method. sDlgWhere carries a quick-filter clause
 * into Display; otherwise the condition form's SQL is used.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DBUtility;
using Pub_Class;
using SQLHelper;
using DAL;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_OutApplyBillList : System.Windows.Forms.Form
    {
        //定义窗体对象
        public frmBillQueryCondition_New frmCondition;
        //定义视图名称
        private const string ViewName = "h_v_Pay_OutApplyBillList";
        //定义窗体标题
        private const string ModCaption = "请假申请单";
        //模块代码2221
        public const string ModName = "2221";
        //定义权限
        public const string ModRightName = "Pay_OutApplyBill";
        /// <summary>
        /// Each right string is passed to ClsPub.Security_Log with the current user name before its
        /// action: Edit guards the exit and return stamps, Check guards both approval and its
        /// reversal, Close guards close and reopen, Delete guards deletion, and Drop guards void
        /// and undo void.
        /// </summary>
        public const string ModRightNameEdit = "Pay_OutApplyBill_Edit"; //单据编辑
        public const string ModRightNameCheck = "Pay_OutApplyBill_Check"; //单据审核
        public const string ModRightNameClose = "Pay_OutApplyBill_Close"; //单据关闭
        public const string ModRightNameDelete = "Pay_OutApplyBill_Delete"; //单据删除
        public const string ModRightNameDrop = "Pay_OutApplyBill_Drop"; //单据作废
        public const string ModRightNameMoney = "Pay_OutApplyBill_Money"; //显示金额
        public const string ModRightNameQty = "Pay_OutApplyBill_Qty"; //显示数量
        //业务对象
        private ClsPay_OutApplyBill oBill = new ClsPay_OutApplyBill();
        //新建单据窗体
        public Pay_OutApplyBill oFrm;
        /// <summary>
        /// Wired to grdMain and grdSum in the Load handler; Display hands it the total columns of
        /// each new result and Total asks it to recompute.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        //报表对象
        private GridppReport Report;
        //过滤条件
        public string sStatus = "";
        /// <summary>
        /// When non-empty, Display ignores the condition form and queries the view with this clause
        /// appended after "Where 1=1" and the shared clause, so it must begin with " and ".
        /// Sub_FastQuery sets it for one Display call and clears it; timer2 skips the condition
        /// dialog when the opener has preset it, and a preset clause stays in effect for later
        /// reloads.
        /// </summary>
        public string sDlgWhere = "";
        private System.ComponentModel.IContainer components = null;
        #region "windows窗体设计器生成的代码"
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
        private DataGridView grdMain;
        private Panel panel1;
        private Label lbljl;
        private Label lbldj;
        private DataGridView grdPrint;
        private DataGridView grdSum;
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
        public TextBox txtHEmpName;
        private Label label6;
        public TextBox txtHEmpID;
        private Label label4;
        private ComboBox cmbHStatus;
        private Label label5;
        private DateTimePicker dtpHBDate;
        private Label label2;
        private DateTimePicker dtpHEDate;
        private Button btnOK;
        private Label label3;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton cm;
        private ToolStripButton jm;
        public Pay_OutApplyBillList()
        {
            InitializeComponent();
        }

        //定义表格
        private void initGrid()
        {
            // Column layout is keyed by the form Name, the same key the save and default-width
            // buttons use; it runs on Load and again before every timer-driven reload.
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        /// <summary>
        /// Runs the list query and rebinds grdMain. Without a quick filter it needs
        /// frmCondition.SqlStr and returns silently when that is blank; with sDlgWhere set it
        /// builds its own SELECT on the view. Both forms sort by bill number descending then
        /// hsubid, so the entry rows of one bill sit together in the grid.
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet oDataSet;
            string strsql = "";
            string strsqlwhere = "";

            // The helper fills strsqlwhere with an extra clause that is appended to both query
            // forms ahead of any filter and the ordering.
            Xt_BaseBillFun.Sub_SQLWhere(ref strsqlwhere);
            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;
                // The condition form's SQL is used as given, with the shared clause and the
                // ordering appended to its end.
                strsql = frmCondition.SqlStr + strsqlwhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets the shared clause and sDlgWhere each append " and ..." without
                // tracking whether a condition came first; for example, the 未审核 quick filter gives
                // "... Where 1=1 and 审核人=''  order by 单据号 desc,hsubid" when the shared clause is
                // empty.
                strsql = "Select * from " + ViewName + " Where 1=1 " + strsqlwhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null DataSet marks a failed query; ClsPub.sExeReturnInfo, filled through the ref
            // argument, is shown after the hint to use 恢复.
            oDataSet = oCN.RunProcReturn(strsql, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are released before rebinding, then DisplayGrid reapplies a
                // freeze count taken from the condition form's txtFrozenCol.
                Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
                this.grdMain.DataSource = oDataSet.Tables[0].DefaultView;
                //合计列
                string sCols = "";
                // GetTotalCols yields a comma-separated column list, split and handed to oSumGrid
                // so the sum grid matches the columns of this result.
                sCols = Gy_BaseFun.GetTotalCols(oDataSet);
                string[] arr1 = sCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(arr1);
                // icol and sComplete both come from the condition form, so even a quick filter
                // uses the last dialog's frozen-column and completion settings.
                int icol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                string sComplete = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sComplete, icol);
                // GraphLine and Total need the new DataSource, so they must follow the binding;
                // GraphLine counts bills and rows, Total fills grdSum.
                GraphLine();
                Total();
            }
        }

        private void timer1_Tick(object sedr, EventArgs e)
        {
            // timer1 is used one-shot: disabling it first stops repeat ticks while the reload
            // runs. Other handlers request a reload by enabling it, so the work happens after
            // their own event, such as a closing dialog, has returned.
            timer1.Enabled = false;
            initGrid();
            Display();
        }
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void sx_Click(object sender, System.EventArgs e)
        {
            // Refresh re-enables timer1, which reruns initGrid and Display with the last condition
            // form's SQL; Sub_FastQuery has already cleared sDlgWhere, so an earlier quick filter
            // is not repeated.
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        //通过单据列表查看单据资料
        private void Sub_ShowBill()
        {
            // Opens the current row's bill read-only. The id is read by column name through
            // Fun_GetCol, so the bound view must include hmainid; a missing current row or a zero
            // id ends without a message.
            long hKeyID = 0;

            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            //查找单据
            if (oTmpBill.ShowBill(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                // The bill is loaded into a fresh ClsPay_OutApplyBill first and passed as BillOld
                // with View status, so the form shows stored data; ShowDialog blocks until it
                // closes.
                oFrm = new Pay_OutApplyBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.View;
                oFrm.BillOld = oTmpBill;
                oFrm.ShowDialog();
                // BillChange, set by the bill form, decides whether to offer a refresh; confirming
                // only enables timer1, so the reload runs after this method returns.
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oTmpBill = null;
        }
        /// <summary>
        /// Looks up a column index by name in grdMain through the shared helper; every row action
        /// depends on it for hmainid, hsubid or HMainID and HSubID.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Creates a condition form at once so Display and GraphLine can read its fields before any
        /// query dialog is shown. sStatus, set by the opener before the form loads, picks the stamp
        /// buttons: 出司 hides the return stamp, 回司 hides the exit stamp, 列表 hides both, and any
        /// other value leaves both visible.
        /// </summary>
        private void Pay_OutApplyBillList_Load(object sender, System.EventArgs e)
        {
            //定义查询窗体
            this.frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            if (sStatus == "出司")
            {
                jm.Visible = false;
            }
            else if (sStatus == "回司")
            {
                cm.Visible = false;
            }
            else if (sStatus == "列表")
            {
                jm.Visible = false;
                cm.Visible = false;
            }
            initGrid();
        }

        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Each query replaces frmCondition with a new form, so the frozen-column and completion
        /// settings Display reads always come from the latest dialog. Only a Tag of "OK" triggers
        /// Display, which is called directly, so initGrid is not rerun here.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
            //定义查询窗体
            this.frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// Clearing Tag means a dialog closed without confirming never reads as "OK"; ViewName and
        /// the form Name tell the dialog which view and module it queries.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens an empty bill form; the list is not reloaded afterwards, so a new bill appears
        /// only after a refresh or a new query.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            //新建窗体
            oFrm = new Pay_OutApplyBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }
        //删除单据
        private void Sub_DeleteBill()
        {
            // Deletes the current bill after, in order: the Delete right, a current row with a
            // non-zero hmainid, a reload of the bill, an open pay period for its date, HBillStatus
            // not above 1, an empty HChecker and the user's confirmation. Reloading means the
            // checks use stored values rather than what the grid shows.
            long hKeyID = 0;

            //检查删除权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            if (oTmpBill.ShowBill(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                //检查期间
                string strErr = "";
                int iYear = 0;
                int iMonth = 0;
                // Fun_AllowYearPeriod_Pay judges HDate against the pay period and fills strErr
                // with the message shown when it refuses.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oTmpBill.omodel.HDate, ref iYear, ref iMonth, ref strErr))
                {
                    MessageBox.Show(strErr, "提示");
                    return;
                }
                // Any status above 1 blocks deletion; for example 0 or 1 passes and 2 stops here.
                if (oTmpBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                //检查单据是否已经审核
                if (oTmpBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    //删除
                    if (!oTmpBill.DeleteBill(oTmpBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        // Only a successful delete reloads the grid, through Display with the
                        // current conditions and without rerunning initGrid.
                        Display();
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

        }

        /// <summary>
        /// Fires once after the form opens, because InitializeComponent starts timer2 enabled. With
        /// no preset sDlgWhere it shows the condition dialog and enables timer1 only on "OK"; if
        /// the opener set sDlgWhere, the dialog is skipped and the list loads with that clause.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                //定义查询窗体
                this.frmCondition = new frmBillQueryCondition_New();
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

        private void bclk_Click(object sender, System.EventArgs e)
        {
            // Saves grdMain's layout under the form Name, the key initGrid uses when laying out
            // the grid.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            // Resets grdMain to the default layout for the same form Name key.
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Passes the hmainid and hsubid column indexes and the completion choice to the helper,
        /// which draws the grid lines and returns a bill count in icount; the labels then show
        /// bills against rows, for example 3 bills over 7 entry rows.
        /// </summary>
        private void GraphLine()
        {
            int icolmainid = Fun_GetCol("hmainid");
            int icolsubid = Fun_GetCol("hsubid");
            string sComplete = frmCondition.cmbHComplete.Text;
            long icount = 0;
            Xt_BaseBillFun.GraphLine(grdMain, icolmainid, icolsubid, sComplete, ref icount);
            lbldj.Text = "查询出 " + icount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Approves the current bill. A bill outside an open pay period, or one already approved,
        /// closed or voided, is refused; HChecker, HCloseMan and HDeleteMan are read from the
        /// reloaded bill and must be non-null for Trim. The grid is not reloaded afterwards, so the
        /// 审核人 column keeps its old value until a refresh.
        /// </summary>
        private void Sub_CheckBill()
        {
            long hKeyID = 0;

            //检查审核权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            if (oTmpBill.ShowBill(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                //检查期间
                string strErr = "";
                int iYear = 0;
                int iMonth = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oTmpBill.omodel.HDate, ref iYear, ref iMonth, ref strErr))
                {
                    MessageBox.Show(strErr, "提示");
                    return;
                }
                //检查单据是否已经审核
                if (oTmpBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                //检查单据是否已经关闭
                if (oTmpBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oTmpBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                // ShowBill fills ClsPub.sExeReturnInfo through its ref argument, so the reason
                // shown is the one from this load.
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // CheckBill gets hKeyID as read from the grid; its return value picks the message, and
            // on failure sExeReturnInfo holds the reason.
            if (oTmpBill.CheckBill(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses approval under the same Check right. The checks mirror Sub_CheckBill except
        /// that an empty HChecker is refused, since there is no approval to undo; closed or voided
        /// bills are refused as well.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            long hKeyID = 0;

            //检查审核权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            if (oTmpBill.ShowBill(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                //检查期间
                string strErr = "";
                int iYear = 0;
                int iMonth = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oTmpBill.omodel.HDate, ref iYear, ref iMonth, ref strErr))
                {
                    MessageBox.Show(strErr, "提示");
                    return;
                }
                //检查单据是否已经审核
                if (oTmpBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                //检查单据是否已经关闭
                if (oTmpBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oTmpBill.omodel.HDeleteMan.Trim() != "")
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
            if (oTmpBill.AbandonCheck(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }
        /// <summary>
        /// Runs on every Paint of grdMain, so the helper's custom drawing is reapplied whenever the
        /// grid repaints.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Totals are skipped when the grid has no rows or no columns; otherwise the sum grid is
        /// laid out first and then summed. It runs after each Display and after column-width
        /// changes and mouse-ups, so grdSum follows grdMain.
        /// </summary>
        private void Total()
        {
            //合计
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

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
            // Exports grdMain under the form caption, which the Load handler sets to ModCaption.
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        /// <summary>
        /// Opens the template dialog for ModName and ModCaption to manage print templates only;
        /// nothing is printed from here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            //套打参数设置窗体
            Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
        }

        /// <summary>
        /// A template must be chosen and submitted first; Sub_SetReport is given the chosen
        /// sOpenTmp before Report is printed, and any other result ends without printing.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == ClsPub.Enum_OKTag.Submit)
            {
                //设置报表
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                //打印报表
                Report.Print(true);
            }
        }

        /// <summary>
        /// Same template step as printing, but the built Report is previewed instead of printed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            //设置报表
            Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == ClsPub.Enum_OKTag.Submit)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);

                //报表预览
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        /// <summary>
        /// Report rows come from grdMain, with the hidden grdPrint passed alongside it to the
        /// utility.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            //以表格中的数据为数据源给报表填充行数据
            BLL.Utility.FillRecordToReport(Report, grdMain,grdPrint, 0);
        }
        //关闭
        private void Sub_CloseBill()
        {
            // Closes the current bill after the Close right and a non-zero hmainid. Unlike
            // approval the bill is not reloaded, so any state check is left to CloseBill, whose
            // reason comes back in sExeReturnInfo.
            long hKeyID = 0;

            //检查关闭权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            if (oTmpBill.CloseBill(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反关闭
        private void Sub_Cancel()
        {
            // Reopens a closed bill under the same Close right, with the same steps as closing.
            long hKeyID = 0;

            //检查关闭权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            if (oTmpBill.CancelClose(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //作废
        private void Sub_Cancelltion()
        {
            // Voids the current bill under the Drop right, going straight to the business call
            // without reloading the bill.
            long hKeyID = 0;

            //检查作废权限
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            if (oTmpBill.Cancelltion(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //撤销作废
        private void Sub_AbandonCancelltion()
        {
            // Undoes a void under the Drop right, with the same steps as voiding.
            long hKeyID = 0;

            //检查作废权限
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (this.grdMain.CurrentRow == null)
                return;
            hKeyID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (hKeyID == 0)
                return;
            ClsPay_OutApplyBill oTmpBill = new ClsPay_OutApplyBill();
            if (oTmpBill.AbandonCancelltion(hKeyID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// These menu items under the 其他 drop-down call the same routines as the toolbar buttons;
        /// InitializeComponent hides that drop-down.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// Stamps the exit time on one entry line, found by the HMainID and HSubID of the current
        /// row, under the Edit right. The time is the database server's getdate() written by
        /// convert style 20 as yyyy-mm-dd hh:mi:ss, so the client clock plays no part. A second
        /// press overwrites HBTimes; on an exception the transaction is rolled back and the
        /// error is shown.
        /// </summary>
        private void cm_Click(object sender, EventArgs e)
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ClsCN oCN = new ClsCN();
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录!");
                return;
            }

            // The row index comes from CurrentCell; the CurrentRow check just above has already
            // ended the method when nothing is selected.
            int irow = grdMain.CurrentCell.RowIndex;
            long hKeyID = ClsPub.isLong(grdMain.Rows[irow].Cells[Fun_GetCol("HMainID")].Value);
            long hSubKeyID = ClsPub.isLong(grdMain.Rows[irow].Cells[Fun_GetCol("HSubID")].Value);
            try
            {
                //记录出门时间
                oCN.BeginTran();
                oCN.RunProc("update Pay_OutApplyBillSub set HBTimes=convert(varchar(30),getdate(),20)  where HInterID=" + hKeyID.ToString() + " and HEntryID=" + hSubKeyID.ToString());
                // Display runs only after the commit, so the reloaded grid shows the new stamp.
                oCN.Commit();
                MessageBox.Show("修改出门时间成功!");
                this.Display();
            }
            catch (Exception ex)
            {
                oCN.RollBack();
                MessageBox.Show("修改出门时间失败!原因:" + ex.Message, "提示");
            }

        }

        /// <summary>
        /// Stamps the return time and derives HRelTimes in one transaction, under the Edit right.
        /// The second update must come after the first because datediff reads the HETimes just
        /// written. datediff(mi,...) counts minute boundaries crossed: exit 08:59:50 and return
        /// 09:00:10 give 1, while 08:00:10 to 08:59:50 give 59.
        /// </summary>
        private void jm_Click(object sender, EventArgs e)
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ClsCN oCN = new ClsCN();
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录!");
                return;
            }

            int irow = grdMain.CurrentCell.RowIndex;
            long hKeyID = ClsPub.isLong(grdMain.Rows[irow].Cells[Fun_GetCol("HMainID")].Value);
            long hSubKeyID = ClsPub.isLong(grdMain.Rows[irow].Cells[Fun_GetCol("HSubID")].Value);
            try
            {
                //记录进门时间并计算外出时长
                oCN.BeginTran();
                oCN.RunProc("update Pay_OutApplyBillSub set HETimes=convert(varchar(30),getdate(),20)  where HInterID=" + hKeyID.ToString()+ " and HEntryID=" + hSubKeyID.ToString());
                // When HBTimes is null, datediff returns null and HRelTimes becomes null.
                oCN.RunProc("update Pay_OutApplyBillSub set HRelTimes=datediff(mi,HBTimes,HETimes)  where HInterID=" + hKeyID.ToString() + " and HEntryID=" + hSubKeyID.ToString());
                oCN.Commit();
                MessageBox.Show("修改进门时间成功!");
                this.Display();
            }
            catch(Exception ex)
            {
                // Rolling back undoes both updates, so HETimes and HRelTimes change together or
                // not at all.
                oCN.RollBack();
                MessageBox.Show("修改进门时间失败!原因:" + ex.Message, "提示");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        //快速过滤
        private void Sub_FastQuery()
        {
            // Builds an " and ..." clause from the quick-filter bar, runs one Display with it,
            // then clears sDlgWhere so later refreshes go back to the condition form's SQL. Status
            // 全部 or empty adds nothing; 未审核 and 已审核 test 审核人 for empty or not, and 未关闭 and 已关闭 do
            // the same with 关闭人.
            string strsqlwhere = "";
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    strsqlwhere = strsqlwhere + " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    strsqlwhere = strsqlwhere + " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    strsqlwhere = strsqlwhere + " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    strsqlwhere = strsqlwhere + " and 关闭人<>'' ";
                }
            }
            // Each date bound applies only when its picker's box is ticked, and both start
            // unticked; the bounds are inclusive, so ticking both on the same day gives 日期>= and
            // 日期<= that day.
            if (dtpHBDate.Checked)
            {
                strsqlwhere = strsqlwhere + " and 日期>='" + dtpHBDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            if (dtpHEDate.Checked)
            {
                strsqlwhere = strsqlwhere + " and 日期<='" + dtpHEDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                // Single quotes are doubled before the text goes inside the literal, and the match
                // is a contains search: 01 matches 职员代码 0012 and A010.
                strsqlwhere = strsqlwhere + " and 职员代码 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpName.Text.Trim() != "")
            {
                strsqlwhere = strsqlwhere + " and 职员 like '%" + txtHEmpName.Text.Replace("'", "''") + "%'";
            }
            // With no condition at all nothing is queried, so an empty quick filter never falls
            // through to the condition form's SQL.
            if (strsqlwhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // sDlgWhere holds the clause only for the length of this Display call.
            sDlgWhere = strsqlwhere;
            Display();
            sDlgWhere = "";
        }
        #endregion

        /// <summary>
        /// components owns timer1 and timer2, so disposing it stops both before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, caption panel, quick-filter bar and grids. Controls are added
        /// fill-first, so the last added dock first: Tool and pPic take the top, groupBox1 sits
        /// under them, grdSum takes the bottom and grdMain fills the rest. timer2 starts enabled
        /// here, which starts the first query, and cmbHStatus lists exactly the statuses
        /// Sub_FastQuery recognises.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_OutApplyBillList));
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
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.cm = new System.Windows.Forms.ToolStripButton();
            this.jm = new System.Windows.Forms.ToolStripButton();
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
            this.txtHEmpName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbHStatus = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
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
            this.toolStripSeparator12,
            this.cm,
            this.jm,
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
            this.shc.Visible = false;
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
            this.xc.Visible = false;
            this.xc.Click += new System.EventHandler(this.xc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator6.Visible = false;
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
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // cm
            // 
            this.cm.AutoSize = false;
            this.cm.Image = ((System.Drawing.Image)(resources.GetObject("cm.Image")));
            this.cm.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cm.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cm.Name = "cm";
            this.cm.Size = new System.Drawing.Size(35, 42);
            this.cm.Text = "出门";
            this.cm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cm.Click += new System.EventHandler(this.cm_Click);
            // 
            // jm
            // 
            this.jm.AutoSize = false;
            this.jm.Image = ((System.Drawing.Image)(resources.GetObject("jm.Image")));
            this.jm.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.jm.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.jm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.jm.Name = "jm";
            this.jm.Size = new System.Drawing.Size(35, 42);
            this.jm.Text = "进门";
            this.jm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.jm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.jm.Click += new System.EventHandler(this.jm_Click);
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
            this.groupBox1.Controls.Add(this.txtHEmpName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtHEmpID);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbHStatus);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dtpHBDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtpHEDate);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1256, 41);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            // 
            // txtHEmpName
            // 
            this.txtHEmpName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpName.Location = new System.Drawing.Point(867, 13);
            this.txtHEmpName.Name = "txtHEmpName";
            this.txtHEmpName.Size = new System.Drawing.Size(150, 21);
            this.txtHEmpName.TabIndex = 77;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(823, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 76;
            this.label6.Text = "姓名：";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(651, 13);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(150, 21);
            this.txtHEmpID.TabIndex = 72;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(607, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 71;
            this.label4.Text = "工号：";
            // 
            // cmbHStatus
            // 
            this.cmbHStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHStatus.FormattingEnabled = true;
            this.cmbHStatus.Items.AddRange(new object[] {
            "全部",
            "未审核",
            "已审核",
            "未关闭",
            "已关闭"});
            this.cmbHStatus.Location = new System.Drawing.Point(79, 13);
            this.cmbHStatus.Name = "cmbHStatus";
            this.cmbHStatus.Size = new System.Drawing.Size(81, 20);
            this.cmbHStatus.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "状态：";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Checked = false;
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(248, 13);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.ShowCheckBox = true;
            this.dtpHBDate.Size = new System.Drawing.Size(122, 21);
            this.dtpHBDate.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "开始日期：";
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Checked = false;
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(462, 13);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.ShowCheckBox = true;
            this.dtpHEDate.Size = new System.Drawing.Size(122, 21);
            this.dtpHEDate.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(1041, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "快速过滤";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(394, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "结束日期：";
            // 
            // Pay_OutApplyBillList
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
            this.Name = "Pay_OutApplyBillList";
            this.Text = "请假申请单列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_OutApplyBillList_Load);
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
    }
}
