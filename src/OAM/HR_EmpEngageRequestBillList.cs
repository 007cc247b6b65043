/*
 * Lists job application request bills from a database view in a grid, with a totals grid below it,
 * and lets the user open, add, delete, approve, withdraw approval and turn an approved bill into
 * an employee record. At startup timer2 fires once and shows the filter dialog, unless sDlgWhere
 * is already set. Confirming the dialog enables timer1, whose tick runs Display to query the view,
 * bind the grid, draw bill group lines and recompute totals. Each action reads hmainid from the
 * current row and reloads the bill through the data-access class. It then checks the approver,
 * closer and voider fields, calls the matching operation and shows the message left in
 * ClsPub.sExeReturnInfo. The shared frmCondition supplies the SQL, frozen-column count and
 * completion setting that Display and GraphLine read, so it must exist before either runs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Pub_Class;
using DBUtility;
using BLL;


namespace OAM
{
    /// <summary>
    /// Description:求职申请单列表
    /// </summary>
    public partial class HR_EmpEngageRequestBillList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaced by a new dialog each time the query button or the startup timer shows the
        /// filter; Display and GraphLine always read the latest instance.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;//单据过滤窗口
        /// <summary>
        /// Handed to the filter dialog so it builds its SQL against this view, and used as the
        /// result table name; the literal view name in Display's fallback query must stay equal to
        /// it.
        /// </summary>
        private const string ViewName = "h_v_HR_EmpEngageRequestBillList";//基本数据视图名,一定与Xt_BillSource中相一致分

        private const string ModCaption = "求职申请单";//模块显示名ModCaption
        /// <summary>
        /// Passed as sBillName to the template dialog by the settings, print and preview handlers.
        /// </summary>
        public const string ModName = "2301";//模块名称

        /// <summary>
        /// Of these rights, Sub_DeleteBill checks the delete right, Sub_CheckBill and
        /// Sub_AbandonCheck both check the approval right, and the entry handler checks the edit
        /// right, each through ClsPub.Security_Log for the current user.
        /// </summary>
        public const string ModRightName = "HR_EmpEngageRequestBill";//权限名称
        public const string ModRightNameEdit = "HR_EmpEngageRequestBill_Edit";//权限名称:修改
        public const string ModRightNameCheck = "HR_EmpEngageRequestBill_Check";//权限名称:审核
        public const string ModRightNameClose = "HR_EmpEngageRequestBill_Close";//权限名称:订单关闭
        public const string ModRightNameDelete = "HR_EmpEngageRequestBill_Delete";//权限名称:删除
        public const string ModRightNameDrop = "HR_EmpEngageRequestBill_Drop";//权限名称:删除单据明细行
        public const string ModRightNameMoney = "HR_EmpEngageRequestBill_Money";//权限名称:价格列
        public const string ModRightNameQty = "HR_EmpEngageRequestBill_Qty";//权限名称:订单数量明细行
        /// <summary>
        /// Kept as a field so Sub_ShowBill can read BillChange after the modal bill form closes.
        /// </summary>
        public HR_EmpEngageRequestBill oFrm;
        DAL.ClsHR_EmpEngageRequestBill oBill = new DAL.ClsHR_EmpEngageRequestBill();//表结构
        /// <summary>
        /// When non-empty, Display ignores the dialog SQL and appends this text after the scope
        /// filter, so it must begin with a connective such as " and "; timer2 then skips the filter
        /// dialog entirely.
        /// </summary>
        public string sDlgWhere = "";//条件窗口生成的SQL
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Linked to grdMain and grdSum in the Load handler; Display tells it which columns to
        /// total.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();//单据合计类
        /// <summary>
        /// Used only by the entry handler to look for an existing employee with the bill's number.
        /// </summary>
        public SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public HR_EmpEngageRequestBillList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Restores the grid layout saved under this form's Name.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        /// <summary>
        /// Builds the query, binds the result, then reapplies layout, group lines, counts and
        /// totals; it returns silently, leaving the grid as it was, when neither sDlgWhere nor the
        /// dialog supplies SQL.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            System.Data.DataSet ds;
            string strSQLString = "";
            string sWhere = "";
            //判断当前职员是否具所部门管理员或单据管理员权限
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            if (sDlgWhere == "")
            {
                // An empty dialog SQL, for example after the dialog was cancelled, leaves the grid
                // unchanged.
                if (this.frmCondition.SqlStr.Trim().Length == 0)
                    return;
                // Sorting by bill number descending, then hsubid, keeps each bill's rows together
                // with the newest bill number first.
                strSQLString = this.frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "1=1" lets sWhere and sDlgWhere both be appended as " and ..." clauses without
                // treating the first condition specially.
                strSQLString = "Select * from h_v_HR_EmpEngageRequestBillList Where 1=1 " + sWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null result means the query failed; the reason is left in sExeReturnInfo and is
            // appended to the message.
            ds = oCN.RunProcReturn(strSQLString, HR_EmpEngageRequestBillList.ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            else
            {
                // Frozen columns are cleared before rebinding so DisplayGrid, further down,
                // freezes columns afresh from the dialog's txtFrozenCol value.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);//先取消冻结列
                this.grdMain.DataSource = ds.Tables[0].DefaultView;
                string TotalCols = "";
                TotalCols = Gy_BaseFun.GetTotalCols(ds);
                // Splits the comma list of total columns; for example "a,b" gives two names, while
                // an empty string gives one empty name.
                string[] sarrTotalCols = TotalCols.Split(Convert.ToChar(","));
                this.oSumGrid.BuildTotalCols(sarrTotalCols);//指函需要产生合计列
                int iFrozenCol = ClsPub.isInt(this.frmCondition.txtFrozenCol.Text);
                string sListComplete = this.frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sListComplete, iFrozenCol);
                // GraphLine and Total run after DisplayGrid because both work on the laid-out grid
                // columns.
                GraphLine();
                Total();


            }
        }

        /// <summary>
        /// timer1 acts as a one-shot: it is disabled before Display so it does not run again on the
        /// next tick. Startup, refresh and post-edit paths enable it to defer Display until their
        /// own event has finished.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            Display();

        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// Reruns Display with the current dialog SQL or sDlgWhere; it does not reopen the filter.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;

        }

        private void dj_Click(object sender, EventArgs e)
        {
            this.Sub_ShowBill();

        }

        /// <summary>
        /// Opens the selected bill read-only in the bill form and offers a refresh if the form
        /// reports a change.
        /// </summary>
        private void Sub_ShowBill()
        {
            long lMainID = 0;

            if (this.grdMain.CurrentRow == null)
                return;
            // The id column is found by name, so column order in the view does not matter; a value
            // that converts to 0 means no bill, and the method returns.
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            DAL.ClsHR_EmpEngageRequestBill oBill = new DAL.ClsHR_EmpEngageRequestBill();
            // ShowBill loads the bill by id into oBill.omodel; false means it was not found.
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                this.oFrm = new HR_EmpEngageRequestBill();
                // The loaded bill is passed as BillOld and the form opens in Show status; after it
                // closes, BillChange decides whether a refresh is offered.
                this.oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Show;
                this.oFrm.BillOld = oBill;
                this.oFrm.ShowDialog();
                if (this.oFrm.BillChange)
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
            oBill = null;

        }
        /// <summary>
        /// 按字段名得到列的序号
        /// </summary>
        /// <param name="sCol">字段名</param>
        /// <returns></returns>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);

        }
        /// <summary>
        /// Creates a dialog up front so Display and GraphLine have one to read, and wires the sum
        /// helper to both grids before any Total call.
        /// </summary>
        private void HR_EmpEngageRequestBillList_Load(object sender, EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = HR_EmpEngageRequestBillList.ModCaption;
            this.lblCaption.Text = HR_EmpEngageRequestBillList.ModCaption;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;


            initGrid();//初始化Grid


        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Each query builds a fresh dialog; SetCondition clears Tag, so only a dialog that sets
        /// Tag to "OK" leads to Display, which here runs directly rather than through timer1.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// 设置单据过滤的窗口
        /// </summary>
        /// <param name="frmCondition"></param>
        /// <param name="ViewName"></param>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {

            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;

        }
        /// <summary>
        /// Opens an empty bill form; the list is not refreshed when it closes.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.oFrm = new HR_EmpEngageRequestBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Checks run in this order: delete right, selected row, bill load, open accounting period,
        /// status, approval, and user confirmation; only then is the bill deleted and the list
        /// redisplayed.
        /// </summary>
        private void Sub_DeleteBill()
        {
            long lMainID = 0;

            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            if (this.grdMain.CurrentRow == null)
                return;
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            DAL.ClsHR_EmpEngageRequestBill oBill = new DAL.ClsHR_EmpEngageRequestBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                String sAccountMonth = "";
                int iYear = 0, iperiod = 0;
                // Fun_AllowYearPeriod_Pay tests the bill date's period; on false, sAccountMonth
                // holds the message to show.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref  iYear, ref  iperiod, ref sAccountMonth))
                {
                    MessageBox.Show(sAccountMonth, "提示");
                    return;
                }

                // A status above 1 (for example 2) blocks deletion before the approver is checked.
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                // A non-empty approver name means the bill is approved and may not be deleted.
                if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }

                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
                if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    // On success Display runs at once, so the deleted rows disappear without a
                    // manual refresh.
                    Display();
                }


            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

        }

        /// <summary>
        /// Runs once at startup because timer2 starts enabled and disables itself; the filter
        /// dialog opens only when sDlgWhere is empty.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            //显示过滤框
            if (this.sDlgWhere == "")
            {
                frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")
                {
                    this.timer1.Enabled = true;
                }
            }
            else
            {
                this.timer1.Enabled = true;
            }


        }

        /// <summary>
        /// Saves the current column widths under this.Name, which initGrid and DisplayGrid read
        /// back.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        /// <summary>
        /// 滚轴宏
        /// </summary>
        private void GraphLine()
        {
            int HMainID = Fun_GetCol("hmainid");
            int HSubID = Fun_GetCol("hsubid");
            string sListComplete = this.frmCondition.cmbHComplete.Text;
            long iBillCount = 0;
            Xt_BaseBillFun.GraphLine(grdMain, HMainID, HSubID, sListComplete, ref iBillCount);
            lbldj.Text = "查询出 " + iBillCount.ToString() + " 张单据";
            // Counts grid rows, separately from the bill count returned by GraphLine.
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
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lMainID = 0;

            if (this.grdMain.CurrentRow == null)
                return;
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            DAL.ClsHR_EmpEngageRequestBill oBill = new DAL.ClsHR_EmpEngageRequestBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                String sAccountMonth = "";
                int iYear = 0, iperiod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref  iYear, ref  iperiod, ref sAccountMonth))
                {
                    MessageBox.Show(sAccountMonth, "提示");
                    return;
                }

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

            // Reached only after ShowBill succeeded and every guard passed; the grid is not
            // redisplayed, so the approver column keeps its old value until a refresh.
            if (oBill.CheckBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }


        }

        /// <summary>
        /// Mirrors Sub_CheckBill with the same right and period check, but requires the bill to be
        /// approved already before calling AbandonCheck.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lMainID = 0;

            if (this.grdMain.CurrentRow == null)
                return;
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            DAL.ClsHR_EmpEngageRequestBill oBill = new DAL.ClsHR_EmpEngageRequestBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                String sAccountMonth = "";
                int iYear = 0, iperiod = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref  iYear, ref  iperiod, ref sAccountMonth))
                {
                    MessageBox.Show(sAccountMonth, "提示");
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

            if (oBill.AbandonCheck(lMainID, ref ClsPub.sExeReturnInfo))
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
        /// Turns an approved, open, non-voided bill into an employee record, refusing when an
        /// employee already has the bill number as HNumber.
        /// </summary>
        private void lr_Click(object sender, EventArgs e)
        {

            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lMainID = 0;

            if (this.grdMain.CurrentRow == null)
                return;
            lMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lMainID == 0)
                return;
            DAL.ClsHR_EmpEngageRequestBill oBill = new DAL.ClsHR_EmpEngageRequestBill();
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("此单据还未审核，不允许录入", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("此单据已关闭，不允许录入", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("此单据已作废，不允许录入", "提示");
                    return;
                }
                // The bill number is quoted with single quotes doubled and null treated as empty,
                // so O'Neil becomes 'O''Neil'; any returned row means the bill was already
                // entered.
                DataSet dsRecord = oCn.RunProcReturn("Select * from gy_employee  Where HNumber='" + (oBill.omodel.HBillNo ?? "").Replace("'", "''") + "'", "gy_employee");
                if (dsRecord.Tables[0].Rows.Count != 0)
                {
                    MessageBox.Show("该单据已成功录入，不可再重复录入!", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // InPutBill runs only when the guards above passed; its result message reports success
            // or the failure reason.
            if (oBill.InPutBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("录入成功!", "提示");
            }
            else
            {
                MessageBox.Show("录入失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }


        }

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }

        /// <summary>
        /// GraphicsGrid runs on every repaint of the grid.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// 计算当前页的合计
        /// </summary>
        private void Total()
        {
            if (this.grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }

        }
        /// <summary>
        /// Totals are recomputed after a column resize and again after a mouse-up in the grid.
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
        /// Exports the grid as shown, using the form caption as the title.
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
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }
        /// <summary>
        /// 打印机打印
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

        /// <summary>
        /// Same flow as printing, but ends in a preview instead.
        /// </summary>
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
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Fills Report from the rows of grdMain, using the hidden grdPrint grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);

        }

        private void shc_Click(object sender, EventArgs e)
        {


        }

        private void xc_Click(object sender, EventArgs e)
        {


        }


    }
}
