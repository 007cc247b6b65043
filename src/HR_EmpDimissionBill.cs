/*
 * Drives a single-bill edit form for the 离职申请单 bill. The header controls in gbUp are read into a
 * fresh BillNew on save and filled from BillOld when a stored bill is shown, while
 * BillOld.omodel.HInterID names the bill that navigation, check, close, void and the lz action
 * work on. BillStatus (查询, 增加 or 修改) is the shared mode, and Sub_OperStatus turns it, together
 * with the audit labels in panel2, into enabled toolbar buttons, a status picture and an editable
 * or locked header. Each state-changing action runs the same chain: a right check through
 * ClsPub.Security_Log, a period check on dtpHDate through Xt_BaseBillFun.Fun_AllowYearPeriod_Pay,
 * a rule check on BillOld, the DAL call by HInterID, then Sub_ShowBill to reload. Nothing is
 * loaded in the constructor or Load; the one-shot timer1 tick either shows BillOld or starts a new
 * bill, and the employee, department and post boxes keep the chosen record's ID as a string in Tag
 * and its name in Text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using Model;
using DAL;
using BLL;
using gregn6Lib;
namespace PayM
{
    public partial class HR_EmpDimissionBill : Form
    {
        #region ecList Col 
        /// <summary>
        /// Column indexes of grdMain. initGrid gives columns 1 and 3 to 12 their titles at these
        /// same positions and hides 0 and 2, and Load sets oSumGrid.NoCol to 1, the HSnoCol
        /// position. initGrid creates 16 columns, so columns 13 to 15 exist without a constant
        /// here.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEntryIDCol = 2;
        public const short HRemarkCol = 3;
        public const short HSourceInterIDCol = 4;
        public const short HSourceEntryIDCol = 5;
        public const short HSourceBillNoCol = 6;
        public const short HSourceBillTypeCol = 7;
        public const short HRelationQtyCol = 8;
        public const short HRelationMoneyCol = 9;
        public const short HCloseManCol = 10;
        public const short HEntryCloseDateCol = 11;
        public const short HCloseTypeCol = 12;
        #endregion

        /// <summary>
        /// Passed as sBillName to BLL.Gy_OpenTmp by the set, dy and yl handlers when a print
        /// template is chosen.
        /// </summary>
        public const string ModName = "2311";
        /// <summary>
        /// Used as the window title and the lblCaption text on Load, and as sBillModel for the
        /// template dialog.
        /// </summary>
        public const string ModCaption = "离职申请单";
        public const string ModRightName = "HR_EmpDimissionBill";
        /// <summary>
        /// Right names handed to ClsPub.Security_Log. The Edit right guards add, edit, save and
        /// lz_Click; Check guards both check and reverse check; Close guards Sub_CloseBill and
        /// Sub_Cancel; Delete guards delete; Drop guards void and its reversal.
        /// </summary>
        public const string ModRightNameEdit = "HR_EmpDimissionBill_Edit";
        public const string ModRightNameCheck = "HR_EmpDimissionBill_Check";
        public const string ModRightNameClose = "HR_EmpDimissionBill_Close";
        public const string ModRightNameDelete = "HR_EmpDimissionBill_Delete";
        public const string ModRightNameDrop = "HR_EmpDimissionBill_Drop";
        public const string ModRightNameMoney = "HR_EmpDimissionBill_Money";
        public const string ModRightNameQty = "HR_EmpDimissionBill_Qty";

        /// <summary>
        /// Target of saving. Sub_AddBill and Sub_SaveBill replace it with a new object,
        /// Sub_SaveBill fills its omodel from the controls, and its BillType also feeds
        /// ClsPub.CreateBillCode when a new bill number is generated.
        /// </summary>
        public DAL.ClsHR_EmpDimissionBill BillNew = new DAL.ClsHR_EmpDimissionBill();
        /// <summary>
        /// The bill currently shown. Its omodel.HInterID is the key for ShowBill, DeleteBill,
        /// CheckBill and the other DAL actions, and the navigation methods move it from bill to
        /// bill. Sub_AddBill, Sub_First, Sub_Last and Sub_DeleteBill replace it with a new object.
        /// </summary>
        public DAL.ClsHR_EmpDimissionBill BillOld = new DAL.ClsHR_EmpDimissionBill();
        /// <summary>
        /// Set after every successful save, delete, check, close, void or reversal, and after a
        /// failed delete.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Form mode, read by Sub_OperStatus, timer1_Tick, Sub_AbandonBill, Sub_AllowSave and
        /// Sub_SaveBill. Viewing, navigation, delete and save set it to 查询; add, copy and form
        /// closing set it to 增加; Sub_EditBill sets it to 修改.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// True only in the 增加 and 修改 states, as set by Sub_OperStatus. grdMain_CellBeginEdit
        /// passes it to Xt_BaseBillFun.AllowEdit, and grdMain_CellLeave returns at once while it is
        /// false.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// Couples grdMain with the grdSum totals row. Load wires both grids into it, and the
        /// scroll, width and edit handlers call Xt_BaseBillFun.SetSumGrid on it to keep grdSum
        /// lined up.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();
        /// <summary>
        /// Built anew by Sub_SetReport for each preview or print. It stays null until the first
        /// one, and ReportBeforePostRecord reaches it through the report's own event.
        /// </summary>
        private GridppReport Report;
        
        /// <summary>
        /// Only builds the controls. timer1 is created enabled, so the first bill is loaded by
        /// timer1_Tick from the message loop rather than here.
        /// </summary>
        public HR_EmpDimissionBill()
        {
            InitializeComponent();
        }

        #region Function
        /// <summary>
        /// Empties the header and audit area, both for a new bill and before a stored one is shown.
        /// Xt_BaseBillFun.Sub_ClearBill resets the controls in gbUp, the maker label gets the
        /// current user name, every other audit label is blanked and grdMain is rebuilt.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            // Sub_ShowBill calls this method first and then overwrites the maker with the stored
            // HMaker, so the current user only remains for a new bill.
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
            // Rebuilding on each clear resets grdMain to its 16 titled columns.
            initGrid();
        }

        /// <summary>
        /// Puts the shown bill into the 修改 state after six checks in order: the Edit right, an open
        /// period for dtpHDate, a fresh reload of BillOld, no checker, HBillStatus not above 1, and
        /// Xt_BaseBillFun.Fun_AllowEditBill. Any failed check shows a prompt and returns with
        /// BillStatus unchanged.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))  return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            // The period is judged from the date shown in dtpHDate. The year and period it returns
            // are not used here.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            // Reloading by HInterID makes the checks below use the stored bill rather than the
            // values read when it was last shown. The reloaded values are not copied back into the
            // controls, so the edit starts from what is already on screen.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref strErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // An empty HChecker string is what marks a bill as unchecked throughout this form.
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许修改", "提示");
                return;
            }
            this.BillStatus = ClsPub.Enum_BillStatus.修改;
            this.Sub_OperStatus();
            // The updater label shows the current user at once. After a 修改 save the stored
            // HUpDater is not redisplayed, because Sub_SaveBill does not call Sub_ShowBill in that
            // case.
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number is locked while editing, so Sub_SaveBill writes back the number that
            // was shown.
            this.txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Deletes the shown bill after the same right, period, reload, checker, HBillStatus and
        /// helper checks as Sub_EditBill, plus an OK/Cancel confirmation, and then moves the form
        /// to a neighbouring bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref strErrInfo))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            // DeleteBill is keyed by HInterID and writes its failure reason into the shared
            // ClsPub.sExeReturnInfo, which the prompt then shows.
            if (!this.BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // BillChange is raised on this failure path as well as on success.
                this.BillChange = true;
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            MessageBox.Show("删除成功", "提示");
            this.BillChange = true;
            // A fresh BillOld drops the deleted bill. Sub_Next and Sub_Prev then look up the
            // neighbours of the bill number still in txtHBillNo, and an HInterID of 0 afterwards
            // is taken to mean nothing was found.
            this.BillOld = new DAL.ClsHR_EmpDimissionBill();
            // Example: with bill numbers A, B and C and B deleted, Sub_Next shows C. Had C been
            // deleted, Sub_Next finds nothing and Sub_Prev shows B. The form is only cleared when
            // both lookups fail.
            this.Sub_Next();
            if (this.BillOld.omodel.HInterID == 0)
            {
                this.Sub_Prev();
            }
            if (this.BillOld.omodel.HInterID == 0)
            {
                this.Sub_ClearBill();
            }
            // The form ends in the 查询 state even when it was cleared, so the header stays locked
            // until add is pressed.
            this.BillStatus = ClsPub.Enum_BillStatus.查询;
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Stores the current grdMain column layout under this form's Name. mrlk_Click restores the
        /// default layout, and FormClosing saves the layout again.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain,this.Name);
        }

        /// <summary>
        /// Adds a grid row through oSumGrid. The AddRow and DelRow buttons are created hidden,
        /// though Sub_OperStatus still switches their Enabled state.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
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


        /// <summary>
        /// Acts only in the 增加 or 修改 state, and only after an OK confirmation. It then calls
        /// Sub_First, so the form lands on the first stored bill, or on a new bill when none
        /// exists, not on the bill that was being edited.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((this.BillStatus == ClsPub.Enum_BillStatus.增加) || (this.BillStatus == ClsPub.Enum_BillStatus.修改))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this.Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a 1-pixel gray line under each of the ten audit labels in panel2, using a Graphics
        /// created for panel2 and disposed at the end. Each line runs along the label's bottom edge
        /// in panel2 coordinates: txtHMaker at (104, 14) with size 98 by 15 gives a line from (104,
        /// 29) to (202, 29).
        /// </summary>
        private void HR_EmpDimissionBill_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = this.panel2.CreateGraphics();
            System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Gray);
            myPen.Width = 1;
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new System.Drawing.Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new System.Drawing.Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new System.Drawing.Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new System.Drawing.Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new System.Drawing.Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new System.Drawing.Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new System.Drawing.Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new System.Drawing.Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new System.Drawing.Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new System.Drawing.Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            myPen.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Swaps the image in pic1 and disposes the previous one unless it is the same object.
        /// Sub_OperStatus loads a new image from disk on each status change, and Image.FromFile
        /// keeps the file open until the image is disposed, so disposing here releases each earlier
        /// image and its file. Passing null clears pic1 and disposes the old image.
        /// </summary>
        private void Sub_SetPicImage(System.Drawing.Image oImage)
        {
            System.Drawing.Image oOld = this.pic1.Image;
            this.pic1.Image = oImage;
            if (oOld != null && oOld != oImage) oOld.Dispose();
        }

        /// <summary>
        /// Connects oSumGrid to grdMain and grdSum so they are in place before the first timer1
        /// tick reaches initGrid, which passes oSumGrid to Xt_BaseBillFun.initGridLast. NoCol 1 is
        /// the HSnoCol position.
        /// </summary>
        private void HR_EmpDimissionBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Loads the first stored bill into a fresh BillOld and shows it. If GetFirstBill returns
        /// false the form starts a new bill instead, so an empty table opens straight into the 增加
        /// state when the user has the Edit right.
        /// </summary>
        private void Sub_First()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.查询;
            this.BillOld = new DAL.ClsHR_EmpDimissionBill();
            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }

        /// <summary>
        /// Looks up the bill before the number currently in txtHBillNo, using the existing BillOld.
        /// BillStatus becomes 查询 even if nothing is found; the buttons are only reset through
        /// Sub_ShowBill, when a bill loads.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.查询;
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Mirror of Sub_Prev in the other direction. Sub_DeleteBill relies on it to step away from
        /// a deleted bill.
        /// </summary>
        private void Sub_Next()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.查询;
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Like Sub_First but with no fallback. When no bill exists nothing is shown, and the
        /// screen keeps its previous contents.
        /// </summary>
        private void Sub_Last()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.查询;
            this.BillOld = new DAL.ClsHR_EmpDimissionBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the shown bill. The order is the Check right, an open period for dtpHDate,
        /// Xt_BaseBillFun.Fun_AllowCheckBill on BillOld as it is in memory, then CheckBill by
        /// HInterID. The Sub_ShowBill call afterwards reloads the bill, so the checker label fills
        /// and Sub_OperStatus turns sh off and turns qsh, gb and the Checked.jpg picture on.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许审核", "提示");
                return;
            }
            if (!this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillChange = true;
            this.Sub_ShowBill();
        }

        /// <summary>
        /// Reverses a check under the same Check right. After success, the reload empties the
        /// checker label and Sub_OperStatus returns the bill to its unchecked buttons.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许反审核", "提示");
                return;
            }
            if (!this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillChange = true;
            this.Sub_ShowBill();
        }

        /// <summary>
        /// Closes the bill under the Close right. After the reload, a non-empty close-man label
        /// puts Sub_OperStatus into its closed branch, which enables only hf among sh, qsh, gb and
        /// hf and shows Closed.jpg.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许关闭", "提示");
                return;
            }
            if (!this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillChange = true;
            this.Sub_ShowBill();
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose, guarded by the Close right rather than a
        /// separate one, and then reloads it.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许恢复", "提示");
                return;
            }
            if (!this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillChange = true;
            this.Sub_ShowBill();
        }

        /// <summary>
        /// Voids the bill under the Drop right. Once the reload fills the delete-man label,
        /// Sub_OperStatus turns off the edit, check and close buttons, turns zc on and shows
        /// Deleted.jpg, whatever the checked or closed state.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许作废", "提示");
                return;
            }
            if (!this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillChange = true;
            this.Sub_ShowBill();
        }

        /// <summary>
        /// Undoes a void under the same Drop right through AbandonCancelltion, then reloads so that
        /// the void overlay in Sub_OperStatus no longer applies.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) return;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return;
            }

            string strErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref strErrInfo))
            {
                MessageBox.Show(strErrInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (!this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.BillChange = true;
            this.Sub_ShowBill();
        }

        /// <summary>
        /// Each toolbar handler calls exactly one Sub_ method. Which buttons can be pressed at all
        /// is decided by Sub_OperStatus.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.Sub_AddBill();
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
        /// Closing runs HR_EmpDimissionBill_FormClosing, which saves the grid layout; no
        /// unsaved-change prompt is shown.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Locks or unlocks every header control at once through gbUp, and colours grdMain with
        /// ClsPub.EditColor or ClsPub.ViewColor to match.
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

        /// <summary>
        /// Starts a new bill from the one on screen. All header values stay, a new bill number is
        /// generated, and the audit labels are reset with the current user as maker. BillOld is not
        /// replaced, but Sub_SaveBill only copies its HInterID in the 修改 and 红字 states, so saving
        /// in 增加 goes through AddBill as a separate bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.增加;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo,true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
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

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Runs the DAL DimissionBill action on the shown bill after the Edit right check and a
        /// reload by HInterID. The stored bill must be checked and neither closed nor voided. The
        /// result is only reported in a prompt: no period check is made, BillChange is not set and
        /// the screen is not reloaded.
        /// </summary>
        private void lz_Click(object sender, EventArgs e)
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            string strErrInfo = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref strErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // These three tests read the reloaded omodel, so a bill that was checked, closed or
            // voided after it was displayed is judged by its stored state.
            if (this.BillOld.omodel.HChecker == "")
            {
                MessageBox.Show("此单据还未审核，不允许离职", "提示");
                return;
            }
            if (this.BillOld.omodel.HCloseMan != "")
            {
                MessageBox.Show("此单据已关闭，不允许离职", "提示");
                return;
            }
            if (this.BillOld.omodel.HDeleteMan != "")
            {
                MessageBox.Show("此单据已作废，不允许离职", "提示");
                return;
            }
            if (this.BillOld.DimissionBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("离职成功!","提示");
            }
            else
            {
                MessageBox.Show("离职失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// One-shot start-up: disabling the timer first makes the load run once. No Interval is
        /// set, so the WinForms default of 100 ms applies. In the 查询 state the bill whose HInterID
        /// is already in BillOld is shown; any other state starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            if (this.BillStatus == ClsPub.Enum_BillStatus.查询)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Sets BillStatus to 增加 and saves the grdMain column layout. e.Cancel is never set, so the
        /// form always closes, and an unsaved bill is dropped without a prompt.
        /// </summary>
        private void HR_EmpDimissionBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.增加;
            Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
        }
        #endregion

        /// <summary>
        /// Starts a new bill under the Edit right. It creates fresh BillNew and BillOld objects,
        /// enters the 增加 state with an unlocked header, clears the fields, and puts a bill number
        /// from ClsPub.CreateBillCode into the now editable number box, which gets the focus.
        /// Without the right it returns before anything changes.
        /// </summary>
        private void Sub_AddBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            this.BillNew = new DAL.ClsHR_EmpDimissionBill();
            this.BillOld = new DAL.ClsHR_EmpDimissionBill();
            this.BillStatus = ClsPub.Enum_BillStatus.增加;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus to the toolbar, the picture and the header lock. It first clears pic1
        /// through Sub_SetPicImage so the old image is disposed; the later direct pic1.Image = null
        /// assignments therefore have nothing left to release.
        /// </summary>
        public void Sub_OperStatus()
        {
            this.Sub_SetPicImage(null);
            switch (this.BillStatus)
            {
                    #region 查询
                case ClsPub.Enum_BillStatus.查询:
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
                    this.lz.Enabled = true;
                    // The 查询 branch reads state from the audit labels, not from BillOld, so
                    // Sub_ShowBill must fill them before calling here. An empty checker means
                    // unchecked, a checker with no close-man means checked, and any other case
                    // reaching the last branch is treated as closed.
                    if (this.txtHChecker.Text.Trim() == "")
                    {//未审核
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.gb.Enabled = false;
                        this.hf.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {//已审核，未关闭
                        // Example: with the checker filled and the close-man and delete-man empty,
                        // sh is off, qsh and gb are on, hf is off, and xg and sc are off. The void
                        // test below then leaves zf on and zc off, and Checked.jpg is shown.
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.gb.Enabled = true;
                        this.hf.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        // Image.FromFile reads from the Pic folder under ClsPub.AppPath and throws
                        // if the file is missing.
                        this.Sub_SetPicImage(System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {//已关闭
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.gb.Enabled = false;
                        this.hf.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        this.Sub_SetPicImage(System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // The void test comes after the check and close branch and overrides it. A
                    // voided bill that was also checked ends with every edit, check and close
                    // button off and zc on, and Deleted.jpg replaces Checked.jpg.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        this.zf.Enabled = true;
                        this.zc.Enabled = false;
                    }
                    else
                    {
                        this.zf.Enabled = false;
                        this.zc.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;

                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.gb.Enabled = false;
                        this.hf.Enabled = false;
                        this.pic1.Visible = true;
                        this.Sub_SetPicImage(System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Viewing is always read-only, whatever the bill's state.
                    this.Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;
                #endregion
                #region 增加
                // Among the buttons this method sets, only bc, fq, AddRow, DelRow and tc stay
                // enabled while adding. Navigation, copy, lz and every check, close and void
                // button are off.
                case ClsPub.Enum_BillStatus.增加:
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
                    this.gb.Enabled = false;
                    this.hf.Enabled = false;
                    this.zf.Enabled = false;
                    this.zc.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.lz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                #endregion
                #region 修改
                // Same as 增加 except that lz is not set here, so it keeps the value the 查询 branch
                // gave it before Sub_EditBill switched states.
                case ClsPub.Enum_BillStatus.修改:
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
                    this.gb.Enabled = false;
                    this.hf.Enabled = false;
                    this.zf.Enabled = false;
                    this.zc.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Pre-save checks. An employee must be chosen, and IsExistBillNo, which also receives the
        /// mode and BillOld's HInterID, must not report the bill number as already existing. A
        /// failure shows a prompt and returns false.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // The Tag holds the chosen employee ID as text and becomes 0 when nothing is chosen,
            // for example after the box is blanked and txtHEmpID_TextChanged resets it.
            // ClsPub.isLong turns it back into a number.
            if (ClsPub.isLong(this.txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            bool NullGrid = true;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    NullGrid = true;
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Reloads BillOld by HInterID and writes every stored field into the controls; if the
        /// reload fails, its message is shown and the screen keeps what it had. Employee,
        /// department and post IDs are resolved to names through their view classes, and a lookup
        /// that fails leaves that box as Sub_ClearBill left it.
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDep = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing comes after the successful reload, so a failed reload never blanks the
            // form.
            this.Sub_ClearBill();
            if (oEmp.GetInfoByID(this.BillOld.omodel.HEmpID))
            {
                this.txtHEmpID.Text = oEmp.omodel.HName;
                // The name goes to Text and the ID to Tag; Sub_SaveBill reads the ID back from
                // Tag.
                this.txtHEmpID.Tag = oEmp.omodel.HItemID.ToString();
            }
            if (oDep.GetInfoByID(this.BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = oDep.omodel.HName;
                this.txtHDeptID.Tag = oDep.omodel.HItemID.ToString();
            }
            if (oPost.GetInfoByID(this.BillOld.omodel.HPostID))
            {
                this.txtHPostID.Text = oPost.omodel.HName;
                this.txtHPostID.Tag = oPost.omodel.HItemID.ToString();
            }
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            // Assigning DateTimePicker.Value throws when the stored date lies outside the picker's
            // MinDate to MaxDate range.
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.dtpHInComDate.Value = this.BillOld.omodel.HInComDate;
            this.cmbHDimissionType.Text = this.BillOld.omodel.HDimissionType;
            this.txtHBlighty.Text = this.BillOld.omodel.HBlighty;
            this.dtpHDimissionDate.Value = this.BillOld.omodel.HDimissionDate;
            this.txtHExplanation.Text = this.BillOld.omodel.HExplanation;
            this.txtHDeptAdvice.Text = this.BillOld.omodel.HDeptAdvice;
            this.txtHAssManagerAdvice.Text = this.BillOld.omodel.HAssManagerAdvice;
            this.txtHGManagerAdvice.Text = this.BillOld.omodel.HGManagerAdvice;
            this.txtHInnerBillNo.Text = this.BillOld.omodel.HInnerBillNo;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            // The audit labels are filled last and Sub_OperStatus runs after them, because its 查询
            // branch chooses the buttons from these labels.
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
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Saves the header as a new bill in 增加, or over the shown one in any other state, and
        /// returns true on success. The order is the Edit right, an open period for dtpHDate, a
        /// fresh BillNew, Sub_AllowSave, copying the controls into BillNew.omodel, then AddBill or
        /// ModifyBill. Each failure shows a prompt and returns false with BillStatus unchanged.
        /// </summary>
        private bool Sub_SaveBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return false;

            string err = "";
            int thisYear = 0;
            int thisPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref thisYear, ref thisPeriod, ref err))
            {
                MessageBox.Show(err, "提示");
                return false;
            }

            this.BillNew = new DAL.ClsHR_EmpDimissionBill();
            this.lblCaption.Focus();
            if (!Sub_AllowSave()) return false;

            // Only 修改 and 红字 carry over BillOld's HInterID. In 增加 the new object keeps its own
            // HInterID, which is how a copied bill is saved separately.
            if (this.BillStatus == ClsPub.Enum_BillStatus.修改) this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            else if (this.BillStatus == ClsPub.Enum_BillStatus.红字) this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            // Year and period come from Fun_AllowYearPeriod_Pay for the same dtpHDate value that
            // is stored as HDate.
            this.BillNew.omodel.HYear = thisYear;
            this.BillNew.omodel.HPeriod = thisPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            // IDs are read back from the Tag strings, so a lookup box left at Tag 0 saves 0.
            // Sub_AllowSave only requires the employee.
            this.BillNew.omodel.HEmpID = ClsPub.isLong(this.txtHEmpID.Tag);
            this.BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            this.BillNew.omodel.HPostID = ClsPub.isLong(this.txtHPostID.Tag);
            this.BillNew.omodel.HInComDate = this.dtpHInComDate.Value;
            // Text fields pass through ClsPub.isStrNull before being stored.
            this.BillNew.omodel.HDimissionType = ClsPub.isStrNull(this.cmbHDimissionType.Text);
            this.BillNew.omodel.HBlighty = ClsPub.isStrNull(this.txtHBlighty.Text);
            this.BillNew.omodel.HDimissionDate = this.dtpHDimissionDate.Value;
            this.BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            this.BillNew.omodel.HDeptAdvice = ClsPub.isStrNull(this.txtHDeptAdvice.Text);
            this.BillNew.omodel.HAssManagerAdvice = ClsPub.isStrNull(this.txtHAssManagerAdvice.Text);
            this.BillNew.omodel.HGManagerAdvice = ClsPub.isStrNull(this.txtHGManagerAdvice.Text);
            this.BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            this.BillNew.omodel.HRemark = ClsPub.isStrNull(this.txtHRemark.Text);

            if (this.BillStatus == ClsPub.Enum_BillStatus.增加)
            {
                if (!this.BillNew.AddBill(ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            else
            {
                if (!this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            this.BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
            // After an add, the new HInterID is copied into BillOld and the bill is reloaded so
            // the stored audit values show. After an edit, the screen keeps the typed values and
            // only the mode returns to 查询.
            if (this.BillStatus == ClsPub.Enum_BillStatus.增加)
            {
                BillStatus = ClsPub.Enum_BillStatus.查询;
                this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                this.Sub_ShowBill();
            }
            else if (this.BillStatus == ClsPub.Enum_BillStatus.修改)
            {
                BillStatus = ClsPub.Enum_BillStatus.查询;
            }
            // Sub_OperStatus runs again in every case; after an add this repeats the call already
            // made by Sub_ShowBill.
            this.Sub_OperStatus();
            return true;
        }

        /// <summary>
        /// Lays out grdMain. It sets 16 columns, calls Xt_BaseBillFun.initGridFst with the form
        /// Name, titles the columns at the constants' positions, hides columns 0 and 2, and then
        /// calls initGridLast with oSumGrid.
        /// </summary>
        private void initGrid()
        {
            this.grdMain.ColumnCount = 16;
            Xt_BaseBillFun.initGridFst(this.grdMain,this.Name);
            grdMain.Columns[1].HeaderText = "序号";
            grdMain.Columns[3].HeaderText = "备注";
            grdMain.Columns[4].HeaderText = "源单主内码";
            grdMain.Columns[6].HeaderText = "源单单号";
            grdMain.Columns[5].HeaderText = "源单子内码";
            grdMain.Columns[7].HeaderText = "源单类型";
            grdMain.Columns[8].HeaderText = "关联数量";
            grdMain.Columns[9].HeaderText = "关联金额";
            grdMain.Columns[10].HeaderText = "行关闭人";
            grdMain.Columns[11].HeaderText = "关闭时间";
            grdMain.Columns[12].HeaderText = "手工关闭";
            grdMain.Columns[0].Visible = false;
            grdMain.Columns[2].Visible = false;
            string strOut;
            // Trace: sValue 3 becomes strOut "3", then sValue is set to 0, so initGridLast
            // receives "3" and "0".
            short sValue = 3;
            strOut = sValue.ToString();
            sValue = 0;
            Xt_BaseBillFun.initGridLast(strOut, sValue.ToString(), oSumGrid);
        }	

        private void RowCount(int sRow, int sTag)
        {
        }

        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;

            this.oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            Int32 i = 0;

            return true;
        }

        #region Key down
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
        }
        #endregion

        private bool IsNullRow(int Row)
        {
            return true;
        }

        #region DataGridView相应事件
        /// <summary>
        /// Uses the current cell's column. When Xt_BaseBillFun.AllowEdit returns true for grdStatus
        /// and that column, the edit is cancelled.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = this.grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Scrolling grdMain realigns grdSum and redisplays the current row through oSumGrid.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Detaches the KeyDown handler added in grdMain_EditingControlShowing. DataGridView reuses
        /// its editing control, so without this each new edit would attach one more handler, and a
        /// key press would run EditingControl_KeyDown once for every earlier edit.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            this.RowCount(e.RowIndex, 0);
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        /// <summary>
        /// Does nothing outside the 增加 and 修改 states. Inside them it realigns grdSum and runs
        /// CheckGridRow on the row of oSumGrid.OldCell.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(this.oSumGrid.OldCell.Row))
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Holds the text-box editor between grdMain_EditingControlShowing and grdMain_CellEndEdit;
        /// it is null when no text cell is being edited.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;
        /// <summary>
        /// Only text-box editors get the KeyDown hook, and only while a current cell exists.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                if ((e.Control is DataGridViewTextBoxEditingControl))
                {
                    this.EditingControl = ((DataGridViewTextBoxEditingControl)e.Control);
                    this.EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// Forwards the key, together with the current row and column, to Sub_GridKey.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        /// <summary>
        /// Realigns grdSum, as the scroll and column-width handlers do.
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region 预览
        /// <summary>
        /// Asks for a print template through BLL.Gy_OpenTmp. Only when the dialog ends with OKTag
        /// OK is a report built from the chosen file and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills the template fields 单据号 and 日期 from the header. The date uses DateTime.ToString
        /// with the current culture, so it includes the time of day.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            this.Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            this.Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
        }

        private void ReportFetchRecordByDataTable()
        {
        }
        #endregion

        /// <summary>
        /// Opens the template dialog for this bill type without using its result.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();

            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }

        /// <summary>
        /// Same flow as yl_Click, but prints the report instead of previewing it.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();

            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                this.Report.Print(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // Creates a new GridppReport on each call and replaces the earlier one. The template
            // file path comes from the dialog's sOpenTmp.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #region 显示单据数据
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }

        #endregion

        #region 输入时下拉菜单
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }
        #endregion

        /// <summary>
        /// Picks an employee through the view's selector. On a pick the ID goes to Tag, then the
        /// full record is read and its department and post are resolved into their boxes, each
        /// falling back to Tag 0 and empty text. If the selector or the record lookup fails, the
        /// three boxes are emptied, and txtHEmpID_TextChanged then resets the employee Tag to 0
        /// when the box held text.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
            if (oView.RefreshView())
            {
                this.txtHEmpID.Tag = (object)oView.oModel.HItemID.ToString();
                if (oView.GetInfoByID(oView.oModel.HItemID))
                {
                    this.txtHEmpID.Text = oView.oModel.HName;

                    // Department and post come from the employee record loaded by GetInfoByID and
                    // are read through omodel, while the picked ID and name are read through
                    // oModel.
                    if (oDept.GetInfoByID(oView.omodel.HDeptID))
                    {
                        this.txtHDeptID.Tag = (object)oDept.omodel.HItemID.ToString();
                        this.txtHDeptID.Text = oDept.omodel.HName;
                    }
                    else
                    {
                        this.txtHDeptID.Tag = (object)"0";
                        this.txtHDeptID.Text = "";
                    }
                    if (oPost.GetInfoByID(oView.omodel.HPostID))
                    {
                        this.txtHPostID.Tag = (object)oPost.omodel.HItemID.ToString();
                        this.txtHPostID.Text = oPost.omodel.HName;
                    }
                    else
                    {
                        this.txtHPostID.Tag = (object)"0";
                        this.txtHPostID.Text = "";
                    }
                }
                else
                {
                    this.txtHEmpID.Text = "";
                    this.txtHDeptID.Text = "";
                    this.txtHPostID.Text = "";
                }
            }
            else
            {
                this.txtHEmpID.Text = "";
                this.txtHDeptID.Text = "";
                this.txtHPostID.Text = "";
            }
        }

        /// <summary>
        /// Keeps Tag in step with the text. Blanking the box, by code or by hand, sets Tag to 0, so
        /// Sub_AllowSave refuses to save. Typing other text leaves the previous ID in Tag until a
        /// pick or an Enter lookup replaces it.
        /// </summary>
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHEmpID.Text.Trim() == "")
            {
                this.txtHEmpID.Tag = "0";
            }
        }

        /// <summary>
        /// Department selector. A pick stores the name and ID; a cancel empties the text, which
        /// resets the Tag through txtHDeptID_TextChanged when the box held text.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
            if (oView.RefreshView())
            {
                this.txtHDeptID.Text = oView.oModel.HName;
                this.txtHDeptID.Tag = (object)oView.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";
            }
        }

        /// <summary>
        /// Same blank-means-0 rule as the employee box.
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }



        /// <summary>
        /// Post selector, following the same pattern as cmdHDeptID_Click.
        /// </summary>
        private void cmdHPostID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Post_View oView = new DAL.ClsGy_Post_View();
            if (oView.RefreshView())
            {
                this.txtHPostID.Text = oView.oModel.HName;
                this.txtHPostID.Tag = (object)oView.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHPostID.Text = "";
            }
        }

        private void txtHPostID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHPostID.Text.Trim() == "")
            {
                this.txtHPostID.Tag = "0";
            }
        }

        #region 下拉
        /// <summary>
        /// On Enter, searches for employees whose HName or HNumber contains the typed text, and
        /// shows the matches as a drop-down at a position computed by ClsPub_BLL.SetXY from the
        /// form, P1 and gbUp. A pick fills the box in blue with its text selected, and fills
        /// department and post as cmdHEmpID_Click does. No match empties the box and restores black
        /// text.
        /// </summary>
        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0;
                int y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHEmpID, ref x, ref y);
                DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
                DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
                DAL.ClsGy_Post_View oPost = new DAL.ClsGy_Post_View();
                // Single quotes are doubled before the text goes into the filter. Typing a'b gives
                // " and ( HName like '%a''b%' or HNumber like '%a''b%')".
                string sKey = this.txtHEmpID.Text.Replace("'", "''");

                if (oView.RefreshViewDownMenu(" and ( HName like '%" + sKey + "%' or HNumber like '%" + sKey + "%')", x, y))
                {
                    this.txtHEmpID.Tag = (object)oView.oModel.HItemID.ToString();
                    if (oView.GetInfoByID(oView.oModel.HItemID))
                    {
                        this.txtHEmpID.Text = oView.oModel.HName;
                        this.txtHEmpID.ForeColor = System.Drawing.Color.Blue;
                        this.txtHEmpID.SelectAll();
                        if (oDept.GetInfoByID(oView.omodel.HDeptID))
                        {
                            this.txtHDeptID.Tag = (object)oDept.omodel.HItemID.ToString();
                            this.txtHDeptID.Text = oDept.omodel.HName;
                        }
                        else
                        {
                            this.txtHDeptID.Tag = (object)"0";
                            this.txtHDeptID.Text = "";
                        }
                        if (oPost.GetInfoByID(oView.omodel.HPostID))
                        {
                            this.txtHPostID.Tag = (object)oPost.omodel.HItemID.ToString();
                            this.txtHPostID.Text = oPost.omodel.HName;
                        }
                        else
                        {
                            this.txtHPostID.Tag = (object)"0";
                            this.txtHPostID.Text = "";
                        }
                    }
                    else
                    {
                        this.txtHEmpID.Text = "";
                        this.txtHDeptID.Text = "";
                        this.txtHPostID.Text = "";
                    }
                }
                else
                {
                    this.txtHEmpID.Text = "";
                    this.txtHEmpID.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// On Enter, ClsBaseDownSelect.SetTextByDept shows department matches at the computed
        /// position and fills txtHDeptID.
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
        /// Post counterpart of txtHDeptID_KeyDown.
        /// </summary>
        private void txtHPostID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0;
                int y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHPostID, ref x, ref y);
                ClsBaseDownSelect.SetTextByPost(this.txtHPostID, x, y);
            }
        }
        #endregion
    }
}
