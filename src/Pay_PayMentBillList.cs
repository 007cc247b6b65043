/*
 * A list form that queries a database view and shows the matching rows in grdMain, with column
 * totals in grdSum, then runs per-bill actions on the selected rows through ClsPay_PayMentBill.
 * Startup is timer-driven: the designer enables timer2, whose single tick shows the condition
 * dialog and, on OK, arms timer1; timer1's tick rebuilds the grid and calls Display. Display takes
 * its WHERE text either from the condition dialog's SqlStr or, when sDlgWhere is set, builds a
 * direct query on the view. Load must run first, because it creates frmCondition and wires
 * oSumGrid to both grids, and Display, GraphLine and Total depend on these. Most actions only
 * report their outcome; delete, pay and unpay reload the list through Display.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL;
using SQLHelper;
using Model;
using Pub_Class;
using Pub_Control;
using DBUtility;
using BLL;
using gregn6Lib;



namespace PayM
{
    public partial class Pay_PayMentBillList : Form
    {
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it
        /// must never be null when they run. Load creates the first instance, and each query click
        /// or startup tick replaces it with a fresh one.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Used in three places: as the FROM target of the fast query, as the table name given to
        /// RunProcReturn, and as the view handed to the condition dialog.
        /// </summary>
        private const string ViewName = "h_v_Pay_PayMentBillList";
        private const string ModCaption = "工资单";
        public const string ModName = "2202";
        /// <summary>
        /// In this file, ClsPub.Security_Log is given the Delete, Check, Close, Drop and PayFlag
        /// names. Check and uncheck share ModRightNameCheck, close and reopen share
        /// ModRightNameClose, void and unvoid share ModRightNameDrop, and pay and unpay share
        /// ModRightNamePayFlag.
        /// </summary>
        public const string ModRightName = "Pay_PayMentBill";
        public const string ModRightNameEdit = "Pay_PayMentBill_Edit";  //修改权限
        public const string ModRightNameCheck = "Pay_PayMentBill_Check";  //审核权限
        public const string ModRightNameClose = "Pay_PayMentBill_Close";  //关闭权限
        public const string ModRightNameDelete = "Pay_PayMentBill_Delete";  //删除权限
        public const string ModRightNameDrop = "Pay_PayMentBill_Drop";  //作废权限
        public const string ModRightNameMoney = "Pay_PayMentBill_Money";  //金额权限
        public const string ModRightNameQty = "Pay_PayMentBill_Qty";  //数量权限
        public const string ModRightNamePayFlag = "Pay_PayMentBill_PayFlag";  //支付权限
        /// <summary>
        /// Kept as a field so Sub_ShowBill can read BillChange after the modal editor returns.
        /// </summary>
        public Pay_PayMentBill oFrm;
        /// <summary>
        /// Only the pay and unpay loops use this shared instance; every other action creates its
        /// own ClsPay_PayMentBill for each call.
        /// </summary>
        ClsPay_PayMentBill oBill = new ClsPay_PayMentBill();
       /// <summary>
       /// When this is non-empty, Display skips the dialog's SQL and queries the view directly with
       /// this fragment, and timer2 skips the condition dialog. Sub_FastQuery sets it for a single
       /// Display call and then clears it.
       /// </summary>
       public string sDlgWhere = "";
        /// <summary>
        /// Load binds this to grdMain and grdSum; each Display call resets its totalled columns
        /// through BuildTotalCols.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Both dialogs are created once and reused on every click; their IsOK and input controls
        /// are read after ShowDialog returns.
        /// </summary>
        Pay_PayMentBillListDlg oDlg = new Pay_PayMentBillListDlg();
        Pay_PayMentBillListUnPayDlg oUnDlg = new Pay_PayMentBillListUnPayDlg();
        public Pay_PayMentBillList()
        {
            // Only the controls are built here; the query setup waits for Load and the two timers.
            InitializeComponent();

        }

        /// <summary>
        /// The helper receives grdMain together with the form Name, which the designer sets to
        /// "Pay_PayMentBillList".
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// Builds the SQL, runs it, rebinds grdMain, rebuilds the totals columns, reapplies the
        /// frozen columns and completion display, then refreshes the count labels and the sum row.
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet oDs;
            string SQLStr = "";
            string FilterStr = "";
            // FilterStr is filled by reference and appended in both branches below, so it applies
            // to dialog queries and fast queries alike.
            Xt_BaseBillFun.Sub_SQLWhere(ref FilterStr);
            if (sDlgWhere == "")
            {
                // If the dialog produced no SQL, this returns at once and leaves the grid showing
                // its previous rows.
                if (frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                // Rows are sorted by 单据号 descending, then by hsubid among rows with the same
                // number.
                SQLStr = frmCondition.SqlStr + FilterStr + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets fragments that begin with " and", such as those Sub_FastQuery
                // builds, be appended without checking whether a condition already comes before
                // them.
                SQLStr = "Select * from " + ViewName + " Where 1=1 " + FilterStr + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // On failure the error text arrives in ClsPub.sExeReturnInfo by reference, and the
            // message below shows it.
            oDs = oCN.RunProcReturn(SQLStr, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            else
            {
                // Frozen columns from the previous result are cleared before the new DataSource is
                // bound; DisplayGrid below reapplies the count taken from the dialog's
                // frozen-column box.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = oDs.Tables[0].DefaultView;
                string strtotalCols = "";
                strtotalCols = Gy_BaseFun.GetTotalCols(oDs);

                // String.Split turns "a,b" into ["a","b"]; an empty string still gives one
                // element, [""].
                string[] strTol = strtotalCols.Split(new char[] { Convert.ToChar(",") });
                oSumGrid.BuildTotalCols(strTol);
                int FrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                string HComplete = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, HComplete, FrozenCol);
                // Both calls come after binding because they read the newly bound rows.
                GraphLine();
                Total();
            }
        }

        /// <summary>
        /// timer1 is one-shot: it disables itself first, so each enable runs initGrid and Display
        /// exactly once, on a later message-loop tick after the code that armed it has returned.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh re-runs the condition dialog's SQL. sDlgWhere has already been cleared after any
        /// fast query, so a fast-query filter is not repeated here.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the current row's bill in a modal editor set to the 修改 status, with the loaded
        /// bill passed as BillOld. If the editor reports BillChange, the user is asked whether to
        /// refresh, and an OK answer arms timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            // The hmainid column is found by name, and its value in the current row identifies the
            // bill; a value of 0 is treated as no bill.
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                this.oFrm = new Pay_PayMentBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.修改;
                oFrm.BillOld = oUBill;
                this.oFrm.ShowDialog();
                if (this.oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
                return;
            }
            oUBill = null;
        }

        /// <summary>
        /// Looks up a column index in grdMain by column name. Every action uses it to find hmainid
        /// and hsubid.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// frmCondition is created here so Display and GraphLine have a dialog to read before the
        /// user first opens the query window.
        /// </summary>
        private void Pay_PayMentBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// A fresh dialog is used on each click. Because SetCondition resets Tag to "", Display
        /// runs only if the dialog itself sets Tag to "OK".
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Clearing Tag first means that closing the dialog any way other than its OK path leaves
        /// Tag as "", and the caller's check fails.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// The editor is opened with its default status and no BillOld; unlike Sub_ShowBill, this
        /// does not read BillChange afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.oFrm = new Pay_PayMentBill();
            this.oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Checks run in order: delete permission, a current row with a nonzero hmainid, a bill
        /// that loads, an allowed pay period for HDate, HBillStatus of at most 1, an empty
        /// HChecker, and the user's confirmation. Only then is DeleteBill called, after which
        /// Display reloads the list using the dialog's SQL.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string strErr = "";
                int iError = 0, iWarning = 0;
                // When the period check fails, strErr carries the message shown. That branch ends
                // the else-if chain, so nothing further happens.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oUBill.omodel.HDate, ref iError, ref iWarning, ref strErr))
                {
                    MessageBox.Show(strErr, "提示");
                }
                else if (oUBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                else if (oUBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                }
                else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!oUBill.DeleteBill(oUBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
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
                return;
            }
        }

        /// <summary>
        /// The designer enables timer2, so it fires once after the form appears and then disables
        /// itself. With no sDlgWhere it asks for conditions and arms timer1 only on OK; otherwise
        /// it arms timer1 directly, and Display queries with sDlgWhere.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New();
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

        /// <summary>
        /// The column layout is saved under the form Name; mrlk_Click hands the same key to
        /// DefaultGridView.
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
        /// The helper returns a bill count through lcount, while RowCount counts grid rows. For
        /// example, if lcount comes back as 3 while 7 rows are bound, the labels show 3 and 7.
        /// </summary>
        private void GraphLine()
        {
            int HMainIDCol = Fun_GetCol("hmainid");
            int HSubIDCol = Fun_GetCol("hsubid");

            string HComplete = frmCondition.cmbHComplete.Text;
            long lcount = 0;
            Xt_BaseBillFun.GraphLine(this.grdMain, HMainIDCol, HSubIDCol, HComplete, ref lcount);
            lbldj.Text = "查询出 " + lcount.ToString() + " 张单据";
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Guards run in order: check permission, a current row, a bill that loads, an allowed
        /// period, and empty checker, closer and voider fields. No Display call follows a success,
        /// so the grid keeps its earlier values until refreshed.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string strErr = "";
                int iError = 0, iWarning = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oUBill.omodel.HDate, ref iError, ref iWarning, ref strErr))
                {
                    MessageBox.Show(strErr, "提示");
                    return;
                }
                if (oUBill.omodel.HChecker.Trim() != "")
                {

                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oUBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oUBill.omodel.HDeleteMan.Trim() != "")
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

            // CheckBill receives the id again rather than the loaded model, so the guards above
            // are based on the state read just before the call.
            if (oUBill.CheckBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");

            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// Mirrors Sub_CheckBill under the same check permission, except that it requires HChecker
        /// to be non-empty.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string strErr = "";
                int iError = 0, iWarning = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oUBill.omodel.HDate, ref iError, ref iWarning, ref strErr))
                {
                    MessageBox.Show(strErr, "提示");
                    return;
                }
                if (oUBill.omodel.HChecker.Trim() == "")
                {

                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oUBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oUBill.omodel.HDeleteMan.Trim() != "")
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

            if (oUBill.AbandonCheck(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");

            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// The pay step runs only when the reused dialog reports IsOK == 1.
        /// </summary>
        private void zf_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            if (oDlg.IsOK == 1)
            {
                Sub_PayFlagBill();
            }
        }

        /// <summary>
        /// Works on every selected row rather than only the current row, sending each row's hmainid
        /// and hsubid to PayFlagBill. A failure does not stop the loop, and sErr keeps only the
        /// last error; for example, if the second of three rows fails, the third is still sent and
        /// the message shows the second row's error.
        /// </summary>
        private void Sub_PayFlagBill()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNamePayFlag, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            long HSubID = 0;
            string HPayRemark = "";
            bool bOK = true;
            string sErr = "";

            // A current row must exist. If it does but no rows are selected, the loop does nothing
            // and the success branch still runs Display and shows its message.
            if (grdMain.CurrentRow == null) return;

            for (int i = 0; i <= (grdMain.SelectedRows.Count - 1); i++)
            {
                HMainID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hmainid")].Value);
                HSubID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hsubid")].Value);
                HPayRemark = oDlg.txtHPayRemark.Text.ToString().Trim();
                // A row with hmainid 0 returns immediately, so the remaining rows, the Display
                // call and the message are all skipped.
                if (HMainID == 0) return;

                if (!oBill.PayFlagBill(HMainID, HSubID, HPayRemark, ref ClsPub.sExeReturnInfo))
                {
                    bOK = false;
                    sErr = ClsPub.sExeReturnInfo;
                }
            }
            if (bOK)
            {
                Display();
                MessageBox.Show("支付成功!", "提示");

            }
            else
            {
                MessageBox.Show("支付失败!原因:" + sErr, "提示");
            }
        }

        private void fzf_Click(object sender, EventArgs e)
        {
            oUnDlg.ShowDialog();
            if (oUnDlg.IsOK == 1)
            {
                Sub_AbandonPayFlag();
            }
        }

        /// <summary>
        /// Follows the same per-selected-row pattern as Sub_PayFlagBill, passing the text of
        /// oUnDlg's remark box to AbandonPayFlag instead.
        /// </summary>
        private void Sub_AbandonPayFlag()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNamePayFlag, 1, true, ClsPub.CurUserName))
                return;
            long HMainID = 0;
            long HSubID = 0;
            bool bOK = true;
            string sErr = "";
            if (grdMain.CurrentRow == null) return;
            for (int i = 0; i <= (grdMain.SelectedRows.Count - 1); i++)
            {
                HMainID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hmainid")].Value);
                HSubID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hsubid")].Value);
                if (HMainID == 0) return;

                if (!oBill.AbandonPayFlag(HMainID, HSubID, oUnDlg.cmbHUnPayRemark.Text, ref ClsPub.sExeReturnInfo))
                {
                    bOK = false;
                    sErr = ClsPub.sExeReturnInfo;
                }
            }
            if (bOK)
            {
                Display();
                MessageBox.Show("反支付成功!", "提示");

            }
            else
            {
                MessageBox.Show("反支付失败!原因:" + sErr, "提示");

            }
        }

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// This runs on every repaint of grdMain, so whatever GraphicsGrid does is repeated for
        /// each paint.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        /// <summary>
        /// The sum row is rebuilt only when grdMain has both rows and columns; an empty result
        /// leaves grdSum as it was.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are recomputed after each column resize and, below, after each mouse-up on a
        /// cell.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// The export is titled with the window Text, which Load sets to the module caption.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel( this.Text, this.grdMain);
        }

        /// <summary>
        /// Opens the template dialog for this module's name and caption; its result is not read.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oUse = new BLL.Gy_OpenTmp();
            oUse.sBillName = Pay_PayMentBillList.ModName;
            oUse.sBillModel = Pay_PayMentBillList.ModCaption;
            oUse.ShowDialog();

        }

        /// <summary>
        /// Report is assigned only in Sub_SetReport, so it must run before Print; the same holds
        /// for preview.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oUse = new BLL.Gy_OpenTmp();
            oUse.sBillName = Pay_PayMentBillList.ModName;
            oUse.sBillModel = Pay_PayMentBillList.ModCaption;
            oUse.ShowDialog();
            if (oUse.OKTag == ClsPub.Enum_OKTag.是)
            {
                Sub_SetReport(oUse.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oUse = new BLL.Gy_OpenTmp();
            oUse.sBillName = Pay_PayMentBillList.ModName;
            oUse.sBillModel = Pay_PayMentBillList.ModCaption;
            oUse.ShowDialog();

            if (oUse.OKTag == ClsPub.Enum_OKTag.是)
            {
                Sub_SetReport(oUse.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// A new report object is built on every call, so the FetchRecord handler is attached once
        /// to each report and never stacks on an old one.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void ReportFetchRecordByDataTable()
        {

            // Records are filled from grdMain by way of the hidden grdPrint grid.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Only the close permission and the row id are checked here; any state rules are left to
        /// CloseBill. The menu item that calls this sits under qt, which the designer hides.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.CloseBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");

            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopening is controlled by the same close permission as closing.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.CancelClose(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");

            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voiding and its reversal below both require the Drop permission.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNameDrop, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.Cancelltion(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");

            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(Pay_PayMentBillList.ModRightNameDrop, 1, true, ClsPub.CurUserName))
                return;

            long HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsPay_PayMentBill oUBill = new ClsPay_PayMentBill();
            if (oUBill.AbandonCancelltion(HMainID, ref ClsPub.sExeReturnInfo))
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }

        /// <summary>
        /// Each filled field adds an " and" clause, and single quotes are doubled, so typing A'1
        /// into the bill-number box gives " and 单据号 like '%A''1%'". Date text comes from
        /// ToShortDateString, which follows the current culture.
        /// </summary>
        private void Sub_FastQuery()
        {
            string strCondition = "";
            if (dtpHBDate.Checked)
            {
                strCondition = strCondition + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }

            if (dtpHEDate.Checked)
            {
                strCondition = strCondition + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }

            if (txtHBillNo.Text.Trim() != "")
            {
                strCondition = strCondition + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "")
            {
                strCondition = strCondition + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (txtHGroupID.Text.Trim() != "")
            {
                strCondition = strCondition + " and 班组 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                strCondition = strCondition + " and 姓名 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            // With every field blank and both dates unchecked, no query runs.
            if (strCondition.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // sDlgWhere is cleared right after Display, so later reloads from refresh, delete or
            // pay return to the dialog's SQL.
            sDlgWhere = strCondition;
            Display();
            sDlgWhere = "";
        }

    }
}
