/*
 * Lists bills of one kind from a database view in a read-only grid and runs per-bill actions on
 * the selected row. Rows come from Display, which takes its WHERE text either from the
 * query-condition dialog or from the quick-query box (passed in through sDlgWhere), and then
 * refreshes the row-count labels and the sum grid below. Display is usually reached through
 * timer1, which timer2 enables once the startup dialog returns OK. View, delete, check, uncheck
 * and change each read hmainid from the current row, load that bill through a fresh DAL object and
 * test its state before acting. Printing and preview load a chosen template and fill it from the
 * grid.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace PayM
{
    public partial class Pay_ErrWorkTimesSendBillList : Form
    {
        #region 模块变量
        /// <summary>
        /// Query-condition dialog whose SqlStr, txtFrozenCol and cmbHComplete are read by Display
        /// and GraphLine, so it must be non-null before either runs; Load creates one, and cx_Click
        /// and timer2_Tick replace it.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Used as the dataset table name and handed to the condition dialog; the quick-query
        /// branch of Display writes the same view name directly into its SQL text.
        /// </summary>
        private const string ViewName = "h_v_Pay_ErrWorkTimesSendBillList";
        private const string ModCaption = "异常工时派工单";
        /// <summary>
        /// Passed as the bill name to the template dialog in set_Click, dy_Click and yl_Click.
        /// </summary>
        public const string ModName = "2232";
        public const string ModRightName = "Pay_ErrWorkTimesSendBill";
        /// <summary>
        /// Of the right names, this file checks Edit in bg_Click, Check in Sub_CheckBill and
        /// Sub_AbandonCheck, and Delete in Sub_DeleteBill.
        /// </summary>
        public const string ModRightNameEdit = "Pay_ErrWorkTimesSendBill_Edit";
        public const string ModRightNameCheck = "Pay_ErrWorkTimesSendBill_Check";
        public const string ModRightNameClose = "Pay_ErrWorkTimesSendBill_Close";
        public const string ModRightNameDelete = "Pay_ErrWorkTimesSendBill_Delete";
        public const string ModRightNameDrop = "Pay_ErrWorkTimesSendBill_Drop";
        public const string ModRightNameMoney = "Pay_ErrWorkTimesSendBill_Money";
        public const string ModRightNameQty = "Pay_ErrWorkTimesSendBill_Qty";
        /// <summary>
        /// Holds the bill form most recently opened from this list, either for viewing or for a new
        /// bill.
        /// </summary>
        public Pay_ErrWorkTimesSendBill oFrm;
        private DAL.ClsPay_ErrWorkTimesSendBill oBill = new DAL.ClsPay_ErrWorkTimesSendBill();
        /// <summary>
        /// When non-empty, Display filters the view with this text instead of the dialog's SqlStr.
        /// It must start with " and " because it is appended after "Where 1=1".
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Sum-grid helper; Load binds it to grdMain and grdSum, and Total recomputes it.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        #endregion

        #region 初始化模块

        /// <summary>
        /// The constructor only builds controls. Loading is deferred to the Load handler and the
        /// two timers.
        /// </summary>
        public Pay_ErrWorkTimesSendBillList()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 初始化Grid列表
        /// </summary>
        private void initGrid()
        {
            // Sets up grdMain's columns through the shared helper, keyed by the form's Name, the
            // same key used when saving and restoring column widths.
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        /// <summary>
        /// 显示列表数据
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCNicsql = new SQLHelper.ClsCN();
            DataSet oDataSet;
            string sSQL = "";
            string sqlW = "";

            //得到过滤条件
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sqlW);

            //得到查询窗口中的sql语句
            if (sDlgWhere == "")
            {
                // If the dialog produced no SQL, Display returns without touching the grid, so the
                // rows already shown stay as they were.
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;
                // Sorting by bill number descending, then hsubid, keeps the detail rows of one
                // bill next to each other. GraphLine relies on this when it counts bills.
                sSQL = frmCondition.SqlStr + sqlW + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "1=1" lets every fragment in sqlW and sDlgWhere start with " and ". For example,
                // a quick query on a start date yields "... Where 1=1 and 日期>='...' order by ...".
                sSQL = "Select * from h_v_Pay_ErrWorkTimesSendBillList Where 1=1 " + sqlW + sDlgWhere + " order by 单据号 desc,hsubid ";
            }

            //执行sql查询
            oDataSet = oCNicsql.RunProcReturn(sSQL, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);

            // A null dataset means the query failed. The shared return-info text is appended to
            // the message so the cause is shown.
            if (oDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            //取消冻结列
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
            //构建Grid数据源
            grdMain.DataSource = oDataSet.Tables[0].DefaultView;
            //构建需要动态计算的合计栏目

            string sTotalCols = "";
            // GetTotalCols returns the columns to sum as one comma-separated string, which is
            // split into names for the sum grid.
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(oDataSet);
            string[] sTotalColsA = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalColsA);
            //显示Grid样式
            
            int iFrozenCol = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            // The frozen-column count and the completion filter text come from the condition
            // dialog's controls even when the rows came from the quick query.
            string sqlHComplete = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name,sqlHComplete,iFrozenCol);

            // Row labels and totals are refreshed only after DisplayGrid has applied the column
            // layout, because both read columns by name.
            GraphLine(); //显示单据数
            Total();
        }
        #endregion // 初始化模块
        #region 窗口事件处理及函数

        /// <summary>
        /// 时钟，用于延时执行数据显示
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first so that each enable causes exactly one Display.
            timer1.Enabled = false;
            Display();
        }
        /// <summary>
        /// 退出功能
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// 刷新功能
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            // Refresh re-runs Display with the current dialog conditions, since sDlgWhere is empty
            // again after any quick query.
            timer1.Enabled = true;
        }
        /// <summary>
        /// 单据功能响应菜单
        /// </summary>
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        #region 查看单据
        /// <summary>
        /// 查看当前单据
        /// </summary>
        private void Sub_ShowBill()
        {
            long iHMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            // Reads the header id from the hmainid column of the selected row. A value that yields
            // 0 is treated as no bill, and the method returns.
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0)
                return;
            DAL.ClsPay_ErrWorkTimesSendBill oModBill= new DAL.ClsPay_ErrWorkTimesSendBill();

            // ShowBill loads the bill into oModBill and returns false when it cannot, with the
            // reason written to the shared return-info string.
            if (oModBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                oFrm = new Pay_ErrWorkTimesSendBill();
                // The form opens in view mode and gets the loaded bill object. If the user changed
                // it, a confirmed refresh goes through timer1 rather than calling Display
                // directly.
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillView;
                oFrm.BillOld = oModBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange == true)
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
            oModBill = null;
        }

        #endregion
        //根据字段名获取列名
        private int Fun_GetCol(string sCol)
        {
            // Maps a field name to its column index in grdMain through the shared helper.
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Pay_ErrWorkTimesSendBillList_Load(object sender, EventArgs e)
        {
            // A condition dialog is created here so that Display and GraphLine can read its
            // controls even before any query dialog has been shown.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            // Binds the sum helper to the main grid and the total grid before any Total call.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            //初始化列表
            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // A new dialog per query, with Tag reset by SetCondition, so only an OK confirmed in
            // this dialog triggers Display.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Clearing Tag ensures that closing the dialog without confirming does not match "OK".
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // Opens a blank bill form. The list is not refreshed afterwards.
            oFrm = new Pay_ErrWorkTimesSendBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        private void Sub_DeleteBill()
        {
            // A user without the delete right is stopped here, before any row is read.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.enmSecurity_Log.OP_Select, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0)
                return;
            DAL.ClsPay_ErrWorkTimesSendBill oModBill = new DAL.ClsPay_ErrWorkTimesSendBill();

            if (oModBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                string sErr = "";
                int iYear = 0, iPeriod = 0;
                //核查年度及期次
                if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModBill.omodel.HDate, ref iYear, ref iPeriod, ref sErr) == false)
                {
                    MessageBox.Show(sErr, "提示");
                    return;
                }
                // A status of 0 or 1 lets the delete continue; 2 or higher blocks it.
                if (oModBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                // A non-empty checker name means the bill is checked, which blocks the delete.
                // This compares without trimming, unlike the check and uncheck paths.
                if (oModBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }

                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Deletes by the HInterID of the loaded model. On success the list is reloaded
                    // straight away, not through timer1.
                    if (oModBill.DeleteBill(oModBill.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                    {
                        MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return;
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
        /// Starts enabled from the designer, so it fires once after the form appears. It shows the
        /// condition dialog unless sDlgWhere was already set, in which case it goes straight to a
        /// timer1 load.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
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

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain's current column layout under the form's Name; mrlk_Click restores the
            // default layout under the same key.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void GraphLine()
        {
            int iColMain = Fun_GetCol("hmainid");
            int iColSub = Fun_GetCol("hsubid");
            string sHComplete = frmCondition.cmbHComplete.Text;
            long iRecordCount=0;//返回记录总行数
            // The helper reports the number of distinct bills through iRecordCount. The second
            // label counts grid rows, which include every detail row.
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iColMain, iColSub, sHComplete, ref iRecordCount);
            this.lbldj.Text = "查询出 " + iRecordCount.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";

        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        private void Sub_CheckBill()
        {
            // Checking and unchecking both require the Check right.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.enmSecurity_Log.OP_Select, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0)
                return;
            DAL.ClsPay_ErrWorkTimesSendBill oModBill = new DAL.ClsPay_ErrWorkTimesSendBill();

            if (oModBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                string sErr = "";
                int iYear = 0, iPeriod = 0;
                //核查年度及期次
                if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModBill.omodel.HDate, ref iYear, ref iPeriod, ref sErr) == false)
                {
                    MessageBox.Show(sErr, "提示");
                    return;
                }
                // A bill can be checked only if it has no checker, is not closed and is not
                // voided; each case shows its own message.
                if (oModBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oModBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;

                }
                if (oModBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;

                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The check runs by header id after validation. The grid is not refreshed, so the
            // shown status may be stale until the next Display.
            if (oModBill.CheckBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.enmSecurity_Log.OP_Select, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0)
                return;
            DAL.ClsPay_ErrWorkTimesSendBill oModBill = new DAL.ClsPay_ErrWorkTimesSendBill();

            if (oModBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                string sErr = "";
                int iYear = 0, iPeriod = 0;
                //核查年度及期次
                if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModBill.omodel.HDate, ref iYear, ref iPeriod, ref sErr) == false)
                {
                    MessageBox.Show(sErr, "提示");
                    return;
                }
                // The reverse of Sub_CheckBill: a checker name must already be present. Closed or
                // voided bills are refused in the same way.
                if (oModBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oModBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;

                }
                if (oModBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;

                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oModBill.AbandonCheck(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void GraphicsGrid()
        {
            // Runs on every repaint of grdMain, so the helper's drawing is redone each time the
            // grid paints.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }



        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        private void Total()
        {
            // Guards against an empty grid or one with no columns before the sum grid is rebuilt.
            // SetGridsum lays out the sum grid before Total fills it.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Recomputes totals when column widths change so the sum grid stays aligned with
            // grdMain.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }


        #endregion

        private void dc_Click(object sender, EventArgs e)
        {

            // Exports grdMain using the window title as the sheet or file title.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrmOpenTmp = new BLL.Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
        }
        #region 打印
        /// <summary>
        /// The report object is replaced on each print or preview by Sub_SetReport.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrmOpenTmp = new BLL.Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            // Printing continues only when the template dialog returns OK; sOpenTmp then holds the
            // template path.
            if (oFrmOpenTmp.OKTag != Pub_Class.ClsPub.Enum_OKTag.OK)
                return;
            Sub_SetReport(oFrmOpenTmp.sOpenTmp);
            Report.Print(true);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrmOpenTmp = new BLL.Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            if (oFrmOpenTmp.OKTag != Pub_Class.ClsPub.Enum_OKTag.OK)
                return;
            Sub_SetReport(oFrmOpenTmp.sOpenTmp);
            Report.PrintPreview(true);
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object per call means the FetchRecord handler is attached only once to
            // each object.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        private void ReportFetchRecordByDataTable()
        {
            // Fills the report from grdMain, with grdPrint passed as the helper's working grid.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }
        #endregion

        private void shc_Click(object sender, EventArgs e)
        {
        }

        private void xc_Click(object sender, EventArgs e)
        {
        }

        private void bg_Click(object sender, EventArgs e)
        {
            // Changing a bill requires the Edit right, then the same load and period checks as
            // delete.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.enmSecurity_Log.OP_Select, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (this.grdMain.CurrentRow == null)
                return;
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0)
                return;
            DAL.ClsPay_ErrWorkTimesSendBill oModBill = new DAL.ClsPay_ErrWorkTimesSendBill();

            if (oModBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                string sErr = "";
                int iYear = 0, iPeriod = 0;
                //核查年度及期次
                if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oModBill.omodel.HDate, ref iYear, ref iPeriod, ref sErr) == false)
                {
                    MessageBox.Show(sErr, "提示");
                    return;
                }
                FrmChangeDate oFrmChangeDate = new FrmChangeDate();
                // The change dialog gets the header id read from the grid, and the list is not
                // refreshed afterwards.
                oFrmChangeDate.iHInterID = iHMainID;
                oFrmChangeDate.ShowDialog();
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oModBill = null;
        }
        #region 快速查询
        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }

        private void Sub_FastQuery()
        {
            //得到过滤条件
            string sqlW = "";

            //开始日期
            if (dtpHBDate.Checked)
            {
                // Dates are written in the short date format of the current culture, so the
                // database must accept that text as a date.
                sqlW = sqlW + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            //截至日期
            if (dtpHEDate.Checked)
            {
                sqlW = sqlW + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }

            if (this.txtHBillNo.Text.Trim() != "")
            {
                // Single quotes are doubled to keep the literal intact; for example, O'B becomes
                // like '%O''B%'. The emptiness test trims the text, but the filter uses it
                // untrimmed.
                sqlW = sqlW + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (this.txtHDeptID.Text.Trim() != "")
            {
                sqlW = sqlW + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (this.txtHGroupID.Text.Trim() != "")
            {
                sqlW = sqlW + " and 班组 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";
            }
            if (this.txtHEmpID.Text.Trim() != "")
            {
                sqlW = sqlW + " and 职员 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }

            // With no box filled and neither date checked, nothing is queried.
            if (sqlW.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                // sDlgWhere is set only for this one Display and then cleared, so a later refresh
                // goes back to the dialog's conditions.
                this.sDlgWhere = sqlW;
                this.Display();
                this.sDlgWhere = "";
            }
        }
        #endregion
    }



}
