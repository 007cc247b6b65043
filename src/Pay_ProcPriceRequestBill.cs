/*
 * Edits one bill at a time. Each bill has a header (bill number, date, department, summary, inner
 * number, remark) and detail grid rows of material, process and resource with old and new unit
 * price, hourly quota and a date range. A stored bill is read into BillOld through
 * DAL.ClsPay_ProcPriceRequestBill and shown by Sub_ShowBill; on save the controls are read into a
 * fresh BillNew, which is then added or modified. BillStatus (browse, add or modify) drives
 * Sub_OperStatus, which switches toolbar buttons, locks or unlocks the header and grid, and picks
 * a stamp image. After Load, the one-shot timer1 either shows the current bill or starts a new
 * one; grid editing, lookups, the sum row, printing and the check, close and void actions all
 * start from control events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using grproLib;

using Pub_Class;
using SQLHelper;
using DBUtility;
using BLL;

namespace PayM
{
    public partial class Pay_ProcPriceRequestBill : Form
    {
        /// <summary>
        /// Builds the controls only; loading the bill waits until timer1 first ticks after the form
        /// is shown.
        /// </summary>
        public Pay_ProcPriceRequestBill()
        {
            // Creates every control and wires the event handlers that the rest of this class
            // depends on.
            InitializeComponent();
        }

        #region 窗体变量================================================

        #region 明细列
        /// <summary>
        /// Grid column indices; initGrid sets ColumnCount to 30, so these cover columns 0 through
        /// 29. Sub_SaveBill, Sub_GridKey and Sub_WriteInForm use the same numbers as bare literals,
        /// so changing a value here also means changing those literals.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HProcIDCol = 6;
        public const short HProcNumberCol = 7;
        public const short HProcNameCol = 8;
        public const short HSourceIDCol = 9;
        public const short HSourceNumberCol = 10;
        public const short HSourceNameCol = 11;
        public const short HOldPriceCol = 12;
        public const short HPriceCol = 13;
        public const short HOldFixPriceCol = 14;
        public const short HFixPriceCol = 15;
        public const short HBeginDateCol = 16;
        public const short HEndDateCol = 17;
        public const short HCostFlagCol = 18;
        public const short HRemarkCol = 19;
        public const short HSourceInterIDCol = 20;
        public const short HSourceEntryIDCol = 21;
        public const short HSourceBillNoCol = 22;
        public const short HSourceBillTypeCol = 23;
        public const short HRelationQtyCol = 24;
        public const short HRelationMoneyCol = 25;
        public const short HCloseManCol = 26;
        public const short HEntryCloseDateCol = 27;
        public const short HCloseTypeCol = 28;
        public const short HEntryIDCol = 29;
        #endregion

        #region 单据状态
        /// <summary>
        /// 单据是否发生变化
        /// </summary>
        public bool BillChange = false;

        /// <summary>
        /// 单据状态
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus; 
        #endregion

        /// <summary>
        /// 单据模块编码
        /// </summary>
        public const string ModName = "2219";

        /// <summary>
        /// 单据模块名称
        /// </summary>
        public const string ModCaption = "定额申请表";
        
        /// <summary>
        /// 单据模块权限分配内码
        /// </summary>
        public const string ModRightName = "Pay_ProcPriceRequestBill";
        /// <summary>
        /// 单据模块编辑类权限分配内码:权限内码+_Edit
        /// </summary>
        public const string ModRightNameEdit = "Pay_ProcPriceRequestBill_Edit";

        /// <summary>
        /// 单据模块审核类权限分配内码：权限内码+_Check
        /// </summary>
        public const string ModRightNameCheck = "Pay_ProcPriceRequestBill_Check";
        /// <summary>
        /// 单据关闭权限
        /// </summary>
        public const string ModRightNameClose = "Pay_ProcPriceRequestBill_Close";
        /// <summary>
        /// 单据删除权限
        /// </summary>
        public const string ModRightNameDelete = "Pay_ProcPriceRequestBill_Delete";
        /// <summary>
        /// 单据金额
        /// </summary>
        public const string ModRightNameMoney = "Pay_ProcPriceRequestBill_Money";

        /// <summary>
        /// 单据数量
        /// </summary>
        public const string ModRightNameQty = "Pay_ProcPriceRequestBill_Qty";


        /// <summary>
        /// 单据操作ClsPay_ProcPriceRequestBill
        /// </summary>
        public DAL.ClsPay_ProcPriceRequestBill BillNew = new DAL.ClsPay_ProcPriceRequestBill(); //当前单据
        /// <summary>
        /// Holds the bill that is currently shown; navigation, check, close, void, delete and
        /// Sub_ShowBill all act on its omodel.HInterID, while BillNew is only rebuilt during save.
        /// </summary>
        public DAL.ClsPay_ProcPriceRequestBill BillOld = new DAL.ClsPay_ProcPriceRequestBill(); //当前单据（用于修改保存前的数据）

        /// <summary>
        /// 表格操作类
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        /// <summary>
        /// 切换到编辑状态时取消选中行
        /// </summary>
        public bool grdStatus = false; //false时响应选中设置 CellStateChange事件

        /// <summary>
        /// 单据主内码
        /// </summary>
        public long KeyID=0; 

        /// <summary>
        /// The grid's text editor for the cell being edited; it is set in
        /// grdMain_EditingControlShowing and cleared in grdMain_CellEndEdit so KeyDown is hooked
        /// exactly once per edit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// 报表
        /// </summary>
        private GridppReport Report;

        /// <summary>
        /// 日历
        /// </summary>
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        #endregion 

        //================================================

        public void Sub_ClearBill()
        {
            //初始化表头
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            // Resets the audit labels for a new or cleared bill, and credits the current user as
            // maker before any save.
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
            // Rebuilds the grid columns and headers, discarding every detail row that was shown.
            initGrid();     
        }

        /// <summary>
        /// Reloads the stored bill before unlocking the form, so the checks below run against its
        /// latest state rather than what is on screen.
        /// </summary>
        private void Sub_EditBill()
        {
            // Collects any message from ShowBill and Fun_AllowEditBill for the prompt shown when
            // editing is refused.
            string sReturnInfo="";

            //读取单据，用于修改前保存单据用(不作为绑定数据源)
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID,ref sReturnInfo))
            {
                // Shows a generic message; the text in sReturnInfo is not displayed here.
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            //判断单据
            if (this.BillOld.omodel.HChecker!="")
            {
                // A non-empty checker name means the bill is checked, so editing is refused
                // whatever its status value.
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Status values 0 and 1 still allow editing; anything greater blocks it.
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            //检测是否允许修改
            if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref sReturnInfo))
            {
                // Puts the reason returned by the shared rule check in front of the refusal text.
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示");
                return;
            }
            //单据状态
            this.BillStatus = ClsPub.Enum_BillStatus.i_Modify;
            // Switches buttons and unlocks the header and grid for editing.
            this.Sub_OperStatus();
            //修改人
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays fixed while modifying; only adding and copying enable this
            // box.
            this.txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Uses the same guards as Sub_EditBill (reload, checker empty, status at most 1, shared
        /// rule check) and then asks the user to confirm.
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Receives any error text from ShowBill and Fun_AllowDeleteBill.
            string sReturnInfo="";
            //读取单据，用于删除单据
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID,ref sReturnInfo))
            {
                // Stops here when the bill can no longer be read, for example if it was removed
                // elsewhere.
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            //判断单据
            if (this.BillOld.omodel.HChecker!="")
            {
                // A checked bill must be reverse-checked before it can be deleted.
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            // Status values above 1 block deletion, the same limit Sub_EditBill uses.
            if (this.BillOld.omodel.HBillStatus >1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            //检测是否允许删除
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref sReturnInfo))
            {
                // The shared rule check supplies the reason shown to the user.
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示");
                return;
            }

            //删除
            if (MessageBox.Show("确定要删除当前单据？", "提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Deletes the stored bill using the HInterID just reloaded.
                if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    // BillChange is set even on failure, so a caller watching it will refresh in
                    // either case.
                    BillChange = true;
                    // The failure reason comes from the shared ClsPub.sExeReturnInfo text set by
                    // DeleteBill.
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    // Marks the data as changed so a list that opened this form can reload.
                    BillChange = true;
                    // Deletion is confirmed before the form moves to another bill.
                    MessageBox.Show("删除成功", "提示");

                    //定位单据
                    this.BillOld = new DAL.ClsPay_ProcPriceRequestBill(); //删除后当前单据指针为空
                    // Looks for the bill after the deleted one, using the bill number still in
                    // txtHBillNo as the anchor, because the new BillOld has nothing loaded.
                    this.Sub_Next();
                    // HInterID 0 after the step forward means no later bill was found, so the
                    // previous one is tried.
                    if (this.BillOld.omodel.HInterID == 0)
                    {
                        // Falls back to the bill before the deleted one.
                        this.Sub_Prev();
                    }
                    //当没有找到记录时执行增加操作
                    if (this.BillOld.omodel.HInterID == 0)
                    {
                        // HInterID is still 0, so no other bill was found; the form is cleared
                        // instead.
                        this.Sub_ClearBill();
                    }
                    // The form ends in browse state whether another bill was found or the form was
                    // cleared.
                    this.BillStatus = ClsPub.Enum_BillStatus.i_Browser;
                    // Refreshes buttons and the stamp for whatever is now shown.
                    this.Sub_OperStatus();
                }
            }
        }


        /// <summary>
        /// 保存明细列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current grid column layout under the form's Name key; mrlk_Click restores
            // the default layout under the same key.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Adds a detail row through the shared sum-grid helper so the sum row stays aligned
            // with grdMain.
            Xt_BaseBillFun.AddRow(this.oSumGrid);

        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            // Removes a detail row through the same helper that AddRow_Click uses.
            Xt_BaseBillFun.DelRow(this.oSumGrid);

        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Resets the grid columns to the default layout stored for this form's Name.
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);

        }



        /// <summary>
        /// Does nothing in browse state; in add or modify it asks before throwing away unsaved
        /// input.
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only unsaved states (add or modify) can be abandoned.
            if (this.BillStatus == ClsPub.Enum_BillStatus.i_Add || this.BillStatus == ClsPub.Enum_BillStatus.i_Modify)
            {
                // Cancel keeps the form in its editing state with the input untouched.
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Discards the input by loading the first bill; if none exist, Sub_First
                    // starts a fresh new bill.
                    this.Sub_First();
                }
            }
        }

        #region 界面处理
        /// <summary>
        /// Draws a gray underline beneath each of the ten audit labels (maker, checker, closer,
        /// voider, updater and their dates) on panel2 each time the form repaints.
        /// </summary>
        private void Pay_ProcPriceRequestBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws through a Graphics taken from panel2, not the form's PaintEventArgs, so the
            // lines land in panel2's own coordinates where the label positions apply.
            Graphics g = this.panel2.CreateGraphics();
            // A one-pixel gray pen shared by all ten lines.
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            // Each line runs from the label's left edge to its right edge at the label's bottom;
            // for txtHMaker at (71,13) with size 98x15 that is (71,28) to (169,28).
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
            // The pen and the Graphics are disposed on every paint so GDI handles are not held.
            p.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Has an empty body; timer1_Tick calls it before the first bill is shown.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Prepares oSumGrid and the captions; no bill is read here, that waits for the first
        /// timer1 tick.
        /// </summary>
        private void Pay_ProcPriceRequestBill_Load(object sender, EventArgs e)
        {
            // Tells the sum-grid helper that column 1 is the row-number column, matching HSnoCol.
            oSumGrid.NoCol = 1;
            // Pairs the detail grid with grdSum so that SetSumGrid can keep the total row in step
            // with it.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;

            // The window title and the large caption both come from ModCaption.
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        #region 单据控制        
        /// <summary>
        /// 首张
        /// </summary>
        private void Sub_First()
        {
            // Navigation always returns to browse state.
            this.BillStatus = ClsPub.Enum_BillStatus.i_Browser;
            // A fresh BillOld is needed because reading the first bill does not depend on the
            // current one.
            this.BillOld = new DAL.ClsPay_ProcPriceRequestBill();
            // Reading failure means no bill exists yet, so the form starts a new one.
            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                // Displays the bill just located and refreshes the buttons and stamp.
                this.Sub_ShowBill();
            }
            else
            {
                // Starts a blank bill with a generated number when nothing can be shown.
                this.Sub_AddBill();
            }
        }

        /// <summary>
        /// 上张
        /// </summary>
        private void Sub_Prev()
        {
            // BillStatus is set before the lookup; if no earlier bill exists, the display stays as
            // it was.
            this.BillStatus = ClsPub.Enum_BillStatus.i_Browser;
            // Searches relative to the bill number in txtHBillNo, not to BillOld's stored number.
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo,this.txtHBillNo.Text))
            {
                // Displays the earlier bill found by the lookup.
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// 下张
        /// </summary>
        private void Sub_Next()
        {
            // Browse state is set whether or not a later bill exists.
            this.BillStatus = ClsPub.Enum_BillStatus.i_Browser;
            // Searches forward from the bill number on screen; Sub_DeleteBill depends on this
            // after a deletion has emptied BillOld.
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo,this.txtHBillNo.Text))
            {
                // Displays the later bill found by the lookup.
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// 末张
        /// </summary>
        private void Sub_Last()
        {
            // Moves to the last bill; nothing is shown if no bill exists.
            this.BillStatus = ClsPub.Enum_BillStatus.i_Browser;
            // A fresh BillOld is used, as in Sub_First.
            this.BillOld = new DAL.ClsPay_ProcPriceRequestBill();
            // Unlike Sub_First, a failed read here does not start a new bill.
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                // Displays the last bill and refreshes the buttons and stamp.
                this.Sub_ShowBill();
            }
        }



        /// <summary>
        /// Checks the bill in three gates: the user's right for ModRightNameCheck, then the shared
        /// rule check, then the data-layer call; only a full pass reloads the form.
        /// </summary>
        private void Sub_CheckBill()
        {
            // Security_Log decides on the check right; on refusal this method just returns,
            // leaving any message to Security_Log.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                // Stops without any further message of its own.
                return;
            }

            //检查是否可以审核
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref ClsPub.sExeReturnInfo))
            {
                // Shows the shared rule's reason followed by the refusal text.
                MessageBox.Show(ClsPub.sExeReturnInfo + "，不允许审核", "提示");
                // Stops before CheckBill is attempted.
                return;
            }

            // Sub_ShowBill after success rereads the bill, so the checker name appears and
            // Sub_OperStatus shows the checked stamp.
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            { 
                // Flags the data as changed so a caller can refresh.
                this.BillChange = true;
                // Reloads the bill so the new state shows on screen.
                Sub_ShowBill();
            }
            else
            {
                // Leaves the form as it was and shows the data layer's reason.
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a check; it needs the same check right as checking does.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Uses ModRightNameCheck, not a separate right, for reversing a check.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                // Stops when the right is missing.
                return;
            }

            // Receives the reason from the rule check; the data-layer reason goes to
            // ClsPub.sExeReturnInfo instead.
            string sReturnInfo = "";
            //检查是否可以反审核
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref sReturnInfo))
            {
                // Shows why the check cannot be reversed.
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示");
                // Stops before the data layer is called.
                return;
            }

            // On success the checker name is cleared in storage; the reload below then turns the
            // check button back on.
            if(this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // Flags the data as changed.
                this.BillChange = true;
                // Reloads the bill so the stamp and buttons follow the new state.
                Sub_ShowBill();
            }
            else
            {
                // Shows the data layer's failure reason.
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closes the bill after the close right and the shared rule check both pass; the reload
        /// then shows a closed stamp.
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing and reopening share ModRightNameClose.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                // Stops when the close right is missing.
                return;
            }
            // Receives the rule check's reason.
            string sReturnInfo = "";
            //检查是否可以关闭
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref sReturnInfo))
            {
                // Shows why the bill cannot be closed.
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示");
                // Stops before CloseBill is called.
                return;
            }

            // A filled closer name turns the stamp into the closed image once Sub_OperStatus runs.
            if (this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // Flags the data as changed.
                this.BillChange = true;
                // Reloads the bill so the closed state shows on screen.
                Sub_ShowBill();
            }
            else
            {
                // Shows the data layer's failure reason.
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill, reached from the reopen menu item, with the same right as
        /// closing.
        /// </summary>
        private void Sub_Cancel()
        {
            // Needs ModRightNameClose, the same right Sub_CloseBill checks.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                // Stops when the right is missing.
                return;
            }
            // Receives the rule check's reason.
            string sReturnInfo = "";
            //检查是否可以恢复
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref sReturnInfo))
            {
                // Shows why the bill cannot be reopened.
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示");
                // Stops before CancelClose is called.
                return;
            }

            // Clears the close in storage through CancelClose.
            if (this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // Flags the data as changed.
                this.BillChange = true;
                // Reloads the bill so the stamp and buttons reflect the reopened state.
                Sub_ShowBill();
            }
            else
            {
                // Shows the data layer's failure reason.
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voids the bill; it is guarded by the delete right ModRightNameDelete rather than a
        /// void-specific one.
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding and un-voiding both use ModRightNameDelete.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                // Stops when the right is missing.
                return;
            }
            // Receives the rule check's reason.
            string sReturnInfo = "";
            //检查是否可以作废
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref sReturnInfo))
            {
                // Shows why the bill cannot be voided.
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示");
                // Stops before Cancelltion is called.
                return;
            }

            // After a void the voider name is filled, and Sub_OperStatus then disables editing,
            // deletion and the check buttons.
            if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // Flags the data as changed.
                this.BillChange = true;
                // Reloads the bill so the void stamp appears.
                Sub_ShowBill();
            }
            else
            {
                // Shows the data layer's failure reason.
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Restores a voided bill to normal, under the same delete right used for voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Uses ModRightNameDelete, as Sub_Cancelltion does.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                // Stops when the right is missing.
                return;
            }
            // Receives the rule check's reason.
            string sReturnInfo = "";
            //检查是否可以恢复正常
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref sReturnInfo))
            {
                // Shows why the bill cannot be restored.
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示");
                // Stops before AbandonCancelltion is called.
                return;
            }

            // Clears the void in storage; the reload then removes the void stamp.
            if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // Flags the data as changed.
                this.BillChange = true;
                // Reloads the bill so the restored state shows on screen.
                Sub_ShowBill();
            }
            else
            {
                // The failure text reuses the void wording, followed by the data layer's reason.
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// New: starts a blank bill with a generated number.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }

        /// <summary>
        /// Edit: runs the guards in Sub_EditBill before unlocking the form.
        /// </summary>
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        /// <summary>
        /// Delete: guarded and confirmed inside Sub_DeleteBill.
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Save: the bool result of Sub_SaveBill is not used here.
        /// </summary>
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        /// <summary>
        /// Abandon: only acts in add or modify state.
        /// </summary>
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        /// <summary>
        /// Check button; the menu item for checking calls the same method.
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Reverse-check button, shared with the matching menu item.
        /// </summary>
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
        /// First bill; with no bills stored this starts a new one.
        /// </summary>
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        /// <summary>
        /// Previous bill, relative to the number in txtHBillNo.
        /// </summary>
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        /// <summary>
        /// Next bill, relative to the number in txtHBillNo.
        /// </summary>
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        /// <summary>
        /// Last bill; nothing changes on screen if none exist.
        /// </summary>
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        /// <summary>
        /// Closing runs the FormClosing handler, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion        
      


        /// <summary>
        /// Locks or unlocks the whole header group and colours the grid to match: the edit colour
        /// when editable, the view colour when read-only.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // true unlocks the header for adding or modifying; false locks it for browsing.
            if (TextEnabled)
            {
                // Enabling gbUp unlocks every header field and the department button together.
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                // Disabling gbUp locks every header field in one step.
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// 复制单据（表头内容保留，表体不复制）
        /// </summary>
        private void Sub_CopyBill()
        {
            // Copying produces a new bill: add state, so saving calls AddBill, and the header
            // fields keep the values they showed.
            this.BillStatus= ClsPub.Enum_BillStatus.i_Add;
            // Unlocks the header and grid and turns off the navigation buttons.
            this.Sub_OperStatus();

            //取单据编号
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType,ref ClsPub.sExeReturnInfo, true);

            // Lets the user change the generated number before saving.
            this.txtHBillNo.Enabled = true;
            // Moves the cursor to the bill number so it can be overtyped at once.
            this.txtHBillNo.Focus();

            // The copy is credited to the current user, and the audit labels from the source bill
            // are blanked.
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
        /// <summary>
        /// Copy: keeps the shown header as the start of a new bill.
        /// </summary>
        private void fz_Click(object sender, EventArgs e)
        {
            this.Sub_CopyBill();
        }

        /// <summary>
        /// Runs once after the form opens to show the first content; the designer enables timer1
        /// with no Interval set, so it fires after the default 100 ms.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switches the timer off first so this body runs only once.
            this.timer1.Enabled = false;

            // Runs before any bill data is shown.
            Sub_ControlLocation();
            // Browse state shows the bill whose HInterID is already in BillOld; any other state
            // starts a new bill.
            if (this.BillStatus == ClsPub.Enum_BillStatus.i_Browser)
                this.Sub_ShowBill();
            else
            {
                // Starts a blank bill with a generated number.
                this.Sub_AddBill();

                //设置合计行，必须在刷新界面完成后
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        #endregion

        //================================================

        private void Pay_ProcPriceRequestBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets add state before saving the grid layout, so the layout is stored as the form
            // closes.
            this.BillStatus = ClsPub.Enum_BillStatus.i_Add;
            // Stores column widths under this form's Name key, the same one bclk_Click uses.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        #region 单据处理
        /// <summary>
        /// 切换模块增加单据操作
        /// </summary>
        private void Sub_AddBill()
        {
            // Fresh BillNew and BillOld objects clear any earlier HInterID, so a later save adds a
            // new bill rather than changing an old one.
            this.BillNew = new DAL.ClsPay_ProcPriceRequestBill();
            // Without this the old HInterID would reach IsExistBillNo during the duplicate-number
            // check.
            this.BillOld = new DAL.ClsPay_ProcPriceRequestBill();
            // Add state makes Sub_SaveBill call AddBill.
            this.BillStatus = ClsPub.Enum_BillStatus.i_Add;
            // Buttons are set for editing before the fields are cleared.
            this.Sub_OperStatus();

            // Clears the header, resets the audit labels and rebuilds the grid.
            Sub_ClearBill();

            //取单据编号
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo,true);

            // The new number stays editable until the bill is first saved.
            this.txtHBillNo.Enabled = true;
            // Puts the cursor on the bill number so it can be changed straight away.
            this.txtHBillNo.Focus();
        }
        #endregion
 
        //================================================

        #region===========================表格处理================

        /// <summary>
        /// 操作状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Sets every toolbar button, the header lock, grdStatus and the stamp from BillStatus;
            // any status other than browse, add or modify changes nothing.
            switch (this.BillStatus)
            {
                #region 浏览状态
                // Browse: navigation, print preview, new, copy and exit are on; row editing, save
                // and abandon are off.
                case Pub_Class.ClsPub.Enum_BillStatus.i_Browser:
                    // Print preview works only while browsing.
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    // Rows cannot be added or removed while browsing.
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    // Nothing to save or abandon while browsing.
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;

                    // Record navigation is on only while browsing.
                    this.sz.Enabled = true;
                    this.syz.Enabled = true;
                    this.xyz.Enabled = true;
                    this.mz.Enabled = true;
                    this.tc.Enabled = true;
                    // Copying starts from a shown bill, so it is enabled only here.
                    this.fz.Enabled = true;

                    // With no checker the bill can be checked, edited and deleted, and no stamp is
                    // shown.
                    if (this.txtHChecker.Text.Trim() == "")//未审核则：
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;

                        // Hides and clears the stamp for an unchecked bill.
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else//单据已经被审核则
                    {
                        // The checker test here is always true because the outer branch already
                        // requires it; the result depends only on whether a closer name is
                        // present.
                        if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")   //未关闭且已审核
                        {
                            // A checked, open bill can only be reverse-checked; editing and
                            // deleting are blocked.
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;

                            // Shows the checked stamp loaded from the Pic folder under the
                            // application path.
                            this.pic1.Visible = true;
                            // Disposes the previous image before loading the next so its file and
                            // memory are released, since Image.FromFile keeps the file open.
                            if (this.pic1.Image != null) this.pic1.Image.Dispose();
                            // Loads the checked stamp image.
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else                                                            //已审核完成
                        {
                            // Checked and closed: check, reverse check, edit and delete are all
                            // off.
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;

                            // Shows the closed stamp.
                            this.pic1.Visible = true;
                            // Releases the previous stamp before loading the closed one.
                            if (this.pic1.Image != null) this.pic1.Image.Dispose();
                            // Loads the closed stamp image.
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                        }

                    }

                    // Voided status comes last so it overrides the check and close choices above:
                    // every editing and check action is off and the voided stamp wins.
                    if (this.txtHDeleteMan.Text.Trim() != "")
                    { 
                        // A voided bill can be neither edited nor deleted.
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        // Row editing, save and abandon stay off for a voided bill.
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        // Check and reverse check are off for a voided bill.
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;

                        // Shows the voided stamp.
                        this.pic1.Visible = true;
                        // Releases the previous stamp first.
                        if (this.pic1.Image != null) this.pic1.Image.Dispose();
                        // Loads the voided stamp image.
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // Locks the header and sets the grid to the view colour.
                    Sub_LrtextStatus(false);
                    // false makes Sub_GridKey and grdMain_CellLeave return early, so lookups
                    // cannot change a browsed bill.
                    grdStatus = false;
                    // Leaves the browse settings in place.
                    break;

                #endregion

                #region  增加或修改状态
                // Add and modify share one layout: the reverse of browse.
                case Pub_Class.ClsPub.Enum_BillStatus.i_Add:
                case Pub_Class.ClsPub.Enum_BillStatus.i_Modify: 
                    // Print preview, new, edit and delete are off while editing.
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    // Row editing, save and abandon are on while editing.
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    // Check, reverse check and navigation are off until the bill is saved or
                    // abandoned.
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    // Exit stays available in every state.
                    this.tc.Enabled = true;

                    // Unlocks the header and sets the grid to the edit colour.
                    this.Sub_LrtextStatus(true);
                    // Lets Sub_GridKey lookups and grdMain_CellLeave run.
                    this.grdStatus = true;
                    // Copying is off while an edit is open.
                    this.fz.Enabled = false;

                    // No stamp is shown while editing.
                    this.pic1.Visible = false;
                    // The image is set to null but not disposed in this branch.
                    this.pic1.Image = null;
                    break;

                #endregion
            }
        }

        /// <summary>
        /// 编辑单据前检测
        /// </summary>
        private bool Sub_AllowSave()
        {
            //判断文本框是否正确填写
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                // The department's Tag holds its ID; 0 or a non-number means none was picked,
                // which txtHDeptID_TextChanged sets when the text is cleared.
                MessageBox.Show("申请部门没有选择！", "提示");
                // A missing department stops the save before the database is asked anything.
                return false;
            }
            
           //判断单据号是否存在相同
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                // IsExistBillNo receives BillStatus and BillOld's HInterID, so when modifying, the
                // bill's own number does not count as a duplicate.
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                // Stops the save on a duplicate number.
                return false;
            }

            //判断表格是否正确填写

            //是否填写明细行
            bool bAllNull = false;
            // Stops at the first row whose material ID (column 2) is filled; bAllNull becomes true
            // once such a row is found.
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                // IsNullRow tests column 2, the same column Sub_SaveBill uses to pick rows.
                if (!this.IsNullRow(i))
                {
                    // One filled row is enough to pass.
                    bAllNull = true;
                    break;
                }
            }
            // Every row is empty, so there is nothing to save.
            if (!bAllNull)
            {
                // Asks the user to enter at least one detail row.
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                // Refuses the save.
                return false;
            }


            // Any further row checks would go before this point.
            return true;
        }

        //显示单据
        public void Sub_ShowBill()
        {
            // Reads BillOld by its HInterID, writes the header and audit labels, fills the grid
            // from DetailColl, and ends with Sub_OperStatus so the buttons and stamp match the
            // loaded bill.
            DAL.ClsIF_Department_View oDept = new DAL.ClsIF_Department_View();
            DAL.ClsIF_Material_View oMater = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View oProc = new DAL.ClsIF_Process_View();
            DAL.ClsIF_Source_View oSour = new DAL.ClsIF_Source_View();
            // Rereads the bill so the screen shows what is stored, not a cached copy.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // Shows the read error and leaves the form untouched.
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Changelock stays true while rows are written; it is released and the sums recomputed
            // only after the loop.
            this.oSumGrid.Changelock = true;
            // Clears and rebuilds the grid, so old rows never mix with the new ones.
            this.Sub_ClearBill();
            //单据-->界面
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            // Copies the stored header fields back into their controls.
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            // The department name and ID are filled only when the lookup succeeds; otherwise both
            // stay as Sub_ClearBill left them.
            if (oDept.GetInfoByID(this.BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = oDept.omodel.HName;
                // Tag holds the ID that Sub_AllowSave and Sub_SaveBill read back.
                this.txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
            this.txtHExplanation.Text = this.BillOld.omodel.HExplanation;
            this.txtHInnerBillNo.Text = this.BillOld.omodel.HInnerBillNo;
            // Audit labels are filled from the stored bill, overwriting the maker Sub_ClearBill
            // set.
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
            //明细
            int i = 0;
            // Writes detail n into grid row n, adding a row whenever n reaches RowCount-1; with 5
            // rows and 5 details, the row for the last detail is appended, leaving 6 rows with row
            // 5 spare.
            foreach (Model.ClsPay_ProcPriceRequestBillSub oSub in this.BillOld.DetailColl)
            {
                // Keeps at least one empty row after the last filled one.
                if (i >= this.grdMain.RowCount - 1)
                {
                    this.grdMain.Rows.Add();
                }
                DataGridViewRow oRow = this.grdMain.Rows[i];
                // Column 0 marks the row as loaded; it is hidden by initGrid.
                oRow.Cells[HTagCol].Value = "*";
                // The stored entry ID goes in hidden column 29.
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID;
                // Material number, name and model appear only when the material lookup succeeds;
                // the ID is written either way.
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMater.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                }
                oRow.Cells[HProcIDCol].Value = oSub.HProcID;
                // Process number and name come from the process view by ID.
                if (oProc.GetInfoByID(oSub.HProcID))
                {
                    oRow.Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                    oRow.Cells[HProcNameCol].Value = oProc.omodel.HName;
                }
                oRow.Cells[HSourceIDCol].Value = oSub.HSourceID;
                // Resource number and name come from the resource view by ID.
                if (oSour.GetInfoByID(oSub.HSourceID))
                {
                    oRow.Cells[HSourceNumberCol].Value = oSour.omodel.HNumber;
                    oRow.Cells[HSourceNameCol].Value = oSour.omodel.HName;
                }
                oRow.Cells[HOldPriceCol].Value = oSub.HOldPrice;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HOldFixPriceCol].Value = oSub.HOldFixPrice;
                oRow.Cells[HFixPriceCol].Value = oSub.HFixPrice;
                // Dates are written as short-date strings; Sub_SaveBill turns them back into dates
                // with ClsPub.isDate.
                oRow.Cells[HBeginDateCol].Value = oSub.HBeginDate.ToShortDateString();
                oRow.Cells[HEndDateCol].Value = oSub.HEndDate.ToShortDateString();
                oRow.Cells[HCostFlagCol].Value = oSub.HCostFlag;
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
                // Moves on to the next grid row.
                i++;
            }
            // Lifts the lock before the sum row is recomputed.
            this.oSumGrid.Changelock = false;
            // Recalculates the sum row from the filled grid.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            //状态图章随审核、关闭、作废人显示
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Checks the input, builds a fresh BillNew from the header and every row with a material
        /// ID, then calls AddBill or ModifyBill depending on BillStatus; returns true only when
        /// storing succeeds.
        /// </summary>
        private bool Sub_SaveBill()
        {
            // oModelSub is not filled; each row builds its own object inside the loop.
            Model.ClsPay_ProcPriceRequestBillSub oModelSub = new Model.ClsPay_ProcPriceRequestBillSub();
            // A fresh BillNew drops any earlier save's detail list and ID.
            this.BillNew = new DAL.ClsPay_ProcPriceRequestBill();
            // Moves focus to the caption label before the controls are read.
            this.lblCaption.Focus();

            //存盘前判断
            if (!Sub_AllowSave()) return false;

            //表头数据
            if (this.BillStatus == ClsPub.Enum_BillStatus.i_Modify)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            else if (this.BillStatus == ClsPub.Enum_BillStatus.i_SaveScheme)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;


            #region 表头
            // Filled by Fun_AllowYearPeriod from the bill date.
            int iYear = 0, iPeriod = 0;
            string sReturnInfo = "";
            int iTmp = 0;
            iTmp = 0;

            // The bill date must fall in a period the shared rule accepts; otherwise its reason is
            // shown and nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref iYear, ref iPeriod,ref sReturnInfo))
            {
                // Shows the period rule's reason.
                MessageBox.Show(sReturnInfo, "提示");
                // Refuses the save.
                return false;
            }

            // Stores the accounting year and period derived from the bill date.
            this.BillNew.omodel.HYear = iYear;
            this.BillNew.omodel.HPeriod = iPeriod;

            // The bill number is trimmed before saving.
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            #endregion

            #region 表头及明细

            // Department ID from the Tag that the department selector and Sub_ShowBill set.
            this.BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);//部门
            // isStrNull converts the text for the model field.
            this.BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);//摘要
            this.BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);//内部单据号

            #region 明细
            // Builds a new list, so rows removed from the grid are not carried over from an
            // earlier save.
            this.BillNew.DetailColl = new List<Model.ClsPay_ProcPriceRequestBillSub>();
            // Walks every grid row, spare empty rows included.
            for (iTmp = 0; iTmp <= this.grdMain.RowCount - 1; iTmp++)
            {
                // Only rows with a non-zero material ID in column 2 are saved; others are skipped
                // silently.
                if (ClsPub.isLong(this.grdMain.Rows[iTmp].Cells[2].Value) != 0)
                {
                    // A new model object per row, so the list items do not share state.
                    Model.ClsPay_ProcPriceRequestBillSub oModelSub1 = new Model.ClsPay_ProcPriceRequestBillSub();
                    // Entry ID is the grid row index plus one, so gaps stay: filled rows 0 and 2
                    // give entry IDs 1 and 3.
                    oModelSub1.HEntryID = iTmp + 1;
                    // Columns 19 to 28 carry the remark, source-bill link, relation totals and row
                    // close data.
                    oModelSub1.HRemark = ClsPub.isStrNull(this.grdMain.Rows[iTmp].Cells[19].Value);
                    oModelSub1.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[iTmp].Cells[20].Value);
                    oModelSub1.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[iTmp].Cells[21].Value);
                    oModelSub1.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[iTmp].Cells[23].Value);
                    oModelSub1.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[iTmp].Cells[22].Value);

                    // isDoule turns the cell value into a number for relation quantity and money.
                    oModelSub1.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[iTmp].Cells[24].Value);
                    oModelSub1.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[iTmp].Cells[25].Value);
                    oModelSub1.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[iTmp].Cells[26].Value);
                    oModelSub1.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[iTmp].Cells[27].Value);
                    oModelSub1.HCloseType = ClsPub.isBool(this.grdMain.Rows[iTmp].Cells[28].Value);

                    // Columns 2 to 18 give material, process, prices, quotas, dates and cost flag.
                    oModelSub1.HMaterID = ClsPub.isLong(this.grdMain.Rows[iTmp].Cells[2].Value);
                    oModelSub1.HProcID = ClsPub.isLong(this.grdMain.Rows[iTmp].Cells[6].Value);
                    oModelSub1.HOldPrice = ClsPub.isDoule(this.grdMain.Rows[iTmp].Cells[12].Value);
                    oModelSub1.HPrice = ClsPub.isDoule(this.grdMain.Rows[iTmp].Cells[13].Value);
                    oModelSub1.HOldFixPrice = ClsPub.isDoule(this.grdMain.Rows[iTmp].Cells[14].Value);
                    oModelSub1.HFixPrice = ClsPub.isDoule(this.grdMain.Rows[iTmp].Cells[15].Value);
                    // Begin and end dates come back from the short-date strings written on
                    // display.
                    oModelSub1.HBeginDate = ClsPub.isDate(this.grdMain.Rows[iTmp].Cells[16].Value);
                    oModelSub1.HEndDate = ClsPub.isDate(this.grdMain.Rows[iTmp].Cells[17].Value);
                    oModelSub1.HCostFlag = ClsPub.isBool(this.grdMain.Rows[iTmp].Cells[18].Value);
                    // Resource ID from hidden column 9.
                    oModelSub1.HSourceID = ClsPub.isLong(this.grdMain.Rows[iTmp].Cells[9].Value);
                    // Adds the row to the detail list that will be stored.
                    this.BillNew.DetailColl.Add(oModelSub1);
                }
            }
            #endregion

            #endregion

            //存盘
            //处理返回信息
            bool bReturn;
            // Add state inserts a new bill; modify (and save-scheme, which also copied HInterID)
            // updates the existing one.
            if (this.BillStatus == ClsPub.Enum_BillStatus.i_Add)
            {
                // Inserts the new bill together with its detail list.
                bReturn = this.BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                // Updates the bill with the HInterID copied from BillOld above.
                bReturn = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            // On success the form returns to browse state; on failure it stays in edit state so
            // the input is kept.
            if (bReturn)
            {
                // Flags the data as changed.
                this.BillChange = true;
                // Confirms the save and shows the bill number.
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                if (this.BillStatus == ClsPub.Enum_BillStatus.i_Add)
                {
                    //将数据改为浏览状态
                    this.BillStatus = ClsPub.Enum_BillStatus.i_Browser;
                    // Takes the HInterID held by BillNew after AddBill and reloads the new bill
                    // from storage, so the maker and date labels show stored values.
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    // Reloads the new bill so the screen matches storage.
                    this.Sub_ShowBill();
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.i_Modify)
                {
                    //将数据改为浏览状态
                    this.BillStatus = ClsPub.Enum_BillStatus.i_Browser;
                }
                // Reapplies the browse buttons; after a modify the form is not reloaded, so the
                // labels keep what was on screen.
                this.Sub_OperStatus();
                // Reports success to the caller.
                return true;
            }
            else
            {
                // Shows the data layer's reason; the form stays in edit state.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                // Reports failure to the caller.
                return false;
            }
        }

        /// <summary>
        /// 初始化表格数据列
        /// </summary>
        private void initGrid()
        {
            // Thirty columns, one per column constant from 0 to 29.
            this.grdMain.ColumnCount = 30;
            // Shared setup for the grid, keyed by this form's Name.
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            // Header texts are set by bare index; these match the column constants above.
            this.grdMain.Columns[2].HeaderText = "物料ID";
            this.grdMain.Columns[3].HeaderText = "物料代码";
            this.grdMain.Columns[4].HeaderText = "物料名称";
            this.grdMain.Columns[5].HeaderText = "规格型号";
            this.grdMain.Columns[6].HeaderText = "工序ID";
            this.grdMain.Columns[7].HeaderText = "工序代码";
            this.grdMain.Columns[8].HeaderText = "工序名称";
            this.grdMain.Columns[13].HeaderText = "单价";
            this.grdMain.Columns[12].HeaderText = "原单价";
            this.grdMain.Columns[14].HeaderText = "原小时定额";
            this.grdMain.Columns[15].HeaderText = "小时定额";
            this.grdMain.Columns[16].HeaderText = "开始日期";
            this.grdMain.Columns[17].HeaderText = "结束日期";
            this.grdMain.Columns[18].HeaderText = "成本默认标记";
            this.grdMain.Columns[9].HeaderText = "生产资源ID";
            this.grdMain.Columns[10].HeaderText = "生产资源代码";
            this.grdMain.Columns[11].HeaderText = "生产资源";

            this.grdMain.Columns[1].HeaderText = "序号";
            this.grdMain.Columns[19].HeaderText = "备注";

            this.grdMain.Columns[20].HeaderText = "源单主内码";
            this.grdMain.Columns[22].HeaderText = "源单单号";
            this.grdMain.Columns[21].HeaderText = "源单子内码";
            this.grdMain.Columns[23].HeaderText = "源单类型";
            this.grdMain.Columns[24].HeaderText = "关联数量";
            this.grdMain.Columns[25].HeaderText = "关联金额";
            this.grdMain.Columns[26].HeaderText = "行关闭人";
            this.grdMain.Columns[27].HeaderText = "关闭时间";
            this.grdMain.Columns[28].HeaderText = "手工关闭";

            // Hidden: the row marker (0), the entry ID (29) and the three ID columns (2, 6, 9)
            // behind the visible numbers and names.
            this.grdMain.Columns[0].Visible = false;
            this.grdMain.Columns[29].Visible = false;
            this.grdMain.Columns[2].Visible = false;
            this.grdMain.Columns[6].Visible = false;
            this.grdMain.Columns[9].Visible = false;
            
            // Passes two lists of column indices built from the constants:
            // 3,7,13,15,16,17,18,10,19 and 13,15.
            Xt_BaseBillFun.initGridLast(HMaterNumberCol.ToString() + "," + HProcNumberCol.ToString() + "," + HPriceCol.ToString() + "," + HFixPriceCol.ToString() + "," + HBeginDateCol.ToString() + "," + HEndDateCol.ToString() + "," + HCostFlagCol.ToString() + "," + HSourceNumberCol.ToString() + "," + HRemarkCol.ToString(), HPriceCol.ToString() + "," + HFixPriceCol.ToString(), this.oSumGrid);
            DataGridViewCheckBoxCell check;
            // Swaps each cost-flag cell (column 18) for a two-state checkbox that starts unticked;
            // only rows present now are changed, and rows added later take the column's own cell
            // type.
            for (int m = 0; m < this.grdMain.Rows.Count; m++)
            {
                // Each row gets its own checkbox cell.
                check = new DataGridViewCheckBoxCell();
                // Two states only: ticked or unticked.
                check.ThreeState = false;
                check.Value = 0;
                check.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                // Replaces the cell object in column 18.
                this.grdMain.Rows[m].Cells[18] = check;
            }
                
        }

        /// <summary>
        /// 计算序号
        /// </summary>
        /// <param name="sRow">明细表本行的行号</param>
        /// <param name="sTag">0：新增 1:删除</param>
        private void RowCount(int sRow, int sTag)
        {
        }
        

        #region 表格检测
        /// <summary>
        /// Refuses any cell in column 3 (material number) without looking at its value; for other
        /// columns it clears oSumGrid.EditStatus and accepts.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // Row of the cell being checked.
            int sRow = oCell.Row;
            // Column of the cell being checked.
            int sCol = oCell.Col;
            // Column 3 always fails here.
            if (sCol == 3)  //物料不能为空
            {
                // Refuses the cell.
                return false;

            }
            // 在此处增加列的检测,如数值格式的检测
            this.oSumGrid.EditStatus = false;
            // Accepts the cell.
            return true;
        }

        /// <summary>
        /// Returns true for every row; grdMain_CellLeave calls it for the cell just left.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            // A Cell object is built but not passed anywhere.
            Pub_Class.Cell oCell = new Pub_Class.Cell();

            // Every row is accepted.
            return true;
        }

        #endregion


        /// <summary>
        /// Handles lookup keys inside the cell editor: key value 117 runs the lookup or date picker
        /// for the current column, and each pick refills the row's prices and quotas; key value 118
        /// does nothing.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsK3_Material_View oBillMater = new DAL.ClsK3_Material_View();
            DAL.ClsGy_Process_View oBillProc = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Source_View oBillSource = new DAL.ClsGy_Source_View();

            // Only works in add or modify state, when Sub_OperStatus has set grdStatus to true.
            if (!this.grdStatus) return;//默认状态下不可修改
            // Marks the grid as being edited.
            oSumGrid.EditStatus = true;

            // sKeyCode is the raw KeyValue from the editor's KeyDown.
            switch (sKeyCode)//选择
            {
                // Lookup key: the action depends on the column.
                case 117:
                    switch (sCol)//物料
                    {
                        // Material number column: the selector fills ID, number, name and model
                        // into columns 2 to 5.
                        case 3:
                            ClsBaseSelect_InterFace.SetGridByMater(this.grdMain, sRow, 2, 3, 4, 5);
                            // A new material line starts today and runs to a fixed far-off end
                            // date, with the cost flag on.
                            this.grdMain.Rows[sRow].Cells[16].Value= System.DateTime.Today.Date.ToShortDateString();
                            this.grdMain.Rows[sRow].Cells[17].Value = "2100-01-01";
                            this.grdMain.Rows[sRow].Cells[18].Value = true;
                            // Column 12 gets the price found with flag true, and column 13 starts
                            // as a copy of it, so the new price defaults to the old one.
                            this.grdMain.Rows[sRow].Cells[12].Value = FindProcPrice(ClsPub.isLong(this.grdMain.Rows[sRow].Cells[2].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[6].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[9].Value), true);
                            this.grdMain.Rows[sRow].Cells[13].Value = this.grdMain.Rows[sRow].Cells[12].Value;
                            // Column 14 gets the value found with flag false, copied into column
                            // 15 as the new quota.
                            this.grdMain.Rows[sRow].Cells[14].Value = FindProcPrice(ClsPub.isLong(this.grdMain.Rows[sRow].Cells[2].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[6].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[9].Value), false);
                            this.grdMain.Rows[sRow].Cells[15].Value = this.grdMain.Rows[sRow].Cells[14].Value;

                            // Puts the chosen number into the open editor; otherwise the editor's
                            // typed text would overwrite the cell when editing ends.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[3].Value);
                            break;
                        // Process column: the selector fills columns 6 to 8, then prices and
                        // quotas are looked up again for the new combination.
                        case 7: 
                            ClsBaseSelect_InterFace.SetGridByProc(this.grdMain, sRow, 6, 7, 8);
                            // Looks up the old price for the new combination and copies it into
                            // the new price.
                            this.grdMain.Rows[sRow].Cells[12].Value = FindProcPrice(ClsPub.isLong(this.grdMain.Rows[sRow].Cells[2].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[6].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[9].Value), true);
                            this.grdMain.Rows[sRow].Cells[13].Value = this.grdMain.Rows[sRow].Cells[12].Value;
                            // Looks up the old quota and copies it into the new quota.
                            this.grdMain.Rows[sRow].Cells[14].Value = FindProcPrice(ClsPub.isLong(this.grdMain.Rows[sRow].Cells[2].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[6].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[9].Value), false);
                            this.grdMain.Rows[sRow].Cells[15].Value = this.grdMain.Rows[sRow].Cells[14].Value;
                            // Keeps the editor text in step with the chosen process number.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[7].Value);
                            break;
                        // Resource column: fills columns 9 to 11 and repeats the same price and
                        // quota lookups.
                        case 10:
                            ClsBaseSelect_InterFace.SetGridBySource(this.grdMain, sRow, 9, 10, 11);
                            // Looks up the old price for the new combination and copies it into
                            // the new price.
                            this.grdMain.Rows[sRow].Cells[12].Value = FindProcPrice(ClsPub.isLong(this.grdMain.Rows[sRow].Cells[2].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[6].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[9].Value), true);
                            this.grdMain.Rows[sRow].Cells[13].Value = this.grdMain.Rows[sRow].Cells[12].Value;
                            // Looks up the old quota and copies it into the new quota.
                            this.grdMain.Rows[sRow].Cells[14].Value = FindProcPrice(ClsPub.isLong(this.grdMain.Rows[sRow].Cells[2].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[6].Value), ClsPub.isLong(this.grdMain.Rows[sRow].Cells[9].Value), false);
                            this.grdMain.Rows[sRow].Cells[15].Value = this.grdMain.Rows[sRow].Cells[14].Value;
                            // Keeps the editor text in step with the chosen resource number.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[10].Value);
                            break;
                        // Begin date: opens the calendar on the cell's current date and writes
                        // back only when the user picked a date.
                        case 16:
                            this.oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[16].Value);
                            this.oSelectDate.ShowDialog();
                            // Closing the calendar without a pick leaves the cell unchanged.
                            if (this.oSelectDate.isSelected)
                            {
                                // Writes the pick to both the cell and the editor so it survives
                                // the end of the edit.
                                this.grdMain.Rows[sRow].Cells[16].Value = this.oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = this.oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }
                            break;
                        // End date: the same calendar flow as the begin date.
                        case 17:
                            this.oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[17].Value);
                            this.oSelectDate.ShowDialog();
                            // Writes only when a date was picked.
                            if (this.oSelectDate.isSelected)
                            {
                                // Writes the pick to both the cell and the editor.
                                this.grdMain.Rows[sRow].Cells[17].Value = this.oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = this.oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }
                            break;
                    }

                    // Ends the lookup-key handling.
                    break;
                // Key value 118 is caught but does nothing.
                case 118:
                    break;

            }

        }


        #endregion

        /// <summary>
        /// 检测是否空行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // Column 2 (material ID) decides whether a row counts as empty, the same column
            // Sub_SaveBill filters on.
            return Xt_BaseBillFun.IsNullRow(Row, 2, this.grdMain);
        }


        #region====表格显示处理==============================


        /// <summary>
        /// Decides whether the clicked cell may enter edit mode.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Uses the grid's current cell rather than the column index in the event arguments.
            int sCol = this.grdMain.CurrentCell.ColumnIndex;
            // A true result from AllowEdit cancels the edit; it weighs grdStatus and the column
            // against oSumGrid's settings.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol)) e.Cancel = true;

        }

        /// <summary>
        /// 表格滚动设置合计行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // The sum row is redrawn on every scroll so its columns stay under the detail columns.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Redraws the current-row display after scrolling.
            this.oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Recalculates the sums from the edited value.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // RowCount has an empty body, so this call changes nothing.
            RowCount(e.RowIndex, 0);

            // Removes the KeyDown handler added in grdMain_EditingControlShowing; the grid reuses
            // one editor, so without this each edit would add another handler and Sub_GridKey
            // would run several times per key.
            if (this.EditingControl != null)
            {
                // Unhooks the handler from the reused editor.
                this.EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                // Clears the reference so the next edit hooks a fresh one.
                this.EditingControl = null;
            }
        }   
        
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Does nothing while browsing.
            if (!this.grdStatus) return;
            // Recalculates the sums when leaving a cell.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Checks the row of the cell recorded as oSumGrid.OldCell.
            CheckGridRow(this.oSumGrid.OldCell.Row);           
        }      
        
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column widths must match between grdMain and grdSum, so a width change redraws the
            // sum row.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

       

        #region 设置列表框回焦点----------------------------------------------

        #region 监听
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Hooks only text-box editors; checkbox cells such as the cost flag show no editor of
            // this kind.
            if (this.grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                // Keeps the editor so Sub_GridKey can write lookup results into it.
                this.EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                // Attached here and removed in grdMain_CellEndEdit, so one handler is live per
                // edit.
                this.EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value and the current row and column; the lookups act only for
            // key value 117.
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);

        }
        #endregion

        #region 事件处理
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // A change in row header width shifts every column, so the sum row is redrawn.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }
        #endregion



        #endregion------------------------------------------------------


        // 打印预览----------------------------

        private void yl_Click(object sender, EventArgs e)
        {
            // Lets the user pick a print template for this module; only an OK result goes on to
            // preview.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            // ModName and ModCaption identify this bill type to the template chooser.
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            // Waits for the user to pick a template.
            oFrm.ShowDialog();
            // Cancelling the chooser prints nothing.
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                // Loads a fresh report from the chosen template file.
                Sub_SetReport(oFrm.sOpenTmp);
                // Shows the preview of the loaded report.
                this.Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Fills the report's named header fields from the controls as shown, saved or not.
            this.Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            // The date uses DateTime.ToString, so it includes the time part.
            this.Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            this.Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            this.Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;   
        }

        private void ReportFetchRecordByDataTable()
        {
            // Copies the detail rows from grdMain through the hidden grdPrint into the report; the
            // literal 2 is passed on unchanged.
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, grdPrint, 2);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template chooser only, for managing templates; nothing is printed.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            // The result of the chooser is not used here.
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same template choice as the preview, but sends the report to the printer.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            // Waits for the user to pick a template.
            oFrm.ShowDialog();
            // Cancelling the chooser prints nothing.
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                // Loads a fresh report from the chosen template file.
                Sub_SetReport(oFrm.sOpenTmp);
                // Sends the loaded report to the printer.
                this.Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object each time, so the event handlers below are never attached twice
            // to one report.
            Report = new GridppReport();
            // Loads the layout from the template path the chooser returned.
            Report.LoadFromFile(sOpenTmp);
            // Header fields are filled before records are posted, detail rows on fetch.
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            // Detail rows are supplied when the report fetches records.
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }


        #endregion
  
        /// <summary>
        /// Rebuilds the grid from chosen source lines: only entries with BillType "3708" are used,
        /// each read from a database view by its main and sub IDs and written into the next grid
        /// row.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            // Replaced by each query's result.
            DataSet oDataSet = new DataSet();
            // Database helper that runs the source-line query.
            ClsCN oCn = new ClsCN();

            // Locks the sum grid while rows are written, as Sub_ShowBill does.
            this.oSumGrid.Changelock = true;
            // Rebuilds the grid, discarding every row already entered.
            this.initGrid();

            //找出明细
            int iTmp = -1;
            // Non-matching bill types are skipped and use up no grid row.
            foreach (BillSelect oBill in oList)
            {
                if (oBill.BillType == "3708")//生产加工类关联
                {
                    // Counts written rows from 0, so the first match fills grid row 0.
                    iTmp++;
                    // Appends a row on each match so the grid has room for it.
                    this.grdMain.Rows.Add();
                    // DoEvents lets the window repaint between rows.
                    System.Windows.Forms.Application.DoEvents();

                    //源单
                    oDataSet = oCn.RunProcReturn(@"select * from h_v_Sc_ICMOSortBillList_Source where hmainid="+ oBill.BillMainID+@" and hsubid="+oBill.BillSubID, @"h_v_Sc_ICMOSortBillList_Source");
                    // Writes the first row of the query result into grid row iTmp.
                    this.Sub_WriteInForm(oDataSet.Tables[0], iTmp);
                    // Lets the window repaint after each row.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            // Releases the lock and recomputes the sums once every row is in.
            this.oSumGrid.Changelock = false;
            // Recalculates the sum row from the new lines.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }

        /// <summary>
        /// 将数据表数据添加到文本框中
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {

            // Reads only row 0 of the table, so the table must not be empty; each call overwrites
            // the department, and the last source line written wins.
            this.txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            // The name comes from the view's department-name column.
            this.txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            // Marks the row as filled and writes IDs, numbers and names into the same columns
            // Sub_ShowBill uses.
            this.grdMain.Rows[i].Cells[0].Value = "*";
            this.grdMain.Rows[i].Cells[2].Value = oTable.Rows[0]["HMaterID"].ToString();
            this.grdMain.Rows[i].Cells[3].Value = oTable.Rows[0]["物料代码"].ToString();
            this.grdMain.Rows[i].Cells[4].Value = oTable.Rows[0]["物料名称"].ToString();
            this.grdMain.Rows[i].Cells[5].Value = oTable.Rows[0]["物料规格"].ToString();
            this.grdMain.Rows[i].Cells[6].Value = oTable.Rows[0]["HProcID"].ToString();
            this.grdMain.Rows[i].Cells[7].Value = oTable.Rows[0]["工序代码"].ToString();
            this.grdMain.Rows[i].Cells[8].Value = oTable.Rows[0]["工序名称"].ToString();
            // Only the new price and new quota are set; the old-value columns 12 and 14 are left
            // empty.
            this.grdMain.Rows[i].Cells[13].Value = ClsPub.isDoule(oTable.Rows[0]["单价"]);
            this.grdMain.Rows[i].Cells[15].Value = ClsPub.isDoule(oTable.Rows[0]["小时定额"]);
            // Dates are stored as values from isDate, not as short-date strings.
            this.grdMain.Rows[i].Cells[16].Value = ClsPub.isDate(oTable.Rows[0]["开始日期"]);
            this.grdMain.Rows[i].Cells[17].Value = ClsPub.isDate(oTable.Rows[0]["结束日期"]);
            this.grdMain.Rows[i].Cells[18].Value = ClsPub.isBool(oTable.Rows[0]["成本默认标记"]);
            this.grdMain.Rows[i].Cells[9].Value = oTable.Rows[0]["生产资源ID"].ToString();
            this.grdMain.Rows[i].Cells[10].Value = oTable.Rows[0]["生产资源代码"].ToString();
            this.grdMain.Rows[i].Cells[11].Value = oTable.Rows[0]["生产资源"].ToString();
            // Columns 20 to 23 keep the link to the source line: main ID, sub ID, bill number and
            // type.
            this.grdMain.Rows[i].Cells[20].Value = oTable.Rows[0]["hmainid"].ToString();
            this.grdMain.Rows[i].Cells[21].Value = oTable.Rows[0]["hsubid"].ToString();
            this.grdMain.Rows[i].Cells[22].Value = oTable.Rows[0]["单据号"].ToString();
            this.grdMain.Rows[i].Cells[23].Value = oTable.Rows[0]["HBillType"].ToString();


        }


        private double FindProcPrice(long HMaterID, long HProcID, long HSourceID, bool b)
        {
            // A new control object per lookup; Sub_GridKey calls this twice per pick.
            DAL.ClsGy_ProcPrice_Ctl oCtl = new DAL.ClsGy_ProcPrice_Ctl();
            // The flag picks the value: true fills the old price column, false fills the old quota
            // column.
            return oCtl.LoadProcPrice(HMaterID, HProcID, HSourceID, b);
        }


        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // The department selector writes into txtHDeptID, which Sub_AllowSave and Sub_SaveBill
            // read back.
            ClsBaseSelect_InterFace.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text resets the Tag to "0" so Sub_AllowSave reports no department;
            // typing other text leaves the old Tag as it was.
            if (this.txtHDeptID.Text.Trim() == "")
                this.txtHDeptID.Tag = "0";
        }

        //=====================新增项目=========================


        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu route to closing, with the same right and rule checks as Sub_CloseBill.
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu route to reopening a closed bill.
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as the check button.
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as the reverse-check button.
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu route to voiding; needs the delete right.
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu route to restoring a voided bill.
            Sub_AbandonCancelltion();
        }


        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the column-hiding dialog for grdMain, keyed by this form's Name.
            Gy_GridView_Hide frmSet = new Gy_GridView_Hide();
            frmSet.KeyItem = this.Name;
            frmSet.oGrd = this.grdMain;
            // Waits for the user to finish the column settings.
            frmSet.ShowDialog();
            // Applies the saved hidden-column settings to grdMain after the dialog closes.
            Pub_Class.ClsPub.HideGridView(this.grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

    }
}
