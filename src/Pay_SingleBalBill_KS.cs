/*
 * Drives one single-employee wage settlement bill through add, edit, save, delete, check, close,
 * void and their reversals, plus browsing, printing and filling the grid. BillStatus (browse, add
 * or edit) is the central state: every action sets it and then calls Sub_OperStatus, which enables
 * the toolbar and header to match it and the audit labels. Each lifecycle action runs the same
 * gate in order: a right check, an open-period check on the bill date, a shared rule check on
 * BillOld, then the data-layer call keyed by BillOld.omodel.HInterID and a redisplay. The grid
 * holds five fixed columns, and picking production task orders appends one process column per
 * process, with its IDs kept in oList at the same column index and sCol marking the last column
 * used. timer1 fires once after Load and either shows the current bill or starts a new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient ;
using System.Data; 
using Pub_Class;
using System.Collections.Generic;
using System.Linq;
using DBUtility;
using SQLHelper;
using DAL;
using Model;
using BLL;
using gregn6Lib;

namespace PayM
{
    public partial class Pay_SingleBalBill_KS : Form
    {
        /// <summary>
        /// Fixed leading grid columns: 0 is a row tag ("*" when employees are loaded by team), 1
        /// the row number, 2 the hidden employee ID, 3 the editable employee code and 4 the name
        /// looked up from that code.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;

        /// <summary>
        /// Passed as the bill name to the print-template dialog and to the bill-source lookup that
        /// fills cmbSourceBillType in Load.
        /// </summary>
        public const string ModName = "2205";
        public const string ModCaption = "工资结算单（单人）";
        /// <summary>
        /// Each right name goes to ClsPub.Security_Log before its action. ModRightName is also the
        /// form's Name, which keys the saved column widths, default layout and hidden-column
        /// settings.
        /// </summary>
        public const string ModRightName = "Pay_SingleBalBill_KS";
        public const string ModRightNameEdit = "Pay_SingleBalBill_KS_Edit";
        public const string ModRightNameCheck = "Pay_SingleBalBill_KS_Check";
        public const string ModRightNameClose = "Pay_SingleBalBill_KS_Close";
        public const string ModRightNameDelete = "Pay_SingleBalBill_KS_Delete";
        public const string ModRightNameDrop = "Pay_SingleBalBill_KS_Drop";
        public const string ModRightNameMoney = "Pay_SingleBalBill_KS_Money";
        public const string ModRightNameQty = "Pay_SingleBalBill_KS_Qty";

        /// <summary>
        /// Set true after check, uncheck, close, reopen, void or unvoid succeeds, so a caller
        /// holding the form can tell that a stored bill's state changed.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Bill_None means browsing, while Bill_Add and Bill_Edit mean the header and rows are open
        /// for input. timer1_Tick reads this on its single tick to choose between showing a bill
        /// and starting a new one, so it can be set before the form is shown.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;

        /// <summary>
        /// BillNew supplies the bill type for number generation and runs the duplicate-number
        /// check. BillOld holds the bill loaded for display, and its omodel.HInterID is the key for
        /// every edit, delete and state action.
        /// </summary>
        public DAL.ClsPay_SingleBalBill BillNew = new DAL.ClsPay_SingleBalBill();
        public DAL.ClsPay_SingleBalBill BillOld = new DAL.ClsPay_SingleBalBill();
        
        /// <summary>
        /// True only in add and edit mode. Sub_GridKey and grdMain_CellLeave return at once while
        /// it is false, so lookups and totals do not run during browsing.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Links grdMain to the grdSum totals row. Load wires both grids and sets column 1 as the
        /// row-number column, and this must happen before any SetSumGrid call.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        /// <summary>
        /// Assigned by Sub_SetReport from the template the user picks, just before preview or
        /// print.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// Metadata for each process column, indexed by grid column index: [c,0] material ID, [c,1]
        /// process ID, [c,2] hmainid, [c,3] source bill number and [c,4] the header text. Rows 0 to
        /// 4 match the fixed columns and are never filled, and 100 rows limit process columns to
        /// indexes 5 to 99.
        /// </summary>
        string[,] oList = new string[100, 5];
        /// <summary>
        /// Index of the last grid column in use. At 4 only the fixed columns exist. Sub_WriteInForm
        /// adds 1 before each new column, so the first process column lands at 5.
        /// </summary>
        int sCol = 4;
        /// <summary>
        /// One dialog instance is reused on every click of cx, so its fields keep the values from
        /// the last use.
        /// </summary>
        public Pay_SingleBalBillDlg oDlg = new Pay_SingleBalBillDlg();


        public Pay_SingleBalBill_KS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form for a fresh bill. The shared helper clears the header group, the audit
        /// labels are blanked, the maker is set to the current user, and the grid is rebuilt with
        /// its process-column metadata.
        /// </summary>
        public void Sub_ClearBill()
        {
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

            // initGrid sets ColumnCount back to 5, which drops every process column. The oList
            // reset and sCol = 4 below keep the metadata aligned with the columns that remain.
            initGrid();

            for (int k = 5; k < 100; k++)
            {
                oList[k, 0] = "";
                oList[k, 1] = "";
                oList[k, 2] = "";
                oList[k, 3] = "";
                oList[k, 4] = "";
            }
            sCol = 4;
        }

        /// <summary>
        /// Opens the current bill for editing only after every gate passes, in this order: edit
        /// right, open pay period for the bill date, a fresh reload, not checked, status 0 or 1,
        /// then the shared edit rule. Any failure shows a message and leaves the form in browse
        /// mode.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            // iyear and iperiod receive the period found for dtpHDate. Only the pass or fail
            // result and lsMsg are used here.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }

            string lsInfo = "";
            // Reloads BillOld by its internal ID so the checker and status tests below use stored
            // values, not the ones shown when browsing began.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref lsInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // Status values above 1 block editing. For example, 0 or 1 continues and 2 stops here.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowEditBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许修改", "提示");
                return;
            }


            BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked in edit mode and can be typed only while adding.
            this.txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Uses the same gates as Sub_EditBill with the delete right and then asks for
        /// confirmation. After a successful delete it empties the form and returns to browse mode.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }
            string lsInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref lsInfo))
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

            if (!Xt_BaseBillFun.Fun_AllowDeleteBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The data layer writes its failure reason into ClsPub.sExeReturnInfo, and that
                // reason is shown in the message.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // A new BillOld is created so that no later action can use the deleted bill's
                    // internal ID.
                    BillOld = new ClsPay_SingleBalBill();
                    Sub_ClearBill();
                    BillStatus = ClsPub.Enum_BillStatus.Bill_None;
                    Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current grid column layout under the form's Name. grdMain_FormClosing
            // does the same on every close.
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column layout stored under the form's Name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Acts only in add or edit mode. On confirmation, Sub_First drops the unsaved input and
        /// shows the first stored bill, or starts a new one if none exist.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add || BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// On every repaint, draws a one-pixel gray line under each of the ten audit labels on
        /// panel2, from the label's left edge to its right edge along its bottom.
        /// </summary>
        private void Pay_SingleBalBill_KS_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen mPen = new Pen(Color.Gray);
            mPen.Width = 1;
            g.DrawLine(mPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(mPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(mPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(mPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(mPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(mPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(mPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(mPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(mPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(mPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            mPen.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Wires oSumGrid to grdMain and grdSum before timer1's first tick calls SetSumGrid, and
        /// fills the source-bill-type list for this module.
        /// </summary>
        private void Pay_SingleBalBill_KS_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = Pay_SingleBalBill_KS.ModCaption;
            this.lblCaption.Text = Pay_SingleBalBill_KS.ModCaption;
            BLL.ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
        }

        /// <summary>
        /// Loads the first stored bill. When no bill exists, it falls back to add mode, so the form
        /// never shows an empty browse screen.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_None;
            BillOld = new ClsPay_SingleBalBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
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
            BillStatus = ClsPub.Enum_BillStatus.Bill_None;
            // The bill number on screen is the anchor for the search. BillOld is not recreated
            // here, so if there is no previous bill the current bill stays on screen.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_None;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_None;
            // A fresh BillOld is created before the search. GetLastBill does not depend on the
            // bill on screen, unlike the previous and next searches.
            BillOld = new ClsPay_SingleBalBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the current bill. On success, Sub_ShowBill reloads it so the checker label fills
        /// in, and Sub_OperStatus then disables edit and delete and shows the Checked stamp.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }
            string lsInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许审核", "提示");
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

        /// <summary>
        /// Uncheck is guarded by the same right as check, with its own shared rule.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }
            string lsInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许反审核", "提示");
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
        /// Closes the bill. After the reload, a filled close-man label makes Sub_OperStatus show
        /// the Closed stamp and disable check and uncheck.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameClose, 1, true, ClsPub.CurUserName))
            { return; }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }
            string lsInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许关闭", "提示");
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
        /// Reopens a closed bill. It is guarded by the close right, not by a separate reopen right.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }
            string lsInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许恢复", "提示");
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
        /// Voids the bill under the drop right. After the reload, a filled delete-man label makes
        /// Sub_OperStatus lock every edit and check button and show the Deleted stamp.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }
            string lsInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许作废", "提示");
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
        /// Restores a voided bill under the same drop right used to void it.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string lsMsg = "";
            int iyear = 0, iperiod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iyear, ref iperiod, ref lsMsg))
            {
                MessageBox.Show(lsMsg, "提示");
                return;
            }
            string lsInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill((object)BillOld, ref lsInfo))
            {
                MessageBox.Show(lsInfo + "，不允许恢复正常", "提示");
                return;
            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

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
        /// true opens the header group for input and gives the grid the edit color. false locks the
        /// header and gives the grid the view color. The grid's own editability is controlled
        /// separately through grdStatus and CellBeginEdit.
        /// </summary>
        void Sub_LrtextStatus(bool TextEnabled)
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
        /// Switches to add mode but keeps the header and grid contents, so saving stores them as a
        /// new bill under a freshly generated number. Only the number and audit labels change, and
        /// the maker becomes the current user.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCloseDate.Text = "";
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
        /// Disables itself first so it runs once. Showing or adding is deferred to this tick so it
        /// happens after Load has wired oSumGrid and the form exists on screen.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            Sub_ControlLocation();

            if (BillStatus == ClsPub.Enum_BillStatus.Bill_None)
            {
                Sub_ShowBill();
            }
            else
            {
                // Any status other than browse starts a new bill and then recomputes the totals
                // row once for the rebuilt grid.
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }

        }

        /// <summary>
        /// Saves the column layout under the form's Name on every close, whatever mode the bill is
        /// in.
        /// </summary>
        private void Pay_SingleBalBill_KS_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Starts a blank bill under the edit right. Both bill objects are recreated so no earlier
        /// bill's ID carries into the save or the duplicate-number check.
        /// </summary>
        private void Sub_AddBill()
        {
            if (!ClsPub.Security_Log(Pay_SingleBalBill_KS.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            
            BillNew = new ClsPay_SingleBalBill();
            BillOld = new ClsPay_SingleBalBill();

            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            // Clearing must come before number generation: Sub_ClearBill empties every control in
            // gbUp, and txtHBillNo belongs to gbUp, so a number generated earlier would be wiped.
            Sub_ClearBill();

            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus and the audit labels to enabled toolbar buttons, the stamp image and
        /// header locking. Callers must refresh the labels first (Sub_ShowBill) because browse mode
        /// reads them.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_None:

                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    fz.Enabled = true;
                    // In browse mode the label text decides the state. No checker means check,
                    // edit and delete are allowed. A checker with no close man allows only uncheck
                    // and shows Checked. Otherwise the bill counts as closed.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        pic1.Visible = false;
                        SetPicImage(null);
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        // The stamp image is read from the Pic folder under the application path
                        // on every call. A missing file makes Image.FromFile throw.
                        SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // This test runs after the check and close branch so that a voided bill's
                    // disables and Deleted stamp override whatever that branch set.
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
                        SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    this.Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                // Add and edit set the same controls: row and save buttons on, navigation, check,
                // copy and preview off, and the header open for input.
                case ClsPub.Enum_BillStatus.Bill_Add:

                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    this.Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    this.pic1.Visible = false;
                    SetPicImage(null);
                    break;

                case ClsPub.Enum_BillStatus.Bill_Edit:

                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    this.Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    this.pic1.Visible = false;
                    SetPicImage(null);
                    break;
            }
        }

        private void SetPicImage(Image oImage)
        {
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            if (oOld != null && oOld != oImage) oOld.Dispose();
        }

        public void Sub_ShowBill()
        {

            ClsIF_Group_View oGroup = new ClsIF_Group_View();
            ClsIF_Department_View oDept = new ClsIF_Department_View();
            ClsIF_Employee_View oEmp = new ClsIF_Employee_View();
            ClsIF_Material_View oMater = new ClsIF_Material_View();
            ClsIF_Process_View oProc = new ClsIF_Process_View();
            ClsIF_Source_View oSource = new ClsIF_Source_View();


            // The bill is reloaded by its InterID before anything is cleared, so a failed load
            // leaves the screen as it was.
            bool bFlag = BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == false)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing also resets the grid to the five fixed columns through initGrid.
            Sub_ClearBill();//先清空所有控件

            //显示班组
            bFlag = oGroup.GetInfoByID(BillOld.omodel.HGroupID);
            if (bFlag == true)
            {
                txtHGroupID.Tag = oGroup.omodel.HItemID.ToString().Trim();
                txtHGroupID.Text = oGroup.omodel.HName;
            }
            else
            {
                txtHGroupID.Text = "";
            }
            //显示部门
            bFlag = oDept.GetInfoByID(BillOld.omodel.HDeptID);
            if (bFlag == true)
            {
                txtHDeptID.Text = oDept.omodel.HName;
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHDeptID.Text = "";
            }
            //显示负责人
            bFlag = oEmp.GetInfoByID(BillOld.omodel.HEmpID);
            if (bFlag == true)
            {
                txtHEmpID.Text = oEmp.omodel.HName;
                txtHEmpID.Tag = oEmp.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHEmpID.Text = "";
            }


            //显示单据信息
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            txtHRemark.Text = BillOld.omodel.HRemark;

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

            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text =BillOld.omodel.HInnerBillNo;
            Int32 i = 0;

            //显示单据表体信息

            foreach (ClsPay_SingleBalBillSub oDetail in BillOld.DetailColl)
            {
                // Sub_SaveBill gives each grid row its own entry ID, one detail per process cell,
                // so the row is HEntryID - 1 with one spare row after it.
                i = (int)oDetail.HEntryID - 1;
                while (i >= grdMain.RowCount - 1) grdMain.Rows.Add();
                grdMain.Rows[i].Cells[0].Value = Convert.ToString("*");
                // Column 2 holds the employee ID that IsNullRow and the save loop test. Columns 3
                // and 4 are looked up from it and left blank when the employee is not found.
                grdMain.Rows[i].Cells[2].Value = oDetail.HEmpID.ToString();

                if (oEmp.GetInfoByID(oDetail.HEmpID) == true)
                {
                    grdMain.Rows[i].Cells[3].Value = oEmp.omodel.HNumber;
                    grdMain.Rows[i].Cells[4].Value = oEmp.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[4].Value = "";
                    grdMain.Rows[i].Cells[3].Value = "";
                }
                // The process column is found by its ID in oList, or added as Sub_WriteInForm does.
                int k = 5;
                while (k <= sCol && ClsPub.isLong(oList[k, 1]) != oDetail.HProcID) k++;
                if (k > sCol)
                {
                    sCol = k;
                    oProc.GetInfoByID(oDetail.HProcID);
                    oMater.GetInfoByID(oDetail.HMaterID);
                    grdMain.Columns.Add(oDetail.HProcID.ToString(), oProc.omodel.HName + "-" + oMater.omodel.HName);
                    grdMain.Columns[k].Tag = oDetail.HProcID;
                    oList[k, 0] = oDetail.HMaterID.ToString();
                    oList[k, 1] = oDetail.HProcID.ToString();
                    oList[k, 2] = oDetail.HICMOInterID.ToString();
                    oList[k, 3] = oDetail.HICMOBillNo;
                    oList[k, 4] = grdMain.Columns[k].HeaderText;
                    textBox2.Tag = oDetail.HICMOInterID;
                    textBox2.Text = oDetail.HICMOBillNo;
                    txtHMaterID.Tag = oDetail.HMaterID;
                    txtHMaterID.Text = oMater.omodel.HName;
                }
                grdMain.Rows[i].Cells[k].Value = oDetail.HQty;
            }
            // The quantity box holds the quantity of the order in textBox2, as Sub_WriteInForm fills it.
            DataSet dsQty = new ClsCN().RunProcReturn("select HQty from K3_ICMOBillList_HProcID where hmainid=@hmainid", "K3_ICMOBillList_HProcID", new SqlParameter("@hmainid", ClsPub.isLong(textBox2.Tag)));
            if (dsQty.Tables[0].Rows.Count > 0) txtHQty.Text = ClsPub.isDoule(dsQty.Tables[0].Rows[0]["HQty"]).ToString();
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        private bool Sub_SaveBill()
        {
            ClsPay_SingleBalBillSub oDetail = new ClsPay_SingleBalBillSub();
            // A fresh BillNew is built on every save, so no header or detail from an earlier
            // attempt is carried over.
            BillNew = new ClsPay_SingleBalBill();//取默认值
            lblCaption.Focus();

            //表头默认值
            int i, k;
            bool bFlag;

            if (Sub_AllowSave() == false) return false;//返回

            // Only an edited or voided bill keeps its existing InterID. A new bill keeps the
            // default from the fresh BillNew.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.作废单据_作废状态)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }


            string nvStrNote;
            int nvPeriod, nvYear;

            nvStrNote = "";
            nvPeriod = 0;
            nvYear = 0;
            // The bill date must fall in an allowed year and period. The year and period it yields
            // are stored on the header.
            bFlag = Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref nvYear, ref nvPeriod, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote, "提示");
                return false;
            }
            BillNew.omodel.HYear = nvYear;
            BillNew.omodel.HPeriod = nvPeriod;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HPayType = 0;
            BillNew.omodel.HExplanation =Pub_Class.ClsPub.isStrNull( txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(txtHInnerBillNo.Text );
            //清除表身列表
            BillNew.DetailColl = new List<ClsPay_SingleBalBillSub>();
            // Process columns start at index 5, right after the five fixed columns, because
            // Sub_WriteInForm adds them from index 5 on. Each cell with a nonzero employee ID in
            // column 2 and a nonzero quantity becomes one detail. For example, 3 employees each
            // with quantities in 2 process columns give 6 details. Blank or zero cells are
            // skipped.
            for (k = 5; k < grdMain.Columns.Count; k++)
            {
                for (i = 0; i <= grdMain.RowCount - 1; i++)
                {
                    if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[2].Value) != 0 && Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[k].Value) != 0)
                    {
                        oDetail = new ClsPay_SingleBalBillSub();

                        // The entry ID is the grid row number plus one. The same employee's
                        // quantities in different process columns therefore share one entry ID.
                        oDetail.HEntryID = i + 1;
                        oDetail.HRemark = "";
                        // textBox2 carries the source: its Tag holds the source main ID and its
                        // Text the source bill number, both set in Sub_WriteInForm. The production
                        // order fields below reuse the same two values.
                        oDetail.HSourceInterID = Pub_Class.ClsPub.isLong(textBox2.Tag);
                        oDetail.HSourceEntryID = 1;
                        // Every detail records source type "85", the code FillSelectData handles
                        // as 生产任务单, and source entry 1.
                        oDetail.HSourceBillType = "85";
                        oDetail.HSourceBillNo = Pub_Class.ClsPub.isStrNull(textBox2.Text);
                        oDetail.HRelationQty = 0;
                        oDetail.HRelationMoney = 0;
                        oDetail.HCloseMan = "";
                        oDetail.HEntryCloseDate = Pub_Class.ClsPub.isDate("1900-01-01");
                        oDetail.HCloseType = false;

                        oDetail.HMaterID = Pub_Class.ClsPub.isLong(txtHMaterID.Tag);//产品
                        oDetail.HProcID = Pub_Class.ClsPub.isLong(grdMain.Columns[k].Tag);//工序

                        oDetail.HSourceID = 0;//返工转入标识行ID
                        oDetail.HEmpID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[2].Value);
                        if (oDetail.HEmpID == 0)
                        {
                            MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，职员不能为空");
                            return false;
                        }

                        oDetail.HTimes = 0;
                        oDetail.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[k].Value);

                        // The price is looked up from the header product and this column's
                        // process. A price of zero or below stops the whole save before anything
                        // is written.
                        oDetail.HPrice = Sub_LoadProcPrice(i, k);
                        if (oDetail.HPrice <= 0)
                        {
                            MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，工价不能为0");
                            return false;
                        }
                        oDetail.HPriceRate = 1;
                        oDetail.HSubsidyTotal = 0;
                        oDetail.HDeuctTotal = 0;
                        oDetail.HSubsidyID = 0;
                        oDetail.HDeuctID = 0;
                        // Wage is quantity times unit price. For example, 120 pieces at 0.35 give
                        // 42.
                        oDetail.HMoney = oDetail.HQty * oDetail.HPrice;
                        oDetail.HICMOInterID = Pub_Class.ClsPub.isLong(textBox2.Tag);
                        oDetail.HICMOBillNo = Pub_Class.ClsPub.isStrNull(textBox2.Text);
                        oDetail.HProcReportInterID = 0;
                        oDetail.HProcReportEntryID = 0;
                        oDetail.HProcReportBillNo = "";
                        oDetail.HProcPlanInterID = 0;
                        oDetail.HProcPlanEntryID = 0;
                        oDetail.HProcPlanBillNo = "";
                        oDetail.HPackQty = 0;
                        oDetail.HPackPrice = 0;
                        oDetail.HPackMoney = 0;
                        oDetail.HPackMaterID = 0;
                        oDetail.HSubsidyQty = 0;
                        oDetail.HSubsidyMoney = 0;
                        oDetail.HSqty = 0;
                        BillNew.DetailColl.Add(oDetail);
                    }
                }
            }


            // Only the new-bill status inserts. Every other status updates the bill under
            // BillNew's InterID.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
            {
                bFlag = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {

                bFlag = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bFlag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // A new bill switches to browse and is reloaded by copying its InterID into
                // BillOld. An edited bill only switches to browse, without a reload.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_None;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;

                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_None;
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
        /// Validates before saving, stopping at the first failure with a message. Team, department
        /// and supervisor must have a non-zero ID in their Tag, the bill number must be unique, and
        /// at least one grid row must carry an employee ID.
        /// </summary>
        private bool Sub_AllowSave() 
        {
            // The Tag holds the ID set by the picker. The TextChanged handlers reset it to "0"
            // when the text is cleared, which makes isLong return 0 and fail here.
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
                MessageBox.Show("主管没有选择！", "提示");
                return false;
            }
            // The status and BillOld's internal ID go along with the number, so the check can tell
            // a new bill apart from the bill being edited.
            if (
            BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
           
            bool bk = false;
            // Stops at the first non-empty row. With three rows where only row 2 has an employee
            // ID, rows 0 and 1 are skipped and bk becomes true at i = 2.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    bk = true;
                    break;
                }
            }
            if (bk == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        private void initGrid()
        {
            // Setting the count to 5 removes any process columns appended earlier, so callers must
            // reset oList and sCol along with it.
            grdMain.ColumnCount = 5;

            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            //修改标题
            grdMain.Columns[1].HeaderText = "序号";
            grdMain.Columns[3].HeaderText = "职员代码";
            grdMain.Columns[4].HeaderText = "职员";

            //隐藏列
            grdMain.Columns[0].Visible = false;
            // The tag column and the employee ID column stay hidden. IsNullRow and the save check
            // still read the ID.
            grdMain.Columns[2].Visible = false;

            string sTmp1 = "3";
            string sTmp2 = "";
            DBUtility.Xt_BaseBillFun.initGridLast(sTmp1, sTmp2, oSumGrid);
        }

        /// <summary>
        /// Ignores both arguments and works on the row of the current cell. It looks up the
        /// employee by the code in column 3 and writes the ID to column 2 and the name to column 4,
        /// or blanks both if the code matches nothing.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            ClsGy_Material_View oView1 = new ClsGy_Material_View();
            ClsGy_Process_View oView2 = new ClsGy_Process_View();
            ClsGy_Source_View oView3 = new ClsGy_Source_View();

            int j = this.grdMain.CurrentCell.RowIndex;
            if (oView.GetInfoByNumber(ClsPub.isStrNull(this.grdMain.Rows[j].Cells[3].Value)))
            {
                this.grdMain.Rows[j].Cells[2].Value = oView.omodel.HItemID.ToString();
                this.grdMain.Rows[j].Cells[4].Value = oView.omodel.HName;
            }
            else
            {
                this.grdMain.Rows[j].Cells[2].Value = "";
                this.grdMain.Rows[j].Cells[4].Value = "";
            }
        }

        /// <summary>
        /// Clears oSumGrid's edit flag and accepts every cell.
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
            Pub_Class.Cell oCell;
            oCell = new Pub_Class.Cell();
            int lsreturn = 0;

            return true;
        }

        /// <summary>
        /// F7 opens an employee picker limited to the team ID in txtHGroupID's Tag, and F6 opens
        /// one over all employees. Both fill the ID, code and name columns of row sRow. The picked
        /// code is then copied into the active editor so that committing the edit writes the picked
        /// value, not the partly typed one.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Material_View oGy_Material_View = new ClsGy_Material_View();
            ClsGy_Process_View oGy_Process_View = new ClsGy_Process_View();
            ClsGy_Employee_View oGy_Emp_View = new ClsGy_Employee_View();
            // Runs only in add and edit mode, because grdStatus is false while browsing.
            if (grdStatus == false) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HEmpNumberCol:    //职员代码
                            BLL.ClsBaseSelect.SetGridByEmp_Group(grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol, ClsPub.isLong(txtHGroupID.Tag));
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                    }
                    break;

                case (int)Keys.F6:
                    switch (sCol)
                    {
                        case HEmpNumberCol:    //职员代码
                            {
                                BLL.ClsBaseSelect.SetGridByEmp(grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                                break;
                            }
                    }
                    break;
            }
        }

        /// <summary>
        /// A row counts as empty when its hidden employee ID cell is empty.
        /// </summary>
        bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, Pay_SingleBalBill_KS.HEmpIDCol, this.grdMain);
        }

        /// <summary>
        /// Cancels edits in columns 0, 1 and 2 only. Code column 3, name column 4 and every process
        /// column from 5 on can be edited.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //控制行列只读
            if (e.ColumnIndex < HEmpNameCol && e.ColumnIndex != HEmpNumberCol)
                e.Cancel = true;
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Recomputes totals and looks up the name for the edited code. The KeyDown handler is then
        /// removed because the grid reuses its editing control, and leaving it attached would fire
        /// Sub_GridKey twice on the next edit.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            this.RowCount(e.RowIndex, 0);

            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }
        /// <summary>
        /// Recomputes the totals row when a cell loses focus in add or edit mode.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
                return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
                //不限定
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Holds the text editor of the cell being edited so that CellEndEdit can detach the
        /// handler attached in EditingControlShowing.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// Attaches the key handler only for text-box editors and only while a current cell exists.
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

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the raw key value so Sub_GridKey can compare it with the F6 and F7 codes.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, Convert.ToInt32(grdMain.CurrentCell.ColumnIndex), this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Lets the user pick a print template for this module. Preview runs only when the dialog
        /// returns OK, after Sub_SetReport has loaded the chosen template into Report.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp fOpen = new BLL.Gy_OpenTmp();
            fOpen.sBillName = Pay_SingleBalBill_KS.ModName;
            fOpen.sBillModel = Pay_SingleBalBill_KS.ModCaption;
            fOpen.ShowDialog();
            if (fOpen.OKTag == ClsPub.Enum_OKTag.Enum_True)
            {
                Sub_SetReport(fOpen.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Writes header values into report fields by name, so the names must match the fields
        /// defined in the template. The date uses DateTime's default current-culture format, time
        /// included.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Copies grid rows into the report through the hidden grdPrint grid, exporting values
            // as strings.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, ClsPub.enumExportCtrlEx.Str);
        }

        /// <summary>
        /// Opens the template dialog on its own, for managing templates without printing.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp fOpen = new BLL.Gy_OpenTmp();
            fOpen.sBillName = Pay_SingleBalBill_KS.ModName;
            fOpen.sBillModel = Pay_SingleBalBill_KS.ModCaption;
            fOpen.ShowDialog();
        }

        /// <summary>
        /// Same flow as preview, but prints directly after the template is chosen.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp fOpen = new BLL.Gy_OpenTmp();
            fOpen.sBillName = Pay_SingleBalBill_KS.ModName;
            fOpen.sBillModel = Pay_SingleBalBill_KS.ModCaption;
            fOpen.ShowDialog();
            if (fOpen.OKTag == ClsPub.Enum_OKTag.Enum_True)
            {
                Sub_SetReport(fOpen.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Turns the selected production task orders into grid content. For each selection with
        /// BillType "85", it adds a grid row, queries that order's process list by main and sub ID,
        /// and appends one column per process.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet dscmd;
            ClsCN oCN = new ClsCN();
            //重新打开单据时用来追加明细
            this.oSumGrid.Changelock = true;

            //填入选择
            int iCount = -1;
            foreach (DBUtility.BillSelect oBill in oList)
            {
                iCount++;
                if (oBill.BillType == "85")
                {
                    grdMain.Rows.Add();
                    // Lets the window repaint between database calls when many orders are
                    // selected.
                    Application.DoEvents();
                    dscmd = oCN.RunProcReturn("select * from K3_ICMOBillList_HProcID where hmainid=" + oBill.BillMainID.ToString() + " and hsubid=" + oBill.BillSubID.ToString(), "K3_ICMOBillList_HProcID");
                    Sub_WriteInForm(dscmd.Tables[0], iCount);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// An order without process rows fills nothing. Otherwise quantity, source bill number and
        /// material come from the first row, with hmainid and the material ID kept in the Tags.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            //重新加载
            double dQty;
            if (oTable.Rows.Count == 0)
            {
                return;
            }
          
            dQty = ClsPub.isDoule(oTable.Rows[0]["HQty"]);
            this.textBox2.Text = oTable.Rows[0]["HBillNO"].ToString();
           
            this.textBox2.Tag = ClsPub.isLong(oTable.Rows[0]["hmainid"]);
            
            this.txtHMaterID.Tag = ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            this.txtHMaterID.Text = ClsPub.isStrNull(oTable.Rows[0]["HMaterName"]);
            this.txtHQty.Text = dQty.ToString();
            // One column per process row. Starting from sCol = 4 with two processes, the columns
            // land at 5 and 6 and sCol ends at 6. oList rows 5 and 6 get the same IDs, and each
            // column's name and Tag hold its process ID.
            for (int v = 0; v < oTable.Rows.Count; v++)
            {
                sCol = sCol + 1;
                // Every header uses the first row's material name after the process name,
                // whichever row the process came from.
                grdMain.Columns.Add(oTable.Rows[v]["HProcID"].ToString(), oTable.Rows[v]["HProcName"].ToString() + "-" + ClsPub.isStrNull( oTable.Rows[0]["HMaterName"]));
                grdMain.Columns[sCol].Tag = ClsPub.isLong(oTable.Rows[v]["HProcID"]);
                oList[sCol, 0] = ClsPub.isStrNull(oTable.Rows[v]["HMaterID"]);
                oList[sCol, 1] = ClsPub.isStrNull(oTable.Rows[v]["HProcID"]);
                oList[sCol, 2] = ClsPub.isStrNull(oTable.Rows[v]["hmainid"]);
                oList[sCol, 3] = ClsPub.isStrNull(oTable.Rows[v]["HBillNO"]);
                oList[sCol, 4] = oTable.Rows[v]["HProcName"].ToString() + "-" + ClsPub.isStrNull( oTable.Rows[0]["HMaterName"]);
               }

        }

        /// <summary>
        /// After a team is picked, its employees are loaded straight into the grid.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByGroup(txtHGroupID);
            Sub_LoadEmployee();
        }

        /// <summary>
        /// Resetting the Tag when the text is emptied keeps a cleared field from keeping the old
        /// ID, which Sub_AllowSave would otherwise accept.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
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

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // A material ID in oList[5, 0] means process columns already exist. Yes keeps them and
            // appends after sCol, No clears columns and metadata and reloads the team's employees,
            // and Cancel or closing the box stops here.
            if (ClsPub.isLong(oList[5, 0]) != 0)
            {
                DialogResult oResult = MessageBox.Show("是否追加记录？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (oResult == DialogResult.Yes)
                {
                }
                else if (oResult == DialogResult.No)
                {
                    //先清空数据
                    initGrid();
                    for (int k = 5; k < 100; k++)
                    {
                        oList[k, 0] = "";
                        oList[k, 1] = "";
                        oList[k, 2] = "";
                        oList[k, 3] = "";
                        oList[k, 4] = "";
                    }
                    sCol = 4;
                    Sub_LoadEmployee();
                    
                }
                else if (oResult == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    return;
                }
            }

            // Opens the production task order list. Only when it returns true are the chosen
            // orders passed on to FillSelectData.
            Cls_S_K3_ICMOForProdInList oICMOList = new Cls_S_K3_ICMOForProdInList();
            if (oICMOList.Refresh(""))
            {
                FillSelectData(oICMOList.oBillSelectColl);
                
            }
        }


        //-------------处理子过程-------------------------
        double Sub_LoadProcPrice(int i, int j)
        {
            // The price depends only on column j's oList entry, and the source ID is passed as 0.
            // It returns 0 without a lookup when either the material ID or the process ID is
            // missing or non-numeric.
            double dRet = 0;

            if (ClsPub.isLong(oList[j, 0]) != 0 && ClsPub.isLong(oList[j, 1]) != 0)
            {
                ClsIF_ProcPrice_Ctl oIF_ProcPrice_Ctl = new ClsIF_ProcPrice_Ctl();
                dRet = oIF_ProcPrice_Ctl.LoadProcPrice(ClsPub.isLong(oList[j, 0]), ClsPub.isLong(oList[j, 1]), 0);
            }

            return dRet;
        }

        /// <summary>
        /// Same lookup as Sub_LoadProcPrice, but the caller supplies the IDs and source ID
        /// directly.
        /// </summary>
        double FindProcPrice(long HMaterID, long HProcID, long HSourceID,bool b)
        {
            DAL.ClsIF_ProcPrice_Ctl oIF_ProcPrice_Ctl = new DAL.ClsIF_ProcPrice_Ctl();
            return oIF_ProcPrice_Ctl.LoadProcPrice(HMaterID, HProcID, HSourceID);
        }

        /// <summary>
        /// The items in the qt drop-down call the same routines as the matching toolbar buttons,
        /// with the same rights and checks.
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
            // After the dialog closes, the hidden-column settings saved under the form's Name are
            // applied to grdMain again.
            BLL.Gy_GridView_Hide f = new BLL.Gy_GridView_Hide();
            f.KeyItem = this.Name;
            f.oGrd = grdMain;
            f.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // The quantity text from the dialog is converted with ClsPub.isInt before it is passed
            // on.
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                grdMainData_CF(ClsPub.isInt((object)oDlg.txtHQ.Text));
            }
        }

        private void grdMainData_CF(int HQty)
        {
        }

        /// <summary>
        /// Replaces a typed team code with the team's name and sets the Tag to the team's ID. An
        /// unmatched code empties the field, and that empties the Tag through TextChanged, unless
        /// the field still shows the name of the team in the Tag (re-entered field).
        /// </summary>
        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            ClsGy_Group_View lsGy_View = new ClsGy_Group_View();
            if (lsGy_View.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                this.txtHGroupID.Tag = lsGy_View.omodel.HItemID.ToString().Trim();
                this.txtHGroupID.Text = lsGy_View.omodel.HName;
            }
            else if (!lsGy_View.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || lsGy_View.omodel.HName != txtHGroupID.Text)
            {
                this.txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// Same code-to-name lookup for the department field, with the Tag set to the department's
        /// ID. Emptying it on no match (unless it still shows the name of the department in the
        /// Tag) also resets its Tag to "0".
        /// </summary>
        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            ClsGy_Department_View lsGy_View = new ClsGy_Department_View();
            if (lsGy_View.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                this.txtHDeptID.Tag = lsGy_View.omodel.HItemID.ToString().Trim();
                txtHDeptID.Text = lsGy_View.omodel.HName;
            }
            else if (!lsGy_View.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || lsGy_View.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }

        //按当前班组加载职员
        private void Sub_LoadEmployee()
        {
            // Asks before overwriting when any row already has an employee ID. Cancel leaves the
            // grid unchanged.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                    break;
                }
            }

            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            // Clears the tag, ID, code and name cells of every row that has an employee, and
            // leaves process-column cells as they are.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    grdMain.Rows[i].Cells[0].Value = "";
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = "";
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = "";
                }
            }
            int k = 0;
            // Writes employees into rows 0, 1, 2 and so on and adds no rows, so the grid must
            // already have at least as many rows as the team has employees.
            if (oEmp.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)) == true)
            {
                foreach (Model.ClsGy_Employee_Model Model in oEmp.oEmpList)
                {
                    grdMain.Rows[k].Cells[0].Value = "*";
                    grdMain.Rows[k].Cells[HEmpIDCol].Value = Model.HItemID.ToString();
                    grdMain.Rows[k].Cells[HEmpNameCol].Value = Model.HName.ToString();
                    grdMain.Rows[k].Cells[HEmpNumberCol].Value = Model.HNumber.ToString();
                    k++;
                }
            }
        }

        
    }
}
