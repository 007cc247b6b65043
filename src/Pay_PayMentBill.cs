/*
 * Drives a payroll bill editor: a header with department, group, date, year, period and notes sits
 * above a grid with one row per employee and their pay amounts, with audit labels for maker,
 * checker, closer, updater and voider below. BillOld holds the bill loaded from storage and
 * Sub_ShowBill repaints the screen from it, while Sub_SaveBill builds BillNew from the screen and
 * writes it through AddBill or ModifyBill. BillStatus (saved, new or edit) is the shared state:
 * each action sets it, then calls Sub_OperStatus to enable the matching toolbar buttons and header
 * editing. Each state-changing action first passes a Security_Log permission check and
 * Fun_AllowYearPeriod_Pay on the bill date. initGrid assigns every column-index field, so it must
 * run before the grid is read or written.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using BLL;
using SQLHelper;
using Model;
using Pub_Class;
using DBUtility;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_PayMentBill : Form
    {
        
        /// <summary>
        /// Module key passed as sBillName to the Gy_OpenTmp template dialog by the preview, print
        /// and template-setup buttons.
        /// </summary>
        public const string ModName = "2202"; 
        /// <summary>
        /// Set as both the window text and the heading on load, and passed to the template dialog
        /// as sBillModel.
        /// </summary>
        public const string ModCaption = "工资单";
        public const string ModRightName = "Pay_PayMentBill"; 
        /// <summary>
        /// Permission names handed to ClsPub.Security_Log. Edit guards new, edit and save; Check
        /// guards check and uncheck; Close guards close and reopen; Delete guards delete; Drop
        /// guards void and undo void.
        /// </summary>
        public const string ModRightNameEdit = "Pay_PayMentBill_Edit"; 
        public const string ModRightNameCheck = "Pay_PayMentBill_Check";
        public const string ModRightNameClose = "Pay_PayMentBill_Close";
        public const string ModRightNameDelete = "Pay_PayMentBill_Delete";
        public const string ModRightNameDrop = "Pay_PayMentBill_Drop";
        public const string ModRightNameMoney = "Pay_PayMentBill_Money";
        public const string ModRightNameQty = "Pay_PayMentBill_Qty";
   
        /// <summary>
        /// Total column count of grdMain. initGrid sets ColumnCount to this value, so every index
        /// it assigns (the highest is HSumCol, 35) must stay below it. Adding a column means
        /// raising this number as well as assigning the new index.
        /// </summary>
        public int HFixCol = 36;
        /// <summary>
        /// These column-index fields hold 0 until initGrid assigns them. Load sets HSnoCol early so
        /// that oSumGrid learns the row-number column before the grid is built.
        /// </summary>
        public int HTagCol;
        public int HSnoCol;
        
        public int HEmpIDCol;
        public int HEmpNumberCol;
        public int HEmpNameCol;
        public int HEmpTypeCol;
        public int HPostIDCol;
        public int HPostNameCol;
        
        public int HPiecePayCol;
        public int HTimesPayCol;
        public int HFixPayCol;
        
        public int HBasePayCol;

        public int HWorkTimesCol;

        public int HPayTotalCol;
        public int HSubsidyTotalCol;
        public int HDeuctTotalCol;
        public int HShoudPayCol;
        public int HInsuranceCol;
        public int HTaxBeforeCol;
        public int HTaxCol;
        public int HRelPayCol;
        
        public int HRemarkCol;
        public int HSourceInterIDCol;
        public int HSourceEntryIDCol;
        public int HSourceBillNoCol;
        public int HSourceBillTypeCol;
        public int HRelationQtyCol;
        public int HRelationMoneyCol;
        public int HCloseManCol;
        public int HEntryCloseDateCol;
        public int HCloseTypeCol;
        public int HEntryIDCol;
        public int HPayStatusCol;
        public int HPayRemarkCol;
        public int HUnPayRemarkCol;
        public int HSumCol;
        
        /// <summary>
        /// BillNew is rebuilt from the screen on each save. BillOld is the bill currently loaded,
        /// and its omodel.HInterID is the key that show, edit, delete, check, close and void all
        /// act on. Navigation and adding a bill replace BillOld with a fresh instance.
        /// </summary>
        public DAL.ClsPay_PayMentBill BillNew = new DAL.ClsPay_PayMentBill();
        public DAL.ClsPay_PayMentBill BillOld = new DAL.ClsPay_PayMentBill();
        public SQLHelper.ClsCN oCn = new ClsCN();
        /// <summary>
        /// Ties grdMain to the grdSum totals row. Load gives it both grids and the row-number
        /// column, and initGrid passes it the lists of editable and summed columns.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        //单据是否变动
        public bool BillChange= false;
        // 单据状态
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillNull;
        // 记录ID
        public long KeyID = 0;
        // 表体是否可编辑
        public bool grdStatus;
        // 报表对象
        private GridppReport Report;

        /// <summary>
        /// Only builds the controls. The first bill is loaded later, on the first timer1 tick after
        /// Load.
        /// </summary>
        public Pay_PayMentBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the screen to an empty bill. The current user is stamped as maker, and the grid
        /// layout is rebuilt through initGrid, which also reassigns every column-index field.
        /// </summary>
        public void Sub_ClearBill()
        {
            // Clears the header controls that sit inside gbUp. The audit labels live in panel2, so
            // they are blanked one by one below.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";

            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.initGrid();
        }

        /// <summary>
        /// Puts the loaded bill into edit mode after a chain of guards. Each guard shows a message
        /// and returns: edit permission, an open pay year and period for the bill date, a fresh
        /// reload of BillOld, no checker, a status no higher than bsBillStop, and
        /// Fun_AllowEditBill.
        /// </summary>
        private void Sub_EditBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameEdit,Pub_Class.ClsPub.enSecLvl.rView, true,Pub_Class.ClsPub.CurUserName) == false)
                return;

            // iYear and iPeriod are filled by the check but are not used here; only its true or
            // false result and sError matter.
            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) ==false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


            //单据变量为最新
            string sErrInfo = "";
            // Reloads from storage, so the checker and status tests below see the stored state
            // rather than what was loaded when the bill was shown.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            
            // A bill counts as checked whenever its checker name is not empty.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // Statuses are compared by enum value, so any status ordered after bsBillStop cannot
            // be edited.
            if (BillOld.omodel.HBillStatus > ((int)Pub_Class.ClsPub.Enum_BillStatus.bsBillStop))
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            // Last guard. Its reason text is combined with the fixed suffix before it is shown.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                return;
            }

            // The mode is set before Sub_OperStatus, so that call enables save, abandon and the
            // row buttons and unlocks the header. The bill-number box is then disabled, so only
            // the other header fields can change.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillEdit;
            Sub_OperStatus();
            
            this.txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Deletes the loaded bill after the same guard chain as editing, using the delete
        /// permission and Fun_AllowDeleteBill, and then asks the user to confirm.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.enSecLvl.rView, true,Pub_Class.ClsPub.CurUserName) == false)
                return;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            //单据变量为最新
            string sErrInfo = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            
            // Uses the checker and status of the bill just reloaded, not the values on screen.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            if (BillOld.omodel.HBillStatus > ((int)Pub_Class.ClsPub.Enum_BillStatus.bsBillStop))
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许删除", "提示");
                return;
            }

            // Nothing is deleted unless the user answers OK; Cancel leaves the bill and the mode
            // unchanged.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // BillChange is set whether the delete succeeds or fails, and the failure reason
                // comes from ClsPub.sExeReturnInfo.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID,ref Pub_Class.ClsPub.sExeReturnInfo) != true)
                {
                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a successful delete, a blank BillOld is used to step to a neighbouring
                    // bill. Sub_Next searches from the bill number still shown in txtHBillNo, and
                    // Sub_Prev runs if nothing follows it. If both find nothing, HInterID stays 0
                    // and the form is cleared to an empty bill.
                    BillOld = new DAL.ClsPay_PayMentBill();
                    this.Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                        this.Sub_Prev();


                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }

                    // The mode returns to saved view even when the form was cleared, so the
                    // toolbar shows the browse buttons rather than the entry buttons.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillSave;
                    Sub_OperStatus();
                }
            }

        }

        /// <summary>
        /// Passes grdMain with the form Name as key to SaveGrid. The same pair goes to
        /// DefaultGridView from mrlk and to SaveGrid again when the form closes.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        /// <summary>
        /// Rows are added and removed through oSumGrid so the totals grid stays tied to grdMain.
        /// Sub_OperStatus enables these two buttons only in new or edit mode.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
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
        /// <summary>
        /// Acts only while a bill is being entered or edited. After the user confirms, it drops the
        /// screen contents by loading the first stored bill, or by starting a fresh bill when none
        /// is stored.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillNew ||
                this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        #region

        /// <summary>
        /// Draws a one-pixel gray underline under each of the ten audit labels in panel2 (maker,
        /// checker, closer, voider, updater and their dates), from each label's left edge to its
        /// right edge at its bottom. The graphics object and pen are created on each paint and
        /// disposed at the end.
        /// </summary>
        private void Pay_PayMentBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g=this.panel2.CreateGraphics();
            Pen mypen = new Pen(Color.Gray);
            mypen.Width = 1;
            // Example: txtHMaker sits at (71,13) and is 98 by 15, so its line runs from (71,28) to
            // (169,28).
            g.DrawLine(mypen, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(mypen, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(mypen, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(mypen, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(mypen, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(mypen, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            
            g.DrawLine(mypen, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(mypen, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(mypen, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(mypen, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            mypen.Dispose();
            g.Dispose();

        }

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Prepares state only. The bill itself is loaded by timer1, which the designer leaves
        /// enabled.
        /// </summary>
        private void Pay_PayMentBill_Load(object sender, EventArgs e)
        {
            
            HSnoCol = 1;//整理表头

            // oSumGrid needs the row-number column and both grids before initGrid hands it the
            // column lists.
            this.oSumGrid.NoCol = HSnoCol;

            this.oSumGrid.ogrdMain = grdMain;

            this.oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

            // The year and period combo boxes are filled through Gy_BaseFun. These are the values
            // that Sub_SaveBill finally stores.
            DBUtility.Gy_BaseFun.SetComboxYear(cmbYear);
            DBUtility.Gy_BaseFun.SetComboxPeriod(cmbPeriod);

        }
        #endregion

        /// <summary>
        /// Drops the current BillOld and loads the first stored bill. If no bill is stored, it
        /// starts a new bill instead.
        /// </summary>
        private void Sub_First()
        {
            // The mode is set to saved before the load, because Sub_ShowBill ends in
            // Sub_OperStatus and that call reads BillStatus.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillSave;

            BillOld = new DAL.ClsPay_PayMentBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();  
            }
        }
        // 前张
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillSave;
            // Prev and Next keep the current BillOld and search relative to the bill number in
            // txtHBillNo. When no bill is found, the screen is not refreshed.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        // 后张
        private void Sub_Next()
        {
            // Also used by Sub_DeleteBill: after a delete, the text box still holds the deleted
            // bill's number as the starting point.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillSave;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        // 末张
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillSave;
            // A fresh instance, as in Sub_First, so the search does not depend on the bill now
            // shown.
            BillOld = new DAL.ClsPay_PayMentBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
        }

        // 审核
        private void Sub_CheckBill()
        {
            // Checks the loaded bill: check permission, open period, Fun_AllowCheckBill, then
            // CheckBill on HInterID. On success the bill is reloaded, so the checker label fills
            // in and Sub_OperStatus switches to the Checked image with only uncheck allowed.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sErrInfo = "";
            // Judges BillOld as it is held in memory and passes it whole to the shared rule.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示");
                return;
            }

            // Only the stored key is sent. Any unsaved screen changes play no part, because this
            // runs from saved view.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        // 反审核
        private void Sub_AbandonCheck()
        {
            // Reverses a check under the same Check permission, gated by
            // Fun_AllowAbandonCheckBill.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sErrInfo = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
                return;
            }


            // A successful reload leaves the checker label empty, which makes Sub_OperStatus
            // re-enable edit, delete and check.
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        // 关闭
        private void Sub_CloseBill()
        {
            // Closes the loaded bill under the Close permission. After the reload, a bill with
            // both a checker and a closer shows the Closed image, with check, uncheck, edit and
            // delete all turned off.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sErrInfo = "";
            // The refusal message repeats the rule's reason followed by the fixed suffix, as in
            // the other actions.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
                return;
            }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        // 恢复
        private void Sub_Cancel()
        {
            // Reopens a closed bill. It shares the Close permission with Sub_CloseBill and is
            // gated by Fun_AllowCancelBill.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sErrInfo = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
                return;
            }

            // On success the reload clears the closer label, so Sub_OperStatus goes back to the
            // Checked or unchecked branch.
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        // 作废
        private void Sub_Cancelltion()
        {
            // Voids the loaded bill under the Drop permission. The reload fills txtHDeleteMan, so
            // Sub_OperStatus turns off every edit, save and check button and shows the Deleted
            // image.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDrop, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sErrInfo = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        // 恢复正常
        private void Sub_AbandonCancelltion()
        {
            // Reverses a void under the same Drop permission, gated by
            // Fun_AllowAbandonCancelltionBill.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDrop, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sErrInfo = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo) == false)
            {
                MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
                return;
            }

            // Once the voider label is empty again, the normal check and close rules decide the
            // buttons.
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        #region

        /// <summary>
        /// The toolbar handlers below only forward to the Sub_ methods. Sub_OperStatus decides
        /// which of these buttons are enabled.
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

        /// <summary>
        /// Closing the form also fires FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Locks or unlocks every header control at once through gbUp, and colours grdMain with
        /// ClsPub.EditColor or ViewColor. Whether grid cells can be edited is decided separately by
        /// grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Turns the shown bill into a new one. The header and grid values stay as they are, a new
        /// bill number is generated, and every audit label except the maker is cleared. The next
        /// save therefore goes through AddBill as a separate bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillNew;
            Sub_OperStatus();

            // The number is generated from BillNew.BillType, and any error text lands in
            // ClsPub.sExeReturnInfo.
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(this.BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();

            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";

            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }
        #endregion

        /// <summary>
        /// The designer sets fz to invisible, so this handler runs only if the button is shown
        /// elsewhere.
        /// </summary>
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Runs once, because the first tick turns the timer off. BillStatus starts as bsBillNull,
        /// so the else branch opens a new bill. A caller that sets BillStatus to bsBillSave and
        /// BillOld.omodel.HInterID before the form shows gets that bill displayed instead.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillSave)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // The totals row is synced here for the new bill. Sub_ShowBill does this itself at
                // its end.
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        /// <summary>
        /// Saves the grdMain layout under the form Name on every close, whatever the bill state.
        /// </summary>
        private void Pay_PayMentBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillNew;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        #region

        /// <summary>
        /// Starts a new bill: edit permission, fresh BillNew and BillOld, new mode, an empty
        /// screen, then a generated bill number with focus in the bill-number box.
        /// </summary>
        private void Sub_AddBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return;

            this.BillNew = new DAL.ClsPay_PayMentBill();
            this.BillOld = new DAL.ClsPay_PayMentBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillNew;
            // Sub_OperStatus runs before Sub_ClearBill, so the header is already enabled while it
            // is emptied and the number is then written into it.
            Sub_OperStatus();
            Sub_ClearBill();

            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(this.BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus to the toolbar and editing state. Saved view enables browsing and new,
        /// edit and delete, then narrows the buttons by the audit labels. New and edit both turn
        /// off browsing and preview, turn on the row, save and abandon buttons, and unlock the
        /// header and grid. A status with no case here, such as bsBillNull, changes nothing.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                // 保存状态
                case Pub_Class.ClsPub.Enum_BillStatus.bsBillSave:
                    // Row buttons, save and abandon are off in saved view, so a loaded bill can
                    // only change after entering edit mode.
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
                    // This three-way choice reads the labels, so Sub_ShowBill must fill them
                    // first. Example: a checker with no closer gives Checked.jpg with only uncheck
                    // allowed; a checker and a closer give Closed.jpg with both check and uncheck
                    // off.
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
                        // Images are read from the Pic folder under ClsPub.AppPath on each
                        // refresh. Sub_SetPic1Image disposes the image it replaces, which also
                        // releases the file that Image.FromFile holds open.
                        Sub_SetPic1Image(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic1Image(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A voider overrides whatever the check and close branch chose: every editing
                    // and audit button goes off and the Deleted image replaces the previous one.
                    if (this.txtHDeleteMan.Text.Trim() == "")
                    {
                    }
                    else
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic1Image(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Saved view always locks the header and the grid, whichever image was chosen.
                    Sub_LrtextStatus(false);
                    grdStatus = false;

                    break;

                // 新增状态
                case Pub_Class.ClsPub.Enum_BillStatus.bsBillNew:

                    // Entry mode: navigation and preview are off, so the unsaved screen cannot be
                    // replaced by browsing.
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;

                    // grdStatus true lets Sub_GridKey and AllowEdit accept grid input.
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
                    this.fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;

                    break;

                // 修改状态
                case Pub_Class.ClsPub.Enum_BillStatus.bsBillEdit:

                    // Same settings as the new-bill case. The two modes differ only in how
                    // Sub_SaveBill writes the bill.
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
                    this.fz.Enabled = false;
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
            // Reloads BillOld by its HInterID, then repaints everything from it. If the reload
            // fails, the message is shown and the screen is left untouched. The four lookup views
            // turn stored IDs into names and numbers.
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing happens only after a successful reload. It rebuilds the grid through
            // initGrid, so the column-index fields are set before rows are written.
            this.Sub_ClearBill();
            // The Tag carries the ID that Sub_SaveBill stores; the text is only the name shown.
            // When the lookup fails, this code blanks only Text.
            if (oDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = oDept.omodel.HName;
                // Tag is assigned after Text, so the TextChanged handler has already run by the
                // time the new ID is stored. The group box below follows the same order.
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
            // The stored year and period go into the combo boxes, which are the source that
            // Sub_SaveBill finally writes back.
            this.cmbYear.Text = BillOld.omodel.HYear.ToString();
            this.cmbPeriod.Text = BillOld.omodel.HPeriod.ToString();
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
            // i counts detail rows and doubles as the grid row index.
            int i = 0;
            foreach (Model.ClsPay_PayMentBillSub m in BillOld.DetailColl)
            {
                // A row is appended only when i reaches the last row, so a grid that starts with
                // rows keeps one blank row below the last detail. Example: with 3 rows, details 0
                // and 1 reuse rows 0 and 1; detail 2 first adds row 3 and then fills row 2.
                if (i >= this.grdMain.RowCount - 1)
                    this.grdMain.Rows.Add();
                // The hidden tag column gets "*" on each loaded row, as Sub_LoadEmployee does.
                this.grdMain.Rows[i].Cells[HTagCol].Value = "*";
                this.grdMain.Rows[i].Cells[this.HEmpIDCol].Value = m.HEmpID.ToString();
                // The employee number is not stored on the detail. It is looked up by HEmpID and
                // left empty when the lookup fails, and the post name is handled the same way.
                if (oEmp.GetInfoByID(m.HEmpID))
                {
                    this.grdMain.Rows[i].Cells[this.HEmpNumberCol].Value = oEmp.omodel.HNumber;
                }
                this.grdMain.Rows[i].Cells[this.HEmpNameCol].Value = m.HEmpName;
                this.grdMain.Rows[i].Cells[this.HEmpTypeCol].Value = m.HEmpType;
                this.grdMain.Rows[i].Cells[this.HPostIDCol].Value = m.HPostID.ToString();
                if (oPost.GetInfoByID(m.HPostID))
                {
                    this.grdMain.Rows[i].Cells[this.HPostNameCol].Value = oPost.omodel.HName;
                }
                this.grdMain.Rows[i].Cells[this.HPiecePayCol].Value = m.HPiecePay.ToString();
                this.grdMain.Rows[i].Cells[this.HTimesPayCol].Value = m.HTimesPay.ToString();
                this.grdMain.Rows[i].Cells[this.HFixPayCol].Value = m.HFixPay.ToString();
                this.grdMain.Rows[i].Cells[this.HBasePayCol].Value = m.HBasePay.ToString();
                this.grdMain.Rows[i].Cells[this.HWorkTimesCol].Value = m.HWorkTimes.ToString();
                this.grdMain.Rows[i].Cells[this.HPayTotalCol].Value = m.HPayTotal.ToString();
                this.grdMain.Rows[i].Cells[this.HSubsidyTotalCol].Value = m.HSubsidyTotal.ToString();
                this.grdMain.Rows[i].Cells[this.HDeuctTotalCol].Value = m.HDeuctTotal.ToString();
                this.grdMain.Rows[i].Cells[this.HShoudPayCol].Value = m.HShoudPay.ToString();
                this.grdMain.Rows[i].Cells[this.HInsuranceCol].Value = m.HInsurance.ToString();
                this.grdMain.Rows[i].Cells[this.HTaxBeforeCol].Value = m.HTaxBefore.ToString();
                this.grdMain.Rows[i].Cells[this.HTaxCol].Value = m.HTax.ToString();
                this.grdMain.Rows[i].Cells[this.HRelPayCol].Value = m.HRelPay.ToString();
                // Pay status is shown as 是 or 否, and Sub_SaveBill turns only 是 back into true.
                this.grdMain.Rows[i].Cells[this.HPayStatusCol].Value = m.HPayStatus ? "是" : "否";
                this.grdMain.Rows[i].Cells[this.HPayRemarkCol].Value = m.HPayRemark;
                this.grdMain.Rows[i].Cells[this.HUnPayRemarkCol].Value = m.HUnPayRemark;
                this.grdMain.Rows[i].Cells[this.HRemarkCol].Value = m.HRemark;
                this.grdMain.Rows[i].Cells[this.HSourceInterIDCol].Value = m.HSourceInterID.ToString();
                this.grdMain.Rows[i].Cells[this.HSourceEntryIDCol].Value = m.HSourceEntryID.ToString();
                this.grdMain.Rows[i].Cells[this.HSourceBillNoCol].Value = m.HSourceBillNo;
                this.grdMain.Rows[i].Cells[this.HSourceBillTypeCol].Value = m.HSourceBillType;
                this.grdMain.Rows[i].Cells[this.HRelationQtyCol].Value = m.HRelationQty.ToString();
                this.grdMain.Rows[i].Cells[this.HRelationMoneyCol].Value = m.HRelationMoney.ToString();
                this.grdMain.Rows[i].Cells[this.HCloseManCol].Value = m.HCloseMan;
                // The close date is shown in the short date format of the current culture.
                this.grdMain.Rows[i].Cells[this.HEntryCloseDateCol].Value = m.HEntryCloseDate.ToShortDateString();
                this.grdMain.Rows[i].Cells[this.HCloseTypeCol].Value = m.HCloseType;
                this.grdMain.Rows[i].Cells[this.HEntryIDCol].Value = m.HEntryID.ToString();
                i++;
            }
            // Totals are recomputed after all rows are written. Sub_OperStatus runs last because
            // it reads the audit labels just filled.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// Swaps the picture and disposes the previous image unless it is the same object, so
        /// repeated refreshes do not keep old images and their files open.
        /// </summary>
        private void Sub_SetPic1Image(Image img)
        {
            Image old = pic1.Image;
            pic1.Image = img;
            if (old != null && old != img)
                old.Dispose();
        }

        /// <summary>
        /// Save preconditions, in order: a group, a department, a bill number that IsExistBillNo
        /// does not report as taken, and at least one grid row with content. The first failure
        /// shows a message and returns false.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // A Tag that isLong turns into 0 counts as nothing chosen. The designer starts both
            // Tags at "0".
            if (ClsPub.isLong(txtHGroupID.Tag) ==0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }

            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }

            // The check receives the trimmed number together with the current mode and the loaded
            // bill's HInterID.
            if (this.BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            
            // At least one row must pass IsNullRow, which keys on the employee ID column, so a
            // grid of blank rows is rejected.
            bool bCheck = false;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (IsNullRow(i) ==false)
                {
                    bCheck = true;
                    break;
                }
            }

            if (bCheck == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the screen to storage and returns whether it succeeded. It runs the permission
        /// and period guards and Sub_AllowSave, copies the header into a fresh BillNew, turns each
        /// grid row that has an employee into a detail, then calls AddBill or ModifyBill by mode.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsPay_PayMentBillSub oPB = new ClsPay_PayMentBillSub();
            if (Pub_Class.ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.enSecLvl.rView, true, Pub_Class.ClsPub.CurUserName) == false)
                return false;

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            // The iYear and iPeriod filled here are written into the model below, then replaced.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return false;
            }

            // BillNew starts fresh on each save, so nothing from an earlier attempt carries over.
            this.BillNew = new DAL.ClsPay_PayMentBill();
            this.lblCaption.Focus();
            if (Sub_AllowSave() == false)
                return false;

            // Edit mode and bsBillStop reuse the loaded HInterID so that ModifyBill updates that
            // bill. A new bill leaves the key at its default for AddBill.
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillEdit)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            else if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillStop)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;

            // These values are replaced a few lines down by the cmbYear and cmbPeriod values, so
            // the combo boxes decide what is stored.
            this.BillNew.omodel.HYear = iYear;
            this.BillNew.omodel.HPeriod = iPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            // Department and group IDs come from the Tags filled by the lookups, not from the
            // names shown.
            this.BillNew.omodel.HGroupID = ClsPub.isLong(this.txtHGroupID.Tag);
            this.BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            this.BillNew.omodel.HYear = ClsPub.isLong(this.cmbYear.Text);
            this.BillNew.omodel.HPeriod = ClsPub.isLong(this.cmbPeriod.Text);
            this.BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            this.BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);

            this.BillNew.DetailColl = new List<ClsPay_PayMentBillSub>();
            // Only rows with a nonzero employee ID become details, and HEntryID is the grid
            // position plus one, so gaps stay. Example: employees in rows 0 and 2 give entry IDs 1
            // and 3.
            for (int i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[this.HEmpIDCol].Value) != 0)
                {
                    Model.ClsPay_PayMentBillSub model = new ClsPay_PayMentBillSub();
                    model.HEntryID = i + 1;
                    model.HRemark = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HRemarkCol].Value);
                    model.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[this.HSourceInterIDCol].Value);
                    model.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[i].Cells[this.HSourceEntryIDCol].Value);
                    model.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HSourceBillTypeCol].Value);
                    model.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HSourceBillNoCol].Value);
                    model.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[i].Cells[this.HRelationQtyCol].Value);
                    model.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[this.HRelationMoneyCol].Value);
                    model.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HCloseManCol].Value);
                    model.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[i].Cells[this.HEntryCloseDateCol].Value);
                    model.HCloseType = ClsPub.isBool(this.grdMain.Rows[i].Cells[this.HCloseTypeCol].Value);
                    model.HEmpID = ClsPub.isLong(this.grdMain.Rows[i].Cells[this.HEmpIDCol].Value);
                    model.HEmpName = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HEmpNameCol].Value);
                    model.HEmpType = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HEmpTypeCol].Value);
                    model.HPostID = ClsPub.isLong(this.grdMain.Rows[i].Cells[this.HPostIDCol].Value);
                    // Pay amounts are read with isSingle, while the relation quantity and money
                    // above are read with isDoule.
                    model.HPiecePay = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HPiecePayCol].Value);
                    model.HTimesPay = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HTimesPayCol].Value);
                    model.HFixPay = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HFixPayCol].Value);
                    model.HBasePay = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HBasePayCol].Value);
                    model.HWorkTimes = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HWorkTimesCol].Value);
                    model.HPayTotal = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HPayTotalCol].Value);
                    model.HSubsidyTotal = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HSubsidyTotalCol].Value);
                    model.HDeuctTotal = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HDeuctTotalCol].Value);
                    model.HShoudPay = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HShoudPayCol].Value);
                    model.HInsurance = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HInsuranceCol].Value);
                    model.HTaxBefore = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HTaxBeforeCol].Value);
                    model.HTax = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HTaxCol].Value);
                    model.HRelPay = ClsPub.isSingle(this.grdMain.Rows[i].Cells[this.HRelPayCol].Value);
                    // Only the exact text 是 marks a row as paid; any other value, blank included,
                    // saves as unpaid.
                    if (ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HPayStatusCol].Value) == "是")
                    {
                        model.HPayStatus = true;
                    }
                    else
                    {
                        model.HPayStatus = false;
                    }
                    model.HPayRemark = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HPayRemarkCol].Value);
                    model.HUnPayRemark = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[this.HUnPayRemarkCol].Value);
                    this.BillNew.DetailColl.Add(model);
                }
            }

            bool bRes;
            // New bills go to AddBill. Every other mode, edit included, goes to ModifyBill with
            // the HInterID set above.
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillNew)
            {
                bRes = this.BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bRes = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (bRes == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // A new bill takes the HInterID left in BillNew after AddBill and is reloaded, so
                // the audit labels show stored values. An edited bill is not reloaded and only
                // switches back to saved mode.
                if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillNew)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillSave;
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    this.Sub_ShowBill();
                }
                else if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBillEdit)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillSave;
                }

                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure the mode stays new or edit, so the user can correct the screen and
                // save again.
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        // 初始化表体：列号按字段声明顺序排到 HFixCol 之前
        private void initGrid()
        {
            this.HTagCol = 0;
            this.HSnoCol = 1;
            this.HEmpIDCol = 2;
            this.HEmpNumberCol = 3;
            this.HEmpNameCol = 4;
            this.HEmpTypeCol = 5;
            this.HPostIDCol = 6;
            this.HPostNameCol = 7;
            this.HPiecePayCol = 8;
            this.HTimesPayCol = 9;
            this.HFixPayCol = 10;
            this.HBasePayCol = 11;
            this.HWorkTimesCol = 12;
            this.HPayTotalCol = 13;
            this.HSubsidyTotalCol = 14;
            this.HDeuctTotalCol = 15;
            this.HShoudPayCol = 16;
            this.HInsuranceCol = 17;
            this.HTaxBeforeCol = 18;
            this.HTaxCol = 19;
            this.HRelPayCol = 20;
            this.HRemarkCol = 21;
            this.HSourceInterIDCol = 22;
            this.HSourceEntryIDCol = 23;
            this.HSourceBillNoCol = 24;
            this.HSourceBillTypeCol = 25;
            this.HRelationQtyCol = 26;
            this.HRelationMoneyCol = 27;
            this.HCloseManCol = 28;
            this.HEntryCloseDateCol = 29;
            this.HCloseTypeCol = 30;
            this.HEntryIDCol = 31;
            this.HPayStatusCol = 32;
            this.HPayRemarkCol = 33;
            this.HUnPayRemarkCol = 34;
            this.HSumCol = 35;
            // ColumnCount must be set before initGridFst and before any Columns[...] access below;
            // otherwise indices past the old count do not exist.
            this.grdMain.ColumnCount = this.HFixCol;
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            //设置列头，计算时按列头取 h_p_Pay_GetPayMent 的同名列
            this.grdMain.Columns[this.HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[this.HEmpIDCol].HeaderText = "职员ID";
            this.grdMain.Columns[this.HEmpNumberCol].HeaderText = "职员代码";
            this.grdMain.Columns[this.HEmpNameCol].HeaderText = "职员名称";
            this.grdMain.Columns[this.HEmpTypeCol].HeaderText = "职员工资类型";
            this.grdMain.Columns[this.HPostIDCol].HeaderText = "岗位ID";
            this.grdMain.Columns[this.HPostNameCol].HeaderText = "岗位";
            this.grdMain.Columns[this.HPiecePayCol].HeaderText = "计件工资";
            this.grdMain.Columns[this.HTimesPayCol].HeaderText = "计时工资";
            this.grdMain.Columns[this.HFixPayCol].HeaderText = "固定工资";
            this.grdMain.Columns[this.HBasePayCol].HeaderText = "基本工资";
            this.grdMain.Columns[this.HWorkTimesCol].HeaderText = "工时";
            this.grdMain.Columns[this.HPayTotalCol].HeaderText = "工资合计";
            this.grdMain.Columns[this.HSubsidyTotalCol].HeaderText = "补贴合计";
            this.grdMain.Columns[this.HDeuctTotalCol].HeaderText = "扣款合计";
            this.grdMain.Columns[this.HShoudPayCol].HeaderText = "应发工资";
            this.grdMain.Columns[this.HInsuranceCol].HeaderText = "保险";
            this.grdMain.Columns[this.HTaxBeforeCol].HeaderText = "税前工资";
            this.grdMain.Columns[this.HTaxCol].HeaderText = "个人所得税";
            this.grdMain.Columns[this.HRelPayCol].HeaderText = "实发工资";
            this.grdMain.Columns[this.HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[this.HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[this.HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[this.HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[this.HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[this.HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[this.HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[this.HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[this.HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[this.HCloseTypeCol].HeaderText = "手工关闭";
            this.grdMain.Columns[this.HPayStatusCol].HeaderText = "支付状态";
            this.grdMain.Columns[this.HPayRemarkCol].HeaderText = "支付备注";
            this.grdMain.Columns[this.HUnPayRemarkCol].HeaderText = "未付原因";
            this.grdMain.Columns[this.HSumCol].HeaderText = "合计";
            //隐藏列
            this.grdMain.Columns[this.HTagCol].Visible = false;
            // The IDs, the row tag and the sum column stay hidden, but Sub_SaveBill still reads
            // the ID cells.
            this.grdMain.Columns[this.HEmpIDCol].Visible = false;
            this.grdMain.Columns[this.HPostIDCol].Visible = false;
            this.grdMain.Columns[this.HEntryIDCol].Visible = false;
            this.grdMain.Columns[this.HSumCol].Visible = false;

            //可编辑列，合计列
            string sCols = this.HEmpNumberCol.ToString();
            string sSumCols = "";
            // The loop relies on HPiecePayCol through HRelPayCol being consecutive. Example: with
            // the indices above, sCols becomes "3,8,9,...,20,21" (employee number, thirteen pay
            // columns, remark) and sSumCols becomes "8,9,...,20". The ternary keeps a leading
            // comma out of sSumCols; sCols already starts with a value.
            for (int i = this.HPiecePayCol; i <= this.HRelPayCol; i++)
            {
                sCols = sCols + "," + i.ToString();
                sSumCols = sSumCols + (sSumCols == "" ? "" : ",") + i.ToString();
            }
            sCols = sCols + "," + this.HRemarkCol.ToString();
            // Hands both lists to oSumGrid, which CellBeginEdit consults through AllowEdit when a
            // cell is about to be edited.
            Xt_BaseBillFun.initGridLast(sCols, sSumCols, this.oSumGrid);
        }

        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// Accepts every cell and marks oSumGrid as no longer editing.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iRow;
            int iCol;
            iRow = oCell.Row;
            iCol = oCell.Col;
            this.oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int Col = 0;

            return true;
        }

        /// <summary>
        /// Handles keys from the cell editor and double-clicks. It does nothing unless grdStatus is
        /// true (new or edit mode), and it marks oSumGrid as editing before acting.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            if (grdStatus == false)
                return;
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // Only the employee-number column reacts. Any other column just falls through to
                // break.
                case 118://F7
                    if (sCol == this.HEmpNumberCol )
                    {
                        // RefreshView's result decides between filling and clearing the employee
                        // cells of the row.
                        oView.WherePart = "";

                        if (oView.RefreshView())
                        {
                            // The pick's HItemID is read from oModel and looked up again, and the
                            // record found in omodel fills ID, number and name. The editor text is
                            // set too, so the value the editor commits at the end of the edit is
                            // the chosen number.
                            if (oView.GetInfoByID(oView.oModel.HItemID))
                            {
                                this.grdMain.Rows[sRow].Cells[this.HEmpIDCol].Value = oView.omodel.HItemID.ToString();
                                this.grdMain.Rows[sRow].Cells[this.HEmpNumberCol].Value = oView.omodel.HNumber;
                                this.grdMain.Rows[sRow].Cells[this.HEmpNameCol].Value = oView.omodel.HName;
                                oEdit.Text = oView.omodel.HNumber;
                            }
                            else
                            {
                                // A failed lookup clears all three cells, so the row no longer
                                // counts as having an employee when saving.
                                this.grdMain.Rows[sRow].Cells[this.HEmpIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[this.HEmpNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[this.HEmpNameCol].Value = "";
                            }
                        }
                        else
                        {
                            this.grdMain.Rows[sRow].Cells[this.HEmpIDCol].Value = 0;
                            this.grdMain.Rows[sRow].Cells[this.HEmpNumberCol].Value = "";
                            this.grdMain.Rows[sRow].Cells[this.HEmpNameCol].Value = "";
                        }
                    }
                    break;
                case 117:

                    int j = sCol;
                    break;

            }
        }

        // 检测是否为空行
        private bool IsNullRow(int Row)
        {
            // A row counts as empty by the employee ID column alone, which matches the filter
            // Sub_SaveBill uses.
            return Xt_BaseBillFun.IsNullRow(Row, this.HEmpIDCol, this.grdMain);
        }
        

        #endregion


        #region

        // 控制表头的输入
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Uses the current cell's column rather than the event's. A true result from AllowEdit
            // cancels the edit, so the test works as a block on this column in this mode.
            int Col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, this.oSumGrid, Col) == true)
            {
                e.Cancel = true;
            }
        }

        // 滚动条
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps grdSum aligned with grdMain after scrolling and shows the current row.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        // 单元格清除
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are recomputed after each edit.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            RowCount(e.RowIndex, 0);
            // DataGridView reuses its editing control, so the KeyDown handler added when the
            // editor is shown must be removed here. Otherwise each later key would be handled once
            // for every earlier edit.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        // 无编辑状态检查
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In browse mode nothing is recomputed.
            if (grdStatus == false)
                return;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (CheckGridRow(this.oSumGrid.OldCell.Row) == false)
            { 
            }
        }

        // 双击职员代码列：同 F7 选择职员
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // BeginEdit(true) must succeed first, so a double-click that AllowEdit blocks does
            // nothing. When it succeeds, EditingControlShowing has already stored the editor,
            // which Sub_GridKey then updates as if F7 had been pressed.
            if (e.RowIndex >= 0 && e.ColumnIndex == this.HEmpNumberCol && this.grdMain.BeginEdit(true))
            {
                Sub_GridKey(118, e.RowIndex, e.ColumnIndex, this.EditingControl);
            }
        }

        // 列宽改换
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column and row-header width changes both resync grdSum so its totals stay under the
            // matching columns.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// The grid's current text editor, set when it is shown and cleared at the end of each
        /// edit. Sub_GridKey and ProcessCmdKey write employee numbers through it.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;
       
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked, so keys in other editor types never reach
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
            // Passes the raw key value (F7 arrives as 118) with the current row and column.
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }


        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        #endregion

        /// <summary>
        /// Preview: the user picks a template in Gy_OpenTmp, and only an OK result builds the
        /// report from that file and opens the preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }


        #region


        /// <summary>
        /// Fills the header fields before records are posted, so these names must exist in the
        /// chosen template. The date uses DateTime.ToString, so it prints in the current culture's
        /// full date-and-time form.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;

            
        }
        /// <summary>
        /// Rows are sent to the report by Utility.FillRecordToReport from grdMain, with the hidden
        /// grdPrint as its second grid and the employee ID column as key.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);
        }
        #endregion
        
        /// <summary>
        /// Opens the template dialog for this module and does nothing with the result.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }

        /// <summary>
        /// Same flow as preview, but an OK result prints through Report.Print.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Builds a fresh report for each preview or print, loads the chosen template file and
        /// hooks the two data events. Report is only set after this has run.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Picks a group through the group view. On a pick it sets the name and ID, otherwise it
        /// blanks the text; either way it then offers to load that group's employees.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oView = new DAL.ClsGy_Group_View();
            if (oView.RefreshView())
            {
                this.txtHGroupID.Text = oView.oModel.HName;
                this.txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHGroupID.Text = "";
            }
            // Runs even when no group was picked, using whatever ID the Tag still holds.
            Sub_LoadEmployee();
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including the ones made by the lookups in this file.
            ClsPub_BLL.Sub_ClearText(txtHGroupID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // The department picker fills txtHDeptID directly.
            ClsBaseSelect.SetTextByDept(this.txtHDeptID, false);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        /// <summary>
        /// Enter opens the drop-down department picker at the point that SetXY computes from the
        /// form, P1, gbUp and the text box.
        /// </summary>
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            int x = 0;
            int y = 0;
            if (e.KeyCode == Keys.Enter)
            {
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHDeptID, ref x, ref y);
                ClsBaseDownSelect.SetTextByDept(this.txtHDeptID, x, y);
            }
        }

        /// <summary>
        /// Same as the department box, but after the drop-down pick it also offers to load the
        /// group's employees.
        /// </summary>
        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            int x = 0;
            int y = 0;
            if (e.KeyCode == Keys.Enter)
            {
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHGroupID, ref x, ref y);
                ClsBaseDownSelect.SetTextByGroup(this.txtHGroupID, x, y);
                Sub_LoadEmployee();
            }
        }

        #region 回车切换

        bool enterkey = false;
        /// <summary>
        /// Intercepts Enter while a grid cell is being edited. In any column but the employee
        /// number, Enter is swallowed. In that column, the typed text goes to a drop-down employee
        /// picker placed near the cell, and the chosen employee's number and name are written back.
        /// Keys other than Enter, and Enter outside edit mode, go to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref   Message msg, Keys keyData)
        {
            //判断是否是回车键
            enterkey = false;
            if (keyData == Keys.Return)
            {
                if (this.grdMain.IsCurrentCellInEditMode == true)
                {
                    enterkey = true;
                    //判断是否是网格最后一行
                    if (this.grdMain.CurrentCell.RowIndex == this.grdMain.Rows.Count - 1)
                    {
                    }
                    else
                    {
                    }
                    // Returning true marks the key as handled, so the grid does not move to the
                    // next row.
                    if (this.grdMain.CurrentCell.ColumnIndex != this.HEmpNumberCol)
                    {
                        return true;
                    }


                    #region 显示或者隐藏窗体
                    // Places the picker near the cell. Starting from 40 pixels, it adds the height
                    // of each shown row from the current row up to row 1, and the width of each
                    // shown column from the current one down to column 1. Example: on row 3 with
                    // rows 1 to 3 shown at 23 pixels each, frmh is 40 + 69 = 109.
                    int frmh = 40;
                    int frmw = 40;
                    for (int i = this.grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (this.grdMain.Rows[i].Displayed == true)
                        {
                            frmh = frmh + this.grdMain.Rows[i].Height;
                        }
                    }
                    for (int j = this.grdMain.CurrentCell.ColumnIndex; j > 0; j--)
                    {
                        if (this.grdMain.Columns[j].Displayed == true)
                        {
                            frmw = frmw + this.grdMain.Columns[j].Width;
                        }
                    }
                    // Both offsets start from the form's own location, and 35 more pixels are
                    // added below the summed row heights.
                    int height = this.Location.Y + this.grdMain.Location.Y + frmh + 35;
                    int width = this.Location.X + this.grdMain.Location.X + frmw;


                    // The edit has not been committed yet, so the editor text is copied into the
                    // cell first and txtstr then reflects what the user typed.
                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value = this.EditingControl.Text;
                    string txtstr = ClsPub.isStrNull(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value);


                    // SetGridByEmp gets the typed text, the row, the employee ID column and the
                    // picker position. Afterwards, a nonzero ID in that row means an employee was
                    // chosen.
                    ClsBaseDownSelect.SetGridByEmp(this.grdMain, txtstr, this.grdMain.CurrentRow.Index,this.HEmpIDCol, width, height);

                    // The chosen ID is looked up to write the stored number and name. The editor
                    // text is reset to the number, so the edit keeps it when it ends.
                    if (ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.HEmpIDCol].Value) != 0)
                    {
                        DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
                        if (oView.GetInfoByID(ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.HEmpIDCol].Value)) == true)
                        {
                            this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.HEmpNumberCol].Value = oView.omodel.HNumber;
                            this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.HEmpNameCol].Value = oView.omodel.HName;
                            this.EditingControl.Text = this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                           
                        }
                    }
                    #endregion

                    // Enter is consumed in this column as well, so the cell stays in edit mode
                    // after a pick.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref   msg, keyData);
        }
        #endregion

        /// <summary>
        /// The entries of the qt drop-down forward to the same Sub_ methods as the toolbar.
        /// Sub_OperStatus never enables or disables them, so only the guards inside those methods
        /// stop invalid actions.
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
        /// Opens the column-hiding dialog keyed by the form Name, then applies the stored
        /// hidden-column settings to grdMain through ClsPub.HideGridView.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oView = new BLL.Gy_GridView_Hide();
            oView.KeyItem = this.Name;
            oView.oGrd = this.grdMain;
            oView.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// Fills the grid with the employees of the selected group. If row 0 already holds an
        /// employee, the user must confirm the overwrite, and Cancel keeps the grid as it is.
        /// </summary>
        private void Sub_LoadEmployee()
        {
            if (ClsPub.isLong(this.grdMain.Rows[0].Cells[this.HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            } 

            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Post_View oPostView = new DAL.ClsGy_Post_View();
            // The grid is rebuilt through initGrid before any row is written, as in Sub_ClearBill.
            this.initGrid();
            int Row = 0;
            // Employees are read for the ID in the group Tag and written from row 0 down, one per
            // row, with the tag column set to "*". Post ID and name are filled only when the post
            // lookup succeeds.
            if (oView.GetInfoByGroup(ClsPub.isLong(this.txtHGroupID.Tag)) == true)
            {
                foreach (Model.ClsGy_Employee_Model model in oView.oEmpList)
                {
                    this.grdMain.Rows[Row].Cells[HTagCol].Value = "*";
                    this.grdMain.Rows[Row].Cells[this.HEmpIDCol].Value = model.HItemID.ToString();
                    this.grdMain.Rows[Row].Cells[this.HEmpNameCol].Value = model.HName.ToString();
                    this.grdMain.Rows[Row].Cells[this.HEmpNumberCol].Value = model.HNumber.ToString();
                    this.grdMain.Rows[Row].Cells[this.HEmpTypeCol].Value = model.HEmpType.ToString();

                    if (oPostView.GetInfoByID(model.HPostID))
                    {
                        this.grdMain.Rows[Row].Cells[this.HPostIDCol].Value = oPostView.omodel.HItemID.ToString();
                        this.grdMain.Rows[Row].Cells[this.HPostNameCol].Value = oPostView.omodel.HName;
                    }
                    Row++;
                }
            }
        }

        /// <summary>
        /// Calculates pay for each row that has an employee. It runs the h_p_Pay_GetPayMent
        /// procedure for the bill's year, month and employee, then copies each result column into
        /// the grid column whose header text matches its caption.
        /// </summary>
        private void js_Click(object sender, EventArgs e)
        {
            DataSet DataSetPost;
            SQLHelper.ClsCN cn = new ClsCN();
            for (int i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[this.HEmpIDCol].Value) != 0)
                {
                    // Year and month come from dtpHDate, not from cmbYear and cmbPeriod. The call
                    // text is the procedure name followed by year, month and employee ID,
                    // separated by commas; for example, month 3 and employee 15 end the text with
                    // ",3,15".
                    DataSetPost = cn.RunProcReturn("exec h_p_Pay_GetPayMent " + dtpHDate.Value.Year.ToString() + "," + dtpHDate.Value.Month.ToString() + ","
                        + ClsPub.isLong(this.grdMain.Rows[i].Cells[this.HEmpIDCol].Value).ToString(), "Gy_Value");

                    // A null or empty result for any employee ends the whole calculation, so the
                    // rows below it keep their earlier values.
                    if (DataSetPost == null || DataSetPost.Tables[0].Rows.Count == 0)
                    {
                        return;
                    }
                    // Each result column is compared with every grid column, caption against
                    // header text. On a match, the first result row's value, rounded through
                    // isDoule with 2, goes into that cell. Example: a result column captioned 实发工资
                    // fills HRelPayCol.
                    for (int j = 0; j <= DataSetPost.Tables[0].Columns.Count - 1; j++)
                    {
                        for (int k = 0; k <= this.grdMain.ColumnCount - 1; k++)
                        {
                            if (ClsPub.isStrNull(DataSetPost.Tables[0].Columns[j].Caption) == ClsPub.isStrNull( this.grdMain.Columns[k].HeaderText))
                            {
                                this.grdMain.Rows[i].Cells[k].Value = ClsPub.isDoule(DataSetPost.Tables[0].Rows[0][j],2);
                                RowCount(i, 0);
                            }
                        }
                        
                    }
                }
            }
        }
    }
}
