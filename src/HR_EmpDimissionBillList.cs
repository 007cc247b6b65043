/*
 * Lists resignation application bills (离职申请单) from the view h_v_HR_EmpDimissionBillList in a
 * read-only grid, with a totals row, row banding and bill/record counts. A query comes either from
 * the shared condition dialog (frmCondition.SqlStr) or from the quick-query bar, which puts a
 * where-fragment in sDlgWhere for one Display call. timer2 fires once after loading to open the
 * condition dialog, and enabling timer1 schedules a single Display. The view, delete, check,
 * uncheck and resign actions all follow one path: check the user's right, take hmainid from the
 * current row, load the bill through DAL.ClsHR_EmpDimissionBill.ShowBill, test the bill's state
 * fields, then call the matching DAL method. The adjust action builds a subsidy change bill from
 * the employee's balance, and print and preview fill a Grid++ report from grdMain.
 */
using DBUtility;
using Pub_Class;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;

namespace PayM
{
    public partial class HR_EmpDimissionBillList : Form
    {
        #region 变量声明
        DAL.ClsHR_EmpDimissionBill oBill = new DAL.ClsHR_EmpDimissionBill();
        /// <summary>
        /// Last accepted condition dialog. Display and GraphLine read its SqlStr, txtFrozenCol and
        /// cmbHComplete, so it must be non-null before they run; the Load handler creates one
        /// before either timer can tick.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// View queried by Display and handed to the condition dialog as its ViewName.
        /// </summary>
        private const string ViewName = "h_v_HR_EmpDimissionBillList";
        private const string ModCaption = "离职申请单";
        /// <summary>
        /// Extra where-fragment, each clause starting with " and ". When it is non-empty, Display
        /// ignores the dialog's SQL and selects from the view with this fragment. Sub_FastQuery
        /// sets it only for one Display call and then clears it.
        /// </summary>
        public string sDlgWhere = "";
        public HR_EmpDimissionBill oFrm;
        /// <summary>
        /// Passed as sBillName to the template dialog used by the settings, print and preview
        /// buttons.
        /// </summary>
        public const string ModName = "2311";
        /// <summary>
        /// Base right name. The _Edit, _Check and _Delete variants are passed to
        /// ClsPub.Security_Log before the matching actions, e.g. "HR_EmpDimissionBill_Check" for
        /// both check and uncheck.
        /// </summary>
        public const string ModRightName = "HR_EmpDimissionBill";
        public const string ModRightNameEdit = ModRightName + "_Edit";
        public const string ModRightNameCheck = ModRightName + "_Check";
        public const string ModRightNameClose = ModRightName + "_Close";
        public const string ModRightNameDelete = ModRightName + "_Delete";
        public const string ModRightNameDrop = ModRightName + "_Drop";
        public const string ModRightNameMoney = ModRightName + "_Money";
        public const string ModRightNameQty = ModRightName + "_Qty";
        #endregion
        /// <summary>
        /// The Load handler binds it to grdMain and grdSum. Display gives it the columns to total,
        /// and Total recomputes them.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Recreated by Sub_SetReport for each print or preview; its FetchRecord handler reads this
        /// field.
        /// </summary>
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
        /// One-shot refresh trigger: enabling it makes the next tick run Display, and timer1_Tick
        /// disables it first.
        /// </summary>
        public Timer timer1;
        private ToolStripButton sx;
        private ToolStripButton dj;
        private ToolStripButton xz;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Enabled in the designer so it ticks once after the form starts and opens the condition
        /// dialog.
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
        /// Hidden grid passed to BLL.Utility.FillRecordToReport along with grdMain when a report
        /// fetches records.
        /// </summary>
        private DataGridView grdPrint;
        /// <summary>
        /// Bottom-docked totals grid kept in step with grdMain by oSumGrid.
        /// </summary>
        private DataGridView grdSum;
        private ToolStripButton dc;
        private ToolStripButton shc;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton set;
        private ToolStripButton dy;
        private ToolStripButton xc;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton tz;
        private ToolStripButton lz;
        private GroupBox groupBox1;
        private TextBox txtHEmpID;
        private Label label6;
        private DateTimePicker dtpHBDate;
        private Label label2;
        private TextBox txtHDeptID;
        private DateTimePicker dtpHEDate;
        private Label label4;
        private Label label1;
        private Button btnOK;
        private TextBox txtHBillNo;
        private Label label3;
        #region 窗体事件

        #region 构造函数
        public HR_EmpDimissionBillList()
        {
            InitializeComponent();
        }
        #endregion

        #region 初始化列表
        /// <summary>
        /// Delegates grid setup to the shared helper, keyed by this form's Name. SaveGrid,
        /// DefaultGridView and DisplayGrid use the same key, so saved layouts follow that name.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);

        }

        #endregion

        #region 显示单据列表
        /// <summary>
        /// Loads the current query into grdMain, then rebuilds totals, banding and counts. Rows are
        /// ordered by 单据号 descending and then hsubid, so all lines of one bill stay together.
        /// </summary>
        private void Display()
        {
            ClsCN DB = new ClsCN();
            DataSet dtMain;

            String SQLWhere = "";
            String SqlReport = "";
            // Fills SQLWhere by reference with a shared filter, which is appended to whichever
            // query form is chosen below.
            Xt_BaseBillFun.Sub_SQLWhere(ref SQLWhere);

            if (sDlgWhere == "")
            {
                // If the dialog has produced no SQL, the method returns before touching the grid,
                // so the previous rows stay on screen.
                if (frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                SqlReport = frmCondition.SqlStr + SQLWhere + " order by 单据号 desc,hsubid ";
            }
            else
                {
                    // The fragment in sDlgWhere already starts with " and ", which is why it
                    // follows "Where 1=1" and SQLWhere directly.
                    SqlReport = "Select * from h_v_HR_EmpDimissionBillList Where 1=1 " + SQLWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null DataSet counts as a failed query. The message shows whatever text the call
            // left in sExeReturnInfo.
            dtMain = DB.RunProcReturn(SqlReport, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (dtMain == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }

            // Frozen columns are cleared before rebinding; DisplayGrid then applies the count
            // typed in the dialog's txtFrozenCol.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = dtMain.Tables[0].DefaultView;
            string sTotalCols = "";
            sTotalCols = Gy_BaseFun.GetTotalCols(dtMain);

            // GetTotalCols returns a comma-separated list, e.g. "a,b" becomes {"a","b"}. An empty
            // string still splits into one empty entry.
            string[] sTotalCol = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalCol);
            int ColNum;
            ColNum = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            String sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sComplete, ColNum);
            // Banding and totals run after DisplayGrid so they see the final column layout.
            GraphLine();
            Total();
        }

        #endregion

        #region 刷新数据定时器
        /// <summary>
        /// The timer is disabled before Display runs. Display can show modal message boxes, and an
        /// enabled timer would fire again while one is open.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Display();
        }
        #endregion

        #region 退出
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 刷新
        /// <summary>
        /// Refresh goes through timer1 instead of calling Display, so the reload happens on the
        /// next tick.
        /// </summary>
        private void sx_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = true;
        }
        #endregion

        #region 查看
        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the current row's bill read-only. With no current row or a zero hmainid it does
        /// nothing. After the modal form closes, it offers a refresh when BillChange is set, and
        /// accepting enables timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            Int64 HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            // The column index is looked up by name through Fun_GetCol, because DisplayGrid and
            // saved layouts decide where columns sit.
            HMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsHR_EmpDimissionBill oBill = new DAL.ClsHR_EmpDimissionBill();
            if (oBill.ShowBill(HMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                oFrm = new HR_EmpDimissionBill();
                // CheckView status and BillOld are set before ShowDialog so the form opens on the
                // loaded bill.
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.CheckView;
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
            }
            oBill = null;
        }
        #endregion
       
        #region 获得某一列显示位置
        /// <summary>
        /// Resolves a column's current position in grdMain by its name; every action reads row
        /// cells through it.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }


        #endregion

        #region 窗体属性设置
        /// <summary>
        /// Creates frmCondition and wires oSumGrid to both grids before initGrid. Display,
        /// GraphLine and Total depend on these once the timers tick.
        /// </summary>
        private void HR_EmpDimissionBillList_Load(object sender, System.EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;            
            initGrid();

            
        }
        #endregion

        #region 显示单据
        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        #endregion

        #region 查询
        /// <summary>
        /// Builds a new dialog each time and replaces frmCondition only when it is accepted, so
        /// later refreshes reuse the accepted SQL.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
            frmBillQueryCondition_New oCondition = new frmBillQueryCondition_New();
            SetCondition(oCondition, ViewName, this.Name);
            oCondition.ShowDialog();
            // The list reloads only when the dialog set its Tag to "OK"; a cancelled one keeps the
            // last query.
            if (oCondition.Tag.ToString() == "OK")
            {
                frmCondition = oCondition;
                Display();
            }
        }
        /// <summary>
        /// Resetting Tag to "" means a dialog closed without confirming fails the "OK" test. It
        /// also gives the callers' Tag.ToString() a non-null value. The parameters shadow the field
        /// and constant of the same names.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        #endregion

    
        #region 新增
        /// <summary>
        /// Opens the editor form modally with no bill or status preset.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {

            oFrm = new HR_EmpDimissionBill();
            oFrm.ShowDialog();



        }
        #endregion

        #region 删除
        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Checks run in this order: delete right, selected row, bill loads, the bill date passes
        /// the pay-period check, HBillStatus is 1 or less, and no checker is recorded. Only then
        /// does it ask for confirmation, delete, and reload the list.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsHR_EmpDimissionBill oBill = new DAL.ClsHR_EmpDimissionBill();
            if (oBill.ShowBill(HMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                string sErrMsg = "";
                int ReportYear = 0;
                int ReportMonth = 0;
                // On false, the helper's sErrMsg is shown and the bill is left unchanged. The same
                // gate appears in check and uncheck.
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref ReportYear, ref ReportMonth, ref sErrMsg))
                {
                    MessageBox.Show(sErrMsg, "提示");
                    return;
                }
                // Any status above 1, e.g. 2, blocks deletion before the checker test.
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
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    else
                    {
                        // Reloads directly rather than through timer1. With sDlgWhere empty, this
                        // reruns the dialog's SQL.
                        Display();
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }
        #endregion

        
        #region 窗体定时器事件(显示查询窗口)
        /// <summary>
        /// Startup step that runs once: it disables itself, then shows the condition dialog unless
        /// sDlgWhere already holds a filter. The field is public, so it can be assigned before the
        /// form loads. Either path ends by enabling timer1, but the dialog path does so only when
        /// the dialog returns "OK".
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                // Replaces the dialog created in the Load handler, so Display reads this
                // instance's SqlStr and options.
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

       
        #endregion

        #region 自定义函数

        #region 保存表格列宽
        /// <summary>
        /// Stores grdMain's current column widths under this form's Name.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 表格默认列宽
        /// <summary>
        /// Restores grdMain's default layout under this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion
        
        #region 画斑马线
        /// <summary>
        /// The helper bands rows using the hmainid and hsubid columns and returns through nhMainID
        /// the number shown as the bill count. For example, 3 bills with 7 lines show "查询出 3 张单据"
        /// and "共有 7 条记录".
        /// </summary>
        private void GraphLine()
        {
            int hMainID = Fun_GetCol("hmainid");
            int hSubid = Fun_GetCol("hsubid");
            String sComplete;
            Int64 nhMainID = 0;
            sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.GraphLine(grdMain, hMainID, hSubid, sComplete, ref nhMainID);
            lbldj.Text = "查询出 " + nhMainID.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        #endregion

        #region 单据审核  --审核--
        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Requires the check right, a loaded bill and a pay period the helper accepts. The bill
        /// must have no checker, closer or voider; all are compared after Trim. Failing to load
        /// shows the sExeReturnInfo reason and stops.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsHR_EmpDimissionBill oBill = new DAL.ClsHR_EmpDimissionBill();
            if (oBill.ShowBill(HMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {

                string sErrMsg = "";
                int ReportYear = 0;
                int ReportMonth = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref ReportYear, ref ReportMonth, ref sErrMsg))
                {
                    MessageBox.Show(sErrMsg, "提示");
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
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // Reached only when ShowBill succeeded and every guard above passed. The list is not
            // reloaded here.
            if (oBill.CheckBill(HMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 反审核 单据--
        /// <summary>
        /// Uses the same _Check right as checking. It needs a recorded checker and no closer or
        /// voider, and it passes the same pay-period gate first.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            Int64 HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsHR_EmpDimissionBill oBill = new DAL.ClsHR_EmpDimissionBill();
            if (oBill.ShowBill(HMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                string sErrMsg = "";
                int ReportYear = 0;
                int ReportMonth = 0;
                if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(oBill.omodel.HDate, ref ReportYear, ref ReportMonth, ref sErrMsg))
                {
                    MessageBox.Show(sErrMsg, "提示");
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
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // AbandonCheck runs only after all guards above pass. The result is shown with the
            // sExeReturnInfo reason on failure.
            if (oBill.AbandonCheck(HMainID,ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }


        }
        #endregion

        #region 反审单据
        /// <summary>
        /// Click handler that runs Sub_AbandonCheck for the current row.
        /// </summary>
        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #endregion

        #region 离职
        /// <summary>
        /// Runs the resignation on the current row's bill. It requires the _Edit right and a
        /// checked bill that is neither closed nor voided. Unlike check and delete, it makes no
        /// pay-period test.
        /// </summary>
        private void lz_Click(object sender, System.EventArgs e)
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            Int64 HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsHR_EmpDimissionBill oBill = new DAL.ClsHR_EmpDimissionBill();
            if (oBill.ShowBill(HMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("此单据还未审核，不允许离职", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("此单据已关闭，不允许离职", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("此单据已作废，不允许离职", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // DimissionBill runs only after the state checks. Like check, it shows the outcome and
            // does not reload the list.
            if (oBill.DimissionBill(HMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("离职成功!", "提示");
            }
            else
            {
                MessageBox.Show("离职失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }


        }
        #endregion

        #region 画水平垂直网格
        /// <summary>
        /// Draws the horizontal and vertical grid lines through the shared helper; it is called
        /// from grdMain's Paint event on every repaint.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        #endregion

        #region 绘制
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        #endregion

        #region 合计统计
        /// <summary>
        /// Skipped when grdMain has no rows or no columns. Otherwise SetGridsum rebuilds the sum
        /// grid before Total fills it.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }
        #endregion

        #region 数据列表列宽变化事件
        /// <summary>
        /// Recomputes totals when a column width changes, so grdSum keeps matching grdMain's
        /// columns.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }
        #endregion

        #region 鼠标弹键时触发
        /// <summary>
        /// Recomputes totals after each mouse release on a cell.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        #endregion

        #region 引出EXCEL
        /// <summary>
        /// Exports grdMain's contents, using the window title as the export name.
        /// </summary>
        private void dc_Click(object sender, System.EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
        #endregion

        #region 设置
        /// <summary>
        /// Opens the template dialog for this module. The result is not used here.
        /// </summary>
        private void set_Click(object sender, System.EventArgs e)
        {

            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }
        #endregion

        #region 打印
        /// <summary>
        /// After the template dialog returns OK, loads the chosen template and prints it. A cancel
        /// does nothing.
        /// </summary>
        private void dy_Click(object sender, System.EventArgs e)
        {

            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);

            }
        }
        #endregion

        #region 预览
        /// <summary>
        /// Same flow as printing, but ends in a print preview.
        /// </summary>
        private void yl_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);

            }
        }

        /// <summary>
        /// Builds a new report each time and attaches the fetch handler to that instance.
        /// ReportFetchRecordByDataTable then reads the Report field that points to it.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        #region  数据集绑定
        /// <summary>
        /// Fills the report's records from grdMain's rows, using grdPrint as the helper's second
        /// grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }
        #endregion

        #region 上查、下查
        private void shc_Click(object sender, System.EventArgs e)
        {
        }

        private void xc_Click(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region 调整
        /// <summary>
        /// Creates a subsidy change bill for the current row's employee. The code comes from 职员代码
        /// and the year and period from HYear and HPeriod; an empty code stops here. The employee's
        /// balance comes from h_p_Pay_GetBalance, and the bill is saved with reason "离职" and flag
        /// "增加". HMoney and HCash both get the balance and HDiscount gets 0, e.g. balance 150.5 →
        /// HMoney 150.5, HCash 150.5.
        /// </summary>
        private void tz_Click(object sender, System.EventArgs e)
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sNo = "";
            long Year = 0;
            long Period = 0;
            string EmpID = "";
            double dMoney = 0;
            if (grdMain.CurrentRow == null) return;
            EmpID = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("职员代码")].Value);
            Year = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HYear")].Value);
            Period = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HPeriod")].Value);
            if (EmpID == "") return;
            ClsCNK32 DB32 = new ClsCNK32();
            DataSet DS_Emp = new DataSet();
            DataSet DS_Type = new DataSet();
            // Single quotes in the code are doubled before it goes into the exec text, e.g. a'b
            // becomes a''b. HMoney is read from the first returned row.
            DS_Emp = DB32.RunProcReturn(" exec h_p_Pay_GetBalance '" + EmpID.Replace("'", "''") + "'", "gy_czygl");
            dMoney = ClsPub.isDoule(DS_Emp.Tables[0].Rows[0]["HMoney"]);
            // Gets a new bill number before the bill is built; the same number appears in the
            // success message.
            sNo = Pub_Class.ClsPub.CreateBillCode("2234", ref Pub_Class.ClsPub.sExeReturnInfo, true);
            DAL.ClsPay_SubsidyChangeBill _bill = new DAL.ClsPay_SubsidyChangeBill();
            _bill.omodel.HYear = Year;
            _bill.omodel.HPeriod = Period;
            _bill.omodel.HBillNo = sNo;
            _bill.omodel.HDate = ClsPub.isDate(ClsPub.GetServerDate(-1));
            _bill.omodel.HChangeReason = "离职";
            _bill.omodel.HEmpCode = EmpID;
            _bill.omodel.HEmpName = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("职员")].Value);
            _bill.omodel.HAddFlag = "增加";
            _bill.omodel.HWriteFlag = true;
            _bill.omodel.HMoney = dMoney;
            _bill.omodel.HDiscount = 0;
            _bill.omodel.HCash = dMoney;

            if (_bill.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("生成补助调整单成功!单据号:" + sNo, "提示");
            }
            else
            {
                MessageBox.Show("生成补助调整单失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }

        }
        #endregion

        #region 点击快速查询
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Sub_FastQuery();
        }
        /// <summary>
        /// Builds an AND fragment from the quick-query bar. Checked date pickers compare 日期 against
        /// short-date text, and non-empty boxes add LIKE '%…%' on 单据号, 部门 and 职员. For example, bill
        /// "A1" and dept "X" give " and 单据号 like '%A1%' and 部门 like '%X%'". The local sDlgWhere
        /// shadows the field.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sDlgWhere = "";
            // Checked only matters because ShowCheckBox is on; both pickers start unchecked, so
            // dates are ignored unless ticked.
            if ((dtpHBDate.Checked))
            {
                sDlgWhere += " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if ((dtpHEDate.Checked))
            {
                sDlgWhere += " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                sDlgWhere += " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "")
            {
                sDlgWhere += " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                sDlgWhere += " and 职员 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }

            // With no conditions filled in, the user is warned and the grid is left unchanged.
            if (sDlgWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                // The field is set only for this one Display and then cleared, so later refreshes
                // and deletes fall back to the dialog's SQL.
                this.sDlgWhere = sDlgWhere;
                Display();
                this.sDlgWhere = "";
            }
        }
        #endregion

        #endregion

        #region 设计器生成的代码

        /// <summary>
        /// Owns the two timers, which Dispose releases with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a top toolbar, caption strip and quick-query bar, with grdMain filling
        /// the middle and grdSum docked at the bottom. timer2 starts enabled, and grdMain is
        /// read-only with CellMouseUp, DoubleClick, Paint and ColumnWidthChanged wired to this
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HR_EmpDimissionBillList));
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
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tz = new System.Windows.Forms.ToolStripButton();
            this.lz = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripSeparator11,
            this.tz,
            this.lz,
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
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // tz
            // 
            this.tz.AutoSize = false;
            this.tz.Image = ((System.Drawing.Image)(resources.GetObject("tz.Image")));
            this.tz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tz.ImageTransparentColor = System.Drawing.Color.White;
            this.tz.Name = "tz";
            this.tz.Size = new System.Drawing.Size(35, 47);
            this.tz.Text = "调整";
            this.tz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tz.Click += new System.EventHandler(this.tz_Click);
            // 
            // lz
            // 
            this.lz.AutoSize = false;
            this.lz.Image = ((System.Drawing.Image)(resources.GetObject("lz.Image")));
            this.lz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lz.Name = "lz";
            this.lz.Size = new System.Drawing.Size(35, 47);
            this.lz.Text = "离职";
            this.lz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.lz.Click += new System.EventHandler(this.lz_Click);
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
            this.txtHEmpID.Location = new System.Drawing.Point(842, 14);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(122, 21);
            this.txtHEmpID.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(786, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "职  员：";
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
            this.btnOK.Location = new System.Drawing.Point(992, 12);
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
            // HR_EmpDimissionBillList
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
            this.Name = "HR_EmpDimissionBillList";
            this.Text = "离职申请单列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.HR_EmpDimissionBillList_Load);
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
