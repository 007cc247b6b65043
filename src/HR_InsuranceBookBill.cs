/*
 * Shows and edits one insurance registration bill at a time. Each bill has a header (bill number,
 * date, employee, remark) and a grid of insurance-type rows. BillOld holds the stored bill on
 * screen and supplies the HInterID key for every state action. BillNew is rebuilt from the
 * controls on each save. BillStatus (view, add or edit) drives Sub_OperStatus, which enables the
 * toolbar buttons and unlocks the header and grid. Every state change runs the same gates in
 * order: the permission log, the pay-period check on dtpHDate, then a business-rule check on
 * BillOld. Only then does it write through the bill object and redisplay with Sub_ShowBill. A
 * one-shot timer, after the form loads, either shows the current bill or starts a blank one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using BLL;
using Model;
using DAL;
using Pub_Class;
using DBUtility;
using SQLHelper;

using gregn6Lib;


namespace PayM
{
    public partial class HR_InsuranceBookBill : Form
    {
        #region  --变量声明--

        /// <summary>
        /// Shown as the window title and caption label on load, and passed as the bill model to the
        /// print template picker.
        /// </summary>
        public String ModCaption = "保险登记";

        //-- 窗体标签数值 --
        //--  表体定义 --
        #region --表体栏位--
        public const Int16 HTagCol = 0;
        /// <summary>
        /// Column indices into grdMain, 0 to 19, matching the ColumnCount of 20 set in initGrid.
        /// HSnoCol becomes the sum grid's number column on load. IsNullRow, Sub_GridKey and
        /// Sub_WriteInForm use the literal indices 2, 3 and 4 for the ID, code and name columns, so
        /// renumbering these constants means changing those literals too.
        /// </summary>
        public const Int16 HSnoCol = 1;
        /// <summary>
        /// Hidden insurance ID column; a non-zero value here is what decides whether a row is
        /// saved.
        /// </summary>
        public const Int16 HInsuranceIDCol = 2;
        public const Int16 HInsuranceNumberCol = 3;
        public const Int16 HInsuranceNameCol = 4;
        /// <summary>
        /// Together with the three date columns and the remark, this forms the visible input set
        /// handed to initGridLast.
        /// </summary>
        public const Int16 HBookNoCol = 5;
        public const Int16 HBookDateCol = 6;
        public const Int16 HBeginDateCol = 7;
        public const Int16 HEndDateCol = 8;
        public const Int16 HRemarkCol = 9;
        /// <summary>
        /// Source-bill and relation columns stay hidden but are still read on save, so values
        /// loaded into them round-trip to the store unchanged.
        /// </summary>
        public const Int16 HSourceInterIDCol = 10;
        public const Int16 HSourceEntryIDCol = 11;
        public const Int16 HSourceBillNoCol = 12;
        public const Int16 HSourceBillTypeCol = 13;
        public const Int16 HRelationQtyCol = 14;
        public const Int16 HRelationMoneyCol = 15;
        public const Int16 HCloseManCol = 16;
        public const Int16 HEntryCloseDateCol = 17;
        public const Int16 HCloseTypeCol = 18;
        /// <summary>
        /// Hidden and never read on save; each saved entry ID comes from the row position instead.
        /// </summary>
        public const Int16 HEntryIDCol = 19;

        #endregion
        //-- 窗体权限 --
        public const String ModName = "2320";
        public const String ModRightName = "HR_InsuranceBookBill";
        /// <summary>
        /// Permission keys for ClsPub.Security_Log. The Edit key guards add, edit and save; the
        /// Check key guards approve and unapprove; the Close key guards close and restore; the Drop
        /// key guards void and unvoid; the Delete key guards delete.
        /// </summary>
        public const String ModRightNameEdit = "HR_InsuranceBookBill_Edit";
        public const String ModRightNameCheck = "HR_InsuranceBookBill_Check";
        public const String ModRightNameClose = "HR_InsuranceBookBill_Close";
        public const String ModRightNameDelete = "HR_InsuranceBookBill_Delete";
        public const String ModRightNameDrop = "HR_InsuranceBookBill_Drop";
        public const String ModRightNameMoney = "HR_InsuranceBookBill_Money";
        public const String ModRightNameQty = "HR_InsuranceBookBill_Qty";
        //-- 窗体参数 --
        public Boolean BillChange = false;
        /// <summary>
        /// Chooses the button layout in Sub_OperStatus, the branch taken by the first timer tick,
        /// and whether Sub_SaveBill adds or modifies.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID = 0;

        //-- 单据定义--
        public ClsHR_InsuranceBookBill BillNew = new ClsHR_InsuranceBookBill();
        /// <summary>
        /// The persisted bill on screen. Navigation either replaces it with a fresh object or moves
        /// it from record to record, and its omodel.HInterID is the key every state action sends to
        /// the store.
        /// </summary>
        public ClsHR_InsuranceBookBill BillOld = new ClsHR_InsuranceBookBill();
        /// <summary>
        /// Ties grdMain to the grdSum footer once Load has run; its EditStatus flag is set during
        /// F7 handling and cleared by CheckGridCell.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// True only in add and edit mode. Sub_GridKey and grdMain_CellLeave return early while it
        /// is false, and it is passed to the edit-permission test in CellBeginEdit.
        /// </summary>
        public Boolean grdStatus = false;

        /// <summary>
        /// The text box the grid is using for the cell under edit. Its KeyDown handler is attached
        /// when the editor appears and removed when editing ends.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Built by Sub_SetReport from the chosen template just before each preview or print.
        /// </summary>
        private GridppReport Report;
        #endregion

        #region 窗体

        #region HR_InsuranceBookBill

        //-- 构造函数 --
        public HR_InsuranceBookBill()
        {
            // InitializeComponent also enables timer1, whose first tick does the initial display
            // after Load has wired the sum grid.
            InitializeComponent();
        }

        #region--功能函数——

        //-- 清空 --
        public void Sub_ClearBill()
        {
            // Clears every input inside gbUp through the shared helper, then resets the audit
            // labels with the current user as maker, then rebuilds the grid layout.
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);

            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            initGrid();
        }
        //-- 编辑 --
        private void Sub_EditBill()
        {
            // Edit gates run in order: permission, pay period of the bill date, reload, not
            // approved, status no higher than 1, then the shared edit rule. The first failure
            // shows a message and leaves the bill in view mode.
            if (ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.SecurityLog.Modify, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            // Reloads BillOld by its HInterID, so the checks below see the stored state rather
            // than the copy loaded when the bill was first shown.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any HBillStatus above 1 blocks editing; for example, 2 is refused while 0 or 1
            // passes.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许修改", "提示");
                return;
            }
            // Switching to Bill_Edit and refreshing unlocks the header and grid and enables save
            // and abandon, while navigation is disabled.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            this.Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;

            // The bill number stays locked while editing, whereas Sub_AddBill and Sub_CopyBill
            // enable it for a new number.
            txtHBillNo.Enabled = false;
        }
        //-- 删除 --
        private void Sub_DeleteBill()
        {
            // Runs the same gate sequence as editing (permission, period, reload, unapproved,
            // status no higher than 1, shared rule) and then asks for confirmation before
            // deleting.
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.SecurityLog.Modify, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the deleted bill stays on screen and the reason from
                // ClsPub.sExeReturnInfo is shown.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show( "删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                this.BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After a delete, a fresh BillOld has HInterID 0. Sub_Next looks for the bill
                // after the number still in txtHBillNo; if that finds nothing, HInterID stays 0
                // and Sub_Prev tries the one before. If both fail, the form is cleared. These
                // checks rely on a successful move setting HInterID.
                BillOld = new ClsHR_InsuranceBookBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    this.Sub_ClearBill();
                }
                // Whatever bill ends up shown, the form returns to view mode.
                BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                this.Sub_OperStatus();
            }
        }

        /// <summary>
        /// Stores the current grdMain column widths under this form's Name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion and removal go through oSumGrid, so the footer grid stays in step with
        /// grdMain.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
            
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Restores the default column layout stored for this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);

     
        }


        //-- 放弃 --
        private void Sub_AbandonBill()
        {
            // Acts only in add or edit mode. After confirmation it drops the unsaved input by
            // reloading the first bill, or by starting another new bill when none exist.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add ||
                BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region --窗体本身方法：Paint、Controls.Location--
        /// <summary>
        /// Draws a one-pixel gray underline along the bottom edge of each audit label in panel2.
        /// For example, txtHMaker at (71,13) sized 98×15 gets a line from (71,28) to (169,28).
        /// </summary>
        private void HR_InsuranceBookBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }
        private void Sub_ControlLocation()
        {
           
        }
        /// <summary>
        /// Connects oSumGrid to grdMain and grdSum with HSnoCol as the number column; the timer
        /// tick and the grid events depend on this wiring.
        /// </summary>
        private void HR_InsuranceBookBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            // Replaces the designer's window text and caption with ModCaption.
            this.Text = this.ModCaption;
            lblCaption.Text = this.ModCaption;

        }
        #endregion
        //-- 定位 -- 
        private void Sub_First()
        {
            // Starts from a fresh BillOld and loads the first bill. When the store has none, this
            // falls through to Sub_AddBill, so the form is never left without a bill.
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            this.BillOld = new ClsHR_InsuranceBookBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }
        private void Sub_Prev()
        {
            // Moves relative to the number in txtHBillNo using the existing BillOld; when there is
            // no earlier bill, BillOld and the screen stay as they were.
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Next()
        {
            // Mirrors Sub_Prev in the forward direction, again keyed on the text of txtHBillNo.
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Last()
        {
            // Unlike Sub_First, finding no bill here does not start a new one.
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            this.BillOld = new ClsHR_InsuranceBookBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        //-- 审核 --
        private void Sub_CheckBill()
        {
            // Approval runs the permission check, the period check and Fun_AllowCheckBill on
            // BillOld as last loaded, with no reload, then calls CheckBill with its HInterID.
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.SecurityLog.Check, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                // BillChange is set after every successful write, and the redisplay refreshes the
                // audit labels and the button state.
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Unapproval uses the same Check permission key as approval and the same gate order.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.SecurityLog.Check, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        //-- 关闭 --
        private void Sub_CloseBill()
        {
            // Closing is gated by the Close permission key; Sub_Cancel below reverses it under the
            // same key.
            if (ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.SecurityLog.Check, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Restores a closed bill through CancelClose after Fun_AllowCancelBill agrees.
        /// </summary>
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.SecurityLog.Check, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        //-- 作废 --
        private void Sub_Cancelltion()
        {
            // Voiding uses the Drop permission key; once the bill is redisplayed with a delete
            // stamp, Sub_OperStatus locks it down.
            if (ClsPub.Security_Log(ModRightNameDrop, (int)ClsPub.SecurityLog.Check, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a void under the same Drop key, gated by Fun_AllowAbandonCancelltionBill.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDrop, (int)ClsPub.SecurityLog.Check, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region--工具单击事件函数--
        //--新增 --
        private void xz_Click(object sender, EventArgs e)
        {
            // The toolbar handlers below only forward to the Sub_ methods; which of them can fire
            // is decided by the Enabled flags that Sub_OperStatus sets.
            Sub_AddBill();
        }
        //--修改 --
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }
        //-- 删除 --
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        //-- 保存 --
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }
        //-- 放弃 --
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }
        //-- 审核 --
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        //-- 反审核 --
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        //-- 关闭 --
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }
        //-- 恢复 --
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        //-- 作废 --
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        //-- 还原 --
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        //-- 首张 --
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }
        //-- 上一张 --
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }
        //-- 下一张 --
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }
        //-- 末张 --
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }
        //-- 退出 --
        private void tc_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves the grid layout.
            this.Close();
        }
        #endregion

        #region --単元状态及按钮控制--
        //-- 输入单元状态，根据 True 或 False --
        private void Sub_LrtextStatus(Boolean TextEnabled)
        {
            // Disabling gbUp locks every header input at once, including txtHBillNo and the
            // employee picker. Whether grid cells can be edited is governed separately through
            // grdStatus; the back color only signals the mode.
            if (TextEnabled == true)
            {
                this.gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        #endregion

        #region --复制--
        /// <summary>
        /// Copy switches to add mode but keeps the header and grid as displayed. It issues a fresh
        /// bill number and clears the audit labels, so saving creates a new record through AddBill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion

        #region --定时器--
        /// <summary>
        /// Disables itself first, so it runs only once. If BillStatus is Bill_View on the first
        /// tick, the bill in BillOld is displayed; any other status opens a blank new bill and
        /// syncs the footer grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_View)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        #endregion
        #region --窗体关闭事件--
        /// <summary>
        /// Saves the column layout under the form name on every close, whether through the exit
        /// button or the window frame.
        /// </summary>
        private void HR_InsuranceBookBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        #endregion
        #endregion
        #region 表外公共方法

        //-- 新增 --
        private void Sub_AddBill()
        {
            // Sub_AddBill replaces both bill objects, enters add mode and clears the form. It
            // generates the bill number last because Sub_ClearBill empties gbUp, which contains
            // txtHBillNo.
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            BillNew = new ClsHR_InsuranceBookBill();
            BillOld = new ClsHR_InsuranceBookBill();
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            this.Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        //--控制按钮状态--
        public void Sub_OperStatus()
        {
            // Sets Enabled on every toolbar button for the current BillStatus; the menu items
            // under qt are not touched here.
            Image oldImage = pic1.Image;
            pic1.Image = null;
            if (oldImage != null) oldImage.Dispose();
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_View:
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;

                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;

                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    fz.Enabled = true;

                    // For an unapproved bill, approve, edit and delete are available and no status
                    // stamp is shown.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // A void marker overrides the branches above and disables every editing and
                    // approval button, showing the Deleted image.
                    if (txtHDeleteMan.Text.Trim() != "")
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");

                    }
                    // In view mode both the header and the grid stay read-only.
                    Sub_LrtextStatus(false);

                    this.grdStatus = false;
                    break;

                // Add and Edit enable the same set: row editing, save and abandon. Navigation,
                // approval, copy and preview are disabled, so the user must save or abandon first.
                case ClsPub.Enum_BillStatus.Bill_Add:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
               
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;

                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
            

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;

                case ClsPub.Enum_BillStatus.Bill_Edit:

                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;

                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                   
                    Sub_LrtextStatus(true);

                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }
        #endregion

        #region 保存
 
        //-- 单据保存是否允许 --
        private Boolean Sub_AllowSave()
        {
            // ClsPub.isLong on the Tag gives 0 when no employee was picked. cmdHEmpID_TextChanged
            // also resets the Tag to "0" whenever the name box is cleared.
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
               
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            
           
            // The duplicate-number check receives the trimmed number, the current status and
            // BillOld's HInterID.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            //只判断已经输入保险类型的行
            bool IsHave = false;
            // At least one row must have a non-zero insurance ID in column 2. The save loop
            // keeps rows by the non-zero ID in column 2; the F7 lookup fills or clears both
            // together.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                { IsHave = true; break; }
            }
            if (!IsHave)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_InsuranceItem_View oInsurance = new DAL.ClsGy_InsuranceItem_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.Sub_ClearBill();
            if (oEmp.GetInfoByID(this.BillOld.omodel.HEmpID))
            {
                this.txtHEmpID.Text = oEmp.omodel.HName;
                this.txtHEmpID.Tag = oEmp.omodel.HItemID.ToString();
            }
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            this.txtHMaker.Text = this.BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = this.BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = this.BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = this.BillOld.omodel.HCloseMan;
            this.txtHCloseDate.Text = this.BillOld.omodel.HCloseDate;
            this.txtHDeleteMan.Text = this.BillOld.omodel.HDeleteMan;
            this.txtHDeleteDate.Text = this.BillOld.omodel.HDeleteDate;
            this.txtHUpDater.Text = this.BillOld.omodel.HUpDater;
            this.txtHUpDateDate.Text = this.BillOld.omodel.HUpDateDate;
            int i = 0;
            foreach (Model.ClsHR_InsuranceBookBillSub model in this.BillOld.DetailColl)
            {
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[HInsuranceIDCol].Value = model.HInsuranceID;
                this.grdMain.Rows[i].Cells[HBookNoCol].Value = model.HBookNo;
                this.grdMain.Rows[i].Cells[HBookDateCol].Value = model.HBookDate;
                this.grdMain.Rows[i].Cells[HBeginDateCol].Value = model.HBeginDate;
                this.grdMain.Rows[i].Cells[HEndDateCol].Value = model.HEndDate;
                this.grdMain.Rows[i].Cells[HRemarkCol].Value = model.HRemark;
                this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value = model.HSourceInterID;
                this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = model.HSourceEntryID;
                this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value = model.HSourceBillNo;
                this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = model.HSourceBillType;
                this.grdMain.Rows[i].Cells[HRelationQtyCol].Value = model.HRelationQty;
                this.grdMain.Rows[i].Cells[HRelationMoneyCol].Value = model.HRelationMoney;
                this.grdMain.Rows[i].Cells[HCloseManCol].Value = model.HCloseMan;
                this.grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = model.HEntryCloseDate;
                this.grdMain.Rows[i].Cells[HCloseTypeCol].Value = model.HCloseType;
                this.grdMain.Rows[i].Cells[HEntryIDCol].Value = model.HEntryID;
                if (oInsurance.GetInfoByID(model.HInsuranceID))
                {
                    this.grdMain.Rows[i].Cells[HInsuranceNumberCol].Value = oInsurance.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HInsuranceNameCol].Value = oInsurance.omodel.HName;
                }
                i++;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Save sequence: permission, period check (which also yields year and period), rebuild
        /// BillNew, validate, copy the header, collect the rows, then AddBill or ModifyBill
        /// depending on BillStatus.
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            ClsHR_InsuranceBookBillSub BillSubInfo = new ClsHR_InsuranceBookBillSub();
            if (ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.SecurityLog.Modify, true, ClsPub.CurUserName) == false)
            {
                return false;
            }
            string sIsTrue = "";
            Int32 iYear = 0, iPeriod = 0;
            //单据生成日期判断
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sIsTrue) == false)
            {
                MessageBox.Show(sIsTrue, "提示");
                return false;
            }
       

            BillNew = new ClsHR_InsuranceBookBill();
            //失去焦点
            lblCaption.Focus();
            // The focus move just above ends any open cell edit, so the typed value is in the grid
            // before validation reads it.
            if (Sub_AllowSave() == false) return false;
            // When editing, the stored HInterID is reused so the modify call targets the same
            // record; in add mode it is left for AddBill.
            if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Modify)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            // Year and period come from Fun_AllowYearPeriod_Pay for dtpHDate, not from the clock.
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();

            // The employee ID comes from the Tag set by the picker; the text box only shows the
            // name.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);

         


            #region 表体、BillNew
            BillNew.DetailColl = new List<ClsHR_InsuranceBookBillSub>();//创建单据保存实体
            
            for (Int32 iRow = 0;iRow<=grdMain.RowCount-1;iRow++)
            {
               
                // Rows with a zero or missing insurance ID are skipped without any message.
                if (ClsPub.isLong(grdMain.Rows[iRow].Cells[HInsuranceIDCol].Value) != 0 )
                {
                    ClsHR_InsuranceBookBillSub BillSub = new ClsHR_InsuranceBookBillSub();
                    // The entry ID is the grid position plus 1, so skipped rows leave gaps. For
                    // example, if rows 0 and 2 are filled and row 1 is blank, the saved entries
                    // are 1 and 3.
                    BillSub.HEntryID = iRow + 1;
                    BillSub.HRemark = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[HRemarkCol].Value);
                    BillSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HSourceInterIDCol].Value);
                    BillSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HSourceEntryIDCol].Value);
                    BillSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[HSourceBillTypeCol].Value);
                    BillSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[HSourceBillNoCol].Value);
                    BillSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HRelationQtyCol].Value);
                    BillSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HRelationMoneyCol].Value);
                    BillSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[HCloseManCol].Value);
                    BillSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[iRow].Cells[HEntryCloseDateCol].Value);
                    BillSub.HCloseType = ClsPub.isBool(grdMain.Rows[iRow].Cells[HCloseTypeCol].Value);
                    BillSub.HInsuranceID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HInsuranceIDCol].Value);
                    BillSub.HBookNo = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[HBookNoCol].Value);
                    // The dates are stored as short date strings, whose format follows the current
                    // culture.
                    BillSub.HBookDate = ClsPub.isDate(grdMain.Rows[iRow].Cells[HBookDateCol].Value).ToShortDateString();
                    BillSub.HBeginDate = ClsPub.isDate(grdMain.Rows[iRow].Cells[HBeginDateCol].Value).ToShortDateString();
                    BillSub.HEndDate = ClsPub.isDate(grdMain.Rows[iRow].Cells[HEndDateCol].Value).ToShortDateString();
                    BillNew.DetailColl.Add(BillSub);
                  
                }
            }
            #endregion

            Boolean IsTrue;
            // Bill_Add inserts; every other status goes to ModifyBill with the HInterID set above.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
            {
                IsTrue = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                IsTrue = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (IsTrue == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!" + "单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the new HInterID (read back from BillNew after
                // AddBill) and the bill is redisplayed. After an edit, the form only returns to
                // view mode, without reloading.
                if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure the form stays in add or edit mode with all input kept, so the user
                // can correct it and save again.
                MessageBox.Show("保存失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion

        #region 表体

        private void initGrid()
        {
            // Sets 20 columns to match the index constants, labels them, and hides the internal
            // ID, source, relation and close columns. initGridLast receives "3,5,6,7,8,9" (code,
            // number, three dates and remark) and "14" (relation quantity).
            this.grdMain.ColumnCount = 20;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HInsuranceIDCol].HeaderText = "保险类型ID";
            grdMain.Columns[HInsuranceNumberCol].HeaderText = "保险类型代码";
            grdMain.Columns[HInsuranceNameCol].HeaderText = "保险类型";
            grdMain.Columns[HBookNoCol].HeaderText = "编号";
            grdMain.Columns[HBookDateCol].HeaderText = "登记日期";
            grdMain.Columns[HBeginDateCol].HeaderText = "开始日期";
            grdMain.Columns[HEndDateCol].HeaderText = "结束日期";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HInsuranceIDCol].Visible = false;
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            Xt_BaseBillFun.initGridLast(HInsuranceNumberCol.ToString() + "," + HBookNoCol.ToString() + "," + HBookDateCol.ToString() + "," + HBeginDateCol.ToString() + "," + HEndDateCol.ToString() + "," + HRemarkCol.ToString(), HRelationQtyCol.ToString(), oSumGrid);
        }

        /// <summary>
        /// 合计行记数
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sTag">1:插;2:删</param>
        private void RowCount(Int32 sRow, Int32 sTag)
        {
        }

        //-- 单据单元格验证 --
        
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for the insurance code column. For any other column it clears
            // oSumGrid.EditStatus and returns true.
            Int32 iRow = oCell.Row;
            Int32 iCol = oCell.Col;
            if (iCol == HInsuranceNumberCol)
            {
                return false;
            }
            else
            {
                oSumGrid.EditStatus = false;
                return true;
            }
        }
       
        //-- 单据表体验证 --
        private bool CheckGridRow(Int32 Row)
        {
            Cell oNullCell = new Cell();

            Int32 iNullCellCol = 0;
            
            return true;
        }
        /// <param name="sKeyCode">按键ASCII</param>
        /// <param name="sRow">当前行</param>
        /// <param name="sCol">当前列</param>
        /// <param name="oEdit">当前编辑框，也是当前单元格编辑模式下的编辑框</param>
        private void Sub_GridKey(Int32 sKeyCode, Int32 sRow, Int32 sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Works only in add or edit mode. F7 opens a lookup for the code column or a date
            // picker for the three date columns; every other key does nothing here.
            ClsGy_InsuranceItem_View oGrdGrd = new ClsGy_InsuranceItem_View();
            if (grdStatus == false)
            {
                return;
            }

            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (Int32)Keys.F7:

                    switch (sCol)
                    {
                        
                       
                        case HInsuranceNumberCol:
                            

                            // The insurance item lookup is opened with an empty filter, so every
                            // item is offered.
                            oGrdGrd.WherePart = "";
                            if (oGrdGrd.RefreshView())
                            {
                                // When a pick is confirmed and found by ID, the ID, code and name
                                // go into columns 2, 3 and 4. The editor text is set to the code
                                // so that committing the edit keeps it instead of what was typed.
                                if (oGrdGrd.GetInfoByID(oGrdGrd.oModel.HItemID))
                                {

                                    grdMain.Rows[sRow].Cells[2].Value = oGrdGrd.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[3].Value = oGrdGrd.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[4].Value = oGrdGrd.omodel.HName;
                                    oEdit.Text = oGrdGrd.omodel.HNumber;
                                }
                                else
                                {
                                    // A failed or cancelled lookup zeroes the ID and blanks the
                                    // code and name, so this row will not be saved.
                                    grdMain.Rows[sRow].Cells[2].Value = 0;
                                    grdMain.Rows[sRow].Cells[3].Value = "";
                                    grdMain.Rows[sRow].Cells[4].Value = "";
                                
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[2].Value = 0;
                                grdMain.Rows[sRow].Cells[3].Value = "";
                                grdMain.Rows[sRow].Cells[4].Value = "";
                                
                            }

                            break;


                        case HBookDateCol:
                            // The picker writes the chosen date into the cell; copying it into the
                            // editor stops the pending edit from overwriting it when it ends.
                            BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HBookDateCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBookDateCol].Value);
                            break;
                        case HBeginDateCol:
                            BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HBeginDateCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBeginDateCol].Value);
                            break;
                        case HEndDateCol:
                            BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HEndDateCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEndDateCol].Value);
                            break;
                       
                    }
                    break;
                case (Int32)Keys.F6:
                    break;
            }
        }

        /// <summary>
        /// 行是否为空
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // A row counts as empty when its insurance ID cell (column 2) reads as zero.
            if (ClsPub.isLong(grdMain.Rows[Row].Cells[2].Value) == 0)
            { return true; }
            return false;
        }

        #endregion

        #region--表体事件函数--

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            Int32 iCol = grdMain.CurrentCell.ColumnIndex;
            // A true result from Xt_BaseBillFun.AllowEdit, given grdStatus, oSumGrid and the
            // column, cancels the edit before it starts.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        //-- 单据表体滚动 --
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the footer grid aligned with grdMain's scroll position and current row.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        //-- 单据表体结束编辑 --
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooking KeyDown here matters because every EditingControlShowing attaches the
            // handler again. Without this, one key press would run Sub_GridKey several times.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (this.EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        //-- 单元格离开 --
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In view mode leaving a cell does nothing.
            if (grdStatus == false)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
            }
        }

        //-- 单据表体滚动线改变 --
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        //-- 单据表体进入编辑状态 --
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors get the KeyDown hook; other editor types do not reach
                // Sub_GridKey.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        //-- 单据编辑框键按下 --
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // e.KeyValue carries the Keys code, which Sub_GridKey compares against Keys.F7.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        //-- 窗体滚动线改变 --
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion

        #region --印刷--
        /// <summary>
        /// Opens the template picker for this bill module. Only when the user confirms with OK is
        /// Report built from the chosen template and shown in print preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp tmpfrm = new Gy_OpenTmp();
            tmpfrm.sBillName = ModName;
            tmpfrm.sBillModel = ModCaption;
            tmpfrm.ShowDialog();

            if (tmpfrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(tmpfrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        //报表编辑后
        private void ReportBeforePostRecord()
        {
            // Fills the template's header fields by name, so the field names here must match those
            // in the template.
            Report.FieldByName("单据号").AsString =txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
        }

        //-- 报表单据数据取得 --
        private void ReportFetchRecordByDataTable()
        {
            // Copies the grid rows into Report through grdPrint, keyed on the insurance code
            // column.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, HInsuranceNumberCol);
        }

        /// <summary>
        /// Opens the template dialog only; nothing is printed afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp tmpfrm = new Gy_OpenTmp();
            tmpfrm.sBillName = ModName;
            tmpfrm.sBillModel = ModCaption;
            tmpfrm.ShowDialog();
        }

        /// <summary>
        /// Same flow as preview, but sends the report straight to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp tmpfrm = new Gy_OpenTmp();
            tmpfrm.sBillName = ModName;
            tmpfrm.sBillModel = ModCaption;
            tmpfrm.ShowDialog();

            if (tmpfrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(tmpfrm.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        #region--选单--
        private void FillSelectData(List<BillSelect> oList)
        { 
            
        }     
        #endregion
        //-- 表单赋值 --
        private void Sub_WriteInForm(DataTable oTable, Int32 i)
        {
         txtHEmpID.Tag=oTable.Rows[0]["HEmpID"].ToString();
         txtHEmpID.Text=oTable.Rows[0]["职员"].ToString();
         grdMain.Rows[i].Cells[0].Value = "*";
         grdMain.Rows[i].Cells[2].Value = oTable.Rows[0]["保险类型"].ToString(); 
        grdMain.Rows[i].Cells[5].Value=oTable.Rows[0]["编号"].ToString();
        grdMain.Rows[i].Cells[6].Value=oTable.Rows[0]["登记日期"].ToString();
        grdMain.Rows[i].Cells[7].Value=oTable.Rows[0]["开始日期"].ToString();
        grdMain.Rows[i].Cells[8].Value=oTable.Rows[0]["结束日期"].ToString();
        

        }
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // On a successful pick, the name goes into the text box and the ID into its Tag.
            // Otherwise the text is cleared, which through TextChanged resets the Tag to "0".
            ClsGy_Employee_View oGrdGrd = new ClsGy_Employee_View();
            if (oGrdGrd.RefreshView())
            {

                txtHEmpID.Text = oGrdGrd.oModel.HName;
                txtHEmpID.Tag = oGrdGrd.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }

        /// <summary>
        /// Typing a name by hand never sets the Tag; only the picker does. Clearing the box resets
        /// the Tag so that Sub_AllowSave rejects the bill.
        /// </summary>
        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim()=="")
            txtHEmpID.Tag = "0";
        }

        /// <summary>
        /// These menu items call the same gated methods as the toolbar, but Sub_OperStatus never
        /// disables them, so they can be used in any mode.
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

        /// <summary>
        /// After the dialog closes, the column visibility stored for this form's Name is applied to
        /// grdMain again.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide HideFrm = new Gy_GridView_Hide();
            HideFrm.KeyItem = this.Name;
            HideFrm.oGrd = grdMain;
            HideFrm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
    }
}
