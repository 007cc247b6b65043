/*
 * Shows late-arrival and early-leave records in a read-only grid and lets the user open, add,
 * delete, approve and revoke approval of the bill under the current row. Rows come from Display,
 * which takes its SQL either from the query-condition dialog or from the fast-query fragment in
 * sDlgWhere. Display then binds the grid, draws bill separators through GraphLine and fills the
 * sum row through Total. At startup, timer2 (enabled in the designer) asks for conditions and then
 * enables timer1, whose tick rebuilds and reloads the grid; timer1 is also re-armed to refresh
 * after edits. Every bill action reads the hmainid cell of the current row, checks rights and
 * usually the pay period, calls the data layer and reports failures from ClsPub.sExeReturnInfo.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Pub_Class;
using DAL;
using DBUtility;
using BLL;

namespace PayM
{
    public partial class Pay_EarlyLateErrBillList : Form
    {
        /// <summary>
        /// Query-condition dialog. Display and GraphLine read its SQL, frozen-column count and
        /// completion choice, so it must not be null: Load creates one before any load runs, and
        /// cx_Click and timer2_Tick replace it.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        DAL.ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
        //入口
        private const string ViewName = "h_v_Pay_EarlyLateErrBillList";
        private const string ModCaption = "迟到早退记录单列表";
        //2239,Pay_EarlyLateErrBill,Pay_EarlyLateErrBill_Edit,Pay_EarlyLateErrBill_Check,Pay_EarlyLateErrBill_Close,Pay_EarlyLateErrBill_Delete,Pay_EarlyLateErrBill_Drop,Pay_EarlyLateErrBill_Money,Pay_EarlyLateErrBill_Qty
        public const string ModName = "2239";
        public const string ModRightName = "Pay_EarlyLateErrBill";
        public const string ModRightNameEdit = "Pay_EarlyLateErrBill_Edit";
        /// <summary>
        /// Checked for both approving and revoking approval.
        /// </summary>
        public const string ModRightNameCheck = "Pay_EarlyLateErrBill_Check";
        /// <summary>
        /// Checked for both closing and reopening.
        /// </summary>
        public const string ModRightNameClose = "Pay_EarlyLateErrBill_Close";
        /// <summary>
        /// Checked before a delete, ahead of any bill lookup.
        /// </summary>
        public const string ModRightNameDelete = "Pay_EarlyLateErrBill_Delete";
        /// <summary>
        /// Checked for both voiding and undoing a void.
        /// </summary>
        public const string ModRightNameDrop = "Pay_EarlyLateErrBill_Drop";
        public const string ModRightNameMoney = "Pay_EarlyLateErrBill_Money";
        public const string ModRightNameQty = "Pay_EarlyLateErrBill_Qty"; 

        
        public Pay_EarlyLateErrBill oFrm;
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Extra WHERE fragment; when it is empty, Display uses the condition dialog's SQL instead.
        /// A caller can preset it so timer2_Tick loads without opening the dialog.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Sum-row helper; Load wires it to grdMain and grdSum, which Total needs before it can
        /// run.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
  

        public Pay_EarlyLateErrBillList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the column layout saved under this form's Name; timer1 runs it before each
        /// reload.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);

        }

        /// <summary>
        /// Loads rows into grdMain. With no fast-query fragment, the dialog's SqlStr is used, and
        /// an empty one ends here without touching the grid. Otherwise the view is queried with
        /// "1=1" so every fragment can begin with " and". Ordering by bill number descending, then
        /// hsubid, keeps each bill's rows together and in detail order.
        /// </summary>
        private void Display()
        {
            
            SQLHelper.ClsCN OleCn = new SQLHelper.ClsCN();
            DataSet ds;
            string sql = "";
            string strSQLWhere = "";
            // Sub_SQLWhere adds its fragment to both query paths, always ahead of the fast-query
            // fragment.
            Xt_BaseBillFun.Sub_SQLWhere(ref strSQLWhere);            
            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                sql = frmCondition.SqlStr + strSQLWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                sql = "Select * from h_v_Pay_EarlyLateErrBillList Where 1=1 " + strSQLWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
       
            ds = OleCn.RunProcReturn(sql, ViewName, ref ClsPub.sExeReturnInfo);
            // A null DataSet leaves the previous rows in the grid and shows the reason returned in
            // sExeReturnInfo.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are released before rebinding; DisplayGrid then freezes the count
                // typed in the condition dialog, which isInt turns into a number.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = ds.Tables[0].DefaultView;
                //取出合计项
                string sTotalCols = "";
                // GetTotalCols returns a comma-separated list, e.g. "A,B" splits into two entries
                // for BuildTotalCols.
                sTotalCols = Gy_BaseFun.GetTotalCols(ds);
                string[] sTotalColArr = sTotalCols.Split(Convert.ToChar(","));
                //解析title格式得到数量列、金额列
                oSumGrid.BuildTotalCols(sTotalColArr);
                //冻结列
                int iFrozen =  ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                //根据选择确定背景颜色
                string sComplete = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sComplete, iFrozen);
                // GraphLine refreshes the bill and row counts, then Total rebuilds the sum row for
                // the new data.
                GraphLine();
                Total();
            }
            
        }

        /// <summary>
        /// One reload per enable: the tick turns the timer off first so it fires once. Buttons and
        /// dialogs request a refresh just by setting Enabled.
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
            // Refresh goes through timer1, so it also reapplies the saved column layout.
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the bill under the current row for viewing. isLong turns the hmainid cell into an
        /// id; 0 ends silently, as does a grid with no current row. The loaded bill is handed to
        /// the edit form as BillOld in 查看 status. After the modal form closes, a set BillChange
        /// flag offers a refresh through timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_EarlyLateErrBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.查看;
                oFrm.BillOld = oBill;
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
                return;
            }
            oBill = null;
        }

        /// <summary>
        /// Index of the named column in grdMain, looked up by Xt_BaseBillFun.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Creates a default condition dialog so Display and GraphLine can read its fields even
        /// when the first load comes from a preset sDlgWhere. It also wires the sum helper to both
        /// grids before any Total call.
        /// </summary>
        private void Pay_OtherBalBillList_Load(object sender, EventArgs e)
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
        /// A fresh dialog each time; only a Tag of "OK" left by the dialog triggers Display.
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
        /// Prepares the dialog before ShowDialog. The empty Tag makes a cancelled dialog read as
        /// not OK and keeps Tag.ToString from meeting null.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens the bill form with no status or bill set; the list is not reloaded afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new  Pay_EarlyLateErrBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the bill under the current row. The delete right, the pay period of HDate,
        /// HBillStatus of at most 1 and an empty HChecker must all pass, and then the user must
        /// confirm. The delete uses HInterID of the loaded bill. Success reruns Display; since
        /// sDlgWhere is empty again by then, the reload uses the dialog SQL even after a fast
        /// query.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                //已经结账/已经关账
                string s = "";
                int m = 0, y = 0;
                // Fun_AllowYearPeriod_Pay fills y, m and s; on false, s holds the message shown
                // and nothing changes.
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref y, ref m, ref s) == false)
                {
                    MessageBox.Show(s, "提示");
                    return;
                }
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
                        return;
                    }
                    Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
                return;
            }
        }

        /// <summary>
        /// Startup entry, run once because the designer enables timer2 and the tick disables it.
        /// Without a preset sDlgWhere, the condition dialog opens first and the list loads only on
        /// "OK"; with one, the load starts at once.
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

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain column widths keyed by this form's Name, the same key initGrid reads.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Passes the hmainid and hsubid columns and the completion choice to
        /// Xt_BaseBillFun.GraphLine, which returns a bill count in iCount. The labels then show,
        /// e.g., "查询出 3 张单据" beside "共有 7 条记录" when three bills span seven rows.
        /// </summary>
        private void GraphLine()
        {
            int iMainIDCol = Fun_GetCol("hmainid");
            int iSubIDCol = Fun_GetCol("hsubid");
            string sComplete = frmCondition.cmbHComplete.Text;
            long iCount = 0;
            Xt_BaseBillFun.GraphLine(grdMain, iMainIDCol, iSubIDCol, sComplete, ref iCount);
            lbldj.Text = "查询出 " + iCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Approves the bill under the current row. It needs the check right, an open pay period
        /// and empty HChecker, HCloseMan and HDeleteMan, each trimmed; any failed test shows a
        /// message and stops before CheckBill. No reload follows success, so the row shows its old
        /// state until refreshed.
        /// </summary>
        private void Sub_CheckBill()
        {
       
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                //已经结账/已经关账
                string s = "";
                int m = 0, y = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref y, ref m, ref s) == false)
                {
                    MessageBox.Show(s, "提示");
                    return;
                }
                //已经审核
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                //已经关闭
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                //已经删除
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return ;
            }
            if (oBill.CheckBill(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
      
        }

       

        
        
        /// <summary>
        /// Mirrors Sub_CheckBill with the same right and period test, except HChecker must be
        /// filled; a closed or voided bill still blocks AbandonCheck. No reload follows.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                //已经结账/已经关账
                string s = "";
                int m = 0, y = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref y, ref m, ref s) == false)
                {
                    MessageBox.Show(s, "提示");
                    return;
                }
                //没有审核
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                //已经关闭
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                //已经删除
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return ;
            }
    
            if (oBill.AbandonCheck(ID, ref ClsPub.sExeReturnInfo))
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
        /// Runs Xt_BaseBillFun.GraphicsGrid on every Paint event of the grid, so work there repeats
        /// with each repaint.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        /// <summary>
        /// Rebuilds grdSum only when grdMain has both rows and columns; otherwise the sum rows are
        /// cleared. Width changes and mouse-ups call it again so the sum row
        /// follows the current columns.
        /// </summary>
        private void Total()
        {
       
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
            else
            {
                grdSum.Rows.Clear();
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
        /// Exports the rows in grdMain, titled with the form caption.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Opens the template dialog for this module without acting on its result.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp dlg = new Gy_OpenTmp();
            dlg.sBillName = ModName;
            dlg.sBillModel = ModCaption;
            dlg.ShowDialog();
        }

        /// <summary>
        /// Prints only when the template dialog's OKTag is OK: Sub_SetReport receives the chosen
        /// template first, then Report is printed.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp dlg = new Gy_OpenTmp();
            dlg.sBillName = ModName;
            dlg.sBillModel = ModCaption;
            dlg.ShowDialog();
            if (dlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(dlg.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Same flow as printing, ending in a preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp dlg = new Gy_OpenTmp();
            dlg.sBillName = ModName;
            dlg.sBillModel = ModCaption;
            dlg.ShowDialog();
            if (dlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(dlg.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Copies grdMain's rows into Report, passing the hidden grdPrint along.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);        
        }
 
        /// <summary>
        /// Closes the bill under the current row through a ClsPay_EarlyLateErrBill object once the
        /// close right passes. No bill is loaded and no status or period is tested here, and the
        /// grid is not reloaded. This and the next three actions are reached only from the qt
        /// drop-down, which the designer hides.
        /// </summary>
        private void Sub_CloseBill()
        {
                     
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.CloseBill(ID, ref ClsPub.sExeReturnInfo ))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
         
        }
        /// <summary>
        /// Reopens a closed bill; same right and flow as Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
                     
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.CancelClose(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Voids the bill under the current row after the drop right passes; same flow as
        /// Sub_CloseBill.
        /// </summary>
        private void Sub_Cancelltion()
        {
                     
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.Cancelltion (ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Undoes a void, under the same right as voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
                     
            if (!ClsPub.Security_Log(ModRightNameDrop , 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;
            ClsPay_EarlyLateErrBill oBill = new ClsPay_EarlyLateErrBill();
            if (oBill.AbandonCancelltion(ID, ref ClsPub.sExeReturnInfo ))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// Empty handler; the designer hides its button.
        /// </summary>
        private void shc_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty handler; the designer hides its button.
        /// </summary>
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

        /// <summary>
        /// 快速查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        /// <summary>
        /// Builds a WHERE fragment from the filled filter fields, each part starting with " and".
        /// Dates compare as yyyyMMdd text, independent of the machine's culture.
        /// Text fields become substring LIKE matches with single quotes doubled, e.g. bill number
        /// A'1 gives " and 单据号 like '%A''1%'". The emptiness test trims, but the untrimmed text
        /// goes into the pattern.
        /// </summary>
        private void Sub_FastQuery()
        {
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
 
            // With no field set, nothing is queried and the grid keeps its rows.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                // Set only for this one Display call and cleared afterwards, so refreshes after a
                // delete or through timer1 go back to the dialog SQL.
                sDlgWhere = sWhere;
                Display();
                sDlgWhere = "";
            }
        }
   
    }
}
