/*
 * Lists single-employee wage settlement slips from a database view and runs slip actions on the
 * selected row. timer2, enabled in the designer, fires once after load. It either opens the
 * query-condition dialog or, if sDlgWhere is already set, enables timer1, which initializes the
 * grid and calls Display. Display binds the result to grdMain, rebuilds the total columns in
 * grdSum, redraws group lines and updates the count labels. Each row action reads hmainid from the
 * current row, checks a permission key with ClsPub.Security_Log, and calls ClsPay_SingleBalBill.
 * Failures come back through the shared ClsPub.sExeReturnInfo string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DAL;
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;
using BLL;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_SingleBalBillList : Form
    {
        /// <summary>
        /// The view that Display queries directly during a quick query; it is also handed to the
        /// condition dialog so that dialog builds its SqlStr against it.
        /// </summary>
        const string ViewName = "h_v_Pay_SingleBalBillList";
        const string ModCaption = "工资结算单（单人）";
        /// <summary>
        /// Passed as sBillName, with ModCaption as sBillModel, to the print template dialog
        /// Gy_OpenTmp.
        /// </summary>
        public const string ModName = "2205";
        /// <summary>
        /// Permission keys checked by ClsPub.Security_Log. Delete uses the _Delete key, approve and
        /// unapprove share _Check, close and reopen share _Close, and void and unvoid share _Drop.
        /// </summary>
        public const string ModRightName = "Pay_SingleBalBill";
        public const string ModRightNameEdit = "Pay_SingleBalBill_Edit";
        public const string ModRightNameCheck = "Pay_SingleBalBill_Check";
        public const string ModRightNameClose = "Pay_SingleBalBill_Close";
        public const string ModRightNameDelete = "Pay_SingleBalBill_Delete";
        public const string ModRightNameDrop = "Pay_SingleBalBill_Drop";
        public const string ModRightNameMoney = "Pay_SingleBalBill_Money";
        public const string ModRightNameQty = "Pay_SingleBalBill_Qty";


        /// <summary>
        /// Created in Load so that Display and GraphLine can read txtFrozenCol and cmbHComplete
        /// before any query. cx_Click and timer2_Tick replace it with a fresh instance each time
        /// the dialog opens.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        private ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
        /// <summary>
        /// An extra WHERE fragment beginning with " and". When it is non-empty, Display queries
        /// ViewName directly instead of using frmCondition.SqlStr. Sub_FastQuery sets it only for
        /// the length of one Display call.
        /// </summary>
        public string sDlgWhere = "";
        public Pay_SingleBalBill oFrm;
        /// <summary>
        /// Printed or previewed by dy_Click and yl_Click after Sub_SetReport is called with the
        /// template path chosen in Gy_OpenTmp.
        /// </summary>
        private GridppReport Report;


        /// <summary>
        /// Wired to grdMain and grdSum in Load. Display rebuilds its total column list on every
        /// successful query.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

        #region
        public Pay_SingleBalBillList()
        {
            InitializeComponent();
        }
        #endregion

        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, Name);
        }

        /// <summary>
        /// Builds the query, binds it and refreshes the summary. For a quick query on department X,
        /// the SQL becomes "Select * from h_v_Pay_SingleBalBillList Where 1=1" plus the
        /// Sub_SQLWhere fragment, then " and 部门 like '%X%'", then the ORDER BY clause.
        /// </summary>
        private void Display()
        {

            SQLHelper.ClsCN oClsCn = new ClsCN();
            DataSet ds;
            string sSQL = "";
            string sWhere = "";

            // The fragment from Sub_SQLWhere is appended in both branches below, so it limits
            // condition-dialog queries and quick queries alike.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            if (sDlgWhere == "")
            {
                // The condition dialog has produced no SQL yet, for example when it was cancelled.
                // The grid keeps whatever it showed before.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                sSQL = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";

            }
            else
            {
                // "Where 1=1" lets every appended fragment start with " and". Sorting by slip
                // number and then hsubid keeps each slip's detail rows in sequence.
                sSQL = "Select * from " + ViewName + " Where 1=1 " + sWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }

            // A null DataSet is taken as failure. The reason text is read from
            // ClsPub.sExeReturnInfo and shown in the message.
            ds = oClsCn.RunProcReturn(sSQL, ViewName, ref ClsPub.sExeReturnInfo);

            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Columns are unfrozen before the new DataSource is bound. DisplayGrid then
                // freezes iFrozenCol columns, using the number typed in the condition form.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);

                grdMain.DataSource = ds.Tables[0].DefaultView;
                string sTotalCols = "";
                // GetTotalCols returns column names separated by commas; for example, "A,B"
                // becomes {"A","B"} for BuildTotalCols.
                sTotalCols = Gy_BaseFun.GetTotalCols(ds);
                string[] s;
                s = sTotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(s);

                int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                string sComplete = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(grdMain, Name, sComplete, iFrozenCol);
                // GraphLine runs before Total. Total itself does nothing on an empty result.
                this.GraphLine();
                
                this.Total();

            }
        }

        /// <summary>
        /// Acts as a deferred refresh. Other code only sets Enabled = true, and the handler
        /// disables the timer first so each request reloads the grid once.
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
            timer1.Enabled = true;
        }


        private void dj_Click(object sender, EventArgs e)
        {

            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the current row's slip read-only in a modal Pay_SingleBalBill. It returns silently
        /// when no row is selected or hmainid reads as 0. The slip is reloaded with ShowBill rather
        /// than taken from the grid, and a refresh is offered only when the detail form reports
        /// BillChange.
        /// </summary>
        private void Sub_ShowBill()
        {
            Int64 iMainID = 0;

            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();

            if (oBillOld.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_SingleBalBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.ReadOnly;
                oFrm.BillOld = oBillOld;
                oFrm.ShowDialog();
                if (oFrm.BillChange == true)
                {
                    if ((MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK))
                    {
                        // The reload runs through timer1, so it happens after this handler and the
                        // dialog have finished.
                        timer1.Enabled = true;
                    }
                }

            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBillOld = null;

        }
        /// <summary>
        /// Every row action depends on the view supplying an "hmainid" column, found here by name.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }


        /// <summary>
        /// timer2 fires after this handler has created frmCondition and linked the summary helper,
        /// so the first Display never sees a null condition form.
        /// </summary>
        private void Pay_SingleBalBillList_Load(object sender, EventArgs e)
        {

            frmCondition = new frmBillQueryCondition_New();

            Text = ModCaption;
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
        /// Opens a fresh condition dialog and queries only when its Tag comes back "OK".
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();

            SetCondition(frmCondition, ViewName, Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();

            }
        }

        /// <summary>
        /// Tag is reset to "" first so that a dialog closed without confirming is not read as "OK",
        /// and so Tag.ToString() has a value to work on.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens an empty detail form modally. No reload follows; the list changes only after sx or
        /// another query.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Pay_SingleBalBill();
            oFrm.ShowDialog();

        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Checks run in this order: permission, selected row, a fresh load of the slip, the open
        /// pay period for its HDate, status, approver, then user confirmation. The checks therefore
        /// use the stored slip, not the grid values.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Combi.Tnquiry, true, ClsPub.CurUserName)) return;
            Int64 iMainID = 0;

            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();
            if (oBillOld.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                string msg = "";
                int iiYear = 0, iiPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBillOld.omodel.HDate, ref iiYear, ref iiPeriod, ref msg))
                {
                    MessageBox.Show(msg, "提示");
                    return;
                }

                // Only slips whose HBillStatus is at or below the HHandInput enum value may be
                // deleted.
                if (oBillOld.omodel.HBillStatus > (int)ClsPub.Enum_HBillStatus.HHandInput)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }

                if (oBillOld.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }

                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!oBillOld.DeleteBill(oBillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示"); 
                    }
                    else
                    { 
                        // The log entry is written only after a successful delete. Display then
                        // reruns the current query. Because sDlgWhere is cleared after a quick
                        // query, the rerun uses frmCondition.SqlStr.
                        Pub_Log.Sub_InsertLog(ClsPub.CurUserID, ClsPub.gLoginTime, ClsPub.gCorpID, Xt_BaseBillFun.BillType, oBillOld.omodel.HInterID, ClsPub.Security_Log_Oper_Del);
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
        /// Runs once when the form opens, because it disables itself. It skips the dialog when a
        /// caller set sDlgWhere beforehand.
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



        /// <summary>
        /// Stores grdMain's current column layout under this form's Name; mrlk_Click below restores
        /// the default layout for the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        /// <summary>
        /// Passes the hmainid and hsubid column indexes and the completion filter to
        /// Xt_BaseBillFun.GraphLine. GraphLine returns DBillCnt by ref, which is shown as the slip
        /// count, while the second label shows grdMain.RowCount.
        /// </summary>
        private void GraphLine()
        {
            int iColMainID = Fun_GetCol("hmainid");
            int iColSubID = Fun_GetCol("hsubid");
            string sComplete = frmCondition.cmbHComplete.Text;
            Int64 DBillCnt = 0;

            Xt_BaseBillFun.GraphLine(grdMain, iColMainID, iColSubID, sComplete, ref DBillCnt);
            lbldj.Text = "查询出 " + DBillCnt.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Approves the current slip after a fresh load. A slip is rejected if its pay period is
        /// closed or if it already has an approver, closer or voider. The grid is not reloaded
        /// afterwards, so its status columns stay as they were until a refresh.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Combi.Tnquiry, true, ClsPub.CurUserName)) return;
            Int64 iMainID = 0;
            string msg = "";
            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();
            if (oBillOld.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                int iiYear = 0, iiPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBillOld.omodel.HDate, ref iiYear, ref iiPeriod, ref msg))
                {
                    MessageBox.Show(msg, "提示");
                    return;
                }
                if (oBillOld.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBillOld.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBillOld.omodel.HDeleteMan.Trim() != "")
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


            if (oBillOld.CheckBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Unapproves the slip, which is the reverse of Sub_CheckBill and uses the same _Check
        /// permission. It requires an approver to be set, and a closed or voided slip is still
        /// rejected.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Combi.Tnquiry, true, ClsPub.CurUserName)) return;
            Int64 iMainID = 0;
            string msg = "";
            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();
            if (oBillOld.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                int iiYear = 0, iiPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBillOld.omodel.HDate, ref iiYear, ref iiPeriod, ref msg))
                {
                    MessageBox.Show(msg, "提示");
                    return;
                }
                if (oBillOld.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBillOld.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBillOld.omodel.HDeleteMan.Trim() != "")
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


            if (oBillOld.AbandonCheck(iMainID, ref ClsPub.sExeReturnInfo))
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
        /// Runs on every repaint, so whatever GraphicsGrid draws stays in place while scrolling and
        /// resizing.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// SetGridsum runs before Total, and both are skipped when grdMain has no rows or columns.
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
        /// Recomputing the totals after a width change keeps grdSum's figures lined up under the
        /// resized grdMain columns.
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
        /// Exports grdMain with the form's caption as the title.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(Text, grdMain);
        }

        /// <summary>
        /// Only lets the user pick or maintain a template; nothing is printed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oPrint = new Gy_OpenTmp();
            oPrint.sBillName = ModName;
            oPrint.sBillModel = ModCaption;
            oPrint.ShowDialog();
        }

        /// <summary>
        /// Printing happens only when the template dialog returns OKTag_OK. Report is prepared from
        /// the chosen sOpenTmp first.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oPrint = new Gy_OpenTmp();
            oPrint.sBillName = ModName;
            oPrint.sBillModel = ModCaption;
            oPrint.ShowDialog();
            if (oPrint.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oPrint.sOpenTmp);
                Report.Print(true);
            }

        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oPrint = new Gy_OpenTmp();
            oPrint.sBillName = ModName;
            oPrint.sBillModel = ModCaption;
            oPrint.ShowDialog();
            if (oPrint.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oPrint.sOpenTmp);
                Report.PrintPreview(true);
            }

        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Hands Report, grdMain and the hidden grdPrint grid to Utility.FillRecordToReport.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {

            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }


        /// <summary>
        /// Unlike approve and delete, there is no local pre-check. CloseBill decides whether the
        /// slip can be closed and reports why not through sExeReturnInfo.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Combi.Tnquiry, true, ClsPub.CurUserName)) return;
            Int64 iMainID = 0;
            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();


            if (oBillOld.CloseBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed slip under the same _Close permission as Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Combi.Tnquiry, true, ClsPub.CurUserName)) return;
            Int64 iMainID = 0;
            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();

            if (oBillOld.CancelClose(iMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voids the slip under the _Drop permission. All state checks are left to Cancelltion.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Security_Combi.Tnquiry, true, ClsPub.CurUserName)) return;
            Int64 iMainID = 0;
            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();

            if (oBillOld.Cancelltion(iMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// Reverses a void under the same _Drop permission.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, ClsPub.Security_Combi.Tnquiry, true, ClsPub.CurUserName)) return;
            Int64 iMainID = 0;
            if (grdMain.CurrentRow == null) return;
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0) return;

            ClsPay_SingleBalBill oBillOld = new ClsPay_SingleBalBill();

            if (oBillOld.AbandonCancelltion(iMainID, ref ClsPub.sExeReturnInfo))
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
        /// This and the following menu items sit in the qt drop-down, which the designer sets to
        /// Visible = false.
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
        /// Builds a filter from the quick-search bar and runs Display once with it. A date bound
        /// applies only when its picker checkbox is ticked. Text fields match as substrings with
        /// single quotes doubled; for example, bill number A'1 becomes " and 单据号 like '%A''1%'".
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            if (this.dtpHBDate.Checked)
            {
                // The date is written with ToShortDateString, so the literal follows the current
                // culture's short date format.
                sWhere = sWhere + " and 日期>='" + this.dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (this.dtpHEDate.Checked)
            {
                sWhere = sWhere + " and 日期<='" + this.dtpHEDate.Value.ToShortDateString() + "'";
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
            // With no criteria entered, nothing is queried and the grid is left unchanged.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                // sDlgWhere is cleared right after Display. Later refreshes through timer1 or
                // after a delete then go back to the condition-dialog query.
                sDlgWhere = sWhere;

                Display();

                sDlgWhere = "";
            }
        }
    }
}
