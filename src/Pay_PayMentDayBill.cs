/*
 * Runs the day-pay bill editor: a header of department, group, date, source type and notes above a
 * grid of employee pay lines, with footer labels for the maker, checker, closer, voider and
 * updater. BillOld holds the bill loaded from storage and drives display, navigation, check, close
 * and void. Sub_SaveBill builds a fresh BillNew from the controls and adds or modifies it.
 * BillStatus (view, add or edit) is the shared mode, and Sub_OperStatus turns it into button
 * states, header locking and the grdStatus flag that the grid handlers read before allowing edits.
 * Load wires oSumGrid to grdMain and grdSum, and the one-shot timer then shows a bill or starts a
 * new one. Lines can also be filled from picked source bills, and printing goes through a report
 * template chosen in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Data.Common;
using System.Data.SqlClient;
using DAL;
using Model;
using DBUtility;
using Pub_Class;
using SQLHelper;
using BLL;
using Pub_Control;

namespace PayM
{
    public partial class Pay_PayMentDayBill : Form
    {
        #region "const"
        /// <summary>
        /// Column indices of grdMain run from 0 to 24. initGrid sets ColumnCount to 25, one past
        /// HEntryIDCol, so a new column needs both a constant here and a larger count there.
        /// Sub_ShowBill writes "*" into HTagCol for every row it fills.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        public const short HEmpTypeCol = 5;
        public const short HPostIDCol = 6;
        public const short HPostNumberCol = 7;
        public const short HPostNameCol = 8;
        public const short HPiecePayCol = 9;
        public const short HTimesPayCol = 10;
        public const short HWorkTimesCol = 11;
        public const short HPayTotalCol = 12;
        public const short HAvghourPayCol = 13;
        public const short HRemarkCol = 14;
        public const short HSourceInterIDCol = 15;
        public const short HSourceEntryIDCol = 16;
        public const short HSourceBillNoCol = 17;
        public const short HSourceBillTypeCol = 18;
        public const short HRelationQtyCol = 19;
        public const short HRelationMoneyCol = 20;
        public const short HCloseManCol = 21;
        public const short HEntryCloseDateCol = 22;
        public const short HCloseTypeCol = 23;
        public const short HEntryIDCol = 24;
        /// <summary>
        /// ModName is the key passed to GetBillSource in Load and to the template dialog as
        /// sBillName. ModCaption becomes the window title, the caption label and the template
        /// dialog's model name.
        /// </summary>
        public const string ModName = "2236";
        public const string ModCaption = "日工资单";
        public const string ModRightName = "Pay_PayMentDayBill";
        public const string ModRightNameEdit = "Pay_PayMentDayBill_Edit";
        /// <summary>
        /// In this class, the Check right guards both check and uncheck, the Close right guards
        /// close and reopen, and the Delete right guards void and unvoid. Each is passed to
        /// ClsPub.Security_Log before the matching helper check runs.
        /// </summary>
        public const string ModRightNameCheck = "Pay_PayMentDayBill_Check";
        public const string ModRightNameClose = "Pay_PayMentDayBill_Close";
        public const string ModRightNameDelete = "Pay_PayMentDayBill_Delete";
        public const string ModRightNameMoney = "Pay_PayMentDayBill_Money";
        public const string ModRightNameQty = "Pay_PayMentDayBill_Qty";
        #endregion
        #region"public module val"
        /// <summary>
        /// Set to true by save, delete, check, close, void and their reversals.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// BillNew is replaced on every save, filled from the controls and sent to AddBill or
        /// ModifyBill. BillOld is the stored bill that is shown, navigated, checked, closed and
        /// voided, and its omodel.HInterID is the key for all of these.
        /// </summary>
        public DAL.ClsPay_PayMentDayBill BillNew = new DAL.ClsPay_PayMentDayBill();
        public DAL.ClsPay_PayMentDayBill BillOld = new DAL.ClsPay_PayMentDayBill();
        /// <summary>
        /// The form mode. Sub_OperStatus handles iBillView, iBillAdd and iBillEdit. At the first
        /// timer tick a bill is shown only when this is already iBillView; in any other mode a new
        /// bill is started.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// Set to true only by the add and edit branches of Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave return at once while it is false, and it is passed to AllowEdit in
        /// grdMain_CellBeginEdit.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// Links grdMain to the one-row total grid grdSum. Load sets its number column and both
        /// grids. The grid handlers call SetSumGrid on it after scroll, column width, row header
        /// and edit changes.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// Type code of the source item being copied in FillSelectData. It is set per item and read
        /// by Sub_WriteInForm for the row written right after.
        /// </summary>
        private string sSourceBillType = "";
        /// <summary>
        /// Text box editor of the cell being edited in grdMain. KeyDown is hooked when the editor
        /// is shown and unhooked in grdMain_CellEndEdit, which also resets this field to null.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;

        /// <summary>
        /// Created anew by Sub_SetReport for each print or preview, so it stays null until the
        /// first of these.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        #endregion


        #region"构造函数"
        public Pay_PayMentDayBill()
        {
            // InitializeComponent also enables timer1, whose first tick loads the initial bill.
            InitializeComponent();
            
        }
        #endregion

        #region"Sub_ClearBill"
        public void Sub_ClearBill()
        {
            // The shared helper resets the header controls inside gbUp. The footer labels are
            // reset here one by one, with the maker set to the current user, as for a new bill.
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
            // initGrid rebuilds the columns and headers of grdMain, so clearing also removes every
            // line.
            this.initGrid();
        }

        #endregion

        #region"编辑"
        /// <summary>
        /// Reloads BillOld by its HInterID before testing, so the tests see the stored state rather
        /// than what the form shows. Edit is refused when a checker is recorded, when HBillStatus
        /// is above 1, or when Fun_AllowEditBill returns false with its reason in k. On success
        /// only the mode changes, and the shown header and lines stay as loaded.
        /// </summary>
        private void Sub_EditBill()
        {
            string k = "";
            bool f = true;
            f = BillOld.ShowBill(BillOld.omodel.HInterID, ref k);
            if (!f)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // f is true only when HChecker is the empty string.
            f = !(BillOld.omodel.HChecker != "");
            if (!f)
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // HBillStatus values of 0 and 1 pass; any higher value is refused.
            f = BillOld.omodel.HBillStatus <= 1;
            if (!f)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            f =  Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许修改", "提示");
            }
            else
            {
                BillStatus = ClsPub.Enum_BillStatus.iBillEdit;
                Sub_OperStatus(); 
                // The current user is shown as updater while editing, and the bill number box is
                // locked so the number cannot change during an edit.
                this.txtHUpDater.Text = ClsPub.CurUserName;
                this.txtHBillNo.Enabled = false;
            }
        }
        #endregion
        #region"删除"

        /// <summary>
        /// Runs the same three tests as Sub_EditBill in the same order, then asks for confirmation
        /// before DeleteBill runs on BillOld's ID. After a successful delete, the form moves to a
        /// neighbouring bill or clears itself.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string k = "";
            bool f = true;
            f = BillOld.ShowBill(BillOld.omodel.HInterID, ref k);
            if (!f)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            f = !(BillOld.omodel.HChecker != "");
            if (!f)
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            f = BillOld.omodel.HBillStatus <= 1;
            if (!f)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            f = Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许删除", "提示");
            }
            else
            {
                // f is false when OK is pressed, so DeleteBill runs only after confirmation.
                f = !(MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
                if (!f)
                {
                    f = BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                    if (!f)
                    {
                        MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        BillChange = true;
                        MessageBox.Show("删除成功", "提示");
                        // A fresh BillOld is created, then Sub_Next searches from txtHBillNo.Text,
                        // which still holds the deleted bill's number. The HInterID tests tell
                        // whether a neighbour was loaded. If not, the previous bill is tried, and
                        // if that also fails the form is cleared.
                        BillOld = new ClsPay_PayMentDayBill();
                        Sub_Next();
                        f = BillOld.omodel.HInterID != 0;
                        if (!f)
                        {
                            Sub_Prev();
                        }
                        f = BillOld.omodel.HInterID != 0;
                        if (!f)
                        {
                            Sub_ClearBill();
                        }
                        // The form always returns to view mode here, whether a neighbour was shown
                        // or the form was cleared.
                        BillStatus = ClsPub.Enum_BillStatus.iBillView;
                        Sub_OperStatus();

                    }
                }
            }

        }
        #endregion


        #region"保存lk"
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column layout of grdMain under the form name. mrlk_Click restores
            // the defaults through DefaultGridView, and FormClosing stores the layout again on
            // every close.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        #endregion
        #region"增行"
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row adding and removal are handed to the helper through oSumGrid, which carries
            // grdMain, grdSum and the number column set in Load.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        #endregion

        #region"删行"
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion
        #region"默认列宽"
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        #endregion


        #region"撤销编辑"
        /// <summary>
        /// Acts only in add or edit mode. After OK it discards the changes by loading the first
        /// bill through Sub_First, and with no stored bill Sub_First starts a new one. In view mode
        /// nothing happens, and Sub_OperStatus keeps the button disabled there.
        /// </summary>
        private void Sub_AbandonBill()
        {
            //撤销编辑
            bool f = (BillStatus == ClsPub.Enum_BillStatus.iBillAdd || BillStatus == ClsPub.Enum_BillStatus.iBillEdit);
            if (f)
            {
                // f is false when OK is pressed, so Sub_First runs only after confirmation.
                f = !(MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
                if (!f)
                {
                    Sub_First();
                }
            }
        }


        /// <summary>
        /// Draws a one-pixel gray underline under each of the ten footer value labels on panel2,
        /// from the bottom-left to the bottom-right corner of the label. For example, txtHMaker at
        /// (71,13) with size 98x15 gets a line from (71,28) to (169,28). The Pen and the Graphics
        /// created here are disposed at the end.
        /// </summary>
        private void Pay_PayMentDayBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            //画笔，设置画笔的颜色
            p.Width = 1;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }
        #endregion
        #region"Sub_ControlLocation  窗体改变自适应函数"
        private void Sub_ControlLocation()
        {
        }
        #endregion

        #region"Pay_PayMentDayBill_Load"
        /// <summary>
        /// Sets the oSumGrid links that initGrid and SetSumGrid use later, sets both titles from
        /// ModCaption, and asks GetBillSource to fill cmbSourceBillType for ModName.
        /// cmdSourceBillNo_Click later compares the combo text with fixed names.
        /// </summary>
        private void Pay_PayMentDayBill_Load(object sender, EventArgs e)
        {

            // NoCol tells oSumGrid that column 1 holds row numbers.
            oSumGrid.NoCol = HSnoCol;//序号列
            oSumGrid.ogrdMain = this.grdMain;//表体grd
            oSumGrid.oGridsum = this.grdSum;//统计行
            this.Text = ModCaption;

            this.lblCaption.Text = ModCaption;
            BLL.ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
        }
        #endregion

        #region"Sub_First 首张处理函数"
        /// <summary>
        /// BillOld is replaced before the lookup. A found first bill is shown in view mode, and if
        /// none is found a new bill is started, which switches to add mode.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.iBillView;
            BillOld = new DAL.ClsPay_PayMentDayBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        #endregion

        #region"Sub_Prev 上张处理函数"
        /// <summary>
        /// Keeps BillOld and searches from the number in txtHBillNo. If nothing is found,
        /// Sub_ShowBill is skipped and the controls keep what they show.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.iBillView;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region"Sub_Next 下张处理函数"
        /// <summary>
        /// Same as Sub_Prev in the other direction. Sub_DeleteBill calls it first to pick the bill
        /// that replaces a deleted one.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.iBillView;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region"Sub_Last 末张处理函数"
        /// <summary>
        /// Like Sub_First, but a failed lookup does not start a new bill. BillOld has already been
        /// replaced by then.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.iBillView;
            BillOld = new DAL.ClsPay_PayMentDayBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region"Sub_CheckBill 审核处理函数"
        /// <summary>
        /// Check flow: the permission test with ModRightNameCheck returns early on refusal, then
        /// Fun_AllowCheckBill gives a reason in k, then CheckBill runs on BillOld's ID. On success
        /// BillChange is set and Sub_ShowBill reloads the bill, which fills the checker labels and
        /// lets Sub_OperStatus show the checked picture.
        /// </summary>
        private void Sub_CheckBill()
        {

            //权限控制
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_OKTag.OkView, true, ClsPub.CurUserName))
                return;

            string k = "";
            bool f = Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许审核", "提示");
            }
            else
            {
                // f is inverted here: it holds false when CheckBill succeeded, and true when the
                // failure message in sExeReturnInfo must be shown.
                f = !BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!f)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        #endregion





        #region"Sub_AbandonCheck 反审核处理函数"
        /// <summary>
        /// Uncheck follows the same flow as Sub_CheckBill. It is guarded by the same Check right,
        /// so one right covers both directions.
        /// </summary>
        private void Sub_AbandonCheck()
        {

            //权限控制
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_OKTag.OkView, true, ClsPub.CurUserName))
                return;

            string k = "";
            bool f = Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许反审核", "提示");
            }
            else
            {
                f = !BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!f)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        #endregion


        #region"Sub_CloseBill关闭函数"
        /// <summary>
        /// Close follows the same flow under the Close right. After the reload, a bill with both
        /// checker and closer set gets the closed picture, and check and uncheck are disabled.
        /// </summary>
        private void Sub_CloseBill()
        {

            //权限控制
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_OKTag.OkView, true, ClsPub.CurUserName))
                return;

            string k = "";
            bool f = Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许关闭", "提示");
            }
            else
            {
                f = !BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!f)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion

        #region"Sub_Cancel 关闭恢复 函数"
        /// <summary>
        /// Reopening follows the same flow under the Close right, using Fun_AllowCancelBill and
        /// CancelClose.
        /// </summary>
        private void Sub_Cancel()
        {

            //权限控制
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_OKTag.OkView, true, ClsPub.CurUserName))
                return;

            string k = "";
            bool f = Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许恢复", "提示");
            }
            else
            {
                f = !BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!f)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion

        #region"Sub_Cancell 作废 函数"
        /// <summary>
        /// Void follows the same flow under the Delete right. After the reload txtHDeleteMan is
        /// filled, so Sub_OperStatus disables edit, delete, check and uncheck and shows the voided
        /// picture.
        /// </summary>
        private void Sub_Cancelltion()
        {

            //权限控制
            if (!ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_OKTag.OkView, true, ClsPub.CurUserName))
                return;

            string k = "";
            bool f = Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许作废", "提示");
            }
            else
            {
                f = !BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!f)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion

        #region"Sub_AbandonCancelltion 撤销作废 函数"
        /// <summary>
        /// Unvoid follows the same flow under the Delete right, using
        /// Fun_AllowAbandonCancelltionBill and AbandonCancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {

            //权限控制
            if (!ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_OKTag.OkView, true, ClsPub.CurUserName))
                return;

            string k = "";
            bool f = Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref k);
            if (!f)
            {
                MessageBox.Show(k + "，不允许恢复正常", "提示");
            }
            else
            {
                f = !BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!f)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion






        #region"新增按钮处理过程"
        /// <summary>
        /// The toolbar handlers below only forward to the Sub_ methods. Their enabled state comes
        /// from Sub_OperStatus, and the 其他 menu items further down reach the same close, check and
        /// void methods.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }
        #endregion

        #region"修改"
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }
        #endregion

        #region"删除"
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        #endregion

        #region"保存处理过程"
        /// <summary>
        /// The bool returned by Sub_SaveBill is ignored here, because every failure path already
        /// shows its own message.
        /// </summary>
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }
        #endregion

        #region"放弃"
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }
        #endregion

        #region"审核"
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        #endregion

        #region"反审"
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #endregion



        #region"关闭"
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }
        #endregion

        #region"关闭恢复"
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        #endregion

        #region"作废"
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        #endregion
        #region"撤销作废"
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        #endregion


        #region"首张"
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }
        #endregion

        #region"上张"
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }
        #endregion

        #region"下张"
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }
        #endregion

        #region"末张"
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }
        #endregion

        #region"退出"
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region"Sub_LrtextStatus  控制单据录入状态"
        /// <summary>
        /// Enables or disables the whole header group and sets the grid colour from
        /// ClsPub.EditColor or ClsPub.ViewColor. The grid's own editing is governed through
        /// grdStatus and AllowEdit, not here.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
                
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        #endregion

        #region"Sub_CopyBill 复制单据"
        /// <summary>
        /// Copying keeps the current header and lines, switches to add mode and gives a new number.
        /// Saving then goes through AddBill and creates a separate bill. The footer labels are
        /// reset, so the copy shows the current user as maker.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.iBillAdd;
            Sub_OperStatus();
            // The number is generated for BillNew.BillType, left editable and given focus, as in
            // Sub_AddBill.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;//是否允许修改单据号
            txtHBillNo.Focus();//光标停留在单据号
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCloseDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            
            
        }
        #endregion

        #region"复制"
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion

        #region"timer1_Tick"
        /// <summary>
        /// One-shot handler: the timer is disabled first, so this body runs only once. If
        /// BillStatus is iBillView at this point, BillOld's bill is shown. Otherwise a new bill is
        /// started and the total row is refreshed; Sub_ShowBill refreshes the total row itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.iBillView)
                Sub_ShowBill();
            else
            {
    
                Sub_AddBill();

                Xt_BaseBillFun.SetSumGrid(oSumGrid);

            }
            
        }
        #endregion


        #region"Pay_PayMentDayBill_FormClosing"
        /// <summary>
        /// The column layout is saved on every close, as with the bclk button. BillStatus is set to
        /// iBillAdd before the save.
        /// </summary>
        private void Pay_PayMentDayBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.iBillAdd;
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        #endregion

        #region"Sub_AddBill 新增单据"
        /// <summary>
        /// Both bill objects are replaced, so later saves and checks start from empty models.
        /// Sub_OperStatus runs before Sub_ClearBill, so the buttons and header unlock before the
        /// controls are reset. The new number is written after the clear.
        /// </summary>
        private void Sub_AddBill()
        {

            BillNew = new ClsPay_PayMentDayBill();
            BillOld = new ClsPay_PayMentDayBill();
            BillStatus = ClsPub.Enum_BillStatus.iBillAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;//是否允许修改单据号
            txtHBillNo.Focus();//光标停留在单据号
        }
        #endregion

        /// <summary>
        /// The new picture is assigned before the old one is disposed, so the PictureBox never
        /// holds a disposed image. Image.FromFile keeps its file open until the image is disposed,
        /// and disposing the old image releases that file. An empty path clears the picture.
        /// </summary>
        private void Sub_SetPicImage(string sPath)
        {
            Image oOldImage = this.pic1.Image;
            this.pic1.Image = sPath == "" ? null : Image.FromFile(sPath);
            if (oOldImage != null)
            {
                oOldImage.Dispose();
            }
        }

        /// <summary>
        /// Sets toolbar buttons, header locking and grdStatus from BillStatus. In view mode the
        /// picture follows the footer labels. An unchecked bill shows no picture. A bill that is
        /// checked and not closed shows Checked.jpg and allows uncheck. A bill that is checked and
        /// closed shows Closed.jpg and allows neither check nor uncheck. The add and edit cases set
        /// identical states.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.iBillView:
                    this.yl.Enabled = true;// '打印预览
                    this.xz.Enabled = true;// '新增
                    this.xg.Enabled = true;// '修改
                    this.sc.Enabled = true;// '删除
                    this.AddRow.Enabled = false;// '增行
                    this.DelRow.Enabled = false;// '删行
                    this.bc.Enabled = false;// '保存
                    this.fq.Enabled = false;// '放弃
                    this.sz.Enabled = true;// '首张
                    this.syz.Enabled = true;// '上张
                    this.xyz.Enabled = true;// '下张
                    this.mz.Enabled = true;// '末张
                    this.tc.Enabled = true;// '退出
                    this.fz.Enabled = true;
                    // The branch reads the label text rather than BillOld, so the labels must be
                    // filled first, as Sub_ShowBill does before calling here. A bill with a closer
                    // but no checker takes this unchecked branch.
                    if (this.txtHChecker.Text.Trim() == "")//未审核
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        Sub_SetPicImage("");
                    }
                    else//已审核
                    {
                        if ((this.txtHCloseMan.Text.Trim() == "") && (this.txtHChecker.Text.Trim() != ""))
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            Sub_SetPicImage(ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            Sub_SetPicImage(ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                    }
                    //如果是已作废的单据
                    if (txtHDeleteMan.Text.Trim() != "")
                    {
                        this.xg.Enabled = false; this.sc.Enabled = false; this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false; this.bc.Enabled = false;
                        this.fq.Enabled = false; this.sh.Enabled = false; this.qsh.Enabled = false;
                        this.pic1.Visible = true; Sub_SetPicImage(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    
                    Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.iBillAdd:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    pic1.Visible = false;
                    Sub_SetPicImage("");
                    break;
                case ClsPub.Enum_BillStatus.iBillEdit:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    pic1.Visible = false;
                    Sub_SetPicImage("");
                    break;
            }
        }

        #region"Sub_AllowSave 保存前检验不允许为空函数"
        /// <summary>
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            // Reloads BillOld by its HInterID. On failure the message is shown and the controls
            // and button states are left as they were.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Sub_ClearBill calls initGrid, so the previous lines are gone before the grid is
            // refilled.
            Sub_ClearBill();
            this.txtHDeptID.Text = BillOld.omodel.HDeptName;
            // Tag receives the ID as text. Sub_AllowSave and Sub_SaveBill read it back with
            // isLong, while the box shows only the name.
            this.txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            this.txtHGroupID.Text = BillOld.omodel.HGroupName;
            this.txtHGroupID.Tag = BillOld.omodel.HGroupID.ToString();
            this.txtHBillNo.Text = BillOld.omodel.HBillNo;
            this.dtpHDate.Value = BillOld.omodel.HDate;
            this.txtHRemark.Text = BillOld.omodel.HRemark;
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
            // A row is added whenever i reaches RowCount - 1, which keeps a spare row after the
            // last one written. Starting from 0 rows: at i=0 one row is added, at i=1 another.
            // Starting from 10 rows, rows are added only from i=9 on, giving 11 rows.
            foreach (Model.ClsPay_PayMentDayBillSub m in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                    grdMain.Rows.Add();
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HEmpIDCol].Value = m.HEmpID.ToString();
                // The employee number is looked up by ID, and on a miss its cell stays empty. The
                // name comes from the stored line. For the post, both number and name come from
                // the lookup.
                if (oEmp.GetInfoByID(m.HEmpID))
                {
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                }
                grdMain.Rows[i].Cells[HEmpNameCol].Value = m.HEmpName;
                grdMain.Rows[i].Cells[HEmpTypeCol].Value = m.HEmpType;
                grdMain.Rows[i].Cells[HPostIDCol].Value = m.HPostID.ToString();
                if (oPost.GetInfoByID(m.HPostID))
                {
                    grdMain.Rows[i].Cells[HPostNumberCol].Value = oPost.omodel.HNumber;
                    grdMain.Rows[i].Cells[HPostNameCol].Value = oPost.omodel.HName;
                }
                grdMain.Rows[i].Cells[HPiecePayCol].Value = m.HPiecePay.ToString();
                grdMain.Rows[i].Cells[HTimesPayCol].Value = m.HTimesPay.ToString();
                grdMain.Rows[i].Cells[HWorkTimesCol].Value = m.HWorkTimes.ToString();
                grdMain.Rows[i].Cells[HPayTotalCol].Value = m.HPayTotal.ToString();
                grdMain.Rows[i].Cells[HAvghourPayCol].Value = m.HAvghourPay.ToString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = m.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = m.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = m.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = m.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = m.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = m.HRelationQty.ToString();
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = m.HRelationMoney.ToString();
                grdMain.Rows[i].Cells[HCloseManCol].Value = m.HCloseMan;
                // The close date is shown as a short date string, and Sub_SaveBill reads it back
                // with isDate.
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = m.HEntryCloseDate.ToShortDateString();
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = m.HCloseType;
                grdMain.Rows[i].Cells[HEntryIDCol].Value = m.HEntryID.ToString();
                i++;
            }
            // Totals are refreshed after all rows are written. Sub_OperStatus then sets the
            // buttons from the footer labels filled above.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// Tests, in order: group chosen, department chosen, bill number not a duplicate, at least
        /// one filled line. The first failure shows a message and returns false. A Tag of "0", or
        /// any Tag that isLong turns into 0, counts as not chosen.
        /// </summary>
        private bool Sub_AllowSave()
        {
            bool f;
            int i;

            f = true;
            if (Pub_Class.ClsPub.isLong(this.txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            // IsExistBillNo receives the trimmed number, the current mode and BillOld's ID. f ends
            // up true when no duplicate is reported.
            f = !BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID);
            if (!f)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

           
            //判断空行
            f = false;
            // A row counts as filled when IsNullRow finds a value in its employee ID column. That
            // is the same column Sub_SaveBill uses to pick the rows it saves.
            for (i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    f = true;
                    break;
                }
            }
            if (!f)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }
        #endregion

        #region"保存单据Sub_SaveBill"
        private bool Sub_SaveBill()
        {
            string k;
            Model.ClsPay_PayMentDayBillSub  hDetail  = new Model.ClsPay_PayMentDayBillSub();
            BillNew = new ClsPay_PayMentDayBill();
            this.lblCaption.Focus();//让光标离开最后编辑的文本框

            if (!Sub_AllowSave())
                return false;

            // In edit mode BillNew takes BillOld's ID, so ModifyBill updates that stored bill. In
            // add mode the ID is left as the fresh object has it.
            if (BillStatus == ClsPub.Enum_BillStatus.iBillEdit)//修改单据时，需要赋值
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.iBillAuter)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            //获取会计期间
            k = "";
            int h = 0;
            int j = 0;
            // h and j receive the year and period for the bill date. A refused date stops the save
            // with the helper's message from k.
            bool f = Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref h, ref j, ref k);
            if (!f)
            {
                MessageBox.Show(k, "提示");
                return false;
            }
            BillNew.omodel.HYear = h;
            BillNew.omodel.HPeriod = j;
            //赋表头
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // Group and department IDs come from the Tag of each box, and their names from the box
            // text.
            BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(this.txtHGroupID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HDeptName = Pub_Class.ClsPub.isStrNull(this.txtHDeptID.Text);
            BillNew.omodel.HGroupName  = Pub_Class.ClsPub.isStrNull(this.txtHGroupID.Text);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(this.txtHInnerBillNo.Text);

            //赋表体
            BillNew.DetailColl = new List<ClsPay_PayMentDayBillSub>();
            // Only rows with a nonzero employee ID become detail lines. HEntryID is the grid
            // position plus one, so with rows 0 and 2 filled and row 1 empty the saved entry IDs
            // are 1 and 3.
            for (int i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    hDetail = new ClsPay_PayMentDayBillSub();
                    hDetail.HEntryID =i+1;
                    hDetail.HRemark =Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    hDetail.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    hDetail.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    hDetail.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    hDetail.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    hDetail.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    hDetail.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    hDetail.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    hDetail.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    hDetail.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    hDetail.HEmpID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    if (hDetail.HEmpID == 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i+ 1) + "行，职员不能为空"); return false;
                    }
                    
                    hDetail.HPostID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HPostIDCol].Value);
                    hDetail.HEmpName = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNameCol].Value);
                    hDetail.HEmpType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpTypeCol].Value);
                    // The pay and hours columns are read with isSingle, while the relation
                    // quantity and money are read with isDoule.
                    hDetail.HPiecePay = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HPiecePayCol].Value);
                    hDetail.HTimesPay = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HTimesPayCol].Value);
                    hDetail.HWorkTimes = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HWorkTimesCol].Value);
                    hDetail.HPayTotal = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HPayTotalCol].Value);
                    hDetail.HAvghourPay = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HAvghourPayCol].Value);
                    
                    
                
                    BillNew.DetailColl.Add(hDetail);
                }
            }

            // Add mode calls AddBill. Every other mode calls ModifyBill with the ID copied from
            // BillOld above.
            if (BillStatus == ClsPub.Enum_BillStatus.iBillAdd)//新增单据  调用base类保存方法
            {
                f = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else//修改
            {
                f = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (f)//保存成功
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                // After an add, the ID carried by BillNew is copied into BillOld and the bill is
                // reloaded, so the form shows the stored values. After an edit, the mode only
                // switches to view and the grid keeps the values as typed.
                if (BillStatus == ClsPub.Enum_BillStatus.iBillAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.iBillView;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.iBillEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.iBillView;
                }
                // Buttons and header locking are refreshed for the mode set just above.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            
        }
        #endregion

        #region"Sub_SetGridView  设置GRID的显示"
        /// <summary>
        /// 设置GRID的显示
        /// </summary>
        private void initGrid()
        {
            
            // 25 columns cover the constants 0 to 24.
            grdMain.ColumnCount =25;
            //设置显示的数据格式
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            //设置列头
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HEmpTypeCol].HeaderText = "职员工资类型";
            grdMain.Columns[HPostIDCol].HeaderText = "岗位ID";
            grdMain.Columns[HPostNumberCol].HeaderText = "岗位代码";
            grdMain.Columns[HPostNameCol].HeaderText = "岗位";
            grdMain.Columns[HPiecePayCol].HeaderText = "计件工资";
            grdMain.Columns[HTimesPayCol].HeaderText = "计时工资";
            grdMain.Columns[HWorkTimesCol].HeaderText = "上班时间";
            grdMain.Columns[HPayTotalCol].HeaderText = "日工资小计";
            grdMain.Columns[HAvghourPayCol].HeaderText = "平均小时工资";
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
            //隐藏列
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HPostIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
           

            string a, b;
            // Both lists are comma-separated column indices. With the constants above, a is
            // "3,5,7,9,10,11,12,13,14" and b is "9,10,12". Work times (11) and the average hourly
            // pay (13) are in a but not in b.
            a = HEmpNumberCol.ToString() + "," + HEmpTypeCol.ToString() + "," + HPostNumberCol.ToString() + "," + HPiecePayCol.ToString() + "," + HTimesPayCol.ToString() + "," + HWorkTimesCol.ToString() + "," + HPayTotalCol.ToString() + "," + HAvghourPayCol.ToString() + "," + HRemarkCol.ToString();
            b = HPiecePayCol.ToString() + "," + HTimesPayCol.ToString() + "," + HPayTotalCol.ToString();
            
    
            Xt_BaseBillFun.initGridLast(a, b, oSumGrid);

        }
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)// '表体
            {

            }
            else//'BOM
            {

            }
        }
        #endregion
        #region"CheckGridCell 检验当前格是不能修改"
        /// <summary>
        /// Returns false for the employee number column. For any other column it clears
        /// oSumGrid.EditStatus and returns true. Sub_GridKey sets that same flag back to true on
        /// each key.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int sRow;
            int sCol;
            sRow = oCell.Row;
            sCol = oCell.Col;
            if(sCol==HEmpNumberCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        #endregion

        #region"CheckGridRow 检验是否可以写表 ture:验证完成，可以写 false:验证失败，不可往下进行"
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell=new Pub_Class.Cell ();
            int i = 0;
            return true;
        }
        #endregion

        #region"Sub_GridKey 表体Grid键盘处理"
        /// <summary>
        /// Key handling for the cell editor, ignored unless grdStatus is set. F7 in the employee
        /// number column hands the row and the ID, number and name columns to SetGridByEmp. F7 in
        /// the post number column opens the post view with an empty WherePart.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View odView = new DAL.ClsIF_Process_View();

            DAL.ClsIF_Employee_View VIE = new DAL.ClsIF_Employee_View();
            DAL.ClsGy_Post_View  PivView= new DAL.ClsGy_Post_View();
            if (!this.grdStatus)
                return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HEmpNumberCol:
                            BLL.ClsBaseSelect_InterFace.SetGridByEmp(grdMain, sRow,HEmpIDCol,HEmpNumberCol,HEmpNameCol);
                            // The chosen number is copied into the open editor, because the
                            // editor's text becomes the cell value when the edit ends and would
                            // otherwise overwrite the picked value.
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HPostNumberCol:
                            PivView.WherePart = "";
                            if (PivView.RefreshView())
                            {
                                this.grdMain.Rows[sRow].Cells[HPostIDCol].Value = PivView.oModel.HItemID.ToString();
                                this.grdMain.Rows[sRow].Cells[HPostNumberCol].Value = PivView.oModel.HNumber;
                                this.grdMain.Rows[sRow].Cells[HPostNameCol].Value = PivView.oModel.HName;
                                // As with the employee, the editor text is set so the picked
                                // number survives the end of the edit.
                                oEdit.Text = PivView.oModel.HNumber;
                            }
                            else
                            {
                                // When the post view returns false, the ID becomes 0 and the
                                // number and name are emptied, while the editor keeps its text.
                                this.grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HPostNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                            }
                            break;
      
                    }
                    break;
                case (int)Keys.F6:
                    break;
            }
        }
        #endregion
        #region"IsNullRow  检测是否是空行"
        /// <summary>
        /// Empty-row test keyed on the employee ID column, as used by Sub_AllowSave.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, this.grdMain);
        }
        #endregion
        #region"grdMain_CellBeginEdit"
        /// <summary>
        /// The edit is cancelled when AllowEdit returns true for the current grdStatus, oSumGrid
        /// and the current column index.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = this.grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(this.grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region"grdMain_Scroll"
        /// <summary>
        /// After a scroll the total row is refreshed, and oSumGrid shows the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion

        #region"grdMain_CellEndEdit"
        /// <summary>
        /// The KeyDown handler is removed here because DataGridView reuses the same editing control
        /// for later cells. Without this, every edit would add another subscription, and one F7
        /// would run Sub_GridKey several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        #endregion

        #region"grdMain_CellLeave"
        /// <summary>
        /// Does nothing outside add or edit mode. Otherwise it refreshes totals and runs the row
        /// test on the cell oSumGrid last recorded.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

            if (!this.grdStatus)
                return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }

        #endregion


        #region"grdMain_ColumnWidthChanged"
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion


        #region"grdMain_EditingControlShowing"
        /// <summary>
        /// Only text box editors are hooked, so F7 lookups work only in text columns.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }


        #endregion

        #region"EditingControl_KeyDown"
        /// <summary>
        /// Passes the key as an int together with the current row and column, and the editor so
        /// Sub_GridKey can update its text.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        #endregion

        #region"grdMain_RowHeadersWidthChanged"
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            //当GRID显示滚动条时才会执行此处代码,本来不显示滚动条的，但由于这个影响统计行的位置，因此这里进行控制
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            
        }

        #endregion

        #region"yl  预览单据"
        /// <summary>
        /// The dialog receives ModName and ModCaption. Only when it returns OkView is the chosen
        /// template path loaded and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oF = new BLL.Gy_OpenTmp();
            oF.sBillName = ModName;
            oF.sBillModel = ModCaption;
            oF.ShowDialog();
            if (oF.OKTag == Pub_Class.ClsPub.Enum_OKTag.OkView)
            {
                Sub_SetReport(oF.sOpenTmp);
                Report.PrintPreview(true);
                
            }
        }       
        #endregion

        #region"ReportBeforePostRecord"
        /// <summary>
        /// The names given to FieldByName must match the field names in the template. The date uses
        /// DateTime.ToString, so it carries the time in the current culture's format. The
        /// department field takes the shown name, not the ID.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            //报表打印字段对应
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        #endregion
        #region"ReportFetchRecordByDataTable"
        private void ReportFetchRecordByDataTable()
        {
        }
        #endregion

        #region"报表设计"
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oF = new BLL.Gy_OpenTmp();
            oF.sBillName = ModName;
            oF.sBillModel = ModCaption;
            oF.ShowDialog();
        }

        #endregion

        #region"打印"
        /// <summary>
        /// Same template dialog as preview, but prints instead of previewing.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oF = new BLL.Gy_OpenTmp();
            oF.sBillName = ModName;
            oF.sBillModel = ModCaption;
            oF.ShowDialog();
            if (oF.OKTag == Pub_Class.ClsPub.Enum_OKTag.OkView)
            {
                Sub_SetReport(oF.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// A new report object is made on each call, and both event handlers are attached to that
        /// instance, so handlers from an earlier print are not carried over.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        #region"FillSelectData匹配源中的数据到目标中"
        /// <summary>
        /// Replaces the lines with the picked source items. Changelock is held true while rows are
        /// added, then released, and the totals are refreshed. initGrid runs first, so a selection
        /// replaces the existing lines rather than adding to them.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet oSet = null;
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            this.initGrid();

            int i = -1;
            foreach (DBUtility.BillSelect pod in oList)
            {
                i = i + 1;
                sSourceBillType = pod.BillType;

                // The type code chooses which view to read, and each query filters by the item's
                // main and sub IDs after passing them through isLong. Codes "1202" and "551" read
                // the same view. A code with no case adds no row.
                switch (pod.BillType)
                {
                    case "1243":
                        this.grdMain.Rows.Add();
                        // DoEvents lets the window repaint between items while a long selection
                        // loads.
                        Application.DoEvents();
                        oSet = oCn.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + ClsPub.isLong(pod.BillMainID) + " and hsubid=" + ClsPub.isLong(pod.BillSubID), "h_v_Kf_MoveStockBillList_K3");
                        Sub_WriteInForm(oSet.Tables[0], i);
                        Application.DoEvents();
                        break;
                    case "1202":
                        this.grdMain.Rows.Add();
                        Application.DoEvents();
                        oSet = oCn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(pod.BillMainID) + " and hsubid=" + ClsPub.isLong(pod.BillSubID), "h_v_Kf_ProductInBillList_K3");
                        Sub_WriteInForm(oSet.Tables[0], i);
                        Application.DoEvents();
                        break;
                    case "85":
                        this.grdMain.Rows.Add();
                        Application.DoEvents();
                        oSet = oCn.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + ClsPub.isLong(pod.BillMainID) + " and hsubid=" + ClsPub.isLong(pod.BillSubID), "h_v_Sc_ICMOBillList_K3");
                        Sub_WriteInForm(oSet.Tables[0], i);
                        Application.DoEvents();
                        break;
                    case "3714":
                        this.grdMain.Rows.Add();
                        Application.DoEvents();
                        oSet = oCn.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + ClsPub.isLong(pod.BillMainID) + " and hsubid=" + ClsPub.isLong(pod.BillSubID), "h_v_Sc_ProcessReportList_Source");
                        Sub_WriteInForm(oSet.Tables[0], i);
                        Application.DoEvents();
                        break;
                    case "551":
                        this.grdMain.Rows.Add();
                        Application.DoEvents();
                        oSet = oCn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(pod.BillMainID) + " and hsubid=" + ClsPub.isLong(pod.BillSubID), "h_v_Kf_ProductInBillList_K3");
                        Sub_WriteInForm(oSet.Tables[0], i);
                        Application.DoEvents();
                        break;
                }
            }

            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Uses only the first row of the result, so the view must return a row with hmainID,
        /// hsubid and 单据号 columns. No employee is written, so such a line is skipped by
        /// Sub_SaveBill until an employee is chosen, for example with F7.
        /// </summary>
        private void Sub_WriteInForm(DataTable  oTable, int i)
        {
            this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value = Pub_Class.ClsPub.isLong(oTable.Rows[0]["hmainID"]);
            this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = Pub_Class.ClsPub.isLong(oTable.Rows[0]["hsubid"]);
            this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["单据号"]);
            this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = sSourceBillType;
        }

       
        #endregion

        /// <summary>
        /// The picker writes into txtHGroupID. Sub_AllowSave later requires a nonzero ID in its
        /// Tag.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByGroup(this.txtHGroupID);
        }

        /// <summary>
        /// Blanking the box resets Tag to "0", so a cleared group makes the save refuse with the
        /// missing-group message.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHGroupID.Text.Trim() == "")
            {
               this.txtHGroupID.Tag = "0";
            }
        }

        /// <summary>
        /// The picker writes into txtHDeptID. Sub_AllowSave later requires a nonzero ID in its Tag.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByDept(this.txtHDeptID);
        }

        /// <summary>
        /// Blanking the box resets Tag to "0", so a cleared department makes the save refuse with
        /// the missing-department message.
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
       

          
        }

        /// <summary>
        /// The combo text is compared with four fixed names. Each match opens its picker with an
        /// empty filter, and when Refresh returns true the picked list goes to FillSelectData. Any
        /// other text opens no picker and leaves the grid unchanged.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                DAL.Cls_S_K3_MoveStockBill os = new Cls_S_K3_MoveStockBill();
                if (os.Refresh(""))
                {
                    FillSelectData(os.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                DAL.Cls_S_K3_ProdInBillList os = new Cls_S_K3_ProdInBillList();
                if (os.Refresh(""))
                {
                    FillSelectData(os.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                DAL.Cls_S_K3_ProdInBillList2 os = new Cls_S_K3_ProdInBillList2();
                if (os.Refresh(""))
                {
                    FillSelectData(os.oBillSelectColl);
                }
            }

            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                DAL.Cls_S_Sc_ProcessReport os = new Cls_S_Sc_ProcessReport();
                if (os.Refresh(""))
                {
                    FillSelectData(os.oBillSelectColl);
                }
            }
 
        }


        #region"Sub_LoadProcPrice"
        private void Sub_LoadProcPrice(int i)
        {

        }
        #endregion

        #region"FindProcPrice"
        /// <summary>
        /// Creates a price controller on each call and returns whatever LoadProcPrice gives for the
        /// material, process and source IDs and the flag.
        /// </summary>
        private double FindProcPrice(Int64 HMaterID, Int64 HProcID, Int64 HSourceID, bool b)
        {
            DAL.ClsGy_ProcPrice_Ctl s = new DAL.ClsGy_ProcPrice_Ctl();
            return s.LoadProcPrice(HMaterID, HProcID, HSourceID, b); 
        }
        #endregion

        /// <summary>
        /// The 其他 menu items call the same methods as the toolbar, so menu and buttons share the
        /// same permission and state tests.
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
        /// After the hide-columns dialog closes, the hidden-column setting stored under the form
        /// name is applied to grdMain with ClsPub.AppPath.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oForm = new BLL.Gy_GridView_Hide();
            oForm.KeyItem = this.Name;
            oForm.oGrd = this.grdMain;
            oForm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(this.grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        private void cx_Click(object sender, EventArgs e)
        {
           
        }

        #region"grdMainData_CF"
        private void grdMainData_CF(int HQty)
        {
            
        }
	    #endregion



        
        #region" txtHGroupID_Leave "
        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Group_View v = new DAL.ClsIF_Group_View();
            // The typed text is looked up as a number. A hit shows the name and sets Tag to the
            // group's ID; a miss clears the box, and the TextChanged handler then resets Tag to
            // "0", unless the box still shows the name of the group in Tag (re-entered box).
            if (v.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                txtHGroupID.Text = v.omodel.HName;
                txtHGroupID.Tag = v.omodel.HItemID.ToString();
            }
            else if (!v.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || v.omodel.HName != txtHGroupID.Text)
            {
                txtHGroupID.Text = "";
            }
        }
        #endregion
        #region" txtHDeptID_Leave "
        /// <summary>
        /// Same rule as the group box. For example, typed text that matches a department number
        /// becomes that department's name, with its ID in Tag. Text that matches no number and
        /// differs from the name of the department already in Tag is cleared, and TextChanged then
        /// resets Tag to "0".
        /// </summary>
        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Department_View v = new DAL.ClsIF_Department_View();
            if (v.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                txtHDeptID.Text = v.omodel.HName;
                txtHDeptID.Tag = v.omodel.HItemID.ToString();
            }
            else if (!v.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || v.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }
        #endregion


    }
}
