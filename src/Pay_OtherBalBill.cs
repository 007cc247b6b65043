/*
 * Drives the entry and upkeep of one kind of payroll voucher: a header of team, department,
 * employee and pay type, and a grid of lines keyed by worker. BillOld holds the voucher loaded by
 * HInterID, and navigation, edit, delete, approve, close and void all act on it through the
 * business class. BillStatus (browse, add or edit) is the shared state that Sub_OperStatus reads
 * to switch buttons, the header box and grid editing. On save, the header controls and every grid
 * row with a worker ID are copied into a fresh BillNew, which then calls AddBill or ModifyBill.
 * Lookup pickers, F7 and Enter store IDs in text box Tags and hidden grid columns, and those IDs
 * are what gets saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using SQLHelper;
using DAL;
using BLL;
using gregn6Lib;
using Model;

namespace PayM
{
    public partial class Pay_OtherBalBill : Form
    {
        #region 模块权限

        /// <summary>
        /// Column positions in grdMain, which initGrid sizes to 35 columns (0 to 34). Every read
        /// and write of a line goes through these indexes, so the order here must match the grid.
        /// HEmpIDCol is the key column: save and IsNullRow treat a row as a real line only when it
        /// holds a worker ID.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        public const short HMaterIDCol = 5;
        public const short HMaterNumberCol = 6;
        public const short HMaterNameCol = 7;
        public const short HMaterModelCol = 8;
        public const short HProcIDCol = 9;
        public const short HProcNumberCol = 10;
        public const short HProcNameCol = 11;
        public const short HTimesCol = 12;
        public const short HQtyCol = 13;
        public const short HPriceCol = 14;
        public const short HMoneyCol = 15;

        /// <summary>
        /// Hidden link columns for rows filled from production data. They carry task, report and
        /// plan IDs and numbers through to the saved line, next to the generic source and close
        /// fields that follow.
        /// </summary>
        public const short HICMOInterIDCol = 16;
        public const short HICMOBillNoCol = 17;
        public const short HProcReportInterIDCol = 18;
        public const short HProcReportEntryIDCol = 19;
        public const short HProcReportBillNoCol = 20;
        public const short HProcPlanInterIDCol = 21;
        public const short HProcPlanEntryIDCol = 22;
        public const short HProcPlanBillNoCol = 23;
        public const short HRemarkCol = 24;
        public const short HSourceInterIDCol = 25;
        public const short HSourceEntryIDCol = 26;
        public const short HSourceBillNoCol = 27;
        public const short HSourceBillTypeCol = 28;
        public const short HRelationQtyCol = 29;
        public const short HRelationMoneyCol = 30;
        public const short HCloseManCol = 31;
        public const short HEntryCloseDateCol = 32;
        public const short HCloseTypeCol = 33;
        public const short HEntryIDCol = 34;

        //列序号

        public const string ModName = "2206";

        /// <summary>
        /// Used as the window title and caption label in Load, and as the model name given to the
        /// print template picker.
        /// </summary>
        public const string ModCaption = "工资结算单（其他）";

        /// <summary>
        /// Right names checked through ClsPub.Security_Log. Approve and undo approve share the
        /// Check right, close and reopen share Close, and void and undo void share Drop.
        /// </summary>
        public const string ModRightName = "Pay_OtherBalBill";

        public const string ModRightNameEdit = "Pay_OtherBalBill_Edit";
        public const string ModRightNameCheck = "Pay_OtherBalBill_Check";
        public const string ModRightNameClose = "Pay_OtherBalBill_Close";
        public const string ModRightNameDelete = "Pay_OtherBalBill_Delete";
        public const string ModRightNameDrop = "Pay_OtherBalBill_Drop";
        //作废权限
        public const string ModRightNameMoney = "Pay_OtherBalBill_Money";
        /// <summary>
        /// Checked in initGrid: without this right the quantity column is hidden, and without the
        /// Money right both price and money are hidden.
        /// </summary>
        public const string ModRightNameQty = "Pay_OtherBalBill_Qty";

        #endregion

        #region 数据共享区域
        /// <summary>
        /// BillNew is rebuilt from the controls on every save. BillOld is the voucher on screen,
        /// whose omodel.HInterID all status actions and navigation use. Both are replaced by fresh
        /// objects on add, so a new voucher starts with HInterID unset.
        /// </summary>
        public ClsPay_OtherBalBill BillNew = new ClsPay_OtherBalBill();
        public ClsPay_OtherBalBill BillOld = new ClsPay_OtherBalBill();

        /// <summary>
        /// Set to true after any successful approve, close, void, save or their undos, and also
        /// when a delete fails.
        /// </summary>
        public bool BillChange = false;

        /// <summary>
        /// Decides which branch Sub_OperStatus takes and whether Sub_SaveBill calls AddBill or
        /// ModifyBill. The timer tick also reads it to choose between showing a voucher and
        /// starting a new one.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus = new ClsPub.Enum_BillStatus();
        public Int64 KeyID;

        /// <summary>
        /// Ties grdMain to the totals grid grdSum (wired in Load). It is handed to the row add and
        /// delete helpers, sum refreshes and the edit-permission check.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();

        /// <summary>
        /// True only in add or edit state. Sub_GridKey and CellLeave return early when it is false,
        /// and it is passed to AllowEdit when a cell edit starts.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// The text box that is editing the current cell. It is hooked for KeyDown when shown and
        /// unhooked at end of edit, and ProcessCmdKey reads and writes its Text.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// Set by Sub_SetReport from the chosen template just before preview or print.
        /// </summary>
        private GridppReport Report;
        #endregion


        #region 代码编写区域

        /// <summary>
        /// InitializeComponent leaves timer1 enabled, so the first voucher is shown on the first
        /// tick after Load, not here.
        /// </summary>
        public Pay_OtherBalBill()
        {
            InitializeComponent();
        }


        #region 工具方法


        /// <summary>
        /// Resets the header group through the shared helper, puts the current user as maker and
        /// blanks every audit label. Sub_OperStatus reads those labels to decide approved, closed
        /// or voided state. It ends with initGrid, which also re-applies the permission-based
        /// column hiding.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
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
            initGrid();
        }

        #endregion
        #region 单据管理

        #region 编辑

        //修改
        private void Sub_EditBill()
        {
            // Steps run in a fixed order: permission, open pay period for the header date, reload
            // from storage, then the state rules. Only after all of them pass does the form enter
            // edit state.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            // Fails with a message when the date falls outside an open payroll period. iYear and
            // iPeriod are filled by ref but only used by save.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            // Reloads the voucher from storage so the approve and status checks below see its
            // present state rather than what the screen showed when it was loaded.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;

            }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any stored status above 1 blocks editing; for example, status 2 is refused while 0
            // and 1 pass on to the shared edit rule.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            string sMsgInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许修改", "提示");
                return;
            }

            // Switching to edit enables the header and grid. The voucher number box is locked so
            // the saved voucher keeps its number.
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        #endregion
        #region 删除
        /// <summary>
        /// Uses the same permission, period, reload and state gates as edit, then asks for
        /// confirmation before deleting by HInterID.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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

            string sMsgInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // A failed delete leaves the voucher on screen and shows the reason returned in
            // ClsPub.sExeReturnInfo.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            MessageBox.Show("删除成功", "提示");
            // After a delete a fresh BillOld has HInterID 0. Sub_Next searches from the deleted
            // number still in txtHBillNo; an HInterID still at 0 is taken to mean nothing was
            // found, so Sub_Prev is tried, and if that also finds nothing the form is cleared.
            BillOld = new ClsPay_OtherBalBill();
            Sub_Next();
            if (BillOld.omodel.HInterID == 0)
            {
                Sub_Prev();
            }
            if (BillOld.omodel.HInterID == 0)
            {
                Sub_ClearBill();
            }
            // The form is put back into browse state whichever neighbour, if any, was shown.
            BillStatus = ClsPub.Enum_BillStatus.bsBrow;
            Sub_OperStatus();
        }

        #endregion
        #region grid保存列

        /// <summary>
        /// Stores the current grid column layout under this form's name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion
        #region AddRow

        /// <summary>
        /// Row add and delete go through oSumGrid, so the totals row stays tied to grdMain.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        #endregion
        #region DelRow
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion
        #region 默认列宽
        /// <summary>
        /// Restores the default column widths stored for this form's name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);

        }
        #endregion
        #region 放弃方法
        //放弃
        private void Sub_AbandonBill()
        {
            // Acts only while adding or editing. Confirming throws away the unsaved input by
            // jumping to the first voucher, which itself starts a new voucher when none exist.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd || BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        #endregion


        #region 导航方法
        //First
        private void Sub_First()
        {
            // A fresh BillOld is loaded with the first voucher. If there is none the form falls
            // through to a new blank voucher, so it never stays in browse with nothing loaded.
            BillStatus = ClsPub.Enum_BillStatus.bsBrow;
            BillOld = new ClsPay_OtherBalBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();

            }
            else
            {
                Sub_AddBill();
            }
        }
        //Prev
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrow;
            // The number shown in txtHBillNo is the anchor for the search, so the current voucher
            // must still be on screen when this runs.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //next
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrow;
            // Also used by delete, where the anchor is the number of the voucher just removed.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //last
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrow;
            // Resets BillOld before loading, like Sub_First, but does nothing further when there
            // is no voucher.
            BillOld = new ClsPay_OtherBalBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();

            }
        }

        #endregion
        #region 审核方法
        /// <summary>
        /// Approve, undo approve, close, reopen, void and undo void share one pattern: right check,
        /// open-period check on the header date, a shared rule check on BillOld, then the business
        /// call by HInterID. On success Sub_ShowBill redraws the voucher, and the refreshed audit
        /// labels drive the button state.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sMsgInfo = "";
            // The shared rule helper returns false with its reason in sMsgInfo. The reason is
            // shown followed by the action name.
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        //反审核
        private void Sub_AbandonCheck()
        {
            // Uses the same right as approve, so anyone who may approve may also undo it.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }
            string sMsgInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        #endregion
        #region 关闭
        /// <summary>
        /// Closing uses ModRightNameClose, the same right reopening needs.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }
            string sMsgInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        //反关闭
        private void Sub_Cancel()
        {
            // Reopens a closed voucher through CancelClose after Fun_AllowCancelBill agrees.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sMsgInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        #endregion
        #region 作废

        //作废单据
        private void Sub_Cancelltion()
        {
            // Voiding uses ModRightNameDrop. Once the void is stored, the redraw fills the delete
            // labels, which lock the voucher in Sub_OperStatus.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) return;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sMsgInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        //取消作废
        private void Sub_AbandonCancelltion()
        {
            // Undoes a void under the same Drop right, after Fun_AllowAbandonCancelltionBill
            // passes.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) return;

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }
            string sMsgInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sMsgInfo))
            {
                MessageBox.Show(sMsgInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        #endregion
        #region 按钮处理

        /// <summary>
        /// Toolbar handlers only forward to the Sub_ methods. All permission and state checks live
        /// in those methods, and the menu items at the end reuse them.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// First, previous, next and last buttons are enabled only in browse state, so navigation
        /// never discards unsaved input.
        /// </summary>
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

        /// <summary>
        /// Closing runs the FormClosing handler, which stores the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region 控制statu
        //文本框状态控制

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Only the header group box is enabled or disabled here. Grid cell editing is governed
            // by grdStatus and the AllowEdit check at cell begin-edit; the grid colour just
            // signals which mode applies.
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


        #endregion


        #region 复制单据
        //复制单据
        private void Sub_CopyBill()
        {
            // Keeps the header values and grid lines on screen but switches to add state with a
            // newly generated number. Saving therefore calls AddBill and creates a separate
            // voucher. The audit labels are blanked so the copy shows as not approved, closed or
            // voided.
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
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
        #endregion

        #endregion

        #region 单据显示

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes this a one-shot start-up step that runs after Load has wired
            // oSumGrid. In browse it shows the voucher held by BillOld; otherwise it starts a new
            // voucher and lays out the totals row.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsBrow)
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



        #region 单据存储

        //关闭退出
        private void Pay_OtherBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the grid layout on every close, whatever state the form is in.
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }

        //新增
        private void Sub_AddBill()
        {
            // Both bill objects are renewed so nothing from the previous voucher, HInterID
            // included, can leak into the new one. The state is set before Sub_ClearBill, whose
            // initGrid rebuilds the columns. The generated number stays editable, and it is
            // checked for duplicates only at save.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;
            BillNew = new ClsPay_OtherBalBill();
            BillOld = new ClsPay_OtherBalBill();
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        #endregion

        /// <summary>
        /// Draws a grey underline under each audit label on panel2. The labels are children of
        /// panel2, so their Left and Top are already in its coordinates.
        /// </summary>
        private void Pay_OtherBalBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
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



        #region 界面排布

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Links the totals grid before the timer's first tick needs it. NoCol is set to 1, equal
        /// to HSnoCol.
        /// </summary>
        private void Pay_OtherBalBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        #endregion

        #region 单据存储


        #region 相关方法

        //操作按钮状态控制
        public void Sub_OperStatus()
        {
            if (pic1.Image != null)
            {
                pic1.Image.Dispose();
                pic1.Image = null;
            }
            //首先根据单据的编辑状态控制按钮
            switch (BillStatus)
            {
                // Browse enables viewing, navigation and copy but no row or save actions, then
                // narrows further by voucher state read from the audit labels.
                case ClsPub.Enum_BillStatus.bsBrow:
                    #region 浏览情况下的按钮，文本框，表格控制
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

                    #region 根据单据状态控制
                    //审核状态控制
                    if (txtHChecker.Text.Trim() == "")
                    {
                        //没有审核状态
                        sh.Enabled = true;
                        qsh.Enabled = false;


                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        //状态为已经审核,但单据尚未关闭
                        sh.Enabled = false;
                        qsh.Enabled = true;

                        //审核后禁止修改删除
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        //已经关闭
                        sh.Enabled = false;
                        qsh.Enabled = false;

                        //审核后禁止修改删除
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }


                    // A void overrides the cases above. For example, an approved voucher that was
                    // later voided ends with edit, delete, approve and undo approve all off and
                    // the Deleted image shown.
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
                    #endregion

                    // In browse the header is disabled and grid key handling is off through
                    // grdStatus.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    #endregion
                    break;
                // Add and edit set the same controls: only row add and delete, save, abandon and
                // exit stay active, and the header and grid become editable.
                case ClsPub.Enum_BillStatus.bsAdd:
                    #region 新增情况下的按钮，文本框，表格控制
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
                    #endregion
                    break;
                case ClsPub.Enum_BillStatus.bsEdit:
                    #region 编辑情况下的按钮，文本框，表格控制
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
                    #endregion
                    break;
            }

        }
        #endregion


        #region 保存


        //数据录入完整性检查
        private bool Sub_AllowSave()
        {
            // The team, department and employee boxes keep the chosen ID in Tag as a string.
            // Clearing the text resets it to "0", which is read as not chosen here.
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }

            //单据号重复性检查
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            //检查表体明细行是否存在
            bool bExit = false;
            // At least one row must hold a worker ID; rows without one are treated as empty and
            // would be skipped at save anyway.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bExit = true;
                    break;
                }
            }
            if (!bExit)
            {
                System.Windows.Forms.MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }



            return true;
        }
        #endregion


        //显示单据
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_WorkPayType_View oPayType = new DAL.ClsGy_WorkPayType_View();
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            oSumGrid.Changelock = true;
            Sub_ClearBill();
            //单据-->界面
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            if (oGroup.GetInfoByID(BillOld.omodel.HGroupID))
            {
                txtHGroupID.Text = oGroup.omodel.HName;
                txtHGroupID.Tag = oGroup.omodel.HItemID.ToString();
            }
            if (oDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oDept.omodel.HName;
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
            if (oEmp.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oEmp.omodel.HName;
                txtHEmpID.Tag = oEmp.omodel.HItemID.ToString();
            }
            if (oPayType.GetInfoByID(BillOld.omodel.HPayType))
            {
                txtHPayType.Text = oPayType.omodel.HName;
                txtHPayType.Tag = oPayType.omodel.HItemID.ToString();
            }
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHMaker.Text = BillOld.omodel.HMaker;
            txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            txtHChecker.Text = BillOld.omodel.HChecker;
            txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            txtHUpDater.Text = BillOld.omodel.HUpDater;
            txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            //明细
            int i = 0;
            foreach (Model.ClsPay_OtherBalBillSub oSub in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewRow oRow = grdMain.Rows[i];
                oRow.Cells[HTagCol].Value = "*";
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                oRow.Cells[HEmpIDCol].Value = oSub.HEmpID;
                if (oEmp.GetInfoByID(oSub.HEmpID))
                {
                    oRow.Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    oRow.Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID;
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMater.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                }
                oRow.Cells[HProcIDCol].Value = oSub.HProcID;
                if (oProc.GetInfoByID(oSub.HProcID))
                {
                    oRow.Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                    oRow.Cells[HProcNameCol].Value = oProc.omodel.HName;
                }
                oRow.Cells[HTimesCol].Value = oSub.HTimes;
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HMoneyCol].Value = oSub.HMoney;
                oRow.Cells[HICMOInterIDCol].Value = oSub.HICMOInterID;
                oRow.Cells[HICMOBillNoCol].Value = oSub.HICMOBillNo;
                oRow.Cells[HProcReportInterIDCol].Value = oSub.HProcReportInterID;
                oRow.Cells[HProcReportEntryIDCol].Value = oSub.HProcReportEntryID;
                oRow.Cells[HProcReportBillNoCol].Value = oSub.HProcReportBillNo;
                oRow.Cells[HProcPlanInterIDCol].Value = oSub.HProcPlanInterID;
                oRow.Cells[HProcPlanEntryIDCol].Value = oSub.HProcPlanEntryID;
                oRow.Cells[HProcPlanBillNoCol].Value = oSub.HProcPlanBillNo;
                oRow.Cells[HRemarkCol].Value = oSub.HRemark;
                oRow.Cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                oRow.Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                oRow.Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oRow.Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oRow.Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                oRow.Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oRow.Cells[HCloseManCol].Value = oSub.HCloseMan;
                oRow.Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate;
                oRow.Cells[HCloseTypeCol].Value = oSub.HCloseType;
                i++;
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //状态图章随审核、关闭、作废人显示
            Sub_OperStatus();
        }

        //保存单据
        private bool Sub_SaveBill()
        {
            // Save order: permission, pay period (which also yields the year and period stored on
            // the header), input checks, header, lines, then the storage call. Any failure returns
            // false before anything is written.
            ClsPay_OtherBalBillSub SubModel;
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return false;
            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return false;
            }

            BillNew = new ClsPay_OtherBalBill();
            // Moving focus off the grid ends any open cell edit, so the typed value is in the cell
            // before the rows are read.
            this.lblCaption.Focus();

            #region 数据合法性检查
            if (!Sub_AllowSave()) return false;
            #endregion

            // Edit and bsVery keep the loaded voucher's HInterID so ModifyBill updates that
            // record; add leaves it unset for AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.bsVery)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;


            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();

            #region 表头
            // Header IDs come from the Tags set by the pickers, not from the visible names.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HPayType = ClsPub.isLong(txtHPayType.Tag);

            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            #endregion


            #region 表体

            BillNew.DetailColl = new List<ClsPay_OtherBalBillSub>();
            // Only rows with a nonzero worker ID become lines, and HEntryID is the grid position
            // plus one. For example, if rows 0 and 2 are filled and row 1 is empty, the lines are
            // numbered 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    SubModel = new ClsPay_OtherBalBillSub();

                    SubModel.HEntryID = i + 1;
                    SubModel.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);

                    SubModel.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    SubModel.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    SubModel.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    SubModel.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    SubModel.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    SubModel.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    SubModel.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);

                    SubModel.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    SubModel.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    SubModel.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    SubModel.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value);
                    SubModel.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);

                    SubModel.HTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[HTimesCol].Value);

                    SubModel.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // A line with zero or negative quantity stops the whole save before anything
                    // is stored. The message gives the 1-based grid row, so grid row 4 is reported
                    // as row 5.
                    if (SubModel.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    SubModel.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    // Money is stored as shown in the grid. It is kept equal to price times
                    // quantity by RowCount at each cell end-edit, not recomputed here.
                    SubModel.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);



                    SubModel.HICMOInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HICMOInterIDCol].Value);
                    SubModel.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HICMOBillNoCol].Value);
                    SubModel.HProcReportInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportInterIDCol].Value);
                    SubModel.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportEntryIDCol].Value);
                    SubModel.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcReportBillNoCol].Value);
                    SubModel.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanInterIDCol].Value);
                    SubModel.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanEntryIDCol].Value);
                    SubModel.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcPlanBillNoCol].Value);


                    BillNew.DetailColl.Add(SubModel);
                }
            }

            #endregion


            bool result;
            // Add state inserts; every other state updates the voucher with BillNew's HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                result = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                result = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (result)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, the HInterID held by BillNew is copied into BillOld, so
                // Sub_ShowBill reloads the saved voucher with its stored audit fields. After an
                // edit the screen keeps what was typed and only returns to browse.
                if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsBrow;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsBrow;
                }

                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure the form stays in add or edit state, so the input can be corrected
                // and saved again.
                System.Windows.Forms.MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }


        }
        #endregion

        #region Grid

        //初始化Grid
        private void initGrid()
        {

            // 35 columns, one past HEntryIDCol. The shared first-stage setup runs before the
            // headers and visibility below are applied.
            grdMain.ColumnCount = 35;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcNameCol].HeaderText = "工序名称";

            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";



            grdMain.Columns[HTimesCol].HeaderText = "工时";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "工价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";

            grdMain.Columns[HICMOBillNoCol].HeaderText = "生产任务单号";

            grdMain.Columns[HProcReportBillNoCol].HeaderText = "工序汇报单号";

            grdMain.Columns[HProcPlanBillNoCol].HeaderText = "工序计划单号";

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



            // ID and link columns are hidden but still read and written by save, F7 and the
            // production fill.
            grdMain.Columns[HICMOInterIDCol].Visible = false;

            grdMain.Columns[HProcReportInterIDCol].Visible = false;
            grdMain.Columns[HProcReportEntryIDCol].Visible = false;


            grdMain.Columns[HProcPlanInterIDCol].Visible = false;
            grdMain.Columns[HProcPlanEntryIDCol].Visible = false;

            //序号
            grdMain.Columns[HSnoCol].Visible = false;

            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;


            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;




            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;

            //设置显示内容
            if (!ClsPub.Security_Log(ModRightNameQty, 1, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HQtyCol].Visible = false;

            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;

            }

            if (!ClsPub.Security_Log(ModRightNameMoney, 1, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
            }


            // Both lists are comma-joined column indexes passed to the shared setup with oSumGrid.
            // With the constants above, s2 is "13,12,14,15", the quantity, hours, price and money
            // columns.
            string s1 = HQtyCol + "," + HMaterNumberCol + "," + HProcNumberCol + "," + HEmpNumberCol + "," + HTimesCol + "," + HPriceCol + "," + HMoneyCol + "," + HICMOInterIDCol + "," + HICMOBillNoCol + "," + HProcReportInterIDCol + "," + HProcReportEntryIDCol + "," + HProcReportBillNoCol + "," + HProcPlanInterIDCol + "," + HProcPlanEntryIDCol + "," + HProcPlanBillNoCol + "," + HRemarkCol;
            string s2 = HQtyCol + "," + HTimesCol + "," + HPriceCol + "," + HMoneyCol + "";
            Xt_BaseBillFun.initGridLast(s1, s2, oSumGrid);

        }
        /// <summary>
        /// 改变行时表格数据改变
        /// </summary>
        /// <param name="sTag">sTag=0:(数量修改)</param> 
        private void RowCount(int sRow, int sTag)//当改变值
        {

            //改变金额
            if (sTag == 0)
            {
                // Money is price times quantity, passed through ClsPub.isDoule with 2 before
                // storage. For example, price 12.5 and quantity 4 give 50. Because CellEndEdit
                // always passes sTag 0, money typed by hand is replaced whenever any cell of that
                // row finishes editing.
                double iCostMoney = 0;
                iCostMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(iCostMoney, 2);
            }

        }

        /// <summary>
        /// Returns false for the material number column; for every other column it clears
        /// oSumGrid.EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;
            //检查物料
            if (iCol == HMaterNumberCol)
            {
                return false;
            }

            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int i = 0;

            return true;
        }

        /// <summary>
        /// Runs for each key pressed in a cell editor, but only while grdStatus is true. Any key
        /// marks oSumGrid as being edited, and only F7 does lookup work.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View oEmployee = new ClsGy_Employee_View();
            ClsGy_Material_View oMater = new ClsGy_Material_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();

            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode) //当用戶输入了数值后
            {
                #region 检查F7

                case (int)Keys.F7:
                    switch (sCol)
                    {
                        // F7 in the material column opens the material picker. The ID chosen in
                        // oModel is loaded with GetInfoByID, and the row is filled from omodel
                        // with ID, number, name and model.
                        case HMaterNumberCol:
                            //物料
                            oMater.WherePart = "";
                            if (oMater.RefreshView())
                            {
                                if (oMater.GetInfoByID(oMater.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oMater.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oMater.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oMater.omodel.HModel;

                                    // The editor text must hold the picked number, because when
                                    // the edit ends the editor's text is written into the cell and
                                    // would otherwise overwrite the lookup.
                                    oEdit.Text = oMater.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                                }
                            }
                            else
                            {
                                // Cancelling the picker, like a failed load, empties all four
                                // material cells and sets the ID to 0.
                                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                            }
                            break;
                        // Same flow for processes, filling ID, number and name.
                        case HProcNumberCol:
                            //工序
                            oProc.WherePart = "";
                            if (oProc.RefreshView())
                            {
                                if (oProc.GetInfoByID(oProc.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProc.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProc.omodel.HName;

                                    oEdit.Text = oProc.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }
                            break;
                        // Same flow for workers. The worker ID written here is what makes the row
                        // count as a line at save.
                        case HEmpNumberCol:
                            //员工
                            oEmployee.WherePart = "";

                            if (oEmployee.RefreshView())
                            {
                                if (oEmployee.GetInfoByID(oEmployee.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oEmployee.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oEmployee.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oEmployee.omodel.HName;

                                    oEdit.Text = oEmployee.omodel.HNumber;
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
                    }
                    break;

                #endregion
                #region 检查F6
                case (int)Keys.F6:
                    int i;

                    i = sCol;




                    break;
                #endregion

            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 判断当前行是否为新增行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // A row counts as empty based on the worker ID column, the same key save uses.
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true for the edit state,
            // oSumGrid and this column index.
            int i = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, i))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling moves grdMain's columns, so the totals grid is realigned and the current
            // row shown again.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// 数值改变后重算金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // Totals are refreshed, then money is recomputed for the edited row.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                // The grid reuses its editing control, so the KeyDown handler is removed at each
                // end of edit. Otherwise each new edit would add another subscription and run F7
                // lookups several times per keypress.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        /// <summary>
        /// 离开单元格时刷新合计行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

            // Outside add and edit, leaving a cell changes nothing.
            if (!grdStatus) return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {

            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text editors are hooked, so other cell editor types never reach
                // Sub_GridKey.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {

            // Passes the key's integer value, which Sub_GridKey compares with (int)Keys.F7, plus
            // the current row, column and editor.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion
        #region 报表
        #region 预览

        /// <summary>
        /// Preview runs only when the template picker returns OK. The report is built from the
        /// chosen template and previewed; cancelling does nothing.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {

            Gy_OpenTmp frmGet = new Gy_OpenTmp();
            frmGet.sBillName = ModName;
            frmGet.sBillModel = ModCaption;
            frmGet.ShowDialog();


            if (frmGet.OKTag == ClsPub.Enum_OKTag.bsOK)
            {
                Sub_SetReport(frmGet.sOpenTmp);
                Report.PrintPreview(true);

            }
        }
        #endregion
        #region 报表方法
        private void ReportBeforePostRecord()
        {
            //报表表头数据
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            // Header fields are filled by report field name. The date uses DateTime.ToString, so
            // its format follows the current culture, and department and employee give their
            // display names rather than IDs.
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();

            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHEmpID.Text;

            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        #endregion
        #region 报表取值赋值
        //取值赋值公式
        private void ReportFetchRecordByDataTable()
        {

            // Grid rows are copied into the report through the helper, with grdPrint, an invisible
            // grid, passed along with grdMain.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);

        }

        #endregion
        #region 页面设置
        /// <summary>
        /// Only opens the template picker; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmGet = new Gy_OpenTmp();
            frmGet.sBillName = ModName;
            frmGet.sBillModel = ModCaption;
            frmGet.ShowDialog();
        }

        #endregion
        #region 打印

        //打印
        private void dy_Click(object sender, EventArgs e)
        {
            // Same as preview, but sends the report to the printer.
            Gy_OpenTmp frmGet = new Gy_OpenTmp();
            frmGet.sBillName = ModName;
            frmGet.sBillModel = ModCaption;
            frmGet.ShowDialog();

            if (frmGet.OKTag == ClsPub.Enum_OKTag.bsOK)
            {
                Sub_SetReport(frmGet.sOpenTmp);
                Report.Print(true);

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

        #region 生产生成单据


        /// <summary>
        /// Fills the grid from selected production records. oSumGrid.Changelock stays true while
        /// rows are added and is released afterwards with a single totals refresh.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {

            DataSet dst;
            ClsCN objcn = new ClsCN();


            oSumGrid.Changelock = true;
            initGrid();

            int l;
            l = -1;
            foreach (BillSelect o in oList)
            {
                // Only selections whose BillType is "3708" add a row. Each one is loaded from the
                // source view by its main and sub IDs, and l counts the rows added.
                if (o.BillType == "3708")
                {
                    l = l + 1;
                    grdMain.Rows.Add();
                    // DoEvents lets the window repaint between queries while many rows load.
                    Application.DoEvents();
                    dst = objcn.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + o.BillMainID + " and hsubid=" + o.BillSubID + "", "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(dst.Tables[0], l);
                    Application.DoEvents();
                }
            }


            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Reads only the first row of the result. The header department is taken from each
            // selection, so the last one loaded wins: selections from departments A, B, then C
            // leave C in the header.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            // The row is marked "*" in the tag column, and the hidden link IDs and numbers below
            // are kept so save can store them on the line.
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["物料规格"].ToString();
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["HProcID"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isDoule(oTable.Rows[0]["工时"]);
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["工价"]);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["金额"]);
            grdMain.Rows[i].Cells[HICMOInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["生产任务单ID"]);
            grdMain.Rows[i].Cells[HICMOBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["生产任务单号"]);
            grdMain.Rows[i].Cells[HProcReportInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序汇报单ID"]);
            grdMain.Rows[i].Cells[HProcReportEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序汇报单子ID"]);
            grdMain.Rows[i].Cells[HProcReportBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["工序汇报单号"]);
            grdMain.Rows[i].Cells[HProcPlanInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序计划单ID"]);
            grdMain.Rows[i].Cells[HProcPlanEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序计划单子ID"]);
            grdMain.Rows[i].Cells[HProcPlanBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["工序计划单号"]);
        }


        #endregion


        #endregion
        //班组

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // On OK the name goes into the text and the ID as a string into Tag. On cancel the
            // text is emptied, and TextChanged then resets Tag to "0", so a stale ID is never
            // saved under a blank name.
            ClsGy_Group_View myView = new ClsGy_Group_View();
            if (myView.RefreshView())
            {
                txtHGroupID.Text = myView.oModel.HName;
                txtHGroupID.Tag = myView.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Text = "";
            }
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Any time the box is emptied, including by typing, the stored ID is dropped and save
            // will ask for a team.
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }



        //部门

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same picker-to-Tag flow for the department.
            ClsGy_Department_View myView = new ClsGy_Department_View();
            if (myView.RefreshView())
            {
                txtHDeptID.Text = myView.oModel.HName;
                txtHDeptID.Tag = myView.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // An empty department box resets its ID to "0", which Sub_AllowSave rejects.
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }





        //人员类

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // Same flow for the header employee. This is separate from the worker on each line.
            ClsGy_Employee_View myView = new ClsGy_Employee_View();
            if (myView.RefreshView())
            {
                txtHEmpID.Text = myView.oModel.HName;
                txtHEmpID.Tag = myView.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            // An empty employee box resets its ID to "0", so save asks for an employee.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        private void cmdHPayType_Click(object sender, EventArgs e)
        {
            // The pay type box is handled by shared helpers, both for the picker and for text
            // changes.
            ClsBaseSelect.SetTextByWorkPayType(txtHPayType);
        }

        private void txtHPayType_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHPayType);
        }



        //部门

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter computes a drop-down position from the form, P1, gbUp and the box, then
                // opens the department quick-select there.
                int iX = 0;
                int iY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref iX, ref iY);
                ClsBaseDownSelect.SetTextByDept(txtHDeptID, iX, iY);

            }
        }

        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                // Same Enter handling for the team box.
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref iX, ref iY);
                ClsBaseDownSelect.SetTextByGroup(txtHGroupID, iX, iY);

            }
        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                // Same Enter handling for the employee box.
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHEmpID, ref iX, ref iY);
                ClsBaseDownSelect.SetTextByEmployee(txtHEmpID, iX, iY);

            }
        }

        private void txtHPayType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                // Same Enter handling for the pay type box.
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHPayType, ref iX, ref iY);
                ClsBaseDownSelect.SetTextByWorkPayType(txtHPayType, iX, iY);

            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            ClsGy_Employee_View oEmployee = new ClsGy_Employee_View();
            ClsGy_Material_View oMater = new ClsGy_Material_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            bool result = false;

            // Only Enter while a grid cell is being edited is taken over. Returning true keeps the
            // grid from moving to the next row and lets the code treat Enter as a lookup.
            if (keyData == Keys.Return)
            {
                if (grdMain.IsCurrentCellInEditMode)
                {
                    result = true;
                    int iHeight = 40;
                    int iWidth = 40;

                    // The pop-up offset starts at 40 and adds the heights of displayed rows from
                    // the current one down to row 1. For example, row 3 with all rows shown at 23
                    // pixels gives 40 + 69 = 109.
                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed)
                        {
                            iHeight = iHeight + grdMain.Rows[i].Height;
                        }
                    }
                    // Widths are added the same way for displayed columns. Hidden columns report
                    // Displayed false and add nothing: in the worker number column (3), columns 1
                    // and 2 are hidden, so iWidth is 40 plus column 3's width.
                    for (int j = grdMain.CurrentCell.ColumnIndex; j > 0; j--)
                    {
                        if (grdMain.Columns[j].Displayed)
                        {
                            iWidth = iWidth + grdMain.Columns[j].Width;
                        }
                    }
                    int iX = Location.X + grdMain.Location.X + iWidth;
                    int iY = Location.Y + grdMain.Location.Y + iHeight + 35;


                    string sValue = "";
                    // The editor text is written into the cell first, so the lookup runs on what
                    // was typed, not on the value from before the edit.
                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                    sValue = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    switch (grdMain.CurrentCell.ColumnIndex)
                    {
                        //检查物料代码
                        case HMaterNumberCol:
                            // Enter in the material column leaves the typed text without a lookup;
                            // F7 is the way to choose a material.
                            break;
                        //检查工序代码
                        case HProcNumberCol:
                            // The quick-select gets the typed text and row and sets the process ID
                            // cell. When that ID is nonzero, number and name are reloaded and the
                            // number is put back into the editor so it survives end of edit.
                            ClsBaseDownSelect.SetGridByProc(grdMain, sValue, grdMain.CurrentRow.Index, HProcIDCol, iX, iY);
                            if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcIDCol].Value) != 0)
                            {
                                if (oProc.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcNameCol].Value = oProc.omodel.HName;

                                    EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                        //检查职员代码
                        case HEmpNumberCol:
                            // Same for workers. A nonzero worker ID after this step is what makes
                            // the row a savable line.
                            ClsBaseDownSelect.SetGridByEmp(grdMain, sValue, grdMain.CurrentRow.Index, HEmpIDCol, iX, iY);
                            if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                            {
                                if (oEmployee.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oEmployee.omodel.HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oEmployee.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;


                    }

                    return true;
                }
            }

            // Every other key, and Enter outside a cell edit, keeps the base behaviour.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu items call the same methods as the toolbar, so they pass the same right and
            // period checks.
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
            // The dialog edits the hidden columns stored for this form name, and the choice is
            // then applied to grdMain from the settings under the application path.
            Gy_GridView_Hide frm = new Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = this.grdMain;
            frm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);

        }

    }
}
