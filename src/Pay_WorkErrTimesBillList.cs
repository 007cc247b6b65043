/*
 * Lists exception attendance bill rows from a database view in grdMain, with column totals in
 * grdSum, and runs bill actions on the bill under the current row. On opening, timer2 fires once
 * and shows the query condition dialog. Confirming it enables timer1, whose tick applies the saved
 * grid layout and calls Display. Display builds its SQL either from the dialog's SqlStr or, during
 * a quick query, from sDlgWhere, and then redraws the row lines, counts and totals. View, delete,
 * check, uncheck, close, reopen, void and unvoid each read hmainid from the current row, check the
 * user's right through ClsPub.Security_Log, and call a fresh ClsPay_WorkErrTimesBill with the
 * outcome reported through ClsPub.sExeReturnInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using DBUtility;
using Pub_Class;
using Pub_Control;
using BLL;
using DAL;

namespace PayM {
    public partial class Pay_WorkErrTimesBillList : Form {
        /// <summary>
        /// Only builds the controls; the condition dialog and grid layout are set up in the Load
        /// handler, and data loads later through the timers.
        /// </summary>
        public Pay_WorkErrTimesBillList() {
            InitializeComponent();
        }
        /// <summary>
        /// Replaced by a new instance each time the query dialog opens. Display and GraphLine read
        /// SqlStr, txtFrozenCol and cmbHComplete from whichever instance is current, so Load
        /// creates one before any query can run.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;//查询窗口
        /// <summary>
        /// Passed to the condition dialog and used as the table name for RunProcReturn; Display's
        /// quick-query branch also writes this view name out literally, so the two must match.
        /// </summary>
        private const string ViewName = "h_v_Pay_WorkErrTimesBillList";
        DAL.ClsPay_WorkErrTimesBill oBill = new DAL.ClsPay_WorkErrTimesBill();//单据业务类不用初始化
        /// <summary>
        /// When non-empty, Display ignores the dialog SQL and appends this text after "Where 1=1",
        /// so it must begin with " and ". Sub_FastQuery sets it for a single Display call and then
        /// clears it.
        /// </summary>
        public string sDlgWhere = "";//引用或选择CheckBox中显示用, 拼装好的窗口过滤字符串,由frmCondition中产生.

        #region 定义该模块的密码值
        /// <summary>
        /// Sent as sBillName to the report template dialog by the set, print and preview handlers.
        /// </summary>
        public const string ModName = "2239";  //模块对应的编号
        private const string ModCaption = "异常考勤记录单列表";//本模块的中文名
        public const string ModRightName = "Pay_WorkErrTimesBill";  //程序中权限管理中的权限编号,每个模块有独立的密码编号
        public const string ModRightNameEdit = "Pay_WorkErrTimesBill_Edit";//粗欣修改密码编号
        /// <summary>
        /// Sub_CheckBill and Sub_AbandonCheck both pass this right name to Security_Log.
        /// </summary>
        public const string ModRightNameCheck = "Pay_WorkErrTimesBill_Check";//审核
        /// <summary>
        /// Guards both Sub_CloseBill and Sub_Cancel.
        /// </summary>
        public const string ModRightNameClose = "Pay_WorkErrTimesBill_Close";//关闭
        public const string ModRightNameDelete = "Pay_WorkErrTimesBill_Delete";//删除
        /// <summary>
        /// Guards both Sub_Cancelltion and Sub_AbandonCancelltion.
        /// </summary>
        public const string ModRightNameDrop = "Pay_WorkErrTimesBill_Drop";//作废
        public const string ModRightNameMoney = "Pay_WorkErrTimesBill_Money";//价格权限,因为有些不要看见价格和总价,所以这里增加了该权限,在列表中暂时没用
        public const string ModRightNameQty = "Pay_WorkErrTimesBill_Qty";//数量权限
        #endregion
        /// <summary>
        /// Holds the last bill window opened; Sub_ShowBill reads its BillChange flag after the
        /// modal dialog returns.
        /// </summary>
        public Pay_WorkErrTimesBill oFrm;//窗口变量
        /// <summary>
        /// Created again by Sub_SetReport before each print or preview; the FetchRecord handler
        /// fills this same instance, so it must be set before Print or PrintPreview runs.
        /// </summary>
        gregn6Lib.GridppReport Report; 
        /// <summary>
        /// Bound to grdMain and grdSum in Load; Display rebuilds its total column list after each
        /// query, and Total recomputes the sums.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();

        #region 表格,列表及相关操作函数
        //初始化表格,根据数据库后台设定中记录的格式,将表格中的各个相关属性进行赋值
        private void initGrid() {
            // Applies the stored layout keyed by the form name; it runs at load and again before
            // every timer1 reload, though not before a dialog or quick query Display.
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        //表格数据显示
        private void Display() {
            ClsCN Cn = new ClsCN();
            DataSet ds;
            string sWhere = "";
            string sSQl = "";
            // Fills sSQl with extra condition text that is appended to both query forms below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sSQl);
            // With no quick-query filter, the dialog's SqlStr is used; if the dialog produced no
            // SQL, the method returns and leaves the grid as it was.
            if (sDlgWhere == "") {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                sWhere = frmCondition.SqlStr + sSQl + " order by 单据号 desc,hsubid ";
            }
            else {
                // For example, a bill-number filter gives "Select * from
                // h_v_Pay_WorkErrTimesBillList Where 1=1 " + sSQl + " and 单据号 like '%12%' order by
                // 单据号 desc,hsubid"; both branches sort by bill number descending, then by hsubid.
                sWhere = "Select * from h_v_Pay_WorkErrTimesBillList Where 1=1 " + sSQl + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null result means failure, with the reason left in ClsPub.sExeReturnInfo, which
            // the message below shows.
            ds = Cn.RunProcReturn(sWhere, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null) { MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo); return; }//返回空值
            // Frozen columns are released before rebinding; DisplayGrid freezes them again using
            // the count entered in the dialog.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = ds.Tables[0].DefaultView;
            //显示合计列的合数
            string iTotalCols = "";
            // GetTotalCols returns column names joined by commas; they are split and handed to the
            // sum helper, so the footer follows the columns of this result set.
            iTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);
            string[] sarrTotals = iTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sarrTotals);
            // isInt turns the dialog's frozen-column text into a number, and the same cmbHComplete
            // text goes to both DisplayGrid and GraphLine.
            int iFrozenColCount = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string cmbHComplete = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, cmbHComplete, iFrozenColCount);
            // Runs after binding, so the bill and row counts and the totals describe the new rows.
            GraphLine();
            Total();
        }
        #region 表格及列表操作函数. 如 timer1_Tick, grdMain_DblClick, Fun_GetCol, Sub_ShowBill
        //主表格重新加载数据操作
        private void timer1_Tick(object sender, EventArgs e) {
            // Disabled first, so each request to reload gives exactly one tick; refresh,
            // Sub_ShowBill and timer2 request a reload by enabling it again.
            timer1.Enabled = false;
            initGrid();
            Display();
        }
        //退出
        private void tc_Click(object sender, EventArgs e) {
            this.Close();
        }
        //刷新
        private void sx_Click(object sender, EventArgs e) {
            // Only schedules the reload; it happens on the next timer1 tick, reusing the current
            // condition dialog's SQL.
            timer1.Enabled = true;
        }
        //查看单据
        private void dj_Click(object sender, EventArgs e) {
            Sub_ShowBill();
        }
        private void Sub_ShowBill() {
            long RecordID = 0;//当前记录主键号
            // No current row, or an hmainid that isLong turns into 0, means nothing is opened.
            if (this.grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            // ShowBill loads the bill into oBill, which the bill window receives as BillOld and
            // opens in preview status.
            if (oBill.ShowBill(RecordID, ref ClsPub.sExeReturnInfo)) {
                this.oFrm = new Pay_WorkErrTimesBill();
                this.oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.预览;//单据窗口状态为预览
                this.oFrm.BillOld = oBill;
                this.oFrm.ShowDialog();
                // After the modal window closes, a changed bill offers a reload; answering OK
                // enables timer1.
                if (this.oFrm.BillChange == true) {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                        this.timer1.Enabled = true;
                    }
                }
            }
            else {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }
        //根据对应列的名称得到程序中该列的下标
        private int Fun_GetCol(string sCol) {
            // Looks up a grdMain column index by its name; every action uses it to find the
            // hmainid cell.
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        #endregion
        #region 按钮操作
        //加载时
        private void Pay_OtherBalBillList_Load(object sender, EventArgs e) {

            // A default dialog instance exists here so Display and GraphLine always have one to
            // read; no data is loaded yet, because timer2 does that.
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // Binds the sum helper to the list grid and the footer grid before any totals are
            // computed.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            initGrid();
        }
        //主表格数据行双击事件
        private void grdMain_DblClick(object sender, EventArgs e) {
            Sub_ShowBill();
        }
        //查询
        private void cx_Click(object sender, EventArgs e) {
            // A new dialog each time; only a Tag of "OK" triggers Display, which runs at once
            // without re-applying the layout.
            frmCondition = new frmBillQueryCondition_New();
            this.SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK") {
                this.Display();
            }
        }
        /// <summary>
        /// Gives Tag a non-null starting value so the callers' Tag.ToString() check has something
        /// to compare if the dialog leaves Tag unchanged.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name) {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        //新增
        private void xz_Click(object sender, EventArgs e) {
            // Opens a new bill window modally in its default status.
            oFrm = new Pay_WorkErrTimesBill();
            oFrm.ShowDialog();
        }
        //删除
        private void sc_Click(object sender, EventArgs e) {
            Sub_DeleteBill();
        }
        //删除单据使用的过程
        private void Sub_DeleteBill() {
            // Needs the delete right; without it, Security_Log returns false and nothing more
            // happens.
            if ((ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) == false) return;
            //安全检查

            long RecordID = 0;//当前记录主键号
            if (grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            if (oBill.ShowBill(RecordID, ref ClsPub.sExeReturnInfo)) {
                string mssg="";
                int yyear=0;
                int mper=0;
                // The bill date must fall in an allowed pay period; when it doesn't, mssg carries
                // the reason shown to the user.
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref mper, ref yyear, ref mssg) == false) {
                    MessageBox.Show(mssg, "提示"); return;
                }
                // A status above 1 blocks deletion; a status of 0 or 1 goes on to the checker
                // test.
                if (oBill.omodel.HBillStatus > 1) {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示"); return;
                }
                if (oBill.omodel.HChecker != "") {
                    MessageBox.Show("单据已经审核,不能删除！", "提示"); return;
                }
                //确认是否删除当前单据
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                    // Deletes by the loaded model's HInterID; on success Display reloads the list
                    // with the current condition.
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo)) {
                        MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
                    }
                    else {
                        Display();
                    }
                }
            }
            else {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        //删除结束
        #endregion
        #region 定时器
        //窗口打开时会打开查询窗口
        private void timer2_Tick(object sender, EventArgs e) {
            // timer2 starts enabled from the designer, so turning it off here makes this a single
            // run after the form opens.
            timer2.Enabled = false;
            if (sDlgWhere == "") {//非选择界面,引用时直接刷新,不弹出查询窗口
                frmCondition = new frmBillQueryCondition_New();
                this.SetCondition(frmCondition, ViewName, this.Name);
                // Confirming the dialog schedules a timer1 load; cancelling leaves the grid empty
                // until the user queries.
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK") {
                    timer1.Enabled = true;
                }
            }
            else {
                timer1.Enabled = true;
            }
        }
        #endregion
        //保存列宽
        private void bclk_Click(object sender, EventArgs e) {
            // Stores the current widths under the form name, the same key initGrid reads.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        //恢复默认列宽
        private void mrlk_Click(object sender, EventArgs e) {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
        }
        //画行线
        private void GraphLine() {//画行线
            // Gives the shared helper the hmainid and hsubid column indexes; it returns DJCount,
            // which lbldj shows next to the grid's row count in lbljl.
            int hmainIDCol = Fun_GetCol("hmainid");
            int HsubIDCol = Fun_GetCol("hsubid");
            string cmbHComplete = frmCondition.cmbHComplete.Text;
            long DJCount = 0;
            Xt_BaseBillFun.GraphLine(grdMain, hmainIDCol,HsubIDCol, cmbHComplete, ref DJCount);
            lbldj.Text = "查询出 " + DJCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        //审核
        private void sh_Click(object sender, EventArgs e) {
            Sub_CheckBill();
        }
        //审核过程
        private void Sub_CheckBill() {
            // Order: check right, current row, load the bill, period check, then it stops if the
            // bill is already checked, closed or voided; only then does CheckBill run. The grid
            // keeps its old rows until the next refresh.
            if ((ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) == false) return;

            long RecordID = 0;//当前记录主键号
            if (grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            if (oBill.ShowBill(RecordID, ref ClsPub.sExeReturnInfo)) {
                string mssg="";
                int yyear=0;
                int mper=0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref mper, ref yyear, ref mssg) == false) {
                    MessageBox.Show(mssg, "提示"); return;
                }
                // Each state is marked by a non-empty trimmed name: checker, closer or voider.
                if (oBill.omodel.HChecker.Trim() != "") {
                    MessageBox.Show("单据已审核!不能再次审核", "提示"); return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "") {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示"); return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "") {
                    MessageBox.Show("单据已作废!不能再次审核", "提示"); return;
                }
            }
            else {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示"); return;
            }
            // Checks by the hmainid read from the grid row; the result, and any reason from
            // sExeReturnInfo, is shown in a message.
            if (oBill.CheckBill(RecordID, ref ClsPub.sExeReturnInfo)) {
                MessageBox.Show("审核成功!", "提示");
            }
            else {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        //反审核
        private void Sub_AbandonCheck() {
            // Mirrors Sub_CheckBill, except that a bill must already have a checker to be
            // unchecked; closed or voided bills are still refused.
            if ((ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) == false) return;
            long RecordID = 0;//当前记录主键号
            if (grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            if (oBill.ShowBill(RecordID, ref ClsPub.sExeReturnInfo)) {
                string mssg="";
                int yyear=0;
                int mper=0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref mper, ref yyear, ref mssg) == false) {
                    MessageBox.Show(mssg, "提示"); return;
                }
                if (oBill.omodel.HChecker.Trim() == "") {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示"); return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "") {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示"); return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "") {
                    MessageBox.Show("单据已作废!不能再次审核", "提示"); return;
                }
            }
            else {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示"); return;
            }
            if (oBill.AbandonCheck(RecordID, ref ClsPub.sExeReturnInfo)) {
                MessageBox.Show("反审核成功!", "提示");
            }
            else {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //反审
        private void qsh_Click(object sender, EventArgs e) {
            Sub_AbandonCheck();
        }
        private void GraphicsGrid() {
            // Runs on every grdMain repaint through the Paint handler.
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        private void grdMain_Paint(object sender, PaintEventArgs e) {
            GraphicsGrid();
        }
        private void Total() {
            // Skips the helper when the grid has no rows or no columns, such as when a query
            // returns nothing.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0) {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }
        /// <summary>
        /// Recomputes on width change so the footer sums stay lined up under their columns.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            Total();
        }
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
            Total();
        }
        #endregion
        //引出
        private void dc_Click(object sender, EventArgs e) {
            // Exports what grdMain shows, naming the output after the window caption.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
        //设置报表
        private void set_Click(object sender, EventArgs e) {
            // Only opens the template dialog for this module; print and preview open the same
            // dialog and go on only when OKTag is OK.
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }

        //打印
        private void dy_Click(object sender, EventArgs e) {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK) {
                // sOpenTmp is the chosen template file, loaded into a new report before printing.
                Sub_SetReport(oTmp.sOpenTmp);
                Report.Print(true);
            }
        }
        //预览
        private void yl_Click(object sender, EventArgs e) {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK) {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object per call, so the FetchRecord handler is attached once to each
            // report.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }


        private void ReportFetchRecordByDataTable() {
            // Copies rows from grdMain into the report, with grdPrint passed as the helper's
            // second grid.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        #region 关闭 反关闭 作废 反作废
        //关闭
        private void Sub_CloseBill() {
            // Unlike checking, the bill isn't loaded here, so any state rules are up to CloseBill;
            // a message reports the outcome.
            if ((ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) == false) return;

            long RecordID = 0;//当前记录主键号
            if (grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            if (oBill.CloseBill(RecordID, ref ClsPub.sExeReturnInfo)) { MessageBox.Show("关闭成功!", "提示"); }
            else { MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //反关闭
        private void Sub_Cancel() {
            // Reopening also needs the close right.
            if ((ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) == false) return;

            long RecordID = 0;//当前记录主键号
            if (grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            if (oBill.CancelClose(RecordID, ref ClsPub.sExeReturnInfo)) { MessageBox.Show("反关闭成功!", "提示"); }
            else { MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //作废
        private void Sub_Cancelltion() {
            // Voiding needs the drop right; the bill state is not read here before Cancelltion
            // runs.
            if ((ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) == false) return;

            long RecordID = 0;//当前记录主键号
            if (grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            if (oBill.Cancelltion(RecordID, ref ClsPub.sExeReturnInfo)) { MessageBox.Show("作废成功!", "提示"); }
            else { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //反作废
        private void Sub_AbandonCancelltion() {
            // Unvoiding uses the same drop right as voiding.
            if ((ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) == false) return;

            long RecordID = 0;//当前记录主键号
            if (grdMain.CurrentRow == null) return;
            RecordID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (RecordID == 0) return;
            ClsPay_WorkErrTimesBill oBill = new ClsPay_WorkErrTimesBill();//定义一个单据业务层对象
            if (oBill.AbandonCancelltion(RecordID, ref ClsPub.sExeReturnInfo)) { MessageBox.Show("反作废成功!", "提示"); }
            else { MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //上查
        private void shc_Click(object sender, EventArgs e) {
        }
        //下查
        private void xc_Click(object sender, EventArgs e) {
        }

        //超链接---关闭
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e) {
            // These menu handlers live under the drop-down button, which the designer sets to
            // Visible false.
            Sub_CloseBill();
        }
        //反关闭
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e) {
            Sub_Cancel();
        }
        //审核
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e) {
            Sub_CheckBill();
        }
        //反审核
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e) {
            Sub_AbandonCheck();
        }
        //作废
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e) {
            Sub_Cancelltion();
        }
        //反作废
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e) {
            Sub_AbandonCancelltion();
        }

        #endregion

        #region 快速查询
        private void btnOK_Click(object sender, EventArgs e) {
            Sub_FastQuery();
        }
        private void Sub_FastQuery() {
            //条件检测
            string sWhere = "";
            // Each checked date is written with ToShortDateString, so the compared text follows
            // the current culture's short date pattern.
            if (dtpHBDate.Checked == true) {
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked == true) {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "") {
                // Single quotes are doubled so a quote typed by the user stays inside the SQL
                // string literal, for example O'B becomes 'O''B'.
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "") {
                sWhere = sWhere + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (txtHGroupID.Text.Trim() != "") {
                sWhere = sWhere + " and 班组 like '%" + txtHGroupID.Text.Replace("'", "''") + "%'";
            }
            // With no field filled, no query runs and the grid keeps its rows.
            if (sWhere.Trim() == "") {
                MessageBox.Show("没有输入条件!");
                return;
            }
            //显示
            sDlgWhere = sWhere;
            Display();
            sDlgWhere = "";
        }
        #endregion
    }
}
