/*
 * Lists 定额申请表 bills from the view h_v_Pay_ProcPriceRequestBillList in grdMain and keeps a summary
 * row in grdSum. Startup runs in stages: Load builds the condition dialog and sets up the grid,
 * then timer2 (enabled in InitializeComponent) ticks once and shows the query dialog, and timer1
 * is switched on to run initGrid and Display. Display takes its SQL either from the dialog or from
 * sDlgWhere, binds the result, then labels and sums the rows. Row actions read hmainid from the
 * current row, check a permission and load the bill through ClsPay_ProcPriceRequestBill before
 * calling its check, close or void methods. Print and preview load a chosen template into a
 * GridppReport, which pulls its rows from grdMain.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using SQLHelper;
using DAL;
using BLL;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_ProcPriceRequestBillList : Form
    {
        ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it
        /// must exist before they run. Load creates it, and each query replaces it with a new
        /// instance.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;//查询条件界面列表
        /// <summary>
        /// When not empty, Display skips the dialog's SQL and appends this text after "Where 1=1",
        /// so every piece must start with " and ". timer2 also skips the query dialog when it is
        /// set.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Passed to the condition dialog and used as the table name for RunProcReturn. Display's
        /// own select repeats the view name as a literal, so a rename must change both.
        /// </summary>
        private const string ViewName = "h_v_Pay_ProcPriceRequestBillList";
        /// <summary>
        /// Used as the window title, the caption label and the template dialog's sBillModel.
        /// </summary>
        private const string ModCaption = "定额申请表";

        #region 107 调价申报表（Pay_ProcPriceRequestBill）
        /// <summary>
        /// Given to Gy_OpenTmp as sBillName when a print template is chosen.
        /// </summary>
        public const string ModName = "2219";
        public const string ModRightName = "Pay_ProcPriceRequestBill";//查看权限
        public const string ModRightNameEdit = "Pay_ProcPriceRequestBill_Edit";//修改权限
        /// <summary>
        /// Both checking and unchecking test this right.
        /// </summary>
        public const string ModRightNameCheck = "Pay_ProcPriceRequestBill_Check";//审核权限
        /// <summary>
        /// Both closing and reopening test this right.
        /// </summary>
        public const string ModRightNameClose = "Pay_ProcPriceRequestBill_Close";//关闭权限
        public const string ModRightNameDelete = "Pay_ProcPriceRequestBill_Delete";//删除权限
        /// <summary>
        /// Both voiding and undoing a void test this right.
        /// </summary>
        public const string ModRightNameDrop = "Pay_ProcPriceRequestBill_Drop";//作废权限
        public const string ModRightNameMoney = "Pay_ProcPriceRequestBill_Money";//金额权限
        public const string ModRightNameQty = "Pay_ProcPriceRequestBill_Qty";//数量权限
        #endregion

        /// <summary>
        /// Holds the last bill editor opened from the list; Sub_ShowBill reads its BillChange after
        /// the dialog closes.
        /// </summary>
        public Pay_ProcPriceRequestBill oFrm;
        /// <summary>
        /// Stays null until the first print or preview, and Sub_SetReport replaces it each time.
        /// The FetchRecord handler reads it.
        /// </summary>
        private GridppReport Report;

        //汇总类
        ClsGridListSum oSumGrid = new ClsGridListSum();

        /// <summary>
        /// Only builds the controls. Because timer2 is enabled inside InitializeComponent, its
        /// first tick, which shows the query dialog, comes after the form is up.
        /// </summary>
        public Pay_ProcPriceRequestBillList()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            // Column layout is looked up by the form's Name, the same key that SaveGrid,
            // DefaultGridView and DisplayGrid use.
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        private void Display()
        {

            ClsCN oCN = new ClsCN(); 
            DataSet ds = null;
            string SqlStr = "";
            string tmpWhere = "";
            // Fills tmpWhere through ref, and both branches below append it, so this shared filter
            // applies to dialog queries and preset queries alike.
            Xt_BaseBillFun.Sub_SQLWhere(ref tmpWhere);
            if (sDlgWhere == "")
            {
                // With no SQL from the dialog nothing is queried, and the grid keeps whatever it
                // showed before.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Sorting by bill number descending and then hsubid puts the newest bills first
                // and keeps the lines of one bill number next to each other.
                SqlStr = frmCondition.SqlStr + tmpWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "1=1" lets every condition join with a leading " and ". For example, a quick
                // query on a start date gives "... Where 1=1 <tmpWhere> and 日期>='<date>' order by
                // 单据号 desc,hsubid".
                SqlStr = "Select * from h_v_Pay_ProcPriceRequestBillList Where 1=1 " + tmpWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            ds = oCN.RunProcReturn(SqlStr, ViewName, ref ClsPub.sExeReturnInfo);
            // A null result counts as failure, and the text left in ClsPub.sExeReturnInfo is
            // appended to the message.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are cleared before rebinding, and DisplayGrid applies the count
                // from the dialog again afterwards.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = ds.Tables[0].DefaultView;
                string TotalCols = "";
                // The total columns come back as one comma-separated string. For example, "A,B"
                // splits into two names. An empty string splits into a single empty entry.
                TotalCols = Gy_BaseFun.GetTotalCols(ds);//取合计列
                string[] AryTotalCols = TotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(AryTotalCols);
                // Number of columns to freeze, parsed from the dialog's text box.
                int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                // The dialog's completion choice is passed both to DisplayGrid and, in GraphLine,
                // to the helper that marks bill rows.
                string IsCheck = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, IsCheck, iFrozenCol);
                // Runs after DisplayGrid so the labels and row marking use the final columns.
                // Total comes last because it needs bound rows and columns.
                GraphLine();
                Total();
            }

        }


        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switching itself off first makes each enable produce exactly one reload. Refresh,
            // timer2 and the bill editor's change prompt all request a reload by enabling this
            // timer.
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sx_Click(object sender, EventArgs e)
        {
            // The reload happens on the timer's next tick, not inside this handler.
            timer1.Enabled = true;
        }

        /// <summary>
        /// 单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// 打开单据
        /// </summary>
        private void Sub_ShowBill()
        {
            long lInterId = 0;
            // A row's hmainid value identifies its bill, so every line of the same bill opens the
            // same document. A value that comes out as 0 stops here silently.
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            // This local hides the field of the same name for the rest of the method.
            ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
            if (oBill.ShowBill(lInterId, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_ProcPriceRequestBill();
                // The editor opens in browse status with the bill just loaded, not a fresh one.
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Browse;//单据状态 
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // Only when the editor reports a change is the user asked, and OK reloads through
                // timer1.
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                        System.Windows.Forms.DialogResult.OK)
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


        /// <summary>
        /// 取网格列
        /// </summary>
        /// <param name="sCol">列名</param>
        /// <returns>列BH</returns>
        private int Fun_GetCol(string sCol)
        {
            int iCol = 0;
            // Resolves a column index by name through the shared helper. Every action here looks
            // up hmainid this way, and GraphLine also looks up hsubid.
            iCol = Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
            return iCol;

        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pay_ProcPriceRequestBillList_Load(object sender, EventArgs e)
        {
            // Created here so Display and GraphLine have a dialog to read even before the user
            // runs a query.
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // The summary helper must know both grids before Total first runs.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }

        /// <summary>
        /// GRID双击触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cx_Click(object sender, EventArgs e)
        {
            // Replacing the field means Display reads the dialog the user just confirmed.
            frmCondition = new frmBillQueryCondition_New(); 
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // SetCondition sets Tag to "" beforehand, so ToString is safe here and only a dialog
            // that set "OK" leads to a query.
            if (frmCondition.Tag.ToString() == "OK")
            {
                // Calls Display directly, unlike refresh, so initGrid is not run again here.
                Display();
            }
        }

        /// <summary>
        /// 设置动态查询条件
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Without this reset Tag could be null, and the callers' Tag.ToString() would throw.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            // Callers pass the form's Name here, not the ModName constant.
            frmCondition.ModName = Name;
        }
        /// <summary>
        /// 打开新单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Pay_ProcPriceRequestBill();
            // Opens a new bill with the editor's default status. Nothing is read back when it
            // closes.
            oFrm.ShowDialog();
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // The permission check comes before any row or bill lookup, and a false result ends
            // the action.
            if (!ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.SecurityLogOII.FunLimit, true,
                ClsPub.CurUserName)) return;
            long lInterId = 0;
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
            if (oBill.ShowBill(lInterId, ref ClsPub.sExeReturnInfo))
            {
                string sErrInfo = "";
                int iYear = 0;
                int iPeriod = 0;
                // The bill's date HDate must fall in a period that may still be changed. Only the
                // pass or fail result and sErrInfo are used here.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo, "提示");
                    return;
                }
                // An HBillStatus greater than 1 blocks deletion; 0 and 1 pass on to the checker
                // test.
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                // A non-blank HChecker marks a checked bill, and checked bills cannot be deleted.
                if (oBill.omodel.HChecker.Trim() != "")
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
                        // After a successful delete the list is reloaded at once, not through
                        // timer1.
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
        ///进入时弹出查询框 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Turns itself off on the first tick, so the startup dialog appears only once.
            timer2.Enabled = false;
          

            // If the user cancels the dialog, timer1 stays off and the grid stays empty until a
            // query or refresh.
            if (sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New(); 
                SetCondition(frmCondition, ViewName, this.Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")
                {
                    timer1.Enabled = true;//查询
                }
            }
            else
            {
                timer1.Enabled = true;//查询
            }

        }

        /// <summary>
        /// 保存网格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths under the form's Name, and initGrid and DisplayGrid
            // pick them up later.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// 默认网格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Puts back the default layout for the same key.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }


        /// <summary>
        /// 条记录/共多少张单据
        /// </summary>
        private void GraphLine()
        {
            int ColInterID = Fun_GetCol("hmainid");
            int ColSubID = Fun_GetCol("hsubid");
            //设置窗体
            string IsCheck = frmCondition.cmbHComplete.Text;
            long RecCount =0;
            // The bill count comes back through RecCount. The record label uses the grid's
            // RowCount, so 7 bound rows read "共有 7 条记录".
            Xt_BaseBillFun.GraphLine(grdMain, ColInterID, ColSubID, IsCheck,ref RecCount);
            lbldj.Text = "查询出 " + RecCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";

        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Permission first, then the bill is loaded and its period and status are checked
            // before CheckBill is called.
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.SecurityLogOII.FunLimit, true,
             ClsPub.CurUserName)) return;
            long lInterId = 0;
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
            if (oBill.ShowBill(lInterId, ref ClsPub.sExeReturnInfo))
            {
                string sErrInfo = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo, "提示");
                    return;
                }

                // Tests run in a fixed order: already checked, then closed, then voided. The first
                // that fails shows its message and stops.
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

            // The result is only reported; the grid keeps its current rows until the next refresh.
            if (oBill.CheckBill(lInterId, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }



        /// <summary>
        /// 撤销审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Unchecking is gated by the same check right as checking.
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.SecurityLogOII.FunLimit, true,
                ClsPub.CurUserName)) return;
            long lInterId = 0;
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            ClsPay_ProcPriceRequestBill  oBill = new ClsPay_ProcPriceRequestBill ();
            if (oBill.ShowBill(lInterId, ref ClsPub.sExeReturnInfo))
            {
                string sErrInfo = "";
                int iYear = 0;
                int iPeriod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iPeriod, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo, "提示");
                    return;
                }

                // The reverse of the check rule: the bill must already carry a checker, and closed
                // or voided bills are refused.
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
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

            // As with checking, the grid is not reloaded after the outcome is shown.
            if (oBill.AbandonCheck(lInterId, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

      

        /// <summary>
        /// 撤销审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

       
        private void GraphicsGrid()
        {
            // Runs on every Paint of grdMain, so the shared coloring helper is called often, not
            // only after a query.
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }


        /// <summary>
        /// 重画网格颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        /// <summary>
        /// 汇总
        /// </summary>
        private void Total()
        {
            // When no rows or columns are bound, grdSum is left as it is. SetGridsum is called
            // before each Total.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();

            }
        }



        /// <summary>
        /// 自动汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The summary is recalculated whenever a main grid column is resized.
            Total();
        }

        /// <summary>
        /// 自动汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The summary is also recalculated after each mouse-up on a cell.
            Total();
        }


        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dc_Click(object sender, EventArgs e)
        {
            // The form's title is passed along with the grid to the Excel export.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog; its choice is not used here.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            // Only a confirmed template leads to a report; Sub_SetReport must run first because
            // Report may still be null.
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.ModOK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.ModOK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report is built for every print or preview and loaded from the chosen template
            // file.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            // The report raises FetchRecord when it needs data, and the handler fills it from the
            // grid.
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// 填充报表数据
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            // Rows come from grdMain, with the hidden grdPrint passed along to the shared fill
            // helper.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// 关闭当前单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Unlike check and delete, this form loads no bill and runs no period or status checks
            // before closing. CloseBill decides, and sExeReturnInfo carries its reason.
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.SecurityLogOII.FunLimit, true,
                 ClsPub.CurUserName)) return;
            long lInterId = 0;
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
            if (oBill.CloseBill(lInterId, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// 反关闭当前单据
        /// </summary>
        private void Sub_Cancel()
        {

            // Reopening a closed bill uses the same close right.
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.SecurityLogOII.FunLimit, true,
               ClsPub.CurUserName)) return;
            long lInterId = 0;
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
            if (oBill.CancelClose(lInterId, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// 作废当前单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding is gated only by the drop right here; other rules are left to Cancelltion.
            if (!ClsPub.Security_Log(ModRightNameDrop, (int)ClsPub.SecurityLogOII.FunLimit, true,
             ClsPub.CurUserName)) return;
            long lInterId = 0;
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
            if (oBill.Cancelltion(lInterId, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }


        /// <summary>
        /// 反作废当前单据
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Undoing a void uses the same drop right.
            if (!ClsPub.Security_Log(ModRightNameDrop, (int)ClsPub.SecurityLogOII.FunLimit, true,
             ClsPub.CurUserName)) return;
            long lInterId = 0;
            if (grdMain.CurrentRow == null) return;
            lInterId = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lInterId == 0) return;
            ClsPay_ProcPriceRequestBill oBill = new ClsPay_ProcPriceRequestBill();
            if (oBill.AbandonCancelltion(lInterId, ref ClsPub.sExeReturnInfo))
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
        /// These menu items sit under the 其他 drop-down, which starts hidden, and call the same
        /// routines as the toolbar buttons.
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
        /// Builds a filter from the filled fields only and runs it once through Display.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            // A date picker counts only when its check box is ticked, and both start unticked.
            if (dtpHBDate.Checked)
            {
                // The date is compared as a quoted literal in the current culture's short date
                // format.
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString()+"'";
            }

            if (dtpHEDate.Checked)
            {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString()+"'";
            }

            if (txtHBillNo.Text.Trim() != "")
            {
                // Doubling quotes keeps a typed ' inside the literal, so O'B becomes O''B. The %
                // on each side matches the text anywhere in the bill number.
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }

            if (txtHDeptID.Text.Trim() != "")
            {
                // The text entered in the department box is matched against the department name
                // column 部门名称.
                sWhere = sWhere + " and 部门名称 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }

            // With no condition filled in, the user is told and no query runs.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            
            // The quick filter rides on sDlgWhere for this one Display call only and the earlier
            // value is restored right after, so a later refresh through timer1 runs as it did
            // before. Each piece starts with " and " so it can follow the "Where 1=1" that Display
            // puts in front.
            string sOldDlgWhere = sDlgWhere;
            sDlgWhere = sWhere;
            Display();
            sDlgWhere = sOldDlgWhere;

        }
    }
}
