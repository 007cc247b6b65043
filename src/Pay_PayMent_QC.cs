/*
 * Lists opening balance records from the view h_v_Pay_PayMent_QC in a grid, filtered by
 * department, group, year and month, with a summary row, export, column layout and print support,
 * and direct audit, unaudit and delete actions on the selected rows. At startup timer2 shows the
 * condition dialog and then enables timer1. timer1 applies the saved grid layout and runs
 * Sub_FastQuery. Sub_FastQuery stores its filter clauses in sDlgWhere and calls Display, which
 * builds the SQL, rebinds grdMain and then redraws lines, totals and alignment. frmCondition,
 * sDlgWhere, _ScrollValue and HBeginQtyCol are the state these steps share.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using SQLHelper;
using DAL;
using DBUtility;
using Pub_Class;
using BLL;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_PayMent_QC : System.Windows.Forms.Form
    {
        private ClsCB_ItemMoneyBill oBill = new ClsCB_ItemMoneyBill();

        /// <summary>
        /// Condition dialog whose SqlStr, txtFrozenCol and cmbHComplete are read by Display and
        /// GraphLine, so an instance must exist before the first query; Load creates one, and
        /// cx_Click and timer2_Tick replace it.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Extra " and ..." clauses appended after the dialog's SQL; Sub_FastQuery rebuilds it on
        /// every query, and timer2_Tick only skips the startup dialog when it is already non-empty.
        /// </summary>
        public string sDlgWhere = "";

        #region 变量定义

        #region 固定

        /// <summary>
        /// Queried directly when the dialog supplies no SQL, and also passed as the result table
        /// name, as the dialog's view and as the key for column alignment.
        /// </summary>
        private const string ViewName = "h_v_Pay_PayMent_QC";

        #endregion

        #region 单据科目
        /// <summary>
        /// Used as the window title, the caption label and the template name for printing.
        /// </summary>
        private const string ModCaption = "期初员工结存表";
        /// <summary>
        /// Wired to grdMain and grdSum in Load; Display passes it the columns to total, and Total
        /// refreshes it.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        #endregion

        #region 权限控制

        /// <summary>
        /// Bill name key handed to the print template picker.
        /// </summary>
        public const string ModName = "1205";
        /// <summary>
        /// Right names handed to ClsPub.Security_Log: Check guards audit and unaudit, Close guards
        /// close and reopen, and Delete guards void, unvoid and row deletion.
        /// </summary>
        public const string ModRightName = "Pay_PayMent_QC";
        public const string ModRightNameEdit = "Pay_PayMent_QC_Edit";
        public const string ModRightNameCheck = "Pay_PayMent_QC_Check";
        public const string ModRightNameClose = "Pay_PayMent_QC_Close";
        public const string ModRightNameDelete = "Pay_PayMent_QC_Delete";
        public const string ModRightNameMoney = "Pay_PayMent_QC_Money";
        public const string ModRightNameQty = "Pay_PayMent_QC_Qty";

        #endregion

        /// <summary>
        /// Top visible row recorded by the last vertical scroll; GraphicsGrid repaints from here to
        /// 50 rows below.
        /// </summary>
        public int iTopRow = 0;

        /// <summary>
        /// Same scroll position, restored by Display after each rebind so that a refresh keeps the
        /// user's place.
        /// </summary>
        private int _ScrollValue = 0;

        #region 打印设置

        public Pay_PayMent_QC oFrm;

        /// <summary>
        /// Null until Sub_SetReport builds a new report, which happens before every print or
        /// preview.
        /// </summary>
        private GridppReport Report = null;

        #endregion

        #endregion

        /// <summary>
        /// Grid index of the 期初数量 column, looked up again after every rebind; Update writes a cell
        /// back only when its column matches this index.
        /// </summary>
        public int HBeginQtyCol = 0;

        public Pay_PayMent_QC()
        {
            InitializeComponent();
        }

        #region 各种初始化
        /// <summary>
        /// Applies the column layout saved under this form's name; it runs on load and again before
        /// each timer1 query.
        /// </summary>
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        /// <summary>
        /// Runs the query, rebinds grdMain and restores position, then reapplies freezing, line
        /// drawing, totals and alignment in that order.
        /// </summary>
        private void Display()
        {
            ClsCN cn = new ClsCN();
            DataSet ds;
            string sStr = "";
            string sCondition = "";
            // Lets the shared helper put a common condition fragment into sCondition, which goes
            // between the base SQL and sDlgWhere.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sCondition);

            // With no dialog SQL the whole view is queried behind "Where 1=1", so every appended
            // clause can start with " and"; for example, department 5 and group 3 give "... Where
            // 1=1 ... and HDeptID = 5 and HGroupID = 3".
            if (frmCondition.SqlStr.Trim().Length == 0)
            {
                sStr = "Select * from h_v_Pay_PayMent_QC Where 1=1 " + sCondition + sDlgWhere;
            }
            else
            {
                sStr = frmCondition.SqlStr + sCondition + sDlgWhere;
            }
            ds = cn.RunProcReturn(sStr, ViewName, ref ClsPub.sExeReturnInfo);
            // A null result means the query failed, and the reason is in sExeReturnInfo; the grid
            // keeps its old rows.
            if (ds == null)
            {
                System.Windows.Forms.MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are released before the data source changes; DisplayGrid freezes them
            // again using the dialog's column count.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
            // The selected row index is captured before rebinding, because replacing DataSource
            // resets CurrentRow.
            int iCurRow = 0;
            if (grdMain.CurrentRow != null)
            {
                iCurRow = ClsPub.isInt(grdMain.CurrentRow.Index);
            }

            grdMain.DataSource = ds.Tables[0].DefaultView;
            // The lookup has to follow the binding, because column indexes come from the newly
            // bound view.
            HBeginQtyCol = Fun_GetCol("期初数量");
            #region 设置滚动条
            // Restores the scroll position only when enough rows exist; with _ScrollValue 40 and
            // 30 rows it is skipped, since setting an out-of-range first row throws.
            if (grdMain.Rows.Count > _ScrollValue)
            {
                grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
            }
            #endregion
            #region
            // Reselects the earlier row index only if it still exists; if row 12 was selected and
            // the new result has 10 rows, nothing is selected.
            if (grdMain.Rows.Count > 0 && grdMain.Rows.Count > iCurRow)
            {
                grdMain.Rows[iCurRow].Selected = true;
            }
            #endregion

            #region 统计
            string sTotal = "";

            // The helper returns a comma-separated list of columns to total; it is split and
            // handed to oSumGrid.
            sTotal = DBUtility.Gy_BaseFun.GetTotalCols(ds);


            string[] sCols = sTotal.Split(Convert.ToChar(","));

            oSumGrid.BuildTotalCols(sCols);
            #endregion

            #region 冻结行
            int iFrozenCol = 0;
            // Number of columns to freeze, read from the condition dialog's text box.
            iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            #endregion
            #region 添加控制
            // The dialog's completion choice goes to both DisplayGrid and GraphLine.
            string HComplete = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, HComplete, iFrozenCol);
            #endregion
            GraphLine();
            Total();
            // The designer makes the grid read-only, and it is switched to editable here after
            // every display.
            grdMain.ReadOnly = false;
            DBUtility.Xt_BaseBillFun.DisplayGridDuiQi(grdMain, ViewName);
        }
        #endregion
        #region 字段初始化
        #region Page1
        /// <summary>
        /// timer1 works as a one-shot trigger: it disables itself so that each enable by sx or
        /// timer2 runs exactly one layout-and-query pass.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();

            Sub_FastQuery();
        }
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void sx_Click(object sender, System.EventArgs e)
        {
            // Refresh does not query directly; the query runs on timer1's next tick, after the
            // saved layout has been reapplied.
            timer1.Enabled = true;
        }
        private void dj_Click(object sender, System.EventArgs e)
        {
        }
        private void Sub_ShowBill()
        {
        }
        /// <summary>
        /// Maps a column name to its grdMain index through the shared helper; the delete, audit,
        /// print and update paths all find their key columns this way.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        #endregion

        #endregion

        /// <summary>
        /// Creates a default condition dialog so that Display can read it even if the user never
        /// opens one, links the sum grid, and fills the year and period boxes from the current cost
        /// period.
        /// </summary>
        private void Pay_PayMent_QC_Load(object sender, System.EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            initGrid();

            cmbHYear.Items.Clear();

            int year = 0;
            int period = 0;
            // If the period cannot be read, the year box stays empty and the period box is not
            // set, so the quick filter adds no year clause.
            if (!ClsPub.Sub_GetCurPeriod(ref year, ref period))
            {
                MessageBox.Show("获取成本会计期间失败!");

                return;
            }

            // The list holds the period's year, the three years before it, and a blank entry that
            // lets Sub_FastQuery drop the year clause; index 0 selects the period's year.
            cmbHYear.Items.Add(year);
            cmbHYear.Items.Add(year - 1);
            cmbHYear.Items.Add(year - 2);
            cmbHYear.Items.Add(year - 3);
            cmbHYear.Items.Add("");
            cmbHYear.SelectedIndex = 0;

            // cmbHPeriod is a drop-down list, so setting Text selects the matching "1" to "12"
            // item; its last item is blank spaces, which trim to empty and drop the month clause.
            cmbHPeriod.Text = period.ToString();


        }
        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Opens a fresh condition dialog and reruns the quick query only when the dialog reports
        /// OK; Display then uses that dialog's SqlStr.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();

            SetCondition(frmCondition, ViewName, this.Name);

            frmCondition.ShowDialog();
            // SetCondition sets Tag to an empty string first, so ToString has a value even if the
            // dialog is cancelled.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Sub_FastQuery();
            }
        }
        /// <summary>
        /// Resets the result tag and tells the dialog which view and module name to use.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;

        }

        /// <summary>
        /// Opens the add form for the chosen year and period, then requeries once the form closes,
        /// whether or not anything was saved.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            Pay_PayMent_QCAdd frm = new Pay_PayMent_QCAdd();
            frm.HYear = ClsPub.isInt(cmbHYear.Text);
            frm.HPeriod = ClsPub.isInt(cmbHPeriod.Text);
            frm.ShowDialog();
            Sub_FastQuery();
        }
        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the current row's bill by its hmainid after loading it. Bills with status above
        /// 1 or a non-empty checker are refused, the user must confirm, and the list requeries on
        /// success.
        /// </summary>
        private void Sub_DeleteBill()
        {
            long lngBillKey = 0;
            if (grdMain.CurrentRow == null) return;
            lngBillKey = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            // A key of 0 means the row has no usable id, so nothing happens.
            if (lngBillKey == 0) return;

            ClsCB_ItemMoneyBill oBill = new ClsCB_ItemMoneyBill();

            if (oBill.ShowBill(lngBillKey, ref ClsPub.sExeReturnInfo))
            {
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
                    // Deletes by the HInterID of the loaded bill, not by the grid value.
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        Sub_FastQuery();
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

        }
        /// <summary>
        /// timer2 is enabled in the designer, so it fires once after the form opens. With no preset
        /// filter it shows the condition dialog and continues only on OK; cancelling leaves the
        /// grid empty until the user queries.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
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
        /// Saves the current column widths under this form's name, and initGrid reads them back
        /// later; mrlk below restores the defaults instead.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }


        /// <summary>
        /// The helper draws separators using the hmainid and hsubid columns and returns the number
        /// of distinct bills in lDjs; the record count is simply the grid's row count.
        /// </summary>
        private void GraphLine()
        {
            int HmainID = Fun_GetCol("hmainid");
            int HsubId = Fun_GetCol("hsubid");
            string sHItemComplete = frmCondition.cmbHComplete.Text;
            long lDjs = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, HmainID, HsubId, sHItemComplete, ref lDjs);

            lbldj.Text = "查询出 " + lDjs.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";

        }

        /// <summary>
        /// After the Check right is confirmed, sets HChecker to the current user and HCheckDate to
        /// the server time in Pay_PayMent for each selected row's hitemid. Rows with key 0 are
        /// skipped, quotes in the name are doubled, and no bill status is checked and the list is
        /// not refreshed.
        /// </summary>
        private void sh_Click(object sender, System.EventArgs e)
        {
            ClsCN cn = new ClsCN();
            //权限是否审核
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            for (int i = 0; i < grdMain.SelectedRows.Count; i++)
            {
                long lngBillKey = 0;
                string HBillNo = "";

                lngBillKey = ClsPub.isLong(grdMain.Rows[grdMain.SelectedRows[i].Index].Cells[Fun_GetCol("hitemid")].Value);
                if (lngBillKey == 0) continue;

                cn.RunProc("update Pay_PayMent set HChecker='" + ClsPub.isStrNull(ClsPub.CurUserName).Replace("'", "''") + "' ,HCheckDate=getdate() where HItemID=" + lngBillKey.ToString());
            }
            MessageBox.Show("审核完毕!", "提示");


        }
        /// <summary>
        /// Loads the bill and refuses it when it is already audited, closed or voided; otherwise it
        /// calls CheckBill. Success is silent, and only a failure shows the reason.
        /// </summary>
        private void Sub_CheckBill(long lngBillKey, string HBillNo)
        {
            ClsCB_ItemMoneyBill oBill = new ClsCB_ItemMoneyBill();

            if (oBill.ShowBill(lngBillKey, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据号：" + HBillNo + " 已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据号：" + HBillNo + " 已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据号：" + HBillNo + " 已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据号：" + HBillNo + " 不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.CheckBill(lngBillKey, ref ClsPub.sExeReturnInfo))
            {
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Mirror of Sub_CheckBill: it requires an existing checker, refuses closed or voided
        /// bills, and then calls AbandonCheck.
        /// </summary>
        private void Sub_AbandonCheck(long lngBillKey, string HBillNo)
        {
            ClsCB_ItemMoneyBill oBill = new ClsCB_ItemMoneyBill();

            if (oBill.ShowBill(lngBillKey, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据号：" + HBillNo + " 未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据号：" + HBillNo + " 已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据号：" + HBillNo + " 已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据号：" + HBillNo + " 不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.AbandonCheck(lngBillKey, ref ClsPub.sExeReturnInfo))
            {
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }


        /// <summary>
        /// Clears HChecker and HCheckDate for each selected row's hitemid, behind the same Check
        /// right as auditing.
        /// </summary>
        private void qsh_Click(object sender, System.EventArgs e)
        {
            ClsCN cn = new ClsCN();
            //权限是否审核
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            for (int i = 0; i < grdMain.SelectedRows.Count; i++)
            {
                long lngBillKey = 0;
                string HBillNo = "";

                lngBillKey = ClsPub.isLong(grdMain.Rows[grdMain.SelectedRows[i].Index].Cells[Fun_GetCol("hitemid")].Value);
                if (lngBillKey == 0) continue;

                cn.RunProc("update Pay_PayMent set HChecker='' ,HCheckDate=null where HItemID=" + lngBillKey.ToString());
            }
            MessageBox.Show("反审核完毕!", "提示");

        }

        /// <summary>
        /// Runs on every grid Paint. It draws the grid and then row grouping by hmainid for the 50
        /// rows below iTopRow only, which keeps repainting to the visible area.
        /// </summary>
        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);

            DBUtility.Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }

        private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// The summary row is rebuilt only when the grid has rows and columns; SetGridsum must run
        /// before Total.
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
        /// Recomputes on width changes so the sum row stays aligned with grdMain's columns.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Recomputes after each mouse release so the totals follow the current selection.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Exports grdMain's current contents, using the window title as the name.
        /// </summary>
        private void dc_Click(object sender, System.EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, System.EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }

        /// <summary>
        /// Print and preview both pick a template first and continue only on OK; they then build a
        /// fresh report and print with or without preview.
        /// </summary>
        private void dy_Click(object sender, System.EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();

            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, System.EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();

            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Each call creates a new report from the chosen template file and hooks FetchRecord, so
        /// the data is pulled from grdMain through the hidden grdPrint when the report asks for it.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Closes the current row's bill by hmainid through ClsKf_InceptEntOutBill after the Close
        /// right check; the result is shown, and the list is not requeried.
        /// </summary>
        private void Sub_CloseBill()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            long HInterID = 0;
            if (grdMain.CurrentRow == null) return;
            HInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0) return;

            ClsKf_InceptEntOutBill oBill = new ClsKf_InceptEntOutBill();

            if (oBill.CloseBill(HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Reopens a closed bill, following the same pattern and right as Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            long HInterID = 0;
            if (grdMain.CurrentRow == null) return;
            HInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0) return;

            ClsKf_InceptEntOutBill oBill = new ClsKf_InceptEntOutBill();

            if (oBill.CancelClose(HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Voids the current row's bill after the Delete right check; the list is not requeried.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            long HInterID = 0;
            if (grdMain.CurrentRow == null) return;
            HInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0) return;

            ClsKf_InceptEntOutBill oBill = new ClsKf_InceptEntOutBill();

            if (oBill.Cancelltion(HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Reverses a void, using the same key lookup and Delete right as Sub_Cancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            long HInterID = 0;
            if (grdMain.CurrentRow == null) return;
            HInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0) return;

            ClsKf_InceptEntOutBill oBill = new ClsKf_InceptEntOutBill();

            if (oBill.AbandonCancelltion(HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, System.EventArgs e)
        {

        }

        private void xc_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user pick hidden columns in a dialog, then applies the hidden-column settings
        /// stored under the application path to grdMain.
        /// </summary>
        private void yc_Click(object sender, System.EventArgs e)
        {
            Gy_GridView_Hide frm = new Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();

            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        private void 关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_Cancel();
        }

        /// <summary>
        /// Audits each selected row through Sub_CheckBill using hmainid and 单据号. A row with key 0
        /// ends the whole loop, and the closing message is then not shown.
        /// </summary>
        private void 审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            //权限是否审核
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            for (int i = 0; i < grdMain.SelectedRows.Count; i++)
            {
                long lngBillKey = 0;
                string HBillNo = "";

                lngBillKey = ClsPub.isLong(grdMain.Rows[grdMain.SelectedRows[i].Index].Cells[Fun_GetCol("hmainid")].Value);
                HBillNo = ClsPub.isStrNull(grdMain.Rows[grdMain.SelectedRows[i].Index].Cells[Fun_GetCol("单据号")].Value);
                if (lngBillKey == 0) return;

                Sub_CheckBill(lngBillKey, HBillNo);
            }
            MessageBox.Show("反审核完毕!", "提示");
        }

        /// <summary>
        /// Unaudits each selected row through Sub_AbandonCheck; as above, a key of 0 returns at
        /// once without the closing message.
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            //权限是否审核
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            for (int i = 0; i < grdMain.SelectedRows.Count; i++)
            {
                long lngBillKey = 0;
                string HBillNo = "";

                lngBillKey = ClsPub.isLong(grdMain.Rows[grdMain.SelectedRows[i].Index].Cells[Fun_GetCol("hmainid")].Value);
                HBillNo = ClsPub.isStrNull(grdMain.Rows[grdMain.SelectedRows[i].Index].Cells[Fun_GetCol("单据号")].Value);
                if (lngBillKey == 0) return;

                Sub_AbandonCheck(lngBillKey, HBillNo);
            }
            MessageBox.Show("反审核完毕!", "提示");
        }

        private void 作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// Only vertical scrolls are recorded; they drive both the repaint range and the position
        /// Display restores.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
                _ScrollValue = e.NewValue;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        /// <summary>
        /// Builds the filter from the department and group tags and the year and month boxes,
        /// stores it in the field, and displays. For example, department tag 5 and period 3 give "
        /// and HDeptID = 5 and 月 = '3'".
        /// </summary>
        private void Sub_FastQuery()
        {
            string sDlgWhere = "";
            // Tag holds the id set by the picker, or 0 once the text is cleared; 0 means no
            // filter.
            if (ClsPub.isLong(txtHDeptID.Tag) != 0)
            {
                sDlgWhere = sDlgWhere + " and HDeptID = " + ClsPub.isLong(txtHDeptID.Tag).ToString();
            }

            if (ClsPub.isLong(txtHGroupID.Tag) != 0)
            {
                sDlgWhere = sDlgWhere + " and HGroupID = " + ClsPub.isLong(txtHGroupID.Tag).ToString();
            }

            // Year and month are compared as quoted strings against the view's 年 and 月 columns,
            // with single quotes doubled.
            if (cmbHYear.Text.Trim() != "")
            {
                sDlgWhere = sDlgWhere + " and 年 = '" + cmbHYear.Text.Replace("'", "''") + "'";
            }

            if (cmbHPeriod.Text.Trim() != "")
            {
                sDlgWhere = sDlgWhere + " and 月 = '" + cmbHPeriod.Text.Replace("'", "''") + "'";
            }

            this.sDlgWhere = sDlgWhere;

            Display();
        }

        private void yr_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After the Delete right and a confirmation, deletes the Pay_InitReportBalBill row for
        /// each selected HInterID, skips keys of 0, and then requeries.
        /// </summary>
        private void sc_Click_1(object sender, EventArgs e)
        {
            ClsCN cn = new ClsCN();
            //权限
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            if (MessageBox.Show("确定删除选中记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            for (int i = 0; i < grdMain.SelectedRows.Count; i++)
            {
                long lngBillKey = 0;
                string HBillNo = "";

                lngBillKey = ClsPub.isLong(grdMain.Rows[grdMain.SelectedRows[i].Index].Cells[Fun_GetCol("HInterID")].Value);
                if (lngBillKey == 0) continue;

                cn.RunProc("delete Pay_InitReportBalBill where HInterID=" + lngBillKey.ToString());
            }
            MessageBox.Show("删除完毕!", "提示");
            Sub_FastQuery();
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Writes an edited cell back by HInterID, but only for the 期初数量 column; a value of 12.5
        /// gives "update Pay_InitReportBalBill set HBeginQty=12.5 where HInterID=&lt;key&gt;".
        /// </summary>
        private void Update(int sRow, int sCol)
        {
            SQLHelper.ClsCN oHelper = new SQLHelper.ClsCN();
            long lCode = 0;
            lCode = ClsPub.isLong(grdMain.Rows[sRow].Cells[Fun_GetCol("HInterID")].Value);
            if (lCode == 0) return;

            if (sCol == HBeginQtyCol)
            { oHelper.RunProc("update Pay_InitReportBalBill set HBeginQty=" + ClsPub.isDoule(grdMain.Rows[sRow].Cells[sCol].Value) + " where HInterID=" + lCode); }
            else
            { }
        }

        /// <summary>
        /// On confirm, the picker's name goes into the text and its id into Tag. On cancel the text
        /// is cleared, and the TextChanged handler then resets Tag to 0.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
            if (oView.RefreshView())
            {
                txtHDeptID.Text = oView.oModel.HName;
                txtHDeptID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        /// <summary>
        /// Group picker, working the same way as the department picker and feeding HGroupID.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oView = new DAL.ClsGy_Group_View();
            if (oView.RefreshView())
            {
                txtHGroupID.Text = oView.oModel.HName;
                txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// Keeps Tag in step with the text: an empty box sets Tag to 0, so a typed name without a
        /// picked id never adds a department filter.
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text == "")
            {
                txtHDeptID.Tag = 0;
            }
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text == "")
            {
                txtHGroupID.Tag = 0;
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Holds the two timers and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbljl;
        private System.Windows.Forms.Label lbldj;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.ToolStripButton dc;
        private System.Windows.Forms.ToolStripButton shc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton xc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        /// <summary>
        /// Enabled at design time, so it starts the first query after the form opens.
        /// </summary>
        public System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripButton yr;
        private System.Windows.Forms.ComboBox cmbHPeriod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbHYear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.TextBox txtHGroupID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdHGroupID;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdHDeptID;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Only export, query, refresh, exit and the two column-width buttons are
        /// visible. timer2 starts enabled, grdMain starts read-only until Display runs, and the
        /// txtHDeptID and txtHGroupID tags start at "0" so no filter applies at first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_PayMent_QC));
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
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.yr = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.dj = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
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
            this.txtHGroupID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdHGroupID = new System.Windows.Forms.Button();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.cmbHPeriod = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbHYear = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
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
            this.pPic.Size = new System.Drawing.Size(1199, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(985, 0);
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
            this.sc,
            this.yr,
            this.toolStripSeparator6,
            this.xz,
            this.dj,
            this.toolStripSeparator12,
            this.sh,
            this.qsh,
            this.toolStripSeparator5,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator9,
            this.toolStripSeparator11,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1199, 50);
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
            this.set.Visible = false;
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
            this.dy.Visible = false;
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
            this.yl.Visible = false;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator2.Visible = false;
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
            this.toolStripSeparator1.Visible = false;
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
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Visible = false;
            this.sc.Click += new System.EventHandler(this.sc_Click_1);
            // 
            // yr
            // 
            this.yr.AutoSize = false;
            this.yr.Image = ((System.Drawing.Image)(resources.GetObject("yr.Image")));
            this.yr.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yr.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yr.Name = "yr";
            this.yr.Size = new System.Drawing.Size(36, 47);
            this.yr.Text = "引入";
            this.yr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yr.Visible = false;
            this.yr.Click += new System.EventHandler(this.yr_Click);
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
            this.xz.Visible = false;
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
            this.dj.Text = "维护";
            this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dj.Visible = false;
            this.dj.Click += new System.EventHandler(this.dj_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator12.Visible = false;
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Visible = false;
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
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator5.Visible = false;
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
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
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
            this.grdMain.Size = new System.Drawing.Size(1199, 368);
            this.grdMain.TabIndex = 19;
            this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.DoubleClick += new System.EventHandler(this.grdMain_DblClick);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(773, 146);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(24, 24);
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
            this.grdSum.Size = new System.Drawing.Size(1199, 19);
            this.grdSum.TabIndex = 47;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Lavender;
            this.groupBox1.Controls.Add(this.txtHGroupID);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmdHGroupID);
            this.groupBox1.Controls.Add(this.txtHDeptID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmdHDeptID);
            this.groupBox1.Controls.Add(this.cmbHPeriod);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbHYear);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1199, 41);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            // 
            // txtHGroupID
            // 
            this.txtHGroupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGroupID.Location = new System.Drawing.Point(362, 13);
            this.txtHGroupID.Name = "txtHGroupID";
            this.txtHGroupID.Size = new System.Drawing.Size(166, 21);
            this.txtHGroupID.TabIndex = 91;
            this.txtHGroupID.Tag = "0";
            this.txtHGroupID.TextChanged += new System.EventHandler(this.txtHGroupID_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(301, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 90;
            this.label4.Text = "班    组";
            // 
            // cmdHGroupID
            // 
            this.cmdHGroupID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHGroupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHGroupID.Image")));
            this.cmdHGroupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHGroupID.Location = new System.Drawing.Point(528, 12);
            this.cmdHGroupID.Name = "cmdHGroupID";
            this.cmdHGroupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHGroupID.TabIndex = 89;
            this.cmdHGroupID.UseVisualStyleBackColor = false;
            this.cmdHGroupID.Click += new System.EventHandler(this.cmdHGroupID_Click);
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(91, 11);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 88;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(30, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 87;
            this.label1.Text = "部    门";
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(257, 10);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 86;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // cmbHPeriod
            // 
            this.cmbHPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHPeriod.FormattingEnabled = true;
            this.cmbHPeriod.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "   "});
            this.cmbHPeriod.Location = new System.Drawing.Point(837, 14);
            this.cmbHPeriod.Name = "cmbHPeriod";
            this.cmbHPeriod.Size = new System.Drawing.Size(130, 20);
            this.cmbHPeriod.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(802, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "月：";
            // 
            // cmbHYear
            // 
            this.cmbHYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHYear.FormattingEnabled = true;
            this.cmbHYear.Location = new System.Drawing.Point(631, 14);
            this.cmbHYear.Name = "cmbHYear";
            this.cmbHYear.Size = new System.Drawing.Size(130, 20);
            this.cmbHYear.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(596, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "年：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(1104, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 24);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "快速过滤";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Pay_PayMent_QC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1199, 531);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "Pay_PayMent_QC";
            this.Text = "期初员工结存表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_PayMent_QC_Load);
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
