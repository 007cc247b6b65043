/*
 * Lists single-person wage settlement bills in a grid and runs bill actions on the selected row.
 * At startup timer2 fires once and shows the query dialog; accepting it enables timer1, whose tick
 * rebuilds the columns and calls Display. Display takes its SQL either from the accepted dialog
 * (frmCondition.SqlStr) or, while a quick query runs, from sDlgWhere over the list view, then
 * binds grdMain, builds the total row and counts bills. Each row action reads hmainid from the
 * current row, loads the bill through ClsPay_SingleBalBill.ShowBill, checks the pay period and
 * status fields, calls the matching bill method and reports the text in the shared
 * ClsPub.sExeReturnInfo. Printing and preview load a chosen template and fill its records from
 * grdMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using DAL;
using DBUtility;
using SQLHelper;
using Pub_Class;
using BLL;
using gregn6Lib;


namespace PayM
{
    ///  <summary>
    ///   工资结算单（单人）(列表)
    ///  </summary>
    public partial class Pay_SingleBalBillList_KS : Form
    {
        /// <summary>
        /// Last accepted query dialog. Display and GraphLine read SqlStr, txtFrozenCol and
        /// cmbHComplete from it, so it has to exist before either runs; Load creates an empty one,
        /// and cx_Click and timer2_Tick replace it.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;//过滤条件
        ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
        /// <summary>
        /// Extra WHERE text from the quick query. While it is non-empty, Display builds its own
        /// SELECT over ViewName instead of using the dialog SQL; Sub_FastQuery sets it around a
        /// single Display call and then clears it.
        /// </summary>
        public string sDlgWhere = "";

        #region  常量

        /// <summary>
        /// View read by the quick-query SELECT; it is also passed to the condition dialog so the
        /// dialog builds its SQL over the same source.
        /// </summary>
        private const string ViewName = "h_v_Pay_SingleBalBillList";//视图名称
        private const string ModCaption = "工资结算单（单人）";//单据名称 
        /// <summary>
        /// Passed as sBillName to the template dialog in set_Click, dy_Click and yl_Click.
        /// </summary>
        public const string ModName = "2205";//菜单模块
        public const string ModRightName = "Pay_SingleBalBill_KS";//权限模块
        /// <summary>
        /// Permission keys are checked through ClsPub.Security_Log before an action: Delete for
        /// deleting, Check for check and uncheck, Close for close and reopen, Drop for voiding and
        /// un-voiding.
        /// </summary>
        public const string ModRightNameEdit = "Pay_SingleBalBill_KS_Edit";//修改权限
        public const string ModRightNameCheck = "Pay_SingleBalBill_KS_Check";//审核权限
        public const string ModRightNameClose = "Pay_SingleBalBill_KS_Close";//关闭权限
        public const string ModRightNameDelete = "Pay_SingleBalBill_KS_Delete";//删除权限
        public const string ModRightNameDrop = "Pay_SingleBalBill_KS_Drop";//作废权限
        public const string ModRightNameMoney = "Pay_SingleBalBill_KS_Money";//金额权限
        public const string ModRightNameQty = "Pay_SingleBalBill_KS_Qty";//数量权限

        #endregion

        #region "Windows 窗体设计器生成的代码"

        ///<summary>
        ///构造函数
        ///</summary>
        public Pay_SingleBalBillList_KS()
        {

            //该调用是 Windows 窗体设计器所必需的。
            InitializeComponent();

        }

        #region   网格列
        /// <summary>
        /// Builds the grid columns from the layout stored under this form's Name. It runs on Load
        /// and on every timer1 tick, before Display rebinds the data.
        /// </summary>
        private void initGrid()
        { 
            Xt_BaseBillFun.initGridList(grdMain, this.Name); 
        }
        #endregion 

        #region   显示数据
        #region   显示数据
        /// <summary>
        /// Loads the list. It adds the common filter, picks the SQL source, runs the query, rebinds
        /// grdMain, rebuilds the total columns, reapplies frozen columns, and then redraws the bill
        /// separators and totals. It leaves the grid unchanged when no query has been accepted or
        /// when the query returns no DataSet.
        /// </summary>
        private void Display()
        {

            ClsCN oKey = new ClsCN();
            string sSql = "";
            DataSet oDs;

            string sWhere = "";
            // Sub_SQLWhere appends a shared filter to sWhere by reference. That filter is added in
            // both branches below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);

            if (sDlgWhere == "")
            {
                // An empty SqlStr means no query has been accepted yet, for example the
                // placeholder dialog created in Load. Display returns before touching the grid.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Sorting by bill number descending and then by hsubid keeps rows that share a
                // bill number next to each other, with the highest numbers first.
                sSql = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // Where 1=1 lets every filter begin with " and ". For example, sDlgWhere " and 单据号
                // like '%12%'" gives "Select * from h_v_Pay_SingleBalBillList Where 1=1 <common
                // filter> and 单据号 like '%12%' order by ...".
                sSql = "Select * from " + ViewName + " Where 1=1 " + sWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }

          
            // A null DataSet counts as no result, and the message appends whatever
            // ClsPub.sExeReturnInfo holds after the call.
            oDs = oKey.RunProcReturn(sSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Existing frozen columns are cleared before rebinding; DisplayGrid freezes them again
            // afterwards, using the count typed in the dialog.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
           
            grdMain.DataSource = oDs.Tables[0].DefaultView;
            //汇总

            string sTotal = "";
            // GetTotalCols returns a comma-separated list of the columns to total, for example
            // "a,b", which becomes ["a","b"] for oSumGrid.BuildTotalCols.
            sTotal = Gy_BaseFun.GetTotalCols(oDs);
            string[] sTotalCol = sTotal.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalCol);

            //冻结列
            int iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            // The dialog's completion-filter text goes to DisplayGrid and, in GraphLine, to the
            // separator drawing.
            string CompleteFlag = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, CompleteFlag, iFrozen);
            //单据分隔线

            GraphLine();
            Total();
        }
        #endregion 
        #endregion

        #region   定时器更新数据
        /// <summary>
        /// Acts as a one-shot deferred reload. Disabling the timer first makes each enable produce
        /// exactly one reload; refresh, the query dialog and editor changes all reload by enabling
        /// timer1.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }
        #endregion

        #region   退出
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        
        #region   刷新
        private void sx_Click(object sender, EventArgs e)
        {
            // Refresh does not query directly. It re-enables timer1, which repeats initGrid and
            // Display with the current condition.
            timer1.Enabled = true;
        }
        #endregion
        
        #region   单据明细
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the selected bill in an editor. A row whose hmainid reads as 0 is ignored.
        /// HSaveFlag chooses the editor: false opens Pay_SingleBalBill_KS and true opens
        /// Pay_SingleBalBill. Both open modally in Modify status with the loaded bill. If the
        /// editor reports BillChange, the user is asked whether to reload through timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            // The cell is found by column name through Fun_GetCol, so the value does not depend on
            // the column order the user has arranged.
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) { return; }

            bool bTag = ClsPub.isBool(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HSaveFlag")].Value);
            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();


            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                if (bTag == false)
                {
                    oFrm_KS = new Pay_SingleBalBill_KS();
                    oFrm_KS.BillStatus = ClsPub.Enum_BillStatus.Modify;
                    oFrm_KS.BillOld = oBill;
                    oFrm_KS.ShowDialog();
                    if (oFrm_KS.BillChange == true)
                    {
                        if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            timer1.Enabled = true;
                        }
                    }
                }
                else
                {
                    oFrm = new Pay_SingleBalBill();
                    oFrm.BillStatus = ClsPub.Enum_BillStatus.Modify;
                    oFrm.BillOld = oBill;
                    oFrm.ShowDialog();
                    if (oFrm.BillChange == true)
                    {
                        if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            timer1.Enabled = true;
                        }
                    }
                }

            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }
        #endregion 单据明细

        #region   查找列
        /// <summary>
        /// Maps a column name to its index in grdMain through the shared helper. The bill actions
        /// use it to read hmainid and HSaveFlag.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        #endregion

        #region   窗体事件

       
        /// <summary>
        /// Creates a placeholder condition dialog so that Display and GraphLine have one to read
        /// before any query is accepted. It also points the sum helper at grdMain and grdSum, which
        /// Total uses.
        /// </summary>
        private void Pay_SingleBalBillList_KS_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            //设置表头
            this.initGrid();
        }
        #endregion 窗体事件

        #region   双击,显示单据
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        #endregion

        #region   查询
        /// <summary>
        /// Each query opens a new dialog. The form's condition and the grid are replaced only when
        /// the dialog comes back with Tag "OK"; on cancel the previous condition stays.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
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
        /// <summary>
        /// Resets Tag to "" so that a dialog closed without confirming is not taken as "OK", and
        /// gives the dialog the view and module names. The parameters hide the field and constant
        /// of the same names.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        #endregion 查询

        #region   新增单据

        /// <summary>
        /// Opens a blank bill editor modally. The list is not reloaded afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm_KS = new Pay_SingleBalBill_KS();
            oFrm_KS.ShowDialog();
        }
        #endregion 新增单据

        #region   删除单据
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Deletes the selected bill after these checks in order: delete permission, a non-zero row
        /// id, the bill loads, its date falls in an allowed pay period, HBillStatus is at most 1,
        /// no checker is recorded, and the user confirms. After a successful delete the list is
        /// reloaded.
        /// </summary>
        private void Sub_DeleteBill()
        {

            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false) return;
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }

            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lInterID == 0) { return; }

            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sYear = "";
                int iYear = 0;
                int iPeriod = 0;
                // Checks the bill date against the allowed pay year and period. On false, sYear
                // holds the message text that is shown; the year and period outputs are not used
                // here.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sYear))
                {
                    MessageBox.Show(sYear, "提示");
                    return;
                }

                // Status values 0 and 1 may be deleted; any value above 1 blocks deletion.
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }

                // Any non-empty checker name, meaning the bill has been checked, blocks deletion.
                if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // On failure the reason in ClsPub.sExeReturnInfo is shown and the list stays
                    // as it is; on success Display reloads it.
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    else Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }
        #endregion 删除单据

        #region   定时器
        /// <summary>
        /// Enabled at design time, so it fires once after the form opens. If sDlgWhere was set
        /// beforehand, the dialog is skipped and the list loads straight away; otherwise the query
        /// dialog is shown and the list loads only after OK.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (this.sDlgWhere == "")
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
        #endregion

        #region   保存项目
        private void bclk_Click(object sender, EventArgs e)
        {
           
            // Stores the current column layout under this form's Name; initGrid reads it back on
            // the next load.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion 

        #region   默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion 

        #region   画线
        /// <summary>
        /// Draws the separators between bills using the hmainid and hsubid column indices. The
        /// helper returns the bill count in lNo by reference, which the two labels show next to the
        /// total row count.
        /// </summary>
        private void GraphLine()
        {
          
            int iMain = Fun_GetCol("hmainid");
            int iSub = Fun_GetCol("hsubid");
            string CompleteFlag = frmCondition.cmbHComplete.Text;
            long lNo = 0;
            Xt_BaseBillFun.GraphLine(grdMain, iMain, iSub, CompleteFlag, ref lNo);
            lbldj.Text = "查询出 " + lNo.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";

        }
        #endregion 

        #region   审核
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Checks the selected bill after verifying check permission, the row id, that the bill
        /// loads, the pay period, and that no checker, closer or voider is recorded. The list is
        /// not reloaded afterwards.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) { return; }

            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sYear = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sYear))
                {
                    MessageBox.Show(sYear, "提示");
                    return;
                }

                // Trim makes a checker field holding only spaces count as unchecked.
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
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
            // Reached only when every guard above passed; the result message uses
            // ClsPub.sExeReturnInfo on failure.
            if (oBill.CheckBill(lInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            return;

        }
        #endregion 

        #region   反审核
        /// <summary>
        /// Unchecks a bill, under the same check permission. The guard is the reverse of checking:
        /// the bill must already have a checker, and must not be closed or voided.
        /// </summary>
        private void Sub_AbandonCheck()
        {

            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) { return; }
            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sYear = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sYear))
                {
                    MessageBox.Show(sYear, "提示");
                    return;
                }

                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次反审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次反审核", "提示");
                    return;
                }


            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.AbandonCheck(lInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            return;

        }
        #endregion 

        #region   反审核
        /// <summary>
        /// Toolbar entry for unchecking; it shares Sub_AbandonCheck with the menu item.
        /// </summary>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #endregion 

        #region   单据分组线
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        #endregion 

        #region   单据分组线
        /// <summary>
        /// Every repaint of grdMain redraws the grouping lines through GraphicsGrid, so they
        /// survive scrolling and resizing.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        #endregion

        #region   合计行统计方法

        /// <summary>
        /// Sum helper for the total row. Load wires it to grdMain and grdSum, and Display sets
        /// which columns it totals.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new ClsGridListSum();
        
        /// <summary>
        /// Recomputes the total row only when the grid has both rows and columns. It runs after
        /// Display, after a column width change and after a mouse-up on a cell.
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
            this.Total();
        }
        #endregion

        #region   合计行统计方法
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Total();
        }
        #endregion 

        #region   引出
        private void dc_Click(object sender, EventArgs e)
        { 
            // Exports grdMain, with the form caption as the title.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
         
        }
        #endregion

        #region   模板设置
        /// <summary>
        /// Opens the template dialog for this bill type so the user can maintain its print
        /// templates; nothing is printed here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }  
        #endregion 模板设置

        #region   打印
        /// <summary>
        /// Prints only when the template dialog returns OK; the chosen template path is loaded into
        /// a new report first.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }
        #endregion 打印

        #region   预览
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        
        }

        /// <summary>
        /// Creates a new report for each print or preview, loads the template file at sOpenTmp, and
        /// hooks FetchRecord so the report pulls its rows when it runs.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        /// <summary>
        /// Fills the report's records from grdMain, passing the hidden grdPrint grid to the helper.
        /// </summary>
        private void ReportFetchRecordByDataTable() 
        {
                Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }
        #endregion 预览

        #region   关闭
        /// <summary>
        /// Closes the selected bill after checking close permission, the row id, that the bill
        /// loads and the pay period. No status fields are checked here; on failure the message
        /// shows ClsPub.sExeReturnInfo.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false) return;
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) { return; }
            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sYear = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sYear))
                {
                    MessageBox.Show(sYear, "提示");
                    return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.CloseBill(lInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            return;

        }
        #endregion 

        #region   反关闭
        /// <summary>
        /// Reopens a closed bill, under the same close permission and with the same guards as
        /// Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {

            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false) return;
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) { return; }
            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sYear = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sYear))
                {
                    MessageBox.Show(sYear, "提示");
                    return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.CancelClose(lInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            return;

        }

        #endregion 

        #region   作废
        /// <summary>
        /// Voids the selected bill under the drop permission, after the same row, load and pay
        /// period checks.
        /// </summary>
        private void Sub_Cancelltion()
        {

            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false) return;
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) { return; }
            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sYear = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sYear))
                {
                    MessageBox.Show(sYear, "提示");
                    return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.Cancelltion(lInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            return;

        }
        #endregion 

        #region   反作废
        /// <summary>
        /// Reverses a void under the drop permission, with the same guards as voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {

            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false) return;
            long lInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterID == 0) { return; }
            ClsPay_SingleBalBill oBill = new ClsPay_SingleBalBill();
            if (oBill.ShowBill(lInterID, ref ClsPub.sExeReturnInfo))
            {
                string sYear = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sYear))
                {
                    MessageBox.Show(sYear, "提示");
                    return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.AbandonCancelltion(lInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            return;

        }
        #endregion

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Menu items under the qt drop-down, which is hidden at design time; each one calls the
        /// same routine as the matching action.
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
        #endregion 

        #region 自定义 Windows 窗体代码

        #region 系统缺省
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components, which include both timers.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 系统缺省
        #endregion 自定义 Windows 窗体代码

        /// <summary>
        /// Opens the import form modally and then reloads the list with whatever condition or
        /// sDlgWhere is current, whether or not anything was imported.
        /// </summary>
        private void yr_Click(object sender, EventArgs e)
        { 
            Pay_SingleBalBill_YR oFrm=new Pay_SingleBalBill_YR();
            oFrm.ShowDialog();
            Display();
        }
        /// <summary>
        /// Hold the most recently opened editors; Sub_ShowBill reads BillChange from them after
        /// ShowDialog returns.
        /// </summary>
        public Pay_SingleBalBill_KS oFrm_KS;
        public Pay_SingleBalBill oFrm;

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }

        /// <summary>
        /// Builds a WHERE fragment from the quick-query fields and runs one Display with it. Dates
        /// use the DateTimePicker's short date string. Text fields become contains-matches with
        /// single quotes doubled, so input ab'c becomes like '%ab''c%'. With no field filled it
        /// shows a message and does not query. sDlgWhere is cleared afterwards, so later refreshes
        /// go back to the dialog query.
        /// </summary>
        private void Sub_FastQuery()
        {

            string sWhere;
            sWhere = "";
            if (dtpHBDate.Checked == true)
            {
                sWhere += " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked == true)
            {
                sWhere += " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                // The emptiness test trims the text, but the pattern uses the untrimmed text, so
                // leading and trailing spaces remain in the match.
                sWhere += " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "")
            {
                sWhere += " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (txtHGroupID.Text.Trim() != "")
            {
                sWhere += " and 班组 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                sWhere += " and 职员 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }


            // Display reads this field, so it has to be set before the call and is reset right
            // after it.
            sDlgWhere = sWhere;
            this.Display();
            sDlgWhere = "";

        }

        #region 设计器

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_SingleBalBillList_KS));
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
            this.yr = new System.Windows.Forms.ToolStripButton();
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
            this.qt,
            this.yr,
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
            // yr
            // 
            this.yr.AutoSize = false;
            this.yr.Image = ((System.Drawing.Image)(resources.GetObject("yr.Image")));
            this.yr.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yr.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yr.Name = "yr";
            this.yr.Size = new System.Drawing.Size(35, 47);
            this.yr.Text = "引入";
            this.yr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yr.Click += new System.EventHandler(this.yr_Click);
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
            this.groupBox1.TabIndex = 52;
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
            // Pay_SingleBalBillList_KS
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
            this.Name = "Pay_SingleBalBillList_KS";
            this.Text = "工资结算单（单人）列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_SingleBalBillList_KS_Load);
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
        #endregion 设计器
        private Panel pPic;
        private Panel panel1;
        private Label lbljl;
        private Label lbldj;
        private Label lblCaption;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton cx;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Public, so code holding this form can enable it to trigger a reload through timer1_Tick.
        /// </summary>
        public Timer timer1;
        private ToolStripButton sx;
        private ToolStripButton dj;
        private ToolStripButton xz;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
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
        /// <summary>
        /// Replaced with a new report on each print or preview by Sub_SetReport.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// Hidden grid that is passed to the report fill helper together with grdMain.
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
        private ToolStripButton yr;
        private GroupBox groupBox1;
        private TextBox txtHEmpID;
        private Label label6;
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
    }
}
