/*
 * Drives one leave and outing request form: a header (bill number, date, department, team,
 * supervisor, leave type, time window) and an employee grid whose start and end times give outing
 * minutes and, after the lunch deduction, actual minutes. BillStatus (Browse, AddNew, OldBill)
 * decides through Sub_OperStatus which buttons and inputs are live, and each action that changes
 * it calls Sub_OperStatus or Sub_ShowBill afterwards. BillOld holds the bill on screen, and its
 * HInterID is the key every approve, close, void, delete and navigate call uses; BillNew is
 * rebuilt from the controls on each save. Every workflow action runs the same gates in order: a
 * right check through ClsPub.Security_Log, the period check on dtpHDate, a
 * Xt_BaseBillFun.Fun_Allow* test, and only then the DAL call, whose error text comes back in the
 * shared ClsPub.sExeReturnInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using BLL;
using DBUtility;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_OutApplyBill : Form
    {
        #region --Model
        /// <summary>
        /// Grid column indices. initGrid creates exactly 22 columns (0 to 21) in this order, and
        /// Sub_SaveBill, RowCount, Sub_GridKey and Sub_WriteInForm address cells only through these
        /// constants, so adding or moving a column also means changing the count set in initGrid.
        /// </summary>
        public const short HTagCol = 0;//标识列
        /// <summary>
        /// Matches oSumGrid.NoCol, which Pay_OutApplyBill_Load sets to 1.
        /// </summary>
        public const short HSnoCol = 1;//序号列
        /// <summary>
        /// Key column of a row: Sub_SaveBill skips any row whose value here converts to 0, and
        /// IsNullRow judges emptiness by it. initGrid hides it; the employee lookups in Sub_GridKey
        /// and ProcessCmdKey fill it.
        /// </summary>
        public const short HEmpIDCol = 2;//HEmpID
        public const short HEmpNumberCol = 3;//职员代码列
        public const short HEmpNameCol = 4;//职员名称列
        public const short HBTimesCol = 5;//开始时间列
        public const short HETimesCol = 6;//结束时间列
        /// <summary>
        /// initGrid replaces this column's cells with two-state checkbox cells; Sub_SaveBill reads
        /// it through ClsPub.isBool, and RowCount does not consult it.
        /// </summary>
        public const short HRestFlagCol = 7;//午休标记列
        /// <summary>
        /// Lunch minutes, subtracted by RowCount from the outing minutes; Sub_SaveBill refuses a
        /// negative value.
        /// </summary>
        public const short HRestTimesCol = 8;//午休时间列
        /// <summary>
        /// RowCount fills it with end minus start in minutes, so 09:00 to 11:30 gives 150.
        /// </summary>
        public const short HTimesCol = 9;//外出时间列
        /// <summary>
        /// RowCount sets it to HTimesCol minus HRestTimesCol; with 150 and 30 it holds 120.
        /// </summary>
        public const short HRelTimesCol = 10;// 实际时间列
        public const short HRemarkCol = 11;// 备注列
        /// <summary>
        /// The source and close columns through HCloseTypeCol are hidden by initGrid; Sub_SaveBill
        /// copies their values unchanged into each detail record.
        /// </summary>
        public const short HSourceInterIDCol = 12;// 源单主内码列
        public const short HSourceEntryIDCol = 13;// 源单子内码列
        public const short HSourceBillNoCol = 14;// 源单单号列
        public const short HSourceBillTypeCol = 15;// 源单类型列
        public const short HRelationQtyCol = 16;// 关联数量列
        public const short HRelationMoneyCol = 17;// 关联金额列
        public const short HCloseManCol = 18;// 行关闭人列
        public const short HEntryCloseDateCol = 19;// 关闭时间列
        public const short HCloseTypeCol = 20;// 手工关闭列
        /// <summary>
        /// Hidden; Sub_SaveBill numbers entries from the row position instead of reading this
        /// column.
        /// </summary>
        public const short HEntryIDCol = 21;// 行号列
        #endregion

        /// <summary>
        /// Only builds the designer controls; the grid itself is set up later by initGrid, reached
        /// through Sub_ClearBill.
        /// </summary>
        public Pay_OutApplyBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilt from the controls on every save; after a successful AddBill its HInterID is
        /// copied into BillOld.
        /// </summary>
        public DAL.ClsPay_OutApplyBill BillNew = new DAL.ClsPay_OutApplyBill();
        /// <summary>
        /// The bill on screen. Workflow actions pass BillOld.omodel.HInterID to the DAL, Sub_Prev
        /// and Sub_Next step from it, and the code treats HInterID 0 as no bill loaded.
        /// </summary>
        public DAL.ClsPay_OutApplyBill BillOld = new DAL.ClsPay_OutApplyBill();
        /// <summary>
        /// Set true after each successful approve, unapprove, close, reopen, void, unvoid or save,
        /// and also when a delete fails.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Starts at the enum's default value; timer1_Tick reads it to choose between showing a
        /// bill and starting a new one, so a caller can set it, with BillOld, before the form
        /// opens.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus = new ClsPub.Enum_BillStatus();
        public long KeyID;
        /// <summary>
        /// True only in the AddNew and OldBill states, as set by Sub_OperStatus; Sub_GridKey,
        /// grdMain_CellLeave and the AllowEdit test in grdMain_CellBeginEdit read it.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Assigned in Sub_SetReport before yl_Click and dy_Click preview or print;
        /// ReportBeforePostRecord and ReportFetchRecordByDataTable fill its fields.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// Ties grdMain to the totals grid grdSum once Pay_OutApplyBill_Load sets its fields; the
        /// row, edit and sum helpers of Xt_BaseBillFun all work through it.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// One calendar dialog reused for both time columns in Sub_GridKey; its sDate is set before
        /// each ShowDialog so it opens on the cell's current value.
        /// </summary>
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();
        public void Sub_ClearBill()
        {
            // Empties the header controls in gbUp, blanks the audit labels except the maker, which
            // becomes the current user, and rebuilds the grid with initGrid, so every column and
            // checkbox setting is redone.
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
        private void Sub_EditBill()
        {
            // Switches the loaded bill into OldBill (edit) state after a chain of gates; any gate
            // that fails shows its message and leaves the form in Browse.
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            //资金期初
            string    sError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


            // Reloads the bill by HInterID so the checker and status tests below look at the
            // stored record rather than at what the form last displayed.
            if (BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Statuses 0 and 1 stay editable; any higher value blocks the edit, and Sub_DeleteBill
            // applies the same limit.
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            string mError = "";
            if (Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref mError) == false)
            {
                MessageBox.Show(mError + "，不允许修改", "提示");
                return;
            }

            // The state has to be set before Sub_OperStatus, which reads it to enable save,
            // abandon and the row buttons and to unlock gbUp.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_OldBill;
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked while an existing bill is edited; only Sub_AddBill and
            // Sub_CopyBill unlock it.
            txtHBillNo.Enabled = false;

        }
        private void Sub_DeleteBill()
        {
            // Deletes the loaded bill after the same right, period, reload and status gates as
            // Sub_EditBill plus a confirmation, then moves the view to a neighbouring bill.
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string mError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref mError) == false)
            {
                MessageBox.Show(mError, "提示");
                return;
            }


            if (BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            string sError = "";
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许删除", "提示");
                return;
            }
            if ((MessageBox.Show("确定要删除当前单据？", "提示",
            System.Windows.Forms.MessageBoxButtons.OKCancel,
            System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK))
            {
                //删除指定的单据
                if (BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // BillOld becomes a fresh object while txtHBillNo still shows the deleted
                    // bill's number, which Sub_Next and then Sub_Prev use as their anchor. If
                    // neither loads a bill HInterID stays 0 and the form is cleared; deleting the
                    // last bill in the list finds nothing next, so the previous one is shown.
                    BillOld = new DAL.ClsPay_OutApplyBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Browse and Sub_OperStatus are applied in every branch, including the one
                    // where Sub_ClearBill emptied the form, so the buttons always match what is on
                    // screen.
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse;
                    Sub_OperStatus();
                }
                else
                {
                    BillChange = true;
                    // ClsPub.sExeReturnInfo is read straight after the failing call; it is the
                    // shared ref argument of every DAL call in this form, so a later call may
                    // replace it.
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
            }

        }
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current grdMain column layout under this.Name, which the designer sets to
            // ModRightName; mrlk_Click passes the same key to DefaultGridView.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete take oSumGrid, not grdMain, so they rely on Pay_OutApplyBill_Load
            // having linked it.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        #region --放弃单据
        private void Sub_AbandonBill()
        {
            // Acts only in AddNew or OldBill; after confirmation Sub_First loads the first stored
            // bill, or starts a new one when none exists, so the bill that was being edited is not
            // shown again.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_AddNew || BillStatus == ClsPub.Enum_BillStatus.BillStatus_OldBill)
            {
                if ((MessageBox.Show("单据尚未保存,是否放弃？", "提示",
                                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK))
                {
                    Sub_First();
                }
            }
        }
        #endregion

        private void Pay_OutApplyBill_Paint(object sender, PaintEventArgs e)
        {
            //非明细控件画线
            System.Drawing.Graphics g = panel2.CreateGraphics();
            // Draws a one-pixel gray line along the bottom edge of each of the ten audit labels on
            // panel2. For txtHMaker at (71,13), sized 98 by 15, the line runs from (71,28) to
            // (169,28). It is redrawn on every Paint because drawing through CreateGraphics is not
            // kept between paints.
            Pen p = new Pen(System.Drawing.Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new System.Drawing.Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new System.Drawing.Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new System.Drawing.Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new System.Drawing.Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new System.Drawing.Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new System.Drawing.Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new System.Drawing.Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new System.Drawing.Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new System.Drawing.Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new System.Drawing.Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new System.Drawing.Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();

        }
        private void Sub_ControlLocation()
        {
        }
        private void Pay_OutApplyBill_Load(object sender, EventArgs e)
        {
            // oSumGrid must be wired before any call that takes it (initGrid, AddRow, SetSumGrid);
            // NoCol 1 points at HSnoCol. The caption from ModCaption replaces the designer's
            // window text.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        private void Sub_First()
        {
            // Sub_First and Sub_Last start from a fresh BillOld and ask for the first or last
            // stored bill; when none exists Sub_First opens a new bill, while Sub_Last leaves the
            // form as it is.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse;
            BillOld = new DAL.ClsPay_OutApplyBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        private void Sub_Prev()
        {
            // Prev and Next keep the current BillOld and use the number in txtHBillNo as their
            // anchor, so that text has to match the loaded bill; nothing changes on screen when
            // there is no neighbour.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse;
            BillOld = new DAL.ClsPay_OutApplyBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_CheckBill()
        {
            // Approves the loaded bill: right check with the check right, period check on the
            // header date, Fun_AllowCheckBill, then BillOld.CheckBill; on success the bill is
            // redisplayed through Sub_ShowBill.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            //资金期初
            string sError = "";
            int iDY = 0, iDP = 0;
            // iDY and iDP are filled by the period check, but only Sub_SaveBill stores them; here
            // only the pass or fail result matters.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }
            string mError = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref mError) == false)
            {
                MessageBox.Show(mError + "，不允许审核", "提示");
                return;
            }
            
            // Only BillOld's HInterID goes to the DAL; header and grid values on screen are not
            // sent with it.
            if (BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_AbandonCheck()
        {
            // Reverses approval under the same check right as Sub_CheckBill, with
            // Fun_AllowAbandonCheckBill as its gate.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            //资金期初
            string sError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }
            string mError = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref mError) == false)
            {
                MessageBox.Show(mError + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_CloseBill()
        {
            // Closes the bill under the close right; Sub_Cancel reopens it under that same right.
            // In Browse a non-empty txtHCloseMan makes Sub_OperStatus show the Closed image and
            // disable approval, edit and delete.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            //资金期初
            string sError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }
            string mError = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref mError) == false)
            {
                MessageBox.Show(mError + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_Cancel()
        {
            // Reopens a closed bill; it is gated by Fun_AllowCancelBill and calls
            // BillOld.CancelClose.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            //资金期初
            string sError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }
            string mError = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref mError) == false)
            {
                MessageBox.Show(mError + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_Cancelltion()
        {
            // Voids the bill under the drop right, which Sub_AbandonCancelltion also uses. In
            // Browse a non-empty txtHDeleteMan makes Sub_OperStatus lock editing and show the
            // Deleted image.
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            //资金期初
            string sError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }
            string mError = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref mError) == false)
            {
                MessageBox.Show(mError + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_AbandonCancelltion()
        {
            // Restores a voided bill through Fun_AllowAbandonCancelltionBill and
            // BillOld.AbandonCancelltion, then redisplays it.
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            //资金期初
            string sError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }
            string mError = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref mError) == false)
            {
                MessageBox.Show(mError + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void xz_Click(object sender, EventArgs e)
        {
            // The toolbar handlers only forward to the Sub_ routines; which of them are enabled at
            // any moment is decided by Sub_OperStatus.
            Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            // Closing the form raises FormClosing, which saves the grid layout.
            this.Close();
        }
        /// <summary>
        /// 单据操作
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Locks or unlocks the whole header group gbUp and recolours grdMain; the grid's own
            // editability is gated separately through grdStatus.
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        private void Sub_CopyBill()
        {
            // Turns the bill on screen into a new one: header and grid rows stay, a new number is
            // generated and the audit labels are reset. Because the state is AddNew, Sub_SaveBill
            // takes the AddBill path and does not carry BillOld's HInterID, so the copy is stored
            // as a separate bill.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew;
            Sub_OperStatus();
            // The new number comes from ClsPub.CreateBillCode for BillNew's BillType, the same
            // call Sub_AddBill makes.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo,true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 is enabled in the designer and switches itself off first, so this runs once
            // after the form starts. In Browse it shows the bill set beforehand; in any other
            // state it starts a new bill and lays out grdSum.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void Pay_OutApplyBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew;
            // The grid layout is saved on every close, under the same key as bclk_Click.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void Sub_AddBill()
        {
            // Needs the edit right. Both bill objects are replaced, so BillOld no longer refers to
            // a stored bill; the buttons are switched, the form cleared, and then a fresh number
            // is written into txtHBillNo and unlocked for typing.
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            BillNew = new DAL.ClsPay_OutApplyBill();
            BillOld = new DAL.ClsPay_OutApplyBill();
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

        }
        private void Sub_ClearPic()
        {
            Image oldImage = pic1.Image;
            pic1.Image = null;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }
        //单据状态
        public void Sub_OperStatus()
        {
            // Browse turns view, new, edit, delete, navigation and copy on, row editing, save and
            // abandon off, and locks header and grid. Within Browse the audit labels pick the
            // stamp: no checker allows approve, edit and delete with no image; a checker but no
            // closer allows only unapprove and shows Checked; a closer disables both and shows
            // Closed.
            Sub_ClearPic();
            switch (this.BillStatus)
            {

                case ClsPub.Enum_BillStatus.BillStatus_Browse:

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

                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Image.FromFile throws when the file is absent, so the Checked, Closed
                        // and Deleted images have to exist under ClsPub.AppPath/Pic.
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
                   
                    // A void overrides the stamp chosen above: edit, delete, row, save, abandon
                    // and approval buttons all go off and the Deleted image is shown, whatever the
                    // checker and closer labels hold.
                    if (this.txtHDeleteMan.Text.Trim() != "")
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
                        Sub_ClearPic();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                // AddNew and OldBill set the same buttons: view, new, edit, delete, navigation,
                // approval and copy off, row buttons, save and abandon on, and header and grid
                // unlocked. Exit stays enabled in every state.
                case ClsPub.Enum_BillStatus.BillStatus_AddNew:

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
                case ClsPub.Enum_BillStatus.BillStatus_OldBill:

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
        /// <summary>
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Leave_View oLeave = new DAL.ClsGy_Leave_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            if (oDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = oDept.omodel.HName;
                this.txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";
            }
            if (oGroup.GetInfoByID(BillOld.omodel.HGroupID))
            {
                this.txtHGroupID.Text = oGroup.omodel.HName;
                this.txtHGroupID.Tag = oGroup.omodel.HItemID.ToString();
            }
            else
            {
                this.txtHGroupID.Text = "";
            }
            if (oEmp.GetInfoByID(BillOld.omodel.HMangerID))
            {
                this.txtHMangerID.Text = oEmp.omodel.HName;
                this.txtHMangerID.Tag = oEmp.omodel.HItemID.ToString();
            }
            else
            {
                this.txtHMangerID.Text = "";
            }
            if (oLeave.GetInfoByID(BillOld.omodel.HLeaveID))
            {
                this.txtHLeaveID.Text = oLeave.omodel.HName;
                this.txtHLeaveID.Tag = oLeave.omodel.HItemID.ToString();
            }
            else
            {
                this.txtHLeaveID.Text = "";
            }
            this.txtHBillNo.Text = BillOld.omodel.HBillNo;
            this.dtpHDate.Value = BillOld.omodel.HDate;
            this.txtHRemark.Text = BillOld.omodel.HRemark;
            this.dtpHBeginTime.Value = BillOld.omodel.HBeginTime;
            this.dtpHEndTime.Value = BillOld.omodel.HEndTime;
            this.txtHExplanation.Text = BillOld.omodel.HExplanation;
            this.txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            this.txtHMaker.Text = BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            this.txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            this.txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            this.txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            this.txtHUpDater.Text = BillOld.omodel.HUpDater;
            this.txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            int i = 0;
            foreach (Model.ClsPay_OutApplyBillSub m in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                    grdMain.Rows.Add();
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HEmpIDCol].Value = m.HEmpID.ToString();
                if (oEmp.GetInfoByID(m.HEmpID))
                {
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
                grdMain.Rows[i].Cells[HBTimesCol].Value = m.HBTimes.ToString();
                grdMain.Rows[i].Cells[HETimesCol].Value = m.HETimes.ToString();
                grdMain.Rows[i].Cells[HRestFlagCol].Value = m.HRestFlag;
                grdMain.Rows[i].Cells[HRestTimesCol].Value = m.HRestTimes.ToString();
                grdMain.Rows[i].Cells[HTimesCol].Value = m.HTimes.ToString();
                grdMain.Rows[i].Cells[HRelTimesCol].Value = m.HRelTimes.ToString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = m.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = m.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = m.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = m.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = m.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = m.HRelationQty.ToString();
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = m.HRelationMoney.ToString();
                grdMain.Rows[i].Cells[HCloseManCol].Value = m.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = m.HEntryCloseDate.ToShortDateString();
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = m.HCloseType;
                grdMain.Rows[i].Cells[HEntryIDCol].Value = m.HEntryID.ToString();
                i++;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// 检察当保存时是否可以进行保存
        /// </summary>
        /// <returns>成功返回真，失败返回假</returns>
        private bool Sub_AllowSave()
        {
            #region --检测必要的信息录入正确

            // The Tags hold the chosen record IDs as text, and the TextChanged handlers reset them
            // to "0" when a box is emptied, so 0 here means nothing chosen. Team is tested first,
            // then department, then supervisor, and only the first unset one is reported.
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            
            if (ClsPub.isLong(txtHMangerID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("主管没有选择！", "提示");
                return false;
            }
           
            
            // The bill number is checked together with the current state and BillOld's HInterID; a
            // true result blocks the save.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            #endregion
            #region --检查单据体至少一行数据不为空
            // At least one row must be non-empty by IsNullRow, which looks at the employee ID
            // column; a grid of blank rows is refused.
            bool IsOK = false;//返回真，
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    IsOK = true;
                    break;
                }
            }
            if (IsOK == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            #endregion

            return true;
        }
        /// <summary>
        /// 单据保存时，执行对单据转化，以便生成data
        /// </summary>
        /// <returns></returns>
        private bool Sub_SaveBill()
        {
            // Saves the form: edit right, period check (whose year and period are stored on the
            // bill), Sub_AllowSave, then header and rows are copied into a fresh BillNew and sent
            // to AddBill or ModifyBill. It returns false with a message at the first failed step,
            // and nothing is written until every row passes.
            if (ClsPub.Security_Log(ModRightNameEdit,1,true,ClsPub.CurUserName) == false)
            {
                return false;
            }
            Model.ClsPay_OutApplyBillSub MSub = new Model.ClsPay_OutApplyBillSub();
            string sError = "";
            int iDY = 0, iDP = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iDY, ref iDP, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return false;
            }
            
            BillNew = new DAL.ClsPay_OutApplyBill();
            this.lblCaption.Focus();
            if (Sub_AllowSave() == false)
                return false;

            //修改--暂时只用于修改的时候
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_OldBill)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (this.BillStatus == ClsPub.Enum_BillStatus.BillStatus_OldCopyBill)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;//复制修改需要
            BillNew.omodel.HYear = iDY;
            BillNew.omodel.HPeriod = iDP;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            // Team, department, supervisor and leave type are stored as the IDs in the boxes'
            // Tags, not as their displayed names.
            BillNew.omodel.HGroupID = ClsPub.isLong(this.txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(this.txtHMangerID.Tag);
            BillNew.omodel.HLeaveID = ClsPub.isLong(this.txtHLeaveID.Tag);
            
            BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull( this.txtHInnerBillNo.Text);
            
            // Only fields the user sets are copied; the audit names and dates shown in panel2 are
            // not put into BillNew here.
            BillNew.omodel.HBeginTime = ClsPub.isDate(dtpHBeginTime.Value);
            BillNew.omodel.HEndTime = ClsPub.isDate(dtpHEndTime.Value);
            

            BillNew.DetailColl = new List<Model.ClsPay_OutApplyBillSub>();
            #region --表体
            // Rows whose employee ID converts to 0 are skipped, but HEntryID keeps the grid
            // position: with rows 0 and 2 filled and row 1 empty, the entries get 1 and 3.
            for (int i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                ////检查是否为空列
                if (ClsPub.isLong(grdMain.Rows[i].Cells[Pay_OutApplyBill.HEmpIDCol].Value) != 0)
                {
                    Model.ClsPay_OutApplyBillSub mode = new Model.ClsPay_OutApplyBillSub();
                    mode.HEntryID = i + 1;
                   
                    mode.HRemark      = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HRemarkCol].Value);
                    mode.HSourceInterID      = ClsPub.isLong(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HSourceInterIDCol].Value);
                    mode.HSourceEntryID      = ClsPub.isLong(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HSourceEntryIDCol].Value);
                    mode.HSourceBillType     = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HSourceBillTypeCol].Value);
                    mode.HSourceBillNo       = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HSourceBillNoCol].Value);
                    mode.HRelationQty        = ClsPub.isDoule(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HRelationQtyCol].Value);
                    mode.HRelationMoney      = ClsPub.isDoule(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HRelationMoneyCol].Value);
                    mode.HCloseMan           = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HCloseManCol].Value);
                    mode.HEntryCloseDate     = ClsPub.isDate(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HEntryCloseDateCol].Value);
                    mode.HCloseType          = ClsPub.isBool(this.grdMain.Rows[i].Cells[Pay_OutApplyBill.HCloseTypeCol].Value);

                    mode.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_OutApplyBill.HEmpIDCol].Value);
                    mode.HBTimes = ClsPub.isDate(grdMain.Rows[i].Cells[Pay_OutApplyBill.HBTimesCol].Value);
                    mode.HETimes = ClsPub.isDate(grdMain.Rows[i].Cells[Pay_OutApplyBill.HETimesCol].Value);
                    mode.HRestFlag = ClsPub.isBool (grdMain.Rows[i].Cells[Pay_OutApplyBill.HRestFlagCol].Value);
                    mode.HRestTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[Pay_OutApplyBill.HRestTimesCol].Value);
                    // Negative minutes stop the whole save with the 1-based row number. An end
                    // before the start, such as 14:00 to 13:00, leaves -60 in HTimesCol from
                    // RowCount and is caught by the next test.
                    if (mode.HRestTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，午休时间不能小于0");
                        return false;
                    }
                    mode.HTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[Pay_OutApplyBill.HTimesCol].Value);
                    if (mode.HTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，外出时间不能小于0");
                        return false;
                    }
                    
                    mode.HRelTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[Pay_OutApplyBill.HRelTimesCol].Value);
                    if (mode.HRelTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，实际时间不能小于0");
                        return false;
                    }
                    BillNew.DetailColl.Add(mode);
                }
            }
            #endregion
            // 修改和更新
            bool IsOK = false;
            // AddNew inserts; every other state (OldBill or OldCopyBill) modifies the record with
            // BillNew's HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_AddNew)
            {
                IsOK = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                IsOK = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            //保存成功与失败的处理方法
            if (IsOK)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                //如果是新增则在保存成功之后,将BillStatus 设置成编辑状态,
                //然后再执行调用单据显示的功能---注意必须先设置BillStatus值之后再调用单据显示的模块
                if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_AddNew)
                {
                    //单据设置浏览状态
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID; //根据保存后得到的值赋值给旧值
                    Sub_ShowBill();//显示编辑后的单据                   
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_OldBill)
                {
                    //单据设置浏览状态
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse;
                }
                // Only the AddNew branch reloads the bill; after an edit the form keeps the values
                // as typed and just returns to Browse, and any other state keeps its state.
                Sub_OperStatus();
                return true;
            }
            // The DAL's reason is read from ClsPub.sExeReturnInfo right after the failed call.
            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }
        private void initGrid()
        {
            // The 22 columns must exist before any header or visibility is set, since
            // Columns[index] throws for an index past the count.
            grdMain.ColumnCount = 22;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HBTimesCol].HeaderText = "开始时间";
            grdMain.Columns[HETimesCol].HeaderText = "结束时间";
            grdMain.Columns[HRestFlagCol].HeaderText = "午休标记";
            grdMain.Columns[HRestTimesCol].HeaderText = "午休时间";
            grdMain.Columns[HTimesCol].HeaderText = "外出时间";
            grdMain.Columns[HRelTimesCol].HeaderText = "实际时间";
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
            // Hidden: the tag column, the entry number, the employee ID and every source and close
            // column. Serial number, employee number and name, the two times, the lunch flag and
            // minutes, outing and actual minutes, and the remark stay visible.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;

            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;

            // With the column constants, sStr reads "3,5,6,7,8,9,10,11" and sBillNoSumStr reads
            // "8,9,10", the three minute columns; both go to initGridLast with oSumGrid.
            string sStr = HEmpNumberCol.ToString() + ","
                          + HBTimesCol.ToString() + ","
                          + HETimesCol.ToString() + ","
                          + HRestFlagCol.ToString() + ","
                          + HRestTimesCol.ToString() + ","
                          + HTimesCol.ToString() + ","
                          + HRelTimesCol.ToString() + ","
                          + HRemarkCol.ToString();

            string sBillNoSumStr = HRestTimesCol.ToString() + ","
                          + HTimesCol.ToString() + ","
                          + HRelTimesCol.ToString();
            Xt_BaseBillFun.initGridLast(sStr, sBillNoSumStr, oSumGrid);
            // Only rows present at this point get the checkbox cell; each starts unchecked with
            // value 0 and ThreeState off, so the flag is either set or not.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell CheckCell = new DataGridViewCheckBoxCell();
                CheckCell.ThreeState = false;
                CheckCell.Value = 0;
                CheckCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[Pay_OutApplyBill.HRestFlagCol] = CheckCell;
            }

        }
        private void RowCount(int sRow, int sTag)
        {
           
             // Recomputes one row's minutes; grdMain_CellEndEdit calls it with tag 0 after every
             // edit, whatever column changed. Start and end go through ClsPub.isDate and are
             // subtracted: 09:00 to 11:30 gives 150 in HTimesCol, and with 30 in HRestTimesCol,
             // 120 in HRelTimesCol. Both results are written back as strings.
             if (sTag == 0)
             {
                 double sMoney = 0;
                 double sTaxMoney = 0;
                 System.DateTime sDate1 = ClsPub.isDate(grdMain.Rows[sRow].Cells[Pay_OutApplyBill.HBTimesCol].Value);
                 System.DateTime sDate2 = ClsPub.isDate(grdMain.Rows[sRow].Cells[Pay_OutApplyBill.HETimesCol].Value);
                 TimeSpan oTS = sDate2.Subtract(sDate1);
                 grdMain.Rows[sRow].Cells[Pay_OutApplyBill.HTimesCol].Value = oTS.TotalMinutes.ToString();
                 // sTaxMoney is the outing minutes less the lunch value; a lunch value larger than
                 // the span makes it negative, which Sub_SaveBill then refuses.
                 sTaxMoney = oTS.TotalMinutes - ClsPub.isDoule( grdMain.Rows[sRow].Cells[Pay_OutApplyBill.HRestTimesCol].Value);
                 grdMain.Rows[sRow].Cells[Pay_OutApplyBill.HRelTimesCol].Value = sTaxMoney.ToString();

            }
            else
            {
                double sTotal = 0;
            }

        }



        #region --GridCell 单元格处理后执行调用的方法
        public bool CheckGridCell(Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;
           
            
            // Resets oSumGrid.EditStatus, which Sub_GridKey sets to true whenever it handles a key
            // in an edit state.
            oSumGrid.EditStatus = false;  //完成控件相关值的设置后要将--控件录入状态(文本框的录入状态)改为返回假

            return true;
        }
        /// <summary>
        /// 检查保存时GridRow是否符合要求
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {
            Cell cell = new Cell();
            int iGYCol = 0;
            
            // Always returns true, so grdMain_CellLeave never stops on a row.
            return true;
        }
        #endregion
        #region --GridKey 按键处理
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View otView = new DAL.ClsGy_Employee_View();
            // Handles keys typed into the grid's text editor and does nothing unless grdStatus is
            // true (AddNew or OldBill). F7 opens a chooser for the column under the cursor: the
            // employee list for the number column, the calendar for the start and end columns.
            if (grdStatus == false)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HEmpNumberCol:
                            
                            otView.WherePart = "";
                            if (otView.RefreshView() == true)
                            {
                                if (otView.GetInfoByID(otView.oModel.HItemID) == true)
                                {
                                    // A picked employee fills ID, number and name, then
                                    // SetGridDateTime copies the header's begin and end times into
                                    // this row's time cells. The editor text is set too, because
                                    // ending the edit commits the editor's text into the cell.
                                    // Cancel or a failed lookup empties the three cells and sets
                                    // the ID to 0, so the row counts as empty.
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = otView.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = otView.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = otView.omodel.HName;
                                    ClsPub_BLL.SetGridDateTime(this.dtpHBeginTime.Value, this.dtpHEndTime.Value,
                                        this.grdMain, HEmpIDCol, sRow, HBTimesCol, HETimesCol);
                                    oEdit.Text = otView.omodel.HNumber;

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";


                            }
                            break;
                        case HBTimesCol:
                            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected == true)
                            {
                                // Only the picked date is written (ToShortDateString), so any time
                                // of day that was in the cell is lost before RowCount runs.
                                grdMain.Rows[sRow].Cells[HBTimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                
                            }
                            
                            break;
                        case HETimesCol:
                            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[HETimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected == true)
                            {
                                grdMain.Rows[sRow].Cells[HETimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                
                            }

                            break;
                        
                    }
                    break;

                case (int)Keys.F6:
                    int k;
                    k = sCol;
                    break;
            }

        }
        private bool IsNullRow(int Row)
        {
            // Reports whether the row is empty, judged by the employee ID column; Sub_AllowSave
            // needs at least one row for which this is false.
            if (Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain) == false)
            {
                return false;
            }
            return true;
        }
        #endregion

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true for the current
            // column and grid state; the column comes from CurrentCell, not from e.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol) == true)
            {
                e.Cancel = true;
            }

        }

 
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Every change to grdMain's layout or values (scroll, column or row-header width, cell
            // edit or leave) calls SetSumGrid, so grdSum is redone with it.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Recalculates the edited row, then detaches KeyDown from the editor. DataGridView
            // reuses one editing control across edits, so without the -= each new edit would add
            // another handler and one F7 would run Sub_GridKey several times.
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Outside the edit states nothing is refreshed when a cell is left.
            if (grdStatus == false)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {

            }

        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// The text-box editor of the cell being edited, or null between edits; set in
        /// grdMain_EditingControlShowing, cleared in grdMain_CellEndEdit, and read and written by
        /// ProcessCmdKey.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked; the lunch-flag checkbox cells have no such
                // editor and never reach Sub_GridKey.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)(e.Control);
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value with the current row and column; Sub_GridKey compares it
            // with Keys.F7 and Keys.F6.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// 默认打开固定模版
        /// </summary>
        #region --与报表有关的过程--

        #region --预览
        private void yl_Click(object sender, EventArgs e)
        {
            // Preview and print both ask Gy_OpenTmp for a template under ModName and ModCaption;
            // only when the dialog ends with OKTag_OK is the chosen template loaded through
            // Sub_SetReport and the report shown.
            Gy_OpenTmp oF = new Gy_OpenTmp();
            oF.sBillName = ModName;

            oF.sBillModel = ModCaption;

            oF.ShowDialog();
            if (oF.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oF.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }
        #endregion

        #region -- void ReportBeforePostRecord()--数据分为组头和明细分别赋值
        private void ReportBeforePostRecord()
        {
            // Header fields are looked up by name, so these names have to match fields of the
            // chosen template; department and supervisor go out as the displayed names, not the
            // IDs in their Tags.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;//台头部分用户录入信息
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();//台头部分用户录入信息
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("职员").AsString = this.txtHMangerID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }
        #endregion

        #region --数据填充IReport接口(微软的传串填充模式)--
        private void ReportFetchRecordByDataTable()
        {
            // Detail rows come from grdMain, with the hidden grdPrint passed alongside and
            // HEmpIDCol as the key column.
            BLL.Utility.FillRecordToReport(Report, grdMain,grdPrint, HEmpIDCol);//表体

        }
        #endregion

        #region Report Function
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print but does nothing with its
            // result.
            Gy_OpenTmp oF = new Gy_OpenTmp();
            oF.sBillName = ModName;
            oF.sBillModel = ModCaption;
            oF.ShowDialog();
        }
        #endregion
        #region --打印
        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as yl_Click, but the report is printed instead of previewed.
            Gy_OpenTmp oF = new Gy_OpenTmp();
            oF.sBillName = ModName;
            oF.sBillModel = ModCaption;
            oF.ShowDialog();
            if (oF.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oF.sOpenTmp);
                this.Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        #endregion
        #region --调用源单处理模块--
        private void FillSelectData(List<BillSelect> oList)
        {
            // Rebuilds the grid and fills it from picked source entries. oSumGrid.Changelock is
            // held while rows are added and released before SetSumGrid. iSn advances, and a row
            // is added, only for entries of the one BillType handled here, so each such entry
            // fills the next row.
            DataSet oDataSet = new DataSet();
            SQLHelper.ClsCN  oDBUT = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int iSn = -1;
            //初始化单据
            foreach (BillSelect oBill in oList)
            {
                if (oBill.BillType == "3708")
                {
                    iSn = iSn + 1;
                    grdMain.Rows.Add();
                    // Application.DoEvents lets pending window messages run between rows, before
                    // and after each query.
                    Application.DoEvents();
                    // Each entry is read from h_v_Sc_ICMOSortBillList_Source by its main and sub
                    // IDs; Sub_WriteInForm uses the first row returned.
                    oDataSet = oDBUT.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + oBill.BillMainID + " and hsubid=" + oBill.BillSubID, "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(oDataSet.Tables[0], iSn);
                    Application.DoEvents();
 
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Writes row i from the first row of oTable and marks it with "*" in the tag column.
            // The header department is overwritten on every call, so with several entries the last
            // one's department remains; the outing minutes are taken from the source column named
            // 加班时间.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            grdMain.Rows[i].Cells[ HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[HBTimesCol].Value = ClsPub.isDate( oTable.Rows[0]["开始时间"]);
            grdMain.Rows[i].Cells[HETimesCol].Value = ClsPub.isDate(oTable.Rows[0]["结束时间"]);
            grdMain.Rows[i].Cells[HRestFlagCol].Value = ClsPub.isBool(oTable.Rows[0]["午休标记"]);
            grdMain.Rows[i].Cells[HRestTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["午休时间"]);
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["加班时间"]);
            grdMain.Rows[i].Cells[HRelTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["实际时间"]);
            
        }
        #endregion
        #region -- 班组
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // Each header lookup fills the box's Text with the chosen name and its Tag with the
            // record ID as a string. On cancel only Text is emptied, and the box's TextChanged
            // handler then resets Tag to "0", which Sub_AllowSave reads as not chosen.
            DAL.ClsGy_Group_View oView = new DAL.ClsGy_Group_View();
            if (oView.RefreshView() == true)
            {
                txtHGroupID.Text = oView.oModel.HName;
                txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Text = "";
            }
           
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Also runs on typing, so clearing the box by hand drops the ID; typing a new name
            // leaves Tag as it was until a lookup sets it.
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }
        #endregion
        #region -- 部门
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same pattern as the team lookup; Sub_SaveBill stores this Tag as HDeptID.
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
            if (oView.RefreshView() == true)
            {
                txtHDeptID.Text = oView.oModel.HName;
                txtHDeptID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
           
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }
        #endregion
        #region -- 主管
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            // Same pattern with the employee list; Sub_SaveBill stores this Tag as HMangerID.
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            if (oView.RefreshView() == true)
            {
                txtHMangerID.Text = oView.oModel.HName;
                txtHMangerID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHMangerID.Text = "";
            }
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMangerID.Text.Trim() == "")
            {
                txtHMangerID.Tag = "0";
            }
        }
        #endregion
        #region -- 外出类型
        private void cmdHLeaveID_Click(object sender, EventArgs e)
        {
            // Same pattern with the leave-type list; Sub_SaveBill stores this Tag as HLeaveID.
            DAL.ClsGy_Leave_View oView = new DAL.ClsGy_Leave_View();
            if (oView.RefreshView() == true)
            {
                txtHLeaveID.Text = oView.oModel.HName;
                txtHLeaveID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHLeaveID.Text = "";
            }
        }

        private void txtHLeaveID_TextChanged(object sender, EventArgs e)
        {
            if (txtHLeaveID.Text.Trim() == "")
            {
                txtHLeaveID.Tag = "0";
            }
        }
        #endregion
        #region--执行部门帮助左下角帮助
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in a header box opens a drop-down chooser: ClsPub_BLL.SetXY computes its
            // corner from the form, P1, gbUp and the box, and ClsBaseDownSelect fills the box.
            // Enter reaches this handler because ProcessCmdKey only intercepts it while a grid
            // cell is being edited.
            int mHeight = 0;//左下角形式窗口的左上角的高度
            int mLeft = 0;//左下角形式窗口的左上角的左边
            if (e.KeyCode == Keys.Return)//调用对应文本框的帮助窗口
            {
                ClsPub_BLL.SetXY(this, P1, this.gbUp, this.txtHDeptID, ref mLeft, ref mHeight);
                ClsBaseDownSelect.SetTextByDept(txtHDeptID, mLeft, mHeight);
            }
        }
        #endregion
        #region--执行班组帮助左下角帮助
        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the department box, using the team chooser.
            int mHeight = 0;//左下角形式窗口的左上角的高度
            int mLeft = 0;//左下角形式窗口的左上角的左边
            if (e.KeyCode == Keys.Return)//调用对应文本框的帮助窗口
            {
                ClsPub_BLL.SetXY(this, P1, this.gbUp, this.txtHGroupID, ref mLeft, ref mHeight);
                ClsBaseDownSelect.SetTextByGroup(txtHGroupID, mLeft, mHeight);
            }
        }
        #endregion
        #region--执行职员帮助左下角帮助
        private void txtHMangerID_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the department box, using the employee chooser for the supervisor.
            int mHeight = 0;//左下角形式窗口的左上角的高度
            int mLeft = 0;//左下角形式窗口的左上角的左边
            if (e.KeyCode == Keys.Return)//调用对应文本框的帮助窗口
            {
                ClsPub_BLL.SetXY(this, P1, this.gbUp, this.txtHMangerID, ref mLeft, ref mHeight);
                ClsBaseDownSelect.SetTextByEmployee(txtHMangerID, mLeft, mHeight);
            }
        }
        #endregion

        #region--执行外出类型帮助左下角帮助
        private void txtHLeaveID_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the department box, using the leave-type chooser.
            int mHeight = 0;//左下角形式窗口的左上角的高度
            int mLeft = 0;//左下角形式窗口的左上角的左边
            if (e.KeyCode == Keys.Return)//调用对应文本框的帮助窗口
            {
                ClsPub_BLL.SetXY(this, P1, this.gbUp, this.txtHLeaveID, ref mLeft, ref mHeight);
                ClsBaseDownSelect.SetTextByLeave(txtHLeaveID, mLeft, mHeight);
            }
        }
        #endregion

        #region--单元格回车执行状态
        /// <summary>
        /// Intercepts Enter while a grdMain cell is being edited and returns true, so the grid
        /// never gets that key and does not move to the next row; all other keys, and Enter outside
        /// cell editing, go to base.ProcessCmdKey.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            //如果按下Enter键,而此时焦点处于表体
            bool mJust = false;
            if (keyData == Keys.Enter)
            {
                if (  grdMain.IsCurrentCellInEditMode)
                {
                    mJust = true;
                    if (grdMain.CurrentCell.RowIndex != grdMain.Rows.Count-1)
                    { }
                    else
                    {
                    }

                    if (grdMain.CurrentCell.ColumnIndex == grdMain.CurrentCell.ColumnIndex)
                    {
                        #region--计算当前表体左下角帮助应当在的位置
                        // Estimates where the drop-down opens: start at 40 pixels, add the height
                        // of each displayed row from the current one down to row 1 and the width
                        // of each displayed column from the current one down to column 1, then add
                        // form and grid positions plus 35 vertically. With the cell in row 2,
                        // 23-pixel rows, the form at y 0 and the grid at y 257, the top is
                        // 40+23+23+0+257+35 = 378.
                        int mHeight = 40;
                        int mLeft = 40;
                        //所在行的位置
                        for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                        {
                            if (grdMain.Rows[i].Displayed == true)
                            {
                                mHeight = mHeight + grdMain.Rows[i].Height;
                            }
                        }
                        //左下角帮助位置
                        for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                        {
                            if (grdMain.Columns[i].Displayed == true)
                            {
                                mLeft = mLeft + grdMain.Columns[i].Width;
                            }
                        }
                        int x = this.Location.X;
                        int y = this.Location.Y;
                        int mgrdLeft = grdMain.Location.X;//窗体里面表体的相对位置
                        int mgrdTop = grdMain.Location.Y;

                        mLeft = x + mgrdLeft + mLeft;
                        mHeight = y + mgrdTop + mHeight + 35;
                        #endregion
                        #region --给单元格赋值--
                        //给当前单提格赋值(防止没有用鼠标点击的时候出现的问题)
                        if (EditingControl != null && grdMain.EditingControl == EditingControl)
                        {
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                        }
                        string mValue = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                        #endregion
                        switch (grdMain.CurrentCell.ColumnIndex)
                        {
                            case HEmpNumberCol://执行职员帮助
                                // SetGridByEmp resolves the typed value into HEmpIDCol for this
                                // row. When an ID results, the employee record is read again and
                                // its number and name are written into the cells and the editor,
                                // so ending the edit keeps them.
                                ClsBaseDownSelect.SetGridByEmp(grdMain, mValue, grdMain.CurrentRow.Index, HEmpIDCol, mLeft, mHeight);

                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                                {
                                    if (oView.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)) == true)
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oView.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oView.omodel.HName;
                                        EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();

                                    }
                                }
                                break;
                        }
                        return true;
                    }




                }
            }


            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
        #region --与控制权限有关---
        /// <summary>
        /// ModName and ModCaption go to the template dialog as bill name and model; ModCaption is
        /// also the window and header title.
        /// </summary>
        public const string ModName = "2221";
        public const string ModCaption = "请假申请单";
        /// <summary>
        /// The designer sets the form's Name to ModRightName, so this string is also what SaveGrid,
        /// DefaultGridView, initGridFst and HideGridView receive as this.Name.
        /// </summary>
        public const string ModRightName = "Pay_OutApplyBill";//菜单--权限的时候使用//日志权限
        /// <summary>
        /// Each right is checked through ClsPub.Security_Log before its action: Edit for add, edit
        /// and save, Check for approve and unapprove, Close for close and reopen, Delete for
        /// delete, Drop for void and unvoid.
        /// </summary>
        public const string ModRightNameEdit = "Pay_OutApplyBill_Edit";//编辑权限
        public const string ModRightNameCheck = "Pay_OutApplyBill_Check";//审核和反审核
        public const string ModRightNameClose = "Pay_OutApplyBill_Close";//关闭
        public const string ModRightNameDelete = "Pay_OutApplyBill_Delete";//删除权限
        public const string ModRightNameDrop = "Pay_OutApplyBill_Drop";//作废权限
        public const string ModRightNameMoney = "Pay_OutApplyBill_Money";//与金额有关的调价权限
        public const string ModRightNameQty = "Pay_OutApplyBill_Qty";//与数量有关的调价权限
        #endregion

        #region -- 自动生成单据的方法事件 --
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The drop-down menu items reach the same routines as the toolbar, but Sub_OperStatus
            // never disables them, so only the routines' own right and Fun_Allow* gates stop an
            // action in the wrong state.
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
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lets the user choose hidden columns for grdMain under this.Name, then applies the
            // stored choice with ClsPub.HideGridView.
            Gy_GridView_Hide fm = new Gy_GridView_Hide();
            fm.KeyItem = this.Name;
            fm.oGrd = grdMain;
            fm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);

        } 
        #endregion

        private void dtpHBeginTime_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers call SetGridDateTime with identical arguments, so changing either one
            // pushes the whole header time window into grdMain again.
            ClsPub_BLL.SetGridDateTime(dtpHBeginTime.Value, dtpHEndTime.Value, grdMain, HEmpIDCol, 5, HETimesCol);

        }

        private void dtpHEndTime_ValueChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.SetGridDateTime(dtpHBeginTime.Value, dtpHEndTime.Value, grdMain, HEmpIDCol, 5, HETimesCol);

        }
    
    }
}
