/*
 * Edits certificate and licence record bills one at a time: a header with bill number, date,
 * employee and remark, a 27-column detail grid, and labels showing who made, checked, closed,
 * voided and last updated the bill. BillOld holds the bill loaded from the database, and its
 * HInterID drives navigation, the edit and delete gates, and the audit, close and void actions.
 * BillNew is rebuilt from the screen on each save. BillStatus (Browsing, Modify or Draft) is the
 * shared state: Sub_OperStatus turns it into toolbar, header and grid editability and sets
 * grdStatus, which the grid key handlers check. A one-shot timer tick, after Load has wired
 * oSumGrid, shows a bill or starts a new one; from then on each display goes through Sub_ShowBill,
 * and printing feeds a chosen report template from the screen through two report event handlers.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DBUtility;
using System.Data;
using BLL;
using Model;
using DAL;
using Pub_Class;
using gregn6Lib;

namespace PayM
{
    public partial class HR_PaperPhotoBill : Form
    {
        #region 变量 & 初始化窗体
        /// <summary>
        /// Identifies this bill to Gy_OpenTmp in preview, print and template setup.
        /// </summary>
        public const string ModName = "2328";
        /// <summary>
        /// InitializeComponent assigns this to the form's Name, so this.Name equals this string; it
        /// is the key for saved column widths and hidden-column settings.
        /// </summary>
        public const string ModRightName = "HR_PaperPhotoBill";
        /// <summary>
        /// Checked by Security_Log before adding, editing and saving; the Check right below covers
        /// both audit and unaudit, Close covers closing and reopening, Delete covers deletion, and
        /// Drop covers voiding and unvoiding.
        /// </summary>
        public const string ModRightNameEdit = "HR_PaperPhotoBill_Edit";
        public const string ModRightNameCheck = "HR_PaperPhotoBill_Check";
        public const string ModRightNameClose = "HR_PaperPhotoBill_Close";
        public const string ModRightNameDelete = "HR_PaperPhotoBill_Delete";
        public const string ModRightNameDrop = "HR_PaperPhotoBill_Drop";
        public const string ModRightNameMoney = "HR_PaperPhotoBill_Money";
        public const string ModRightNameQty = "HR_PaperPhotoBill_Qty";

        /// <summary>
        /// Load copies this into the window title and lblCaption, replacing the designer text;
        /// preview, print and template setup pass it to Gy_OpenTmp as the bill model.
        /// </summary>
        public string ModCaption = "证照记录";
        /// <summary>
        /// Set to true after each successful save, delete, audit, unaudit, close, reopen, void or
        /// unvoid; nothing in this form sets it back to false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Sub_OperStatus maps this onto toolbar buttons and editability, and Sub_SaveBill uses it
        /// to choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// Replaced with a fresh object at the start of each save and in Sub_AddBill; only its
        /// BillType and the save calls use it.
        /// </summary>
        public DAL.ClsHR_PaperPhotoBill BillNew = new DAL.ClsHR_PaperPhotoBill();
        /// <summary>
        /// The bill currently loaded. Its omodel.HInterID is the key passed to ShowBill, DeleteBill
        /// and every state change, and the navigation methods load into it.
        /// </summary>
        public DAL.ClsHR_PaperPhotoBill BillOld = new DAL.ClsHR_PaperPhotoBill();
        public long KeyID = 0;
        /// <summary>
        /// Load ties this to grdMain and grdSum. Each scroll, column width, row header width and
        /// cell edit change in grdMain re-runs SetSumGrid with it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        #region Grid初始化
        /// <summary>
        /// Column indexes into grdMain from 0 to 26, matching the 27 columns initGrid creates.
        /// Sub_SaveBill, initGrid and Sub_WriteInForm use the same indexes as plain numbers, so
        /// renumbering a column means changing those literals as well.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HPaperTypeCol = 2;
        public const short HPaperNoCol = 3;
        public const short HPaperNameCol = 4;
        public const short HSendCol = 5;
        public const short HPaperDateCol = 6;
        public const short HBDateCol = 7;
        public const short HEDateCol = 8;
        public const short HPaperStatusCol = 9;
        public const short HPostCol = 10;
        public const short HDeptCol = 11;
        public const short HMsgUserCol = 12;
        public const short HMsgTimeCol = 13;
        public const short HMsgFlagCol = 14;
        public const short HMsgEndFlagCol = 15;
        public const short HRemarkCol = 16;
        public const short HSourceInterIDCol = 17;
        public const short HSourceEntryIDCol = 18;
        public const short HSourceBillNoCol = 19;
        public const short HSourceBillTypeCol = 20;
        public const short HRelationQtyCol = 21;
        public const short HRelationMoneyCol = 22;
        public const short HCloseManCol = 23;
        public const short HEntryCloseDateCol = 24;
        public const short HCloseTypeCol = 25;
        public const short HEntryIDCol = 26;
        /// <summary>
        /// The text box editor currently hooked for KeyDown. It is kept so CellEndEdit can unhook
        /// exactly the handler that EditingControlShowing attached.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// True only in Modify and Draft, as set by Sub_OperStatus. Sub_GridKey and CellLeave do
        /// nothing while it is false, and it is passed to AllowEdit when a cell edit starts.
        /// </summary>
        public bool grdStatus = false;
        #endregion

        public HR_PaperPhotoBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the screen to a blank bill: the header group through Xt_BaseBillFun, the audit
        /// labels by hand, and last the grid columns, headers and combo cells through initGrid.
        /// Sub_ShowBill calls this before filling in a stored bill.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            // A blank bill shows the current user as maker; Sub_ShowBill later overwrites this
            // with the stored maker.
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

        #region 编辑单据
        /// <summary>
        /// Switches the loaded bill into Modify only after four gates pass in order: the edit
        /// right, an open pay year and period for the header date, a fresh reload of the bill from
        /// the database, and the bill-level rules. Because of the reload, the checker and status
        /// tests see the stored state, not the state the screen showed when the bill was last
        /// loaded.
        /// </summary>
        private void Sub_EditBill()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            //年度期间校验
            string sNewPeriodName = "";
            int I_NewPeriod = 0, i_NewYear = 0;
            // The period check uses the date currently in dtpHDate. Here only the period name it
            // returns is used, as the refusal message.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            { MessageBox.Show("此单据有错误！", "提示"); return; }
            // A non-empty checker means the bill is audited. HBillStatus values of 0 or 1 pass the
            // next test, and 2 or above is refused.
            if (BillOld.omodel.HChecker != "")
            { MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return; }
            if (BillOld.omodel.HBillStatus > 1)
            { MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return; }
            if (!Xt_BaseBillFun.Fun_AllowEditBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许修改", "提示"); return; }

            // Modify is set before Sub_OperStatus runs, so the toolbar switches to save and
            // abandon and the header and grid become editable.
            BillStatus = ClsPub.Enum_BillStatus.Modify;
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number is locked in Modify, so ModifyBill keeps the number that was loaded;
            // Sub_AddBill and Sub_CopyBill enable it again.
            txtHBillNo.Enabled = false;
        }
        #endregion

        #region 删除单据
        /// <summary>
        /// Applies the same gates as editing, but with the delete right and the delete rule check,
        /// and then asks for confirmation.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;

            //年度期间校验
            string sNewPeriodName = "";
            int I_NewPeriod = 0, i_NewYear = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            { MessageBox.Show("此单据有错误！", "提示"); return; }
            if (BillOld.omodel.HChecker != "")
            { MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return; }
            if (BillOld.omodel.HBillStatus > 1)
            { MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return; }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许删除", "提示"); return; }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure, BillOld and the screen stay on the bill that could not be deleted.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                #region 删除成功并上下查找单据
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // Replacing BillOld drops the deleted bill's data. Sub_Next still searches from
                // txtHBillNo.Text, which holds the deleted bill's number, so it lands on the bill
                // after it. For example, deleting the last bill finds nothing after it, so
                // Sub_Prev tries the one before; if that also leaves no id, the screen is cleared.
                BillOld = new DAL.ClsHR_PaperPhotoBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                    Sub_Prev();
                if (BillOld.omodel.HInterID == 0)
                    Sub_ClearBill();//如果没找到记录，则清空界面
                // Browsing is set after the lookups so the toolbar is refreshed in browse mode
                // even when the screen was only cleared.
                BillStatus = ClsPub.Enum_BillStatus.Browsing;
                Sub_OperStatus();
                #endregion
            }
            return;
        }
        #endregion

        #region 保存列宽
        /// <summary>
        /// Stores grdMain's current column widths under the form name; FormClosing does the same on
        /// every close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 增加行事件
        /// <summary>
        /// The row buttons act through oSumGrid, which Load tied to grdMain and grdSum.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        #endregion

        #region 删除行事件
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion

        #region 默认列宽

        /// <summary>
        /// Restores the default column widths stored under the form-name key.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion

        #region 放弃单据
        /// <summary>
        /// Acts only in Draft or Modify. After confirmation, Sub_First reloads the first bill, or
        /// starts a new draft when none exists. Unsaved changes are dropped, and the screen does
        /// not return to the bill that was being edited.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((BillStatus == ClsPub.Enum_BillStatus.Draft) || (BillStatus == ClsPub.Enum_BillStatus.Modify))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 画分割线
        //主面板1画线
        private void HR_PaperPhotoBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws on panel2 because the audit labels sit inside it and their Left and Top are
            // relative to that panel. Each line runs under one label from Left to Left+Width at
            // Top+Height; for txtHMaker at (71,13), sized 98x15, that is (71,28) to (169,28).
            Graphics g = this.panel2.CreateGraphics();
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
            // A new pen and Graphics are made on every paint, so both are disposed here each time.
            p.Dispose();
            g.Dispose();
        }
        #endregion

        #region 主面板
        //基础控件的尺寸位置
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Load wires oSumGrid before the timer's first tick, because the tick's Sub_ShowBill or
        /// SetSumGrid call uses ogrdMain and oGridsum.
        /// </summary>
        private void HR_PaperPhotoBill_Load(object sender, EventArgs e)
        {
            // 1 equals HSnoCol, the column that initGrid heads as the sequence number.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }
        #endregion

        #region 上下查找单据
        /// <summary>
        /// Creates a fresh BillOld so the id of the previously shown bill cannot affect the lookup.
        /// When no bill exists, it falls back to Sub_AddBill, so an empty table opens a new draft.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browsing;
            BillOld = new DAL.ClsHR_PaperPhotoBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                return;
            }
        }

        /// <summary>
        /// Keeps BillOld and searches from the bill number on screen; when nothing earlier exists,
        /// the screen stays as it was. BillStatus becomes Browsing before the lookup, but the
        /// toolbar only refreshes when Sub_ShowBill runs.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browsing;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
            else
            {
                return;
            }
        }

        /// <summary>
        /// Same rule as Sub_Prev, in the other direction. Sub_DeleteBill relies on it searching
        /// from the deleted number still shown in txtHBillNo.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browsing;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
            else
            {
                return;
            }
        }

        /// <summary>
        /// Starts from a fresh BillOld like Sub_First, but has no fallback to a new bill when none
        /// is found.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browsing;
            BillOld = new DAL.ClsHR_PaperPhotoBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            { Sub_ShowBill(); }
            else
            {
                return;
            }
        }
        #endregion

        #region 审核、审核、关闭、反关闭、作废、反作废单据
        /// <summary>
        /// 审核
        /// </summary>
        private void Sub_CheckBill()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            //年度期间校验
            string sNewPeriodName = "";
            // The six state actions below share one pattern: a right check, the open-period check
            // on dtpHDate, a Fun_Allow rule check on BillOld, then the DAL call with
            // BillOld.omodel.HInterID. On success, Sub_ShowBill reloads the bill, so the checker,
            // closer and voider labels, the stamp image and the toolbar show the stored result.
            int I_NewPeriod = 0, i_NewYear = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            // The rule check receives BillOld as it was when last shown. Unlike editing and
            // deleting, there is no fresh ShowBill before it.
            if (!Xt_BaseBillFun.Fun_AllowCheckBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许审核", "提示"); return; }

            // On failure, the reason in ClsPub.sExeReturnInfo is shown and the screen is not
            // reloaded.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            //年度期间校验
            string sNewPeriodName = "";
            // Unaudit is guarded by the same check right as audit.
            int I_NewPeriod = 0, i_NewYear = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许反审核", "提示"); return; }

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            //年度期间校验
            string sNewPeriodName = "";
            // Closing and reopening share the close right.
            int I_NewPeriod = 0, i_NewYear = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许关闭", "提示"); return; }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }

        /// <summary>
        /// 反关闭
        /// </summary>
        private void Sub_Cancel()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            //年度期间校验
            string sNewPeriodName = "";
            // Reopening a closed bill follows the same right, period and rule order as closing.
            int I_NewPeriod = 0, i_NewYear = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许恢复", "提示"); return; }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) return;
            //年度期间校验
            string sNewPeriodName = "";
            // Voiding and unvoiding share the drop right.
            int I_NewPeriod = 0, i_NewYear = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许作废", "提示"); return; }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }

        /// <summary>
        /// 反作废
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName)) return;
            //年度期间校验
            string sNewPeriodName = "";
            // Unvoiding reloads through Sub_ShowBill on success, which clears the Deleted.jpg
            // stamp once the stored voider is empty.
            int I_NewPeriod = 0, i_NewYear = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return; }

            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill((object)BillOld, ref sErr))
            { MessageBox.Show(sErr + "，不允许恢复正常", "提示"); return; }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }
        #endregion

        #region 菜单选项
        /// <summary>
        /// The toolbar and menu handlers only forward to the Sub_ methods, which hold all the
        /// checks.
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

        #endregion

        #region 编辑账体状态
        /// <summary>
        /// Toggles whether the header group is enabled and sets the grid background colour.
        /// Sub_OperStatus passes true in Modify and Draft and false in Browsing. Cell editing
        /// itself is gated separately through grdStatus.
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
        #endregion

        #region 复制单据
        /// <summary>
        /// Turns the shown bill into a new Draft while keeping the header and detail rows on
        /// screen; only the bill number and the audit labels change. Because the status is Draft,
        /// the next save goes through AddBill and creates a separate bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Draft;

            //为单笔据的四个日期清空
            Sub_OperStatus();
            //为单据的单号重新生成
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            // The new number stays editable and gets focus, as it does for a brand-new bill.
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

        #region 定时触发事件处理器
        /// <summary>
        /// The designer only sets Enabled, so the tick comes once the form's message loop runs. The
        /// timer is switched off first so this start-up work happens once. In Browsing it shows the
        /// bill whose id BillOld holds; any other status starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //防止定时触发启动第二次
            timer1.Enabled = false;

            //主窗体调整放在事务里
            Sub_ControlLocation();

            if (BillStatus == ClsPub.Enum_BillStatus.Browsing)
            {
                #region 浏览状态
                Sub_ShowBill();
                #endregion
            }
            else
            {
                #region 非浏览状态
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
                #endregion
            }
        }
        #endregion

        #region 关闭窗体
        /// <summary>
        /// Column widths are saved on every close, including when a draft is unsaved; no prompt
        /// about unsaved changes is raised here.
        /// </summary>
        private void HR_PaperPhotoBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Draft;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 增加单据
        /// <summary>
        /// The permission check comes first; on refusal nothing on screen changes. Both bill
        /// objects are replaced, so no id from a previous bill reaches IsExistBillNo or the save.
        /// </summary>
        private void Sub_AddBill()
        {
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            BillNew = new DAL.ClsHR_PaperPhotoBill();
            BillOld = new DAL.ClsHR_PaperPhotoBill();

            BillStatus = ClsPub.Enum_BillStatus.Draft;
            // Status and toolbar are set before clearing; the bill number is generated last, after
            // Sub_ClearBill has emptied the header group.
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion

        #region 工具条状态栏转换
        /// <summary>
        /// 单据状态：浏览/修改/新增时翻转工具栏的功能按钮
        /// </summary>
        public void Sub_OperStatus()
        {
            // Browsing enables navigation, new, edit, delete, copy and preview. Modify and Draft
            // enable row editing, save and abandon, and disable navigation, preview, new, copy and
            // audit. Exit stays enabled in every status.
            switch (BillStatus)
            {
                #region 浏览
                case ClsPub.Enum_BillStatus.Browsing:
                    {
                        yl.Enabled = true;
                        xz.Enabled = true;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        sz.Enabled = true;
                        syz.Enabled = true;
                        xyz.Enabled = true;
                        mz.Enabled = true;
                        tc.Enabled = true;
                        fz.Enabled = true;
                        // In Browsing, the stamp follows the audit labels. With an empty checker:
                        // audit, edit and delete are allowed and no stamp is shown. Checked but
                        // not closed: only unaudit is allowed and Checked.jpg is shown. Checked
                        // and closed: no audit action and Closed.jpg. For example, a checker set
                        // with the closer blank takes the second branch.
                        if (txtHChecker.Text.Trim() == "")
                        {
                            this.sh.Enabled = true;
                            qsh.Enabled = false;
                            xg.Enabled = true;
                            sc.Enabled = true;
                            pic1.Visible = false;
                            pic1.Image = null;
                        }
                        else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // The previous image is disposed before a new file is loaded, because
                            // an image made by Image.FromFile keeps its file open for as long as
                            // the image lives.
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            this.sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                        // A voided bill overrides the branches above. Edits, row actions, save and
                        // audit actions are all turned off and Deleted.jpg is shown, whatever the
                        // checker holds.
                        if (txtHDeleteMan.Text.Trim() != "")
                        {
                            xg.Enabled = false;
                            sc.Enabled = false;
                            AddRow.Enabled = false;
                            DelRow.Enabled = false;
                            bc.Enabled = false;
                            this.fq.Enabled = false;
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                        }
                        // Browsing locks the header and sets grdStatus false, so grid keys are
                        // ignored.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                        break;
                    }
                #endregion

                #region 修改
                // Modify and Draft set exactly the same buttons; the only difference between them
                // is how Sub_SaveBill stores the bill.
                case ClsPub.Enum_BillStatus.Modify:
                    {
                        yl.Enabled = false;
                        xz.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        AddRow.Enabled = true;
                        DelRow.Enabled = true;
                        this.bc.Enabled = true;
                        this.fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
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
                #endregion

                #region 新增
                case ClsPub.Enum_BillStatus.Draft:
                    {
                        yl.Enabled = false;
                        xz.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        AddRow.Enabled = true;
                        DelRow.Enabled = true;
                        this.bc.Enabled = true;
                        this.fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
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
                #endregion
            }
        }
        #endregion

        #region 允许保存判断
        /// <summary>
        /// Three checks, in order: an employee is chosen, the bill number is not already used, and
        /// at least one detail row is filled. The employee test reads Tag as a number, and the
        /// TextChanged handler resets Tag to "0" when the box is cleared, so clearing the name
        /// fails this test.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            // The current status and BillOld's id are passed along with the trimmed number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            //判断是否有空值
            bool bVou = false;
            // A row counts when column 3, the paper number, is not empty. This is the same test
            // Sub_SaveBill uses to choose which rows to store, so if every row is blank there, the
            // save stops with the "no detail rows" message.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bVou = true;
                    break;
                }
            }
            if (!bVou)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }
        #endregion

        #region 保存单据
        //保存单据
        public void Sub_ShowBill()
        {
            // Order matters here. BillOld is reloaded from the database by its id; on failure the
            // message shows and the screen keeps the previous bill. Then come clearing, the
            // employee lookup, the header, the rows and the sum grid. Sub_OperStatus runs last
            // because it reads the checker, closer and voider labels filled just before.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.Sub_ClearBill();
            // Shows the employee's name and keeps the id in Tag. When the lookup fails, the box
            // keeps whatever clearing left in it.
            if (oEmp.GetInfoByID(this.BillOld.omodel.HEmpID))
            {
                this.txtHEmpID.Text = oEmp.omodel.HName;
                // Text is set before Tag. The TextChanged handler sees non-empty text and does not
                // reset Tag.
                this.txtHEmpID.Tag = oEmp.omodel.HItemID.ToString();
            }
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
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
            int i = 0;
            foreach (Model.ClsHR_PaperPhotoBillSub model in this.BillOld.DetailColl)
            {
                // Keeps one spare row after the filled rows. With 5 rows and 6 details, rows 0 to
                // 3 are reused, and a row is added at i=4 and again at i=5, ending with 7 rows.
                // Rows added here get the columns' own text cells, not the combo cells that
                // initGrid placed in earlier rows.
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[HPaperTypeCol].Value = model.HPaperType;
                this.grdMain.Rows[i].Cells[HPaperNoCol].Value = model.HPaperNo;
                this.grdMain.Rows[i].Cells[HPaperNameCol].Value = model.HPaperName;
                this.grdMain.Rows[i].Cells[HSendCol].Value = model.HSend;
                this.grdMain.Rows[i].Cells[HPaperDateCol].Value = model.HPaperDate;
                this.grdMain.Rows[i].Cells[HBDateCol].Value = model.HBDate;
                this.grdMain.Rows[i].Cells[HEDateCol].Value = model.HEDate;
                this.grdMain.Rows[i].Cells[HPaperStatusCol].Value = model.HPaperStatus;
                this.grdMain.Rows[i].Cells[HPostCol].Value = model.HPost;
                this.grdMain.Rows[i].Cells[HDeptCol].Value = model.HDept;
                this.grdMain.Rows[i].Cells[HMsgUserCol].Value = model.HMsgUser;
                this.grdMain.Rows[i].Cells[HMsgTimeCol].Value = model.HMsgTime;
                this.grdMain.Rows[i].Cells[HMsgFlagCol].Value = model.HMsgFlag;
                this.grdMain.Rows[i].Cells[HMsgEndFlagCol].Value = model.HMsgEndFlag;
                this.grdMain.Rows[i].Cells[HRemarkCol].Value = model.HRemark;
                this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value = model.HSourceInterID;
                this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = model.HSourceEntryID;
                this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value = model.HSourceBillNo;
                this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = model.HSourceBillType;
                this.grdMain.Rows[i].Cells[HRelationQtyCol].Value = model.HRelationQty;
                this.grdMain.Rows[i].Cells[HRelationMoneyCol].Value = model.HRelationMoney;
                this.grdMain.Rows[i].Cells[HCloseManCol].Value = model.HCloseMan;
                this.grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = model.HEntryCloseDate;
                this.grdMain.Rows[i].Cells[HCloseTypeCol].Value = model.HCloseType;
                this.grdMain.Rows[i].Cells[HEntryIDCol].Value = model.HEntryID;
                i++;
            }
            // The sum grid is refreshed after all rows are written.
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Save runs through permission, the period check, a fresh BillNew, Sub_AllowSave, then
        /// header and rows copied from the screen, and finally AddBill for a Draft or ModifyBill
        /// otherwise.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsHR_PaperPhotoBillSub omodelsub = new ClsHR_PaperPhotoBillSub();
            //超级表里的权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return false;

            //期间校验
            string sNewPeriodName = "";
            int I_NewPeriod = 0, i_NewYear = 0;
            // The year and period returned here are stored on the saved bill below.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref i_NewYear, ref I_NewPeriod, ref sNewPeriodName))
            { MessageBox.Show(sNewPeriodName, "提示"); return false; }

            BillNew = new DAL.ClsHR_PaperPhotoBill();
            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;

            // In Modify the loaded bill's id becomes the target. In Draft it is left for AddBill
            // to fill. Any status other than Draft is stored through ModifyBill.
            if (BillStatus == ClsPub.Enum_BillStatus.Modify)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.CopyDraft)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            BillNew.omodel.HYear = i_NewYear;
            BillNew.omodel.HPeriod = I_NewPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();//单据号码
            BillNew.omodel.HDate = dtpHDate.Value;//单据日期

            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // Sub_AllowSave has already refused a Tag that reads as 0.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.DetailColl = new List<ClsHR_PaperPhotoBillSub>();
            #region Grid
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                // Rows with a blank paper number are skipped, matching IsNullRow.
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[3].Value) != "")
                {
                    ClsHR_PaperPhotoBillSub msubtemp = new ClsHR_PaperPhotoBillSub();
                    // The entry id comes from the grid position, not from the count of saved rows:
                    // rows 0 and 2 filled, with row 1 blank, give entry ids 1 and 3.
                    msubtemp.HEntryID = i + 1;
                    msubtemp.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[16].Value);
                    msubtemp.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[17].Value);
                    msubtemp.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[18].Value);
                    msubtemp.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[20].Value);
                    msubtemp.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[19].Value);
                    msubtemp.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[21].Value);
                    msubtemp.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[22].Value);
                    msubtemp.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[23].Value);
                    msubtemp.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[24].Value);
                    msubtemp.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[25].Value);
                    msubtemp.HPaperType = ClsPub.isStrNull(grdMain.Rows[i].Cells[2].Value);
                    msubtemp.HPaperNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[3].Value);
                    msubtemp.HPaperName = ClsPub.isStrNull(grdMain.Rows[i].Cells[4].Value);
                    msubtemp.HSend = ClsPub.isStrNull(grdMain.Rows[i].Cells[5].Value);
                    // The date columns pass through isDate and ToShortDateString. They are stored
                    // as short date text in the current culture's format, and any time part is
                    // dropped.
                    msubtemp.HPaperDate = ClsPub.isDate(grdMain.Rows[i].Cells[6].Value).ToShortDateString();
                    msubtemp.HBDate = ClsPub.isDate(grdMain.Rows[i].Cells[7].Value).ToShortDateString();
                    msubtemp.HEDate = ClsPub.isDate(grdMain.Rows[i].Cells[8].Value).ToShortDateString();
                    msubtemp.HPaperStatus = ClsPub.isStrNull(grdMain.Rows[i].Cells[9].Value);
                    msubtemp.HPost = ClsPub.isStrNull(grdMain.Rows[i].Cells[10].Value);
                    msubtemp.HDept = ClsPub.isStrNull(grdMain.Rows[i].Cells[11].Value);
                    msubtemp.HMsgUser = ClsPub.isStrNull(grdMain.Rows[i].Cells[12].Value);
                    // The reminder time is stored the same way, so only its date survives.
                    msubtemp.HMsgTime = ClsPub.isDate(grdMain.Rows[i].Cells[13].Value).ToShortDateString();
                    msubtemp.HMsgFlag = ClsPub.isStrNull(grdMain.Rows[i].Cells[14].Value);
                    msubtemp.HMsgEndFlag = ClsPub.isStrNull(grdMain.Rows[i].Cells[15].Value);
                    BillNew.DetailColl.Add(msubtemp);
                }
            }
            #endregion
            bool result;
            if (BillStatus == ClsPub.Enum_BillStatus.Draft)
            {
                result = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                result = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            #region 判断保存是否成功
            if (result)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!" + "单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After a Draft save, BillOld takes the new id and Sub_ShowBill reloads the stored
                // bill, so navigation continues from it. After a Modify save, the screen is not
                // reloaded and keeps what was typed.
                if (BillStatus == ClsPub.Enum_BillStatus.Draft)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browsing;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;//单据的id跳转到最近增加的单据上，作上下查找用的
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Modify)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browsing;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure the status is unchanged, so the user can correct the bill and save
                // again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            #endregion
        }
        #endregion

        #region GRID控件初始化
        /// <summary>
        /// GRID控件初始化
        /// </summary>
        /// 
        //初始化Grid,获取Grid默认列宽
        private void initGrid()
        {
            // Setting 27 columns gives the indexes 0 to 26 used by the column constants;
            // initGridFst gets the form-name key before the headers are set.
            grdMain.ColumnCount = 27;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            this.grdMain.Columns[2].HeaderText = "证照类型";
            this.grdMain.Columns[3].HeaderText = "证照编号";
            this.grdMain.Columns[4].HeaderText = "证照名称";
            this.grdMain.Columns[5].HeaderText = "发证机构";
            this.grdMain.Columns[6].HeaderText = "取证日期";
            this.grdMain.Columns[7].HeaderText = "生效日期";
            this.grdMain.Columns[8].HeaderText = "失效日期";
            this.grdMain.Columns[9].HeaderText = "状态";
            this.grdMain.Columns[10].HeaderText = "证照岗位";
            this.grdMain.Columns[11].HeaderText = "部门";
            this.grdMain.Columns[12].HeaderText = "被提醒人";
            this.grdMain.Columns[13].HeaderText = "预计提醒时间";
            this.grdMain.Columns[14].HeaderText = "是否提醒";
            this.grdMain.Columns[15].HeaderText = "提醒完毕";
            grdMain.Columns[1].HeaderText = "序号";
            grdMain.Columns[16].HeaderText = "备注";
            grdMain.Columns[17].HeaderText = "源单主内码";
            grdMain.Columns[19].HeaderText = "源单单号";
            grdMain.Columns[18].HeaderText = "源单子内码";
            grdMain.Columns[20].HeaderText = "源单类型";
            grdMain.Columns[21].HeaderText = "关联数量";
            grdMain.Columns[22].HeaderText = "关联金额";
            grdMain.Columns[23].HeaderText = "行关闭人";
            grdMain.Columns[24].HeaderText = "关闭时间";
            grdMain.Columns[25].HeaderText = "手工关闭";

            // Columns 0 and 17 to 26 are hidden, leaving 1 to 16 visible; the hidden-column menu
            // can hide more.
            grdMain.Columns[17].Visible = false;
            grdMain.Columns[19].Visible = false;
            grdMain.Columns[18].Visible = false;
            grdMain.Columns[20].Visible = false;
            grdMain.Columns[21].Visible = false;
            grdMain.Columns[22].Visible = false;
            grdMain.Columns[24].Visible = false;
            grdMain.Columns[25].Visible = false;
            grdMain.Columns[23].Visible = false;
            grdMain.Columns[0].Visible = false;
            grdMain.Columns[26].Visible = false;

            // Concatenating the short constants with strings gives
            // "2,3,4,5,6,7,8,9,10,11,12,13,14,15,16", and sCol2 becomes "21". Both are passed with
            // oSumGrid to initGridLast.
            string sCol = "" + HPaperTypeCol + ","
                + HPaperNoCol + ","
                + HPaperNameCol + ","
                + HSendCol + ","
                + HPaperDateCol + ","
                + HBDateCol + ","
                + HEDateCol + ","
                + HPaperStatusCol + ","
                + HPostCol + ","
                + HDeptCol + ","
                + HMsgUserCol + ","
                + HMsgTimeCol + ","
                + HMsgFlagCol + ","
                + HMsgEndFlagCol + ","
                + HRemarkCol;
            string sCol2 = "" + HRelationQtyCol + "";//固定2位小数的
            Xt_BaseBillFun.initGridLast(sCol, sCol2, oSumGrid);

            //初始化证照状态、提醒标识、提醒完毕标识
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {               
                // Replaces the text cells in columns 9, 14 and 15 with drop-down lists, only for
                // rows present at this moment. The status list offers valid, expired and
                // suspended; the other two offer yes and no. A value written into such a cell that
                // is not among its items makes the grid raise DataError when the cell is
                // formatted.
                DataGridViewComboBoxCell cell9 = new DataGridViewComboBoxCell();
                cell9.Items.Add("有效");
                cell9.Items.Add("失效");
                cell9.Items.Add("暂停");
                grdMain.Rows[i].Cells[9] = cell9; //证照状态

                DataGridViewComboBoxCell cell14 = new DataGridViewComboBoxCell();
                cell14.Items.Add("是");
                cell14.Items.Add("否");
                grdMain.Rows[i].Cells[14] = cell14; //是否提醒

                DataGridViewComboBoxCell cell15 = new DataGridViewComboBoxCell();
                cell15.Items.Add("是");
                cell15.Items.Add("否");
                grdMain.Rows[i].Cells[15] = cell15; //提醒完毕

            }
        }
        #endregion

        #region 刷新记录数
        private void RowCount(int sRow, int sTag)
        {
        }
        #endregion

        #region 检查GRIDCELL看是否可更改
        /// <summary>
        /// 检查GRIDCELL看是否可更改
        /// </summary>
        /// <param name="oCell"></param>
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for the paper number column. Every other column, listed or not, falls
            // through to clear EditStatus and return true.
            int Row = oCell.Row;
            int Col = oCell.Col;
            switch (Col)
            {
                #region 只读
                case HPaperNoCol:
                    { return false; }
                #endregion
                #region 可编辑
                case HPaperTypeCol:
                case HPaperNameCol:
                case HSendCol:
                case HSnoCol:
                case HPaperDateCol:
                case HBDateCol:
                case HEDateCol:
                case HPaperStatusCol:
                case HPostCol:
                case HDeptCol:
                case HMsgUserCol:
                case HMsgTimeCol:
                case HMsgFlagCol:
                case HMsgEndFlagCol:
                    {
                        break;
                    }
                    #endregion
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        #endregion

        #region GRID行上检查
        //行上的非空判断检查
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int I_ErrorID = 0;
            return true;
        }
        #endregion

        #region 处理GRID的按键
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Keys are ignored in Browsing. In Modify or Draft, any key sets EditStatus before the
            // key is examined.
            if (grdStatus == false) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // F7 on one of the four date columns opens date selection for the current cell.
                // The cell's new value is then copied into the open editor, so committing the edit
                // writes the picked date rather than the text the editor held. On other columns F7
                // does nothing.
                case ((int)Keys.F7):
                    {
                        switch (sCol)
                        {
                            #region 开始日期选择
                            case HPaperDateCol:
                                {
                                    BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HPaperDateCol);

                                    oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HPaperDateCol].Value);
                                    break;
                                }
                            #endregion
                            #region 有效期开始日期选择
                            case HBDateCol:
                                {
                                    BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HBDateCol);

                                    oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBDateCol].Value);
                                    break;
                                }
                            #endregion
                            #region 有效期结束日期选择
                            case HEDateCol:
                                {
                                    BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HEDateCol);

                                    oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEDateCol].Value);
                                    break;
                                }
                            #endregion
                            #region 提醒时间选择
                            case HMsgTimeCol:
                                {
                                    BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HMsgTimeCol);

                                    oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMsgTimeCol].Value);
                                    break;
                                }
                                #endregion
                        }
                        break;
                    }
               case ((int)Keys.F6):
                    {
                        int Scol = sCol;
                        break;
                    }
            }
        }
        #endregion

        #region 判断是否为空行
        /// <summary>
        /// 判断是否为空行
        /// </summary>
        /// <param name="Row">行号</param>
        private bool IsNullRow(int Row)
        {

            #region 基本信息是否为空
            // Only column 3 decides: a row with other columns filled but no paper number counts as
            // empty, so it is neither counted by Sub_AllowSave nor saved.
            if (ClsPub.isStrNull(grdMain.Rows[Row].Cells[3].Value) == "")
            {
                return true;
            }
            #endregion

            return false;
        }
        #endregion

        #region GRID编辑开始
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Reads the column from CurrentCell rather than from e.
            int sCol = grdMain.CurrentCell.ColumnIndex;

            // The edit is cancelled when AllowEdit returns true for grdStatus, oSumGrid and this
            // column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region GRID滚动条滚动时重新定位和显示
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // The sum grid is re-laid out, then DisplayCurRow runs, so grdSum follows the scrolled
            // main grid.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion

        #region 单元格失去焦点并改变之后，不支持F4;
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Each finished edit re-runs SetSumGrid.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            //防止下拉条没有关闭就切换样式
            if (EditingControl != null)
            {
                // DataGridView reuses one text box editor for text cells. Unhooking here stops
                // KeyDown handlers piling up, which would run Sub_GridKey several times for a
                // single key press.
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }
        }
        #endregion

        #region 单元格失去焦点的情况
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Does nothing in Browsing.
            if (grdStatus == false) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false) { return; }
        }
        #endregion

        #region 行事件
        //列宽事件
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column width changes shift the columns, so the sum grid is laid out again.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region 编辑的单元格的状态发生改变进行数据有效校验
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text box editors are hooked. Combo cells use a different editor, so F7 from
                // them never reaches Sub_GridKey.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = ((DataGridViewTextBoxEditingControl)e.Control);
                    EditingControl.KeyDown += EditingControl_KeyDown;
                }
            }
        }

        #region 有效数据校验
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // CurrentRow and CurrentCell identify the cell being edited, since this fires from its
            // editor.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);

        }
        #endregion
        #endregion

        #region 改变行头的宽度
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // Changing the row header width shifts the columns, so the sum grid is laid out again.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region 打印，预览

        /// <summary>
        /// Only an OK result from the template dialog builds the report and opens the preview;
        /// cancelling does nothing.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
		
		//定义打印表TestMain的变量
        GridppReport Report;

        //实现预览及打印中显示主表信息
        private void ReportBeforePostRecord()
        {
            // These field names must match fields in the template loaded by Sub_SetReport. The
            // date is sent through DateTime.ToString, so it carries the time as well.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
        }

        //实现预览及打印中显示表体信息
        private void ReportFetchRecordByDataTable()
        {
            // Detail rows come from grdMain, with the hidden grdPrint also passed in.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 3);

        }
        #endregion

        #region 设置报表格式
        /// <summary>
        /// Opens the template dialog only; no report is built here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }
        #endregion
        #region 直接打印
        /// <summary>
        /// Same flow as preview, but prints instead.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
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
            // A new report object is made on every call, and the events are hooked on that
            // instance. The handlers read the form controls while the report runs, so the output
            // shows the screen, including unsaved values.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #endregion

        #region 校验编号是否存在
        private void FillSelectData(List<BillSelect> oList)
        {
        }
        #endregion

        #region 调用其他窗体使用
        /// <summary>
        /// 写入窗体
        /// </summary>
        /// <param name="oTable"></param>
        /// <param name="i"></param>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            #region 正文 HN101
            // Reads only the first row of oTable, whatever i is; i only chooses the grid row to
            // fill. The header employee is overwritten on each call, and column 0 of the filled
            // row is marked with "*".
            txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            txtHEmpID.Text = oTable.Rows[0]["职员"].ToString();
            #endregion

            #region 表身 HN102
            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[2].Value = oTable.Rows[0]["证照类型"].ToString();
            grdMain.Rows[i].Cells[3].Value = oTable.Rows[0]["证照编号"].ToString();
            grdMain.Rows[i].Cells[4].Value = oTable.Rows[0]["证照名称"].ToString();
            grdMain.Rows[i].Cells[5].Value = oTable.Rows[0]["发证机构"].ToString();
            grdMain.Rows[i].Cells[6].Value = oTable.Rows[0]["取证日期"].ToString();
            grdMain.Rows[i].Cells[7].Value = oTable.Rows[0]["生效日期"].ToString();
            grdMain.Rows[i].Cells[8].Value = oTable.Rows[0]["失效日期"].ToString();
            grdMain.Rows[i].Cells[9].Value = oTable.Rows[0]["状态"].ToString();
            grdMain.Rows[i].Cells[10].Value = oTable.Rows[0]["证照岗位"].ToString();
            grdMain.Rows[i].Cells[11].Value = oTable.Rows[0]["部门"].ToString();
            grdMain.Rows[i].Cells[12].Value = oTable.Rows[0]["被提醒人"].ToString();
            grdMain.Rows[i].Cells[13].Value = oTable.Rows[0]["预计提醒时间"].ToString();
            grdMain.Rows[i].Cells[14].Value = oTable.Rows[0]["是否提醒"].ToString();
            grdMain.Rows[i].Cells[15].Value = oTable.Rows[0]["提醒完毕"].ToString();
            #endregion
        }
        #endregion

        #region 选择职员
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            // On a positive result, the name and id are taken from the view's model. Otherwise the
            // text is cleared, which fires TextChanged and resets Tag to "0", so a cancelled pick
            // leaves no employee and the next save is refused.
            if (oView.RefreshView())
            {
                txtHEmpID.Text = oView.oModel.HName;
                txtHEmpID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }
        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Wired to txtHEmpID.TextChanged. Only blank text resets Tag; editing the name without
            // emptying it leaves Tag unchanged.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        #endregion

        #region 关闭单据
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items forward to the same Sub_ methods as the toolbar, with the same right
            // and period checks.
            Sub_CloseBill();
        }
        #endregion

        #region 反关闭单据
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        #endregion

        #region 审核
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        #endregion

        #region 反审核
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #endregion

        #region 作废
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        #endregion

        #region 撤销作废
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        #endregion

        #region 隐藏列设置
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets the grid and the form-name key; after it closes, HideGridView is
            // called with the same key and the application path.
            Gy_GridView_Hide frm = new Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();
            //记录已经隐藏的Grd下次打开不显示
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
        #endregion
    }
}
