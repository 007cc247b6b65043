// AssemblyName=PayM 
// 2325=奖惩记录 
// HR_RewardsPunishBill=奖惩记录 
// HR_RewardsPunishBill_Edit=修改 
// HR_RewardsPunishBill_Check=审核 
// HR_RewardsPunishBill_Close=关闭 
// HR_RewardsPunishBill_Delete=删除 
// HR_RewardsPunishBill_Drop=撤销 
// HR_RewardsPunishBill_Money=金额 
// HR_RewardsPunishBill_Qty=数量 

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using System.Windows.Forms;
using Pub_Class;
using System.Drawing;
using Model;

namespace PayM
{
    public partial class HR_RewardsPunishBill : Form
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public HR_RewardsPunishBill()
        {
            InitializeComponent();
        }
        public string ModCaption = "奖惩记录"; //设置标题 
        /// <summary>
        /// These indexes address cells in grdMain throughout the form. initGrid sizes the grid to
        /// HEntryIDCol + 1 = 18 columns, so a new column needs a constant here, a higher column
        /// count, a header in initGrid and a read in Sub_SaveBill.
        /// </summary>
        public const short HTagCol = 0; //字段列：操作标记 
        public const short HSnoCol = 1; //字段列：序号 
        public const short HItemNoCol = 2; //字段列：奖惩项目 
        public const short HItemTypeCol = 3; //字段列：奖惩属性 
        public const short HItemDateCol = 4; //字段列：奖惩日期 
        public const short HPayMonthCol = 5; //字段列：工资月份 
        public const short HMoneyCol = 6; //字段列：奖惩金额 
        public const short HRemarkCol = 7; //字段列：备注 
        public const short HSourceInterIDCol = 8; //字段列：源单主内码 
        public const short HSourceEntryIDCol = 9; //字段列：源单子内码 
        public const short HSourceBillNoCol = 10; //字段列：源单单号 
        public const short HSourceBillTypeCol = 11; //字段列：源单类型 
        public const short HRelationQtyCol = 12; //字段列：关联数量 
        public const short HRelationMoneyCol = 13; //字段列：关联金额 
        public const short HCloseManCol = 14; //字段列：行关闭人 
        public const short HEntryCloseDateCol = 15; //字段列：关闭时间 
        public const short HCloseTypeCol = 16; //字段列：手工关闭 
        public const short HEntryIDCol = 17; //字段列：HEntryID 

        /// <summary>
        /// Holds the record being built for a save. Sub_AddBill and Sub_SaveBill replace it with a
        /// fresh instance, so nothing from an earlier save carries over into its header or
        /// DetailColl.
        /// </summary>
        public DAL.ClsHR_RewardsPunishBill BillNew = new DAL.ClsHR_RewardsPunishBill(); //记录新开单据的主类 
        /// <summary>
        /// Holds the record currently shown. Its omodel.HInterID is the key that edit, delete,
        /// audit, close and void pass to the data layer. Navigation moves it from one record to
        /// another.
        /// </summary>
        public DAL.ClsHR_RewardsPunishBill BillOld = new DAL.ClsHR_RewardsPunishBill(); //记录打开的单据的主类 
        /// <summary>
        /// Set to true after every successful save, delete attempt, audit, close or void, and never
        /// cleared in this form.
        /// </summary>
        public bool BillChange; //单据发生修改 
        /// <summary>
        /// Drives the toolbar layout in Sub_OperStatus. It also decides whether Sub_SaveBill adds a
        /// record or modifies one, and what timer1_Tick does when it first fires.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus; //单据状态 
        /// <summary>
        /// Passed as sBillName to the template dialog used for preview, print and layout design.
        /// </summary>
        public const string ModName = "2325"; //权限的系统名 

        /// <summary>
        /// Security_Log checks these names before each action. Close and reopen share
        /// ModRightNameClose, and void and un-void share ModRightNameDrop.
        /// </summary>
        public const string ModRightName = "HR_RewardsPunishBill"; //单据编辑权限的系统名 
        public const string ModRightNameEdit = "HR_RewardsPunishBill_Edit"; //单据修改权限的系统名 
        public const string ModRightNameCheck = "HR_RewardsPunishBill_Check"; //审核权限的系统名 
        public const string ModRightNameClose = "HR_RewardsPunishBill_Close"; //关闭权限的系统名 
        public const string ModRightNameDelete = "HR_RewardsPunishBill_Delete"; //删除权限的系统名 
        public const string ModRightNameDrop = "HR_RewardsPunishBill_Drop"; //作废权限的系统名 
        public const string ModRightNameMoney = "HR_RewardsPunishBill_Money"; //金额权限的系统名 
        public const string ModRightNameQty = "HR_RewardsPunishBill_Qty"; //数量权限的系统名 

        public long KeyID; //唯一的KeyValue 
        /// <summary>
        /// Set by Sub_OperStatus: true in add and edit, false in view. Grid key handling and
        /// CellLeave do nothing while it is false.
        /// </summary>
        public bool grdStatus; // 网格的状态，是否可以编辑状态 

        /// <summary>
        /// Sum-grid helper shared with Xt_BaseBillFun. It is bound to grdMain and grdSum on Load,
        /// and AddRow, DelRow, AllowEdit and SetSumGrid all work through it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum(); // 主Grid排序，行操作工具 
        /// <summary>
        /// The text editor of the cell currently being edited. It is non-null only between
        /// EditingControlShowing and CellEndEdit, while its KeyDown handler is attached.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        #endregion

        /// <summary>
        /// 清空单据各字段值
        /// </summary>
        public void Sub_ClearBill()
        {
            // Clears the header controls in gbUp first. The audit labels below are outside gbUp,
            // in panel2, so they are reset one by one.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);

            //初始化控件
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
            // Rebuilding the grid last discards every detail row of the previous record and
            // recreates the item-type dropdowns.
            initGrid();
        }

        /// <summary>
        /// 编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            // Every state-changing action follows the same order: right check, then pay-period
            // check on the header date, then state checks. Each one stops at the first failing
            // step with a message.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            // Fun_AllowYearPeriod_Pay decides from dtpHDate.Value whether the pay period is open
            // and fills iYear and iPeriod. Here those numbers are discarded; only Sub_SaveBill
            // stores them.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            // Reloads the record from storage by its id before testing it. The audit and status
            // checks then see the stored state, not what the form last displayed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sExeReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // An audited record is refused before the generic Fun_AllowEditBill test, so the user
            // gets a specific message.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any HBillStatus above 1 blocks editing. Values 0 and 1 pass on to Fun_AllowEditBill.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许修改", "提示");
                return;
            }
            // Switching to edit mode unlocks the header and grid through Sub_OperStatus. The bill
            // number is then locked so the modify call still matches the stored record.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;//修改人
            txtHBillNo.Enabled = false;//单据编号不可修改
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sExeReturnInfo))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许删除", "提示");
                return;
            }
            // Confirmation comes only after every rule check, so the user is not asked about a
            // delete that would be refused anyway.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            // On failure the form keeps showing the record. The failure reason comes back in the
            // shared ClsPub.sExeReturnInfo.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            BillChange = true;
            MessageBox.Show("删除成功", "提示");

            // A fresh BillOld has HInterID 0. txtHBillNo still shows the deleted number, so
            // Sub_Next can look for the record after it.
            BillOld = new DAL.ClsHR_RewardsPunishBill();

            Sub_Next();

            // If nothing follows the deleted number, HInterID stays 0 and the previous record is
            // tried instead.
            if ((BillOld.omodel.HInterID == 0)) Sub_Prev();

            // With neither a next nor a previous record, the form is emptied and shown in view
            // mode rather than starting a new record.
            if ((BillOld.omodel.HInterID == 0))
            {
                Sub_ClearBill();

            }
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            Sub_OperStatus();

        }
        /// <summary>
        /// 保存列宽
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            // Stores grdMain's current column widths under this form's Name. mrlk restores the
            // default widths, and FormClosing saves them again on every close.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// 默认列宽
        /// </summary>
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// 取消当前单据编辑
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only meaningful while adding or editing. In view mode the click is ignored without a
            // prompt.
            if (BillStatus != ClsPub.Enum_BillStatus.Bill_Add && BillStatus != ClsPub.Enum_BillStatus.Bill_Edit)
                return;
            if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            // Abandoning reloads the first record. If none exists, Sub_First opens a new blank
            // one.
            Sub_First();
        }

        private void HR_RewardsPunishBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws a one-pixel gray underline beneath each audit label in panel2, from the
            // label's left edge to its right edge along its bottom.
            Graphics g = panel2.CreateGraphics();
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
            p.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// 初始化界面(位置和大小，以适应不同的主题和分辨率)
        /// </summary>
        private void Sub_ControlLocation()
        {
        }
        /// <summary>
        /// 加载时执行
        /// </summary>
        private void HR_RewardsPunishBill_Load(object sender, System.EventArgs e)
        {
            // Binds the helper to both grids before timer1 first fires. initGrid and every
            // SetSumGrid call depend on this binding. NoCol marks the sequence-number column.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// 第一张单据
        /// </summary>
        private void Sub_First()
        {
            // Starts from a new BillOld so the search does not depend on the record shown. If no
            // record exists at all, it falls through to add mode.
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            BillOld = new DAL.ClsHR_RewardsPunishBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

        }
        /// <summary>
        /// 上一张单据
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            // Prev and Next keep the current BillOld and use the displayed bill number as the
            // anchor. On the first or last record the call returns false and the screen stays as
            // it was.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 下一张单据
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }
        /// <summary>
        /// 最后一张单据
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            // Unlike Sub_First, finding no record here leaves the form unchanged and does not
            // start a new record.
            BillOld = new DAL.ClsHR_RewardsPunishBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Audit and un-audit share the check right. Success reloads the record, so the audit
            // labels and the stamp picture are refreshed.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许审核", "提示");
                return;
            }
            // Success reloads the record through Sub_ShowBill. Failure shows only the reason and
            // keeps the current view.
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
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Un-audit repeats the audit checks with the un-audit rule from Xt_BaseBillFun and
            // calls AbandonCheck.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许反审核", "提示");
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
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing requires the close right and Fun_AllowCloseBill. After success the reload
            // puts a close name in txtHCloseMan, which Sub_OperStatus reads as the closed state.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许关闭", "提示");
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
        /// 恢复单据
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopening a closed record uses the same close right as closing it.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许恢复", "提示");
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
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding and un-voiding both require the drop right. A voided record has a void name
            // in txtHDeleteMan, which locks every edit button in view mode.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许作废", "提示");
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
        /// 撤销作废单据
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Un-void follows the same right, period and rule checks as void, then calls
            // AbandonCancelltion.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return;
            }
            string sExeReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sExeReturnInfo))
            {
                MessageBox.Show(sExeReturnInfo + "，不允许恢复正常", "提示");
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

        private void xz_Click(object sender, System.EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, System.EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, System.EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, System.EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, System.EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, System.EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, System.EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, System.EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 网格输入状态
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enables or disables the whole header group and sets the grid's background to the
            // shared edit or view color. The grid's own editability is controlled through
            // grdStatus and AllowEdit.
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
        /// 复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // Keeps the header and detail rows on screen as the data of the new record and only
            // issues a new bill number. Because the status is Bill_Add, the save goes through
            // AddBill.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            // The new number is generated from the record type. The box stays editable, so the
            // user can replace it; Sub_AllowSave later checks it for duplicates.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;//单据编号可修改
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

        private void fz_Click(object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // timer1 is enabled in the designer, so this runs shortly after the form appears.
            // Disabling it first makes the handler run once.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // Callers that set BillStatus to Bill_View before showing the form get a record
            // displayed. Any other status opens a blank new record.
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_View)
            {
                Sub_ShowBill(); //显示上张单据
            }
            else
            {
                // SetSumGrid runs after the grid rows exist, so the sum grid is laid out against
                // the final columns.
                Sub_AddBill(); //增加新单据
                //汇总JS
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void HR_RewardsPunishBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 增加单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Without the edit right, the form keeps whatever it showed and no new record is
            // started.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
                return;
            BillNew = new DAL.ClsHR_RewardsPunishBill();
            // Resetting BillOld gives the save path an HInterID of 0. Sub_AllowSave's
            // duplicate-number check therefore does not compare against the record shown before.
            BillOld = new DAL.ClsHR_RewardsPunishBill();  //防止修改后保存异常，致使信息不对，重新增加时清空
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            Sub_ClearBill();

            // The number is generated only after Sub_ClearBill. Otherwise the clearing of gbUp,
            // which contains txtHBillNo, would empty it again.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;//单据编号可修改
            txtHBillNo.Focus();
        }
        /// <summary>
        /// 状态栏按钮状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Each case sets every toolbar button, so the screen state depends only on BillStatus
            // and the audit labels, not on earlier calls.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_View:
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

                    // The view state is read from the labels Sub_ShowBill fills. No auditor means
                    // unaudited; an auditor but no closer means audited; both means closed.
                    if (txtHChecker.Text.Trim() == "")   //未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;

                        xg.Enabled = true;
                        sc.Enabled = true;

                        pic1.Visible = false;
                        Sub_SetPicImage(null);
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")  //审核
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;

                        xg.Enabled = false;
                        sc.Enabled = false;

                        pic1.Visible = true;
                        // Stamp images are loaded from the Pic folder under ClsPub.AppPath, once
                        // on each call. The audited, closed and voided states each use their own
                        // file.
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else  //关闭
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;

                        xg.Enabled = false;
                        sc.Enabled = false;

                        pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // 已作废只可视
                    if (txtHDeleteMan.Text.Trim() == "") //未作废
                    {
                    }
                    else //作废
                    {
                        // A void name overrides the audit and close states. Every editing and
                        // audit button is disabled, while navigation, copy and print stay
                        // available.
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        //关闭显示图片
                        pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }

                    // View mode always locks the header and stops grid key handling, whatever the
                    // record's state.
                    Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;

                // Add and edit get the same button layout: row tools, save and abandon are on, and
                // navigation, audit and copy are off until the save or abandon ends the mode.
                case ClsPub.Enum_BillStatus.Bill_Add:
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
                case ClsPub.Enum_BillStatus.Bill_Edit:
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
        private void Sub_SetPicImage(Image oImage)
        {
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            if (oOld != null) oOld.Dispose();
        }
        /// <summary>
        /// 检查是否允许保存
        /// </summary>
        private bool Sub_AllowSave()
        {
            #region 基本验证
            // The employee is identified by txtHEmpID.Tag, which the picker sets to the item id
            // and which the text handler resets to "0" when the box is emptied. Typed text alone
            // never passes.
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            // The duplicate check receives the current status and BillOld's id, so it can treat
            // editing a record and creating one differently.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // One non-blank row is enough. For example, with five rows of which only row 3 has an
            // item number, the loop stops at row 3 and the save goes on.
            bool booAllow = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    booAllow = true;
                    break;
                }
            }
            if (!booAllow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            #endregion
            return true;
        }
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.Sub_ClearBill();
            if (oEmp.GetInfoByID(this.BillOld.omodel.HEmpID))
            {
                this.txtHEmpID.Text = oEmp.omodel.HName;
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
            foreach (Model.ClsHR_RewardsPunishBillSub model in this.BillOld.DetailColl)
            {
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[HItemNoCol].Value = model.HItemNo;
                this.grdMain.Rows[i].Cells[HItemTypeCol].Value = model.HItemType;
                this.grdMain.Rows[i].Cells[HItemDateCol].Value = model.HItemDate;
                this.grdMain.Rows[i].Cells[HPayMonthCol].Value = model.HPayMonth;
                this.grdMain.Rows[i].Cells[HMoneyCol].Value = model.HMoney;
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
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsHR_RewardsPunishBillSub oSub = new Model.ClsHR_RewardsPunishBillSub();
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
                return false;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref  iPeriod, ref  sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return false;
            }
            // Built fresh on each attempt. An earlier failed save cannot leave detail rows in the
            // collection.
            BillNew = new DAL.ClsHR_RewardsPunishBill();
            // Moving focus to the caption takes it off grdMain before the cells are read, so the
            // value being typed is part of the save.
            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;
            // In edit mode the stored record's id is carried over, so ModifyBill updates that
            // record. In add mode the id stays at the default of the new model.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;//修改
            else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Copy)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;//复制
            //赋值到Model
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);

            // Grid rows become detail lines in grid order. Rows with a blank item number are
            // skipped, just as IsNullRow treats them as empty.
            BillNew.DetailColl = new System.Collections.Generic.List<Model.ClsHR_RewardsPunishBillSub>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HItemNoCol].Value) != "")
                {
                    Model.ClsHR_RewardsPunishBillSub oSub1 = new Model.ClsHR_RewardsPunishBillSub();
                    // The line id is the grid position plus one, not a running count. If rows 0
                    // and 2 are filled and row 1 is blank, the lines get 1 and 3.
                    oSub1.HEntryID = i + 1;
                    oSub1.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oSub1.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oSub1.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oSub1.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oSub1.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oSub1.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oSub1.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oSub1.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oSub1.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oSub1.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    oSub1.HItemNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HItemNoCol].Value); //奖惩项目
                    oSub1.HItemType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HItemTypeCol].Value); //奖惩属性
                    // The date is stored as a string in the current culture's short date format,
                    // taken from whatever isDate returns for the cell.
                    oSub1.HItemDate = ClsPub.isDate(grdMain.Rows[i].Cells[HItemDateCol].Value).ToShortDateString(); //奖惩日期
                    oSub1.HPayMonth = ClsPub.isLong(grdMain.Rows[i].Cells[HPayMonthCol].Value); //工资月份
                    oSub1.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value); //奖惩金额
                    BillNew.DetailColl.Add(oSub1);
                }
            }
            bool booAllow;
            // The status decides the call. Add and copy go to AddBill; everything else goes to
            // ModifyBill with the id set above.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
            {
                booAllow = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                booAllow = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (booAllow)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the new record's id and the record is reloaded, so
                // the audit labels show stored values. After an edit, the form only switches back
                // to view mode without a reload.
                if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                }
                Sub_OperStatus();
                return true;
            }
            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }
        /// <summary>
        /// 初始化网格
        /// </summary>
        private void initGrid()
        {
            // The grid must have all 18 columns before initGridFst applies the saved layout and
            // before the headers below index them.
            grdMain.ColumnCount = HEntryIDCol + 1;
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            grdMain.Columns[HItemNoCol].HeaderText = "奖惩项目"; //奖惩
            grdMain.Columns[HItemTypeCol].HeaderText = "奖惩属性"; //奖惩
            grdMain.Columns[HItemDateCol].HeaderText = "奖惩日期"; //奖惩
            grdMain.Columns[HPayMonthCol].HeaderText = "工资月份"; //奖惩
            grdMain.Columns[HMoneyCol].HeaderText = "奖惩金额"; //奖惩 
            grdMain.Columns[HSnoCol].HeaderText = "序号"; //奖惩
            grdMain.Columns[HRemarkCol].HeaderText = "备注"; //奖惩
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码"; //奖惩
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号"; //奖惩
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码"; //奖惩
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型"; //奖惩
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量"; //奖惩
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额"; //奖惩
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人"; //奖惩
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间"; //奖惩
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭"; //奖惩 

            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;

            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            // The first argument lists the user-editable columns as "2,3,4,5,6,7": item, type,
            // date, pay month, amount and remark. HRelationQtyCol is passed on its own as "12".
            DBUtility.Xt_BaseBillFun.initGridLast(HItemNoCol + "," + HItemTypeCol + "," + HItemDateCol + "," + HPayMonthCol + "," + HMoneyCol + "," + HRemarkCol, HRelationQtyCol.ToString(), oSumGrid);
            // Replaces the type cell of each row existing at this point with a dropdown offering
            // 奖励 and 惩罚. The value saved is the chosen text.
            for (int i = 0; i < grdMain.Rows.Count; ++i)
            {
                DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
                dataGridViewComboBoxCell.Items.Add("奖励");
                dataGridViewComboBoxCell.Items.Add("惩罚");
                grdMain.Rows[i].Cells[HItemTypeCol] = dataGridViewComboBoxCell;
            }
        }
        /// <summary>
        /// 行号
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// 检查网格单元格，编辑时切换      /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // Entering the item column returns false. Any other column clears oSumGrid.EditStatus
            // and returns true.
            int i = oCell.Row;
            int j = oCell.Col;
            if (j == HItemNoCol)
                return false;

            if (j == HItemNoCol) //点单元格所在列
            {
                return false;
            }

            oSumGrid.EditStatus = false;
            return true;
        }
        /// <summary>
        /// 检查GRD行数据，切换或保存时      /// </summary>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int IRow = 0;
            return true;
        }

        /// <summary>
        /// 网格键盘事件
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Keys are ignored in view mode. Otherwise EditStatus is raised so the helper knows
            // the grid is being changed.
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // F7 in the item-date column opens the date selector for that row.
                case 118://F7
                    switch (sCol)
                    {
                        case HItemDateCol://显示日历控件
                            BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HItemDateCol);
                            // Copies the chosen date into the open editor. Without this, ending
                            // the edit would write the editor's old text back over the selected
                            // date.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HItemDateCol].Value);
                            break;
                    }
                    break;
                // F6 has no column-specific action here, so the default branch only breaks.
                case 117://F6    下拉键
                    switch (sCol)
                    {
                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 检查行是否为空行
        /// </summary>
        private bool IsNullRow(int Row)
        {
            // A row counts as empty only when its item number is blank. Other filled cells do not
            // make it count.
            if (ClsPub.isStrNull(grdMain.Rows[Row].Cells[HItemNoCol].Value) == "") return true;
            return false;
        }

        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int i = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled whenever AllowEdit returns true for the current column. The
            // column is read from CurrentCell, not from e.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, i))
            {
                e.Cancel = true;
            }
        }
        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // The sum grid is realigned on scroll, column resize and row-header resize so it stays
            // under grdMain's columns.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// 格编辑事件      /// </summary>
        private void grdMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The sum grid is refreshed after every edit, so totals follow the new cell value.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // DataGridView reuses its editing control. Detaching here stops a second KeyDown
                // handler from being added the next time editing starts, which would run
                // Sub_GridKey twice.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // In view mode, leaving a cell does no summing or row check. In edit mode the row
            // named by oSumGrid.OldCell is checked through CheckGridRow.
            if (!this.grdStatus)
                return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;
        }

        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text editors are hooked. A combo cell such as the item type gets no F6 or
                // F7 handling.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value with the current row and column, so Sub_GridKey can compare
            // against 117 and 118 directly.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// 预览
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog is keyed by ModName and ModCaption. Only an OK result prepares
            // the report and opens the preview; cancelling does nothing.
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
        /// <summary>
        /// 编辑报表前，赋值
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // Report header fields are taken from the screen as displayed, not from storage.
            // Unsaved changes in add or edit mode therefore appear in the output.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            // DateTime.ToString() without a format gives the current culture's full date and time,
            // not the short date shown in the picker.
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("职员").AsString = this.txtHEmpID.Text;
        }

        /// <summary>
        /// 填充表体数据集
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            // Detail rows go to the report from grdMain, with grdPrint as the hidden helper grid.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }
        /// <summary>
        /// 模式设计
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print but ignores its result, so it
            // only serves to pick or edit templates.
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            // Same flow as preview, except that Print(true) sends the report to the printer.
            if (oTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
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

        /// <summary>
        /// 赋值给父窗体(需重载)
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }

        //显示数据集到窗体指定行
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            //对保存在表体里面的数据进行赋值
            txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            txtHEmpID.Text = oTable.Rows[0]["职员"].ToString();
            // Marks the filled row with "*" in the hidden tag column.
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HItemNoCol].Value = oTable.Rows[0]["奖惩项目"].ToString();
            grdMain.Rows[i].Cells[HItemTypeCol].Value = oTable.Rows[0]["奖惩属性"].ToString();
            grdMain.Rows[i].Cells[HItemDateCol].Value = oTable.Rows[0]["奖惩日期"].ToString();
            grdMain.Rows[i].Cells[HPayMonthCol].Value = oTable.Rows[0]["工资月份"].ToString();
            grdMain.Rows[i].Cells[HMoneyCol].Value = oTable.Rows[0]["奖惩金额"].ToString();
        }

        private void cmdHEmpID_Click(object sender, System.EventArgs e)
        {
            // Opens the employee picker. On a choice, the name goes to the text and the item id to
            // Tag, which is what Sub_AllowSave and Sub_SaveBill read.
            DAL.ClsGy_Employee_View _Gyspck = new DAL.ClsGy_Employee_View();
            if (_Gyspck.RefreshView())
            {
                txtHEmpID.Text = _Gyspck.oModel.HName;
                this.txtHEmpID.Tag = _Gyspck.oModel.HItemID.ToString();
            }
            else
            {
                // Clearing the text fires cmdHEmpID_TextChanged, which resets Tag to "0". A
                // cancelled pick therefore leaves no employee selected.
                txtHEmpID.Text = "";
            }
        }

        private void cmdHEmpID_TextChanged(object sender, System.EventArgs e)
        {
            // Keeps Tag in step with an empty box, so a name erased by hand cannot leave an old id
            // behind.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        /// <summary>
        /// The dropdown menu items call the same routines as the toolbar buttons, so they go
        /// through the same right and period checks.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        /// <summary>
        /// 设置网格隐藏列
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // After the hide dialog closes, HideGridView reapplies the settings stored for this
            // form's Name, so the change shows without reopening the form.
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = this.grdMain;
            frm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);

        }
    }
}
