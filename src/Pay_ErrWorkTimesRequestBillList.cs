/*
 * Lists abnormal work-time request bills from a database view in a grid, with a summary row, bill
 * counts and row counts, and runs delete, check and uncheck on the selected bill. Loading goes
 * through two timers: timer2 is enabled at startup and fires once, shows the query condition
 * dialog, and on OK enables timer1; each timer1 tick disables itself and calls Display. Display
 * builds its SQL either from the condition form's SqlStr or, when sDlgWhere is non-empty, from a
 * direct select on the view. It then binds grdMain, builds the total columns, and redraws the
 * labels and the summary. Printing and preview load a chosen template into a Grid++ report that
 * pulls its rows from grdMain.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using SQLHelper;
using Pub_Class;
using DAL;
using DBUtility;
using BLL;
using Model;

namespace PayM
{
    public partial class Pay_ErrWorkTimesRequestBillList : Form
    {
        #region 窗体加载

        ClsPay_ErrWorkTimesRequestBill oBill = new ClsPay_ErrWorkTimesRequestBill();//基础单据对象

        #region 公共参数

        //公共参数开始
        public frmBillQueryCondition_New frmCondition;//查询条件窗体
        /// <summary>
        /// When non-empty, Display skips the condition form's SQL and queries the view directly
        /// with this fragment appended. Sub_FastQuery sets it only for the length of one Display
        /// call. Each fragment starts with " and ".
        /// </summary>
        public string sDlgWhere = "";//查询过滤条件

        /// <summary>
        /// Load wires it to grdMain and grdSum, and Display gives it the total columns. Total must
        /// therefore not run before the form has loaded.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();//单据列表统计对象

        /// <summary>
        /// Passed to the condition form in SetCondition. Display's direct query names the same view
        /// in its own literal, so renaming the view means changing both.
        /// </summary>
        private const string ViewName = "h_v_Pay_ErrWorkTimesRequestBillList";//单据视图名
        private const string ModCaption = "异常工时申请单";//模块名称

        //权限节点处理
        public const string ModName = "2231";//单据权限节点

        public const string ModRightName = "Pay_ErrWorkTimesRequestBill";//单据浏览权限节点
        public const string ModRightNameEdit = "Pay_ErrWorkTimesRequestBill_Edit";//单据编辑权限节点
        /// <summary>
        /// Checked by both Sub_CheckBill and Sub_AbandonCheck, so one right covers check and
        /// uncheck.
        /// </summary>
        public const string ModRightNameCheck = "Pay_ErrWorkTimesRequestBill_Check"; //单据审核权限节点
        public const string ModRightNameClose = "Pay_ErrWorkTimesRequestBill_Close";//单据关闭权限节点
        /// <summary>
        /// Checked through Security_Log at the start of Sub_DeleteBill.
        /// </summary>
        public const string ModRightNameDelete = "Pay_ErrWorkTimesRequestBill_Delete"; //单据作废权限节点
        public const string ModRightNameDrop = "Pay_ErrWorkTimesRequestBill_Drop"; //单据删除权限节点
        public const string ModRightNameMoney = "Pay_ErrWorkTimesRequestBill_Money";//单据金额权限节点
        public const string ModRightNameQty = "Pay_ErrWorkTimesRequestBill_Qty";//单据数量权限节点

        /// <summary>
        /// Holds the most recently opened bill form. Sub_ShowBill reads its BillChange after
        /// ShowDialog returns.
        /// </summary>
        public Pay_ErrWorkTimesRequestBill oFrm;

        //公共参数结束

        #endregion

        public Pay_ErrWorkTimesRequestBillList()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            // Grid layout is keyed by this.Name, the same key used by DisplayGrid, SaveGrid and
            // DefaultGridView.
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        private void Display()
        {

            ClsCN oData = new ClsCN();//数据库访问对象
            DataSet oDS;
            string sSQL = "";
            string sWhere = "";


            // Adds an extra condition that is appended in both query branches below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            //构造SQL语句
            if (this.sDlgWhere == "")
            {
                // With no fast-query fragment and no SQL from the condition form, the method
                // returns and the grid keeps its current contents.
                if (this.frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                else
                {
                    // Sorts bill numbers descending, then by hsubid, so each bill's detail rows
                    // come out in detail order.
                    sSQL = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
                }
            }
            else
            {
                // "Where 1=1" lets both sWhere and sDlgWhere be appended as fragments that begin
                // with " and ".
                sSQL = "Select * from h_v_Pay_ErrWorkTimesRequestBillList Where 1=1 " + sWhere + this.sDlgWhere + " order by 单据号 desc,hsubid ";
            }


            //运行SQL语句并读取数据
            oDS = oData.RunProcReturn(sSQL, "h_v_Pay_ErrWorkTimesRequestBillList", ref ClsPub.sExeReturnInfo);
            // A null DataSet means the query returned nothing usable. The message carries
            // sExeReturnInfo, and grdMain keeps its previous binding.
            if (oDS == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Frozen columns are cleared before rebinding; DisplayGrid below reapplies them from
            // iFrozenCol.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);

            this.grdMain.DataSource = oDS.Tables[0].DefaultView; //把数据集中结果给dataGrid1



            //请注意构造求合计数列表字段，若控件已经手工设置，则在控件中设置的优先，不用构造合计

            string sTotalCols = "";
            // GetTotalCols returns comma-separated column names. For example, "数量,金额," splits into
            // {"数量","金额",""}, and that whole array goes to BuildTotalCols.
            sTotalCols = Gy_BaseFun.GetTotalCols(oDS);

            //构造合计字符串
            //构造结果:合计列名,

            string[] sArray = sTotalCols.Split(Convert.ToChar(","));

            this.oSumGrid.BuildTotalCols(sArray);

            // The frozen column count and the completion filter always come from the condition
            // form, even on the fast-query path, so they reflect the last dialog settings.
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sComplete, iFrozenCol);

            // GraphLine and Total run after DisplayGrid, so they work on the final column layout.
            GraphLine();
            Total();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            // The timer is disabled before Display, so each enable causes exactly one reload.
            // Refresh, the post-edit refresh and timer2 all trigger reloads this way, after their
            // own handler has returned.
            this.timer1.Enabled = false;
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // Reloads with whatever condition or fragment Display currently sees.
            this.timer1.Enabled = true;

        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the current row's bill for editing. The id comes from the hmainid column, and an
        /// id of 0 stops here.
        /// </summary>
        private void Sub_ShowBill()
        {
            long hMainID = 0;
            if (grdMain.CurrentRow == null) return;
            hMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (hMainID == 0) return;

            ClsPay_ErrWorkTimesRequestBill ooBill = new ClsPay_ErrWorkTimesRequestBill();
            // ShowBill loads the bill into ooBill, which is handed to the edit form as BillOld in
            // Edit status.
            if (ooBill.ShowBill(hMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_ErrWorkTimesRequestBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Edit;
                oFrm.BillOld = ooBill;
                oFrm.ShowDialog();


                // The reload happens only if the edit form reports a change and the user confirms.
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
                return;
            }

            ooBill = null;
        }

        /// <summary>
        /// Looks up a column index in grdMain by name. The hmainid and hsubid lookups depend on
        /// these columns being in the view.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Pay_ErrWorkTimesRequestBillList_Load(object sender, EventArgs e)
        {
            // Creating the condition form here means Display and GraphLine never meet a null
            // frmCondition before cx_Click or timer2 replaces it.
            frmCondition = new frmBillQueryCondition_New();

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // A fresh condition form is used on each query. Only a Tag of "OK" after the dialog
            // closes leads to Display.
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();

            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }

        }

        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Tag starts empty, so any close that does not set it to "OK" counts as cancel for the
            // callers.
            frmCondition.Tag = "";

            frmCondition.ViewName = ViewName;//设置视图名
            frmCondition.ModName = Name; //设置工作名

        }

        private void xz_Click(object sender, EventArgs e)
        {
            // No BillChange check follows, so a new bill appears in the list only after a later
            // refresh.
            oFrm = new Pay_ErrWorkTimesRequestBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Deletion runs in this order: permission, selected id, reload of the bill, open-period
        /// check on its date, status above 1, existing checker, user confirmation, then DeleteBill
        /// and a direct reload.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //删除单据权限判断
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false) return;


            long hMainID = 0;
            if (grdMain.CurrentRow == null) return;
            hMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (hMainID == 0) return;

            ClsPay_ErrWorkTimesRequestBill ooBill = new ClsPay_ErrWorkTimesRequestBill();
            if (ooBill.ShowBill(hMainID, ref ClsPub.sExeReturnInfo))
            {
                //判断当前会计是否启用

                string sError = "";
                int iYear = 0;
                int iPeriod = 0;


                // The bill's date must fall in an allowed pay year and period. Otherwise sError
                // explains why and nothing is deleted.
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(ooBill.omodel.HDate, ref iYear, ref iPeriod, ref sError) == false)
                {
                    MessageBox.Show(sError, "提示");
                    return;
                }


                if (ooBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示"); return;
                }

                if (ooBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示"); return;
                }

                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {

                    if (!ooBill.DeleteBill(ooBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示"); return;
                    }
                    else
                    {
                        // Reloads by calling Display directly, not through timer1.
                        this.Display();
                    }


                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
                return;
            }

        }

        /// <summary>
        /// Enabled in the designer, so it fires once after the form loads and then disables itself.
        /// The condition dialog is skipped when a fragment is already set.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {

            this.timer2.Enabled = false;

            if (this.sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New();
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
            // Saves and restores column widths under this.Name; Display reapplies them through
            // DisplayGrid.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        #endregion

        #region 调用过程
        /// <summary>
        /// Passes the hmainid and hsubid column indices and the completion filter to GraphLine,
        /// which returns the bill count. For example, a result of 3 over 7 grid rows shows "查询出 3
        /// 张单据" and "共有 7 条记录".
        /// </summary>
        private void GraphLine()
        {
            int iid1 = Fun_GetCol("hmainid");
            int iid2 = Fun_GetCol("hsubid");
            string sComplete = frmCondition.cmbHComplete.Text;
            long lBillCount = 0;

            Xt_BaseBillFun.GraphLine(grdMain, iid1, iid2, sComplete, ref lBillCount);

            this.lbldj.Text = "查询出 " + lBillCount.ToString() + " 张单据";

            this.lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Checks the bill only if its checker, closer and deleter are all blank after trimming and
        /// its date is in an allowed pay period.
        /// </summary>
        private void Sub_CheckBill()
        {
            //审核单据权限判断
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;


            long hMainID = 0;
            if (grdMain.CurrentRow == null) return;
            hMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);

            if (hMainID == 0) return;

            ClsPay_ErrWorkTimesRequestBill ooBill = new ClsPay_ErrWorkTimesRequestBill();


            if (ooBill.ShowBill(hMainID, ref ClsPub.sExeReturnInfo))
            {
                //判断当前会计是否启用

                string sError = "";
                int iYear = 0;
                int iPeriod = 0;


                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(ooBill.omodel.HDate, ref iYear, ref iPeriod, ref sError) == false)
                {
                    MessageBox.Show(sError, "提示");
                    return;
                }


                if (ooBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示"); return;
                }

                if (ooBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示"); return;
                }

                if (ooBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示"); return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }


            // The grid is not reloaded afterwards, so status columns show the old values until the
            // next refresh.
            if (ooBill.CheckBill(hMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }



        }

        /// <summary>
        /// Mirrors Sub_CheckBill, except that the bill must already have a checker. Closed or
        /// voided bills are still refused.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //反审核单据权限判断
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;


            long hMainID = 0;
            if (grdMain.CurrentRow == null) return;
            hMainID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);

            if (hMainID == 0) return;

            ClsPay_ErrWorkTimesRequestBill ooBill = new ClsPay_ErrWorkTimesRequestBill();


            if (ooBill.ShowBill(hMainID, ref ClsPub.sExeReturnInfo))
            {
                //判断当前会计是否启用

                string sError = "";
                int iYear = 0;
                int iPeriod = 0;


                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(ooBill.omodel.HDate, ref iYear, ref iPeriod, ref sError) == false)
                {
                    MessageBox.Show(sError, "提示");
                    return;
                }

                if (ooBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示"); return;
                }

                if (ooBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示"); return;
                }

                if (ooBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示"); return;
                }

            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }



            if (ooBill.AbandonCheck(hMainID, ref ClsPub.sExeReturnInfo))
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
        /// Runs on every repaint of grdMain, so GraphicsGrid must stay cheap.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {

            GraphicsGrid();

        }

        /// <summary>
        /// The summary is rebuilt only when the grid has both rows and columns. It also runs after
        /// column resizes and cell clicks, so grdSum stays in step with grdMain's widths.
        /// </summary>
        private void Total()
        {

            //如果datagridview里有数据就显示合计
            if (grdMain.Rows.Count > 0 & grdMain.ColumnCount > 0)
            {
                this.oSumGrid.SetGridsum();
                this.oSumGrid.Total();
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

        private void dc_Click(object sender, EventArgs e)
        {
            // Exports grdMain's contents using the form title as the name.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            //自定义打印模板
            Gy_OpenTmp OF = new Gy_OpenTmp();
            // Only lets the user manage templates for this bill type; nothing is printed here.
            OF.sBillName = ModName;
            OF.sBillModel = ModCaption;
            OF.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            //开始打印
            Gy_OpenTmp Of = new Gy_OpenTmp(); //打开自定义模板
            Of.sBillName = ModName;
            Of.sBillModel = ModCaption;
            Of.ShowDialog();
            // Only an OK result goes on to load the chosen template file and print.
            if (Of.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(Of.sOpenTmp);
                Report.Print(true);
            }




        }

        private void yl_Click(object sender, EventArgs e)
        {
            //开始预览
            Gy_OpenTmp Of = new Gy_OpenTmp(); //打开自定义模板
            Of.sBillName = ModName;
            Of.sBillModel = ModCaption;
            Of.ShowDialog();
            if (Of.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(Of.sOpenTmp);

                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Each call creates a new report object, loads the template and hooks FetchRecord. It must
        /// run before Print or PrintPreview so the report has a data source.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Called by the report engine when it needs rows. It copies the rows of grdMain, using
        /// grdPrint as a helper grid, into the report's records.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        //在报表里抽取记录
        //这里取出列表数据到报表引擎的Record对象中
        {
            //按列表填充Record
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0); //按所有TID进行填充

        }















        #endregion

        private void shc_Click(object sender, EventArgs e)
        {
        }

        private void xc_Click(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }

        /// <summary>
        /// Builds a fragment from the ticked date pickers and the non-blank text boxes. Text values
        /// get their single quotes doubled and are wrapped in like '%...%'; for example, A'1
        /// becomes " and 单据号 like '%A''1%'". Dates use the current culture's short date format.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            // The date pickers start unchecked, so a date bound applies only after its box is
            // ticked.
            if (dtpHBDate.Checked == true)
            {
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'"; ;
            }

            if (dtpHEDate.Checked == true)
            {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'"; ;
            }


            if (txtHBillNo.Text.Trim() != "")
            {
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'"; ;
            }

            if (txtHDeptID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'"; ;
            }

           

            // With every field empty, only a message appears and the grid is left unchanged.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                this.sDlgWhere = sWhere;

                this.Display();
                // Cleared straight after the reload, so later refreshes through timer1 use the
                // condition form again.
                this.sDlgWhere = "";

            }

        }
    }
}
