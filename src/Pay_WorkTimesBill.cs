/*
 * A Windows Forms editor for attendance summary bills: a header with bill number, date, group,
 * department and remark sits over a grid that holds one row per employee, with work hours, absence
 * counts, shift, accounting plan, work type and pay. BillOld holds the bill on screen, and its
 * HInterID is the key for display, navigation, check, close, void and delete calls. BillNew is
 * rebuilt from the controls each time Sub_SaveBill runs and is then added or modified. BillStatus
 * is the shared mode flag: each action sets it and then calls Sub_OperStatus, which sets the
 * toolbar, the header group and grid editing (grdStatus) to match. Grid cells are filled by F7
 * lookups, by Enter inside an edited cell, or by loading a whole group, and hours and wages are
 * recomputed whenever a cell edit ends.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using BLL;
using DAL;
using Pub_Class;
using DBUtility;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_WorkTimesBill : System.Windows.Forms.Form
    {
        //单据（表头）
        public bool BillChange = false;
        /// <summary>
        /// Current mode of the form. Each action sets it before calling Sub_OperStatus, and
        /// Sub_SaveBill reads it to choose between AddBill and ModifyBill, so it must be correct
        /// before any save.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;

        public long KeyID = 0;

        /// <summary>
        /// True only in adding or editing mode, as set by Sub_OperStatus. Sub_GridKey,
        /// grdMain_CellLeave and the AllowEdit call in grdMain_CellBeginEdit read it to decide
        /// whether grid edits apply.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// The text editor of the cell being edited. It is captured in
        /// grdMain_EditingControlShowing and released in grdMain_CellEndEdit, and ProcessCmdKey
        /// handles Enter only while it is set.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Built again by Sub_SetReport for every print or preview. Its record events read the
        /// header controls and grdMain at the moment printing runs.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// Rebuilt from the screen in Sub_SaveBill and written as a new or modified bill. Its
        /// BillType also feeds ClsPub.CreateBillCode when a new bill number is generated.
        /// </summary>
        public DAL.ClsPay_WorkTimesBill BillNew = new ClsPay_WorkTimesBill();
        /// <summary>
        /// The bill currently shown. Its omodel.HInterID is the key passed to the show, check,
        /// close, void and delete calls, and Sub_SaveBill copies it into BillNew when editing.
        /// </summary>
        public DAL.ClsPay_WorkTimesBill BillOld = new ClsPay_WorkTimesBill();
        //单据（表身）
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        /// <summary>
        /// Hidden employee ID column. A nonzero value here is what makes a row count as filled in
        /// Sub_SaveBill, in IsNullRow and in the print fill.
        /// </summary>
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        public const short HEmpRateCol = 5;
        /// <summary>
        /// Afternoon and morning hours. RowCount adds these two into HBaseTimesCol each time a cell
        /// edit ends.
        /// </summary>
        public const short HPMTimesCol = 6;
        public const short HAMTimesCol = 7;
        public const short HBaseTimesCol = 8;
        public const short HBaseDaysCol = 9;
        public const short HOverTimesCol = 10;
        public const short HOverDaysCol = 11;
        public const short HLeaveTimesCol = 12;
        public const short HLeaveDaysCol = 13;
        public const short HLateQtyCol = 14;
        public const short HLateTimesCol = 15;
        public const short HEarlyQtyCol = 16;
        public const short HEarlyTimesCol = 17;
        public const short HOutForEmpQtyCol = 18;
        public const short HOutForEmpTimesCol = 19;
        public const short HOutForComQtyCol = 20;
        public const short HOutForComTimesCol = 21;
        public const short HAbsentDaysCol = 22;
        /// <summary>
        /// Holds a checkbox cell on the rows that exist when initGrid runs. Its value is saved
        /// through ClsPub.isBool.
        /// </summary>
        public const short HRestFlagCol = 23;
        public const short HSchClassIDCol = 24;
        public const short HSchClassNumberCol = 25;
        public const short HSchClassNameCol = 26;
        public const short HCTPrjIDCol = 27;
        public const short HCTPrjNumberCol = 28;
        public const short HCTPrjNameCol = 29;
        public const short HWorkTypeIDCol = 30;
        public const short HWorkTypeNumberCol = 31;
        public const short HWorkTypeNameCol = 32;
        public const short HPayMoneyCol = 33;
        public const short HMoneyCol = 34;
        public const short HRemarkCol = 35;
        public const short HSourceInterIDCol = 36;
        public const short HSourceEntryIDCol = 37;
        public const short HSourceBillNoCol = 38;
        public const short HSourceBillTypeCol = 39;
        public const short HRelationQtyCol = 40;
        public const short HRelationMoneyCol = 41;
        public const short HCloseManCol = 42;
        public const short HEntryCloseDateCol = 43;
        public const short HCloseTypeCol = 44;
        /// <summary>
        /// Hidden. Sub_ShowBill fills it from the stored entry, while Sub_SaveBill takes the entry
        /// ID from the row position instead of this cell.
        /// </summary>
        public const short HEntryIDCol = 45;

        /// <summary>
        /// Ties grdMain to the totals grid grdSum and is passed to the row, total and edit helpers.
        /// Sub_GridKey sets its EditStatus to true and CheckGridCell sets it to false. Its
        /// Changelock is held true while FillSelectData writes rows.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls. The first bill is shown, or a new one started, on the first
        /// timer1 tick.
        /// </summary>
        public Pay_WorkTimesBill()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清空单据
        /// </summary>
        public void Sub_ClearBill()
        {
            // The shared helper resets the header controls. The audit labels are then blanked,
            // except the maker, which defaults to the current user. The grid is rebuilt empty, so
            // Sub_ShowBill can call this before filling and no values from the previous bill
            // remain.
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

            // Rebuilding the grid drops every row, so callers must fill rows only after this call.
            initGrid();
        }

        /// <summary>
        /// ModName and ModCaption select the template list in Gy_OpenTmp and title the form. The
        /// ModRightName constants below are the right names each action passes to
        /// ClsPub.Security_Log.
        /// </summary>
        public const string ModName = "2203";
        public const string ModCaption = "考勤汇报单";
        public const string ModRightName = "Pay_WorkTimesBill";

        public const string ModRightNameEdit = "Pay_WorkTimesBill_Edit";
        public const string ModRightNameCheck = "Pay_WorkTimesBill_Check";
        public const string ModRightNameClose = "Pay_WorkTimesBill_Close";
        public const string ModRightNameDelete = "Pay_WorkTimesBill_Delete";
        public const string ModRightNameDrop = "Pay_WorkTimesBill_Drop";
        public const string ModRightNameMoney = "Pay_WorkTimesBill_Money";
        public const string ModRightNameQty = "Pay_WorkTimesBill_Qty";

        #region 按钮功能
        /// <summary>
        /// 编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            // Editing passes a chain of guards, and each one shows a message and returns on
            // failure. In order: the edit right, an open pay period for the header date, a fresh
            // reload of the bill, no checker, HBillStatus of at most 1, not imported (HSaveType
            // false), and the shared Fun_AllowEditBill rule.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string szErr = "";
            int iyear=0;
            int iperiod=0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref iyear,ref iperiod,ref szErr)==false)
            {
                MessageBox.Show(szErr, "提示");
                return;
            }

            // Reloading by HInterID before the checks makes them test the stored bill rather than
            // what is on screen. A bill checked elsewhere after it was shown is therefore caught
            // here.
            if ( !BillOld .  ShowBill( BillOld .omodel .HInterID, ref ClsPub .sExeReturnInfo))
            {
                MessageBox.Show("此单据有错误！","提示");
                return;
            }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // HBillStatus values of 0 and 1 pass. Any value above 1 blocks editing.
            if (BillOld.omodel.HBillStatus >1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (BillOld .omodel .HSaveType )
            {
                MessageBox .Show ("此单据为系统导入，不允许修改","提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref szErr))
            {
                MessageBox.Show(szErr + "，不允许修改", "提示");
                return;
            }

            // The mode is switched first, so that Sub_OperStatus unlocks the header group and the
            // grid before the updater label is set.
            this.BillStatus = ClsPub.Enum_BillStatus.enum_Editing;
            this.Sub_OperStatus( );

            //为表头的SET字段赋值

            this.txtHUpDater.Text =ClsPub.CurUserName;
            // The bill number stays locked while editing. Only Sub_AddBill and Sub_CopyBill enable
            // it again.
            this.txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Uses the same guard chain as Sub_EditBill, with the delete right and the
            // Fun_AllowDeleteBill rule. A confirmation dialog follows, and DeleteBill is called
            // only after OK.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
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

            if (BillOld.omodel.HBillStatus >1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (BillOld.omodel.HSaveType)
            {
                MessageBox.Show("此单据为系统导入，不允许删除", "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref szErr))
            {
                MessageBox.Show(szErr + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // If the delete fails, BillChange is still set before the message, and the form keeps
            // its current bill and mode.
            if (!this.BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // BillOld is replaced after a successful delete, so the navigation below has no stored
            // key. It relies on the deleted bill's number, which is still in txtHBillNo.
            BillOld = new ClsPay_WorkTimesBill();
            this.BillChange = true;
            MessageBox.Show("删除成功", "提示");

            #region 在执行删除后的操作,取下一张单据显示,并设定单据状态为当前
            //取下一张单

            Sub_Next();
            // Sub_Next calls Sub_ShowBill only when a following bill exists, and the code treats
            // an HInterID of zero as no bill found. Example: deleting the newest bill finds no
            // next bill, so the one before it is shown. Deleting the only bill finds neither, and
            // the screen is cleared.
            if (BillOld.omodel.HInterID == 0)//不能往前定位
                Sub_Prev();
            
            if (BillOld.omodel.HInterID == 0)//不能往后往前定位,清空
                Sub_ClearBill();

            // The mode is forced to browsing in every branch, including after Sub_ClearBill, so
            // the toolbar returns to navigation buttons.
            BillStatus = ClsPub.Enum_BillStatus.enum_Browing;

            this.Sub_OperStatus( );
            #endregion
        }

        /// <summary>
        /// Saves the current column layout of grdMain under the form name. mrlk_Click restores the
        /// default layout, and FormClosing saves the layout again on exit.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, System.EventArgs e)
        {
            // Row adds and deletes go through oSumGrid so the totals grid stays aligned. Both
            // buttons are enabled only in adding or editing mode.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// 放弃单据====置除编辑状态
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Acts only while adding or editing, and only after the user confirms. It then jumps
            // to the first bill rather than back to the bill being edited, and the unsaved screen
            // contents are dropped.
            if (this.BillStatus == ClsPub.Enum_BillStatus.enum_Adding || this.BillStatus == ClsPub.Enum_BillStatus.enum_Editing)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        private void Pay_WorkTimesBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws a gray underline under each audit label in panel2. The labels are children of
            // panel2, so their Left, Top and Height are already in panel2 coordinates. Example:
            // txtHMaker at (71, 13), sized 98 by 15, gets a line from (71, 28) to (169, 28).
            Graphics g = this.panel2.CreateGraphics();

            Pen myPen = new Pen(Color.Gray);
            myPen.Width=1;

            g.DrawLine(myPen, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(myPen, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(myPen, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(myPen, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(myPen, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(myPen, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(myPen, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(myPen, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(myPen, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(myPen, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            // The pen and the Graphics from CreateGraphics are new on every paint, so both are
            // disposed here.
            myPen.Dispose();
            g.Dispose();

        }

        private void Sub_ControlLocation()
        {
           
        }
        
        private void Pay_WorkTimesBill_Load(object sender, System.EventArgs e)
        {
            // oSumGrid is wired to grdMain, grdSum and the row number column here. initGrid and
            // SetSumGrid later work through it.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

        }

        private void Sub_First()
        {
            // A new BillOld is fetched as the first stored bill. If there is none, the form falls
            // back to Sub_AddBill.
            this.BillStatus = ClsPub.Enum_BillStatus.enum_Browing;

            BillOld = new ClsPay_WorkTimesBill();
            if ( BillOld. GetFirstBill(ref ClsPub.sExeReturnInfo))
                Sub_ShowBill();
            else
                Sub_AddBill();
        }

        private void Sub_Prev()
        {
            // Unlike Sub_First and Sub_Last, this reuses the existing BillOld and searches from
            // the bill number in txtHBillNo. When no earlier bill exists, nothing is redrawn.
            this.BillStatus = ClsPub.Enum_BillStatus.enum_Browing;

            if ( BillOld. GetPrevousBill(ref ClsPub.sExeReturnInfo,this.txtHBillNo.Text))
                Sub_ShowBill();

        }

        private void Sub_Next()
        {
            // Works like Sub_Prev in the forward direction. When no later bill is found, the
            // screen is left unchanged.
            this.BillStatus = ClsPub.Enum_BillStatus.enum_Browing;

            if ( BillOld. GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
                Sub_ShowBill();

        }

        void Sub_Last()
        {
            // If no bill exists, nothing is shown, but the mode is already browsing.
            this.BillStatus = ClsPub.Enum_BillStatus.enum_Browing;

             BillOld = new ClsPay_WorkTimesBill();
            if ( BillOld. GetLastBill(ref ClsPub.sExeReturnInfo))
                Sub_ShowBill();
        }

        private void Sub_CheckBill()
        {
            // Checking works on BillOld as last loaded, without the reload that edit and delete
            // perform first. On success, BillChange is set and Sub_ShowBill reloads the bill, so
            // the checker label and Sub_OperStatus pick up the new state.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
                return;

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
                return;
            }

            if (  !Xt_BaseBillFun. Fun_AllowCheckBill(BillOld, ref szErr))
            {
                MessageBox.Show(szErr + "，不允许审核", "提示");
                return;
            }

            if ( BillOld. CheckBill(BillOld.omodel.HInterID,  ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }

            MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        private void Sub_AbandonCheck()
        {
            // Uses the same right as Sub_CheckBill. After a successful uncheck, the reload empties
            // the checker label, and Sub_OperStatus then re-enables edit and delete.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
                return;

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
                return;
            }

            if ( !Xt_BaseBillFun .Fun_AllowAbandonCheckBill( BillOld,ref szErr))
            {
                MessageBox.Show(szErr + "，不允许反审核", "提示");
                return;
            }

            if ( BillOld .AbandonCheck( BillOld.omodel.HInterID,  ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }

            MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        private void Sub_CloseBill()
        {
            // Once HCloseMan is filled and the bill is reloaded, Sub_OperStatus disables check,
            // uncheck, edit and delete and shows the Closed stamp.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
                return;

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
                return;
            }

            if ( !Xt_BaseBillFun .Fun_AllowCloseBill( BillOld ,ref szErr ))
            {
                MessageBox.Show(szErr + "，不允许关闭", "提示");
                return;
            }

            if ( BillOld . CloseBill( BillOld .omodel .HInterID ,ref ClsPub .sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }

            MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        private void Sub_Cancel()
        {
            // Reverses a close through CancelClose, using the same close right as Sub_CloseBill
            // and the Fun_AllowCancelBill rule.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
                return;

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref szErr))
            {
                MessageBox.Show(szErr + "，不允许恢复", "提示");
                return;
            }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }

            MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        private void Sub_Cancelltion()
        {
            // Voiding uses the separate drop right. After the reload, a non-empty txtHDeleteMan
            // makes Sub_OperStatus lock editing, checking and the row buttons and show the Deleted
            // stamp.
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false)
                return;

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref szErr))
            {
                MessageBox.Show(szErr + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }

            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        private void Sub_AbandonCancelltion()
        {
            // Undoes a void under the drop right. The reload empties txtHDeleteMan, so the void
            // lock in Sub_OperStatus no longer applies.
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false)
                return;

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
                return;
            }

            if ( !Xt_BaseBillFun .Fun_AllowAbandonCancelltionBill( BillOld,ref szErr))
            {
                MessageBox.Show(szErr + "，不允许恢复正常", "提示");
                return;
            }

            if ( BillOld .AbandonCancelltion( BillOld.omodel.HInterID,  ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }

            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// The toolbar handlers below only forward to the Sub_ routines. The items in the other
        /// drop-down reach the same routines through their own handlers further down.
        /// </summary>
        void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }

        void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// For navigation, first and last load from scratch, while previous and next search from
        /// the current bill number.
        /// </summary>
        void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        /// <summary>
        /// Closing the form raises FormClosing, which saves the grid layout.
        /// </summary>
        void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// 表头控制设置(原来的LrText_EnableDisableEvent)
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // The header fields are enabled or disabled as one group box. The grid is only
            // recoloured here, because grid editing is controlled by grdStatus.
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

        /// <summary>
        /// 复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // Copy keeps the header and grid values now on screen. It only switches to adding
            // mode, generates a new bill number and blanks the audit labels, so the next save goes
            // through AddBill as a separate bill. No right is checked here; Sub_SaveBill checks
            // the edit right at save time.
            this.BillStatus = ClsPub.Enum_BillStatus.enum_Adding;

            Sub_OperStatus();

            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            // Re-enabled because Sub_EditBill may have disabled the bill number box for the bill
            // being copied.
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();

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
            // The timer is enabled at design time and switches itself off on its first tick, so
            // this handler does its work once after the form comes up. If BillStatus is browsing
            // at that moment, the bill whose HInterID is in BillOld is shown. In any other mode a
            // new bill is started and the totals are refreshed.
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.enum_Browing)
                Sub_ShowBill();
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        
        private void Pay_WorkTimesBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // BillStatus is set to adding before the grid layout is stored under the form name.
            // The layout is stored on every close.
            this.BillStatus = ClsPub.Enum_BillStatus.enum_Adding;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Without the edit right, nothing changes. Otherwise both bill objects are replaced,
            // the mode is switched and the screen cleared. A fresh number is then generated from
            // BillNew.BillType, and the number box is enabled and focused so the user can accept
            // or change it.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            BillNew = new ClsPay_WorkTimesBill();
            BillOld = new ClsPay_WorkTimesBill();

            this.BillStatus = ClsPub.Enum_BillStatus.enum_Adding;

            Sub_OperStatus();

            Sub_ClearBill( );

            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }
        /// <summary>
        /// 状态栏控制LR(原来的Sub_levelCrClick)
        /// </summary>
        public void Sub_OperStatus()
        {
            // Maps BillStatus to the state of the controls. Browsing enables navigation, new,
            // edit, delete, copy and preview, and locks the row buttons and save. Adding and
            // editing reverse this and unlock the header and grid. Any other status value leaves
            // every control as it was.
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.enum_Browing:
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    this.sz.Enabled = true;
                    this.syz.Enabled = true;
                    this.xyz.Enabled = true;
                    this.mz.Enabled = true;
                    this.tc.Enabled = true;
                    this.fz.Enabled = true;
                    // The state is read from the audit labels rather than from BillOld. An empty
                    // checker means the bill can be checked. A checker with no close man means
                    // checked: uncheck is allowed and the Checked stamp shows. A checker with a
                    // close man means closed: nothing is allowed and the Closed stamp shows.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;

                        this.pic1.Visible = false;
                        Sub_SetPicImage(null);
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;

                        this.pic1.Visible = true;
                        // Image.FromFile loads the stamp from the Pic folder under ClsPub.AppPath
                        // on each call. Sub_SetPicImage disposes the image it replaces.
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;

                        this.pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A void overrides whatever the check and close branch chose. Edit, delete,
                    // the row buttons, save, abandon, check and uncheck are all disabled, and the
                    // Deleted stamp replaces the earlier one.
                    if (this.txtHDeleteMan.Text.Trim() == "")
                    {
                    }
                    else
                    {
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;

                        this.pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // With grdStatus false, F7 lookups and grid edit checks do nothing while
                    // browsing.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Adding and editing set the same control states. Preview, new, edit, delete,
                // check, navigation and copy are off; the row buttons, save and abandon are on.
                case ClsPub.Enum_BillStatus.enum_Adding:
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
                    grdStatus = true;

                    fz.Enabled = false;

                    this.pic1.Visible = false;
                    this.pic1.Image = null;

                    break;

                case ClsPub.Enum_BillStatus.enum_Editing:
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
                    grdStatus = true;

                    fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }
        
        /// <summary>
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            // First reloads BillOld by its HInterID; on failure it shows the returned message and
            // leaves the screen untouched. Otherwise the screen is cleared and rebuilt. Header
            // names come from department and group lookups by ID, with each ID kept in its text
            // box Tag. Each detail becomes one grid row, with names resolved through the employee,
            // shift, time plan and work type views.
            DAL.ClsGy_Department_View oDept = new ClsGy_Department_View();
            DAL.ClsGy_Group_View oGroup = new ClsGy_Group_View();
            DAL.ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            DAL.ClsGy_Shifts_View oSch = new ClsGy_Shifts_View();
            DAL.ClsGy_ClassTimePrj_View oTimePrj = new ClsGy_ClassTimePrj_View();
            DAL.ClsGy_WorkType_View oWorkType = new ClsGy_WorkType_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            // A failed lookup sets the text to blank. If that changes the text, the TextChanged
            // handler resets the Tag to "0", and Sub_AllowSave then rejects the bill.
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
            this.txtHBillNo.Text = BillOld.omodel.HBillNo;
            this.dtpHDate.Value = BillOld.omodel.HDate;
            this.txtHRemark.Text = BillOld.omodel.HRemark;
            this.chkHSaveType.Checked = BillOld.omodel.HSaveType;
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
            foreach (Model.ClsPay_WorkTimesBillSub m in BillOld.DetailColl)
            {
                // A row is added whenever the index reaches the last existing row, which keeps one
                // spare row below the data. Example: with 3 rows, details 0 and 1 go into existing
                // rows. At i = 2, 2 >= 2 adds a fourth row and detail 2 fills row 2.
                if (i >= grdMain.RowCount - 1)
                    grdMain.Rows.Add();
                // The tag column marks the row with an asterisk. When a name lookup fails, the
                // number and name cells stay empty, but the ID is still written.
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HEmpIDCol].Value = m.HEmpID.ToString();
                if (oEmp.GetInfoByID(m.HEmpID))
                {
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
                grdMain.Rows[i].Cells[HEmpRateCol].Value = m.HEmpRate.ToString();
                grdMain.Rows[i].Cells[HPMTimesCol].Value = m.HPMTimes.ToString();
                grdMain.Rows[i].Cells[HAMTimesCol].Value = m.HAMTimes.ToString();
                grdMain.Rows[i].Cells[HBaseTimesCol].Value = m.HBaseTimes.ToString();
                grdMain.Rows[i].Cells[HBaseDaysCol].Value = m.HBaseDays.ToString();
                grdMain.Rows[i].Cells[HOverTimesCol].Value = m.HOverTimes.ToString();
                grdMain.Rows[i].Cells[HOverDaysCol].Value = m.HOverDays.ToString();
                grdMain.Rows[i].Cells[HLeaveTimesCol].Value = m.HLeaveTimes.ToString();
                grdMain.Rows[i].Cells[HLeaveDaysCol].Value = m.HLeaveDays.ToString();
                grdMain.Rows[i].Cells[HLateQtyCol].Value = m.HLateQty.ToString();
                grdMain.Rows[i].Cells[HLateTimesCol].Value = m.HLateTimes.ToString();
                grdMain.Rows[i].Cells[HEarlyQtyCol].Value = m.HEarlyQty.ToString();
                grdMain.Rows[i].Cells[HEarlyTimesCol].Value = m.HEarlyTimes.ToString();
                grdMain.Rows[i].Cells[HOutForEmpQtyCol].Value = m.HOutForEmpQty.ToString();
                grdMain.Rows[i].Cells[HOutForEmpTimesCol].Value = m.HOutForEmpTimes.ToString();
                grdMain.Rows[i].Cells[HOutForComQtyCol].Value = m.HOutForComQty.ToString();
                grdMain.Rows[i].Cells[HOutForComTimesCol].Value = m.HOutForComTimes.ToString();
                grdMain.Rows[i].Cells[HAbsentDaysCol].Value = m.HAbsentDays.ToString();
                grdMain.Rows[i].Cells[HRestFlagCol].Value = m.HRestFlag;
                grdMain.Rows[i].Cells[HSchClassIDCol].Value = m.HSchClassID.ToString();
                if (oSch.GetInfoByID(m.HSchClassID))
                {
                    grdMain.Rows[i].Cells[HSchClassNumberCol].Value = oSch.omodel.HNumber;
                    grdMain.Rows[i].Cells[HSchClassNameCol].Value = oSch.omodel.HName;
                }
                grdMain.Rows[i].Cells[HCTPrjIDCol].Value = m.HCTPrjID.ToString();
                if (oTimePrj.GetInfoByID(m.HCTPrjID))
                {
                    grdMain.Rows[i].Cells[HCTPrjNumberCol].Value = oTimePrj.omodel.HNumber;
                    grdMain.Rows[i].Cells[HCTPrjNameCol].Value = oTimePrj.omodel.HName;
                }
                grdMain.Rows[i].Cells[HWorkTypeIDCol].Value = m.HWorkTypeID.ToString();
                if (oWorkType.GetInfoByID(m.HWorkTypeID))
                {
                    grdMain.Rows[i].Cells[HWorkTypeNumberCol].Value = oWorkType.omodel.HNumber;
                    grdMain.Rows[i].Cells[HWorkTypeNameCol].Value = oWorkType.omodel.HName;
                }
                grdMain.Rows[i].Cells[HPayMoneyCol].Value = m.HPayMoney.ToString();
                grdMain.Rows[i].Cells[HMoneyCol].Value = m.HMoney.ToString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = m.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = m.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = m.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = m.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = m.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = m.HRelationQty.ToString();
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = m.HRelationMoney.ToString();
                grdMain.Rows[i].Cells[HCloseManCol].Value = m.HCloseMan;
                // The close date is written as a short date string. Sub_SaveBill parses it back
                // with ClsPub.isDate.
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = m.HEntryCloseDate.ToShortDateString();
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = m.HCloseType;
                grdMain.Rows[i].Cells[HEntryIDCol].Value = m.HEntryID.ToString();
                i++;
            }
            // Totals are refreshed first. Sub_OperStatus then reads the audit labels that were
            // just filled.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// Swaps the stamp image and disposes the old one unless it is the same object, so repeated
        /// status refreshes do not keep every loaded image alive. Passing null clears the stamp and
        /// disposes the previous image.
        /// </summary>
        private void Sub_SetPicImage(Image oImage)
        {
            Image oOld = this.pic1.Image;
            this.pic1.Image = oImage;
            if (oOld != null && oOld != oImage)
                oOld.Dispose();
        }

        private bool Sub_AllowSave()
        {
            // Validation order is group, department, unique bill number, then at least one filled
            // row. The Tags hold the selected IDs as strings. Blanking a name sets its Tag to "0"
            // through TextChanged, so the check fails even if an ID was picked earlier.
            if (ClsPub.isLong(this.txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！","提示");
                return false;
            }

            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }

            // The current mode and BillOld's HInterID go with the trimmed number into
            // IsExistBillNo. A true result blocks the save.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID  ))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return (false);
            }
            //单据的完整性检查      
            bool isok = false;
            // A row counts as filled when IsNullRow returns false; IsNullRow tests HEmpIDCol
            // through the shared helper. The loop stops at the first filled row.
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!IsNullRow(i ))
                {
                    isok = true;break;
                }
            }
            if (!isok)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return (false);
            }
            
            return true;
        }

        private bool Sub_SaveBill()
        {
            // Save runs in this order: edit right, open pay period (which also yields the year and
            // period stored on the bill), a fresh BillNew, focus moved off the grid, validation,
            // header copy, detail rows, then AddBill or ModifyBill depending on the mode.
            Model.ClsPay_WorkTimesBillSub oDModel=new Model.ClsPay_WorkTimesBillSub();
            
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return false;
            }

            string szErr = "";
            int iyear = 0;
            int iperiod = 0;

            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref szErr) == false)
            {
                MessageBox.Show(szErr, "提示");
                return false;
            }

            // BillNew is recreated on every save, so no values from an earlier attempt remain.
            BillNew = new ClsPay_WorkTimesBill();
            
            // Moving focus off the grid ends any open cell edit, so the last typed value is in the
            // cell before rows are read.
            lblCaption.Focus();

            if (Sub_AllowSave() == false)
                return false;

            // Editing and other-source modes keep the existing HInterID. The write branch below
            // tests only for adding, so the other-source mode also goes to ModifyBill.
            if (BillStatus == ClsPub.Enum_BillStatus.enum_Editing)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.enum_FromOtherSource)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            // Year and period come from Fun_AllowYearPeriod_Pay for the header date, not from the
            // date directly.
            BillNew.omodel .HYear =iyear;
            BillNew.omodel.HPeriod = iperiod;
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = this.dtpHDate.Value;
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = ClsPub.isLong(this.txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HSaveType = this.chkHSaveType.Checked;
            BillNew.DetailColl = new List<Model.ClsPay_WorkTimesBillSub>();
            // Rows whose hidden employee ID parses to zero are skipped. HEntryID is the row index
            // plus one, so skipped rows leave gaps. Example: filled rows 0 and 2 are saved as
            // entries 1 and 3.
            for (int I = 0; I <= grdMain.RowCount - 1; I++)
            {
                if (ClsPub.isLong(this.grdMain[HEmpIDCol, I].Value) != 0)
                {
                    Model.ClsPay_WorkTimesBillSub m = new Model.ClsPay_WorkTimesBillSub();
                    m.HEntryID = I + 1;
                    m.HRemark = Pub_Class.ClsPub.isStrNull(grdMain[HRemarkCol, I].Value);
                    m.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain[HSourceInterIDCol, I].Value);
                    m.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain[HSourceEntryIDCol, I].Value);
                    m.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain[HSourceBillTypeCol, I].Value);
                    m.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain[HSourceBillNoCol, I].Value);
                    m.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain[HRelationQtyCol, I].Value);
                    m.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain[HRelationMoneyCol, I].Value);
                    m.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain[HCloseManCol, I].Value);
                    m.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain[HEntryCloseDateCol, I].Value);
                    m.HCloseType = Pub_Class.ClsPub.isBool(grdMain[HCloseTypeCol, I].Value);
                    
                    m.HEmpID = ClsPub.isLong(grdMain[HEmpIDCol, I].Value);
                    m.HEmpRate = ClsPub.isSingle(grdMain[HEmpRateCol, I].Value);
                    m.HPMTimes = ClsPub.isSingle(grdMain[HPMTimesCol, I].Value);
                    m.HAMTimes = ClsPub.isSingle(grdMain[HAMTimesCol, I].Value);
                    m.HBaseTimes = ClsPub.isSingle(grdMain[HBaseTimesCol, I].Value);
                    m.HBaseDays = ClsPub.isSingle(grdMain[HBaseDaysCol, I].Value);
                    m.HOverTimes = ClsPub.isSingle(grdMain[HOverTimesCol, I].Value);
                    m.HOverDays = ClsPub.isSingle(grdMain[HOverDaysCol, I].Value);
                    m.HLeaveTimes = ClsPub.isSingle(grdMain[HLeaveTimesCol, I].Value);
                    m.HLeaveDays = ClsPub.isSingle(grdMain[HLeaveDaysCol, I].Value);
                    m.HLateQty = ClsPub.isLong(grdMain[HLateQtyCol, I].Value);
                    m.HLateTimes = ClsPub.isSingle(grdMain[HLateTimesCol, I].Value);
                    m.HEarlyQty = ClsPub.isLong(grdMain[HEarlyQtyCol, I].Value);
                    m.HEarlyTimes = ClsPub.isSingle(grdMain[HEarlyTimesCol, I].Value);
                    m.HOutForEmpQty = ClsPub.isLong(grdMain[HOutForEmpQtyCol, I].Value);
                    m.HOutForEmpTimes = ClsPub.isSingle(grdMain[HOutForEmpTimesCol, I].Value);
                    m.HOutForComQty = ClsPub.isLong(grdMain[HOutForComQtyCol, I].Value);
                    m.HOutForComTimes = ClsPub.isSingle(grdMain[HOutForComTimesCol, I].Value);
                    m.HAbsentDays = ClsPub.isLong(grdMain[HAbsentDaysCol, I].Value);
                    m.HRestFlag = ClsPub.isBool(grdMain[HRestFlagCol, I].Value);
                    m.HSchClassID = ClsPub.isLong(grdMain[HSchClassIDCol, I].Value);
                    m.HCTPrjID = ClsPub.isLong(grdMain[HCTPrjIDCol, I].Value);
                    m.HWorkTypeID = ClsPub.isLong(grdMain[HWorkTypeIDCol, I].Value);
                    m.HPayMoney = ClsPub.isSingle(grdMain[HPayMoneyCol, I].Value);
                    m.HMoney = ClsPub.isSingle(grdMain[HMoneyCol, I].Value);
                    BillNew.DetailColl.Add(m);
                }
            }
            
            
            bool wrExec;

            // A failed write falls through to the failure message, and the form keeps its mode, so
            // the user can correct the data and save again.
            if (BillStatus == ClsPub.Enum_BillStatus.enum_Adding)
            {
                wrExec = BillNew.AddBill( ref ClsPub.sExeReturnInfo);

            }
            else
            {
                wrExec = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (wrExec == true)
            {
                this.BillChange = true;

                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");

                // After an add, BillNew's HInterID is copied to BillOld and Sub_ShowBill reloads
                // the bill from storage. After an edit, only the mode changes, and the screen
                // keeps what the user typed.
                if (BillStatus == ClsPub.Enum_BillStatus.enum_Adding)
                {

                    BillStatus = ClsPub.Enum_BillStatus.enum_Browing;

                    BillOld.omodel.HInterID = BillNew .omodel .HInterID ;
                    Sub_ShowBill();

                }
                else if (BillStatus == ClsPub.Enum_BillStatus.enum_Editing)
                {

                    BillStatus = ClsPub.Enum_BillStatus.enum_Browing;

                }

                // Needed for the edit case. In the add case, Sub_ShowBill has already run
                // Sub_OperStatus.
                Sub_OperStatus();
                return true;
            }

            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }

        private void initGrid()
        {
            // Creates 46 columns, indexes 0 to 45, to match the constants. initGridFst runs before
            // the header texts and hiding set here, and initGridLast runs after them.
            grdMain.ColumnCount = 46;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HEmpRateCol].HeaderText = "职员系数";
            grdMain.Columns[HPMTimesCol].HeaderText = "下午工时";
            grdMain.Columns[HAMTimesCol].HeaderText = "上午工时";
            grdMain.Columns[HBaseTimesCol].HeaderText = "基本工时";
            grdMain.Columns[HBaseDaysCol].HeaderText = "基本天数";
            grdMain.Columns[HOverTimesCol].HeaderText = "加班工时";
            grdMain.Columns[HOverDaysCol].HeaderText = "加班天数";
            grdMain.Columns[HLeaveTimesCol].HeaderText = "请假工时";
            grdMain.Columns[HLeaveDaysCol].HeaderText = "请假天数";
            grdMain.Columns[HLateQtyCol].HeaderText = "迟到次数";
            grdMain.Columns[HLateTimesCol].HeaderText = "迟到时间";
            grdMain.Columns[HEarlyQtyCol].HeaderText = "早退次数";
            grdMain.Columns[HEarlyTimesCol].HeaderText = "早退时间";
            grdMain.Columns[HOutForEmpQtyCol].HeaderText = "私出次数";
            grdMain.Columns[HOutForEmpTimesCol].HeaderText = "私出时间";
            grdMain.Columns[HOutForComQtyCol].HeaderText = "公出次数";
            grdMain.Columns[HOutForComTimesCol].HeaderText = "公出时间";
            grdMain.Columns[HAbsentDaysCol].HeaderText = "旷工天数";
            grdMain.Columns[HRestFlagCol].HeaderText = "厂休";
            grdMain.Columns[HSchClassNumberCol].HeaderText = "班次代码";
            grdMain.Columns[HSchClassNameCol].HeaderText = "班次名称";
            grdMain.Columns[HCTPrjNumberCol].HeaderText = "核算方案代码";
            grdMain.Columns[HCTPrjNameCol].HeaderText = "核算方案名称";
            grdMain.Columns[HWorkTypeNumberCol].HeaderText = "工种代码";
            grdMain.Columns[HWorkTypeNameCol].HeaderText = "工种名称";
            grdMain.Columns[HPayMoneyCol].HeaderText = "小时工资";
            grdMain.Columns[HMoneyCol].HeaderText = "工资";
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

            // The ID, tag and entry columns stay hidden. Users see numbers and names, while the
            // hidden IDs are what gets saved.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HSchClassIDCol].Visible = false;
            grdMain.Columns[HCTPrjIDCol].Visible = false;
            grdMain.Columns[HWorkTypeIDCol].Visible = false;

            #region 还原表格显示
            string szSumCols = "";
            // Both lists are comma-separated index strings passed to initGridLast as its sum list
            // and column list. The sum list begins "6,7,8,9" from the afternoon, morning, base
            // hours and base days columns.
            szSumCols = HPMTimesCol.ToString() + "," +
                                   HAMTimesCol.ToString() + "," +
                                   HBaseTimesCol.ToString() + "," +
                                   HBaseDaysCol.ToString() + "," +
                                   HOverTimesCol.ToString() + "," +
                                   HOverDaysCol.ToString() + "," +
                                   HLeaveTimesCol.ToString() + "," +
                                   HLeaveDaysCol.ToString() + "," +
                                   HLateQtyCol.ToString() + "," +
                                   HLateTimesCol.ToString() + "," +
                                   HEarlyQtyCol.ToString() + "," +
                                   HEarlyTimesCol.ToString() + "," +
                                   HOutForEmpQtyCol.ToString() + "," +
                                   HOutForEmpTimesCol.ToString() + "," +
                                   HOutForComQtyCol.ToString() + "," +
                                   HOutForComTimesCol.ToString() + "," +
                                   HAbsentDaysCol.ToString() + "," +
                                   HPayMoneyCol.ToString() + "," +
                                   HMoneyCol.ToString();

            string szCols = "";
            // HBaseTimesCol is in the sum list but not in this list. RowCount fills it from the
            // afternoon and morning hours.
            szCols = HEmpNumberCol.ToString() + "," +
                        HEmpRateCol.ToString() + "," +
                        HPMTimesCol.ToString()+ "," +
                        HAMTimesCol.ToString() + "," +
                        HBaseDaysCol.ToString() + "," +
                        HOverTimesCol.ToString() + "," +
                        HOverDaysCol.ToString() + "," +
                        HLeaveTimesCol.ToString() + "," +
                        HLeaveDaysCol.ToString() + "," +
                        HLateQtyCol.ToString() + "," +
                        HLateTimesCol.ToString() + "," +
                        HEarlyQtyCol.ToString() + "," +
                        HEarlyTimesCol.ToString() + "," +
                        HOutForEmpQtyCol.ToString() + "," +
                        HOutForEmpTimesCol.ToString() + "," +
                        HOutForComQtyCol.ToString() + "," +
                        HOutForComTimesCol.ToString() + "," +
                        HAbsentDaysCol.ToString() + "," +
                        HRestFlagCol.ToString() + "," +
                        HSchClassNumberCol.ToString() + "," +
                        HCTPrjNumberCol.ToString() + "," +
                        HWorkTypeNumberCol.ToString() + "," +
                        HPayMoneyCol.ToString() + "," +
                        HMoneyCol.ToString() + "," +
                        HRemarkCol.ToString();
            Xt_BaseBillFun.initGridLast(szCols, szSumCols, oSumGrid);

            // Only rows that exist at this point get a checkbox cell in the rest flag column, set
            // unchecked and centred. ThreeState is off, so the cell has two states.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell oCell = new DataGridViewCheckBoxCell();
                oCell.ThreeState = false;
                oCell.Value = 0;
                oCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[HRestFlagCol] = oCell;
            }
            
            #endregion
        }

        /// <summary>
        /// Base hours are afternoon plus morning hours, and the wage is base hours times hourly
        /// pay; both pass through ClsPub.isDoule with a second argument of 2. Example: 4 and 3.5
        /// give 7.5, and at pay 20 the wage is 150. Only sTag 0 does anything; grdMain_CellEndEdit
        /// passes 0.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                double tempCount = 0;

                tempCount = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPMTimesCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HAMTimesCol].Value);
                grdMain.Rows[sRow].Cells[HBaseTimesCol].Value = ClsPub.isDoule(tempCount, 2);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(tempCount * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPayMoneyCol].Value), 2);
            }
        }

        /// <summary>
        /// Always returns true after clearing oSumGrid.EditStatus, which Sub_GridKey sets to true.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int oRow = oCell.Row;
            int oCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// Always returns true, so grdMain_CellLeave does not stop on a row.
        /// </summary>
        bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int iRow = 0;
            return true;
        }

        /// <summary>
        /// Handles F7 (key code 118) in a cell's text editor. For the employee, shift, work type
        /// and time plan number columns, it opens the matching view's selection through RefreshView
        /// with an empty filter and then loads the chosen item by ID. Nothing happens outside
        /// adding or editing mode, or for other keys or columns.
        /// </summary>
        void Sub_GridKey(int sKeyCode,int sRow,int sCol,DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            DAL.ClsGy_Shifts_View oSch = new ClsGy_Shifts_View();
            DAL.ClsGy_WorkType_View oWorkType = new ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oTimePrj = new ClsGy_ClassTimePrj_View();

            if (this.grdStatus == false)
                return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118 :
                    switch (sCol)
                    {
                        // Picking an employee also fills that employee's time plan and work type
                        // and the work type's hourly pay, replacing values entered by hand. If
                        // either of those lookups fails, its cells keep their previous values.
                        case HEmpNumberCol :
                            oEmp.WherePart = "";
                            if (oEmp.RefreshView ())
                            {
                                if (oEmp.GetInfoByID (oEmp .oModel .HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oEmp.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber ;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HEmpRateCol].Value = oEmp.omodel.HEmpRate.ToString();
                                    if (oTimePrj .GetInfoByID ( oEmp.omodel.HCTPrjID))
                                    {
                                        grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = oTimePrj.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = oTimePrj.omodel.HNumber;
                                        grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = oTimePrj.omodel.HName;
                                    }
                                    if (oWorkType .GetInfoByID (oEmp .omodel .HWorkTypeID))
                                    {
                                        grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = oWorkType.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = oWorkType.omodel.HNumber;
                                        grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = oWorkType.omodel.HName;
                                        grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = oWorkType.omodel.HPayMoney.ToString();
                                    }
                                    // The open editor gets the number as well, so the value
                                    // committed when the edit ends matches the item that was
                                    // picked.
                                    oEdit.Text = oEmp.omodel.HNumber;
                                }
                                else
                                {
                                    // A failed load here, or a false RefreshView in the outer
                                    // else, resets ID, number, name, rate, time plan, work type
                                    // and pay to empty or zero. No stale ID is then saved with the
                                    // row.
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                                }
                               
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                            }
                            break;
                        // Shift, work type and time plan follow the same pattern for their own
                        // cells. Only the work type pick also sets the hourly pay.
                        case HSchClassNumberCol:
                            oSch.WherePart = "";
                            if (oSch.RefreshView())
                            {
                                if (oSch.GetInfoByID(oSch.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HSchClassIDCol].Value = oSch.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HSchClassNumberCol].Value = oSch.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HSchClassNameCol].Value = oSch.omodel.HName;
                                    oEdit.Text = oSch.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HSchClassIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HSchClassNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HSchClassNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HSchClassIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HSchClassNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HSchClassNameCol].Value = "";
                            }
                            break;
                        case HWorkTypeNumberCol:
                            oWorkType.WherePart = "";
                            if (oWorkType.RefreshView())
                            {
                                if (oWorkType.GetInfoByID(oWorkType.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = oWorkType.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = oWorkType.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = oWorkType.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = oWorkType.omodel.HPayMoney.ToString();
                                    oEdit.Text = oWorkType.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                            }
                            break;
                        case HCTPrjNumberCol:
                            oTimePrj.WherePart = "";
                            if (oTimePrj.RefreshView())
                            {
                                if (oTimePrj.GetInfoByID(oTimePrj.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = oTimePrj.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = oTimePrj.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = oTimePrj.omodel.HName;
                                    oEdit.Text = oTimePrj.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = "";
                            }
                            break;
                    }
                    break;
            }
        }

        #region 表体网格处理
        
        /// <summary>
        /// A row's emptiness is judged only by its hidden employee ID column.
        /// </summary>
        bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }
        /// <summary>
        /// The shared AllowEdit helper gets the mode flag, oSumGrid and the column. A true result
        /// cancels the edit of that cell.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int oCol = this.grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, oCol))
            { e.Cancel = true; }
        }
        /// <summary>
        /// The totals grid is redrawn on scroll so it lines up with the visible columns of grdMain.
        /// </summary>
        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// After every edit the totals are refreshed and the row's base hours and wage recomputed,
        /// whichever column changed. The KeyDown handler added in grdMain_EditingControlShowing is
        /// removed next. The grid reuses its editing control, so without the removal each edit
        /// would add another handler and one F7 press would run the lookup several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }
        /// <summary>
        /// Ignored while browsing; otherwise it refreshes totals. CheckGridRow always returns true,
        /// so the empty branch is not entered.
        /// </summary>
        private void grdMain_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Only text box editors are captured and given the KeyDown handler. Checkbox cells, such
        /// as the rest flag, get no F7 handling.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {

            if (this.grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards every key pressed in the editor to Sub_GridKey with the current row and
            // column. Sub_GridKey filters for F7.
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #region 打印输出

        private void yl_Click(object sender, System.EventArgs e)
        {
            // The template dialog picks a file. Only an OK result builds the report and opens the
            // preview.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Header fields are copied from the controls as they are at print time, not from
            // BillOld.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text ;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Detail records come from grdMain through the hidden grdPrint, with HEmpIDCol passed
            // as the column that marks filled rows.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);
        }

        /// <summary>
        /// Opens the template dialog for this bill type without printing.
        /// </summary>
        private void set_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName =ModName;
            frm.sBillModel =ModCaption;
            frm.ShowDialog();
        }

        private void dy_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is created for each print, the chosen template file is loaded,
            // and the two events are wired to this form.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #endregion

        /// <summary>
        /// Rebuilds the grid and appends one row per matching source entry, reading each row from a
        /// view by main and sub ID. Changelock is held during the fill and released before totals
        /// are refreshed.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet Ds;
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int j = -1;
            foreach (DBUtility.BillSelect I in oList)
            {
                // Only entries whose BillType equals the literal "3708" are copied. Other entries
                // are skipped and leave no row.
                if (I.BillType == "3708")
                {
                    j++;
                    grdMain.Rows.Add();
                    // DoEvents before and after each query keeps the form repainting during a long
                    // fill.
                    System.Windows.Forms.Application.DoEvents();
                    Ds = oCn.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + I.BillMainID + " and hsubid=" + I.BillSubID + "", "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(Ds.Tables[0], j);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Copies the first row of the source table into grid row i and also sets the
            // department header from it, so with several sources the last one's department
            // remains. An empty table throws at Rows[0].
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[HEmpRateCol].Value = ClsPub.isSingle(oTable.Rows[0]["职员系数"]);
            grdMain.Rows[i].Cells[HPMTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["下午工时"]);
            grdMain.Rows[i].Cells[HAMTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["上午工时"]);
            grdMain.Rows[i].Cells[HBaseTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["基本工时"]);
            grdMain.Rows[i].Cells[HBaseDaysCol].Value = ClsPub.isSingle(oTable.Rows[0]["基本天数"]);
            grdMain.Rows[i].Cells[HOverTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["加班工时"]);
            grdMain.Rows[i].Cells[HOverDaysCol].Value = ClsPub.isSingle(oTable.Rows[0]["加班天数"]);
            grdMain.Rows[i].Cells[HLeaveTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["请假工时"]);
            grdMain.Rows[i].Cells[HLeaveDaysCol].Value = ClsPub.isSingle(oTable.Rows[0]["请假天数"]);
            grdMain.Rows[i].Cells[HLateQtyCol].Value = ClsPub.isLong(oTable.Rows[0]["迟到次数"]);
            grdMain.Rows[i].Cells[HLateTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["迟到时间"]);
            grdMain.Rows[i].Cells[HEarlyQtyCol].Value = ClsPub.isLong(oTable.Rows[0]["早退次数"]);
            grdMain.Rows[i].Cells[HEarlyTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["早退时间"]);
            grdMain.Rows[i].Cells[HOutForEmpQtyCol].Value = ClsPub.isLong(oTable.Rows[0]["私出次数"]);
            grdMain.Rows[i].Cells[HOutForEmpTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["私出时间"]);
            grdMain.Rows[i].Cells[HOutForComQtyCol].Value = ClsPub.isLong(oTable.Rows[0]["公出次数"]);
            grdMain.Rows[i].Cells[HOutForComTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["公出时间"]);
            grdMain.Rows[i].Cells[HAbsentDaysCol].Value = ClsPub.isLong(oTable.Rows[0]["旷工天数"]);
            grdMain.Rows[i].Cells[HRestFlagCol].Value = ClsPub.isBool(oTable.Rows[0]["厂休"]);
            grdMain.Rows[i].Cells[HSchClassIDCol].Value = oTable.Rows[0]["HSchClassID"].ToString();
            grdMain.Rows[i].Cells[HSchClassNumberCol].Value = oTable.Rows[0]["班次代码"].ToString();
            grdMain.Rows[i].Cells[HSchClassNameCol].Value = oTable.Rows[0]["班次名称"].ToString();
            grdMain.Rows[i].Cells[HCTPrjIDCol].Value = oTable.Rows[0]["HCTPrjID"].ToString();
            grdMain.Rows[i].Cells[HCTPrjNumberCol].Value = oTable.Rows[0]["核算方案代码"].ToString();
            grdMain.Rows[i].Cells[HCTPrjNameCol].Value = oTable.Rows[0]["核算方案名称"].ToString();
            grdMain.Rows[i].Cells[HWorkTypeIDCol].Value = oTable.Rows[0]["HWorkTypeID"].ToString();
            grdMain.Rows[i].Cells[HWorkTypeNumberCol].Value = oTable.Rows[0]["工种代码"].ToString();
            grdMain.Rows[i].Cells[HWorkTypeNameCol].Value = oTable.Rows[0]["工种名称"].ToString();
            grdMain.Rows[i].Cells[HPayMoneyCol].Value = ClsPub.isSingle(oTable.Rows[0]["小时工资"]);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isSingle(oTable.Rows[0]["工资"]);
        }

        private void cmdHGroupID_Click(object sender, System.EventArgs e)
        {
            // A successful pick sets the group name and its ID in the Tag, then loads that group's
            // employees. Otherwise the text is blanked, and TextChanged resets the Tag to "0".
            DAL.ClsGy_Group_View oGroup = new ClsGy_Group_View();
            if (oGroup.RefreshView())
            {
                txtHGroupID.Text = oGroup.oModel.HName;
                txtHGroupID.Tag = oGroup.oModel.HItemID.ToString();
                Sub_LoadEmployee();
            }
            else
            {
                txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// 加载员工信息
        /// </summary>
        private void Sub_LoadEmployee()
        {
            // Replaces the grid with the employees of the selected group.
            DAL.ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            DAL.ClsGy_WorkType_View oWorkType = new ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oTimePrj = new ClsGy_ClassTimePrj_View();
           

            int i;

            // Only the first row is checked for existing data. Cancel keeps the grid as it is; OK
            // wipes it through initGrid.
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            initGrid();

            // Employees of the group whose ID is in txtHGroupID.Tag are written from row 0 down.
            // Each gets its time plan, work type and hourly pay looked up as in the F7 employee
            // pick. Rows are written by index into the rows initGrid leaves, and none are added
            // here.
            if (oEmp.GetInfoByGroup (ClsPub.isLong(this.txtHGroupID.Tag)))
            {
                i = 0;
                foreach (Model.ClsGy_Employee_Model I in oEmp.oEmpList)
                {
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = I.HItemID.ToString();
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = I.HName;
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = I.HNumber;
                    grdMain.Rows[i].Cells[HEmpRateCol].Value = I.HEmpRate.ToString();
                    if (oTimePrj .GetInfoByID ( I .HCTPrjID))
                    {
                        grdMain.Rows[i].Cells[HCTPrjIDCol].Value = oTimePrj.omodel.HItemID.ToString();
                        grdMain.Rows[i].Cells[HCTPrjNumberCol].Value = oTimePrj.omodel.HNumber;
                        grdMain.Rows[i].Cells[HCTPrjNameCol].Value = oTimePrj.omodel.HName;
                    }
                    if (oWorkType .GetInfoByID (I .HWorkTypeID ))
                    {
                        grdMain.Rows[i].Cells[HWorkTypeIDCol].Value = oWorkType.omodel.HItemID.ToString();
                        grdMain.Rows[i].Cells[HWorkTypeNumberCol].Value = oWorkType.omodel.HNumber;
                        grdMain.Rows[i].Cells[HWorkTypeNameCol].Value = oWorkType.omodel.HName;
                        grdMain.Rows[i].Cells[HPayMoneyCol].Value = oWorkType.omodel.HPayMoney.ToString();
                    }
                    i = i + 1;
                }
            }
        }

        private void txtHGroupID_TextChanged(object sender, System.EventArgs e)
        {
            // Keeps the Tag at "0" whenever the text is blank, so a cleared group cannot pass
            // Sub_AllowSave with an old ID.
            if (this.txtHGroupID.Text.Trim() == "")
            {
                this.txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, System.EventArgs e)
        {

            // Works like the group button without loading employees. A successful pick stores the
            // department name and its ID in the Tag.
            DAL.ClsGy_Department_View oDept = new ClsGy_Department_View();
            if (oDept.RefreshView ())
            {
                this.txtHDeptID.Text = oDept.oModel.HName;
                this.txtHDeptID.Tag = oDept.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, System.EventArgs e)
        {
            // The same blank-text rule as the group box. It is the rule Sub_AllowSave depends on
            // for the department.
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }

        private void txtHDeptID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int x = 0, y = 0;

            // Enter computes a screen position through SetXY relative to P1 and gbUp, then opens
            // the department drop-down at that point.
            if (e.KeyCode == Keys.Return)
            {
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, this.txtHDeptID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByDept(this.txtHDeptID, x, y);
            }
        }

        private void txtHGroupID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int x = 0, y = 0;
            // Same as the department key handler. Sub_LoadEmployee then runs after the drop-down
            // even if the group did not change, so it asks again when the grid already has
            // employees.
            if (e.KeyCode == Keys.Return)
            {
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, this.txtHGroupID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByGroup(this.txtHGroupID, x, y);
                Sub_LoadEmployee();
            }
        }

        /// <summary>
        /// Intercepts Enter while a grid cell is being edited. It commits the typed text to the
        /// cell, then resolves it through a drop-down selection for the employee, shift, time plan
        /// or work type number columns. Returning true stops Enter from moving to the next cell.
        /// Any other key, or Enter outside cell editing, goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            DAL.ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            DAL.ClsGy_WorkType_View oWorkType = new ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oTimePrj = new ClsGy_ClassTimePrj_View();
            DAL.ClsGy_Shifts_View oSch = new ClsGy_Shifts_View();

            bool rElse;
            rElse = false;
            if (keyData == Keys.Return) //按回车换行
            {

                if (this.grdMain.IsCurrentCellInEditMode == true && this.EditingControl != null)
                {
                    rElse = true;

                    if (this.grdMain.CurrentCell.ColumnIndex == grdMain.CurrentCell.ColumnIndex)
                    {
                        int x, y;
                        // x and y start at 40 for the headers. The loops add the heights of
                        // displayed rows from the current row down to row 1, and the widths of
                        // displayed columns from the current column down to column 1. Example: row
                        // 2 with 23-pixel rows, all displayed, gives y = 40 + 23 + 23 = 86. tp
                        // then adds the form top, the grid top and 35.
                        x = 40;//列表头
                        y = 40;//行表头

                        int tp, lf;

                        for (int i = this.grdMain.CurrentCell.RowIndex; i > 0; i--)
                        {
                            if (this.grdMain.Rows[i].Displayed)
                                y = y + this.grdMain.Rows[i].Height;
                        }
                        for (int i = this.grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                        {
                            if (this.grdMain.Columns[i].Displayed)
                                x = x + this.grdMain.Columns[i].Width;
                        }

                        lf = this.Location.X + this.grdMain.Location.X + x;
                        tp = this.Location.Y + this.grdMain.Location.Y + y + 35;

                        // The editor text is written into the cell before lookup, so wr is what
                        // the user typed, even if it is not yet a valid code.
                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value = this.EditingControl.Text;

                        string wr = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value);
                        switch (this.grdMain.CurrentCell.ColumnIndex)
                        {
                            case HEmpNumberCol:
                                // The drop-down writes the chosen ID into HEmpIDCol. If that ID is
                                // nonzero, the row is refilled from the employee record, and the
                                // editor text is set to the stored number so the commit keeps it.
                                BLL.ClsBaseDownSelect.SetGridByEmp(grdMain, wr, grdMain.CurrentRow.Index, HEmpIDCol, lf, tp);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                                {
                                    if (oEmp.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpRateCol].Value = oEmp.omodel.HEmpRate.ToString();
                                        // The employee's time plan and work type IDs are written
                                        // first. The lookups below replace them with the found
                                        // items and add names and pay; if a lookup fails, the raw
                                        // ID stays without a name.
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjIDCol].Value = oEmp.omodel.HCTPrjID.ToString();
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeIDCol].Value = oEmp.omodel.HWorkTypeID.ToString();
                                        if (oTimePrj.GetInfoByID(oEmp.omodel.HCTPrjID))
                                        {
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjIDCol].Value = oTimePrj.omodel.HItemID;
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjNameCol].Value = oTimePrj.omodel.HName;
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjNumberCol].Value = oTimePrj.omodel.HNumber;
                                        }
                                        if (oWorkType.GetInfoByID(oEmp.omodel.HWorkTypeID))
                                        {
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeIDCol].Value = oWorkType.omodel.HItemID;
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeNameCol].Value = oWorkType.omodel.HName;
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeNumberCol].Value = oWorkType.omodel.HNumber;
                                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPayMoneyCol].Value = oWorkType.omodel.HPayMoney.ToString();
                                        }
                                        this.EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                            case HSchClassNumberCol:
                                BLL.ClsBaseDownSelect.SetGridByShifts(grdMain, wr, grdMain.CurrentRow.Index, HSchClassIDCol, lf, tp);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSchClassIDCol].Value) != 0)
                                {
                                    if (oSch.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSchClassIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSchClassNumberCol].Value = oSch.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSchClassNameCol].Value = oSch.omodel.HName;
                                        this.EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                            case HCTPrjNumberCol:
                                BLL.ClsBaseDownSelect.SetGridByClassTimePrj(grdMain, wr, grdMain.CurrentRow.Index, HCTPrjIDCol, lf, tp);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjIDCol].Value) != 0)
                                {
                                    if (oTimePrj.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjNumberCol].Value = oTimePrj.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HCTPrjNameCol].Value = oTimePrj.omodel.HName;
                                        this.EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                            case HWorkTypeNumberCol:
                                BLL.ClsBaseDownSelect.SetGridByWorkType(grdMain, wr, grdMain.CurrentRow.Index, HWorkTypeIDCol, lf, tp);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeIDCol].Value) != 0)
                                {
                                    if (oWorkType.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeNumberCol].Value = oWorkType.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HWorkTypeNameCol].Value = oWorkType.omodel.HName;
                                        this.EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                        // Returning true marks Enter as handled for every grid column in edit
                        // mode, including columns with no lookup.
                        return true;
                    }
                }
            }
            // Other keys, and Enter outside cell editing, take the normal form processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region 菜单设置
        /// <summary>
        /// The menu items in the other drop-down call the same routines as the toolbar, with the
        /// same rights and checks.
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
            // The hide dialog edits settings for this grid under the form name. HideGridView then
            // applies the saved choice from the application path.
            BLL.Gy_GridView_Hide oFrm = new BLL.Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = grdMain;
            oFrm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
        #endregion
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Disposes the designer component container, which holds timer1, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// Builds the toolbar, header, audit panel and the three grids, and wires the events
        /// handled above. timer1 is created enabled, which makes timer1_Tick run once after
        /// creation. KeyPreview is on, and grdMain does not allow user-added rows, so rows come
        /// only from code and the row helpers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayM.Pay_WorkTimesBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.chkHSaveType = new System.Windows.Forms.CheckBox();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdHGroupID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHGroupID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator1,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
            this.toolStripSeparator9,
            this.qt,
            this.toolStripSeparator6,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((System.Drawing.Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = System.Drawing.Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new System.Drawing.Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fz.Click += new System.EventHandler(this.fz_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(42, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(127, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(127, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(127, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(57, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(57, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(89, 19);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 19);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 191);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.chkHSaveType);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.cmdHGroupID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHGroupID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 146);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // chkHSaveType
            // 
            this.chkHSaveType.AutoSize = true;
            this.chkHSaveType.Location = new System.Drawing.Point(375, 50);
            this.chkHSaveType.Name = "chkHSaveType";
            this.chkHSaveType.Size = new System.Drawing.Size(72, 16);
            this.chkHSaveType.TabIndex = 96;
            this.chkHSaveType.Text = "保存类型";
            this.chkHSaveType.UseVisualStyleBackColor = true;
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(654, 20);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 85;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            this.txtHDeptID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHDeptID_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(593, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // cmdHGroupID
            // 
            this.cmdHGroupID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHGroupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHGroupID.Image")));
            this.cmdHGroupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHGroupID.Location = new System.Drawing.Point(256, 46);
            this.cmdHGroupID.Name = "cmdHGroupID";
            this.cmdHGroupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHGroupID.TabIndex = 78;
            this.cmdHGroupID.UseVisualStyleBackColor = false;
            this.cmdHGroupID.Click += new System.EventHandler(this.cmdHGroupID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(820, 19);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(31, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "班    组";
            // 
            // txtHGroupID
            // 
            this.txtHGroupID.BackColor = System.Drawing.Color.Beige;
            this.txtHGroupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGroupID.Location = new System.Drawing.Point(90, 47);
            this.txtHGroupID.Name = "txtHGroupID";
            this.txtHGroupID.Size = new System.Drawing.Size(166, 21);
            this.txtHGroupID.TabIndex = 63;
            this.txtHGroupID.Tag = "0";
            this.txtHGroupID.TextChanged += new System.EventHandler(this.txtHGroupID_TextChanged);
            this.txtHGroupID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHGroupID_KeyDown);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(90, 75);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 63);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(31, 78);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 19);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(314, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 241);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 389);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
            this.grdSum.TabIndex = 45;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // Pay_WorkTimesBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "Pay_WorkTimesBill";
            this.Text = "考勤汇报单编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_WorkTimesBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Pay_WorkTimesBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pay_WorkTimesBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton bc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Besides holding the number, its text is the anchor that Sub_Prev and Sub_Next search
        /// from, including right after a delete.
        /// </summary>
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label txtHMaker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtHUpDateDate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label txtHUpDater;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtHCloseDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label txtHCloseMan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label txtHCheckDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label txtHChecker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label txtHMakeDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label txtHDeleteDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtHDeleteMan;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.ToolStripButton fz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Shows the Checked, Closed or Deleted stamp chosen by Sub_OperStatus. Its image is
        /// swapped through Sub_SetPicImage.
        /// </summary>
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHGroupID;
        private System.Windows.Forms.Button cmdHGroupID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Detail grid, addressed only through the column constants. Its rows are the source for
        /// saving and printing.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Totals grid kept in step with grdMain through oSumGrid.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        /// <summary>
        /// Hidden grid passed to FillRecordToReport while a report fetches its records.
        /// </summary>
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Loaded from and saved to HSaveType. A stored true value blocks edit and delete.
        /// </summary>
        private System.Windows.Forms.CheckBox chkHSaveType;
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        #endregion
    }
}
