/*
 * Edits a group wage settlement bill in a Windows Forms window. The window has a header of group,
 * department, amounts and audit labels, a piece-work grid (grdMain) and an employee grid
 * (grdMainSec), and each grid has a sum grid under it. BillOld holds the bill on screen and drives
 * navigation and every state change, while BillNew is rebuilt from the controls on each save.
 * BillStatus (browse, new or modify) decides, through Sub_OperStatus, which toolbar buttons work
 * and, through grdStatus, whether grid keys and edits are honoured. Cell edits, F7 picks,
 * source-bill imports and header amount changes all lead into RowCount, which recomputes piece
 * money, the pay total and each employee's share. The single EditingControl field is shared by
 * both grids, so each grid hooks its own key handler when an edit starts and unhooks it when the
 * edit ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

namespace PayM
{
    public partial class Pay_GroupBalBill : Form
    {

        /// <summary>
        /// Only builds the controls. Grid wiring happens in Pay_GroupBalBill_Load, and the first
        /// bill is loaded on the first timer1 tick. A caller therefore sets BillStatus, and for
        /// browsing BillOld.omodel.HInterID, before the form is shown.
        /// </summary>
        public Pay_GroupBalBill()
        {
            InitializeComponent();
        }

        //Grid列索引定义
        public const short HTagCol = 0;
        /// <summary>
        /// Column indexes of grdMain, used directly in Rows[i].Cells[...]. initGrid sets
        /// ColumnCount to 35 so that HSqtyCol (34) is the last column; adding a column means
        /// raising that count too. HTagCol (0) receives the "*" marker whenever a row is filled
        /// from a bill or a source line, and initGrid hides it.
        /// </summary>
        public const short HSnoCol = 1;
        /// <summary>
        /// The material ID is the row key. Sub_SaveBill keeps only rows whose parsed ID is
        /// non-zero, IsNullRow tests this column, and the print fill is keyed on it.
        /// </summary>
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        /// <summary>
        /// The unit ID and unit number columns are hidden; users see and edit only the unit name,
        /// which F7 and Enter resolve back into the ID.
        /// </summary>
        public const short HUnitIDCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        /// <summary>
        /// RowCount adds a row's money into the piece total only when both this process ID and the
        /// material ID parse to non-zero.
        /// </summary>
        public const short HProcIDCol = 9;
        public const short HProcNumberCol = 10;
        public const short HProcNameCol = 11;
        /// <summary>
        /// The source ID is optional; Sub_LoadProcPrice and Sub_WriteInForm pass it to
        /// LoadProcPrice even when it is empty.
        /// </summary>
        public const short HSourceIDCol = 12;
        public const short HSourceNumberCol = 13;
        public const short HSourceNameCol = 14;
        /// <summary>
        /// Working hours per row, one of the three grdMain columns listed for the sum grid.
        /// </summary>
        public const short HTimesCol = 15;
        public const short HQtyCol = 16;
        public const short HPriceCol = 17;
        /// <summary>
        /// Money is derived in RowCount as price times quantity, and Sub_WriteInForm sets it the
        /// same way for imported lines.
        /// </summary>
        public const short HMoneyCol = 18;
        public const short HRemarkCol = 19;
        public const short HICMOInterIDCol = 20;
        public const short HICMOBillNoCol = 21;
        public const short HProcReportInterIDCol = 22;
        public const short HProcReportEntryIDCol = 23;
        public const short HProcReportBillNoCol = 24;
        public const short HProcPlanInterIDCol = 25;
        public const short HProcPlanEntryIDCol = 26;
        public const short HProcPlanBillNoCol = 27;
        /// <summary>
        /// These three columns and the source bill type link a row to the source bill line it was
        /// copied from; Sub_WriteInForm fills interior ID, entry ID and bill number.
        /// </summary>
        public const short HSourceInterIDCol = 28;
        public const short HSourceEntryIDCol = 29;
        public const short HSourceBillNoCol = 30;
        public const short HSourceBillTypeCol = 31;
        /// <summary>
        /// The relation quantity and money columns are read back and saved, but nothing in this
        /// form computes them.
        /// </summary>
        public const short HRelationQtyCol = 32;
        public const short HRelationMoneyCol = 33;


        /// <summary>
        /// Hidden; Sub_WriteInForm puts the same source quantity here as in HQtyCol, and it is
        /// saved with the row.
        /// </summary>
        public const short HSqtyCol = 34; //上道计划单数量

        /// <summary>
        /// Column indexes of grdMainSec; initGridSec sets ColumnCount to 22 to match.
        /// Sub_GridKeySec, Sub_LoadEmployee and ProcessCmdKey also use the literals 2, 3, 4, 5, 19
        /// and 20, which equal SecHEmpIDCol, SecHEmpNumberCol, SecHEmpNameCol, SecHEmpRateCol,
        /// SecHIsPayCol and SecHAvgFlagCol. Renumbering these constants means changing those
        /// literals as well.
        /// </summary>
        public const short SecHTagCol = 0;
        public const short SecHSnoCol = 1;
        public const short SecHEmpIDCol = 2;
        public const short SecHEmpNumberCol = 3;
        public const short SecHEmpNameCol = 4;
        /// <summary>
        /// Employee rate: in RowCount it multiplies base hours both in the hour pool and in the
        /// share formula.
        /// </summary>
        public const short SecHEmpRateCol = 5;
        /// <summary>
        /// Base hours. A row with zero base hours is left out of both the hour pool and the share
        /// loop in RowCount.
        /// </summary>
        public const short SecHBaseTimesCol = 6;
        public const short SecHOverTimesCol = 7;
        public const short SecHLeaveTimesCol = 8;
        public const short SecHCTPrjIDCol = 9;
        public const short SecHCTPrjNumberCol = 10;
        public const short SecHCTPrjNameCol = 11;
        public const short SecHBaseDaysCol = 12;
        public const short SecHOverDaysCol = 13;
        public const short SecHLeaveDaysCol = 14;
        /// <summary>
        /// The employee's share of the piece pay, written by RowCount as base hours × rate × price
        /// per weighted hour.
        /// </summary>
        public const short SecHMoneyCol = 15;
        public const short SecHOtherSubsidyCol = 16;
        public const short SecHOtherDeductCol = 17;
        /// <summary>
        /// Payable per employee, derived from share + subsidy − deduction once the share is
        /// non-zero.
        /// </summary>
        public const short SecHYfCol = 18;
        /// <summary>
        /// When ticked, RowCount writes a share into SecHMoneyCol; when unticked it blanks it.
        /// </summary>
        public const short SecHIsPayCol = 19;
        /// <summary>
        /// When ticked, the row's weighted hours count toward the hour pool that divides the header
        /// pay total.
        /// </summary>
        public const short SecHAvgFlagCol = 20;
        public const short SecHRemarkCol = 21;

        #region 各种权限定义
        /// <summary>
        /// ModName and ModCaption are handed to the print template dialog as bill name and model;
        /// ModCaption is also the window and caption title.
        /// </summary>
        public const string ModName = "2202";                  //名称
        public const string ModCaption = "工资结算单（集体）"; //标题
        /// <summary>
        /// Right names passed to ClsPub.Security_Log. The edit right gates new, modify and save,
        /// and the check right gates both check and abandon check. The close right gates close and
        /// Sub_Cancel, the drop right gates Cancelltion and its undo, and the delete right gates
        /// delete. The money and quantity rights only decide column visibility in initGrid.
        /// </summary>
        public const string ModRightName = "Pay_GroupBalBill";
        public const string ModRightNameEdit = "Pay_GroupBalBill_Edit";         //编辑
        public const string ModRightNameCheck = "Pay_GroupBalBill_Check";       //审核
        public const string ModRightNameClose = "Pay_GroupBalBill_Close";       //关闭
        public const string ModRightNameDelete = "Pay_GroupBalBill_Delete";     //删除
        public const string ModRightNameDrop = "Pay_GroupBalBill_Drop";         //作废
        public const string ModRightNameMoney = "Pay_GroupBalBill_Money";      //金额
        public const string ModRightNameQty = "Pay_GroupBalBill_Qty";           //数量
        #endregion

        //单据对象
        public DAL.ClsPay_GroupBalBill BillNew = new DAL.ClsPay_GroupBalBill();
        /// <summary>
        /// BillOld is the bill being browsed. Navigation loads into it, and each check, close, drop
        /// and delete acts on its omodel.HInterID. BillNew is replaced with a fresh object at the
        /// start of each save and filled from the screen.
        /// </summary>
        public DAL.ClsPay_GroupBalBill BillOld = new DAL.ClsPay_GroupBalBill();

        //公用属性
        public bool BillChange;                             //单据是否改变标志
        /// <summary>
        /// The browse, new and modify states drive Sub_OperStatus. The save path also reads 复核单,
        /// which it treats like modify for the interior ID.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;           //单据作用类别(新增或修改)
        public long KeyID;                                  //单据ID
        /// <summary>
        /// True only in new and modify states, as set by Sub_OperStatus. It gates Sub_GridKey,
        /// Sub_GridKeySec, both CellLeave handlers and the AllowEdit checks.
        /// </summary>
        public bool grdStatus;                              //表头文本框状态   

        /// <summary>
        /// Holds whichever grid's text editor is open. It is set in the EditingControlShowing
        /// handlers and cleared in the CellEndEdit handlers; ProcessCmdKey reads and writes its
        /// Text.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// Links grdMain to grdSum and its serial column (wired in Load). Changelock is raised
        /// around bulk fills, and EditStatus is toggled by the key and cell checks.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();   //定义sumGrid 对Grid的合计、排序操作类
        /// <summary>
        /// Same role for grdMainSec and grdSumSec.
        /// </summary>
        ClsGridViewSum oSumGridSec = new ClsGridViewSum();   //定义sumGrid 对Grid的合计、排序操作类

        //打印
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// Resets the header through Xt_BaseBillFun.Sub_ClearBill on gbUp, then the audit labels,
        /// with the maker set to the current user. It then rebuilds both grids, which discards
        /// every detail row. Sub_ShowBill raises Changelock before calling this so the refill is
        /// not recounted row by row.
        /// </summary>
        public void Sub_ClearBill()
        {
            //清空单据中的相关属性

            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);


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


            // Rebuilding the grids also reapplies the saved column layouts and the quantity and
            // money visibility rights for the current user.
            initGrid();
            initGridSec();
        }

        /// <summary>
        /// Switches the shown bill into modify state after a chain of gates. The gates run in
        /// order: edit right, open pay period for the date, a fresh read of the bill, not checked,
        /// status not above 1, and Fun_AllowEditBill. The first gate that fails shows its message
        /// and leaves the state unchanged.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            // AllowYear and AllowPeriod are filled by reference but only used here as a gate;
            // Sub_SaveBill uses the same call to stamp the year and period on the bill.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }

            string ReturnMsg = "";
            // The bill is re-read from the database by the interior ID on screen, so the checker
            // and status tests below see its current state rather than what was loaded earlier.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ReturnMsg))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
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
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许修改", "提示");
                return;
            }

            // Sub_OperStatus enables the header group box and row buttons and disables navigation
            // until save or abandon.
            BillStatus = ClsPub.Enum_BillStatus.修改单;
            Sub_OperStatus();

            txtHUpDater.Text = ClsPub.CurUserName;


            // The bill number is locked in modify state; Sub_AddBill and Sub_CopyBill re-enable
            // it.
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Deletes the shown bill after the delete right, open period, fresh read, not-checked,
        /// status and Fun_AllowDeleteBill gates, plus a confirmation. On success it moves to a
        /// neighbouring bill, or clears the screen when none is left.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }

            string ReturnMsg = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ReturnMsg))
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

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // BillChange is set on failure as well as on success.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // BillOld is replaced with a fresh object before moving. Sub_Next then looks
                    // up the bill after the number still shown in txtHBillNo. If that loads
                    // nothing, Sub_Prev tries the one before, and if both fail the screen is
                    // cleared.
                    BillOld = new DAL.ClsPay_GroupBalBill();
                    Sub_Next();

                    if (BillOld.omodel.HInterID == 0) Sub_Prev();
                    if (BillOld.omodel.HInterID == 0) Sub_ClearBill();


                    // The state is forced back to browse and the buttons are reset, whichever
                    // neighbour or empty screen is now shown.
                    BillStatus = ClsPub.Enum_BillStatus.浏览态;
                    Sub_OperStatus();
                }
            }
        }

        /// <summary>
        /// Saves both grids' column layouts; the employee grid is keyed by the form name plus
        /// "Sec", the same keys initGrid and initGridSec load with.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMainSec, this.Name + "Sec");
        }

        /// <summary>
        /// Picks the grid by the name of the focused control; when focus is on neither grid,
        /// nothing happens.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            if (this.ActiveControl.Name == "grdMain")
            {
                DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
            }
            else if (this.ActiveControl.Name == "grdMainSec")
            {
                DBUtility.Xt_BaseBillFun.AddRow(oSumGridSec);
            }
            else
            {
            }
        }

        /// <summary>
        /// Deletes a row from whichever grid has focus, matched by control name as in AddRow_Click.
        /// </summary>
        private void DelRow_Click(object sender, EventArgs e)
        {
            if (this.ActiveControl.Name == "grdMain")
            {
                DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
            }
            else if (this.ActiveControl.Name == "grdMainSec")
            {
                DBUtility.Xt_BaseBillFun.DelRow(oSumGridSec);
            }
            else 
            {
            }
        }

        /// <summary>
        /// Restores default column widths for both grids under the same two layout keys that
        /// bclk_Click saves.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMainSec, this.Name + "Sec");
        }

        /// <summary>
        /// Only acts in new or modify state. After confirmation it calls Sub_First, which discards
        /// the screen and shows the first bill, or starts a new bill when there is none.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.新增单 || BillStatus == ClsPub.Enum_BillStatus.修改单)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Underlines each audit value label in panel2 with a one-pixel grey line along its bottom
        /// edge. Each point is the label's Left and Top + Height, so the lines move with the
        /// labels.
        /// </summary>
        private void Pay_GroupBalBill_Paint(object sender, PaintEventArgs e)
        {
            // The Graphics is taken from panel2 because the labels' coordinates are relative to
            // panel2, not to the form.
            Graphics g = panel2.CreateGraphics();
            Pen aPen = new Pen(Color.Gray);

            aPen.Width = 1;

            g.DrawLine(aPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(aPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(aPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(aPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(aPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(aPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(aPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(aPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(aPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(aPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            // Both the pen and the Graphics from CreateGraphics are disposed here at the end of
            // the handler, so each paint releases them.
            aPen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Has no body; timer1_Tick still calls it before the first bill is shown.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Wires each sum helper to its grid, sum grid and serial column before the timer's first
        /// tick builds the grids. It also sets the window and caption text from ModCaption.
        /// </summary>
        private void Pay_GroupBalBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            oSumGridSec.NoCol = SecHSnoCol;
            oSumGridSec.ogrdMain = grdMainSec;
            oSumGridSec.oGridsum = grdSumSec;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Replaces BillOld and loads the first bill into it. When there is no bill at all, it
        /// falls through to Sub_AddBill, which starts a new one if the user has the edit right.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览态;
            BillOld = new DAL.ClsPay_GroupBalBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                
                // With no bill to show, this opens a new bill instead.
                Sub_AddBill();
            }
            
        }

        /// <summary>
        /// Looks up the bill before the number currently in txtHBillNo, reusing BillOld. The state
        /// is set to browse before the lookup, and the screen only changes when a bill is found.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览态;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Same as Sub_Prev but in the other direction. Sub_DeleteBill relies on it to move off a
        /// deleted bill.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览态;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Like Sub_First, it starts from a fresh BillOld, but here nothing happens when no bill
        /// exists.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览态;
            BillOld = new DAL.ClsPay_GroupBalBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the shown bill. It runs the check right, open period and Fun_AllowCheckBill gates
        /// against BillOld, then calls CheckBill. On success it reloads the bill so the checker
        /// label, stamp and buttons refresh.
        /// </summary>
        private void Sub_CheckBill()
        {
            
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }

            string ReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许审核", "提示");
                return;
            }


            // Sub_ShowBill re-reads the bill and ends in Sub_OperStatus, which is what swaps in
            // the checked stamp and disables modify and delete.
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

        /// <summary>
        /// Reverses a check, using the same check right as Sub_CheckBill and gating on
        /// Fun_AllowAbandonCheckBill before calling AbandonCheck.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }


            string ReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许反审核", "提示");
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

        /// <summary>
        /// Closes the shown bill after the close right, open period and Fun_AllowCloseBill gates; a
        /// successful close reloads the bill so the closed stamp appears.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }

            string ReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许关闭", "提示");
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

        /// <summary>
        /// Reopens a closed bill through CancelClose, gated by the close right and
        /// Fun_AllowCancelBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }

            string ReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许恢复", "提示");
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

        /// <summary>
        /// Marks the bill as dropped through Cancelltion, gated by the drop right and
        /// Fun_AllowCancelltionBill. After reload, a filled delete-man label makes Sub_OperStatus
        /// show the deleted stamp and lock editing.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref AllowYear, ref AllowPeriod, ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }

            string ReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许作废", "提示");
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

        /// <summary>
        /// Undoes a drop through AbandonCancelltion, with the same drop right and period gates and
        /// Fun_AllowAbandonCancelltionBill.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return;
            }

            string ReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref ReturnMsg))
            {
                MessageBox.Show(ReturnMsg + "，不允许恢复正常", "提示");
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

        /// <summary>
        /// The toolbar handlers below only route to the Sub_ methods, so all gating lives in those
        /// methods.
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

        /// <summary>
        /// Close, reopen, drop and undo-drop handlers route to the same methods as the entries
        /// under the drop-down menu.
        /// </summary>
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

        /// <summary>
        /// Closing the window runs Pay_GroupBalBill_FormClosing, which saves grdMain's layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enables or disables the whole header group box and switches grdMain's back colour
        /// between ClsPub.EditColor and ClsPub.ViewColor; Sub_OperStatus calls it for every state.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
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

        /// <summary>
        /// Turns the bill on screen into a new unsaved bill. The header and both grids stay as they
        /// are, and the state becomes new with a freshly generated bill number. BillOld is left
        /// untouched, so saving goes through AddBill and creates a separate bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.新增单;
            Sub_OperStatus();


            // The bill code comes from BillNew's bill type; the return info is written into the
            // shared ClsPub.sExeReturnInfo.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);

            //清空日志项目
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();


            // The maker becomes the current user, and the checker, close, delete and update labels
            // are blanked so the copy starts with no audit history.
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";

            txtHChecker.Text = "";

            txtHCloseDate.Text = "";
            txtHCloseMan.Text = "";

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
        /// Runs once after the form opens: it disables itself on the first tick. By then Load has
        /// wired the sum helpers. In browse state it shows the bill whose interior ID the caller
        /// put in BillOld; otherwise it starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first keeps a slow load from letting a second tick start another load.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.浏览态)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // Refreshes grdSum after the new, empty grid is built.
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        /// <summary>
        /// Sets the state to new before saving grdMain's layout under the form name, the key
        /// initGrid reads it back from.
        /// </summary>
        private void Pay_GroupBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.新增单;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Starts a blank bill. It replaces both bill objects, switches to new state, clears the
        /// header and grids, then generates a bill number and leaves the number box enabled and
        /// focused. It does nothing without the edit right.
        /// </summary>
        private void Sub_AddBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return;
            }
            BillNew = new DAL.ClsPay_GroupBalBill();
            BillOld = new DAL.ClsPay_GroupBalBill();
            BillStatus = ClsPub.Enum_BillStatus.新增单;
            // The state and buttons are set before Sub_ClearBill so that the rebuilt grids start
            // out editable.
            Sub_OperStatus();

            Sub_ClearBill();


            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);

            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus to toolbar button states, the header enable flag, grdStatus and the
        /// status stamp in pic1. Sub_ShowBill calls it last, so the browse branch reads the audit
        /// labels that were just filled.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.浏览态:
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
                    // The browse stamp follows the labels. No checker gives no stamp and allows
                    // check. A checker without a close man shows Checked.jpg and allows abandon
                    // check. Otherwise Closed.jpg is shown with check, modify and delete off.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // The previous image is disposed before loading a new one from the
                        // application's Pic folder.
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // A filled delete man overrides the branches above: every edit, save and check
                    // button is turned off and Deleted.jpg is shown.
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
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Browse always locks the header and sets grdStatus false, so grid key
                    // handlers and edits are ignored.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // The new and modify branches set the same buttons. Navigation, print preview and
                // copy are off, row and save buttons are on, and the header and grids become
                // editable.
                case ClsPub.Enum_BillStatus.新增单:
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
                case ClsPub.Enum_BillStatus.修改单:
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
        /// 检查是否允许保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // Save gates run in this order: group chosen, department chosen, bill number not
            // already used, and at least one grdMain row with a material. Each chosen box is
            // judged by its Tag, which the TextChanged handlers reset to "0" when the box text is
            // cleared.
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

            // IsExistBillNo gets the state and BillOld's interior ID, so a bill being modified can
            // keep its own number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // Only grdMain is checked; a bill with piece rows and no employee rows still passes.
            bool ss = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    ss = true;
                    break;
                }
            }
            if (!ss)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }



            return true;
        }

        //显示单据
        public void Sub_ShowBill()
        {
            // Loads BillOld's bill from the database and writes it to every control. Lookup views
            // turn stored IDs back into numbers and names; when a lookup fails, those cells stay
            // blank but the ID is still written. It ends by refreshing both sum grids and calling
            // Sub_OperStatus.
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Source_View oSour = new DAL.ClsGy_Source_View();
            DAL.ClsGy_ClassTimePrj_View oCTPrj = new DAL.ClsGy_ClassTimePrj_View();
            // A failed read shows the message and leaves the screen as it was.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Changelock stays raised until both grids are filled, and the sum grids are refreshed
            // once at the end.
            oSumGrid.Changelock = true;
            oSumGridSec.Changelock = true;
            Sub_ClearBill();
            //单据-->界面
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // The group and department boxes show the name and keep the ID in Tag, which
            // Sub_SaveBill and Sub_AllowSave read back.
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
            txtHOtherSubsidy.Text = BillOld.omodel.HOtherSubsidy.ToString();
            txtHOtherDeduct.Text = BillOld.omodel.HOtherDeduct.ToString();
            txtHSumMoney.Text = BillOld.omodel.HSumMoney.ToString();
            txtHPayMoney.Text = BillOld.omodel.HPayMoney.ToString();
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
            //生产明细
            int i = 0;
            foreach (Model.ClsPay_GroupBalBillSub oSub in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewRow oRow = grdMain.Rows[i];
                oRow.Cells[HTagCol].Value = "*";
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID;
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMater.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                }
                oRow.Cells[HUnitIDCol].Value = oSub.HUnitID;
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    oRow.Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oRow.Cells[HUnitNameCol].Value = oUnit.omodel.HName;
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
                oRow.Cells[HTimesCol].Value = oSub.HTimes;
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HMoneyCol].Value = oSub.HMoney;
                oRow.Cells[HRemarkCol].Value = oSub.HRemark;
                oRow.Cells[HICMOInterIDCol].Value = oSub.HICMOInterID;
                oRow.Cells[HICMOBillNoCol].Value = oSub.HICMOBillNo;
                oRow.Cells[HProcReportInterIDCol].Value = oSub.HProcReportInterID;
                oRow.Cells[HProcReportEntryIDCol].Value = oSub.HProcReportEntryID;
                oRow.Cells[HProcReportBillNoCol].Value = oSub.HProcReportBillNo;
                oRow.Cells[HProcPlanInterIDCol].Value = oSub.HProcPlanInterID;
                oRow.Cells[HProcPlanEntryIDCol].Value = oSub.HProcPlanEntryID;
                oRow.Cells[HProcPlanBillNoCol].Value = oSub.HProcPlanBillNo;
                oRow.Cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                oRow.Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                oRow.Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oRow.Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oRow.Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                oRow.Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oRow.Cells[HSqtyCol].Value = oSub.HSqty;
                i++;
            }
            //人员分配
            i = 0;
            // Employee lines are filled the same way into grdMainSec, including the stored share,
            // payable and both flag columns.
            foreach (Model.ClsPay_GroupBalBillEmp oEmpSub in BillOld.DetailEmpColl)
            {
                if (i >= grdMainSec.RowCount - 1)
                {
                    grdMainSec.Rows.Add();
                }
                DataGridViewRow oRow = grdMainSec.Rows[i];
                oRow.Cells[SecHTagCol].Value = "*";
                oRow.Cells[SecHEmpIDCol].Value = oEmpSub.HEmpID;
                if (oEmp.GetInfoByID(oEmpSub.HEmpID))
                {
                    oRow.Cells[SecHEmpNumberCol].Value = oEmp.omodel.HNumber;
                    oRow.Cells[SecHEmpNameCol].Value = oEmp.omodel.HName;
                }
                oRow.Cells[SecHCTPrjIDCol].Value = oEmpSub.HCTPrjID;
                if (oCTPrj.GetInfoByID(oEmpSub.HCTPrjID))
                {
                    oRow.Cells[SecHCTPrjNumberCol].Value = oCTPrj.omodel.HNumber;
                    oRow.Cells[SecHCTPrjNameCol].Value = oCTPrj.omodel.HName;
                }
                oRow.Cells[SecHEmpRateCol].Value = oEmpSub.HEmpRate;
                oRow.Cells[SecHBaseTimesCol].Value = oEmpSub.HBaseTimes;
                oRow.Cells[SecHOverTimesCol].Value = oEmpSub.HOverTimes;
                oRow.Cells[SecHLeaveTimesCol].Value = oEmpSub.HLeaveTimes;
                oRow.Cells[SecHBaseDaysCol].Value = oEmpSub.HBaseDays;
                oRow.Cells[SecHOverDaysCol].Value = oEmpSub.HOverDays;
                oRow.Cells[SecHLeaveDaysCol].Value = oEmpSub.HLeaveDays;
                oRow.Cells[SecHMoneyCol].Value = oEmpSub.HMoney;
                oRow.Cells[SecHOtherSubsidyCol].Value = oEmpSub.HOtherSubsidy;
                oRow.Cells[SecHOtherDeductCol].Value = oEmpSub.HOtherDeduct;
                oRow.Cells[SecHYfCol].Value = oEmpSub.HYf;
                oRow.Cells[SecHIsPayCol].Value = oEmpSub.HIsPay;
                oRow.Cells[SecHAvgFlagCol].Value = oEmpSub.HAvgFlag;
                oRow.Cells[SecHRemarkCol].Value = oEmpSub.HRemark;
                i++;
            }
            oSumGrid.Changelock = false;
            oSumGridSec.Changelock = false;
            // Recomputes the footers once for each grid after the bulk fill.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            //状态图章随审核、关闭、作废人显示
            Sub_OperStatus();
        }

        /// <summary>
        /// Saves the screen as a bill. It runs the edit right and open period gates, builds a fresh
        /// BillNew from the header, and then runs Sub_AllowSave. Rows are copied from grdMain where
        /// the material ID is set and from grdMainSec where the employee ID is set. It then adds or
        /// modifies depending on the state, and returns whether the save happened.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsPay_GroupBalBillSub omodelSub = new Model.ClsPay_GroupBalBillSub();
            Model.ClsPay_GroupBalBillEmp omodelEmp = new Model.ClsPay_GroupBalBillEmp();

            if (!ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_BillStatus.新增单, true, ClsPub.CurUserName))
            {
                return false;
            }
 
            string ReturnInform = "";
            int AllowYear = 0;
            int AllowPeriod = 0;
            // AllowYear and AllowPeriod filled here become the bill's HYear and HPeriod.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value,ref AllowYear,ref AllowPeriod,ref ReturnInform))
            {
                MessageBox.Show(ReturnInform, "提示");
                return false;
            }

            BillNew = new DAL.ClsPay_GroupBalBill();
            this.lblCaption.Focus();

            // Validation runs after BillNew is replaced, so a rejected save leaves BillNew empty
            // while BillOld is unchanged.
            if (!Sub_AllowSave()) return false;

            // Modify keeps the existing interior ID so ModifyBill updates the same record; the 复核单
            // state does the same.
            if (BillStatus == ClsPub.Enum_BillStatus.修改单)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.复核单)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            BillNew.omodel.HYear = AllowYear;
            BillNew.omodel.HPeriod = AllowPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();

            // IDs are read from the boxes' Tag values, not from their visible text.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);

            BillNew.omodel.HOtherSubsidy = ClsPub.isDoule(txtHOtherSubsidy.Text);
            BillNew.omodel.HOtherDeduct = ClsPub.isDoule(txtHOtherDeduct.Text);
            BillNew.omodel.HSumMoney = ClsPub.isDoule(txtHSumMoney.Text);
            BillNew.omodel.HPayMoney = ClsPub.isDoule(txtHPayMoney.Text);

            // The pay type is always written as 2 from this form.
            BillNew.omodel.HPayType = 2;
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            BillNew.DetailColl = new List<Model.ClsPay_GroupBalBillSub>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    omodelSub = new Model.ClsPay_GroupBalBillSub();

                    // The entry ID is the grid row index plus one, so skipped blank rows leave
                    // gaps. Example: rows 0 and 2 filled give entries 1 and 3.
                    omodelSub.HEntryID = i + 1;
                    omodelSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    omodelSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    omodelSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    omodelSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    omodelSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    omodelSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    omodelSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    

                    omodelSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    omodelSub.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value);
                    omodelSub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    omodelSub.HTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[HTimesCol].Value);
                    omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    omodelSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    // A zero price on any kept row stops the whole save with the row number.
                    // Nothing has been written yet, because the add or modify call comes after
                    // both loops.
                    if (omodelSub.HPrice == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，工价不能为0");
                        return false;
                    }
                    omodelSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    omodelSub.HICMOInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HICMOInterIDCol].Value);
                    omodelSub.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HICMOBillNoCol].Value);
                    omodelSub.HProcReportInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportInterIDCol].Value);
                    omodelSub.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportEntryIDCol].Value);
                    omodelSub.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcReportBillNoCol].Value);
                    omodelSub.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanInterIDCol].Value);
                    omodelSub.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanEntryIDCol].Value);
                    omodelSub.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcPlanBillNoCol].Value);
                    omodelSub.HSourceID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value);
                
                    omodelSub.HSqty = ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value);

                    
                    BillNew.DetailColl.Add(omodelSub);
                }
            }

            // Employee rows are kept when the employee ID is set, and get entry IDs the same way.
            BillNew.DetailEmpColl = new List<Model.ClsPay_GroupBalBillEmp>();
            for (int i = 0; i <= grdMainSec.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value) != 0)
                {
                    omodelEmp = new Model.ClsPay_GroupBalBillEmp();

                    omodelEmp.HEntryID = i + 1;
                    omodelEmp.HRemark = ClsPub.isStrNull(grdMainSec.Rows[i].Cells[SecHRemarkCol].Value);
                    omodelEmp.HEmpID = ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value);
                    omodelEmp.HCTPrjID = ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHCTPrjIDCol].Value);
                    omodelEmp.HEmpRate = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value);
                    omodelEmp.HBaseTimes = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value);
                    omodelEmp.HOverTimes = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOverTimesCol].Value);
                    omodelEmp.HLeaveTimes = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHLeaveTimesCol].Value);
                    omodelEmp.HBaseDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseDaysCol].Value);
                    omodelEmp.HOverDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOverDaysCol].Value);
                    omodelEmp.HLeaveDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHLeaveDaysCol].Value);
                    omodelEmp.HMoney = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHMoneyCol].Value);
                    omodelEmp.HOtherSubsidy = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherSubsidyCol].Value);
                    omodelEmp.HOtherDeduct = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherDeductCol].Value);
                    omodelEmp.HYf = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHYfCol].Value);
                    // The two check box columns are read through ClsPub.isBool.
                    omodelEmp.HIsPay = ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHIsPayCol].Value);
                    omodelEmp.HAvgFlag = ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHAvgFlagCol].Value);



                    BillNew.DetailEmpColl.Add(omodelEmp);
                }
            }

            bool ss;

            // The new state adds a record; any other state, including modify, updates the record
            // with BillNew's interior ID.
            if (BillStatus == ClsPub.Enum_BillStatus.新增单)
            {
                ss = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                ss = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (ss)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After a new bill is saved, BillOld takes the new interior ID and the bill is
                // reloaded. A modified bill only returns to browse without a reload.
                if (BillStatus == ClsPub.Enum_BillStatus.新增单)
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览态;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;

                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.修改单)
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览态;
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

        /// <summary>
        /// Rebuilds grdMain with 35 columns, restores the layout saved under the form name, sets
        /// headers, and hides the ID, tag, unit number and HSqtyCol columns. It then shows or hides
        /// quantity, price and money by right and hands the column lists to initGridLast with
        /// oSumGrid.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 35;
            // initGridFst runs after the column count is set and before the header text, so the
            // headers below apply on top of the restored layout.
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";

            grdMain.Columns[HProcIDCol].HeaderText = "";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcNameCol].HeaderText = "工序名称";

            grdMain.Columns[HSourceIDCol].HeaderText = "";
            grdMain.Columns[HSourceNumberCol].HeaderText = "资源代码";
            grdMain.Columns[HSourceNameCol].HeaderText = "资源名称";

            grdMain.Columns[HUnitIDCol].HeaderText = "";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位";
            grdMain.Columns[HTimesCol].HeaderText = "工时";

            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "工价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";

            grdMain.Columns[HICMOInterIDCol].HeaderText = "生产任务单ID";
            grdMain.Columns[HICMOBillNoCol].HeaderText = "生产任务单号";

            grdMain.Columns[HProcReportInterIDCol].HeaderText = "工序汇报单ID";
            grdMain.Columns[HProcReportEntryIDCol].HeaderText = "工序汇报单子ID";
            grdMain.Columns[HProcReportBillNoCol].HeaderText = "工序汇报单号";

            grdMain.Columns[HProcPlanInterIDCol].HeaderText = "工序计划单ID";
            grdMain.Columns[HProcPlanEntryIDCol].HeaderText = "工序计划单子ID";
            grdMain.Columns[HProcPlanBillNoCol].HeaderText = "工序计划单号";

            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";

            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";


            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;

            grdMain.Columns[HProcIDCol].Visible = false;

            grdMain.Columns[HSourceIDCol].Visible = false;

            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HUnitNumberCol].Visible = false;

            grdMain.Columns[HSqtyCol].Visible = false;

            // Without the quantity right the quantity column is hidden; it is still read and saved
            // like the others.
            if (!ClsPub.Security_Log(ModRightNameQty, (int)ClsPub.Enum_BillStatus.新增单, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }
            // The money right hides both price and money together.
            if (!ClsPub.Security_Log(ModRightNameMoney, (int)ClsPub.Enum_BillStatus.新增单, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
            }

            // A comma-separated list of column indexes given as the first argument to
            // initGridLast. With the constants above it reads "16,3,10,13,8,15,17,18,19".
            string colline = HQtyCol.ToString() + "," +
                             HMaterNumberCol.ToString() + "," +
                             HProcNumberCol.ToString() + "," +
                             HSourceNumberCol.ToString() + "," +
                             HUnitNameCol.ToString() + "," +
                             HTimesCol.ToString() + "," +
                             HPriceCol.ToString() + "," +
                             HMoneyCol.ToString() + "," +
                             HRemarkCol.ToString();

            // The second list names quantity, hours and money ("16,15,18"), the columns listed for
            // oSumGrid's sum row.
            string gridsum = HQtyCol.ToString() + "," +
                          HTimesCol.ToString() + "," +
                          HMoneyCol.ToString();

            DBUtility.Xt_BaseBillFun.initGridLast(colline, gridsum, oSumGrid);

        }

        private void initGridSec()
        {
            // The employee grid gets 22 columns and its own layout key, the form name plus "Sec".
            grdMainSec.ColumnCount = 22;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMainSec, this.Name + "Sec");

            grdMainSec.Columns[SecHEmpIDCol].HeaderText = "职员ID";
            grdMainSec.Columns[SecHEmpNumberCol].HeaderText = "职员代码";
            grdMainSec.Columns[SecHEmpNameCol].HeaderText = "职员名称";
            grdMainSec.Columns[SecHEmpRateCol].HeaderText = "职员系数";
            grdMainSec.Columns[SecHBaseTimesCol].HeaderText = "基本工时";
            grdMainSec.Columns[SecHOverTimesCol].HeaderText = "加班工时";
            grdMainSec.Columns[SecHLeaveTimesCol].HeaderText = "请假工时";
            grdMainSec.Columns[SecHCTPrjIDCol].HeaderText = "核算ID";
            grdMainSec.Columns[SecHCTPrjNumberCol].HeaderText = "核算方式代码";
            grdMainSec.Columns[SecHCTPrjNameCol].HeaderText = "核算方式";
            grdMainSec.Columns[SecHBaseDaysCol].HeaderText = "基本天数";
            grdMainSec.Columns[SecHOverDaysCol].HeaderText = "加班天数";
            grdMainSec.Columns[SecHLeaveDaysCol].HeaderText = "请假天数";
            grdMainSec.Columns[SecHMoneyCol].HeaderText = "计件工资";
            grdMainSec.Columns[SecHOtherSubsidyCol].HeaderText = "其他补贴";
            grdMainSec.Columns[SecHOtherDeductCol].HeaderText = "其他扣款";
            grdMainSec.Columns[SecHYfCol].HeaderText = "应付工资";
            grdMainSec.Columns[SecHIsPayCol].HeaderText = "是否支付";
            grdMainSec.Columns[SecHAvgFlagCol].HeaderText = "是否分摊";
            grdMainSec.Columns[SecHSnoCol].HeaderText = "序号";
            grdMainSec.Columns[SecHRemarkCol].HeaderText = "备注";

          


            // Hidden columns: tag, employee ID, class-time project ID, number and name, and the
            // overtime, leave and day columns. Only the employee, rate, base hours, money,
            // subsidy, deduction, payable, the two flags and remark stay visible.
            grdMainSec.Columns[SecHTagCol].Visible = false;
            grdMainSec.Columns[SecHEmpIDCol].Visible = false;
            grdMainSec.Columns[SecHCTPrjIDCol].Visible = false;
            grdMainSec.Columns[SecHOverTimesCol].Visible = false;
            grdMainSec.Columns[SecHLeaveTimesCol].Visible = false;
            grdMainSec.Columns[SecHLeaveTimesCol].Visible = false;

            grdMainSec.Columns[SecHCTPrjNumberCol].Visible = false;
            grdMainSec.Columns[SecHCTPrjNameCol].Visible = false;
            grdMainSec.Columns[SecHBaseDaysCol].Visible = false;
            grdMainSec.Columns[SecHOverDaysCol].Visible = false;
            grdMainSec.Columns[SecHLeaveDaysCol].Visible = false;

            // The first list for initGridLast with oSumGridSec, which reads
            // "3,5,10,6,7,8,12,13,14,15,16,17,19,20,19".
            string colline = SecHEmpNumberCol.ToString() + "," +
                             SecHEmpRateCol.ToString() + "," +
                             SecHCTPrjNumberCol.ToString() + "," +
                             SecHBaseTimesCol.ToString() + "," +

                             SecHOverTimesCol.ToString() + "," +
                             SecHLeaveTimesCol.ToString() + "," +
                             SecHBaseDaysCol.ToString() + "," +
                             SecHOverDaysCol.ToString() + "," +

                             SecHLeaveDaysCol.ToString() + "," +
                             SecHMoneyCol.ToString() + "," +
                             SecHOtherSubsidyCol.ToString() + "," +
                             SecHOtherDeductCol.ToString() + "," +

                             SecHIsPayCol.ToString() + "," +
                             SecHAvgFlagCol.ToString() + "," +
                             SecHIsPayCol.ToString();

            // The second list covers the hour, day, money, subsidy and deduction columns,
            // "6,7,8,12,13,14,15,16,17".
            string gridsum =  SecHBaseTimesCol.ToString() + "," +
                              SecHOverTimesCol.ToString() + "," +
                              SecHLeaveTimesCol.ToString() + "," + 

                              SecHBaseDaysCol.ToString() + "," +
                              SecHOverDaysCol.ToString() + "," +
                              SecHLeaveDaysCol.ToString() + "," + 

                              SecHMoneyCol.ToString() + "," +
                              SecHOtherSubsidyCol.ToString() + "," +
                              SecHOtherDeductCol.ToString(); 

            DBUtility.Xt_BaseBillFun.initGridLast(colline, gridsum, oSumGridSec);
             
            //设置初值
            for (int i = 0; i < grdMainSec.Rows.Count; i++)
            {
                // Each existing row's IsPay and AvgFlag cells are replaced with two-state check
                // box cells, unchecked and centred, so isBool can read them and the loaders can
                // set them to true.
                DataGridViewCheckBoxCell oCheckCell1 = new DataGridViewCheckBoxCell();
                DataGridViewCheckBoxCell oCheckCell2 = new DataGridViewCheckBoxCell();
                oCheckCell1.ThreeState = false;
                oCheckCell2.ThreeState = false;
                oCheckCell1.Value = 0;
                oCheckCell2.Value = 0;
                oCheckCell1.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oCheckCell2.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMainSec.Rows[i].Cells[SecHIsPayCol] = oCheckCell1;
                grdMainSec.Rows[i].Cells[SecHAvgFlagCol] = oCheckCell2;
            }
        }

        /// <summary>
        /// Recomputes one row of each grid and then the whole bill. With sTag 0 it reprices row
        /// sRow of grdMain. After that it always rebuilds the piece total, the pay total, every
        /// employee's share and then every employee's payable. The same index sRow is used
        /// in both grids; an employee row past the end of grdMainSec is skipped.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            // The unit view is created but not used here; material, process, source and employee
            // numbers are each resolved by number.
            DAL.ClsGy_Employee_View oEmpView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Material_View oMaterView = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnitView = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_Process_View oProcView = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Source_View oSourceView = new DAL.ClsGy_Source_View();

            // The typed material number is resolved to ID, name and model. An unknown number
            // blanks all three, which takes the row out of the piece total and out of the saved
            // rows.
            if (oMaterView.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oMaterView.omodel.HItemID.ToString();
                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oMaterView.omodel.HName;
                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oMaterView.omodel.HModel;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = "";
                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                 grdMain.Rows[sRow].Cells[HMaterModelCol].Value = ""; 
            }

            // The process number is resolved the same way. Without a process ID the row's money is
            // left out of sMoney below.
            if (oProcView.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HProcNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProcView.omodel.HItemID.ToString();
                grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProcView.omodel.HName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HProcIDCol].Value = "";
                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
            }

            // Source numbers are resolved, but a missing source does not affect any total.
            if (oSourceView.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HSourceIDCol].Value = oSourceView.omodel.HItemID.ToString();
                grdMain.Rows[sRow].Cells[HSourceNameCol].Value = oSourceView.omodel.HName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HSourceIDCol].Value = "";
                grdMain.Rows[sRow].Cells[HSourceNameCol].Value = "";
            }


            // The employee row with the same index is resolved only when grdMainSec has that many
            // rows; a found employee also brings in their rate.
            if (sRow < grdMainSec.RowCount && oEmpView.GetInfoByNumber(ClsPub.isStrNull(grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value)))
            {
                grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = oEmpView.omodel.HItemID.ToString();
                grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = oEmpView.omodel.HName;
                grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = oEmpView.omodel.HEmpRate;
             
            }
            else if (sRow < grdMainSec.RowCount)
            {
                // An unknown employee number blanks the ID, which drops the row from the hour pool
                // and from the share loop.
                grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = "";
                grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = "";
                grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = ""; 
            }


            // Only a call with tag 0 reprices the row.
            if (sTag == 0)
            {
                //计算金额
                double oCal1 = 0;
                // Money is price times quantity when the price is non-zero. Example: price 2.5 and
                // quantity 120 give 300. A zero price blanks the money.
                if (!(ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) == 0))
                {
                    oCal1 = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * 
                                ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                    //金额
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = oCal1.ToString();
                }
                else
                {
                    //金额
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = "";
                }
                // The money cell is passed through the two-argument isDoule with 2 before the
                // totals are read.
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value, 2);

            }
              // The piece total adds money from every row that has both a material ID and a
              // process ID. Example: money of 300 and 100 where the second row lacks a process
              // gives 300.
              double sMoney =0;
              for (int i = 0; i < grdMain.RowCount; i++)
              {
                  if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0 && ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
                  {
                      if (!(ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value) == 0))
                      {
                          sMoney = sMoney + ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                      }
                  }
              }

              txtHSumMoney.Text = ClsPub.isDoule(sMoney.ToString(),2);
              // The hour pool adds base hours × rate for employee rows with AvgFlag ticked.
              // Example: A with 8 hours at rate 1 and B with 8 hours at rate 1.5 give 8 + 12 = 20.
              double sHours = 0;
              for (int i = 0; i < grdMainSec.RowCount; i++)
              {
                  if (ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value) != 0)
                  {
                      if (!(ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) == 0))
                      {

                          if (ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHAvgFlagCol].Value))
                          {
                              sHours = sHours + ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value)*
                                  ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value);
                          }
                      }
                  }
              }

              string sPrice = "0";
             

              // The header payable is piece total − header deduction + header subsidy. Example:
              // 400 − 10 + 20 = 410. This is also the amount that is then split.
              sPrice = ClsPub.isDoule((sMoney - ClsPub.isDoule(txtHOtherDeduct.Text)+ ClsPub.isDoule(txtHOtherSubsidy.Text)),2);
              txtHPayMoney.Text = sPrice;
              double sTimePrice = 0;
              // With an empty hour pool no shares are written and existing share cells keep their
              // values.
              if (sHours != 0)
              {
                  // Price per weighted hour = payable / pool. Example: 410 / 20 = 20.5.
                  sTimePrice = ClsPub.isDoule(sPrice) / sHours;
                  string sPrice2 = "0";
                  for (int i = 0; i < grdMainSec.RowCount; i++)
                  {
                      if (ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value) != 0)
                      {
                          if (!(ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) == 0))
                          {
                              // Share = base hours × rate × hour price for rows with IsPay ticked.
                              // Example: A gets 8 × 1 × 20.5 = 164 and B gets 8 × 1.5 × 20.5 =
                              // 246, together 410.
                              if (ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHIsPayCol].Value))
                              {
                                  sPrice2 = ClsPub.isDoule((ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value)*
                                      ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value) * sTimePrice),2);
                              
                                  grdMainSec.Rows[i].Cells[SecHMoneyCol].Value = sPrice2;
                              }
                              else
                              {
                                  // Unticking pay blanks that employee's piece money, and so
                                  // the payable computed after this loop.
                                  grdMainSec.Rows[i].Cells[SecHMoneyCol].Value = null;
                              }
                          }
                      }
                  }
              }
              for (int i = 0; i < grdMainSec.RowCount; i++)
              {
                double oCal2 = 0;
                // Payable = piece money + subsidy - deduction, and only when piece money is
                // non-zero. Example: 392 + 20 - 10 = 402. This runs for every row after the share
                // loop above, so it uses each row's new share.
                if (!(ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHMoneyCol].Value) == 0))
                {
                    oCal2 = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHMoneyCol].Value)
                        +ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherSubsidyCol].Value)
                        -ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherDeductCol].Value);
                    //金额
                    grdMainSec.Rows[i].Cells[SecHYfCol].Value = oCal2.ToString();
                }
                else
                {
                    //金额
                    grdMainSec.Rows[i].Cells[SecHYfCol].Value = "";
                }
              }

        }

        /// <summary>
        /// Rejects the material number column and accepts every other column, clearing oSumGrid's
        /// edit flag on acceptance.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;
            if (Col == HMaterNumberCol)
            {
                return false;
            }

            oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// Returns true for every row, so the empty blocks in the CellLeave handlers never run.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int ioLeft = 0;

            return true;
        }

        /// <summary>
        /// Handles keys typed in grdMain's cell editor, but only in new or modify state. F7 opens a
        /// picker for the column being edited, writes the pick into the row and copies the chosen
        /// value back into the editor.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (!grdStatus)
            {
                return;
            }

            // The edit flag is raised before the key is handled, whichever key it was.
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118: //F7
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // The material picker fills material ID, number, name and model plus
                            // unit ID and name. HUnitNameCol is passed in both unit name
                            // positions.
                            BLL.ClsBaseSelect.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol,
                                                                HMaterModelCol, HUnitIDCol, HUnitNameCol, HUnitNameCol);
                            // The editor text is overwritten with the picked value, because the
                            // editor's text is what the grid commits into the cell when the edit
                            // ends.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            // Picking a material, source or process refetches the process price
                            // and recomputes the row and totals; picking a unit does not.
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HSourceNumberCol:
                            BLL.ClsBaseSelect.SetGridBySource(grdMain, sRow, HSourceIDCol, HSourceNumberCol, HSourceNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HUnitNameCol:
                            BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNameCol].Value);
                            break;
                        case HProcNumberCol:
                            BLL.ClsBaseSelect.SetGridByProc(grdMain, sRow, HProcIDCol, HProcNumberCol, HProcNameCol);
                            //带出工序价格
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HProcNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                    }
                    break;
                // Key value 117 only copies the column into a local and does nothing else.
                case 117:
                    int iCol = sCol;
                    break;
            }
        }

        /// <summary>
        /// The employee grid's key handler, gated by grdStatus like Sub_GridKey. F7 on the employee
        /// number column (3) opens the employee view and, when a chosen ID resolves, fills ID,
        /// number, name and rate and ticks both flags.
        /// </summary>
        private void Sub_GridKeySec(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View oEmployeeView = new DAL.ClsGy_Employee_View();
        
            if (!grdStatus)
            {
                return;
            }

            oSumGridSec.EditStatus = true;
            switch (sKeyCode)
            {
                case 118: //F7
                    switch (sCol)
                    {
                        case 3:
                            oEmployeeView.WherePart = "";
                            // When the view returns false, or the chosen ID cannot be re-read, the
                            // row's employee is reset to ID 0, empty number and name, and rate 0.
                            if (oEmployeeView.RefreshView())
                            {
                                if (oEmployeeView.GetInfoByID(oEmployeeView.oModel.HItemID))
                                {
                                    grdMainSec.Rows[sRow].Cells[2].Value = oEmployeeView.omodel.HItemID.ToString();
                                    grdMainSec.Rows[sRow].Cells[3].Value = oEmployeeView.omodel.HNumber;
                                    grdMainSec.Rows[sRow].Cells[4].Value = oEmployeeView.omodel.HName;
                                    grdMainSec.Rows[sRow].Cells[5].Value = oEmployeeView.omodel.HEmpRate;
                                    // Picking an employee ticks both IsPay and AvgFlag, so the
                                    // employee joins the hour pool and receives a share once base
                                    // hours are entered.
                                    grdMainSec.Rows[sRow].Cells[19].Value = true;
                                    grdMainSec.Rows[sRow].Cells[20].Value = true;
                                    oEdit.Text = oEmployeeView.omodel.HNumber;
                                }
                                else
                                {
                                    grdMainSec.Rows[sRow].Cells[2].Value = 0;
                                    grdMainSec.Rows[sRow].Cells[3].Value = "";
                                    grdMainSec.Rows[sRow].Cells[4].Value = "";
                                    grdMainSec.Rows[sRow].Cells[5].Value = 0;
                                }
                            }
                            else
                            {
                                grdMainSec.Rows[sRow].Cells[2].Value = 0;
                                grdMainSec.Rows[sRow].Cells[3].Value = "";
                                grdMainSec.Rows[sRow].Cells[4].Value = "";
                                grdMainSec.Rows[sRow].Cells[5].Value = 0;
                            }
                            break;
                        // F7 on the class-time project number column does nothing.
                        case  SecHCTPrjNumberCol:

                            break;
                    }
                    break;
                case 117:
          
                    int iCol = sCol;
              
                    break;
            }
        }

        /// <summary>
        /// A row counts as empty by its material ID column, the same column Sub_SaveBill filters
        /// on.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }
        /// <summary>
        /// The edit is cancelled whenever AllowEdit returns true for the current state, helper and
        /// column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
                e.Cancel = true;
        }
        /// <summary>
        /// Scrolling re-syncs the sum grid with grdMain's columns and redisplays the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// Ends an edit in grdMain. It refreshes the footer, recomputes the edited row and all
        /// totals, then unhooks the key handler.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex,0);
            // The grid reuses one editor control, so without this removal each new edit would add
            // another KeyDown subscription and F7 would run once per earlier edit. Removal works
            // because a new delegate for the same method on the same form compares equal.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        /// <summary>
        /// Only active while editing; refreshes the footer as the cell is left.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            //检查单元格内容是否为空
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Hooks the key handler each time a text editor is shown; CellEndEdit unhooks it.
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
        /// <summary>
        /// Passes the key value and the current cell position of grdMain to Sub_GridKey with the
        /// shared editor.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        /// <summary>
        /// The same forwarding for grdMainSec into Sub_GridKeySec.
        /// </summary>
        private void EditingControl_KeyDownSec(object sender, KeyEventArgs e)
        {
            Sub_GridKeySec(e.KeyValue, grdMainSec.CurrentRow.Index, grdMainSec.CurrentCell.ColumnIndex, EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Print preview: the template dialog picks a template. Only an OK result builds the report
        /// from that file and opens the preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }   
        }

        /// <summary>
        /// Fills the report's header fields from the screen: bill number, date, department text and
        /// header remark.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();

            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        /// <summary>
        /// Fills the report's detail records from grdMain through grdPrint, using the material ID
        /// column to choose the rows.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }


        /// <summary>
        /// Opens the template dialog without printing.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
        }

        /// <summary>
        /// Same flow as yl_Click but sends the report to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
               Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Builds a new report object for each print or preview, loads the chosen template file and
        /// hooks the header and record callbacks.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Opens a source bill list chosen by the text of the source type box. Four of the listed
        /// types have a list here; any other choice falls into the empty else. A successful Refresh
        /// passes the selected lines on to FillSelectData.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                DAL.Cls_S_K3_MoveStockBill oSource = new DAL.Cls_S_K3_MoveStockBill();
                if (oSource.Refresh(""))
                {
                    FillSelectData(oSource.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                DAL.Cls_S_K3_ProdInBillList oSource = new DAL.Cls_S_K3_ProdInBillList();
                if (oSource.Refresh(""))
                {
                    FillSelectData(oSource.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                DAL.Cls_S_K3_ProdInBillList2 oSource = new DAL.Cls_S_K3_ProdInBillList2();
                if (oSource.Refresh(""))
                {
                    FillSelectData(oSource.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                DAL.Cls_S_Sc_ProcessReport oSource = new DAL.Cls_S_Sc_ProcessReport();
                if (oSource.Refresh(""))
                {
                    FillSelectData(oSource.oBillSelectColl);
                }
            }
            else
            { }
        }

        //选择单据后写入数据
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            // Replaces grdMain's rows with the selected source lines. For each line it queries a
            // view by main and sub ID, then copies the first result row into grdMain through
            // Sub_WriteInForm.
            DataSet oReadDataSet;
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Changelock is raised before initGrid clears the rows and lowered after the last
            // line, with one footer refresh at the end.
            oSumGrid.Changelock = true;
            initGrid();
            Int32 aa = -1;
            foreach (DBUtility.BillSelect omodel in oList)
            {
                
                // The counter advances for every selected line and is the row index each line is
                // written to.
                aa++;
                string sMainID = ClsPub.isLong(omodel.BillMainID).ToString();
                string sSubID = ClsPub.isLong(omodel.BillSubID).ToString();
                // The view is chosen by the line's BillType string. Codes "1202" and "551" both
                // read the product-in view.
                if (omodel.BillType == "1243")
                {
                    grdMain.Rows.Add();
                    // DoEvents lets pending window messages run between the row add and the query.
                    Application.DoEvents();
                    oReadDataSet = oCn.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + sMainID + " and hsubid=" + sSubID + "", "h_v_Kf_MoveStockBillList_K3");

                    Sub_WriteInForm(oReadDataSet.Tables[0], aa);
                    Application.DoEvents();
                }
                if (omodel.BillType == "1202")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oReadDataSet = oCn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + sMainID + " and hsubid=" + sSubID + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(oReadDataSet.Tables[0], aa);
                    Application.DoEvents();
                }
                //生产任务单
                if (omodel.BillType == "85")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oReadDataSet = oCn.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + sMainID + " and hsubid=" + sSubID + "", "h_v_Sc_ICMOBillList_K3");

                    Sub_WriteInForm(oReadDataSet.Tables[0], aa);
                    Application.DoEvents();
                }
                if (omodel.BillType == "3714")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oReadDataSet = oCn.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + sMainID + " and hsubid=" + sSubID + "", "h_v_Sc_ProcessReportList_Source");

                    Sub_WriteInForm(oReadDataSet.Tables[0], aa);
                    Application.DoEvents();
                }
                if (omodel.BillType == "551")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    oReadDataSet = oCn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + sMainID + " and hsubid=" + sSubID + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(oReadDataSet.Tables[0], aa);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        //为表头和表体赋值
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Copies row 0 of a source query into grdMain row i and into the header. Each call
            // overwrites the department and group boxes, so with several lines the header ends up
            // showing the last line's values.
            long lMaterID = 0;
            long lProcID = 0;
            long lSourceID = 0;
            // These IDs feed the process price lookup below.
            lMaterID = ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            lProcID = ClsPub.isLong(oTable.Rows[0]["HProcID"]);
            lSourceID = ClsPub.isLong(oTable.Rows[0]["HSourceID"]);
            DAL.ClsGy_ProcPrice_Ctl oPriceCtl = new DAL.ClsGy_ProcPrice_Ctl();

          
            // The header IDs go into Tag and the names into Text, as cmdHDeptID_Click and
            // cmdHGroupID_Click do.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            txtHGroupID.Tag = oTable.Rows[0]["HGroupID"].ToString();
            txtHGroupID.Text = oTable.Rows[0]["班组名称"].ToString();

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


            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isDoule(oTable.Rows[0]["工时"]);

            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
            grdMain.Rows[i].Cells[HSqtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
            // The price comes from LoadProcPrice for the material, process and source. The call is
            // repeated on the next line, so money = quantity × that price. Example: 50 × 1.2 = 60.
            grdMain.Rows[i].Cells[HPriceCol].Value = oPriceCtl.LoadProcPrice(lMaterID,lProcID,lSourceID, true);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]) * oPriceCtl.LoadProcPrice(lMaterID, lProcID, lSourceID, true);


            // The source link columns hold the source's main ID, bill number and sub ID, which
            // Sub_SaveBill stores on each row.
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hmainID"]);
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["单据号"]);
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hsubid"]);
        }

        /// <summary>
        /// Opens the group view; a successful pick sets name and ID and reloads the employees of
        /// that group into grdMainSec.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oGroupView = new DAL.ClsGy_Group_View();
            if (oGroupView.RefreshView())
            {
                txtHGroupID.Text = oGroupView.oModel.HName;
                txtHGroupID.Tag = oGroupView.oModel.HItemID.ToString();
                Sub_LoadEmployee();
            }
            else
            {
                // Clearing the text triggers txtHGroupID_TextChanged, which resets the Tag to "0".
                txtHGroupID.Text = "";
            }
        }
        /// <summary>
        /// A blank group box always carries Tag "0", which Sub_AllowSave reads as no group chosen.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }
        /// <summary>
        /// Department picker. It works like cmdHGroupID_Click but loads no employees.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View oDepartView = new DAL.ClsGy_Department_View();
            if (oDepartView.RefreshView())
            {
                txtHDeptID.Text = oDepartView.oModel.HName;
                txtHDeptID.Tag = oDepartView.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }
        /// <summary>
        /// Keeps the department Tag at "0" whenever the box is blank.
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }
        /// <summary>
        /// Ends an edit in grdMainSec. The edited row's index is passed to RowCount, so grdMain's
        /// row at that index is also re-resolved and repriced. The KeyDownSec handler is then
        /// unhooked from the shared editor.
        /// </summary>
        private void grdMainSec_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDownSec);
                EditingControl = null;
            }
        }

        /// <summary>
        /// Mirrors grdMain_CellLeave for the employee grid.
        /// </summary>
        private void grdMainSec_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            //检查单元格内容是否为空
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            if (!CheckGridRow(oSumGridSec.OldCell.Row))
            {
            }
        }

        private void grdMainSec_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }

        /// <summary>
        /// Hooks the employee grid's own key handler onto the shared editor; grdMainSec_CellEndEdit
        /// removes it.
        /// </summary>
        private void grdMainSec_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMainSec.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDownSec);
                }
            }
        }

        private void grdMainSec_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }

        private void grdMainSec_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            oSumGridSec.DisplayCurRow();
        }

        /// <summary>
        /// Any change to the header subsidy or deduction reruns RowCount with row 1, which rebuilds
        /// the payable and every employee's share and payable.
        /// </summary>
        private void txtHOtherSubsidy_TextChanged(object sender, EventArgs e)
        {
            RowCount(1, 0);
        }

        private void txtHOtherDeduct_TextChanged(object sender, EventArgs e)
        {
            RowCount(1, 0);
        }

        //加载职员
        private void Sub_LoadEmployee()
        {

            // Replaces the employee grid with the members of the group in txtHGroupID's Tag. If
            // the first row already holds an employee, the user is asked first and Cancel keeps
            // the grid.
            if (ClsPub.isLong(grdMainSec.Rows[0].Cells[SecHEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
 
            DAL.ClsGy_Employee_View oEmployeeView = new DAL.ClsGy_Employee_View();
            // initGridSec clears every row and recreates the check box cells before the group's
            // employees are written.
            initGridSec();
            int i = 0;
            if (oEmployeeView.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (Model.ClsGy_Employee_Model omodel in oEmployeeView.oEmpList)
                {
                    grdMainSec.Rows[i].Cells[SecHTagCol].Value = "*";
                    grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value = omodel.HItemID.ToString();
                    grdMainSec.Rows[i].Cells[SecHEmpNameCol].Value = omodel.HName.ToString();
                    grdMainSec.Rows[i].Cells[SecHEmpNumberCol].Value = omodel.HNumber.ToString();
                    grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value = omodel.HEmpRate.ToString();
                    // Base hours start blank, so a loaded employee adds nothing to the hour pool
                    // and gets no share until hours are entered.
                    grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value = "";
                    grdMainSec.Rows[i].Cells[19].Value = true;
                    grdMainSec.Rows[i].Cells[20].Value = true;

                    // Each loaded employee triggers RowCount for that index, which also
                    // re-resolves grdMain's row at the same index and recomputes all totals.
                    RowCount(i,0);
                    i = i + 1;
                }
            }
        }

        /// <summary>
        /// Fetches the process price for a grdMain row when both material and process IDs are set;
        /// source ID is passed even if empty. RowCount runs afterwards in every case, so money and
        /// totals follow.
        /// </summary>
        private void Sub_LoadProcPrice(int i)
        {
            double sPrice = 0;
            if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0 && ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
            {
                DAL.ClsGy_ProcPrice_Ctl oPriceCtl = new DAL.ClsGy_ProcPrice_Ctl();
                sPrice = oPriceCtl.LoadProcPrice(ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value),
                          ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value),
                          ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value),true);
                grdMain.Rows[i].Cells[HPriceCol].Value = sPrice.ToString();
            }
            RowCount(i, 0);
        }

        /// <summary>
        /// The drop-down menu entries route to the same gated methods as the toolbar buttons.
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
        /// Lets the user pick hidden columns for grdMain under the form name, then reapplies them
        /// with ClsPub.HideGridView.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
             BLL.Gy_GridView_Hide oHide = new BLL.Gy_GridView_Hide();
            oHide.KeyItem = this.Name;
            oHide.oGrd = grdMain;
            oHide.ShowDialog();

            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// Same cancellation rule as grdMain_CellBeginEdit, for the employee grid.
        /// </summary>
        private void grdMainSec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMainSec.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGridSec, iCol))
                e.Cancel = true;
        }

        /// <summary>
        /// On leaving the group box, the text is tried as a group number. A match replaces it with
        /// the group name, stores the ID and reloads employees.
        /// </summary>
        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            if (oGroup.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                txtHGroupID.Text = oGroup.omodel.HName;
                txtHGroupID.Tag = oGroup.omodel.HItemID.ToString();
                Sub_LoadEmployee();
            }
            else if (!oGroup.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || oGroup.omodel.HName != txtHGroupID.Text)
            {
                // Text that is not a number is kept only if it equals the name of the group in
                // Tag. Otherwise it is cleared, which also resets the Tag to "0".
                txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// Department version of txtHGroupID_Leave, without the employee reload.
        /// </summary>
        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View oDepart = new DAL.ClsGy_Department_View();
            if (oDepart.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                txtHDeptID.Text = oDepart.omodel.HName;
                txtHDeptID.Tag = oDepart.omodel.HItemID.ToString();
            }
            else if (!oDepart.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || oDepart.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }

        /// <summary>
        /// Enter in the department box computes a screen position from the form, P1 and gbUp, then
        /// opens the department drop-down selector there.
        /// </summary>
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int xx = 0, yy = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp,
                                    txtHDeptID, ref xx, ref yy);
                BLL.ClsBaseDownSelect.SetTextByDept(txtHDeptID, xx, yy);
            }
        }

        /// <summary>
        /// Enter in the group box opens the group drop-down selector and then reloads that group's
        /// employees.
        /// </summary>
        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int xx = 0, yy = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp,
                                    txtHGroupID, ref xx, ref yy);
                BLL.ClsBaseDownSelect.SetTextByGroup(txtHGroupID, xx, yy);
                Sub_LoadEmployee();
            }
        }
        /// <summary>
        /// Intercepts Enter while a grid cell is being edited. The typed text is committed and
        /// resolved through a drop-down selector placed near the cell, and the Enter key is
        /// consumed so the grid does not move to the next row. In any other case the key goes to
        /// the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
             DAL.ClsGy_Material_View oMaterView = new DAL.ClsGy_Material_View();
             DAL.ClsGy_Unit_View oUnitView = new DAL.ClsGy_Unit_View();
             DAL.ClsGy_Process_View oProcView = new DAL.ClsGy_Process_View();
             DAL.ClsGy_Source_View oSourceView = new DAL.ClsGy_Source_View();
        
            bool bb = false;
            // The grdMain block runs first; when it handles the key, the employee grid block is
            // never reached.
            if (keyData == Keys.Return)
            {
                if (grdMain.IsCurrentCellInEditMode)
                {
                    bb = true;
                    if (grdMain.CurrentCell.ColumnIndex == grdMain.CurrentCell.ColumnIndex)
                    {
                        // The drop-down position starts at 40,40 and adds the heights of displayed
                        // rows from the current row down to row 1, and the widths of displayed
                        // columns down to column 1. Example: row 3 with 23-pixel rows gives yy =
                        // 40 + 69 = 109 before offsets.
                        int xx = 40, yy = 40;
                        for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                        {
                            if (grdMain.Rows[i].Displayed)
                                yy = yy + grdMain.Rows[i].Height;
                        }
                        for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                        {
                            if (grdMain.Columns[i].Displayed)
                                xx = xx + grdMain.Columns[i].Width;
                        }
                        // The window and tab control locations are added, plus 60 more vertically,
                        // to turn the grid offset into a screen position for the selector.
                        xx = this.Location.X + tabControl1.Location.X + xx;
                        yy = this.Location.Y + tabControl1.Location.Y + yy + 60;
                        // The editor's text is written into the cell first, so sTemp is exactly
                        // what the user typed.
                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                        string sTemp = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                        switch (grdMain.CurrentCell.ColumnIndex)
                        {
                            // Enter on the material number column does nothing here; the material
                            // is resolved later when the edit ends.
                            case HMaterNumberCol:
                                break;
                            // After the selector sets the unit ID, the number and name are re-read
                            // from that ID and copied into the editor so the committed value is
                            // the resolved name.
                            case HUnitNameCol:
                                BLL.ClsBaseDownSelect.SetGridByUnit(grdMain, sTemp, grdMain.CurrentRow.Index, HUnitIDCol, xx, yy);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value) != 0)
                                {
                                    if (oUnitView.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNumberCol].Value = oUnitView.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNameCol].Value = oUnitView.omodel.HName;
                                        EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }

                                break;
                            case HProcNumberCol:
                                BLL.ClsBaseDownSelect.SetGridByProc(grdMain, sTemp, grdMain.CurrentRow.Index, HProcIDCol, xx, yy);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcIDCol].Value) != 0)
                                {
                                    if (oProcView.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcNumberCol].Value = oProcView.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HProcNameCol].Value = oProcView.omodel.HName;
                                        EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                            case HSourceNumberCol:
                                BLL.ClsBaseDownSelect.SetGridBySource(grdMain, sTemp, grdMain.CurrentRow.Index, HSourceIDCol, xx, yy);
                                if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSourceIDCol].Value) != 0)
                                {
                                    if (oSourceView.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSourceIDCol].Value)))
                                    {
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSourceNumberCol].Value = oSourceView.omodel.HNumber;
                                        grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSourceNameCol].Value = oSourceView.omodel.HName;
                                        EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                                break;
                        }
                    }
                    // Returning true marks Enter as handled for grdMain.
                    return true;
                }
            }
         
            DAL.ClsGy_Employee_View oEmpView = new DAL.ClsGy_Employee_View();
            if (keyData == Keys.Return)
            {
                // The employee block also requires an open editor.
                if (grdMainSec.IsCurrentCellInEditMode && EditingControl != null)
                {
                    bb = true;
                    if (grdMainSec.CurrentCell.ColumnIndex == grdMainSec.CurrentCell.ColumnIndex)
                    {
                        int xx = 40, yy = 40;
                        for (int i = grdMainSec.CurrentCell.RowIndex; i > 0; i--)
                        {
                            if (grdMainSec.Rows[i].Displayed)
                                yy = yy + grdMainSec.Rows[i].Height;
                        }
                        for (int i = grdMainSec.CurrentCell.ColumnIndex; i > 0; i--)
                        {
                            if (grdMainSec.Columns[i].Displayed)
                                xx = xx + grdMainSec.Columns[i].Width;
                        }
                        xx = this.Location.X + tabControl1.Location.X + xx;
                        yy = this.Location.Y + tabControl1.Location.Y + yy + 60;
                        grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[grdMainSec.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                        string sTemp = ClsPub.isStrNull(grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[grdMainSec.CurrentCell.ColumnIndex].Value);
                        switch (grdMainSec.CurrentCell.ColumnIndex)
                        {
                            // Column 3 is the employee number; the selector writes the ID into
                            // column 2, and then number, name, rate and both flags are refreshed
                            // from it.
                            case 3:
                                BLL.ClsBaseDownSelect.SetGridByEmp(grdMainSec, sTemp, grdMainSec.CurrentRow.Index, 2, xx, yy);
                                if (ClsPub.isLong(grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[2].Value) != 0)
                                {
                                    if (oEmpView.GetInfoByID(ClsPub.isLong(grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[2].Value)))
                                    {
                                        grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[3].Value = oEmpView.omodel.HNumber;
                                        grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[4].Value = oEmpView.omodel.HName;
                                        grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[5].Value = oEmpView.omodel.HEmpRate;
                                        // As in F7 picking, both IsPay and AvgFlag are ticked for
                                        // an employee resolved by Enter.
                                        grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[19].Value = true;
                                        grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[20].Value = true;
                                        EditingControl.Text = grdMainSec.Rows[grdMainSec.CurrentRow.Index].Cells[grdMainSec.CurrentCell.ColumnIndex].Value.ToString();
                                    }
                                }
                   
                          
                                break;
                        }
                    }
                    return true;
                }
            }
          
            // Keys other than a handled Enter take the normal form processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
