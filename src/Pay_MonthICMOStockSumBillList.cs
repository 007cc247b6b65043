/*
 * A list window for monthly task-order summary bills that loads rows from a database view into
 * grdMain, marks bill boundaries, fills the grdSum totals row, and acts on the bill under the
 * current row. Loading is timer-driven: timer2 fires once after startup to ask for a query
 * condition, and timer1 reloads the grid each time it is enabled, so refreshes are requested by
 * setting timer1.Enabled. Display takes its SQL either from frmCondition.SqlStr or, for the
 * quick-query bar, from sDlgWhere, which Sub_FastQuery sets only for one Display call. Each
 * state-changing action runs the same way: permission check, hmainid of the current row, reload
 * with ShowBill, pay-period check of the bill date, then the bill method, with
 * ClsPub.sExeReturnInfo shown on failure.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL;
using DBUtility;
using Pub_Class;
using SQLHelper;

namespace PayM
{
    public partial class Pay_MonthICMOStockSumBillList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Last query condition dialog; Display and GraphLine read its SqlStr, txtFrozenCol and
        /// cmbHComplete, so it must exist before any reload; Load creates one and cx_Click and
        /// timer2_Tick replace it.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// View handed to the condition dialog; the direct-where SQL in Display names the same view
        /// literally, so a rename has to change both.
        /// </summary>
        const string ViewName = "h_v_Pay_MonthICMOStockSumBillList";
        const string ModCaption = "月度任务单汇总表";
        /// <summary>
        /// Passed as sBillName to the Gy_OpenTmp template dialog for setup, print and preview.
        /// </summary>
        public const string ModName = "2212";
        /// <summary>
        /// Permission keys for ClsPub.Security_Log: Delete guards deletion, Check guards both check
        /// and uncheck, Close guards close and reopen, Drop guards void and restore.
        /// </summary>
        public const string ModRightName = "Pay_MonthICMOStockSumBill";
        public const string ModRightNameEdit = "Pay_MonthICMOStockSumBill_Edit";
        public const string ModRightNameCheck = "Pay_MonthICMOStockSumBill_Check";
        public const string ModRightNameClose = "Pay_MonthICMOStockSumBill_Close";
        public const string ModRightNameDelete = "Pay_MonthICMOStockSumBill_Delete";
        public const string ModRightNameDrop = "Pay_MonthICMOStockSumBill_Drop";
        public const string ModRightNameMoney = "Pay_MonthICMOStockSumBill_Money";
        public const string ModRightNameQty = "Pay_MonthICMOStockSumBill_Qty";
        /// <summary>
        /// Bill editor opened last; Sub_ShowBill reads its BillChange after the modal dialog
        /// returns to decide whether to offer a reload.
        /// </summary>
        public Pay_MonthICMOStockSumBill oFrm;
        private ClsPay_MonthICMOStockSumBill oBill = new ClsPay_MonthICMOStockSumBill();
        /// <summary>
        /// Extra WHERE text starting with " and "; while non-empty, Display ignores the dialog SQL,
        /// and timer2_Tick skips the condition dialog if it is already set when it ticks.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Rebuilt by Sub_SetReport for every print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton sx;
        private System.Windows.Forms.ToolStripButton dj;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Totals helper; Load binds it to grdMain and grdSum, and Display gives it a new column
        /// list for each result.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbljl;
        private System.Windows.Forms.Label lbldj;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.ToolStripButton dc;
        private System.Windows.Forms.ToolStripButton shc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton xc;
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtHGroupID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpHBDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.DateTimePicker dtpHEDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Label label3;

        public Pay_MonthICMOStockSumBillList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the column layout stored under this form's Name; runs at load and before every
        /// timer1 reload.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        /// <summary>
        /// Builds the SQL, runs it, binds the result and then rebuilds frozen columns, bill lines
        /// and totals in that order.
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet ds;
            string sSQL = "";
            string sWhereABC = "";
            // The clause Sub_SQLWhere appends is used on both query paths.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhereABC);

            // Empty sDlgWhere means the condition dialog supplies the SQL; if it has none, the
            // grid keeps its current rows.
            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Sorting by 单据号 descending then hsubid keeps each bill's rows together and in
                // sub-row order.
                sSQL = frmCondition.SqlStr + sWhereABC + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // Example: with sWhereABC empty and sDlgWhere " and 部门 like '%X%'", the text
                // becomes "Select * from h_v_Pay_MonthICMOStockSumBillList Where 1=1  and 部门 like
                // '%X%' order by 单据号 desc,hsubid "; "1=1" lets every appended clause start with "
                // and ".
                sSQL = "Select * from h_v_Pay_MonthICMOStockSumBillList Where 1=1 " + sWhereABC + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            ds = oCN.RunProcReturn(sSQL, ViewName, ref ClsPub.sExeReturnInfo);
            // On a null result the message carries the text RunProcReturn left in sExeReturnInfo
            // and the old rows stay bound.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            else
            {
                // Frozen columns are released before rebinding so that DisplayGrid can freeze the
                // count from txtFrozenCol against the new column set.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = ds.Tables[0].DefaultView;
                string sTotalCols;
                // The comma-separated list is split into column names, e.g. "A,B" becomes
                // {"A","B"}, and the sum helper totals those columns.
                sTotalCols = Gy_BaseFun.GetTotalCols(ds);
                string[] sTempArr = sTotalCols.Split(Convert.ToChar(","));
                this.oSumGrid.BuildTotalCols(sTempArr);
                int iFrozenCol;
                // Read from frmCondition even on the quick-query path, which works because Load
                // always creates one.
                iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                string sHComplete = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sHComplete, iFrozenCol);
                // Bill lines and totals run after DisplayGrid so they see the final columns and
                // rows.
                GraphLine();
                Total();
            }
        }
        /// <summary>
        /// Disables itself first so one enable gives exactly one reload, then reapplies the stored
        /// layout before loading.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            this.timer1.Enabled = false;
            this.initGrid();
            this.Display();
        }
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Refresh is deferred to timer1 rather than calling Display here.
        /// </summary>
        private void sx_Click(object sender, System.EventArgs e)
        {
            this.timer1.Enabled = true;
        }
        private void dj_Click(object sender, System.EventArgs e)
        {
            this.Sub_ShowBill();
        }
        /// <summary>
        /// Opens the current row's bill read-only: hmainid of the row is parsed with ClsPub.isLong
        /// and 0 stops; the bill is loaded fresh, shown modally in view mode, and if the editor
        /// reports BillChange the user may schedule a reload through timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill oBill1 = new ClsPay_MonthICMOStockSumBill();
            if (oBill1.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                this.oFrm = new Pay_MonthICMOStockSumBill(); ;
                this.oFrm.BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
                this.oFrm.BillOld = oBill1;
                this.oFrm.ShowDialog();
                if (this.oFrm.BillChange == true)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill1 = null;
        }
        /// <summary>
        /// Turns a column name into its grdMain index; used for hmainid and hsubid.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }
        /// <summary>
        /// Creates a default condition dialog so Display and GraphLine can read its fields before
        /// any dialog is shown, binds the sum helper to both grids and applies the layout; the
        /// first data load comes later from timer2.
        /// </summary>
        private void Pay_MonthICMOStockSumBillList_Load(object sender, System.EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption; this.lblCaption.Text = ModCaption;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.initGrid();
        }
        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            this.Sub_ShowBill();
        }
        /// <summary>
        /// Each query uses a new dialog; Display runs only if the dialog set Tag to "OK", and here
        /// it is called directly without initGrid.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.SetCondition(this.frmCondition, ViewName, this.Name);
            this.frmCondition.ShowDialog();
            if (this.frmCondition.Tag.ToString() == "OK")
            {
                this.Display();
            }
        }
        /// <summary>
        /// Tag is reset to "" so only the dialog's own "OK" counts as a confirmed query.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        /// <summary>
        /// Opens the editor in its default state; the list is not reloaded afterwards.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            this.oFrm = new Pay_MonthICMOStockSumBill();
            this.oFrm.ShowDialog();
        }
        private void sc_Click(object sender, System.EventArgs e)
        {
            this.Sub_DeleteBill();
        }
        /// <summary>
        /// Deletion checks run in order: right, current row, bill found, pay period open, status
        /// not above Normal, not checked, user confirmation; only a successful DeleteBill reloads
        /// the list, directly through Display.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //安全控制
            if (ClsPub.Security_Log(ModRightNameDelete, Convert.ToInt32(ClsPub.Enum_Security.Delete)
                , true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill Bill = new ClsPay_MonthICMOStockSumBill();
            if (Bill.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                string sFarPeriod = "";
                int iYear = 0;
                int iPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(Bill.omodel.HDate, ref iYear, ref iPeriod, ref sFarPeriod) == false)
                {
                    MessageBox.Show(sFarPeriod, "提示");
                }
                else
                {
                    //状态不对
                    if (Bill.omodel.HBillStatus > ((int)Pub_Class.ClsPub.Enum_BillStatus.Normal))
                    {
                        MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    }
                    //审核,关闭不能修改
                    else if (Bill.omodel.HChecker != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                    }

                    //确定删除
                    else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel)
                    == DialogResult.OK)
                    {
                        // Deletes by the HInterID of the loaded bill; on false the text in
                        // sExeReturnInfo is shown and the grid is left as is.
                        if (Bill.DeleteBill(Bill.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                        {
                            MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        }
                        else
                        {
                            this.Display();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

        }
        /// <summary>
        /// One-shot start-up step: disables itself, then either asks for a condition and enables
        /// timer1 only on "OK", or, with sDlgWhere preset, enables timer1 at once.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            this.timer2.Enabled = false;
            if (this.sDlgWhere == "")
            {
                this.frmCondition = new DBUtility.frmBillQueryCondition_New();
                this.SetCondition(this.frmCondition, ViewName, this.Name);
                this.frmCondition.ShowDialog();
                if (this.frmCondition.Tag.ToString() == "OK")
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
        /// Stores the current grdMain column widths under this form's Name; mrlk_Click restores the
        /// default layout instead.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        /// <summary>
        /// Passes the hmainid and hsubid column indexes and the completion filter to the helper,
        /// which draws the bill separators and returns the count shown as bills in iRow; e.g. if it
        /// reports 3 for 6 grid rows, the labels read "查询出 3 张单据" and "共有 6 条记录".
        /// </summary>
        private void GraphLine()
        {
            int iColL = Fun_GetCol("hmainid");
            int iHSubID = Fun_GetCol("hsubid"); ;
            string sHComplete = this.frmCondition.cmbHComplete.Text;
            long iRow = 0;
            Xt_BaseBillFun.GraphLine(grdMain, iColL, iHSubID, sHComplete, ref iRow);
            this.lbldj.Text = "查询出 " + iRow.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }
        private void sh_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }
        /// <summary>
        /// Checks, each ending the method early on failure: right, current row, bill found, pay
        /// period open, not already checked, not closed (HCloseMan), not voided (HDeleteMan); only
        /// then is CheckBill called.
        /// </summary>
        private void Sub_CheckBill()
        {
            //安全控制
            if (ClsPub.Security_Log(ModRightNameCheck, Convert.ToInt32(ClsPub.Enum_Security.Check)
                , true, ClsPub.CurUserName) == false)
            {
                return;
            }


            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill Bill = new ClsPay_MonthICMOStockSumBill();
            // The bill is loaded here only to validate its state; CheckBill below is given the
            // row's id.
            if (Bill.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                string sFarPeriod = "";
                int iYear = 0;
                int iPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(Bill.omodel.HDate, ref iYear, ref iPeriod, ref sFarPeriod) == false)
                {
                    MessageBox.Show(sFarPeriod, "提示");
                    return;
                }




                if (Bill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }


                if (Bill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }

                if (Bill.omodel.HDeleteMan.Trim() != "")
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




            if (Bill.CheckBill(iItemID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("审核成功!", "提示");

            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Mirror of Sub_CheckBill for unchecking, under the same Check right; it requires HChecker
        /// to be set and still refuses closed or voided bills.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //安全控制
            if (ClsPub.Security_Log(ModRightNameCheck, Convert.ToInt32(ClsPub.Enum_Security.Check)
                , true, ClsPub.CurUserName) == false)
            {
                return;
            }


            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill Bill = new ClsPay_MonthICMOStockSumBill();
            if (Bill.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                string sFarPeriod = "";
                int iYear = 0;
                int iPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(Bill.omodel.HDate, ref iYear, ref iPeriod, ref sFarPeriod) == false)
                {
                    MessageBox.Show(sFarPeriod, "提示");
                    return;
                }


                if (Bill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }


                if (Bill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }

                if (Bill.omodel.HDeleteMan.Trim() != "")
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




            // Called only after every guard above has passed.
            if (Bill.AbandonCheck(iItemID, ref ClsPub.sExeReturnInfo) == true)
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
            this.Sub_AbandonCheck();
        }
        /// <summary>
        /// Redraws the helper's grid decorations; hooked to Paint so they are drawn again on every
        /// repaint, such as after scrolling or resizing.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            this.GraphicsGrid();
        }
        /// <summary>
        /// Totals run only when grdMain has both rows and columns; SetGridsum lines grdSum up with
        /// grdMain before Total fills it.
        /// </summary>
        private void Total()
        {
            if (this.grdMain.Rows.Count > 0)
            {
                if (this.grdMain.ColumnCount > 0)
                {
                    this.oSumGrid.SetGridsum();
                    this.oSumGrid.Total();
                }
            }
        }

        /// <summary>
        /// Keeps the totals row lined up when a column is resized.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.Total();
        }

        /// <summary>
        /// Recomputes totals after each mouse-up on a cell.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Total();
        }



        /// <summary>
        /// Exports grdMain to Excel, titled with the window caption.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        /// <summary>
        /// Opens the template dialog for this module; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        /// <summary>
        /// Prints only when the template dialog returns OK, using the template path it chose.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();

            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Same as printing but opens a preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// A new report object per call, so the FetchRecord handler is attached once to each
        /// report; rows are supplied from grdMain through grdPrint when the report asks for
        /// records.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 0);
        }

        /// <summary>
        /// Close checks only the right, the current row, that the bill exists and the pay period
        /// before calling CloseBill; its false result is reported with sExeReturnInfo.
        /// </summary>
        private void Sub_CloseBill()
        {
            //安全控制
            if (ClsPub.Security_Log(ModRightNameClose, Convert.ToInt32(ClsPub.Enum_Security.Close)
                , true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill Bill = new ClsPay_MonthICMOStockSumBill();
            if (Bill.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                string sFarPeriod = "";
                int iYear = 0;
                int iPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(Bill.omodel.HDate, ref iYear, ref iPeriod, ref sFarPeriod) == false)
                {
                    MessageBox.Show(sFarPeriod, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }




            if (Bill.CloseBill(iItemID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("关闭成功!", "提示");

            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Reopens a closed bill; uses the same Close right and the same guards as Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
            //安全控制
            if (ClsPub.Security_Log(ModRightNameClose, Convert.ToInt32(ClsPub.Enum_Security.Close)
                , true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill Bill = new ClsPay_MonthICMOStockSumBill();
            if (Bill.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                string sFarPeriod = "";
                int iYear = 0;
                int iPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(Bill.omodel.HDate, ref iYear, ref iPeriod, ref sFarPeriod) == false)
                {
                    MessageBox.Show(sFarPeriod, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }




            if (Bill.CancelClose(iItemID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反关闭成功!", "提示");

            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Voids the bill under the Drop right with Enum_Security.Cancelltion; guards match
        /// Sub_CloseBill.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //安全控制
            if (ClsPub.Security_Log(ModRightNameDrop, Convert.ToInt32(ClsPub.Enum_Security.Cancelltion)
                , true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill Bill = new ClsPay_MonthICMOStockSumBill();
            if (Bill.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                string sFarPeriod = "";
                int iYear = 0;
                int iPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(Bill.omodel.HDate, ref iYear, ref iPeriod, ref sFarPeriod) == false)
                {
                    MessageBox.Show(sFarPeriod, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }




            if (Bill.Cancelltion(iItemID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("作废成功!", "提示");

            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Restores a voided bill; same right and guards as Sub_Cancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //安全控制
            if (ClsPub.Security_Log(ModRightNameDrop, Convert.ToInt32(ClsPub.Enum_Security.Cancelltion)
                , true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long iItemID = 0;
            if (this.grdMain.CurrentRow == null) return;
            iItemID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iItemID == 0) return;
            ClsPay_MonthICMOStockSumBill Bill = new ClsPay_MonthICMOStockSumBill();
            if (Bill.ShowBill(iItemID, ref ClsPub.sExeReturnInfo))
            {
                string sFarPeriod = "";
                int iYear = 0;
                int iPeriod = 0;
                if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(Bill.omodel.HDate, ref iYear, ref iPeriod, ref sFarPeriod) == false)
                {
                    MessageBox.Show(sFarPeriod, "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }




            if (Bill.AbandonCancelltion(iItemID, ref ClsPub.sExeReturnInfo) == true)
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
        /// Menu items of the 其他 dropdown, which the designer creates hidden; each calls the
        /// matching Sub_ method.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Sub_FastQuery();
        }

        /// <summary>
        /// Builds one " and ..." clause per filled field; text fields are wrapped in like '%...%'
        /// with single quotes doubled, e.g. bill number A'1 gives " and 单据号 like '%A''1%'", and
        /// checked dates are written with ToShortDateString in the current culture.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sFastQuery = "";
            if (this.dtpHBDate.Checked)
            {
                sFastQuery = sFastQuery + " and 日期>='" + this.dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (this.dtpHEDate.Checked)
            {
                sFastQuery = sFastQuery + " and 日期<='" + this.dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (this.txtHBillNo.Text.Trim() != "")
            {
                sFastQuery = sFastQuery + " and 单据号 like '%" + this.txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (this.txtHDeptID.Text.Trim() != "")
            {
                sFastQuery = sFastQuery + " and 部门 like '%" + this.txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            if (this.txtHGroupID.Text.Trim() != "")
            {
                sFastQuery = sFastQuery + " and 班组 like '%" + this.txtHGroupID.Text.Replace("'", "''") + "%'";
            }


            // With no filled field nothing is queried and the grid is unchanged.
            if (sFastQuery.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                // sDlgWhere is set only for this Display call and cleared afterwards, so later
                // refreshes through timer1 return to the condition dialog's SQL.
                this.sDlgWhere = sFastQuery;
                this.Display();
                this.sDlgWhere = "";
            }
        }
    }
}
