/*
 * Shows employee change records in a grid and runs record actions against the record under the
 * current row. Display builds the SQL from either the condition dialog's query or the quick-filter
 * fragment in sDlgWhere, binds the rows, then redraws grouping lines, counts and the totals grid.
 * Two timers set the order of start-up: timer2 fires once after the form opens to ask for a
 * condition and then enables timer1, which re-initializes the grid and calls Display. Refresh and
 * the prompt after editing reuse timer1 the same way. Each record action reads the hmainid cell of
 * the current row, checks a right through ClsPub.Security_Log, calls ClsHR_EmpChangeBill, and
 * shows ClsPub.sExeReturnInfo when the call fails.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL;
using SQLHelper;
using DBUtility;
using Pub_Class;
using BLL;

namespace PayM
{
    public partial class HR_EmpChangeBillList : Form
    {
        private DAL.ClsHR_EmpChangeBill oBill = new DAL.ClsHR_EmpChangeBill();
        #region 定义变量
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this dialog on
        /// every load, so it must exist before Display runs. Load creates a blank one, and cx_Click
        /// and timer2_Tick replace it with a freshly configured one.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// The quick filter queries this view. It is also handed to the condition dialog and passed
        /// as the second argument of RunProcReturn.
        /// </summary>
        private const string ViewName = "h_v_HR_EmpChangeBillList";
        private const string ModCaption = "职员异动单"; //窗体标题
        /// <summary>
        /// Passed as sBillName to the template picker for settings, print and preview.
        /// </summary>
        public const string ModName = "2310";//模块ID
        public HR_EmpChangeBill oFrm;
        /// <summary>
        /// Of these right names, the Check right guards approve and unapprove. Close guards close
        /// and reopen, Delete guards delete, and Drop guards void and restore.
        /// </summary>
        public const string ModRightName = "HR_EmpChangeBill";//模块权限
        public const string ModRightNameEdit = "HR_EmpChangeBill_Edit";
        public const string ModRightNameCheck = "HR_EmpChangeBill_Check";
        public const string ModRightNameClose = "HR_EmpChangeBill_Close";
        public const string ModRightNameDelete = "HR_EmpChangeBill_Delete";
        public const string ModRightNameDrop = "HR_EmpChangeBill_Drop";
        public const string ModRightNameMoney = "HR_EmpChangeBill_Money";
        public const string ModRightNameQty = "HR_EmpChangeBill_Qty";

        /// <summary>
        /// Print and preview call Print or PrintPreview on this object right after passing the
        /// chosen template to Sub_SetReport.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// WHERE fragment in which every clause begins with " and ". Sub_FastQuery sets it only for
        /// the length of one Display call. It is public, so a caller can preset it, and timer2 then
        /// skips the condition dialog.
        /// </summary>
        public string sDlgWhere = "";
          
        /// <summary>
        /// Load wires grdMain and grdSum into this helper. Each Display rebuilds its total columns
        /// from the new result set.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        #endregion

        #region 初始化
        public HR_EmpChangeBillList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Layout is keyed by this.Name, the same key that SaveGrid, DefaultGridView and
        /// DisplayGrid use.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet oRs;
            string sSql = "";
            string sSqlWhere = "";
            // Both branches below append this shared clause after their base text.
            Xt_BaseBillFun.Sub_SQLWhere(ref sSqlWhere);
            // With no quick filter, the dialog's own SQL is used. An empty SqlStr returns early
            // and leaves the grid as it was.
            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Sorting by record number, then hsubid, keeps rows with the same record number
                // together and in hsubid order.
                sSql = frmCondition.SqlStr + sSqlWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "1=1" lets every appended fragment start with " and ". For example, a record
                // number filter of A1 yields "Where 1=1 <shared clause> and 单据号 like '%A1%' order
                // by ...".
                sSql = "Select * from h_v_HR_EmpChangeBillList Where 1=1 " + sSqlWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }

            // A null DataSet ends the load with the error text, and the grid keeps its previous
            // rows.
            oRs = oCN.RunProcReturn(sSql, ViewName, ref ClsPub.sExeReturnInfo);
            if(  oRs==null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Frozen columns are cleared before rebinding, so DisplayGrid below can freeze the new
            // column set.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = oRs.Tables[0].DefaultView;
            string TCols = "";
            // The comma-separated list of totalled columns is split into names for oSumGrid. An
            // empty list splits into one empty entry.
            TCols = Gy_BaseFun.GetTotalCols(oRs);
            string[] sCols = TCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sCols);
         
            //这两句必须放到模块内部，每个表单的冻结列个数都是不一样
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string Done = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, Done, iFrozenCol);
            // GraphLine and Total run last because they read the rows and total columns set up
            // above.
            GraphLine();
            Total();
        }
        #endregion

        #region 标准事件

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes each enable a one-shot reload. Enabling timer1
            // elsewhere defers the reload until the current handler and any modal dialog have
            // returned.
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
            // Refresh reuses frmCondition.SqlStr, because sDlgWhere is empty again after a quick
            // query.
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        private void Sub_ShowBill()
        {
            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            // The hmainid column is located by name. ClsPub.isLong converts its value, and a
            // result of 0 ends the action without a message.
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            // ShowBill loads the record into oBill. The editor gets it as BillOld in edit mode and
            // is shown modally, so BillChange is read only after the editor closes.
            if (oBill.ShowBill(iBillID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new HR_EmpChangeBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.EditBill;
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
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }

        private int Fun_GetCol(string sCol)
        {
            int iCol;
            iCol = Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
            return iCol;

        }

        /// <summary>
        /// The blank dialog gives Display and GraphLine an object to read before timer2 replaces
        /// it. The grids are linked to oSumGrid before any Total call.
        /// </summary>
        private void HR_EmpChangeBillList_Load(object sender, EventArgs e)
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
        #endregion

        private void cx_Click(object sender, EventArgs e)
        {
            // A new dialog is built each time. SetCondition clears its Tag, so only a dialog that
            // sets Tag to "OK" triggers a load.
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
        /// Resetting Tag to empty makes a cancelled dialog read as not confirmed. ViewName and the
        /// form name tell the dialog which view and settings to build its query for.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // The new-record editor opens modally with no record passed in. The list is not
            // reloaded afterwards, so a new record shows up on the next refresh.
            oFrm = new HR_EmpChangeBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        private void Sub_DeleteBill()
        {
            // A false result from the delete-right check ends the action.
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            if (oBill.ShowBill(iBillID, ref ClsPub.sExeReturnInfo))
            {
                string sErr = "";
                int iYear = 0; int iMonth = 0;
                // The record's date must fall in a pay period that Fun_AllowYearPeriod_Pay
                // accepts, and sErr carries the reason shown. iYear and iMonth are passed by ref
                // and not read afterwards.
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iMonth, ref sErr) == false)
                {
                    MessageBox.Show(sErr, "提示");
                    return;
                }
                // A status above 1 is refused. An approved record, one with a non-empty HChecker,
                // is refused even at status 0 or 1.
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
                    if (oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    else
                    {
                        // Display is called directly after a successful delete and reuses the
                        // current dialog query.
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
            // This runs once after load. With no preset sDlgWhere, only an OK from the dialog
            // schedules the first load; otherwise the preset fragment loads at once through
            // timer1.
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

            //刷新自己
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        private void GraphLine()
        {
            int MainId = Fun_GetCol("hmainid");
            int SubId = Fun_GetCol("hsubid");
            string Done = frmCondition.cmbHComplete.Text;
            long dBillCount = 0;
            // Xt_BaseBillFun.GraphLine takes the hmainid and hsubid column indexes and the
            // completion choice, and returns through dBillCount the record count shown in lbldj.
            // lbljl shows the raw number of grid rows.
            Xt_BaseBillFun.GraphLine(grdMain, MainId, SubId, Done, ref dBillCount);
            lbldj.Text = "查询出 " + dBillCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            // Approval reloads the record before checking. The pay period must be open, and the
            // record must have no approver, no closer and no voider.
            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            if (oBill.ShowBill(iBillID, ref ClsPub.sExeReturnInfo))
            {
                string sErr = "";
                int iYear = 0; int iMonth = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iMonth, ref sErr) == false)
                {
                    MessageBox.Show(sErr, "提示");
                    return;
                }
                // Trim makes a value of only spaces count as empty.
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
            // CheckBill runs only after every check above has passed. The grid is not reloaded
            // afterwards.
            if (oBill.CheckBill(iBillID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //反审核
        private void Sub_AbandonCheck()
        {
            // Unapproving uses the approve right and the same period rule. It needs an existing
            // approver and refuses closed or voided records.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            if (oBill.ShowBill(iBillID, ref ClsPub.sExeReturnInfo))
            {
                string sErr = "";
                int iYear = 0; int iMonth = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref iYear, ref iMonth, ref sErr) == false)
                {
                    MessageBox.Show(sErr, "提示");
                    return;
                }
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
            if (oBill.AbandonCheck(iBillID, ref ClsPub.sExeReturnInfo) == true)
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
        /// This runs on every repaint of grdMain, so GraphicsGrid repeats on each scroll or redraw.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        private void Total()
        {
            // Nothing is totalled while the grid has no rows or no columns. Column resizing and
            // mouse-up call this again to keep grdSum in step with grdMain.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        #region 打印
        private void dc_Click(object sender, EventArgs e)
        {
            // The form caption goes to DataToExcel together with grdMain as shown.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // This only opens the template picker for settings. Nothing is printed here.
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
            // Printing happens only when the picker returns OK. yl_Click follows the same steps
            // but previews instead.
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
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
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        //数据表构造报表
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }
        #endregion

        private void Sub_CloseBill()
        {
            // Close, reopen, void and restore do not load the record first. After the right check
            // and a non-zero id they call ClsHR_EmpChangeBill directly and show its failure text,
            // so this form applies no period or status rule to them.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            if (oBill.CloseBill(iBillID, ref ClsPub.sExeReturnInfo) == true)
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
            // Reopen shares the close right with Sub_CloseBill.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            if (oBill.CancelClose(iBillID, ref ClsPub.sExeReturnInfo) == true)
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
            // Void and restore both require the Drop right.
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            if (oBill.Cancelltion(iBillID, ref ClsPub.sExeReturnInfo) == true)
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
            {
                return;
            }
            long iBillID = 0;
            if (grdMain.CurrentRow == null) return;
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0) return;
            ClsHR_EmpChangeBill oBill = new ClsHR_EmpChangeBill();
            if (oBill.AbandonCancelltion(iBillID, ref ClsPub.sExeReturnInfo) == true)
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
        /// These menu items map one-to-one onto the Sub_ actions. Their parent qt is hidden in the
        /// designer, as is the qsh button.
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
        private void Sub_FastQuery()
        {
            // This local variable shadows the field of the same name. The field is set only around
            // the Display call below.
            string sDlgWhere = "";
            if (dtpHBDate.Checked)
            {
                // Dates are inlined with ToShortDateString, so the text follows the current
                // culture's short date format. Each bound applies only when its picker's checkbox
                // is ticked.
                sDlgWhere = sDlgWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sDlgWhere = sDlgWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }

            if (txtHBillNo.Text.Trim() != "")
            {
                // Quotes are doubled, so a record number containing ' stays inside the literal.
                // The Trim test decides whether to filter, but the untrimmed text is used in the
                // pattern, so leading spaces become part of the substring match.
                sDlgWhere = sDlgWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                sDlgWhere = sDlgWhere + " and 职员 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            // With all four inputs empty there is nothing to filter by, so nothing loads.
            if (sDlgWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // Setting the field, calling Display and clearing it again makes the quick filter a
            // one-off. A later refresh falls back to the dialog's query.
            this.sDlgWhere = sDlgWhere;
            Display();
            this.sDlgWhere = "";
        }
    }
}
