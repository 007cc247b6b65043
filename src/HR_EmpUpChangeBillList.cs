/*
 * Shows staff promotion bills from a database view in grdMain, with a linked totals grid below,
 * and sends toolbar actions to the bill on the current row. On startup, timer2 fires once and
 * either opens the query dialog or goes straight on, then enables timer1. The timer1 tick lays out
 * the grid and calls Display. Display builds its SQL from the dialog's SqlStr, or from the view
 * plus sDlgWhere when the quick filter has set it. Row actions read hmainid from the current row,
 * check rights, reload the bill, test its period and status, and call the bill operation. Print
 * and preview first pick a template, then drive Grid++Report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DAL;
using DBUtility;
using SQLHelper;
using Pub_Class;
using gregn6Lib;

namespace PayM
{
    public partial class HR_EmpUpChangeBillList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared query dialog: Display reads SqlStr, txtFrozenCol and cmbHComplete from it, and
        /// GraphLine reads cmbHComplete. Each query or startup replaces it with a fresh instance.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Passed to the query dialog and used as the table name of the returned DataSet; Display's
        /// quick-filter SQL repeats the same view name literally.
        /// </summary>
        private const string ViewName = "h_v_HR_EmpUpChangeBillList";
        private const string ModCaption = "人员晋升单列表";
        /// <summary>
        /// Key passed to the template dialog for setup, print and preview.
        /// </summary>
        public const string ModName = "2312";
        /// <summary>
        /// In this form, Security_Log is called only with the Delete, Check, Close and Drop names
        /// below; the others are public for outside use.
        /// </summary>
        public const string ModRightName = "HR_EmpUpChangeBill";
        public const string ModRightNameEdit = "HR_EmpUpChangeBill_Edit";
        public const string ModRightNameCheck = "HR_EmpUpChangeBill_Check";
        public const string ModRightNameClose = "HR_EmpUpChangeBill_Close";
        public const string ModRightNameDelete = "HR_EmpUpChangeBill_Delete";
        public const string ModRightNameDrop = "HR_EmpUpChangeBill_Drop";
        public const string ModRightNameMoney = "HR_EmpUpChangeBill_Money";
        public const string ModRightNameQty = "HR_EmpUpChangeBill_Qty";

        private DAL.ClsHR_EmpUpChangeBill oBill = new DAL.ClsHR_EmpUpChangeBill();
        /// <summary>
        /// Extra " and ..." conditions. When non-empty, Display queries the view directly instead
        /// of using the dialog's SQL. Sub_FastQuery sets it for one Display call and then clears
        /// it. If a caller sets it before the first timer2 tick, the startup dialog is skipped.
        /// </summary>
        public string sDlgWhere = "";

        /// <summary>
        /// The bill form opened most recently for viewing or adding; Sub_ShowBill reads its
        /// BillChange after the modal dialog closes.
        /// </summary>
        public HR_EmpUpChangeBill oFrm;

        /// <summary>
        /// Computes column totals of grdMain into grdSum; Load connects both grids, and Display
        /// rebuilds its column list before each Total.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();

        private System.ComponentModel.IContainer components = null;

        private gregn6Lib.GridppReport Report;
        private Panel pPic;
        private Label lblCaption;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton cx;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Enabling it runs initGrid and Display on the next tick; the tick disables it first, so
        /// each enable causes exactly one reload.
        /// </summary>
        public Timer timer1;
        private ToolStripButton sx;
        private ToolStripButton dj;
        private ToolStripButton xz;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Enabled in the designer, so it ticks once after the form appears and drives the startup
        /// query.
        /// </summary>
        private Timer timer2;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private DataGridView grdMain;
        private Panel panel1;
        private Label lbljl;
        private Label lbldj;
        /// <summary>
        /// Hidden helper grid passed with grdMain when records are filled into the report.
        /// </summary>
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
        private TextBox txtHGroupID;
        private Label label5;
        private DateTimePicker dtpHBDate;
        private Label label2;
        private TextBox txtHDeptID;
        private DateTimePicker dtpHEDate;
        private Label label4;
        private Label label1;
        private Button btnOK;
        private TextBox txtHBillNo;
        private Label label3;

        public HR_EmpUpChangeBillList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column layout is keyed by the form's Name, so saved widths and defaults belong to this
        /// list only.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// Reloads grdMain. The dialog path needs a confirmed dialog: with an empty SqlStr it
        /// returns and leaves the grid untouched. The quick path uses "Where 1=1" so every appended
        /// condition can start with " and ". For example, bill number A1 yields "... Where 1=1
        /// &lt;sWhere&gt; and 单据号 like '%A1%' order by 单据号 desc,hsubid". Sorting by bill number
        /// then hsubid keeps each bill's lines together.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();

            System.Data.DataSet oDs;
            string sSQLQry = ""; string sWhere = "";
            // Fills sWhere by reference; it is appended in both query paths.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            if (sDlgWhere == "")
            { if (frmCondition.SqlStr.Trim().Length == 0) return; sSQLQry = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid "; }
            else
            { sSQLQry = "Select * from h_v_HR_EmpUpChangeBillList Where 1=1 " + sWhere + sDlgWhere + " order by 单据号 desc,hsubid "; }
            oDs = oCN.RunProcReturn(sSQLQry, ViewName, ref ClsPub.sExeReturnInfo);
            // A null DataSet means the query failed; the message carries the text in
            // sExeReturnInfo.
            if (oDs == null)
            { MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo); return; }

            // Frozen columns are cleared before the data source is swapped, and DisplayGrid
            // freezes iFrozen columns again afterwards.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = oDs.Tables[0].DefaultView;
            string strSumCol = "";
            strSumCol = Gy_BaseFun.GetTotalCols(oDs);
            // The total-column names come as one comma-separated string, so "a,b" gives two
            // columns to sum.
            string[] strTotalCols = strSumCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(strTotalCols);

            int iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string strStatus = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, strStatus, iFrozen);

            // GraphLine updates the counters first; Total then refreshes the sum row for the new
            // data.
            GraphLine();
            Total();

        }

        /// <summary>
        /// Disabling first means a message box shown during Display, which keeps processing
        /// messages, cannot start a second reload.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A refresh re-runs the dialog's SQL, because sDlgWhere is empty outside Sub_FastQuery;
        /// quick-filter results are replaced.
        /// </summary>
        private void sx_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = true;
        }
      
        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Returns quietly when no row is current or hmainid reads as 0. Otherwise it loads the
        /// bill, shows it read-only and modal, and offers a deferred refresh if the form reports a
        /// change.
        /// </summary>
        private void Sub_ShowBill()
        {
            Int64 lInterID = 0;
            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(
            grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBill = new DAL.ClsHR_EmpUpChangeBill();

            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new HR_EmpUpChangeBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.ReadOnly;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange)
                {    //审核也要重新刷新,不然该状态没有发生变化
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    { timer1.Enabled = true; }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }

        /// <summary>
        /// Resolves a column name to its index in grdMain, for reading a cell by field name.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Creates an empty dialog so Display and GraphLine can read its controls even when the
        /// list is first filled by the quick filter. Also connects the sum grid to both grids
        /// before the first Total.
        /// </summary>
        private void Pay_OtherBalBillList_Load(object sender, System.EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.initGrid();

        }

        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// A new dialog each time; SetCondition resets Tag to "", so only a dialog that sets Tag to
        /// "OK" triggers Display.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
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
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens an empty bill form modal; the list is not refreshed afterwards.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            oFrm = new HR_EmpUpChangeBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Checks the delete right before reading the row. The bill is reloaded so the checks use
        /// stored values, not grid text. It is refused when its period is not open, when
        /// HBillStatus is above 1, or when it has a checker, and it needs user confirmation. On
        /// success Display runs at once rather than through timer1.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            { return; }

            Int64 lInterID = 0;

            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBill = new DAL.ClsHR_EmpUpChangeBill();

            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0; int iPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                {
                    MessageBox.Show(sMsg, "提示");
                }
                else if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                }
                else if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                }
                else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel)
                == DialogResult.OK)
                {
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示"); return;
                    }
                    //单据修改后重新刷新
                    Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        /// <summary>
        /// One-shot startup: with no preset sDlgWhere the user must confirm the dialog, or the grid
        /// stays empty; with one, loading goes ahead directly.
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
            { timer1.Enabled = true; }
        }

        /// <summary>
        /// Stores the current column widths under this form's Name; the next button restores the
        /// default layout.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Counts distinct bills from the hmainid and hsubid columns, while the row count counts
        /// lines; for example 3 bills with 7 lines show 3 and 7.
        /// </summary>
        private void GraphLine()
        {
            int iRowMain = Fun_GetCol("hmainid");
            int iRowSub = Fun_GetCol("hsubid");
            long lTotalBill = 0; //统计多少单据
            string strComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.GraphLine(grdMain, iRowMain, iRowSub, strComplete, ref lTotalBill);

            this.lbldj.Text = "查询出 " + lTotalBill.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Requires the check right and a bill in an open period. It refuses when a checker, closer
        /// or voider is already recorded; values are trimmed, so whitespace counts as empty. The
        /// list is not reloaded after the result message.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            { return; }

            Int64 lInterID = 0;
            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(
            grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBillOld = new DAL.ClsHR_EmpUpChangeBill();
            if (oBillOld.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0; int iPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBillOld.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                { MessageBox.Show(sMsg, "提示"); return; }
                if (oBillOld.omodel.HChecker.Trim() != "")
                { MessageBox.Show("单据已审核!不能再次审核", "提示"); return; }
                if (oBillOld.omodel.HCloseMan.Trim() != "")
                { MessageBox.Show("单据已关闭!不能再次审核", "提示"); return; }
                if (oBillOld.omodel.HDeleteMan.Trim() != "")
                { MessageBox.Show("单据已作废!不能再次审核", "提示"); return; }
            }
            else
            { MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }

            if (oBillOld.CheckBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Uses the same check right as approval, and needs the reverse of its rule: a checker must
        /// be recorded, and the bill must not be closed or voided.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            { return; }

            Int64 lInterID = 0;
            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(
            grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBillOld = new DAL.ClsHR_EmpUpChangeBill();
            if (oBillOld.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sMsg = "";
                int iYear = 0; int iPeriod = 0;

                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBillOld.omodel.HDate, ref iYear, ref iPeriod, ref sMsg))
                { MessageBox.Show(sMsg, "提示"); return; }
                if (oBillOld.omodel.HChecker.Trim() == "")
                { MessageBox.Show("单据未审核!不需要反审核!", "提示"); return; }
                if (oBillOld.omodel.HCloseMan.Trim() != "")
                { MessageBox.Show("单据已关闭!不能再次审核", "提示"); return; }
                if (oBillOld.omodel.HDeleteMan.Trim() != "")
                { MessageBox.Show("单据已作废!不能再次审核", "提示"); return; }
            }
            else
            { MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }

            if (oBillOld.AbandonCheck(lInterID, ref ClsPub.sExeReturnInfo))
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

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// Runs the custom grid drawing on every repaint of grdMain.
        /// </summary>
        private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            GraphicsGrid();
        }

        /// <summary>
        /// Skips empty or column-less grids, which happen before the first query.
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
        /// Recomputing on width changes keeps the sum row lined up with resized columns.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Mouse-up also recomputes, covering column moves and selection changes.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Exports the grid as shown, titled with the form caption.
        /// </summary>
        private void dc_Click(object sender, System.EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Only opens template setup; nothing is printed.
        /// </summary>
        private void set_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp Tmp = new BLL.Gy_OpenTmp();
            Tmp.sBillName = ModName;
            Tmp.sBillModel = ModCaption;
            Tmp.ShowDialog();
        }

        /// <summary>
        /// Prints only when a template is confirmed; Sub_SetReport loads that template before Print
        /// is called.
        /// </summary>
        private void dy_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp Tmp = new BLL.Gy_OpenTmp();
            Tmp.sBillName = ModName;
            Tmp.sBillModel = ModCaption;
            Tmp.ShowDialog();
            if (Tmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(Tmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Same template step as printing, ending in a preview instead.
        /// </summary>
        private void yl_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp Tmp = new BLL.Gy_OpenTmp();
            Tmp.sBillName = ModName;
            Tmp.sBillModel = ModCaption;
            Tmp.ShowDialog();
            if (Tmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(Tmp.sOpenTmp);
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
        /// Fills report records from grdMain, with grdPrint as the helper grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Close and reopen share the close right, and void and unvoid share the drop right. None
        /// of these runs status checks here: the result of the bill call decides, and only a
        /// message follows.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            { return; }

            Int64 lInterID = 0;
            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(
            grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBill = new DAL.ClsHR_EmpUpChangeBill();
            if (oBill.CloseBill(lInterID, ref ClsPub.sExeReturnInfo))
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
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            { return; }

            Int64 lInterID = 0;
            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(
            grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBill = new DAL.ClsHR_EmpUpChangeBill();
            if (oBill.CancelClose(lInterID, ref ClsPub.sExeReturnInfo))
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
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false)
            { return; }

            Int64 lInterID = 0;
            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(
            grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBill = new DAL.ClsHR_EmpUpChangeBill();
            if (oBill.Cancelltion(lInterID, ref ClsPub.sExeReturnInfo))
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
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false)
            { return; }

            Int64 lInterID = 0;
            if (grdMain.CurrentRow == null) return;
            lInterID = ClsPub.isLong(
            grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) return;

            DAL.ClsHR_EmpUpChangeBill oBill = new DAL.ClsHR_EmpUpChangeBill();
            if (oBill.AbandonCancelltion(lInterID, ref ClsPub.sExeReturnInfo))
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
        /// Builds sDlgWhere from the filled-in fields. Dates use the current culture's short
        /// format. Text fields are matched with LIKE '%…%' after doubling single quotes, so a
        /// department A'B becomes " and 部门 like '%A''B%'".
        /// </summary>
        private void Sub_FastQuery()
        {
            //构建条件字符串
            string sCondition = "";

            if (this.dtpHBDate.Checked)
            {
                sCondition = sCondition + " and 日期>='" + this.dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (this.dtpHEDate.Checked)
            {
                sCondition = sCondition + " and 日期<='" + this.dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (this.txtHBillNo.Text.Trim() != "")
            { sCondition = sCondition + " and 单据号 like '%" + this.txtHBillNo.Text.Replace("'", "''") + "%'"; }
            if (this.txtHDeptID.Text.Trim() != "")
            { sCondition = sCondition + " and 部门 like '%" + this.txtHDeptID.Text.Replace("'", "''") + "%'"; }
            if (this.txtHGroupID.Text.Trim() != "")
            { sCondition = sCondition + " and 班组 like '%" + this.txtHGroupID.Text.Replace("'", "''") + "%'"; }


            // With no condition set, the grid and sDlgWhere stay as they were.
            if (sCondition.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // Set, used by Display and then cleared, so a later refresh or startup step falls back
            // to the dialog's SQL.
            this.sDlgWhere = sCondition; 

            this.Display();

            this.sDlgWhere = "";
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's container, which owns both timers.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HR_EmpUpChangeBillList));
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
            this.pPic.Size = new System.Drawing.Size(1248, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(1034, 0);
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
            this.Tool.Size = new System.Drawing.Size(1248, 50);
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
            this.grdMain.Size = new System.Drawing.Size(1248, 368);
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
            this.grdSum.Size = new System.Drawing.Size(1248, 19);
            this.grdSum.TabIndex = 47;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Lavender;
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
            this.groupBox1.Size = new System.Drawing.Size(1248, 41);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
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
            // HR_EmpUpChangeBillList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 531);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "HR_EmpUpChangeBillList";
            this.Text = ModCaption;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_OtherBalBillList_Load);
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
