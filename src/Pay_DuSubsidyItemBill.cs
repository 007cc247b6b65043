/*
 * Edits one deduction and subsidy cost bill at a time: a header (bill number, date, team,
 * department, item, notes) above a staff grid of quantity, price and money rows. BillOld mirrors
 * the bill loaded from the database, and BillNew is rebuilt from the controls on every save.
 * BillStatus (Browse, Addnew, Modifyed) drives Sub_OperStatus, which sets the toolbar buttons and
 * grdStatus; grdStatus in turn gates all grid editing. Each state-changing action checks a right
 * name through ClsPub.Security_Log, then the open pay period for dtpHDate, then a shared rule
 * check, and on success sets BillChange and redisplays. Grid rows get employee and item data from
 * F7 lookups, Enter-key drop-downs or a whole-team load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

namespace PayM
{
    public partial class Pay_DuSubsidyItemBill : Form
    {
        #region 参数
        /// <summary>
        /// Column indexes into grdMain; initGrid sets ColumnCount to 24, so indexes 0 to 23 exist.
        /// They are const because Sub_GridKey and ProcessCmdKey use them as switch case labels, so
        /// any renumbering must keep them unique and below 24.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        public const short HDuSubsidyItemIDCol = 5;
        public const short HDuSubsidyItemNameCol = 6;
        public const short HPostIDCol = 7;
        public const short HPostNameCol = 8;
        public const short HEmpTypeCol = 9;
        public const short HQtyCol = 10;
        public const short HPriceCol = 11;
        public const short HMoneyCol = 12;
        public const short HRemarkCol = 13;
        public const short HSourceInterIDCol = 14;
        public const short HSourceEntryIDCol = 15;
        public const short HSourceBillNoCol = 16;
        public const short HSourceBillTypeCol = 17;
        public const short HRelationQtyCol = 18;
        public const short HRelationMoneyCol = 19;
        public const short HCloseManCol = 20;
        public const short HEntryCloseDateCol = 21;
        public const short HCloseTypeCol = 22;
        public const short HEntryIDCol = 23;

        /// <summary>
        /// Set to true after each successful save, delete, check, close or void action and their
        /// reversals; this form never reads it back.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Selects the toolbar layout in Sub_OperStatus and, when the timer first fires, whether an
        /// existing bill is shown or a new one is started, so a caller opening an existing bill
        /// sets it to Browse before the form loads.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// Text box of the grid cell being edited; its KeyDown is hooked in
        /// grdMain_EditingControlShowing and unhooked in grdMain_CellEndEdit, so at most one
        /// handler is attached at a time.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Rebuilt from the form's controls at the start of every save and then written with
        /// AddBill or ModifyBill; its BillType also drives bill number generation.
        /// </summary>
        public DAL.ClsPay_DuSubsidyItemBill BillNew = new DAL.ClsPay_DuSubsidyItemBill();
        /// <summary>
        /// Holds the bill currently displayed; its omodel.HInterID is the id that every edit,
        /// delete, check, close and void action works on, and it is 0 after Sub_AddBill.
        /// </summary>
        public DAL.ClsPay_DuSubsidyItemBill BillOld = new DAL.ClsPay_DuSubsidyItemBill();
        //报表对象
        gregn6Lib.GridppReport Report;

        /// <summary>
        /// Passed as sBillName to the print template dialog so that it lists this bill's templates.
        /// </summary>
        public const string ModName = "2233";
        public const string ModCaption = "扣补项目费用单";
        /// <summary>
        /// Right names checked through ClsPub.Security_Log: Edit guards add, modify and save, Check
        /// guards check and uncheck, Close guards close and reopen, Drop guards void and restore.
        /// </summary>
        public const string ModRightName = "Pay_DuSubsidyItemBill";
        public const string ModRightNameEdit = "Pay_DuSubsidyItemBill_Edit";
        public const string ModRightNameCheck = "Pay_DuSubsidyItemBill_Check";
        public const string ModRightNameClose = "Pay_DuSubsidyItemBill_Close";
        public const string ModRightNameDelete = "Pay_DuSubsidyItemBill_Delete";
        public const string ModRightNameDrop = "Pay_DuSubsidyItemBill_Drop";
        public const string ModRightNameMoney = "Pay_DuSubsidyItemBill_Money";
        public const string ModRightNameQty = "Pay_DuSubsidyItemBill_Qty";

        /// <summary>
        /// Links grdMain with the totals grid grdSum; its fields are assigned in the Load handler,
        /// and the shared add-row, delete-row and layout helpers all work through it.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// True only in Addnew and Modifyed; Sub_GridKey, grdMain_CellLeave and the AllowEdit check
        /// in grdMain_CellBeginEdit all read it to decide whether the grid may change.
        /// </summary>
        public bool grdStatus = false;

        #endregion

        #region 基本控制函数
        public Pay_DuSubsidyItemBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form for a new bill: the shared helper clears the header controls in gbUp,
        /// the audit labels are emptied except for the maker, and initGrid rebuilds the grid
        /// columns.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            // A new bill's maker is always the signed-in user.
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

        /// <summary>
        /// Checks run in order (edit right, open pay period for the displayed date, fresh reload,
        /// not checked, status at most 1, shared edit rule), and any failure leaves the form in
        /// Browse.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            // Fails, with the reason in sMessage, when dtpHDate falls outside an open pay year and
            // period; the year and period out-values are used only by Sub_SaveBill.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            // Reloads the bill from the database by id, so the checks below see its current
            // checker and status and not what the form last displayed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref strInfo)) { MessageBox.Show("此单据有错误！", "提示"); return; }
            if (BillOld.omodel.HChecker != "") { MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return; }
            // HBillStatus values above 1 mark states in which the bill may not be edited, even if
            // it has no checker.
            if (BillOld.omodel.HBillStatus > 1) { MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return; }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许修改", "提示"); return; }

            // Switching to Modifyed enables the save and abandon buttons and unlocks the header
            // and grid through Sub_OperStatus.
            BillStatus = ClsPub.Enum_BillStatus.Modifyed;
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked while modifying; only Sub_AddBill and Sub_CopyBill
            // unlock it.
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Uses the same check sequence as Sub_EditBill but with the delete right and the delete
        /// rule, then asks for confirmation before anything is removed.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref strInfo)) { MessageBox.Show("此单据有错误！", "提示"); return; }
            if (BillOld.omodel.HChecker != "") { MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return; }
            if (BillOld.omodel.HBillStatus > 1) { MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return; }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许删除", "提示"); return; }

            // The confirmation comes only after every check has passed, so the user is never asked
            // about a delete that would be refused.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) { return; }

            // On failure the form stays on the same bill and shows the reason placed in
            // ClsPub.sExeReturnInfo.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // A fresh BillOld has HInterID 0. Sub_Next and Sub_Prev still search from the
                // deleted bill's number left in txtHBillNo, and only a found neighbour makes
                // HInterID nonzero, so control falls through from next, to previous, to an empty
                // form.
                BillOld = new DAL.ClsPay_DuSubsidyItemBill();
                Sub_Next();
                //若以前已经存在的单据已经被删除，刷新单据
                if (BillOld.omodel.HInterID == 0) { Sub_Prev(); }
                //如果存在以前单据，其内容显示在界面上，若不存在，则清空界面控件，且保存状态变为0
                if (BillOld.omodel.HInterID == 0) { Sub_ClearBill(); }
                // Browse is forced here even when the form was cleared, so the form ends up
                // locked.
                BillStatus = ClsPub.Enum_BillStatus.Browse;
                Sub_OperStatus();
            }
        }

        /// <summary>
        /// Stores the current column widths of grdMain under this form's name; mrlk_Click and the
        /// closing handler use the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row add and delete go through oSumGrid so that the row numbers and totals in grdSum stay
        /// in step.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Restores the default column layout stored for this form's name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Acts only while a bill is unsaved and the user confirms; Sub_First then discards the
        /// edits by showing the first bill, or starts a new one if no bill exists.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Addnew || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Modifyed) && MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Sub_First();
            }
        }
        #endregion
        #region 窗体初始化

        /// <summary>
        /// Underlines each audit label in panel2 with a one-pixel gray line along its bottom edge.
        /// </summary>
        private void Pay_DuSubsidyItemBill_Paint(object sender, PaintEventArgs e)
        {
            //画线----------------
            //控制条
            Graphics g = panel2.CreateGraphics();
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;
            // For txtHMaker at Left 104, Top 14, Width 98 and Height 15, the line runs from (104,
            // 29) to (202, 29).
            g.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            myPen.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Binds oSumGrid to both grids and its numbering column before the timer's first tick,
        /// because initGrid and the SetSumGrid calls need these links.
        /// </summary>
        private void Pay_DuSubsidyItemBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        //第一张
        private void Sub_First()
        {
            // A fresh BillOld makes the first-bill lookup independent of the bill currently shown;
            // with an empty table the form drops into a new bill.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            BillOld = new DAL.ClsPay_DuSubsidyItemBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else//如果表中无数据
            {
                Sub_AddBill();
            }
        }

        //上一张
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            // Uses the displayed bill number as the anchor; when no earlier bill exists nothing is
            // redrawn, although BillStatus is already Browse.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //下一张
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            // Same as Sub_Prev, but moves to the next bill after the displayed number.
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //末张
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            // Like Sub_First, but with no fallback: an empty table leaves the form as it was.
            BillOld = new DAL.ClsPay_DuSubsidyItemBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion
        #region 审核反审核处理

        //审核
        private void Sub_CheckBill()
        {
            // Check and uncheck are both guarded by the Check right; the period check uses the
            // on-screen date, not the stored one.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            // The shared rule works on BillOld as last loaded, without the reload that
            // Sub_EditBill does.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许审核", "提示"); return; }

            // On success the bill is redisplayed, so the checker label, and with it the button
            // states and stamp, come from the database.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else { MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }

        //反审核
        private void Sub_AbandonCheck()
        {
            // Uses the same right as checking; the shared AbandonCheck rule decides whether the
            // check may be withdrawn.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许反审核", "提示"); return; }

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else { MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        #endregion
        #region 关闭、取消、作废和恢复作废处理

        //关闭
        private void Sub_CloseBill()
        {
            // Close and reopen share the Close right and the same period check; on success the
            // redisplay picks up the closer fields that Sub_OperStatus tests.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许关闭", "提示"); return; }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else { MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }

        //取消关闭
        private void Sub_Cancel()
        {
            // Reverses Sub_CloseBill; the failure text reads as a restore failure.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许恢复", "提示"); return; }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else { MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }

        //作废单据
        private void Sub_Cancelltion()
        {
            // Voiding fills the delete-man field, which Sub_OperStatus treats as overriding every
            // other state once the bill is redisplayed.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许作废", "提示"); return; }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }

        //恢复作废
        private void Sub_AbandonCancelltion()
        {
            // Restores a voided bill under the same Drop right; the failure message reuses the
            // void wording.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) { return; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return;
            }
            string strInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref strInfo)) { MessageBox.Show(strInfo + "，不允许恢复正常", "提示"); return; }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        #endregion
        #region 控件事件

        /// <summary>
        /// The toolbar click handlers below only forward to the Sub_ methods; the drop-down menu
        /// items at the end of the class reach the same methods.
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
        /// Enables or locks the header group and tints the grid with the edit or view colour;
        /// editing of grid cells is governed separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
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
        #endregion
        #region 单据复制
        //复制单据
        private void Sub_CopyBill()
        {
            // Turns the displayed bill into a new one without clearing the header or the grid, so
            // its content is saved as a fresh bill under a newly generated number, because Addnew
            // makes Sub_SaveBill call AddBill.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Addnew;
            Sub_OperStatus();
            // The bill number is generated from BillNew's bill type, and the result text lands in
            // ClsPub.sExeReturnInfo.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            // Audit fields are reset so the copy does not inherit the source bill's checker,
            // closer or voider.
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

        /// <summary>
        /// The timer is enabled in the designer and switches itself off first, so this runs exactly
        /// once after the form has loaded; Browse shows the bill already held in BillOld, and any
        /// other status starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //窗体空间布局
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            //窗体数据加载
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        #endregion

        /// <summary>
        /// Saves the grid column widths on every close, just as the save-widths button does.
        /// </summary>
        private void Pay_DuSubsidyItemBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Addnew;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //单据编辑状态处理
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so BillOld.omodel.HInterID becomes 0 and a later
            // save inserts rather than updates.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) { return; }

            BillNew = new DAL.ClsPay_DuSubsidyItemBill();
            BillOld = new DAL.ClsPay_DuSubsidyItemBill();

            // The status is set and applied before clearing, so the header is already unlocked
            // when Sub_ClearBill and the focus call run.
            BillStatus = ClsPub.Enum_BillStatus.Addnew;
            Sub_OperStatus();

            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        //操作状态处理
        public void Sub_OperStatus()
        {
            // Browse keys every button off the audit labels as displayed, not off BillOld, so the
            // labels must be filled before this runs. Image.FromFile throws if a stamp picture is
            // missing under AppPath/Pic.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browse:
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
                    // An unchecked bill may be checked, edited and deleted, and shows no stamp.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;//有审核权限但没被审核的可以被编辑
                        sc.Enabled = true;//有审核权限但没被审核的可以被删除
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        // Checked but not closed: only uncheck is allowed, and the checked stamp
                        // appears.
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) { pic1.Image.Dispose(); }
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        // Reached only when both checker and closer are filled: every approval
                        // action is off and the closed stamp shows.
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) { pic1.Image.Dispose(); }
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // A filled delete-man label marks a voided bill and overrides the branches
                    // above, turning off edit, delete, row, save and check buttons and showing the
                    // deleted stamp.
                    if (this.txtHDeleteMan.Text.Trim() == "")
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
                        if (pic1.Image != null) { pic1.Image.Dispose(); }
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Browse always locks the header and grid, whatever branch was taken.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Addnew and Modifyed set identical states: editing and save or abandon are on,
                // navigation, check, copy and print preview are off, and no stamp is shown.
                case ClsPub.Enum_BillStatus.Addnew:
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
                case ClsPub.Enum_BillStatus.Modifyed:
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
                default:
                    break;
            }
        }

        //单据保存
        private bool Sub_AllowSave()
        {
            // Team and department ids come from the text boxes' Tag, which the designer starts at
            // "0" and the selectors set, so typed text with no selection still reads as 0 and
            // blocks the save.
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
            // Passes the status and the shown bill's HInterID along with the trimmed number, so
            // the duplicate check can tell the bill itself from other bills.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool blRowHasValue = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    blRowHasValue = true;
                    break;
                }
            }

            return true;
        }

        //显示单据
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
            DAL.ClsGy_DuSubsidyItem_View oItem = new DAL.ClsGy_DuSubsidyItem_View();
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
            if (oItem.GetInfoByID(BillOld.omodel.HDuSubsidyItemID))
            {
                txtHDuSubsidyItemID.Text = oItem.omodel.HName;
                txtHDuSubsidyItemID.Tag = oItem.omodel.HItemID.ToString();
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
            foreach (Model.ClsPay_DuSubsidyItemBillSub oSub in BillOld.DetailColl)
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
                    oRow.Cells[HEmpTypeCol].Value = oEmp.omodel.HEmpType;
                    if (oPost.GetInfoByID(oEmp.omodel.HPostID))
                    {
                        oRow.Cells[HPostIDCol].Value = oPost.omodel.HItemID;
                        oRow.Cells[HPostNameCol].Value = oPost.omodel.HName;
                    }
                }
                oRow.Cells[HDuSubsidyItemIDCol].Value = oSub.HDuSubsidyItemID;
                if (oItem.GetInfoByID(oSub.HDuSubsidyItemID))
                {
                    oRow.Cells[HDuSubsidyItemNameCol].Value = oItem.omodel.HName;
                }
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HMoneyCol].Value = oSub.HMoney;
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
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //状态图章随审核、关闭、作废人显示
            Sub_OperStatus();
        }

        //单据保存
        private bool Sub_SaveBill()
        {
            // Save runs: edit right, open period (which also yields the year and period to store),
            // header checks, a row-by-row build with validation, then AddBill or ModifyBill.
            Model.ClsPay_DuSubsidyItemBillSub modelsub = new Model.ClsPay_DuSubsidyItemBillSub();
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) { return false; }

            string sMessage = "";
            int iHYear = 0, iHPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sMessage))
            {
                MessageBox.Show(sMessage, "提示");
                return false;
            }

            // A new BillNew on every save means no rows or ids from an earlier failed attempt
            // carry over.
            BillNew = new DAL.ClsPay_DuSubsidyItemBill();
            // Moving focus off the grid ends any open cell edit, so the last typed value and its
            // recomputed money are in the cells before they are read.
            this.lblCaption.Focus();
            if (!Sub_AllowSave()) return false;
            
            // Modify keeps the stored id so ModifyBill updates that bill; in Addnew the id stays
            // at its default for AddBill to assign.
            if ( BillStatus == ClsPub.Enum_BillStatus.Modifyed) { BillNew.omodel.HInterID = BillOld.omodel.HInterID; }
            else if (BillStatus == ClsPub.Enum_BillStatus.Emend) { BillNew.omodel.HInterID = BillOld.omodel.HInterID; }
            
            // The year and period come from the period check above, not from the date control.
            BillNew.omodel.HYear = iHYear;
            BillNew.omodel.HPeriod = iHPeriod;
            
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            
            // Header ids are read from the Tag values set by the selectors; an item that was never
            // chosen is stored as 0.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HDuSubsidyItemID = ClsPub.isLong(txtHDuSubsidyItemID.Tag);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.DetailColl = new List<Model.ClsPay_DuSubsidyItemBillSub>();

            // Only rows with a nonzero employee id become detail lines; rows without one are
            // skipped silently.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    Model.ClsPay_DuSubsidyItemBillSub sub = new Model.ClsPay_DuSubsidyItemBillSub();
                    // The entry id is the grid position plus one, so gaps remain: rows 0 and 2
                    // filled with row 1 empty give entries 1 and 3.
                    sub.HEntryID = i + 1;
                    sub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    sub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    sub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    sub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    sub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    sub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    sub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    sub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    sub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    sub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    sub.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    sub.HDuSubsidyItemID = ClsPub.isLong(grdMain.Rows[i].Cells[HDuSubsidyItemIDCol].Value);
                    // A missing item or a quantity of 0 or less aborts the whole save with a
                    // message naming the row, for example row index 4 is reported as row 5;
                    // nothing is written.
                    if (sub.HDuSubsidyItemID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，补扣项目不能为空");
                        return false;
                    }
                    sub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    if (sub.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，申请数量不能为0或者小于0");
                        return false;
                    }
                    sub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    sub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    BillNew.DetailColl.Add(sub);
                }
            }
            bool blResult;
            // Any status other than Addnew, Modifyed included, goes to ModifyBill with the id
            // copied above.
            if (BillStatus == ClsPub.Enum_BillStatus.Addnew) { blResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo); }
            else { blResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo); }

            if (blResult)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes the id that AddBill left in BillNew and the bill
                // is reloaded; after a modify the entered values stay on screen and only the
                // status changes.
                if (BillStatus == ClsPub.Enum_BillStatus.Addnew)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Modifyed)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
                }
                // Returns the toolbar to Browse, which also locks the header and grid.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #region grid控件处理
        /// <summary>
        /// Rebuilds grdMain's 24 columns with shared setup keyed by the form name, then sets
        /// headers and hides the id and tag columns that only code reads.
        /// </summary>
        private void initGrid()
        {
            this.grdMain.ColumnCount = 24;
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            this.grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            this.grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            this.grdMain.Columns[HDuSubsidyItemNameCol].HeaderText = "扣补项目名称";
            this.grdMain.Columns[HPostNameCol].HeaderText = "岗位名称";
            this.grdMain.Columns[HEmpTypeCol].HeaderText = "工资类型";
            this.grdMain.Columns[HQtyCol].HeaderText = "数量";
            this.grdMain.Columns[HPriceCol].HeaderText = "单价";
            this.grdMain.Columns[HMoneyCol].HeaderText = "金额";
            this.grdMain.Columns[HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            // Hidden columns still hold data: the employee, item and post ids read by the save
            // loop and the lookups live here.
            this.grdMain.Columns[HTagCol].Visible = false;
            this.grdMain.Columns[HEmpIDCol].Visible = false;
            this.grdMain.Columns[HDuSubsidyItemIDCol].Visible = false;
            this.grdMain.Columns[HPostIDCol].Visible = false;
            this.grdMain.Columns[HEntryIDCol].Visible = false;

            // The index lists passed to the shared grid setup: 10, 3, 6, 11 and 13 are HQtyCol,
            // HEmpNumberCol, HDuSubsidyItemNameCol, HPriceCol and HRemarkCol, and 0 is HTagCol;
            // keep these strings in step if the constants change.
            string sColumeWhenAdd = "10,3,6,11,13";
            string sColumeUnLock = "0";
            DBUtility.Xt_BaseBillFun.initGridLast(sColumeWhenAdd, sColumeUnLock, oSumGrid);
        }

        //求行小计
        private void RowCount(int sRow, int sTag)
        {
            // Tag 0 sets the row's money to price times quantity, stored as text; for example
            // price 12.5 and quantity 4 give "50". Other tags change nothing.
            if (sTag == 0)//申请数量金额
            {
                double Money = 0;
                Money = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = Money.ToString();
            }
            else
            {
                double Qty = 0;
            }
        }

        /// <summary>
        /// Returns true for every cell; its one effect is clearing oSumGrid.EditStatus.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {

            int iRow = oCell.Row;
            int iCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            return true;
        }

        /// <summary>
        /// Runs on every key press in a grid cell's text box. It does nothing outside edit mode,
        /// otherwise it marks oSumGrid as editing and handles F7 lookups for the employee and item
        /// columns.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_DuSubsidyItem_View oViewDuSubsidyItem = new DAL.ClsGy_DuSubsidyItem_View();
            DAL.ClsGy_Post_View oViewPost = new DAL.ClsGy_Post_View();
            if (!grdStatus) { return; }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // F7 on the employee-number column opens the employee view; a chosen employee is
                // fetched again by id to fill number, name, pay type and post.
                case (int)Keys.F7://问号
                    switch (sCol)
                    {
                        case HEmpNumberCol:
                            oView.WherePart = "";
                            // A cancelled or empty lookup clears the employee and post cells of
                            // the row.
                            if (oView.RefreshView())
                            {
                                if (oView.GetInfoByID(oView.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oView.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oView.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oView.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = oView.omodel.HEmpType;
                                    if (oViewPost.GetInfoByID(oView.omodel.HPostID))
                                    {
                                        grdMain.Rows[sRow].Cells[HPostIDCol].Value = oViewPost.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HPostNameCol].Value = oViewPost.omodel.HName;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                                    }
                                    // Applies the header's item to the rows, which may ask before
                                    // overwriting items already in the grid.
                                    Sub_LoadHDuSubsidyItem();
                                    // The cell takes the editing box's text when the edit ends, so
                                    // the box is set to the chosen number to keep typed text from
                                    // overwriting it.
                                    oEdit.Text = oView.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                            }
                            break;
                        // Choosing an item fills its id, its name, the item's default value as
                        // price and a quantity of 1; money is recomputed by RowCount when the edit
                        // ends.
                        case HDuSubsidyItemNameCol:
                            oViewDuSubsidyItem.WherePart = "";
                            if (oViewDuSubsidyItem.RefreshView())
                            {
                                if (oViewDuSubsidyItem.GetInfoByID(oViewDuSubsidyItem.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemIDCol].Value = oViewDuSubsidyItem.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemNameCol].Value = oViewDuSubsidyItem.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HPriceCol].Value = oViewDuSubsidyItem.omodel.HDefaultValue;
                                    grdMain.Rows[sRow].Cells[HQtyCol].Value = "1";
                                    oEdit.Text = oViewDuSubsidyItem.omodel.HName;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HPriceCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HDuSubsidyItemIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HDuSubsidyItemNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPriceCol].Value = "";
                            }
                            break;
                    }
                    break;
                case (int)Keys.F6://增行
                    int iTmpCol = sCol;
                    break;
            }
        }

        //是否空行
        private bool IsNullRow(int Row)
        {
            return true;
        }

        #endregion
        #region grid编辑相关操作
        /// <summary>
        /// Cancels the edit whenever the shared AllowEdit check returns true for the current
        /// grdStatus, oSumGrid and column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Scrolling realigns the totals grid with grdMain and redraws the current-row marker.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        //cell离开事件，数据校验
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Every finished edit recomputes price times quantity for its row, whichever column
            // was edited.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // The grid reuses its editing control, so the KeyDown handler is removed here;
                // otherwise each new edit would add another copy and Sub_GridKey would run several
                // times per key.
                this.EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        
        //cell离开事件，数据校验
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Outside edit mode a cell change leaves the totals untouched.
            if (!grdStatus) { return; }

            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(this.oSumGrid.OldCell.Row)) { }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Hooks key handling only for text-box cells, and only when a current cell exists.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        } 

        /// <summary>
        /// Passes the key together with the current row and column, so lookups always fill the row
        /// being edited.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #region 报表打印处理

        /// <summary>
        /// Opens the template picker for this bill; only an Ok result loads the chosen template and
        /// shows a print preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.Ok)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        //预览打印时的回调函数
        private void ReportBeforePostRecord()
        {
            // Header fields of the template are filled from the controls' display text, not their
            // ids; the team box's text goes into the fourth field.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text.ToString();
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("申请部门").AsString = txtHDeptID.Text.ToString();
            Report.FieldByName("申请人").AsString = txtHGroupID.Text.ToString();
        }

        private void ReportFetchRecordByDataTable()
        {
        }
        #endregion
        #region 窗体调转

        /// <summary>
        /// Opens the same template dialog as preview and print, but ignores its result, so it only
        /// manages templates.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
        }

        /// <summary>
        /// Like preview, but sends the report straight to the printer once a template has been
        /// chosen.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.Ok)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #endregion

        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }

        #region 单据显示处理

        //显示栏位值
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }
        #endregion
        #region 取基础数据

        /// <summary>
        /// Replaces the grid with every employee of the chosen team, asking first when row 0
        /// already holds an employee.
        /// </summary>
        private void Sub_LoadEmployee()
        {
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oViewPost = new DAL.ClsGy_Post_View();
            // initGrid clears all existing rows, including any items, quantities and prices
            // already entered.
            this.initGrid();
            int i = 0;
            // The loop writes rows 0, 1, 2 and on directly and adds none, so the grid must already
            // hold a row for each employee of the team.
            if (oView.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (Model.ClsGy_Employee_Model Emp in oView.oEmpList)
                {
                    // A "*" in the hidden tag column marks rows filled by this team load.
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = Emp.HItemID.ToString();
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = Emp.HName;
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = Emp.HNumber;
                    grdMain.Rows[i].Cells[HEmpTypeCol].Value = Emp.HEmpType;
                    // When the post lookup fails, the post cells keep whatever initGrid left in
                    // them.
                    if (oViewPost.GetInfoByID(Emp.HPostID))
                    {
                        grdMain.Rows[i].Cells[HPostIDCol].Value = oViewPost.omodel.HItemID.ToString();
                        grdMain.Rows[i].Cells[HPostNameCol].Value = oViewPost.omodel.HName;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Applies the header item (from txtHDuSubsidyItemID.Tag) to rows that have an employee,
        /// asking first when row 0 already has an item.
        /// </summary>
        private void Sub_LoadHDuSubsidyItem()
        {
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HDuSubsidyItemIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在项目,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            DAL.ClsGy_DuSubsidyItem_View oView = new DAL.ClsGy_DuSubsidyItem_View();
            int i = 0;
            for (int j = 0; j <= grdMain.RowCount - 1; j++)
            {
                i = j;
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    // The lookup uses the header item id, so every affected row gets the same
                    // item, default price and quantity.
                    if (oView.GetInfoByID(ClsPub.isLong(txtHDuSubsidyItemID.Tag) ))
                    {
                        foreach (Model.ClsGy_DuSubsidyItem_Model oModel in oView.oModelList)
                        {
                            grdMain.Rows[i].Cells[HDuSubsidyItemIDCol].Value = oView.omodel.HItemID.ToString();
                            grdMain.Rows[i].Cells[HDuSubsidyItemNameCol].Value = oView.omodel.HName;
                            grdMain.Rows[i].Cells[HPriceCol].Value = oView.omodel.HDefaultValue;
                            grdMain.Rows[i].Cells[HQtyCol].Value = "1";
                            // Money is computed here directly, because no cell edit takes place; a
                            // default value of 30 with quantity 1 gives 30.
                            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule( grdMain.Rows[i].Cells[HPriceCol].Value) * ClsPub.isDoule( grdMain.Rows[i].Cells[HQtyCol].Value);
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the team is picked, the grid is reloaded with that team's staff.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByGroup(txtHGroupID);
            Sub_LoadEmployee();
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHGroupID);
        }

        /// <summary>
        /// Choosing a department only sets the header; unlike team and item, it does not reload the
        /// grid.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID,false);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        private void cmdHDuSubsidyItemID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDuSubsidyItem(txtHDuSubsidyItemID);
            Sub_LoadHDuSubsidyItem();
        }

        private void txtHDuSubsidyItemID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDuSubsidyItemID);
        }

        /// <summary>
        /// Enter opens a drop-down of departments; SetXY works out from the form, panel P1 and
        /// group gbUp where to place it under the box.
        /// </summary>
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iMenu = 0;
                int iPorname = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref iMenu, ref iPorname);
                BLL.ClsBaseDownSelect.SetTextByDept(txtHDeptID, iMenu, iPorname);
            }
        }

        /// <summary>
        /// Enter on the team box picks from a drop-down and then reloads the team's staff, as the
        /// team button does.
        /// </summary>
        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iMenu = 0;
                int iPorname = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref iMenu, ref iPorname);
                BLL.ClsBaseDownSelect.SetTextByGroup(txtHGroupID, iMenu, iPorname);
                Sub_LoadEmployee();
            }
        }

        /// <summary>
        /// Enter on the item box picks from a drop-down and then applies the item to the staff
        /// rows.
        /// </summary>
        private void txtHDuSubsidyItemID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iMenu = 0;
                int iPorname = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHDuSubsidyItemID, ref iMenu, ref iPorname);
                BLL.ClsBaseDownSelect.SetTextByDuSubsidyItem(txtHDuSubsidyItemID, iMenu, iPorname);
                Sub_LoadHDuSubsidyItem();
            }
        }

        /// <summary>
        /// Catches Enter before the grid handles it, so that while a cell is in edit mode Enter
        /// opens a lookup drop-down next to the cell instead of moving to the next row.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            DAL.ClsGy_Employee_View oViewEmployee = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oViewPost = new DAL.ClsGy_Post_View();
            DAL.ClsGy_DuSubsidyItem_View oViewDuSubsidyItem = new DAL.ClsGy_DuSubsidyItem_View();
            bool blWork = false;
            if (keyData == Keys.Return)
            {
                if (this.grdMain.IsCurrentCellInEditMode)  // CurrentCell是你想判断的那个CELL  
                {
                    blWork = true;
                    //如果当前单元格在编辑状态且按下了enter键 则modify row = true  
                    if (grdMain.CurrentCell.ColumnIndex == grdMain.CurrentCell.ColumnIndex)   // CurrentCell是你想获得的CELL位置 ，建议获得cell的Index  
                    {
                        //插入弹出窗体代码  
                        int ix = 40;
                        // ix sums the heights of the displayed rows from the current row down to
                        // row 1, and iy sums the widths of the displayed columns from the current
                        // column down to column 1, each starting at 40.
                        int iy = 40;
                        // Example: current row 3 with rows 1 to 3 displayed at 23 pixels each
                        // gives ix = 40 + 69 = 109.
                        for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                        {
                            if (grdMain.Rows[i].Displayed == true)
                            {
                                ix = ix + grdMain.Rows[i].Height;
                            }
                        }
                        for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                        {
                            if (grdMain.Columns[i].Displayed == true)
                            {
                                iy = iy + grdMain.Columns[i].Width;
                            }
                        }
                        // The drop-down sits at the form position plus the grid offset, with iy
                        // horizontal and ix plus 35 vertical.
                        int iMenu =this.Location.X+ this.grdMain.Location.X + iy;
                        int iPorname = this.Location.Y + this.grdMain.Location.Y + ix + 35;
                        // The typed text is not in the cell until the edit ends, so it is copied
                        // in here to become the search text.
                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                        string sTemp = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                        switch (grdMain.CurrentCell.ColumnIndex)
                        {
                            case HEmpNumberCol:
                                // The drop-down writes the chosen employee id into the hidden id
                                // column; the row is filled only when that id is nonzero and found
                                // again.
                                BLL.ClsBaseDownSelect.SetGridByEmp(grdMain, sTemp, grdMain.CurrentRow.Index, HEmpIDCol,  iMenu,  iPorname);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                                {
                                    if (oViewEmployee.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oViewEmployee.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oViewEmployee.omodel.HName;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpTypeCol].Value = oViewEmployee.omodel.HEmpType;
                                        // The post id is first taken from the employee, then
                                        // replaced with the post lookup's own id when that lookup
                                        // succeeds.
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPostIDCol].Value = oViewEmployee.omodel.HPostID.ToString();
                                        if (oViewPost.GetInfoByID(oViewEmployee.omodel.HPostID))
                                        {
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPostIDCol].Value = oViewPost.omodel.HItemID;
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPostNameCol].Value = oViewPost.omodel.HName;
                                        }
                                        // Puts the chosen number back into the editing box so that
                                        // ending the edit does not restore the search text.
                                        EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                            case HDuSubsidyItemNameCol:
                                // Item selection sets name, default price and quantity 1; money
                                // follows in RowCount when the edit ends.
                                BLL.ClsBaseDownSelect.SetGridByDuSubsidyItem(grdMain, sTemp, grdMain.CurrentRow.Index, HDuSubsidyItemIDCol,  iMenu,  iPorname);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HDuSubsidyItemIDCol].Value) != 0)
                                {
                                    if (oViewDuSubsidyItem.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HDuSubsidyItemIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HDuSubsidyItemNameCol].Value = oViewDuSubsidyItem.omodel.HName;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPriceCol].Value = oViewDuSubsidyItem.omodel.HDefaultValue;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HQtyCol].Value = "1";
                                        EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                        }
                        // Enter is consumed for every column in edit mode, so it never moves the
                        // current cell; in other columns it only copies the typed text into the
                        // cell.
                        return true;
                    }
                }
            }
            // Keys other than Enter, and Enter outside cell editing, get the default handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        /// <summary>
        /// The drop-down menu items call the same close, reopen, check, uncheck, void and restore
        /// methods as the toolbar.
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
        /// After the hide-columns dialog closes, the visibility saved for this form's name is
        /// applied to grdMain.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oForm = new BLL.Gy_GridView_Hide();
            oForm.KeyItem = this.Name;
            oForm.oGrd = grdMain;
            oForm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
    }
}
