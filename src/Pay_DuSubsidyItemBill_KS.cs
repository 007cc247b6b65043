/*
 * A Windows Forms editor for one payroll bill. Each grid row is an employee, and each column after
 * the fixed ones is one active item from Gy_DuSubsidyItem, holding that employee's amount for the
 * item. Construction starts timer1, whose first tick either shows the bill that BillOld points to
 * or starts a new one. After that, every toolbar or menu action runs a Sub_* method that checks
 * rights, the accounting period and shared rules, calls the DAL bill object, and then redraws
 * through Sub_ShowBill and Sub_OperStatus. BillStatus decides which buttons and inputs are live.
 * Saving turns each non-zero cell into one detail record, and Sub_ShowBill puts those records back
 * into the same row and column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Model;
using DAL;
using BLL;
namespace PayM
{
    /// <summary>
    /// 扣补项目费用
    /// </summary>
    public partial class Pay_DuSubsidyItemBill_KS : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fixed column layout of grdMain. Column 0 is hidden and gets "*" on each filled row,
        /// columns 1 to 7 hold row number, employee and post data, and item columns start at index
        /// 8. Sub_ShowBill and Sub_SaveBill read the employee ID with the literal Cells[2], so
        /// HEmpIDCol must stay 2.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        public const short HPostIDCol = 5;
        public const short HPostNameCol = 6;
        public const short HEmpTypeCol = 7;

        //FormID 2233
        public const string ModName = "2233";
        public const string ModCaption = "扣补项目费用单";
        public const string ModRightName = "Pay_DuSubsidyItemBill";
        public const string ModRightNameEdit = "Pay_DuSubsidyItemBill_Edit";	//新增,修改
        public const string ModRightNameCheck = "Pay_DuSubsidyItemBill_Check";  //审核，反审核
        public const string ModRightNameClose = "Pay_DuSubsidyItemBill_Close";   //关闭，恢复
        public const string ModRightNameDelete = "Pay_DuSubsidyItemBill_Delete";   //删除
        public const string ModRightNameDrop = "Pay_DuSubsidyItemBill_Drop";   //放弃
        public const string ModRightNameMoney = "Pay_DuSubsidyItemBill_Money";   //查看金额
        public const string ModRightNameQty = "Pay_DuSubsidyItemBill_Qty";   //查看数量

        /// <summary>
        /// Index of the last fixed column, not the fixed column count. Item columns begin at
        /// sFixCol + 1 = 8, both in AddColumns and in the save and show loops. Changing it without
        /// changing initGrid's ColumnCount of 8 would misalign every amount.
        /// </summary>
        public int sFixCol = 7;
        /// <summary>
        /// Public flag. It becomes true after a save, check, uncheck, close, reopen, void or unvoid
        /// succeeds, and after a delete whether or not the delete succeeded.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Current mode of the form. Sub_OperStatus switches on it, and Sub_SaveBill uses it to
        /// choose between AddBill and ModifyBill. The caller is expected to set it, together with
        /// BillOld, before the timer tick.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in add and edit modes, as set by Sub_OperStatus. It gates grid key handling in
        /// Sub_GridKey and grdMain_CellLeave, and it is passed to AllowEdit.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Text box the grid is editing with right now. It is hooked in
        /// grdMain_EditingControlShowing, unhooked in grdMain_CellEndEdit, and read by
        /// ProcessCmdKey and the F7 lookup.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Print report, rebuilt from the chosen template by Sub_SetReport each time the user
        /// previews or prints.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// Bill built from the screen. Sub_SaveBill recreates it on each save, so nothing from an
        /// earlier save carries over into its header or details.
        /// </summary>
        public DAL.ClsPay_DuSubsidyItemBill BillNew = new DAL.ClsPay_DuSubsidyItemBill();
        /// <summary>
        /// Bill currently shown. Its omodel.HInterID is the key that every reload, navigation step
        /// and state change works from.
        /// </summary>
        public DAL.ClsPay_DuSubsidyItemBill BillOld = new DAL.ClsPay_DuSubsidyItemBill();
        /// <summary>
        /// Helper that links grdMain with the grdSum totals row. It is wired in the Load handler
        /// and passed to the shared add-row, delete-row and total routines.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        /// <summary>
        /// Active items last read by AddColumns. Row ii of its first table matches grid column
        /// sFixCol + 1 + ii, and Sub_SaveBill depends on that match. It stays null until AddColumns
        /// has run once.
        /// </summary>
        public DataSet DsList = null;
        /// <summary>
        /// Database connection object, used here only by AddColumns to read the item list.
        /// </summary>
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Pay_DuSubsidyItemBill_KS()
        {
            // The designer creates timer1 already enabled, so the first Tick can fire as soon as
            // the message loop runs. That tick does the first load, so the caller has time to set
            // BillStatus and BillOld after construction.
            InitializeComponent();
        }
        /// <summary>
        /// 清空单据
        /// </summary>
        public void Sub_ClearBill()
        {
            // Resets the header controls in gbUp through the shared helper, then blanks the audit
            // labels in panel2 and shows the current user as maker.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);

            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            // initGrid cuts the grid back to its 8 fixed columns, which drops all item columns.
            // Any caller that needs amounts must call AddColumns afterwards.
            initGrid();
        }
        /// <summary>
        /// 新增
        /// </summary>
        private void Sub_AddBill()
        {
            // Rights check with the edit right. When it returns false, the form stays exactly as
            // it was.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            // Fresh objects leave BillOld.omodel.HInterID at its default value. Sub_AllowSave
            // passes that value to the duplicate bill number check while in add mode.
            BillNew = new DAL.ClsPay_DuSubsidyItemBill();
            BillOld = new DAL.ClsPay_DuSubsidyItemBill();

            // Switching to add mode first enables gbUp through Sub_LrtextStatus. txtHBillNo sits
            // inside gbUp, and Focus below cannot move focus into a disabled container.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();

            Sub_ClearBill();
            // Generates a new bill number for the bill type. Any message from the generator goes
            // into the shared sExeReturnInfo and is not shown here.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            // Runs after Sub_ClearBill has cut the grid back to its fixed columns, so each active
            // item gets exactly one column.
            AddColumns();
        }
        /// <summary>
        /// 修改
        /// </summary>
        private void Sub_EditBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            // The bill date must fall in an open pay period. The year and period it returns are
            // not used here. On failure the buttons are refreshed for the current mode and nothing
            // changes.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            // Reloads the bill from the database, so the checker and status tests below use the
            // stored state rather than what the labels show.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // Any non-empty checker name blocks editing. HBillStatus values of 0 or 1 pass the
            // next test, and 2 or more are refused.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                return;
            }

            // Only after every test passes does the form switch to edit mode. The user name goes
            // into the updater label, and the bill number stays locked so an edit cannot renumber
            // the bill.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Delete follows the same gate order as edit: the delete right, open period, a fresh
            // reload, not checked, HBillStatus of 1 or less, then the shared delete rule.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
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

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许删除", "提示");
                return;
            }
            // Only OK deletes. Cancel leaves the bill shown and the mode unchanged.
            DialogResult Result = MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (Result == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    // BillChange is set on this failure path as well as on success.
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }

                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // A blank BillOld is used for navigation. txtHBillNo still shows the deleted
                // bill's number, so Sub_Next finds the bill after it, and if none exists Sub_Prev
                // tries the one before. When both leave HInterID at 0, the form is cleared.
                BillOld = new DAL.ClsPay_DuSubsidyItemBill();
                Sub_Next();

                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }

                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }

                // Whatever was found, the form ends in browse mode with the buttons refreshed.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrow;
                Sub_OperStatus();
            }
        }
        /// <summary>
        /// 保存列宽
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            // Stores the current column widths of grdMain under this form's name. FormClosing does
            // the same when the form closes.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 增行
        /// </summary>
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            // Row insertion is done by the shared helper on the grid linked to oSumGrid.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }
        /// <summary>
        /// 删行
        /// </summary>
        private void DelRow_Click(object sender, System.EventArgs e)
        {
            // Row deletion is done by the same shared helper.
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }
        /// <summary>
        /// 默认列宽
        /// </summary>
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            // Resets grdMain's widths to the defaults held for this form name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// 放弃
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only acts in add or edit mode, and only after the user confirms. It then shows the
            // first bill, not the one that was being edited, and Sub_First starts a new bill when
            // none exists.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        private void Pay_DuSubsidyItemBill_KS_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray line under each of the ten audit labels in panel2 on every form paint.
            // Each line runs along the label's bottom edge from Left to Left + Width.
            Graphics pp = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;

            // Example: txtHMaker has Left 104, Top 14, Height 15 and Width 98, so its line runs
            // from (104, 29) to (202, 29).
            pp.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            pp.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            pp.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            pp.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            pp.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            pp.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            pp.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            pp.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            pp.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            pp.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }
        //初始化状态
        private void Sub_ControlLocation()
        {
        }

        private void Pay_DuSubsidyItemBill_KS_Load(object sender, System.EventArgs e)
        {
            // Links the totals helper to both grids before the first tick. Scroll, width changes
            // and edits then keep grdSum in step through SetSumGrid.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// 第一张
        /// </summary>
        private void Sub_First()
        {
            // Browse mode is set before loading, so Sub_ShowBill ends with browse buttons. A fresh
            // BillOld makes GetFirstBill fill it from scratch.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrow;
            BillOld = new DAL.ClsPay_DuSubsidyItemBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // With no stored bills, the form goes straight into a new bill.
                Sub_AddBill();//如果没有数据，则跳入编辑状态
            }
        }
        /// <summary>
        /// 上一张
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrow;
            // BillOld is not reset here. The current txtHBillNo text is the anchor for the
            // previous bill. If nothing is found, nothing is redrawn.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 下一张
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrow;
            // The next bill is found from the current txtHBillNo text in the same way.
            // Sub_DeleteBill depends on this after it clears BillOld.
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 最后一张
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrow;
            // A fresh object is filled by GetLastBill. When nothing is found, the screen keeps
            // what it showed.
            BillOld = new DAL.ClsPay_DuSubsidyItemBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 审核
        /// </summary>
        private void Sub_CheckBill()
        {
            // Check and uncheck both use the check right. The pattern is rights, then open period,
            // then the shared permission rule on BillOld, then the DAL call by HInterID.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            // The shared rule's reason is shown with a fixed suffix, and no database change is
            // made.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示");
                return;
            }
            // On success the bill is reloaded, so the checker labels fill in and Sub_OperStatus
            // shows the checked stamp.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Uncheck uses the same right and sequence as check, with its own shared permission
            // rule.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
                return;
            }
            // After a successful uncheck, the reload clears the checker label, which turns check,
            // edit and delete back on.
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Close and reopen both use the close right.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
                return;
            }
            // After a successful close, the reload fills the close labels. Because the checker is
            // also set, Sub_OperStatus shows the closed stamp.
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反关闭单据
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopening a closed bill follows the same gates, using the cancel rule and
            // CancelClose.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Void and unvoid both use the right named by ModRightNameDrop.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示");
                return;
            }
            // After a successful void, the reload fills the void labels. In browse mode that
            // switches off editing and shows the deleted stamp.
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 作废恢复单据
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Unvoid uses the same right and the same gate sequence as void.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return;
            }

            string sErrInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Each toolbar click handler here only forwards to its Sub_* method, so the rules live in
        /// those methods.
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
            this.Close();
        }
        /// <summary>
        /// 编辑状态
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enables or disables the whole header group and colors the grid background for edit
            // or view. Sub_OperStatus is its only caller here.
            if (TextEnabled == true)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// 复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // Copying keeps the header and every grid row on screen and only switches to add mode.
            // The next save therefore inserts those values under a new number.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();

            // A new bill number is generated so the copy does not fail the duplicate number check
            // in Sub_AllowSave.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            // The audit labels are reset so the copy looks unchecked, unclosed and not void, with
            // the current user as maker.
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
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
            // Disabled at once, so the tick body runs only one time.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // The caller's choice of BillStatus before the first tick decides between showing
            // BillOld's bill and starting a new one.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBrow)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void Pay_DuSubsidyItemBill_KS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets add mode before the column widths are saved on close.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 按钮状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Sets every button from BillStatus. Any other status leaves the buttons as they are.
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.bsBrow:
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false; //放弃
                    sz.Enabled = true;//首张
                    syz.Enabled = true;//上张
                    xyz.Enabled = true;//下张
                    mz.Enabled = true;//末张
                    tc.Enabled = true;//退出
                    fz.Enabled = true;
                    // Browse mode reads the audit labels that Sub_ShowBill has just filled. If the
                    // checker label is blank, the bill can be checked, edited and deleted, and no
                    // stamp is shown.
                    if (txtHChecker.Text.Trim() == "")//审核人
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        // The checker label is known to be non-empty here. Checked but not closed
                        // allows only uncheck and shows Checked.jpg. Checked and closed allows
                        // none of these and shows Closed.jpg.
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")//关闭人
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                    }

                    // A void user name overrides the branches above. Edit, delete, row, save,
                    // abandon and check buttons are switched off, and the stamp becomes
                    // Deleted.jpg.
                    if (txtHDeleteMan.Text.Trim() == "")//作废人
                    {

                    }
                    else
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

                        pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // Browse mode locks the header and the grid.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add mode turns off navigation, check, copy and preview, turns on row editing,
                // save and abandon, and unlocks the inputs.
                case Pub_Class.ClsPub.Enum_BillStatus.bsAdd:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true; //放弃
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;//首张
                    syz.Enabled = false;//上张
                    xyz.Enabled = false;//下张
                    mz.Enabled = false;//末张
                    tc.Enabled = true;//退出

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                // Edit mode sets the same controls as add mode. The two differ only in how
                // Sub_SaveBill and Sub_AllowSave treat the bill.
                case Pub_Class.ClsPub.Enum_BillStatus.bsEdit:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true; //放弃
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;//首张
                    syz.Enabled = false;//上张
                    xyz.Enabled = false;//下张
                    mz.Enabled = false;//末张
                    tc.Enabled = true;//退出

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
            // Lookup objects are used to turn the stored IDs into names.
            DAL.ClsGy_Group_View oGetInfo = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oGetDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oGetEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
            // If the reload fails, the error is shown and the screen keeps its old content.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // The order is clear, then add columns, then fill. Clearing drops the old item
            // columns, and AddColumns builds a fresh set that the detail loop searches by Tag.
            Sub_ClearBill();

            //增加列
            AddColumns();

            // Group and department keep their ID in Tag and show the name in Text. Sub_AllowSave
            // and Sub_SaveBill read the Tag.
            if (oGetInfo.GetInfoByID(BillOld.omodel.HGroupID))
            {
                txtHGroupID.Text = oGetInfo.omodel.HName;
                txtHGroupID.Tag = oGetInfo.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHGroupID.Text = "";
            }

            if (oGetDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oGetDept.omodel.HName;
                txtHDeptID.Tag = oGetDept.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHDeptID.Text = "";
            }

            // Header and audit fields are copied directly from the model. The audit labels must be
            // filled before Sub_OperStatus runs at the end.
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHBillNo.Text = BillOld.omodel.HBillNo;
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

            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHExplanation.Text = BillOld.omodel.HExplanation;

            // Details are placed by HEntryID. Several details that share an entry ID land in the
            // same row, one per item column.
            int aRowIndex = 0;
            int i = sFixCol;
            foreach (Model.ClsPay_DuSubsidyItemBillSub mBal in BillOld.DetailColl)
            {
                // Sub_SaveBill stores each non-zero amount with its grid row's entry ID and its
                // item's ID: the row is HEntryID - 1, the column the item column whose Tag holds
                // that ID. Rows are appended so that one row always stays below the rows filled.
                aRowIndex = (int)mBal.HEntryID - 1;
                // Searches the item columns, starting at sFixCol + 1, for the one whose Tag equals
                // the detail's item ID.
                i = sFixCol + 1;
                while (Pub_Class.ClsPub.isLong(grdMain.Columns[i].Tag) != mBal.HDuSubsidyItemID) i++;
                while (aRowIndex >= grdMain.RowCount - 1) grdMain.Rows.Add();
                // 第aRowIndex行 列
                grdMain.Rows[aRowIndex].Cells[HTagCol].Value = "*";//选
                // Stores the employee ID. The name, number and post come from the current employee
                // record, not from the bill.
                grdMain.Rows[aRowIndex].Cells[2].Value = mBal.HEmpID.ToString();

                // When the employee lookup fails, the row keeps the ID but its descriptive cells
                // are blanked and the post ID becomes 0. When the employee is found but the post
                // is not, the post cells are left unchanged.
                if (oGetEmp.GetInfoByID(mBal.HEmpID))
                {
                    grdMain.Rows[aRowIndex].Cells[HEmpNumberCol].Value = oGetEmp.omodel.HNumber;
                    grdMain.Rows[aRowIndex].Cells[HEmpNameCol].Value = oGetEmp.omodel.HName;
                    grdMain.Rows[aRowIndex].Cells[HEmpTypeCol].Value = oGetEmp.omodel.HEmpType;
                    if (oPost.GetInfoByID(oGetEmp.omodel.HPostID))
                    {
                        grdMain.Rows[aRowIndex].Cells[HPostIDCol].Value = oPost.omodel.HItemID.ToString();
                        grdMain.Rows[aRowIndex].Cells[HPostNameCol].Value = oPost.omodel.HName;
                    }
                }
                else
                {
                    grdMain.Rows[aRowIndex].Cells[HEmpNumberCol].Value = "";//工号
                    grdMain.Rows[aRowIndex].Cells[HEmpNameCol].Value = "";
                    grdMain.Rows[aRowIndex].Cells[HEmpTypeCol].Value = "";
                    grdMain.Rows[aRowIndex].Cells[HPostIDCol].Value = 0;
                    grdMain.Rows[aRowIndex].Cells[HPostNameCol].Value = "";
                }

                // HMoney is written into the matched item column. Sub_SaveBill saves the same cell
                // value as both price and money.
                grdMain.Rows[aRowIndex].Cells[i].Value = mBal.HMoney.ToString();
            }

            // Totals are recomputed after all rows are filled.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            // The buttons are refreshed from the audit labels loaded above.
            Sub_OperStatus();
        }
        /// <summary>
        /// 检测单据
        /// </summary>
        private bool Sub_AllowSave()
        {
            // A Tag of 0, or one that isLong reads as 0, means no group was picked. Saving stops
            // with a message.
            if (Pub_Class.ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            // The number check is told the mode and BillOld's key, so an edited bill can keep its
            // own number.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 保存
        /// </summary>
        private bool Sub_SaveBill()
        {
            // Saving follows the same order as the other actions: edit right, then open period,
            // then checks, then writes.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return false;
            }

            string sReturnInfo = "";
            int myYear = 0;
            int MyPeriod = 0;
            // The year and period are kept and later stored on the new bill.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref myYear, ref MyPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                Sub_OperStatus();
                return false;
            }

            // A fresh object, so header values and details from an earlier save cannot leak into
            // this one.
            BillNew = new DAL.ClsPay_DuSubsidyItemBill();
            lblCaption.Focus(); //单据焦点从表格离开，以将单据中的数据写入model中

            //--判断数据是否正确
            if (!Sub_AllowSave())
            {
                return false;
            }

            // Edit and the bsRedBack status write to the existing key. Add leaves HInterID at its
            // default.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsRedBack)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            BillNew.omodel.HYear = myYear;
            BillNew.omodel.HPeriod = MyPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(txtHExplanation.Text);
            // The detail list is rebuilt from the grid on every save, and unchanged rows are sent
            // again too.
            BillNew.DetailColl = new List<Model.ClsPay_DuSubsidyItemBillSub>();
            // Every grid row is scanned. Rows whose employee ID cell reads as 0 are skipped
            // entirely.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[2].Value) != 0)
                {
                    for (int ii = 0; ii < DsList.Tables[0].Rows.Count; ii++)
                    {
                        Model.ClsPay_DuSubsidyItemBillSub SubModel1 = new Model.ClsPay_DuSubsidyItemBillSub();

                        // The entry ID is the row index plus 1, which Sub_ShowBill reverses.
                        // Example: row 0 with employee 15 and amounts 100 and 0 in columns 8 and 9
                        // yields one detail with HEntryID 1, HEmpID 15, the first item's ID and
                        // money 100.
                        SubModel1.HEntryID = i + 1;
                        SubModel1.HEmpID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[2].Value);
                        SubModel1.HDuSubsidyItemID = Pub_Class.ClsPub.isLong(DsList.Tables[0].Rows[ii]["HItemID"]);
                        SubModel1.HQty = 1;
                        // Column ii + 8 is assumed to belong to DsList row ii. That holds only
                        // while the grid columns come from the latest AddColumns call.
                        SubModel1.HPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[ii + sFixCol + 1].Value);
                        SubModel1.HMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[ii + sFixCol + 1].Value);
                        // Zero, blank and unparsable cells produce no detail record.
                        if (SubModel1.HMoney == 0)
                        { }
                        else BillNew.DetailColl.Add(SubModel1);
                    }
                }
            }
            bool bReturn = false;

            // Add mode inserts the bill. Every other mode modifies the bill under BillNew's key.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
            {
                bReturn = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bReturn = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            if (bReturn == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes BillNew's key as it stands after AddBill, so
                // later edit, check and navigation steps act on the saved bill.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrow;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrow;
                }
                // The grid is not reloaded after a save. Only the buttons change to browse mode.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        /// <summary>
        /// 初始化明细grid
        /// </summary>
        private void initGrid()
        {
            // Setting ColumnCount to 8 removes every item column added earlier and keeps the 8
            // fixed ones.
            grdMain.ColumnCount = 8;
            // Shared grid setup for this form name, run before the headers are set.
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";

            grdMain.Columns[HPostIDCol].HeaderText = "岗位ID";
            grdMain.Columns[HPostNameCol].HeaderText = "岗位名称";
            grdMain.Columns[HEmpTypeCol].HeaderText = "工资类型";
            grdMain.Columns[HSnoCol].HeaderText = "序号";

            // The hidden tag column still holds the "*" marker written into filled rows.
            grdMain.Columns[HTagCol].Visible = false;

            // Finishes the setup through the shared helper, passing the tag column index and
            // oSumGrid.
            DBUtility.Xt_BaseBillFun.initGridLast(Convert.ToString(3), Convert.ToString(HTagCol), oSumGrid);
        }
        /// <summary>
        /// grid行固定
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sTag"></param>
        private void RowCount(int sRow, int sTag)
        {

        }
        /// <summary>
        /// 检查行变化
        /// </summary>
        /// <returns></returns>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // Clears the totals helper's edit flag and accepts every cell.
            int MyRow = oCell.Row;
            int MyCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            // Accepts every row, so the early return in grdMain_CellLeave is never taken.
            return true;
        }
        /// <summary>
        /// 按键
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View oGetEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();

            // Keys typed in the grid do nothing in browse mode.
            if (grdStatus == false)
                return;
            // Marks the totals helper as editing for any key typed while in add or edit mode.
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // F7 opens a lookup only in the employee number column. In every other column it
                // does nothing.
                case (int)System.Windows.Forms.Keys.F7:
                    switch (sCol)
                    {
                        case HEmpNumberCol:
                            // An empty WherePart passes no filter to the employee view. If
                            // RefreshView returns true, the chosen employee is then looked up by
                            // oModel.HItemID.
                            oGetEmp.WherePart = "";
                            if (oGetEmp.RefreshView())
                            {
                                if (oGetEmp.GetInfoByID(oGetEmp.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oGetEmp.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oGetEmp.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oGetEmp.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = oGetEmp.omodel.HEmpType;
                                    if (oPost.GetInfoByID(oGetEmp.omodel.HPostID))
                                    {
                                        grdMain.Rows[sRow].Cells[HPostIDCol].Value = oPost.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HPostNameCol].Value = oPost.omodel.HName;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                                    }
                                    // The editing box gets the employee number, so committing the
                                    // edit does not overwrite the cell with the typed text.
                                    oEdit.Text = oGetEmp.omodel.HNumber;
                                }
                                else
                                {
                                    // When the chosen employee cannot be read, its cells are
                                    // cleared but the post cells are left as they were.
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = "";
                                }
                            }
                            else
                            {
                                // When the lookup is cancelled or fails, all employee and post
                                // cells in the row are cleared.
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                            }
                            break;
                    }
                    break;
                // F6 is caught but has no action.
                case (int)System.Windows.Forms.Keys.F6:
                    break;
            }
        }
        /// <summary>
        /// 空行判定
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // Every row counts as empty.
            return true;
        }
        /// <summary>
        /// 编辑前判断是否允许编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The shared AllowEdit receives the current cell's column, while the test below uses
            // the event's column.
            int ColumnIndex = grdMain.CurrentCell.ColumnIndex;
            // Only columns below index 7 go through AllowEdit. The edit is cancelled when
            // AllowEdit returns true, and column 7 and the item columns skip this test.
            if (e.ColumnIndex < sFixCol)//前7列不允许编辑
            {
                if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, ColumnIndex))
                {
                    e.Cancel = true;
                }

            }
        }
        /// <summary>
        /// grid滚动界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps grdSum aligned with grdMain's horizontal scroll and updates the current-row
            // display.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();

        }
        /// <summary>
        /// grid编辑后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are recomputed after each committed edit.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // The grid reuses its editing control. Without unhooking here, every later edit
                // would add another KeyDown handler and Sub_GridKey would run once for each.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        /// <summary>
        /// grid单元格离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving a cell in browse mode does not recompute totals.
            if (grdStatus == false) return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false) { return; }
        }
        /// <summary>
        /// grid列宽变动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text box editors are hooked. EditingControl stays null for any other editor
            // type.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // The handler attached here is removed again in grdMain_CellEndEdit.
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;

                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The numeric key value is passed on and compared with (int)Keys.F7 in Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // Preview asks for a template through the shared dialog, keyed by ModName and
            // ModCaption.
            BLL.Gy_OpenTmp setMod = new Gy_OpenTmp();
            setMod.sBillName = ModName;
            setMod.sBillModel = ModCaption;
            setMod.ShowDialog();
            // Only the OK1 result loads the chosen template. Any other result leaves Report
            // untouched.
            if (setMod.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK1)
            {
                Sub_SetReport(setMod.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        //--自定义
        private void ReportBeforePostRecord()
        {
            // Fills the report's header fields from the screen. The group name goes into "申请人" and
            // the department name into "申请部门".
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("申请部门").AsString = txtHDeptID.Text;
            Report.FieldByName("申请人").AsString = txtHGroupID.Text;
        }
        //--自定义
        private void ReportFetchRecordByDataTable()
        {
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog for setup only, with no printing.
            BLL.Gy_OpenTmp setMod = new Gy_OpenTmp();
            setMod.sBillName = ModName;
            setMod.sBillModel = ModCaption;
            setMod.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp setMod = new Gy_OpenTmp();
            setMod.sBillName = ModName;
            setMod.sBillModel = ModCaption;
            setMod.ShowDialog();
            if (setMod.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK1)
            {
                Sub_SetReport(setMod.sOpenTmp);
                // Printing uses the same template choice as preview but calls Print in place of
                // PrintPreview.
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // Each call builds a new report object, so handlers from an earlier preview or print
            // are not attached to it.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            // BeforePostRecord fills the header fields. FetchRecord is bound to a handler that
            // adds no records.
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void Sub_LoadEmployee()
        {
            // If row 0 already holds an employee, the user must confirm. Cancel leaves the grid
            // exactly as it is.
            if (Pub_Class.ClsPub.isLong(grdMain.Rows[0].Cells[HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            DAL.ClsGy_Employee_View oGetEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();

            // initGrid drops the item columns and their amounts, and the shared setup then runs
            // again. The columns are added back at the end of this method, so all amounts start
            // empty.
            initGrid();
            int aRowIndex = 0;
            // Rows are filled from index 0 in group order, writing into existing rows without
            // adding any.
            if (oGetEmp.GetInfoByGroup(Pub_Class.ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (Model.ClsGy_Employee_Model mBal in oGetEmp.oEmpList)
                {
                    // 第aRowIndex行 列
                    grdMain.Rows[aRowIndex].Cells[HTagCol].Value = "*";//选
                    grdMain.Rows[aRowIndex].Cells[HEmpIDCol].Value = mBal.HItemID.ToString();
                    grdMain.Rows[aRowIndex].Cells[HEmpNameCol].Value = mBal.HName;
                    grdMain.Rows[aRowIndex].Cells[HEmpNumberCol].Value = mBal.HNumber;
                    grdMain.Rows[aRowIndex].Cells[HEmpTypeCol].Value = mBal.HEmpType;
                    // Post cells are written only when the post is found.
                    if (oPost.GetInfoByID(mBal.HPostID))
                    {
                        grdMain.Rows[aRowIndex].Cells[HPostIDCol].Value = oPost.omodel.HItemID.ToString();
                        grdMain.Rows[aRowIndex].Cells[HPostNameCol].Value = oPost.omodel.HName;
                    }
                    aRowIndex++;
                }
            }
            //增加列
            AddColumns();
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // Employees are loaded right after the group picker returns, and the confirmation in
            // Sub_LoadEmployee guards rows that are already filled.
            BLL.ClsBaseSelect.SetTextByGroup(txtHGroupID);
            Sub_LoadEmployee();
        }
        /// <summary>
        /// 班组改变
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Each text change of the group box is handed to the shared clear routine.
            BLL.ClsPub_BLL.Sub_ClearText(txtHGroupID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // The department picker does not change the grid.
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID, false);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the department box opens a drop-down picker placed at screen coordinates
            // from SetXY.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int x = 0;
                int y = 0;
                // SetXY works out the position from the form, P1, gbUp and the text box.
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByDept(txtHDeptID, x, y);
            }
        }

        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int x = 0;
                int y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref x, ref y);
                // Enter in the group box picks a group the same way, then reloads the employees as
                // the button does.
                BLL.ClsBaseDownSelect.SetTextByGroup(txtHGroupID, x, y);
                Sub_LoadEmployee();
            }
        }



        //-- ProcessCmdKey
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Lookup objects for the Enter handling of the employee number column.
            DAL.ClsGy_Employee_View oGetEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
            //--发送 return 时 系统去掉 列间移动的极限
            if (keyData == Keys.Return)
            {
                // Enter is caught only while a grid cell is in edit mode. Otherwise it goes to the
                // base handler.
                if (grdMain.IsCurrentCellInEditMode)
                {
                    //--现在是输入模式
                    int p = 40;
                    // p and p1 start at 40 and add the heights of displayed rows and the widths of
                    // displayed columns from the current cell back to index 1. Example: current
                    // cell at row 2, column 3, rows 23 high, columns 100 wide gives p = 86 and p1
                    // = 340.
                    int p1 = 40;
                    //-- 当前单元格 之前的所有行与列的坐标
                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed)
                            p = p + grdMain.Rows[i].Height;
                    }
                    for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                    {
                        if (grdMain.Columns[i].Displayed)
                            p1 = p1 + grdMain.Columns[i].Width;
                    }
                    // Screen position for the drop-down: the form's location plus the grid's
                    // location plus these offsets, with 35 more added vertically.
                    int X = this.Location.X + grdMain.Location.X + p1;
                    int Y = this.Location.Y + grdMain.Location.Y + p + 35;
                    // Writes the edit box text into the cell by hand, because the Enter key is
                    // consumed below and would not commit the edit.
                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = this.EditingControl.Text;

                    // The typed value is read back as a string for the employee search.
                    string sValue = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    switch (grdMain.CurrentCell.ColumnIndex)
                    {
                        case HEmpNumberCol:
                            //-- 取得职员ID
                            BLL.ClsBaseDownSelect.SetGridByEmp(grdMain, sValue, grdMain.CurrentRow.Index, HEmpIDCol, X, Y);
                            // The search fills the employee ID cell. Only a non-zero ID leads to
                            // loading the employee's name, number, type and post.
                            if (Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                            {
                                if (oGetEmp.GetInfoByID(Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oGetEmp.omodel.HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oGetEmp.omodel.HName;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpTypeCol].Value = oGetEmp.omodel.HEmpType;
                                    // The employee's post ID goes in first. It is replaced by the
                                    // post's own ID, and the post name added, only when that post
                                    // is found.
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPostIDCol].Value = oGetEmp.omodel.HPostID.ToString();
                                    if (oPost.GetInfoByID(oGetEmp.omodel.HPostID))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPostIDCol].Value = oPost.omodel.HItemID;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPostNameCol].Value = oPost.omodel.HName;
                                    }
                                    // The editing box is reset to the stored employee number, so
                                    // the value survives when the edit ends.
                                    this.EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                    }
                    // Every Enter pressed during an edit is consumed, so the grid does not move to
                    // the next row, in any column.
                    return true;
                }
            }
            // All other keys, and Enter outside edit mode, get the normal form handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The menu items under the "其他" drop-down forward to the same methods as the toolbar.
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

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lets the user pick hidden columns of grdMain, keyed by this form's name.
            BLL.Gy_GridView_Hide oGvHide = new BLL.Gy_GridView_Hide();
            oGvHide.KeyItem = this.Name;
            oGvHide.oGrd = grdMain;
            oGvHide.ShowDialog();
            // After the dialog closes, the hidden-column setup is applied to grdMain using the
            // form name and AppPath.
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
        private void AddColumns()
        {
            int i = sFixCol;
            // DsList is re-queried on every call, so the item columns and DsList come from the
            // same result. The save loop indexes columns by DsList row order and relies on this.
            // Only items with HStopFlag = 0 get a column.
            DsList = oCn.RunProcReturn("select * from Gy_DuSubsidyItem where HStopFlag = 0 ", "Gy_DuSubsidyItem");
            // Columns are appended in DsList row order starting at index 8. Callers run initGrid
            // first, so no item column appears twice.
            for (int ii = 0; ii < DsList.Tables[0].Rows.Count; ii++)
            {
                i = i + 1;
                // Each column's name is the item ID as text, and its header is the item name.
                grdMain.Columns.Add(DsList.Tables[0].Rows[ii]["HItemID"].ToString(), DsList.Tables[0].Rows[ii]["HName"].ToString());
                // The Tag stores the item ID as a long. Sub_ShowBill matches detail records
                // against it with the same isLong conversion.
                grdMain.Columns[i].Tag = Pub_Class.ClsPub.isLong(DsList.Tables[0].Rows[ii]["HItemID"]);
            }
        }
    }
}
