/*
 * Shows contract records in a grid and runs per-record actions on the selected row. Display builds
 * one of two queries against ViewName: the condition dialog's SqlStr, or the quick-filter text
 * held in sDlgWhere. It runs the query, binds the result to grdMain, draws bill grouping, and
 * updates the totals grid. At startup, Load creates a default condition form and sets up the grid.
 * timer2 then fires once and shows the condition dialog, and on OK it enables timer1, whose tick
 * does the actual load. Each row action (open, delete, approve, revoke, close, void) reads hmainid
 * from the current row, checks a right through ClsPub.Security_Log, and then calls a bill object,
 * reporting any failure text from ClsPub.sExeReturnInfo.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;
using System.Windows.Forms;
using DBUtility;
using BLL;
using Model;
using DAL;
using gregn6Lib;

namespace PayM
{
    public partial class HR_ContractBookBillList : Form
    {
        /// <summary>
        /// The view that both query forms read from; it is also passed to RunProcReturn as the
        /// result table name.
        /// </summary>
        private const string ViewName = "h_v_HR_ContractBookBillList";
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Passed as sBillName to the template dialog used by settings, print and preview.
        /// </summary>
        public const string ModName = "2323";

        public string ModCaption="合同记录";

        /// <summary>
        /// Right names for Security_Log; of these, this class checks Delete, Check, Close and Drop
        /// before the matching actions.
        /// </summary>
        public const string ModRightName = "HR_ContractBookBill";
        public const string ModRightNameEdit = "HR_ContractBookBill_Edit";
        public const string ModRightNameCheck = "HR_ContractBookBill_Check";
        public const string ModRightNameClose = "HR_ContractBookBill_Close";
        public const string ModRightNameDelete = "HR_ContractBookBill_Delete";
        public const string ModRightNameDrop = "HR_ContractBookBill_Drop";
        public const string ModRightNameMoney = "HR_ContractBookBill_Money";
        public const string ModRightNameQty = "HR_ContractBookBill_Qty";

        /// <summary>
        /// Holds the last opened bill form so Sub_ShowBill can read BillChange after the modal
        /// dialog closes.
        /// </summary>
        public HR_ContractBookBill oFrm;

        ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();
        /// <summary>
        /// Extra where text starting with " and". When it is non-empty, Display skips the condition
        /// dialog's SQL and queries ViewName directly; timer2 also branches on it.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Totals helper; Load ties it to grdMain and grdSum, Display gives it the columns to sum,
        /// and Total recomputes them.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        public HR_ContractBookBillList()
        {
            InitializeComponent();
        }
         private void initGrid()
        {
            // The grid layout is keyed by this form's Name, the same key SaveGrid and
            // DefaultGridView use.
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet rstSet;
            string Sql = "";
            string sWhere="";
            // sWhere is filled through ref and appended to both query forms, after the dialog SQL
            // or before sDlgWhere.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            if (sDlgWhere == "")
            {
                // An empty dialog query runs nothing and leaves the grid as it was.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Sorting by bill number descending and then by hsubid keeps each bill's detail
                // rows next to each other, newest number first.
                Sql = frmCondition.SqlStr+sWhere + " order by 单据号 desc,hsubid ";

            }
            else
            {
                // "1=1" lets sWhere and sDlgWhere each begin with " and". For example, sDlgWhere "
                // and 单据号 like '%15%'" yields "... Where 1=1" + sWhere + " and 单据号 like '%15%'
                // order by ...".
                Sql = "Select * from " + ViewName + " Where 1=1 " + sWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            rstSet = oCN.RunProcReturn(Sql, ViewName, ref ClsPub.sExeReturnInfo);
            // A null result shows the message with sExeReturnInfo and keeps the grid bound to its
            // earlier data.
            if (rstSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo); return;
            }

            // Frozen columns are cleared before rebinding; DisplayGrid later applies the count
            // taken from the condition form.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = rstSet.Tables[0].DefaultView;

            //合计
            string sTatolCols = "";
            sTatolCols = Gy_BaseFun.GetTotalCols(rstSet);
            // The summed column names arrive as one comma-separated string, so "A,B" becomes
            // {"A","B"} before being handed to BuildTotalCols.
            string[] sSumCols = sTatolCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sSumCols);

            // frmCondition must not be null here, even for a quick query; Load creates one so its
            // frozen-column and completion settings are always readable.
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string CompatletionTime = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, CompatletionTime, iFrozenCol);
            // Bill grouping and counts are drawn first, then the totals row is recomputed for the
            // new data.
            GraphLine();
            Total();
         }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each enable produce exactly one reload. Refresh, timer2 and
            // Sub_ShowBill set Enabled to schedule a reload after their own handler returns.
            timer1.Enabled = false;
            initGrid();
            Display();
        }
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true ;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        private void Sub_ShowBill()
        {

            long iID = 0;

            if (grdMain.CurrentRow == null) return;
            // The bill id comes from the hmainid cell of the current row; an id of 0 stops the
            // action below.
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();
            // ShowBill loads the record into oBill. On success the bill form opens in ModifyShow
            // state with that loaded object as BillOld.
            if (oBill.ShowBill(iID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new HR_ContractBookBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.ModifyShow ;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // BillChange is read only after the modal form closes, and the list reloads only
                // if the user chooses OK.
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
            oBill = null;
        }
        private int Fun_GetCol(string sCol)
        {
            // Returns the index of the named column in grdMain; every row action uses it to find
            // hmainid.
            return (Xt_BaseBillFun.Fun_GetCol(sCol, grdMain));

        }

        private void HR_ContractBookBillList_Load(object sender, EventArgs e)
        {
            // A default condition form exists before any Display, because Display and GraphLine
            // read its SqlStr, txtFrozenCol and cmbHComplete.
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // The totals helper is wired to both grids before any Total call can reach it.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // Each confirmed query replaces frmCondition with a fresh form, so later refreshes use
            // the new form's SqlStr and settings; a cancelled one keeps the last query.
            frmBillQueryCondition_New oCondition = new frmBillQueryCondition_New();
            SetCondition(oCondition, ViewName, this.Name);
            oCondition.ShowDialog();
            if (oCondition.Tag.ToString() == "OK")
            {
                frmCondition = oCondition;
                Display();
            }
        }
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Clearing Tag means only the dialog itself can set "OK"; a cancelled dialog does not
            // trigger a query.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // The new-bill form opens without a status set, and the list is not reloaded
            // afterwards.
            oFrm = new HR_ContractBookBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
       
        private void Sub_DeleteBill()
        {
            // Without the delete right the method returns before reading the row.
            if (!ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Combin.Cancel, true, ClsPub.CurUserName))
            {
                return;
            }
            long iID = 0;
            if (grdMain.CurrentRow == null) return;
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();

            if (oBill.ShowBill(iID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0;
                int iPeriod = 0;
                // The bill date must fall in an open pay period; otherwise sMsg is shown. The
                // returned year and period are not used here.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示"); return;
                }
                // Deletion is blocked when HBillStatus is above 1 or when the record has an
                // approver.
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
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        // The list is reloaded after a successful delete so the row disappears.
                        Display();
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            // timer2 is enabled in the designer, so this runs once after Load. Without sDlgWhere
            // it asks for conditions and loads only on OK; otherwise it loads at once.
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

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves column widths under this form's Name; mrlk restores the default layout under
            // the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        private void GraphLine()
        {
            int iCol = Fun_GetCol("hmainid");
            int iSubCol = Fun_GetCol("hsubid");
            string CompatletionTime = frmCondition.cmbHComplete.Text;

            long iBillCount = 0;
            // GraphLine fills iBillCount by reference while RowCount counts every row. For
            // example, 3 bills with 7 detail rows show "查询出 3 张单据" and "共有 7 条记录".
            Xt_BaseBillFun.GraphLine(grdMain, iCol, iSubCol, CompatletionTime, ref iBillCount);

            lbldj.Text = "查询出 " + iBillCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";


        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        private void Sub_CheckBill()
        {
            // Checks run in order: right, open period, not yet approved, not closed, not voided.
            // Trim treats a whitespace-only name as empty.
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Combin.Cancel, true, ClsPub.CurUserName))
            {
                return;
            }
            long iID = 0;
            if (grdMain.CurrentRow == null) return;
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();

            if (oBill.ShowBill(iID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示"); return;
                }
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示"); return;
                }

                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示"); return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示"); return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // Approval uses the row id; the grid is not reloaded, so its state columns stay stale
            // until the next refresh.
            if (oBill.CheckBill(iID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Combin.Cancel, true, ClsPub.CurUserName))
            {
                return;
            }
            long iID = 0;
            if (grdMain.CurrentRow == null) return;
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();

            if (oBill.ShowBill(iID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示"); return;
                }

                // Revoking approval requires an approver name and applies the same close and void
                // blocks as approval.
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示"); return;
                }

                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示"); return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示"); return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.AbandonCheck(iID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }



        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        private void GraphicsGrid()
        {
            // Runs on every paint of grdMain, so any drawing it does is redone whenever the grid
            // repaints.
            Xt_BaseBillFun.GraphicsGrid(grdMain);

        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        private void Total()
        {
            // Totals are skipped for an empty grid or one with no columns.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Recomputes totals when a column width changes, keeping the sum grid in step with
            // grdMain.
            Total();
        }
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        private void dc_Click(object sender, EventArgs e)
        {
            // The window caption is passed as the export name together with the grid.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog; nothing is printed here.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            // Printing happens only when the dialog returns OKPrint: Sub_SetReport loads the
            // chosen template, then Report prints.
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKPrint)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKPrint)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        private void ReportFetchRecordByDataTable()
        {
            // Fills Report from grdMain, using grdPrint, a hidden grid that is never shown.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        private void Sub_CloseBill()
        {

            // Closing and reopening a record are both gated by the close right.
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Combin.Cancel,true, ClsPub.CurUserName))
            {
                return;
            }

            long iID = 0;
            if (grdMain.CurrentRow == null) return;
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();

            // The close request is sent directly; there is no record reload or state check first,
            // so the result and sExeReturnInfo decide what is shown.
            if (oBill.CloseBill(iID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_Cancel()
        {

            // Reverses a close through CancelClose, with the same row-id and right checks as
            // closing.
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Combin.Cancel, true, ClsPub.CurUserName))
            {
                return;
            }

            long iID = 0;
            if (grdMain.CurrentRow == null) return;
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();

            if (oBill.CancelClose(iID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_Cancelltion()
        {

            // Voiding and undoing a void are both gated by the drop right and, like closing, have
            // no state check before the call.
            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Security_Combin.Cancel, true, ClsPub.CurUserName))
            {
                return;
            }
            long iID = 0;
            if (grdMain.CurrentRow == null) return;
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();

            if (oBill.Cancelltion(iID, ref ClsPub.sExeReturnInfo))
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

            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Security_Combin.Cancel, true, ClsPub.CurUserName))
            {
                return;
            }
            long iID = 0;
            if (grdMain.CurrentRow == null) return;
            iID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iID == 0) return;

            ClsHR_ContractBookBill oBill = new ClsHR_ContractBookBill();

            if (oBill.AbandonCancelltion(iID, ref ClsPub.sExeReturnInfo))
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
        private void Sub_FastQuery()
        {
            string sWhere = "";

            // Each filled field adds one " and" clause. The date pickers count only when their
            // check box is ticked, and the date text uses the current culture's short format.
            if (dtpHBDate.Checked)
            {
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }

            if (dtpHEDate.Checked)
            {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }

            if (txtHBillNo.Text.Trim() != "")
            {
                // Single quotes are doubled, so "A'1" becomes " and 单据号 like '%A''1%'", a
                // contains-match on the bill number.
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 职工姓名 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            if (txtHContractComp.Text.Trim() != "")
            {
                sWhere = sWhere + " and 合同签约公司 like '%" + txtHContractComp.Text.Replace("'", "''") + "%'";
            }
            // With no field filled, a message is shown and the grid is left unchanged.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!"); return;
            }
            // sDlgWhere holds the filter only for this one Display and is cleared afterwards, so a
            // later refresh falls back to the condition dialog's SQL.
            sDlgWhere = sWhere;
            Display();
            sDlgWhere = "";
        }
    }
}
