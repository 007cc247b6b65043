/*
 * Shows absence records from a database view in a grid and runs record actions on the selected
 * row. The WHERE text comes from either the condition dialog or the quick-filter fields. Display
 * adds the per-user rights filter and an ordering, runs the query and binds the first table to
 * grdMain. It then rebuilds totals, counts and row drawing. Loading is deferred: timer2 fires once
 * at startup to ask for conditions and then enables timer1, which reruns Display. Refresh and the
 * record dialog also re-enable timer1. Every record action reads hmainid from the current row,
 * checks a right and reloads the record before acting.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DAL;
using Pub_Class;
using SQLHelper;
using DBUtility;
using BLL;

namespace PayM
{
    public partial class Pay_AbsentBillList : Form
    {
        /// <summary>
        /// Display, GraphLine and Total read SqlStr, txtFrozenCol and cmbHComplete from this
        /// dialog, so it must be assigned before any of them runs; Load creates a default one.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Used as the FROM target for quick queries, as the table name of the returned result set,
        /// and as the view given to the condition dialog.
        /// </summary>
        private const string ViewName = "h_v_Pay_AbsentBillList";
        private const string ModCaption = "旷工单列表";
        /// <summary>
        /// 模块名称（必须与数据库中功能模块库保持一致）
        /// </summary>
        public const string ModName = "2240";
        /// <summary>
        /// 模块权限
        /// </summary>
        public const string ModRightName = "Pay_AbsentBill";
        /// <summary>
        /// Rights keys passed to ClsPub.Security_Log; this list uses Delete, Check, Close and Drop.
        /// </summary>
        public const string ModRightNameEdit = "Pay_AbsentBill_Edit";
        public const string ModRightNameCheck = "Pay_AbsentBill_Check";
        public const string ModRightNameClose = "Pay_AbsentBill_Close";
        public const string ModRightNameDelete = "Pay_AbsentBill_Delete";
        public const string ModRightNameDrop = "Pay_AbsentBill_Drop";
        public const string ModRightNameMoney = "Pay_AbsentBill_Money";
        public const string ModRightNameQty = "Pay_AbsentBill_Qty";
        private ClsPay_AbsentBill oBill = new ClsPay_AbsentBill();
        public Pay_AbsentBill oFrm;
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// WHERE fragment from the quick-filter fields, each clause starting with " and". It is
        /// non-empty only while Sub_FastQuery runs, which switches Display from the dialog SQL to a
        /// direct query on ViewName.
        /// </summary>
        public string sDlgWhere = "";

        /// <summary>
        /// Totals helper; Load wires it to grdMain and grdSum, and Display tells it which columns
        /// to sum before Total runs.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
       

        public Pay_AbsentBillList()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Prepares grdMain through the shared helper, keyed by the form Name; runs on load and
        /// before every timer1 reload.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        /// <summary>
        /// Order matters: frozen columns are released before rebinding, the total columns are
        /// registered before Total, and GraphLine runs after DisplayGrid has laid out the columns.
        /// </summary>
        private void Display()
        {
            ClsCN OCN = new ClsCN();
            DataSet aDataSet;
            string strsql = "";


            #region  自动用户权限过滤条件
            string sWhere = "";
            // The rights filter is filled by ref and appended in both branches, so a quick query
            // carries the same user restriction as the dialog query.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            #endregion
            if (sDlgWhere == "")
            {
                // An empty dialog SQL means no query has been confirmed yet, so the grid is left
                // as it is.
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;

                // Ordering by record number descending, then hsubid, keeps each record's detail
                // rows next to each other with the newest number first.
                strsql = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {   
                // "1=1" lets every appended fragment start with " and". Example: record number A1
                // only gives "Select * from h_v_Pay_AbsentBillList Where 1=1" + rights + " and 单据号
                // like '%A1%' order by 单据号 desc,hsubid ".
                strsql = "Select * from  " + ViewName + " Where 1=1 "+ sWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            aDataSet = OCN.RunProcReturn(strsql, ViewName, ref ClsPub.sExeReturnInfo);
            // A null result counts as failure; the grid keeps its old data and the message appends
            // the reason left in ClsPub.sExeReturnInfo.
            if (aDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = aDataSet.Tables[0].DefaultView;
            string sTotalCols = "";
            // GetTotalCols returns column names joined by commas; "a,b" becomes the array
            // {"a","b"} for the totals helper.
            sTotalCols = Gy_BaseFun.GetTotalCols(aDataSet);
            string[] strTotalCols = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(strTotalCols);
            // The frozen-column count and completion status always come from the dialog, even for
            // a quick query, so they reflect the dialog's last settings.
            int Frozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string SolveStatus = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, SolveStatus, Frozen);
            GraphLine();
            Total();
        }

     
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off first, so each enable causes exactly one reload.
            this.timer1.Enabled = false;
            initGrid();
            Display();
        }


        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // The reload happens on the next timer tick rather than inside the click.
            this.timer1.Enabled = true;
        }
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }        /// <summary>
        /// 查看单据

        /// </summary>
        private void Sub_ShowBill()
        {
            // Opens the selected record in view mode with the already loaded bill object, then
            // offers a reload if that dialog reports a change.
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            // A key of 0 is treated as no record and nothing opens.
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_AbsentBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.VIEW;
                oFrm.BillOld = OBill;
                oFrm.ShowDialog();
                // BillChange is read only after the modal dialog has closed.
                if (oFrm.BillChange)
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
            }
            OBill = null;
        }
        
        /// <summary>
        /// Maps a column name to its index in grdMain; every action finds hmainid through this.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Pay_OtherBalBillList_Load(object sender, EventArgs e)
        {
            // The default condition dialog lets Display and GraphLine read its fields before the
            // user has confirmed any query.
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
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
            // A fresh dialog is built for each query. SetCondition clears Tag, so only a dialog
            // that sets Tag to "OK" leads to Display.
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// 设置自定义查询条件
        /// </summary>
        /// <param name="frmCondition"></param>
        /// <param name="ViewName"></param>
        /// <param name="Name"></param>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // A cleared Tag makes a dialog closed without confirming compare unequal to "OK", so
            // the caller skips the query.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Pay_AbsentBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();

        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Deletion checks run in order: right, selected key, reload, open pay period, status,
            // approval, user confirmation. Any failure stops before DeleteBill.
            if (!ClsPub.Security_Log(ModRightNameDelete, ClsPub.Enum_FunType.Check, true, ClsPub.CurUserName))
            {
                return;
            }
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string sResult = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(OBill.omodel.HDate, ref iYear, ref iPeriod, ref sResult))
                {
                    MessageBox.Show(sResult, "提示");
                    return;
                }
                // Only status 0 or 1 may be deleted; for example, status 2 is refused.
                if (OBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示"); return;
                }
                // A non-empty approver means the record is approved, which blocks deletion.
                if (OBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示"); return;
                }

                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!OBill.DeleteBill(OBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        // The reload uses the dialog SQL, because sDlgWhere is empty outside a
                        // quick query.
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
        /// Startup timer, enabled in the designer; it turns itself off so it fires once. If the
        /// condition dialog is cancelled, nothing loads.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, Name);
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
            // Stores the current column layout under the form Name; mrlk_Click restores the
            // default layout.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        private void GraphLine()
        {
            // GraphLine marks rows through the helper using the hmainid and hsubid columns and
            // returns the distinct record count by ref. For example, 3 records with 5 detail rows
            // show 3 records and 5 rows.
            int iID = Fun_GetCol("hmainid");
            int isubID = Fun_GetCol("hsubid");
            string SolveStatus = frmCondition.cmbHComplete.Text;
            long recCount = 0;
            Xt_BaseBillFun.GraphLine(grdMain, iID, isubID, SolveStatus, ref recCount);
            lbldj.Text = "查询出 " + recCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Approval re-reads the record rather than trusting grid values. It needs the right,
            // an open pay period, and a record that is not approved, closed or voided.
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Enum_FunType.Check, true, ClsPub.CurUserName))
            {
                return;
            }
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string sResult = "";
                int iYear = 0;
                int iPeriod = 0;
                // The record date decides whether its pay year and period still accept changes;
                // any refusal reason comes back in sResult.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(OBill.omodel.HDate, ref iYear, ref iPeriod, ref sResult))
                {
                    MessageBox.Show(sResult, "提示");
                    return;
                }
                if (OBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (OBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (OBill.omodel.HDeleteMan.Trim() != "")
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
            // The list is not reloaded here, so the grid keeps showing the old approval state
            // until the next refresh.
            if (OBill.CheckBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Reversal uses the same right key as approval and requires an approved record that is
            // neither closed nor voided.
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Enum_FunType.Check, true, ClsPub.CurUserName))
            {
                return;
            }
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                string sResult = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(OBill.omodel.HDate, ref iYear, ref iPeriod, ref sResult))
                {
                    MessageBox.Show(sResult, "提示");
                    return;
                }
                if (OBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (OBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (OBill.omodel.HDeleteMan.Trim() != "")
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
            if (OBill.AbandonCheck(HMainID, ref ClsPub.sExeReturnInfo))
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
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        /// <summary>
        /// Runs the shared row drawing on every repaint of grdMain.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {

            GraphicsGrid();
        }

        private void Total()
        {
            // The totals helper runs only when the grid has both rows and columns.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }

        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Reruns totals after a width change so the sum row stays aligned with grdMain.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // Exports grdMain to a spreadsheet, using the window title as the name.
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens template setup for this module, identified by ModName and the caption.
            Gy_OpenTmp OFrm = new Gy_OpenTmp();
            OFrm.sBillName = ModName;
            OFrm.sBillModel = ModCaption;
            OFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {

            Gy_OpenTmp OFrm = new Gy_OpenTmp();
            OFrm.sBillName = ModName;
            OFrm.sBillModel = ModCaption; OFrm.ShowDialog();
            // Printing happens only when the template dialog returns OK with a chosen template.
            if (OFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(OFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp OFrm = new Gy_OpenTmp();
            OFrm.sBillName = ModName;
            OFrm.sBillModel = ModCaption; OFrm.ShowDialog();
            if (OFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(OFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        /// <summary>
        /// Copies the rows of grdMain into Report through the hidden grdPrint grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, this.grdMain, grdPrint,0);
        }

        
        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Close, reopen, void and restore act straight through the business object after the
            // right check and the selected key. They do no state checks here; a failure reason
            // comes back in ClsPub.sExeReturnInfo.
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Enum_FunType.Check, true, ClsPub.CurUserName))
            {
                return;
            }
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.CloseBill(HMainID, ref ClsPub.sExeReturnInfo))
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
            // Reopening is guarded by the same Close right as closing.
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Enum_FunType.Check, true, ClsPub.CurUserName))
            {
                return;
            }
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.CancelClose(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //作废单据
        private void Sub_Cancelltion()
        {
            // Voiding and restoring share the Drop right.
            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Enum_FunType.Check, true, ClsPub.CurUserName))
            {
                return;
            }
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.Cancelltion(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //反作废单据
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Enum_FunType.Check, true, ClsPub.CurUserName))
            {
                return;
            }
            long HMainID = 0;
            if (this.grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;
            ClsPay_AbsentBill OBill = new ClsPay_AbsentBill();
            if (OBill.AbandonCancelltion(HMainID, ref ClsPub.sExeReturnInfo))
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
        /// The drop-down menu items call the same routines as the toolbar buttons.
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
        /// 快速查询
        /// </summary>
        private void Sub_FastQuery()
        {
            // Builds one " and" clause per filled field. Dates are written as yyyyMMdd, whatever
            // the culture. Text fields become substring LIKE patterns with single quotes
            // doubled. A begin date plus department X gives " and 日期>='…' and 部门 like '%X%'".
            string sWhere = "";
            if (dtpHBDate.Checked)
            {
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            if (dtpHEDate.Checked)
            {

                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                // Emptiness is tested on trimmed text, but the untrimmed text goes into the
                // pattern, so surrounding spaces are kept.
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";

            }
            if (txtHGroupID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 班组 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";

            }

            // With no field filled, nothing is queried and the grid keeps its current data.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // sDlgWhere is set only around this one Display call and then cleared, so later
            // refreshes go back to the dialog SQL.
            sDlgWhere = sWhere;
            Display();
            sDlgWhere = "";

        }
    }
}
