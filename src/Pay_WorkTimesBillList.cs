/*
 * Lists attendance report bills (考勤汇报单) in grdMain and runs single-bill actions on the selected
 * row. timer2 is enabled in the designer, so after Load it fires once and either shows the
 * query-condition dialog or, when the opener preset sDlgWhere, goes straight on. Loading then goes
 * through timer1, which rebuilds the columns and calls Display. Display builds SQL, binds the
 * result, and then applies frozen columns, row lines and the totals row in grdSum. Each bill
 * action reads hmainid from the current row, reloads the bill through
 * ClsPay_WorkTimesBill.ShowBill, checks the pay year/period of its date, and only then calls the
 * DAL operation.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;

using DBUtility;
using SQLHelper;
using DAL;
using Pub_Class;
using Pub_Control;

namespace PayM
{
    public partial class Pay_WorkTimesBillList : Form
    {
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it
        /// must exist before either runs. Load creates it, and cx_Click and timer2_Tick replace it
        /// with a fresh instance.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Given to the condition dialog and used as the table name for RunProcReturn. The
        /// fast-query SQL in Display writes the same view name as a literal, so the two must change
        /// together.
        /// </summary>
        const string ViewName = "h_v_Pay_WorkTimesBillList";
        const string ModCaption = "考勤汇报单";
        /// <summary>
        /// Passed as sBillName to the print-template dialog by set, dy and yl, so all three open
        /// the same template set.
        /// </summary>
        public const string ModName = "2203";
        public const string ModRightName = "Pay_WorkTimesBill";
        public const string ModRightNameEdit = "Pay_WorkTimesBill_Edit";
        /// <summary>
        /// This one right guards both audit (Sub_CheckBill) and un-audit (Sub_AbandonCheck). Close
        /// and reopen share ModRightNameClose; void and un-void share ModRightNameDrop.
        /// </summary>
        public const string ModRightNameCheck = "Pay_WorkTimesBill_Check";
        public const string ModRightNameClose = "Pay_WorkTimesBill_Close";
        public const string ModRightNameDelete = "Pay_WorkTimesBill_Delete";
        public const string ModRightNameDrop = "Pay_WorkTimesBill_Drop";
        public const string ModRightNameMoney = "Pay_WorkTimesBill_Money";
        public const string ModRightNameQty = "Pay_WorkTimesBill_Qty";
        /// <summary>
        /// Holds the last bill form opened, either by Sub_ShowBill or by xz_Click.
        /// </summary>
        public Pay_WorkTimesBill oFrm;
        /// <summary>
        /// Replaced by Sub_SetReport on every print or preview. ReportFetchRecordByDataTable reads
        /// this field, so it must point at the report being run.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private DAL.ClsPay_WorkTimesBill oBill = new DAL.ClsPay_WorkTimesBill();
        /// <summary>
        /// Extra " and ..." clause. When non-empty, Display queries the view directly instead of
        /// using the dialog SQL, and timer2_Tick skips the condition dialog. Sub_FastQuery sets it
        /// for a single Display call and then clears it.
        /// </summary>
        public string sDlgWhere = "";//条件传入 供窗体调用
        /// <summary>
        /// Linked to grdMain and grdSum in Load. Display feeds it the total-column names before
        /// Total runs.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();

        public Pay_WorkTimesBillList()
        {
            InitializeComponent();
        }

        //初始化控件列
        private void initGrid()
        {
            // The column layout is keyed by the form's Name, the same key that bclk and mrlk save
            // and reset.
            DBUtility.Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        /// <summary>
        /// Builds the query, binds it to grdMain, then in order clears frozen columns, rebuilds the
        /// total columns, reapplies the display settings, draws row lines and recomputes totals.
        /// </summary>
        private void Display()
        {
            ClsCN cn = new ClsCN();
            DataSet ds;
            string sSql = "";
            string strSqlWhere = "";

            // Fills strSqlWhere by reference. The clause is inserted in both branches below, ahead
            // of any fast-query clause.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref strSqlWhere);
            if (sDlgWhere == "")
            {
                // With no fast-query clause and an empty dialog SQL, nothing is queried and the
                // grid keeps its current rows.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // The ordering puts rows with the same 单据号 together, highest number first, and
                // orders rows within each group by hsubid. GraphLine works from the hmainid and
                // hsubid columns of this result.
                sSql = frmCondition.SqlStr + strSqlWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets every appended clause begin with " and". For example, a start
                // date alone gives "Where 1=1 <strSqlWhere> and 日期>='yyyyMMdd' order by ...".
                sSql = "Select * from h_v_Pay_WorkTimesBillList Where 1=1 " + strSqlWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }

            // On failure the reason is left in ClsPub.sExeReturnInfo, which the message below
            // appends.
            ds = cn.RunProcReturn(sSql, ViewName, ref ClsPub.sExeReturnInfo);

            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            //取消冻结
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(this.grdMain);

            // Binds the first table's DefaultView, so grid rows follow the DataTable.
            grdMain.DataSource = ds.Tables[0].DefaultView;

            //总计列
            string sTotalCols = "";
            // Returns the total columns as one comma-separated string. Splitting an empty string
            // still yields a single empty-string element.
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);
            string[] strList = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(strList);

            //冻结列
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            // This same completion-level text is read again in GraphLine, so both use the dialog's
            // current choice.
            string sCompleteLv = this.frmCondition.cmbHComplete.Text;
            // The frozen-column count comes from the dialog's text box through ClsPub.isInt.
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sCompleteLv, iFrozenCol);

            //画线程序
            GraphLine();

            //总计
            Total();
        }

        /// <summary>
        /// Disables itself first, so each enable runs exactly one reload. Refresh, a changed bill
        /// and timer2 all reload by enabling this timer instead of calling Display directly.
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

        private void sx_Click(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Opens the selected bill, the same as double-clicking a row.
        /// </summary>
        private void dj_Click(object sender, EventArgs e)
        {
            this.Sub_ShowBill();
        }

        /// <summary>
        /// Stops quietly when no row is current or hmainid converts to 0. Otherwise it reloads the
        /// bill, opens it modally in Display status with the loaded model as BillOld, and offers a
        /// deferred refresh when the form reports BillChange.
        /// </summary>
        private void Sub_ShowBill()
        {
            long HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            // The cell is found by column name through Fun_GetCol, so the view's hmainid column
            // must be present in the grid.
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();
            if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_WorkTimesBill();
                //初始化
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Display;
                oFrm.BillOld = oModel;
                oFrm.ShowDialog();
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oModel = null;
        }
        /// <summary>
        /// Looks up a grdMain column index by name. Every row action uses it to locate the hmainid
        /// cell.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Creates the condition dialog up front so Display and GraphLine have an object to read
        /// before any query is made, and links the sum grid to both grids. The actual first load
        /// follows from timer2.
        /// </summary>
        private void Pay_WorkTimesBillList_Load(object sender, EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            initGrid();

        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// SetCondition clears Tag, so only a dialog that sets Tag to "OK" leads to a query;
        /// cancelling leaves the grid as it was. Display is called directly here, so initGrid is
        /// not rerun.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(this.frmCondition, ViewName, this.Name);
            this.frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString()=="OK")
            {
                Display();
            }
        }
        /// <summary>
        /// The parameters shadow the ViewName constant and the form's Name. Clearing Tag first is
        /// what makes the caller's "OK" test meaningful.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName,string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens a blank bill form modally without setting BillStatus. The list is not refreshed
        /// afterward.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.oFrm = new Pay_WorkTimesBill();
            this.oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Checks run in order: delete right, current row, reload, pay period, HBillStatus,
        /// auditor, and then user confirmation. Any failure stops before DeleteBill is called.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1,
                true, ClsPub.CurUserName))
            { return; }

            long HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();

            if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear=0;
                int iPeriod1 = 0;
                // Only sMsg is used here; it carries the reason shown when the bill date's
                // year/period is not allowed. iYear and iPeriod1 are filled but not read.
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref iYear, ref iPeriod1, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示");
                    return;
                }
                // Only status values 0 and 1 pass this check; anything above 1 blocks deletion.
                if (oModel.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }

                // Only an auditor name that is non-empty after trimming blocks deletion; as in the
                // audit checks elsewhere, a blank-only name counts as unaudited.
                if (oModel.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }

                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!oModel.DeleteBill(oModel.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    // Reloads with the current criteria. Because Sub_FastQuery clears sDlgWhere
                    // after its own run, this reruns the dialog query rather than a previous fast
                    // query.
                    Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        /// <summary>
        /// Runs once, shortly after the form opens, because it disables itself. A caller that fills
        /// sDlgWhere before showing the form skips the dialog and loads straight away.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                this.frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(this.frmCondition, ViewName, this.Name);
                this.frmCondition.ShowDialog();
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
        /// Saves the current column widths under the form's Name; mrlk below resets them.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Passes the column indexes of hmainid and hsubid to the shared routine, which returns the
        /// bill count in UnFinish for lbldj. lbljl shows raw rows, so a result of 7 rows reads "共有
        /// 7 条记录".
        /// </summary>
        private void GraphLine()
        {
            int HMainID = Fun_GetCol("hmainid");
            int HSubID = Fun_GetCol("hsubid");

            string sCompleteLv = this.frmCondition.cmbHComplete.Text;

            long UnFinish = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, HMainID, HSubID, sCompleteLv, ref UnFinish);
            lbldj.Text = "查询出 " + UnFinish.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        //审核事件
        private void Sub_CheckBill()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1,
                true, ClsPub.CurUserName))
            { return; }

            long HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();

            if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示");
                    return;
                }

                if (oModel.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }

                if (oModel.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }

                if (oModel.omodel.HDeleteMan.Trim() != "")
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

            // The grid is not reloaded after auditing, so status columns show old values until the
            // next refresh.
            if (oModel.CheckBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");

            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Mirror of Sub_CheckBill under the same right, except that the bill must already have an
        /// auditor. Closed and voided bills are still refused.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1,
                true, ClsPub.CurUserName))
            { return; }

            long HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();

            if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示");
                    return;
                }

                if (oModel.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }

                if (oModel.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oModel.omodel.HDeleteMan.Trim() != "")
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

            if (oModel.AbandonCheck(HMainID, ref ClsPub.sExeReturnInfo))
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
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// Fires on every repaint of grdMain, so GraphicsGrid must stay cheap.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Skipped when the grid has no rows or no columns, which leaves grdSum showing its
        /// previous values.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                this.oSumGrid.SetGridsum();
                this.oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are rebuilt whenever a column width changes or the mouse is released over a cell,
        /// as well as after each load.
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
        /// Exports the grid as it is shown, using the window title as the name.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        /// <summary>
        /// Opens the template dialog for this module only; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
        }

        /// <summary>
        /// Only a template confirmed with OKTag OK builds and prints a report. Cancelling does
        /// nothing.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
            if (oDlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oDlg.sOpenTmp);
                Report.Print(true);
            }
        }
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
            if (oDlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oDlg.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Each call creates a new report, so the FetchRecord handler is attached once per report
        /// instance and never stacks up on an old one.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        private void ReportFetchRecordByDataTable()
        {
            // Rows come from grdMain, with the hidden grdPrint grid passed alongside, so the
            // printout reflects the grid's current contents.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Runs only the period check on the loaded bill, with no audit, close or void test here,
        /// then calls CloseBill. Like the audit actions, it does not reload the list.
        /// </summary>
        private void Sub_CloseBill()
        {

            //权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1,
                true, ClsPub.CurUserName))
            { return; }

            long HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();

            if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示");
                    return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oModel.CloseBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");

            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill. It uses the close right and the same period check as
        /// Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
                    {
                        //权限
                        if (!ClsPub.Security_Log(ModRightNameClose, 1,
                            true, ClsPub.CurUserName))
                        { return; } 
    
                        long HMainID = 0;
    
                        if (grdMain.CurrentRow == null) return;
                        HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
                        if (HMainID == 0) return;
    
                        DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();
    
                        if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
                        {
                            string sMsg = "";
                            int iYear=0;
                            int iPeriod=0;
                            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                            {
                                MessageBox.Show(sMsg, "提示");
                                return;
                            }
                        
                        }
                        else
                        {
                            MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                            return;
                        }
    
                        if (oModel.CancelClose(HMainID, ref ClsPub.sExeReturnInfo))
                        {
                            MessageBox.Show("反关闭成功!", "提示");
                        
                        }
                        else
                        {
                            MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                        }
                    }
                    /// <summary>
                    /// Voids the bill under ModRightNameDrop, after only the period check.
                    /// </summary>
                    private void Sub_Cancelltion()
                    {
                        //权限
                        if (!ClsPub.Security_Log(ModRightNameDrop, 1,
                            true, ClsPub.CurUserName))
                        { return; } 
    
                        long HMainID = 0;
    
                        if (grdMain.CurrentRow == null) return;
                        HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
                        if (HMainID == 0) return;
    
                        DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();
    
                        if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
                        {
                            string sMsg = "";
                            int iYear=0;
                            int iPeriod=0;
                            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                            {
                                MessageBox.Show(sMsg, "提示");
                                return;
                            }
                        
                        }
                        else
                        {
                            MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                            return;
                        }
    
                        if (oModel.Cancelltion(HMainID, ref ClsPub.sExeReturnInfo))
                        {
                            MessageBox.Show("作废成功!", "提示");
                        
                        }
                        else
                        {
                            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                        }
                    }

                    /// <summary>
                    /// Reverses a void under the same right and period check as Sub_Cancelltion.
                    /// </summary>
                    private void Sub_AbandonCancelltion()
                    {
                        //权限
                        if (!ClsPub.Security_Log(ModRightNameDrop, 1,
                            true, ClsPub.CurUserName))
                        { return; } 
    
                        long HMainID = 0;
    
                        if (grdMain.CurrentRow == null) return;
                        HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
                        if (HMainID == 0) return;
    
                        DAL.ClsPay_WorkTimesBill oModel = new DAL.ClsPay_WorkTimesBill();
    
                        if (oModel.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
                        {
                            string sMsg = "";
                            int iYear=0;
                            int iPeriod=0;
                            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                            {
                                MessageBox.Show(sMsg, "提示");
                                return;
                            }
                        
                        }
                        else
                        {
                            MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                            return;
                        }
    
                        if (oModel.AbandonCancelltion(HMainID, ref ClsPub.sExeReturnInfo))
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
        /// These menu items belong to the qt drop-down, which the designer sets invisible. The
        /// audit and un-audit items call the same routines as the sh and qsh buttons.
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
        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        /// <summary>
        /// Each filled field adds an " and" clause. Dates are compared as yyyyMMdd strings using
        /// the invariant culture. Text fields become substring LIKE matches with single quotes
        /// doubled, so "A'1" gives "单据号 like '%A''1%'". Emptiness is tested on trimmed text, but
        /// the untrimmed text goes into the pattern.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            if (this.dtpHBDate.Checked)
            {
                sWhere = sWhere + " and 日期>='" + this.dtpHBDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            if (this.dtpHEDate.Checked)
            {
                sWhere = sWhere + " and 日期<='" + this.dtpHEDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            if (this.txtHBillNo.Text.Trim() != "")
            {
                sWhere = sWhere + " and 单据号 like '%" + this.txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (this.txtHDeptID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 部门 like '%" + this.txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (this.txtHGroupID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 班组 like '%" + this.txtHGroupID.Text.Replace("'", "''") + "%'";
            }

            if (this.txtHEmpID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 职员 like '%" + this.txtHEmpID.Text.Replace("'", "''") + "%'";
            }
           
            // With no field filled, nothing is queried and the grid is unchanged.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // The clause is set only for this one Display call and cleared afterward, so later
            // refreshes go back to the condition-dialog query.
            this.sDlgWhere = sWhere;
            Display();
            this.sDlgWhere = "";
        }

    }

}
