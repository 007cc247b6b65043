/*
 * Lists initial-balance adjustment bills from a database view in a read-only grid and runs
 * per-bill actions on the selected row. Loading is timer driven: timer2 fires once after start,
 * asks for query conditions unless sDlgWhere is already set, and then arms timer1, whose tick
 * rebuilds the grid layout and calls Display. Display builds the SQL from either the condition
 * dialog's SqlStr or sDlgWhere, binds the result, and then draws bill grouping lines, the counts
 * and the summary row. The delete, check, uncheck, close, reopen, void and unvoid actions each
 * read hmainid from the current row, test a right, reload the bill through
 * ClsPay_EmpInitChangeBill, test the pay period of its date and then call the matching model
 * method. Print and preview load a chosen report template and feed it the grid rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BLL;
using Model;
using DAL;
using Pub_Class;
using DBUtility;
using SQLHelper;


namespace PayM
{
    public partial class Pay_EmpInitChangeBillList : System.Windows.Forms.Form
    {
        private DAL.ClsPay_EmpInitChangeBill oBill = new DAL.ClsPay_EmpInitChangeBill();
        /// <summary>
        /// Holds the latest condition dialog. Load creates one so that Display and GraphLine can
        /// read its fields before any query has run, and cx_Click and timer2 replace it with each
        /// new dialog.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        private const string ViewName = "h_v_Pay_EmpInitChangeBillList";
        private const string ModCaption = "期初结存调整单";
        /// <summary>
        /// Extra filter text whose clauses begin with " and". When it is non-empty, Display queries
        /// the view directly with it instead of the dialog's SqlStr, and timer2 skips the condition
        /// dialog. Sub_FastQuery sets it for one Display call only.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Passed as sBillName to the template dialog in set, print and preview.
        /// </summary>
        public const string ModName = "2211";
        /// <summary>
        /// Summary-row helper. Load points it at grdMain and grdSum, Display sets its total
        /// columns, and Total refreshes it.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Right names passed to ClsPub.Security_Log. The actions in this list use the Check,
        /// Close, Delete and Drop names.
        /// </summary>
        public const string ModRightName = "Pay_EmpInitChangeBill";
        public const string ModRightNameEdit = "Pay_EmpInitChangeBill_Edit";
        public const string ModRightNameCheck = "Pay_EmpInitChangeBill_Check";
        public const string ModRightNameClose = "Pay_EmpInitChangeBill_Close";
        public const string ModRightNameDelete = "Pay_EmpInitChangeBill_Delete";
        public const string ModRightNameDrop = "Pay_EmpInitChangeBill_Drop";
        public const string ModRightNameMoney = "Pay_EmpInitChangeBill_Money";
        public const string ModRightNameQty = "Pay_EmpInitChangeBill_Qty";

        /// <summary>
        /// Detail form of the last bill opened. Sub_ShowBill reads its BillChange flag after the
        /// modal dialog closes.
        /// </summary>
        public Pay_EmpInitChangeBill oFrm;
        /// <summary>
        /// Report for the current print or preview. Sub_SetReport replaces it each time, and its
        /// FetchRecord handler fills it from grdMain.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        public Pay_EmpInitChangeBillList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets up grdMain's list layout keyed by this form's Name. It is called in Load and again
        /// before each timer1 reload.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// Runs the query and redraws the grid. With sDlgWhere empty it needs the dialog's SqlStr
        /// and returns silently when that is blank. Otherwise it selects from the view with "1=1",
        /// so that each filter fragment can begin with " and". Rows sort by 单据号 descending and then
        /// by hsubid, which keeps the lines of one bill together.
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet tDataSet;
            string tSQL = "";
            string tSQLWhere = "";

            // Fills tSQLWhere by ref with a further filter fragment from the shared helper; it is
            // appended to both query forms.
            Xt_BaseBillFun.Sub_SQLWhere(ref tSQLWhere);

            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                tSQL = frmCondition.SqlStr + tSQLWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                tSQL = "Select * from h_v_Pay_EmpInitChangeBillList Where 1=1 " + tSQLWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null DataSet is the failure case. The message appends sExeReturnInfo, which
            // RunProcReturn receives by ref.
            tDataSet = oCN.RunProcReturn(tSQL, ViewName, ref ClsPub.sExeReturnInfo);
            if (tDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are cleared before rebinding so that DisplayGrid can freeze the
                // count given in the dialog afresh.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = tDataSet.Tables[0].DefaultView;

                string sCols = "";
                // Total columns come back as one comma-separated string. For example, two names
                // give a two-element array for BuildTotalCols.
                sCols = Gy_BaseFun.GetTotalCols(tDataSet);
                string[] sTotalCols = sCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(sTotalCols);

                // The frozen-column count and the completion choice come from frmCondition even
                // when the query came from sDlgWhere.
                int NumFrozenCol = ClsPub.isInt(frmCondition .txtFrozenCol.Text);
                string HComplete = frmCondition .cmbHComplete .Text ;
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, HComplete, NumFrozenCol);
                // GraphLine and Total run after DisplayGrid, so they see the final column layout.
                // Total also uses the total columns just set by BuildTotalCols.
                GraphLine();
                Total();
            }
        }

        /// <summary>
        /// Reload step. The timer is disabled first so the tick runs once per arming; sx,
        /// Sub_ShowBill and timer2 arm it again to refresh.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refresh only arms timer1, so the reload happens on its next tick rather than inside the
        /// click.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the current row's bill read-only. hmainid is converted with isLong, and a zero
        /// result stops before anything opens. ShowBill loads the bill into the model, which
        /// becomes the form's BillOld. After the modal dialog closes, a changed bill leads to an
        /// offer to refresh through timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lHMainID == 0) return;
            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();
            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_EmpInitChangeBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.查看;
                oFrm.BillOld = oModel;
                oFrm.ShowDialog();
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
            oModel = null;
        }

        /// <summary>
        /// Returns the index of a grdMain column, found by name through the shared helper.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Creates an empty condition dialog so that Display and GraphLine can read its fields, and
        /// wires the summary helper to both grids. No query runs here; timer2 triggers the first
        /// one.
        /// </summary>
        private void Pay_EmpInitChangeBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Each query shows a fresh dialog. SetCondition empties Tag first, so only a dialog that
        /// sets Tag to "OK" leads to Display; a cancelled one leaves the grid as it was.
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
        /// Prepares a dialog for the given view and module name. The parameters shadow the form's
        /// own members of the same names.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens a blank bill form as a modal dialog. The list is not reloaded afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Pay_EmpInitChangeBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Deletes the current row's bill after these gates, in order: the delete right, a non-zero
        /// hmainid, a bill that still loads, a date in an allowed pay period, a status not above
        /// BillStatus_Temp, no checker, and the user's confirmation. DeleteBill takes HInterID from
        /// the loaded model. On success the list is queried again; on failure the reason from
        /// sExeReturnInfo is shown.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Level[0], true, ClsPub.CurUserName))
            {
                return;
            }
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol(ClsPub.Col_hmainid)].Value);
            if (lHMainID == 0) return;
            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();
            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                string sSource = "";
                int tYear = 0;
                int tPeriod = 0;

                // When the period check fails it fills sSource with the reason; tYear and tPeriod
                // come back by ref.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref tYear, ref tPeriod, ref sSource))
                {
                    MessageBox.Show(sSource, "提示");
                    return;
                }

                // Any status greater than BillStatus_Temp blocks deletion. For example, a bill one
                // step past Temp is refused before the checker test is reached.
                if (oModel.omodel.HBillStatus > ClsPub.BillStatus_Temp)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (oModel.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!oModel.DeleteBill(oModel.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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
                MessageBox.Show("单据未找到", "提示");
            }
        }

        /// <summary>
        /// First load. It fires once after the form starts and then disables itself. If a caller
        /// has already set sDlgWhere, it arms timer1 straight away. Otherwise it asks for
        /// conditions and arms timer1 only when the dialog returns "OK".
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
        /// Saves the current column widths under this form's Name; mrlk_Click restores the stored
        /// default layout for the same key.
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
        /// Draws bill grouping lines from the hmainid and hsubid columns and the completion choice,
        /// and counts distinct bills into CountBill by ref. Both counts go to the header labels,
        /// for example 3 bills spread over 7 detail rows.
        /// </summary>
        private void GraphLine()
        {
            int tHMainIDCol = 0;
            int tHSubIDCol = 0;
            string HComplete = "";
            long CountBill = 0;

            tHMainIDCol = Fun_GetCol("hmainid");
            tHSubIDCol = Fun_GetCol("hsubid");
            HComplete = frmCondition.cmbHComplete.Text;

            Xt_BaseBillFun.GraphLine(grdMain, tHMainIDCol, tHSubIDCol, HComplete, ref CountBill);

            lbldj.Text = "查询出 " + CountBill.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Checks the current row's bill. It needs the check right, a non-zero hmainid, a bill that
        /// loads, an allowed period, and an empty checker, closer and voider. The list is not
        /// queried again after success, so the grid keeps its old values until a refresh.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Level[0], true, ClsPub.CurUserName))
            {
                return;
            }
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol(ClsPub.Col_hmainid)].Value);
            if (lHMainID == 0) return;

            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();
            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                string sSource = "";
                int tYear = 0;
                int tPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref tYear, ref tPeriod, ref sSource))
                {
                    MessageBox.Show(sSource, "提示");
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

            // Reached only when ShowBill succeeded and every guard passed, because each failing
            // branch returns.
            if (oModel.CheckBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Undoes a check, behind the same check right. The checker guard is inverted here: an
        /// empty HChecker means there is nothing to undo. Closed or voided bills are refused, as in
        /// Sub_CheckBill.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Level[0], true, ClsPub.CurUserName))
            {
                return;
            }
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol(ClsPub.Col_hmainid)].Value);
            if (lHMainID == 0) return;

            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();
            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                string sSource = "";
                int tYear = 0;
                int tPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref tYear, ref tPeriod, ref sSource))
                {
                    MessageBox.Show(sSource, "提示");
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

            if (oModel.AbandonCheck(lHMainID, ref ClsPub.sExeReturnInfo))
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

        /// <summary>
        /// Called on every grdMain Paint event, so the helper's drawing repeats each time the grid
        /// repaints.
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
        /// Refreshes the summary row, but skips it when the grid has no rows or no columns, for
        /// example before the first query. It is also called when a column width changes or a mouse
        /// button is released over a cell, to keep the summary aligned.
        /// </summary>
        private void Total()
        {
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

        /// <summary>
        /// Exports grdMain, passing the form title as the name to the helper.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Opens the template dialog for this bill type; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
        }

        /// <summary>
        /// Prints only when the template dialog returns OK. Sub_SetReport first builds a fresh
        /// Report from the chosen template.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Follows the same flow as dy_Click, but shows a preview instead of printing.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Builds a new report from the template path and hooks FetchRecord, so the report pulls
        /// rows from the grid when it asks for data. The handler must be attached before Print or
        /// PrintPreview runs.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Copies grdMain rows into Report, passing the hidden grdPrint grid to Utility as well.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Closes the current row's bill. Beyond the close right, a non-zero id, a loadable bill
        /// and an allowed period, this method makes no status checks, so CloseBill's result and
        /// sExeReturnInfo decide the outcome.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Level[0], true, ClsPub.CurUserName))
            {
                return;
            }
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol(ClsPub.Col_hmainid)].Value);
            if (lHMainID == 0) return;
            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();

            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                string sSource = "";
                int tYear = 0;
                int tPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref tYear, ref tPeriod, ref sSource))
                {
                    MessageBox.Show(sSource, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oModel.CloseBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose, behind the same close right and the same
        /// gates as Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Level[0], true, ClsPub.CurUserName))
            {
                return;
            }
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;
            
            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol(ClsPub.Col_hmainid)].Value);
            if (lHMainID == 0) return;

            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();

            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                string sSource = "";
                int tYear = 0;
                int tPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref tYear, ref tPeriod, ref sSource))
                {
                    MessageBox.Show(sSource, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oModel.CancelClose(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Voids the current row's bill behind the drop right. The gates are the id, a loadable
        /// bill and the period; Cancelltion reports any other refusal through sExeReturnInfo.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Security_Level[0], true, ClsPub.CurUserName))
            {
                return;
            }
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol(ClsPub.Col_hmainid)].Value);
            if (lHMainID == 0) return;

            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();

            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                string sSource = "";
                int tYear = 0;
                int tPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref tYear, ref tPeriod, ref sSource))
                {
                    MessageBox.Show(sSource, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oModel.Cancelltion(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Undoes a void through AbandonCancelltion, with the same drop right and gates as
        /// Sub_Cancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Security_Level[0], true, ClsPub.CurUserName))
            {
                return;
            }
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol(ClsPub.Col_hmainid)].Value);
            if (lHMainID == 0) return;

            ClsPay_EmpInitChangeBill oModel = new ClsPay_EmpInitChangeBill();

            if (oModel.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                string sSource = "";
                int tYear = 0;
                int tPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModel.omodel.HDate, ref tYear, ref tPeriod, ref sSource))
                {
                    MessageBox.Show(sSource, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oModel.AbandonCancelltion(lHMainID, ref ClsPub.sExeReturnInfo))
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
        /// These menu items sit in the qt drop-down, which the designer makes invisible. Each
        /// handler forwards to the matching Sub_ routine.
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
        /// Builds a filter from the quick-query bar: each checked date or non-blank box adds one "
        /// and" clause. Dates are written with ToShortDateString, so they follow the current
        /// culture's short date format. Text boxes match with like '%…%' after single quotes are
        /// doubled, so A'B becomes '%A''B%'. The untrimmed text is used, so leading or trailing
        /// spaces stay in the pattern.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sFilter = "";
            if (dtpHBDate.Checked)
            {
                sFilter = sFilter + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sFilter = sFilter + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                sFilter = sFilter + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "")
            {
                sFilter = sFilter + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (txtHGroupID.Text.Trim() != "")
            {
                sFilter = sFilter + " and 班组 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                sFilter = sFilter + " and 职员 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            // With no clause the method warns and stops. Otherwise it sets sDlgWhere for this
            // Display only, so the view is queried directly, then clears it so later refreshes go
            // back to the dialog's SqlStr.
            if (sFilter.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            else
            {
                sDlgWhere = sFilter;
                Display();
                sDlgWhere = "";
            }
        }
    }
}
