/*
 * Runs an editor for single-worker wage settlement bills. Header controls and the grdMain detail
 * grid are loaded from a DAL.ClsPay_SingleBalBill object, and on save they are written into a
 * fresh one. BillStatus (show, new, edit) is the shared state: Sub_OperStatus turns it into button
 * availability and into grdStatus, which every grid-editing handler checks first. Each action that
 * changes stored data runs the same chain: a right check through Security_Log, a pay-period check
 * on the header date, a rule check from Xt_BaseBillFun, the DAL call, then a redisplay. Detail
 * lines come from typing, F7 and Enter lookups, source-bill selection or splitting, and RowCount
 * recomputes a line's ids, names and amount after each edit. Startup order is Load, which binds the
 * totals helper to the grids, then a single timer tick that either shows a bill or opens a new
 * one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using DAL;
using BLL;
using SQLHelper;
using gregn6Lib;
using Model;


namespace PayM
{
    public partial class Pay_SingleBalBill : Form
    {
        #region Win 代码

        public Pay_SingleBalBill()
        {
            InitializeComponent();
        }

        #endregion

        #region 单据列表结构

        /// <summary>
        /// Column indexes of grdMain. Each constant is both a display position and the key used by
        /// save, lookup, split and print code, so the set must stay contiguous from 0 to 51 to
        /// match ColumnCount = 52 in initGrid. Sub_WriteInForm is the one place that writes the tag
        /// column by number, as Cells[0].
        /// </summary>
        public const short HTagCol = 0;//列标
        public const short HSnoCol = 1//序号
;
        public const short HMaterIDCol = 2//物料ID
;
        public const short HMaterNumberCol = 3//物料
;
        public const short HMaterNameCol = 4//物料名称
;
        public const short HMaterModelCol = 5//物料规格
;
        public const short HUnitIDCol = 6//物料单位ID
;
        public const short HUnitNameCol = 7;//物料单位

        public const short HProcIDCol = 8;//工序代码
        public const short HProcNumberCol = 9;//工序号
        public const short HProcNameCol = 10;//工序名称

        public const short HSourceIDCol = 11;//资源代码
        public const short HSourceNumberCol = 12;//资源号
        public const short HSourceNameCol = 13;//资源名称

        public const short HEmpIDCol = 14;//员工代码
        public const short HEmpNumberCol = 15;//员工号
        public const short HEmpNameCol = 16;//员工名称

        public const short HTimesCol = 17;//工时
        public const short HQtyCol = 18;//产量
        public const short HPriceCol = 19;//工价
        public const short HPriceRateCol = 20;//定额浮动比率
        public const short HSubsidyQtyCol = 21;//补贴数量
        public const short HSubsidyMoneyCol = 22;//补贴金额
        public const short HSubsidyTotalCol = 23;//补贴合计
        public const short HDeuctTotalCol = 24;//扣款小计
        public const short HPackQtyCol = 25;//包装数量
        public const short HPackPriceCol = 26;//包装单价
        public const short HPackMoneyCol = 27;//包装金额
        public const short HPackMaterIDCol = 28;//包装物料ID

        /// <summary>
        /// Holds the line amount worked out by RowCount or Sub_WriteInForm; Sub_SaveBill stores it
        /// as shown and does not recompute it.
        /// </summary>
        public const short HMoneyCol = 29;//工资金额
        public const short HICMOInterIDCol = 30;//生产任务单id
        public const short HICMOBillNoCol = 31;//生产任务单号
        public const short HProcReportInterIDCol = 32;//工序汇报单id
        public const short HProcReportEntryIDCol = 33;//工序汇报单entryid
        public const short HProcReportBillNoCol = 34;//工序汇报单号
        public const short HProcPlanInterIDCol = 35;//工序计划单id
        public const short HProcPlanEntryIDCol = 36;//工序计划单entryid
        public const short HProcPlanBillNoCol = 37;//工序计划单号
        public const short HRemarkCol = 38;//备注

        /// <summary>
        /// Columns 39 to 42 link a line to its source bill; Sub_WriteInForm fills them from the
        /// selected source row, and a hand-entered line saves them as zero or empty.
        /// </summary>
        public const short HSourceInterIDCol = 39;//源单主内码
        public const short HSourceEntryIDCol = 40;//源单分内码
        public const short HSourceBillNoCol = 41;//源单单据号
        public const short HSourceBillTypeCol = 42;//源单单据类型
        public const short HRelationQtyCol = 43;//关联数量
        public const short HRelationMoneyCol = 44;//关联金额
        public const short HCloseManCol = 45;//单据关闭人
        public const short HEntryCloseDateCol = 46;//单据关闭时间
        public const short HCloseTypeCol = 47;//是否手工关闭

        /// <summary>
        /// Hidden, and not read by save: entry ids are taken from the row position instead.
        /// </summary>
        public const short HEntryIDCol = 48;//序号2
        public const short HSubsidyIDCol = 49;//补贴ID
        public const short HDeuctIDCol = 50;//扣款ID
        /// <summary>
        /// Keeps the quantity as first pulled from the source bill. Later edits or splits change
        /// HQtyCol but not this column, and rows created by a split leave it empty.
        /// </summary>
        public const short HSqtyCol = 51;//源单数量

        #endregion

        #region 单据结构

        //单据结构
        public DAL.ClsPay_SingleBalBill BillNew = new DAL.ClsPay_SingleBalBill();//创建后单据,用于数据交换
        /// <summary>
        /// BillOld is the bill on screen; its omodel.HInterID is the key used by edit, delete,
        /// check, close and void. BillNew is rebuilt on every save and carries the values written
        /// to storage.
        /// </summary>
        public DAL.ClsPay_SingleBalBill BillOld = new DAL.ClsPay_SingleBalBill();//单据窗体中的单据

        #endregion

        #region 模块名称

        /// <summary>
        /// ModName is the bill name passed to GetBillSource and to the template chooser used by
        /// print, preview and settings. The right names are the keys given to Security_Log before
        /// each action: Edit for add, edit and save; Check for check and uncheck; Close for close
        /// and reopen; Delete; and Drop for void and unvoid.
        /// </summary>
        public const string ModName = "2205";//模块名称
        public const string ModCaption = "工资结算单（单人）";//窗体标题
        public const string ModRightName = "Pay_SingleBalBill";//权限名称
        public const string ModRightNameEdit = "Pay_SingleBalBill_Edit";//权限名称 编辑
        public const string ModRightNameCheck = "Pay_SingleBalBill_Check";//权限名称 审核
        public const string ModRightNameClose = "Pay_SingleBalBill_Close";//权限名称 关闭
        public const string ModRightNameDelete = "Pay_SingleBalBill_Delete";//权限名称 删除
        public const string ModRightNameDrop = "Pay_SingleBalBill_Drop";//权限名称 作废
        public const string ModRightNameMoney = "Pay_SingleBalBill_Money";//权限名称 金额
        public const string ModRightNameQty = "Pay_SingleBalBill_Qty";//权限名称 数量

        #endregion

        #region 初始化代码

        //表格合计工具类
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        #endregion

        #region 常规代码

        /// <summary>
        /// Set true after a successful save, check, close, void or their reversals, so code holding
        /// this form can tell that stored data changed.
        /// </summary>
        public bool BillChange;//单据是否发生改变（保存后）
        /// <summary>
        /// Only Bill_Show, Bill_New and Bill_Edit get a control layout in Sub_OperStatus;
        /// Sub_SaveBill branches on this value to choose AddBill or ModifyBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;//状态
        public long KeyID;//接收（条件）传上来的单据主体的内码
        /// <summary>
        /// True only in new and edit states, as set by Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave return at once when it is false, and grdMain_CellBeginEdit passes it
        /// to AllowEdit.
        /// </summary>
        public bool grdStatus;//dgwDetail是否锁定数据交换 
        /// <summary>
        /// The text box the grid shows for the cell being edited. It is hooked in
        /// grdMain_EditingControlShowing and released and set to null in grdMain_CellEndEdit;
        /// ProcessCmdKey and the key handler read it while an edit is open.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxEditingControl EditingControl;//表格编辑框
        /// <summary>
        /// Prepared by Sub_SetReport from the template chosen in Gy_OpenTmp, right before
        /// PrintPreview or Print use it.
        /// </summary>
        private gregn6Lib.GridppReport Report;//报表对象

        //清空数据
        public void Sub_ClearBill()
        {
            // Xt_BaseBillFun.Sub_ClearBill resets the controls inside gbUp. The audit labels sit
            // in panel2, outside gbUp, so they are cleared one by one here, and the maker is
            // preset to the current user.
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

            // Re-applies the grid column layout; see initGrid.
            initGrid();//清空表体
        }

        //修改
        private void Sub_EditBill()
        {
            //判断权限
            if (Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            // The period check fills year k, period j and a message. Here only pass or fail
            // matters; Sub_SaveBill is where k and j are stored on the bill.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            // Reloads the bill from storage by its inner id, so the checker and status tests below
            // see the stored state rather than what was on screen when the bill was opened.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ReturnValue) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any status above 1 blocks editing; the inline note lists deleted, closed and checked
            // in that range. A bill with a checker name has already been rejected by the test
            // above.
            if (BillOld.omodel.HBillStatus > 1)//已删除 关闭 审核
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            //判断单据是否允许修改
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许修改", "提示");
                return;
            }
            // Only after every check passes does the form enter edit mode, which unlocks the
            // header and grid through Sub_OperStatus. The bill number box is then disabled so the
            // number cannot change during an edit.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        //删除
        private void Sub_DeleteBill()
        {
            //判断权限
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ReturnValue) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // Same order of guards as editing: right, period, reload from storage, checker,
            // status, then the rule check from Fun_AllowDeleteBill.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)//已删除 关闭 审核
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            //判断单据是否允许删除
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许删除", "提示");
                return;
            }
            // Confirmation comes last, so the question is only asked for a bill that has passed
            // every check.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a delete the form looks for a neighbour. A fresh BillOld plus the
                    // deleted bill's number, still in txtHBillNo, is used to fetch the next bill.
                    // If none is found, HInterID stays 0 and the previous bill is tried; if that
                    // also fails, the form is cleared. For example, deleting the last bill in
                    // order finds no next bill and shows the one before it.
                    BillOld = new DAL.ClsPay_SingleBalBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_ClearBill();
                    }
                    // Whichever branch ran, the form returns to show state and the buttons are
                    // reset.
                    BillStatus = ClsPub.Enum_BillStatus.Bill_Show;
                    Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths of grdMain under the form name. mrlk restores the
            // defaults under the same key, and FormClosing saves the widths again on every close.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insert and delete work through oSumGrid, which Load binds to grdMain and grdSum.
            Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(this.oSumGrid);

        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        //放弃
        private void Sub_AbandonBill()
        {
            // Abandon only acts in new or edit state. After the user confirms, unsaved input is
            // dropped by loading the first bill in storage, not the bill that was being edited; if
            // storage is empty, Sub_First falls back to a new blank bill.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_New || BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {

                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {

                    Sub_First();
                }
            }
        }


        private void Pay_SingleBalBill_Paint(object sender, PaintEventArgs e)
        {
            //panel2中几个标签下面的横线
            Graphics g1 = panel2.CreateGraphics();
            // Draws a one-pixel gray underline under each audit value label in panel2 (maker,
            // checker, closer, voider, updater and their dates). Each line runs from the label's
            // left edge to its right edge along its bottom, and all of them are redrawn on every
            // paint of the form.
            Pen p1 = new Pen(System.Drawing.Color.Gray);
            p1.Width = 1.0F;

            g1.DrawLine(p1, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g1.DrawLine(p1, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g1.DrawLine(p1, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g1.DrawLine(p1, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g1.DrawLine(p1, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g1.DrawLine(p1, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g1.DrawLine(p1, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g1.DrawLine(p1, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g1.DrawLine(p1, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g1.DrawLine(p1, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p1.Dispose();
            g1.Dispose();
        }

        //根据单据属性设置控件的位置
        private void Sub_ControlLocation()
        {
        }

        private void Pay_SingleBalBill_Load(object sender, EventArgs e)
        {
            // NoCol = 1 is HSnoCol, the sequence-number column. The helper must be bound to
            // grdMain and grdSum here, before the first timer tick calls initGrid and SetSumGrid.
            this.oSumGrid.NoCol = 1;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // Passes cmbSourceBillType and this module's name to GetBillSource. The designer also
            // gives the combo fixed items, and cmdSourceBillNo_Click compares against the combo's
            // text.
            BLL.ClsPub_BLL.GetBillSource(ModName, false, this.cmbSourceBillType);
        }

        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Show;
            // BillOld is replaced before fetching so nothing from the previous bill carries over.
            // When storage holds no bill at all, the form goes straight to add mode.
            BillOld = new DAL.ClsPay_SingleBalBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo) == true)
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
            BillStatus = ClsPub.Enum_BillStatus.Bill_Show;
            // Moves relative to the bill number now in txtHBillNo and keeps the same BillOld. When
            // there is no earlier bill, the call fails and the form keeps showing the current one.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Show;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Show;
            // Like Sub_First but without a fallback: if no bill exists, nothing is shown and the
            // status stays show.
            BillOld = new DAL.ClsPay_SingleBalBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
        }

        //审核
        private void Sub_CheckBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            // As in every action below, the period check runs against the header date before any
            // rule or DAL call.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            //判断单据是否允许审核
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许审核", "提示");
                return;
            }
            // On success BillChange is set and Sub_ShowBill is called. On failure the reason left
            // in ClsPub.sExeReturnInfo by the DAL call is shown.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;

                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        private void Sub_AbandonCheck()
        {
            // Unchecking needs the same Check right as checking; the rule test is
            // Fun_AllowAbandonCheckBill.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            //判断单据是否允许反审核
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        //关闭
        private void Sub_CloseBill()
        {
            // Closing needs the Close right and passes through Fun_AllowCloseBill before
            // CloseBill.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            //判断单据是否允许关闭
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        private void Sub_Cancel()
        {
            // Reopening a closed bill is guarded by the Close right, the same right that closing
            // uses.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            //判断单据是否允许恢复
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        private void Sub_Cancelltion()
        {
            // Voiding needs the Drop right; the rule test is Fun_AllowCancelltionBill.
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            //判断单据是否允许作废
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        private void Sub_AbandonCancelltion()
        {
            // Reverses a void; it needs the Drop right and passes through
            // Fun_AllowAbandonCancelltionBill.
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            string ReturnValue = "";
            //判断单据是否允许恢复正常
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref ReturnValue) == false)
            {
                MessageBox.Show(ReturnValue + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        #endregion

        #region 事件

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
            // gb, hf, zf and zc route to close, reopen, void and unvoid, the same methods called
            // by the 其他 drop-down items further below.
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

        //单据状态改变时设置表头的可用性和表格控件的背景色

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Header editability and grid colour follow edit mode. Disabling gbUp makes every
            // header control inside it read-only at once; whether grid cells can be edited is
            // governed by grdStatus, not by this method.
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

        private void Sub_CopyBill()
        {
            // Keeps the header and every grid line of the bill on screen, then swaps in a new bill
            // number and clears the audit labels. The status is Bill_New, so the next save calls
            // AddBill and stores a separate bill with these lines.
            BillStatus = ClsPub.Enum_BillStatus.Bill_New;
            Sub_OperStatus();
            // CreateBillCode produces the next number for BillNew.BillType. The user may overwrite
            // it, and Sub_AllowSave rejects a number that already exists.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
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

        //复制
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer fires once. The designer enables it with the default 100 ms interval, and
            // it disables itself on its first tick, so this code runs after Load and after the
            // form has been shown.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // If the caller set BillStatus to Bill_Show (and the bill to show) before opening the
            // form, that bill is displayed. Any other status opens a new blank bill, and the
            // totals grid is then aligned with grdMain.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Show)
            {
                //显示单据，用单据变量直接存取控件值
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void Pay_SingleBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Column widths are saved on every close, just as the 保存列它 button does; BillStatus is
            // set to Bill_New first.
            BillStatus = ClsPub.Enum_BillStatus.Bill_New;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //新增单据

        private void Sub_AddBill()
        {
            //增加单据
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            // Both bill objects are replaced so no inner id from the previous bill remains. This
            // matters because Sub_SaveBill uses BillOld.omodel.HInterID in the duplicate-number
            // test.
            BillNew = new DAL.ClsPay_SingleBalBill();
            BillOld = new DAL.ClsPay_SingleBalBill();
            BillStatus = ClsPub.Enum_BillStatus.Bill_New;
            // Buttons are switched to new mode first; then header and grid are cleared, and a
            // fresh number is generated and focused.
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        //设置状态图片
        private void Sub_SetPic(string sFile)
        {
            System.Drawing.Image oOld = pic1.Image;
            pic1.Image = sFile == null ? null : System.Drawing.Image.FromFile(sFile);
            if (oOld != null)
            {
                oOld.Dispose();
            }
        }

        //设置按钮状态
        public void Sub_OperStatus()
        {
            // Turns BillStatus into button availability, header editability (through
            // Sub_LrtextStatus) and grdStatus. Any other status value leaves the controls as they
            // were.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_Show:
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
                    // In show state the stamp follows the audit labels. No checker: the bill may
                    // be checked, edited or deleted. Checker but no closer: Checked.jpg is shown
                    // and only uncheck is allowed. Checker and closer: Closed.jpg is shown and no
                    // check action is allowed. The labels are the only input here, so they must be
                    // filled before this runs.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;

                        Sub_SetPic(null);
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;

                        // Stamp images load from the Pic folder under ClsPub.AppPath;
                        // Image.FromFile throws if the file is not there.
                        Sub_SetPic(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // A voider name overrides all of the above: every edit, save and check button
                    // is disabled and Deleted.jpg is shown, whatever the check or close state.
                    if (txtHDeleteMan.Text.Trim() == "")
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
                        Sub_SetPic(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // Show state always locks the header and marks the grid as view-only.
                    Sub_LrtextStatus(false);

                    this.grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.Bill_New://增加状态
                    // New and edit states get the same layout. Row add and delete, save and
                    // abandon are enabled; navigation, check, copy and preview are disabled, so
                    // the user must save or abandon first.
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
                    this.grdStatus = true;

                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;

                    break;
                case ClsPub.Enum_BillStatus.Bill_Edit://编辑状态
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
                    this.grdStatus = true;

                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }

        //显示单据
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Source_View oSour = new DAL.ClsGy_Source_View();
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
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
            txtHPayType.Text = BillOld.omodel.HPayType.ToString();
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
            foreach (Model.ClsPay_SingleBalBillSub oSub in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewRow oRow = grdMain.Rows[i];
                oRow.Cells[HTagCol].Value = "*";
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID;
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMater.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                    oRow.Cells[HUnitIDCol].Value = oMater.omodel.HUnitID;
                    oRow.Cells[HUnitNameCol].Value = oMater.omodel.HUnitName;
                }
                oRow.Cells[HProcIDCol].Value = oSub.HProcID;
                if (oProc.GetInfoByID(oSub.HProcID))
                {
                    oRow.Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                    oRow.Cells[HProcNameCol].Value = oProc.omodel.HName;
                }
                oRow.Cells[HSourceIDCol].Value = oSub.HSourceID;
                if (oSour.GetInfoByID(oSub.HSourceID))
                {
                    oRow.Cells[HSourceNumberCol].Value = oSour.omodel.HNumber;
                    oRow.Cells[HSourceNameCol].Value = oSour.omodel.HName;
                }
                oRow.Cells[HEmpIDCol].Value = oSub.HEmpID;
                if (oEmp.GetInfoByID(oSub.HEmpID))
                {
                    oRow.Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    oRow.Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
                oRow.Cells[HTimesCol].Value = oSub.HTimes;
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HPriceRateCol].Value = oSub.HPriceRate;
                oRow.Cells[HSubsidyQtyCol].Value = oSub.HSubsidyQty;
                oRow.Cells[HSubsidyMoneyCol].Value = oSub.HSubsidyMoney;
                oRow.Cells[HSubsidyTotalCol].Value = oSub.HSubsidyTotal;
                oRow.Cells[HDeuctTotalCol].Value = oSub.HDeuctTotal;
                oRow.Cells[HSubsidyIDCol].Value = oSub.HSubsidyID;
                oRow.Cells[HDeuctIDCol].Value = oSub.HDeuctID;
                oRow.Cells[HPackQtyCol].Value = oSub.HPackQty;
                oRow.Cells[HPackPriceCol].Value = oSub.HPackPrice;
                oRow.Cells[HPackMoneyCol].Value = oSub.HPackMoney;
                oRow.Cells[HPackMaterIDCol].Value = oSub.HPackMaterID;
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
                oRow.Cells[HSqtyCol].Value = oSub.HSqty;
                i++;
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //状态图章随审核、关闭、作废人显示
            Sub_OperStatus();
        }

        //检查是否允许存盘
        private bool Sub_AllowSave()
        {
            //必录项检查
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                // Group, department and supervisor are judged by their Tag ids, not their text.
                // The TextChanged handlers reset a Tag to "0" when its box is emptied, so a
                // cleared field fails here.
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
                MessageBox.Show("主管没有选择！", "提示");
                return false;
            }

            //是否存在相同的单据号
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID) == true)
            {
                // IsExistBillNo receives the trimmed number, the current status and the inner id
                // of the bill on screen; a true result blocks the save.
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            //必须有明细数据
            bool isOk = false;
            // At least one row must have a non-zero material id, the test IsNullRow makes on
            // HMaterIDCol. Rows without material are ignored here and skipped on save.
            for (int j = 0; j < grdMain.RowCount; j++)
            {
                if (IsNullRow(j) == false)
                {
                    isOk = true;
                    break;
                }
            }
            if (isOk == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        //保存
        private bool Sub_SaveBill()
        {
            Model.ClsPay_SingleBalBillSub oModel = new Model.ClsPay_SingleBalBillSub();
            //权限检查：增加修改
            if (Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return false;
            }
            string sReturn = "";
            int k = 0;
            int j = 0;
            // Besides pass or fail, this call yields the year k and period j that are stored on
            // the bill below.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref k, ref j, ref sReturn) == false)
            {
                MessageBox.Show(sReturn, "提示");
                return false;
            }
            // BillNew is rebuilt on each save so values from a failed earlier attempt do not carry
            // over.
            BillNew = new DAL.ClsPay_SingleBalBill();
            // Moves focus off the grid so that a cell still in edit mode is ended and its value
            // reaches the cell before the rows are read.
            this.lblCaption.Focus();
            if (Sub_AllowSave() == false)//存盘之前检查
            {
                return false;
            }
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)//如果编辑状态则设置内码
            {
                //需要先赋值内码，否则不会对当前单据赋值
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Copy)
            {
                //需要先赋值内码，否则不会对当前单据赋值
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }


            //界面-->单据
            BillNew.omodel.HYear = k;
            BillNew.omodel.HPeriod = j;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // Header ids come from control Tags. HPayType is parsed from the text of the hidden
            // txtHPayType box.
            BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HPayType = Pub_Class.ClsPub.isLong(txtHPayType.Text);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(txtHInnerBillNo.Text);
          
          

            //赋值明细表
            BillNew.DetailColl = new List<Model.ClsPay_SingleBalBillSub>();
            // Each grid row with a non-zero material id becomes one detail line. HEntryID is the
            // grid position plus one, so skipped rows leave gaps: with rows 0 and 2 filled and row
            // 1 empty, the entries are 1 and 3.
            for (int j1 = 0; j1 <= grdMain.RowCount - 1; j1++)
            {
                //检查物料是否为空
                if (ClsPub.isLong(grdMain.Rows[j1].Cells[HMaterIDCol].Value) != 0)
                {
                    Model.ClsPay_SingleBalBillSub oSub = new Model.ClsPay_SingleBalBillSub();
                    oSub.HEntryID = j1 + 1;
                    oSub.HRemark = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[j1].Cells[HRemarkCol].Value);

                    oSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[j1].Cells[HSourceInterIDCol].Value);
                    oSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[j1].Cells[HSourceEntryIDCol].Value);
                    oSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[j1].Cells[HSourceBillTypeCol].Value);
                    oSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[j1].Cells[HSourceBillNoCol].Value);
                    oSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[j1].Cells[HRelationQtyCol].Value);//关联数量
                    oSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[j1].Cells[HRelationMoneyCol].Value);//关联金额
                    oSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[j1].Cells[HCloseManCol].Value);//关闭人代码
                    oSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[j1].Cells[HEntryCloseDateCol].Value);//关闭时间
                    oSub.HCloseType = ClsPub.isBool(grdMain.Rows[j1].Cells[HCloseTypeCol].Value);//手工关闭

                    oSub.HMaterID = ClsPub.isLong(grdMain.Rows[j1].Cells[HMaterIDCol].Value);
                    oSub.HProcID = ClsPub.isLong(grdMain.Rows[j1].Cells[HProcIDCol].Value);
                    oSub.HSourceID = ClsPub.isLong(grdMain.Rows[j1].Cells[HSourceIDCol].Value);
                    oSub.HEmpID = ClsPub.isLong(grdMain.Rows[j1].Cells[HEmpIDCol].Value);

                    // Lines are validated as they are built. The first line with no worker id, or
                    // with a price of 0 or less, stops the save with a message naming its 1-based
                    // row, and nothing is stored.
                    if (oSub.HEmpID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(j1 + 1) + "行，职员不能为空");
                        return false;
                    }
                    oSub.HTimes = ClsPub.isDoule(grdMain.Rows[j1].Cells[HTimesCol].Value);
                    oSub.HQty = ClsPub.isDoule(grdMain.Rows[j1].Cells[HQtyCol].Value);
                    oSub.HPrice = ClsPub.isDoule(grdMain.Rows[j1].Cells[HPriceCol].Value);
                    if (oSub.HPrice <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(j1 + 1) + "行，工价不能为0");
                        return false;
                    }
                    // A rate of 0 is saved as 1. RowCount treats 0 as "no rate" and uses price ×
                    // quantity, which equals a rate of 1, so the stored rate and the stored amount
                    // agree.
                    oSub.HPriceRate = ClsPub.isSingle(grdMain.Rows[j1].Cells[HPriceRateCol].Value);
                    if (ClsPub.isSingle(grdMain.Rows[j1].Cells[HPriceRateCol].Value) == 0)
                    {
                        oSub.HPriceRate = 1;
                    }
                    oSub.HSubsidyTotal = ClsPub.isSingle(grdMain.Rows[j1].Cells[HSubsidyTotalCol].Value);
                    oSub.HDeuctTotal = ClsPub.isSingle(grdMain.Rows[j1].Cells[HDeuctTotalCol].Value);
                    oSub.HSubsidyID = ClsPub.isLong(grdMain.Rows[j1].Cells[HSubsidyIDCol].Value);
                    oSub.HDeuctID = ClsPub.isLong(grdMain.Rows[j1].Cells[HDeuctIDCol].Value);
                    // The amount is taken as shown in the grid; it was worked out earlier by
                    // RowCount or Sub_WriteInForm.
                    oSub.HMoney = ClsPub.isDoule(grdMain.Rows[j1].Cells[HMoneyCol].Value);
                    oSub.HICMOInterID = ClsPub.isLong(grdMain.Rows[j1].Cells[HICMOInterIDCol].Value);
                    oSub.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[j1].Cells[HICMOBillNoCol].Value);
                    oSub.HProcReportInterID = ClsPub.isLong(grdMain.Rows[j1].Cells[HProcReportInterIDCol].Value);
                    oSub.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[j1].Cells[HProcReportEntryIDCol].Value);
                    oSub.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[j1].Cells[HProcReportBillNoCol].Value);
                    oSub.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[j1].Cells[HProcPlanInterIDCol].Value);
                    oSub.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[j1].Cells[HProcPlanEntryIDCol].Value);
                    oSub.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[j1].Cells[HProcPlanBillNoCol].Value);
                    oSub.HPackQty = ClsPub.isDoule(grdMain.Rows[j1].Cells[HPackQtyCol].Value);
                    oSub.HPackPrice = ClsPub.isDoule(grdMain.Rows[j1].Cells[HPackPriceCol].Value);
                    oSub.HPackMoney = ClsPub.isDoule(grdMain.Rows[j1].Cells[HPackMoneyCol].Value);
                    oSub.HPackMaterID = ClsPub.isLong(grdMain.Rows[j1].Cells[HPackMaterIDCol].Value);
                    oSub.HSubsidyQty = ClsPub.isDoule(grdMain.Rows[j1].Cells[HSubsidyQtyCol].Value);
                    oSub.HSubsidyMoney = ClsPub.isDoule(grdMain.Rows[j1].Cells[HSubsidyMoneyCol].Value);
                    oSub.HSqty = ClsPub.isDoule(grdMain.Rows[j1].Cells[HSqtyCol].Value);
                    BillNew.DetailColl.Add(oSub);
                }
            }
            bool isOk = false;
            // Bill_New calls AddBill. Any other status, including edit, calls ModifyBill with the
            // inner id copied from BillOld above.
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_New)
            {
                isOk = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                isOk = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (isOk == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_New)
                {
                    // After an add, BillOld takes BillNew's inner id so the bill can be
                    // redisplayed and later edited. After an edit, only the status returns to
                    // show.
                    this.BillStatus = ClsPub.Enum_BillStatus.Bill_Show;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    this.Sub_ShowBill();
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.Bill_Show;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
       
        //初始化表格控件
        private void initGrid()
        {
            //设置表格列数
            this.grdMain.ColumnCount = 52;

            //初始化表头列可用性
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            // Headings are set through the column constants, so they follow the layout in the
            // 单据列表结构 region.
            this.grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            this.grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            this.grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            this.grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            this.grdMain.Columns[HProcNameCol].HeaderText = "工序名称";
            this.grdMain.Columns[HSourceNumberCol].HeaderText = "资源代码";
            this.grdMain.Columns[HSourceNameCol].HeaderText = "资源名称";
            this.grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            this.grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            this.grdMain.Columns[HTimesCol].HeaderText = "工时";
            this.grdMain.Columns[HQtyCol].HeaderText = "数量";
            this.grdMain.Columns[HPriceCol].HeaderText = "工价";
            this.grdMain.Columns[HPriceRateCol].HeaderText = "定额浮动比率";
            this.grdMain.Columns[HSubsidyQtyCol].HeaderText = "补贴数量";
            this.grdMain.Columns[HSubsidyMoneyCol].HeaderText = "补贴金额";
            this.grdMain.Columns[HSubsidyTotalCol].HeaderText = "补贴合计";
            this.grdMain.Columns[HDeuctTotalCol].HeaderText = "扣款小计";
            this.grdMain.Columns[HMoneyCol].HeaderText = "金额";
            this.grdMain.Columns[HPackQtyCol].HeaderText = "包装数量";
            this.grdMain.Columns[HPackPriceCol].HeaderText = "包装单价";
            this.grdMain.Columns[HPackMoneyCol].HeaderText = "包装金额";
            this.grdMain.Columns[HPackMaterIDCol].HeaderText = "包装类型";
            this.grdMain.Columns[HICMOInterIDCol].HeaderText = "生产任务单ID";
            this.grdMain.Columns[HICMOBillNoCol].HeaderText = "生产任务单号";
            this.grdMain.Columns[HProcReportInterIDCol].HeaderText = "工序汇报单ID";
            this.grdMain.Columns[HProcReportEntryIDCol].HeaderText = "工序汇报单子ID";
            this.grdMain.Columns[HProcReportBillNoCol].HeaderText = "工序汇报单号";
            this.grdMain.Columns[HProcPlanInterIDCol].HeaderText = "工序计划单ID";
            this.grdMain.Columns[HProcPlanEntryIDCol].HeaderText = "工序计划单子ID";
            this.grdMain.Columns[HProcPlanBillNoCol].HeaderText = "工序计划单号";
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

            // Id columns are hidden: the user works with codes, while lookups set the ids and save
            // reads them.
            this.grdMain.Columns[HTagCol].Visible = false;
            this.grdMain.Columns[HEntryIDCol].Visible = false;
            this.grdMain.Columns[HMaterIDCol].Visible = false;
            this.grdMain.Columns[HUnitIDCol].Visible = false;
            this.grdMain.Columns[HProcIDCol].Visible = false;
            this.grdMain.Columns[HSourceIDCol].Visible = false;
            this.grdMain.Columns[HEmpIDCol].Visible = false;
            this.grdMain.Columns[HSubsidyIDCol].Visible = false;
            this.grdMain.Columns[HDeuctIDCol].Visible = false;
            this.grdMain.Columns[HUnitIDCol].Visible = false;
            this.grdMain.Columns[HUnitNameCol].Visible = false;
            this.grdMain.Columns[HSqtyCol].Visible = false;
            

            //合计列format格式
            //设置合计行对应的列号：
            string PlusColIndex;
            // PlusColIndex is a comma-separated list of column indexes built from the constants;
            // it begins "18,3,9,12,15,17,19,20". PlusColCaption below lists only quantity, hours,
            // price, subsidy total, deduction, pack money and amount as "18,17,19,23,24,27,29".
            // Both strings go to initGridLast together with oSumGrid.
            PlusColIndex = HQtyCol + "," + HMaterNumberCol + "," + HProcNumberCol + "," + HSourceNumberCol;
            PlusColIndex = PlusColIndex + "," + HEmpNumberCol;
            PlusColIndex = PlusColIndex + "," + HTimesCol;
            PlusColIndex = PlusColIndex + "," + HPriceCol;
            PlusColIndex = PlusColIndex + "," + HPriceRateCol;
            PlusColIndex = PlusColIndex + "," + HSubsidyQtyCol;
            PlusColIndex = PlusColIndex + "," + HSubsidyMoneyCol;
            PlusColIndex = PlusColIndex + "," + HSubsidyTotalCol;
            PlusColIndex = PlusColIndex + "," + HDeuctTotalCol;
            PlusColIndex = PlusColIndex + "," + HMoneyCol;
            PlusColIndex = PlusColIndex + "," + HPackQtyCol;
            PlusColIndex = PlusColIndex + "," + HPackPriceCol;
            PlusColIndex = PlusColIndex + "," + HPackMoneyCol;
            PlusColIndex = PlusColIndex + "," + HPackMaterIDCol;
            PlusColIndex = PlusColIndex + "," + HICMOInterIDCol;
            PlusColIndex = PlusColIndex + "," + HICMOBillNoCol;
            PlusColIndex = PlusColIndex + "," + HProcReportInterIDCol;
            PlusColIndex = PlusColIndex + "," + HProcReportEntryIDCol;
            PlusColIndex = PlusColIndex + "," + HProcReportBillNoCol;
            PlusColIndex = PlusColIndex + "," + HProcPlanInterIDCol;
            PlusColIndex = PlusColIndex + "," + HProcPlanEntryIDCol;
            PlusColIndex = PlusColIndex + "," + HProcPlanBillNoCol;
            PlusColIndex = PlusColIndex + "," + HRemarkCol;
            

            //设置合计列
            string PlusColCaption;
            PlusColCaption = HQtyCol + "," + HTimesCol + "," + HPriceCol + "," + HSubsidyTotalCol + "," + HDeuctTotalCol + "," + HPackMoneyCol + "," + HMoneyCol;
            Xt_BaseBillFun.initGridLast(PlusColIndex, PlusColCaption, this.oSumGrid);
        }

        //计算表格中值
        private void RowCount(int sRow, int sTag)
        {
            // Refreshes the ids and names for the material, process, resource and worker codes of
            // the grid's current row, then, with sTag 0, recomputes the amounts of row sRow. The name
            // lookups use grdMain.CurrentCell.RowIndex rather than sRow, so a current cell must
            // exist.
            DAL.ClsGy_Material_View oBill = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Source_View oSour = new DAL.ClsGy_Source_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();

            //实时更新代码
            if (oBill.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterNumberCol].Value)) == true)
            {
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value = oBill.omodel.HItemID.ToString();
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterNameCol].Value = oBill.omodel.HName;
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterModelCol].Value = oBill.omodel.HModel;
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HUnitNameCol].Value = oBill.omodel.HUnitName;
            }
            else
            {
                // An unknown or empty code clears its id and blanks the matching name fields.
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value = "";
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterNameCol].Value = "";
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterModelCol].Value = "";
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HUnitNameCol].Value = "";
            }
            //工序
            if (oProc.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HProcNumberCol].Value)) == true)
            {
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HProcIDCol].Value = oProc.omodel.HItemID.ToString();
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HProcNameCol].Value = oProc.omodel.HName;
            }
            else
            {
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HProcIDCol].Value = "";
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HProcNameCol].Value = "";
            }
            //资源
            if (oSour.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HSourceNumberCol].Value)) == true)
            {
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HSourceIDCol].Value = oSour.omodel.HItemID.ToString();
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HSourceNameCol].Value = oSour.omodel.HName;
            }
            else
            {
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HSourceIDCol].Value = "";
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HSourceNameCol].Value = "";
            }
            //职员
            if (oEmp.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HEmpNumberCol].Value)) == true)
            {
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HEmpIDCol].Value = oEmp.omodel.HItemID.ToString();
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
            }
            else
            {
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HEmpIDCol].Value = "";
                grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HEmpNameCol].Value = "";
            }

            //计算金额小计
            if (sTag == 0)
            {
                double dValue = 0;
                double dValus = 0;
                // Worked example for sTag 0: pack price 3 × pack quantity 4 = 12 goes to pack
                // money. Subsidy quantity 5 × piece price 2 = 10 goes to subsidy money. The base
                // is price 2 × quantity 100 = 200, or 220 with a rate of 1.1.
                dValue = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPackPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPackQtyCol].Value);
                this.grdMain.Rows[sRow].Cells[HPackMoneyCol].Value = dValue.ToString();
                dValus = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSubsidyQtyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value);
                this.grdMain.Rows[sRow].Cells[HSubsidyMoneyCol].Value = dValus.ToString();
                double dValues = 0;
                if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceRateCol].Value) == 0)
                {
                    dValues = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                }
                else
                {
                    //比率补贴
                    dValues = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceRateCol].Value);
                }
                // Amount = base + subsidy total − deduction total + pack money + subsidy money.
                // With the numbers above, a subsidy of 20 and a deduction of 8, that is 220 + 20 −
                // 8 + 12 + 10 = 254. The amount is passed through isDoule with 2 digits and the
                // quantity with 4.
                dValues = dValues + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value) - ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value) + dValue + dValus;
                this.grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dValues, 2);
                grdMain.Rows[sRow].Cells[HQtyCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value, 4);
            }
        }

        //检查输入框的值
        public bool CheckGridCell(Cell oCell)
        {
            int oRow = oCell.Row;
            int oCol = oCell.Col;
            // Returns false for the material code column and leaves EditStatus alone; every other
            // column clears oSumGrid.EditStatus and returns true.
            if (oCol == HMaterNumberCol)
            {
                
                return false;
            }
            this.oSumGrid.EditStatus = false;
            return true;
        }

        //检查当前行是否允许离开
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int Col;
            // Returns true for every row, so grdMain_CellLeave never keeps the user on a row.
            return true;
        }

       
        //表格键盘事件
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, System.Windows.Forms.DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Material_View oBill = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();


            // Keys are ignored outside new and edit states. Otherwise EditStatus is raised before
            // handling, and only F7 is acted on, by column.
            if (this.grdStatus == false)
            {
                return;
            }
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            oBill.WherePart = "";
                            // Calls RefreshView with an empty WherePart. On true, the material is
                            // fetched by oModel.HItemID, and its id, code, name and spec go to row
                            // sRow; the code also goes to the edit box so it survives the end of
                            // the edit. Every failure path resets the four material cells.
                            if (oBill.RefreshView() == true)
                            {
                                if (oBill.GetInfoByID(oBill.oModel.HItemID) == true)
                                {
                                    grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oBill.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oBill.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oBill.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oBill.omodel.HModel;
                                    oEdit.Text = oBill.omodel.HNumber;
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
                                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                            }
                            // Each F7 pick that can change material, process or resource reloads
                            // the price for the row, which also recomputes its amount through
                            // RowCount. A worker pick does not touch the price.
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HProcNumberCol:
                            BLL.ClsBaseSelect.SetGridByProc(grdMain, sRow, HProcIDCol, HProcNumberCol, HProcNameCol);
                            oEdit.Text = grdMain.Rows[sRow].Cells[HProcNumberCol].Value.ToString();
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HSourceNumberCol:
                            BLL.ClsBaseSelect.SetGridBySource(grdMain, sRow, HSourceIDCol, HSourceNumberCol, HSourceNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HEmpNumberCol:
                            BLL.ClsBaseSelect.SetGridByEmp(grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HSubsidyTotalCol:
                            // Subsidy and deduction open Pay_OtherMoney_Dlg modally with a type
                            // string and the row's current id and total. After it closes, its
                            // HMoney and HInterID are written back, so the row keeps both the
                            // total and the id of the detail record.
                            Pay_OtherMoney_Dlg fBill = new Pay_OtherMoney_Dlg();
                            fBill.HBillType = "补贴";
                            fBill.HInterID = ClsPub.isLong(grdMain.Rows[sRow].Cells[HSubsidyIDCol].Value);
                            fBill.HMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value);
                            fBill.ShowDialog();
                            grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value = fBill.HMoney.ToString();
                            grdMain.Rows[sRow].Cells[HSubsidyIDCol].Value = fBill.HInterID.ToString();
                            oEdit.Text = fBill.HMoney.ToString();
                            break;
                        case HDeuctTotalCol:
                            Pay_OtherMoney_Dlg oBill2 = new Pay_OtherMoney_Dlg();
                            oBill2.HBillType = "扣款";
                            oBill2.HInterID = ClsPub.isLong(grdMain.Rows[sRow].Cells[HDeuctIDCol].Value);
                            oBill2.HMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value);
                            oBill2.ShowDialog();
                            grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value = oBill2.HMoney.ToString();
                            grdMain.Rows[sRow].Cells[HDeuctIDCol].Value = oBill2.HInterID.ToString();
                            oEdit.Text = oBill2.HMoney.ToString();
                            break;
                    } break;

            }
        }

        //检查是否为空行
        private bool IsNullRow(int Row)
        {
            // A row counts as empty by its material id column, the same rule save uses to skip
            // rows.
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        //单元格开始编辑
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int j = this.grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled when AllowEdit returns true for the current column, given
            // grdStatus and oSumGrid.
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, j))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // After scrolling, the totals grid is realigned and oSumGrid redraws the current-row
            // marker.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        //表格值变化
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After each edit the totals are realigned and RowCount with tag 0 refreshes names and
            // amounts for the edited row. The key handler is then detached and the reference
            // cleared: the grid reuses its editing text box, and EditingControlShowing attaches
            // the handler again on the next edit, so without this one F7 press would run once for
            // every earlier edit.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        //表格控件失去焦点
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Outside new and edit states, leaving a cell does nothing.
            if (this.grdStatus == false)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (CheckGridRow(this.oSumGrid.OldCell.Row) == false)
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column width, row-header width and scroll changes all realign grdSum so totals stay
            // under their columns.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        //输入框编辑状态改变
        void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked. The same control is kept so that ProcessCmdKey
                // can read the text being typed.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        //键盘
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value, the current row and column, and the edit box to
            // Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        //表头尺寸改变时，表格同步
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // Preview shows the template chooser for this module; only an OK result loads the
            // chosen template and opens the preview. dy does the same with Print, and set only
            // shows the chooser.
            Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = Pay_SingleBalBill.ModName;
            f.sBillModel = Pay_SingleBalBill.ModCaption;
            f.ShowDialog();
            if (f.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(f.sOpenTmp);

                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Header values are written into report fields named 单据号, 日期, 部门, 职员 and 表头备注.
            // Department and worker receive the displayed text, and the date its default ToString
            // form.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        //表体取数
        private void ReportFetchRecordByDataTable()
        {
            //1.批量方式
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }
        //打印模板设置
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = Pay_SingleBalBill.ModName;
            f.sBillModel = Pay_SingleBalBill.ModCaption;
            f.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = Pay_SingleBalBill.ModName;
            f.sBillModel = Pay_SingleBalBill.ModCaption;
            f.ShowDialog();
            if (f.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(f.sOpenTmp);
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

        #region 共用选择代码
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // The source-type text picks the list class. When its Refresh with an empty filter
            // returns true, its oBillSelectColl fills the grid. Any other combo item does nothing
            // on this button.
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                DAL.Cls_S_K3_MoveStockBill oBill = new Cls_S_K3_MoveStockBill();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                DAL.Cls_S_K3_ProdInBillList oBill = new Cls_S_K3_ProdInBillList();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                DAL.Cls_S_K3_ProdInBillList2 oBill = new Cls_S_K3_ProdInBillList2();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                DAL.Cls_S_Sc_ProcessReport oBill = new Cls_S_Sc_ProcessReport();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
        }
        private void FillSelectData(List<BillSelect> oList)//根据选单结果填充表体
        {
            DataSet oDataset;
            ClsCN oCN = new ClsCN();
            // Changelock stays on while rows are added, and initGrid re-applies the column layout
            // first. k is the position in the selection list, and it is the row index each
            // appended row is written to.
            oSumGrid.Changelock = true;
            initGrid();
            int k = -1;
            foreach (BillSelect oSelect in oList)
            {
                k++;
                // BillType is matched as a string against fixed codes, each tied to one database
                // view. The row is read from that view by the entry's BillMainID and BillSubID;
                // two of the codes read the same view.
                if (oSelect.BillType == "1243")
                {
                    grdMain.Rows.Add();
                    // DoEvents lets the window repaint while a long selection is loaded.
                    Application.DoEvents();
                    oDataset = oCN.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID + "", "h_v_Kf_MoveStockBillList_K3");
                    Sub_WriteInForm(oDataset.Tables[0], k, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "1202")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oDataset = oCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID + "", "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(oDataset.Tables[0], k, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "85")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oDataset = oCN.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID + "", "h_v_Sc_ICMOBillList_K3");
                    Sub_WriteInForm(oDataset.Tables[0], k, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "3714")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oDataset = oCN.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID + "", "h_v_Sc_ProcessReportList_Source");
                    Sub_WriteInForm(oDataset.Tables[0], k, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "551")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oDataset = oCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID + "", "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(oDataset.Tables[0], k, oSelect.BillType);
                    Application.DoEvents();
                }


            }
            // The lock is released and the totals realigned once, after all rows are in.
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Sub_WriteInForm(System.Data.DataTable oTable, int i, string sBillType)
        {

            // Only the first row of the fetched table is used. Header department and group are
            // overwritten on every call, so after a multi-line pull the header shows the values of
            // the last line.
            long HMaterID = 0;
            long HProcID = 0;
            long HSourceID = 0;
            HMaterID = Pub_Class.ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            HProcID = Pub_Class.ClsPub.isLong(oTable.Rows[0]["HProcID"]);
            HSourceID = Pub_Class.ClsPub.isLong(oTable.Rows[0]["HSourceID"]);
            DAL.ClsGy_ProcPrice_Ctl oCtl = new ClsGy_ProcPrice_Ctl();

            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            txtHGroupID.Tag = oTable.Rows[0]["HGroupID"].ToString();
            txtHGroupID.Text = oTable.Rows[0]["班组名称"].ToString();
            // "*" goes into the tag column of every pulled row.
            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["HProcID"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            grdMain.Rows[i].Cells[HSourceIDCol].Value = oTable.Rows[0]["HSourceID"].ToString();
            grdMain.Rows[i].Cells[HSourceNumberCol].Value = oTable.Rows[0]["资源代码"].ToString();
            grdMain.Rows[i].Cells[HSourceNameCol].Value = oTable.Rows[0]["资源名称"].ToString();
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HWorkerID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["操作员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol ].Value = oTable.Rows[0]["操作员名称"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HTimesCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["工时"]);
            grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]);
            // The source quantity is kept twice: in HQtyCol, which the user may change, and in the
            // hidden HSqtyCol.
            grdMain.Rows[i].Cells[HSqtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]);
            // The price comes from the price table by material, process and resource, and the
            // amount is source quantity × that price, e.g. 50 × 1.2 = 60. Subsidies and deductions
            // are not added until RowCount runs for the row.
            grdMain.Rows[i].Cells[HPriceCol].Value =oCtl.LoadProcPrice(HMaterID,  HProcID, HSourceID,true);
            grdMain.Rows[i].Cells[HMoneyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]) * oCtl.LoadProcPrice(HMaterID, HProcID, HSourceID, true);
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = Pub_Class.ClsPub.isLong(oTable.Rows[0]["hmainID"]);
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = Pub_Class.ClsPub.isLong(oTable.Rows[0]["hsubid"]);
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["单据号"]);
            // The source type cell takes the type of the chosen source bill.
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = sBillType;
        }
        #endregion

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // Hands the group box to the base picker; the department and supervisor buttons below
            // do the same for their boxes.
            BLL.ClsBaseSelect.SetTextByGroup(txtHGroupID);
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Emptying the text resets Tag to "0", so a cleared field fails the required check in
            // Sub_AllowSave instead of keeping the old id.
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID, false);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter computes a screen position from the form, P1, gbUp and the box through SetXY,
            // then opens the drop-down department selection there; the group and supervisor boxes
            // below work the same way.
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0;
                int y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByDept(txtHDeptID, x, y);
            }
        }

        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0;
                int y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByGroup(txtHGroupID, x, y);
            }
        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0;
                int y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHEmpID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByEmployee(txtHEmpID, x, y);
            }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            DAL.ClsGy_Material_View oBill = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Source_View oSour = new DAL.ClsGy_Source_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();

            bool isgridEnter = false;
            // Handles Enter only while a grid cell is being edited. Returning true swallows the
            // key, so the grid does not move to the next cell. Other keys, and Enter anywhere
            // else, go to the base handler.
            if (keyData == Keys.Enter)
            {
                //数据网格回车
                if (this.grdMain.IsCurrentCellInEditMode)
                {
                    isgridEnter = true;

                    // Pop-up position: x adds the heights of displayed rows from the current row
                    // down to row 1, and y adds the widths of displayed columns from the current
                    // column down to column 1, both starting at 40. With current row 3 and rows 1
                    // to 3 shown at 23 px, x = 40 + 69 = 109. Here x is vertical and y horizontal.
                    int x = 40;
                    int y = 40;
                    for (int j = this.grdMain.CurrentCell.RowIndex; j > 0; j--)
                    {
                        if (this.grdMain.Rows[j].Displayed == true)
                        {
                            x = x + this.grdMain.Rows[j].Height;
                        }
                    }
                    for (int j = this.grdMain.CurrentCell.ColumnIndex; j > 0; j--)
                    {
                        if (this.grdMain.Columns[j].Displayed == true)
                        {
                            y = y + this.grdMain.Columns[j].Width;
                        }
                    }

                    int sx = 0;
                    int sy = 0;
                    // sx uses the column widths and sy the row heights plus 35, each offset by the
                    // form and grid locations.
                    sx = this.Location.X + this.grdMain.Location.X + y;
                    sy = this.Location.Y + this.grdMain.Location.Y + x + 35;


                    // The edit box text is copied into the cell first, so the lookup below sees
                    // what was typed.
                    grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value = this.EditingControl.Text;
                    string sValue = ClsPub.isStrNull(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value);
                    switch (this.grdMain.CurrentCell.ColumnIndex)
                    {
                        // For the material code, Enter does nothing more; F7 is its lookup.
                        case HMaterNumberCol:
                            break;
                        case HProcNumberCol:
                            // For process, resource and worker, the drop-down lookup takes the
                            // typed code and sets the id column. When an id results, the number
                            // and name are reloaded by id and written to both the cell and the
                            // edit box, so ending the edit keeps the confirmed code.
                            ClsBaseDownSelect.SetGridByProc(grdMain, sValue, this.grdMain.CurrentRow.Index, HProcIDCol, sx, sy);
                            if (ClsPub.isLong(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcIDCol].Value) != 0)
                            {
                                if (oProc.GetInfoByID(ClsPub.isLong(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcIDCol].Value)) == true)
                                {
                                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcNameCol].Value = oProc.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                        case HSourceNumberCol:
                            ClsBaseDownSelect.SetGridBySource(grdMain, sValue, this.grdMain.CurrentRow.Index, HSourceIDCol, sx, sy);
                            if (ClsPub.isLong(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HSourceIDCol].Value) != 0)
                            {
                                if (oSour.GetInfoByID(ClsPub.isLong(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HSourceIDCol].Value)) == true)
                                {
                                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HSourceNumberCol].Value = oSour.omodel.HNumber;
                                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HSourceNameCol].Value = oSour.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();

                                }
                            }
                            break;
                        case HEmpNumberCol:
                            ClsBaseDownSelect.SetGridByEmp(grdMain, sValue, this.grdMain.CurrentRow.Index, HEmpIDCol, sx, sy);
                            if (ClsPub.isLong(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                            {
                                if (oEmp.GetInfoByID(ClsPub.isLong(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)) == true)
                                {
                                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                    }
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        //自动带出价格库中的价格
        private void Sub_LoadProcPrice(int i)
        {
            double dPrice = 0;//获取价格

            // The price is looked up only when material and process ids are both set; the resource
            // id may be 0. The price overwrites the cell, then RowCount recomputes row i: a price
            // of 1.5 and a quantity of 10 give an amount of 15.
            if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0 && ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
            {
                DAL.ClsGy_ProcPrice_Ctl oBill = new DAL.ClsGy_ProcPrice_Ctl();
                dPrice = oBill.LoadProcPrice(ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value), ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value), ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value), true);
                grdMain.Rows[i].Cells[HPriceCol].Value = dPrice.ToString();
            }
            RowCount(i, 0);
        }

        //工价库
        private double FindProcPrice(long HMaterID, long HProcID, long HSourceID, bool b)
        {
            // Wraps LoadProcPrice for the given ids and passes the flag through.
            DAL.ClsGy_ProcPrice_Ctl oBill = new DAL.ClsGy_ProcPrice_Ctl();
            double dValue = 0;
            dValue = oBill.LoadProcPrice(HMaterID, HProcID, HSourceID, b);
            return dValue;
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The 其他 drop-down items call the same methods as the toolbar, so they carry the same
            // right and rule checks.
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
            // The dialog edits hidden-column settings for this form name; HideGridView then
            // applies them to grdMain from the application path.
            Gy_GridView_Hide oBill = new Gy_GridView_Hide();
            oBill.KeyItem = this.Name;
            oBill.oGrd = grdMain;
            oBill.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        /// <summary>
        /// Created once with the form and shown again for each split, so its fields keep their last
        /// values between uses.
        /// </summary>
        public Pay_SingleBalBillDlg oDlg = new Pay_SingleBalBillDlg();
        //拆分
        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            // IsOk equal to 1 marks a confirmed dialog; the split count is read from its txtHQ
            // box.
            if (oDlg.IsOk == 1)
            {
                grdMainData_CF(ClsPub.isInt(oDlg.txtHQ.Text));
            }
        }

        private void grdMainData_CF(int HQty)
        {
            // Splits the current row into HQty rows. HQty − 1 blank rows are inserted below, the
            // quantity is divided evenly, and each new row copies material, unit, process,
            // resource, worker, hours and price. Example: quantity 100 split 4 ways leaves 25 on
            // the original row plus 3 new rows of 25.
            double HBQty = 0;
            if (HQty <= 1)
            {
                return;
            }
            int jj = HQty - 1;//jj+原来的行数=拆分的单据行数
            int curRow = grdMain.CurrentCell.RowIndex;
            grdMain.Rows.Insert(curRow + 1, jj);
            HBQty = ClsPub.isDoule(grdMain.Rows[curRow].Cells[HQtyCol].Value) / HQty;
            // The original row gets the quotient as computed, while the new rows pass it through
            // isDoule with 4 digits; 100 split 3 ways gives 33.333… on each.
            grdMain.Rows[curRow].Cells[HQtyCol].Value = HBQty;
            for (int k = 0; k < jj; k++)
            {
                int kk = k + 1;
                grdMain.Rows[curRow + kk].Cells[HMaterIDCol].Value = grdMain.Rows[curRow].Cells[HMaterIDCol].Value;
                grdMain.Rows[curRow + kk].Cells[HMaterNumberCol].Value = grdMain.Rows[curRow].Cells[HMaterNumberCol].Value;
                grdMain.Rows[curRow + kk].Cells[HMaterNameCol].Value = grdMain.Rows[curRow].Cells[HMaterNameCol].Value;
                grdMain.Rows[curRow + kk].Cells[HMaterModelCol].Value = grdMain.Rows[curRow].Cells[HMaterModelCol].Value;
                grdMain.Rows[curRow + kk].Cells[HUnitIDCol].Value = grdMain.Rows[curRow].Cells[HUnitIDCol].Value;
                grdMain.Rows[curRow + kk].Cells[HUnitNameCol].Value = grdMain.Rows[curRow].Cells[HUnitNameCol].Value;
                grdMain.Rows[curRow + kk].Cells[HProcIDCol].Value = grdMain.Rows[curRow].Cells[HProcIDCol].Value;
                grdMain.Rows[curRow + kk].Cells[HProcNumberCol].Value = grdMain.Rows[curRow].Cells[HProcNumberCol].Value;
                grdMain.Rows[curRow + kk].Cells[HProcNameCol].Value = grdMain.Rows[curRow].Cells[HProcNameCol].Value;
                grdMain.Rows[curRow + kk].Cells[HSourceIDCol].Value = grdMain.Rows[curRow].Cells[HSourceIDCol].Value;
                grdMain.Rows[curRow + kk].Cells[HSourceNumberCol].Value = grdMain.Rows[curRow].Cells[HSourceNumberCol].Value;
                grdMain.Rows[curRow + kk].Cells[HSourceNameCol].Value = grdMain.Rows[curRow].Cells[HSourceNameCol].Value;
                grdMain.Rows[curRow + kk].Cells[HEmpIDCol].Value = grdMain.Rows[curRow].Cells[HEmpIDCol].Value;
                grdMain.Rows[curRow + kk].Cells[HEmpNumberCol].Value = grdMain.Rows[curRow].Cells[HEmpNumberCol].Value;
                grdMain.Rows[curRow + kk].Cells[HEmpNameCol].Value = grdMain.Rows[curRow].Cells[HEmpNameCol].Value;
                grdMain.Rows[curRow + kk].Cells[HTimesCol].Value = grdMain.Rows[curRow].Cells[HTimesCol].Value;
                grdMain.Rows[curRow + kk].Cells[HPriceCol].Value = grdMain.Rows[curRow].Cells[HPriceCol].Value;
                // Amounts, subsidies, deductions, source links and HSqty are not copied, so the
                // new rows keep empty values there until RowCount runs on them.
                grdMain.Rows[curRow + kk].Cells[HQtyCol].Value = ClsPub.isDoule(HBQty,4);
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            // Looks the typed text up as a group number. If found, the text becomes the name and
            // the Tag the group's ID; if not, the text is cleared, and through TextChanged the
            // Tag becomes "0", unless the box still shows the name of the group in the Tag
            // (re-entered box).
            DAL.ClsGy_Group_View oBill = new DAL.ClsGy_Group_View();
            if (oBill.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                txtHGroupID.Text = oBill.omodel.HName;
                txtHGroupID.Tag = oBill.omodel.HItemID.ToString();
            }
            else if (!oBill.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || oBill.omodel.HName != txtHGroupID.Text)
            {
                txtHGroupID.Text = "";
            }
        }

        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            // Same number-to-name lookup for the department box, with the same clearing rule
            // through TextChanged.
            DAL.ClsGy_Department_View oBill = new DAL.ClsGy_Department_View();
            if (oBill.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                txtHDeptID.Text = oBill.omodel.HName;
                txtHDeptID.Tag = oBill.omodel.HItemID.ToString();
            }
            else if (!oBill.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || oBill.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }
    }
}
