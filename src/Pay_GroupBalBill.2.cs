/*
 * Edits one group payroll settlement bill at a time. The header sits in gbUp, piece-work detail
 * lines sit in grdMain, and employee hour lines sit in grdMainSec; each main grid is paired with a
 * one-row summary grid through a ClsGridViewSum. BillStatus (Browing, BillNew, BillEdit) is the
 * shared state: Sub_OperStatus sets buttons, header editability and grdStatus from it, and most
 * actions end by re-showing the bill or calling Sub_OperStatus again. BillOld holds the displayed
 * bill, and its HInterID is the key for edit, delete, check, close and void, while BillNew is
 * rebuilt from the controls on every save. RowCount refreshes a row's looked-up names and money,
 * recomputes the header totals, and spreads the payable amount over employees by base hours times
 * rate. Source lines come in through FillSelectData, which writes one grdMain row per selected
 * entry from a database view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BLL;
using DAL;
using Model;
using Pub_Class;
using DBUtility;
using SQLHelper;

namespace PayM
{
    public partial class Pay_GroupBalBill : Form
    {
        #region  表体字段
        /// <summary>
        /// Column indexes of grdMain. initGrid sets 34 columns, so valid indexes are 0 to 33; the
        /// show and numeric column lists in initGrid repeat some of these numbers as literals, so
        /// renumbering a constant means editing those strings too.
        /// </summary>
        public const Int16 HTagCol = 0;                           //列标记
        public const Int16 HSnoCol = 1;                           //序号
        public const Int16 HMaterIDCol = 2;                       //物料ID
        public const Int16 HMaterNumberCol = 3;                   //物料代码
        public const Int16 HMaterNameCol = 4;                     //物料名称
        public const Int16 HMaterModelCol = 5;                    //物料规格
        public const Int16 HUnitIDCol = 6;                        //单位ID
        public const Int16 HUnitNameCol = 7;                      //单位
        public const Int16 HProcIDCol = 8;                        //工序ID
        public const Int16 HProcNumberCol = 9;                    //工序代码
        public const Int16 HProcNameCol = 10;                     //工序名称
        public const Int16 HSourceIDCol = 11;                     //资源ID
        public const Int16 HSourceNumberCol = 12;                     //资源代码
        public const Int16 HSourceNameCol = 13;                     //资源名称
        public const Int16 HTimesCol = 14;                     //工时
        public const Int16 HQtyCol = 15;                     //数量
        public const Int16 HPriceCol = 16;                     //工价
        public const Int16 HMoneyCol = 17;                     //金额
        public const Int16 HRemarkCol = 18;                   //备注
        public const Int16 HICMOInterIDCol = 19;                 //任务单ID
        public const Int16 HICMOBillNoCol = 20;               //任务单号
        public const Int16 HProcReportInterIDCol = 21;                 //工序汇报ID
        public const Int16 HProcReportEntryIDCol = 22;                 //工序汇报单子分录ID
        public const Int16 HProcReportBillNoCol = 23;                 //工序汇报单编号
        public const Int16 HProcPlanInterIDCol = 24;                 //工序计划单ID
        public const Int16 HProcPlanEntryIDCol = 25;                 //工序计划单子分录ID
        public const Int16 HProcPlanBillNoCol = 26;                 //工序计划单号
        public const Int16 HSourceInterIDCol = 27;                 //源单主内码
        public const Int16 HSourceEntryIDCol = 28;                 //源单子内码
        public const Int16 HSourceBillNoCol = 29;             //源单单号
        public const Int16 HSourceBillTypeCol = 30;            //源单类型
        public const Int16 HRelationQtyCol = 31;                 //关联数量
        public const Int16 HRelationMoneyCol = 32;                 //关联金额
        /// <summary>
        /// Hidden column holding the source quantity copied in by Sub_WriteInForm; on save it is
        /// the bound a non-manual quantity may not exceed in size.
        /// </summary>
        public const Int16 HSqtyCol = 33;                     //剩余数量
        #endregion

        #region  表体字段2
        /// <summary>
        /// Column indexes of grdMainSec, which initGridSec sizes to 22 columns (0 to 21); its show
        /// and numeric lists use these numbers as literals.
        /// </summary>
        public const Int16 SecHTagCol = 0;                           //列标记
        public const Int16 SecHSnoCol = 1;                           //序号
        public const Int16 SecHEmpIDCol = 2;                        //职员ID
        public const Int16 SecHEmpNumberCol = 3;                    //职员代码
        public const Int16 SecHEmpNameCol = 4;                     //职员名称
        public const Int16 SecHEmpRateCol = 5;                      //职员系数
        public const Int16 SecHBaseTimesCol = 6;                    //基本工时
        public const Int16 SecHOverTimesCol = 7;                    //加班工时
        public const Int16 SecHLeaveTimesCol = 8;                     //请假工时
        public const Int16 SecHCTPrjIDCol = 9;                         //核算ID
        public const Int16 SecHCTPrjNumberCol = 10;                        //核算方式代码
        public const Int16 SecHCTPrjNameCol = 11;                     //核算方式
        public const Int16 SecHBaseDaysCol = 12;                    //基本天数
        public const Int16 SecHOverDaysCol = 13;                     //加班天数
        public const Int16 SecHLeaveDaysCol = 14;                       //请假天数
        public const Int16 SecHMoneyCol = 15;                     //计件工资
        public const Int16 SecHOtherSubsidyCol = 16;                     //其他补贴
        public const Int16 SecHOtherDeductCol = 17;                     //其他扣款
        public const Int16 SecHYfCol = 18;                   //应付工资
        /// <summary>
        /// Both flag columns get checkbox cells in initGridSec. In RowCount, AvgFlag decides
        /// whether a row's hours count toward the divisor, and IsPay decides whether the row
        /// receives a share.
        /// </summary>
        public const Int16 SecHIsPayCol = 19;                 //是否支付
        public const Int16 SecHAvgFlagCol = 20;               //是否分摊
        public const Int16 SecHRemarkCol = 21;                 //备注
        #endregion

        /// <summary>
        /// Only builds the controls; summary helpers are wired in Load, and the bill is loaded on
        /// the first timer tick.
        /// </summary>
        public Pay_GroupBalBill()
        {
            InitializeComponent();
        }

        #region 窗体的公共变量声明
        //单据名称和描述 
        public const string ModName = "2202";
        /// <summary>
        /// Used as the window title and caption in Load, and handed with ModName to the print
        /// template dialog.
        /// </summary>
        public const string ModCaption = "工资结算单（班组）";
        //权限类型
        public const string ModRightName = "Pay_GroupBalBill";
        /// <summary>
        /// Right keys passed to ClsPub.Security_Log: Check guards check and uncheck, Close guards
        /// close and reopen, Delete guards void and un-void, while Qty and Money decide column
        /// visibility in initGrid.
        /// </summary>
        public const string ModRightNameEdit = "Pay_GroupBalBill_Edit";
        public const string ModRightNameCheck = "Pay_GroupBalBill_Check";
        public const string ModRightNameClose = "Pay_GroupBalBill_Close";
        public const string ModRightNameDelete = "Pay_GroupBalBill_Delete";
        public const string ModRightNameMoney = "Pay_GroupBalBill_Money";
        public const string ModRightNameQty = "Pay_GroupBalBill_Qty";

        /// <summary>
        /// Replaced by a fresh instance at the start of each save and filled from the controls, so
        /// no detail list from an earlier save carries over.
        /// </summary>
        public DAL.ClsPay_GroupBalBill BillNew = new DAL.ClsPay_GroupBalBill();
        /// <summary>
        /// The bill on screen. Sub_First, Sub_Last, Sub_AddBill and a successful delete replace it
        /// with a new instance, and Sub_DeleteBill treats an HInterID still at 0 afterwards as no
        /// bill found.
        /// </summary>
        public DAL.ClsPay_GroupBalBill BillOld = new DAL.ClsPay_GroupBalBill();

        /// <summary>
        /// Set to true after every successful write action and after a failed delete.
        /// </summary>
        public bool BillChange;
        public ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID;
        /// <summary>
        /// True only in BillNew and BillEdit. The grid key handlers and CellLeave handlers return
        /// early when it is false, and it is passed to AllowEdit when a cell edit begins.
        /// </summary>
        public bool grdStatus;

        /// <summary>
        /// Created afresh by Sub_SetReport for every print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        #endregion
        #region 系统设置的公共条件

        /// <summary>
        /// One helper per detail grid; Load links each to its main grid and summary grid, and the
        /// AddRow, DelRow and SetSumGrid helpers act through them.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();
        ClsGridViewSum oSumGridSec = new ClsGridViewSum();
        #endregion

        #region 单据公共函数

        public void Sub_ClearBill()
        {
            // Resets the header controls through the shared helper, then puts the current user in
            // as maker and blanks every other audit label.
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
            // Rebuilding both grids drops the rows of whatever bill was shown before.
            initGrid();
            initGridSec();
        }
        //编辑单据
        void Sub_EditBill()
        {
            // Reloads the bill from storage by HInterID before any check, so the checks see the
            // stored checker and status rather than what the screen shows.
            string msg = "";
            bool flag = this.BillOld.ShowBill(BillOld.omodel.HInterID, out msg);
            if (flag == false)
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            // A non-empty checker blocks editing, as does an HBillStatus above 1; the helper then
            // compares against the state of the source documents.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return;
            }
            //判读单据状态是否可编辑
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return;
            }
            //比较源单状态，
            if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, out msg))
            {
                MessageBox.Show(msg + "，不允许修改", "提示"); return;
            }
            // Edit mode starts only after all checks pass. The bill number is locked so an
            // existing bill keeps its number, and the current user is shown as updater.
            BillStatus = ClsPub.Enum_BillStatus.BillEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;

        }
        //删除单据
        void Sub_DeleteBill()
        {
            // Applies the same three reloaded checks as editing and then asks for confirmation
            // before deleting anything.
            string msg = "";
            bool flag = this.BillOld.ShowBill(BillOld.omodel.HInterID, out msg);
            if (flag == false)
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return;
            }
            //判读单据状态是否可编辑
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return;
            }
            //比较源单状态，
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, out msg))
            {
                MessageBox.Show(msg + "，不允许删除", "提示"); return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            // The reason on failure comes from ClsPub.sExeReturnInfo, a shared static that every
            // bill call here writes through its out parameter.
            if (BillOld.DeleteBill(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo) == false)
            {
                BillChange = true;
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                //重新检查单据号是否存在，如果不存在，并且前面的单据已经被删除则刷新显示
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After a delete, the form looks for the bill after the number still in
                // txtHBillNo, then the one before it, and clears the form if both leave HInterID
                // at 0. Deleting the newest bill therefore lands on the one before it.
                BillOld = new DAL.ClsPay_GroupBalBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0) Sub_Prev();
                if (BillOld.omodel.HInterID == 0) Sub_ClearBill();
                BillStatus = ClsPub.Enum_BillStatus.Browing;
                Sub_OperStatus();
            }

        }
        //保存表格设置
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores column layouts of both grids under the form name and the form name plus
            // "Sec"; these keys must match the ones given to initGridFst and DefaultGridView.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            Xt_BaseBillFun.SaveGrid(grdMainSec, this.Name + "Sec");
        }
        #region 增/删行
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Acts on whichever detail grid has focus, matched by control Name; with any other
            // control active, nothing happens.
            if (this.ActiveControl.Name == "grdMain")
            {
                Xt_BaseBillFun.AddRow(oSumGrid);
            }
            else if (this.ActiveControl.Name == "grdMainSec")
            {
                Xt_BaseBillFun.AddRow(oSumGridSec);
            }
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            // Removes a row from the focused grid only, using the same name test as AddRow_Click.
            if (this.ActiveControl.Name == "grdMain")
            {
                Xt_BaseBillFun.DelRow(oSumGrid);
            }
            else if (this.ActiveControl.Name == "grdMainSec")
            {
                Xt_BaseBillFun.DelRow(oSumGridSec);
            }
        }
        #endregion
        //恢复默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores default widths for both grids under the same keys SaveGrid uses.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            Xt_BaseBillFun.DefaultGridView(grdMainSec, this.Name + "Sec");
        }
        #region  放弃单据
        //放弃单据
        private void Sub_AbandonBill()
        {
            // Does nothing while browsing. In new or edit mode, confirming calls Sub_First, which
            // shows the first stored bill or starts a new one when none exists.
            if ((BillStatus == ClsPub.Enum_BillStatus.BillNew) || (BillStatus == ClsPub.Enum_BillStatus.BillEdit))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                   == DialogResult.OK)
                { Sub_First(); }
            }
        }
        #endregion

        private void Pay_GroupBalBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a grey underline under each audit label in panel2, from the label's
            // bottom-left to its bottom-right corner. For example, txtHMaker at (71,13) with size
            // 98×15 gets a line from (71,28) to (169,28). The pen and graphics are disposed on
            // each paint.
            Graphics g = panel2.CreateGraphics();
            Pen pen = new Pen(Color.Gray);
            pen.Width = 1;
            g.DrawLine(pen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(pen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(pen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(pen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(pen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(pen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(pen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(pen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(pen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(pen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            pen.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }
        #endregion

        #region 窗体的通用功能锁定和控件状态
        private void Pay_GroupBalBill_Load(object sender, EventArgs e)
        {
            // NoCol is 1 in both helpers, which is the index of HSnoCol and SecHSnoCol.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            oSumGridSec.NoCol = 1;
            oSumGridSec.ogrdMain = grdMainSec;
            oSumGridSec.oGridsum = grdSumSec;

            // The caption comes from ModCaption, so the designer text of the title and label is
            // always replaced at load.
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

        }
        // 功能按钮的相应
        void Sub_First()
        {
            // Always starts from a new BillOld. When no first bill exists, it falls through to
            // Sub_AddBill, so the form is never left browsing an empty bill.
            this.BillStatus = ClsPub.Enum_BillStatus.Browing;
            BillOld = new DAL.ClsPay_GroupBalBill();
            if (BillOld.GetFirstBill(out ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill(); return;
            }
            Sub_AddBill();
        }
        void Sub_Prev()
        {
            // Searches relative to the bill number in txtHBillNo and keeps the same BillOld
            // instance. BillStatus becomes Browing even when no earlier bill exists, and the
            // screen then stays as it was.
            BillStatus = ClsPub.Enum_BillStatus.Browing;
            if (BillOld.GetPrevousBill(out ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        void Sub_Next()
        {
            // Mirror of Sub_Prev in the forward direction, anchored on the number in txtHBillNo.
            BillStatus = ClsPub.Enum_BillStatus.Browing;
            if (BillOld.GetNextBill(out ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        void Sub_Last()
        {
            // Like Sub_First, but does not start a new bill when nothing is found.
            BillStatus = ClsPub.Enum_BillStatus.Browing;
            BillOld = new DAL.ClsPay_GroupBalBill();
            if (BillOld.GetLastBill(out ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        //审核单据，单据必须保存后才能审核
        void Sub_CheckBill()
        {
            // The right check runs first and ends silently when it fails. The shared helper then
            // decides whether this bill may be checked, and only then is CheckBill called on the
            // current HInterID.
            if(ClsPub.Security_Log(ModRightNameCheck,1) ==false)  return;
            

            string msg = "" ;
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, out msg))
            {
                MessageBox.Show(msg + "，不允许审核", "提示"); return;
            }


            if (BillOld.CheckBill(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;

                // Re-showing from storage refreshes the audit labels, which Sub_OperStatus reads
                // to pick the button states and status picture.
                Sub_ShowBill();
            }
            else { MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //弃审单据
        void Sub_AbandonCheck()
        {
            // Unchecking needs the same right key as checking.
            if (ClsPub.Security_Log(ModRightNameCheck, 1) == false) return;


            string msg = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, out msg))
            {
                MessageBox.Show(msg + "，不允许反审核", "提示"); return;
            }


            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else { MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //关闭单据,订单或计划订单的关闭，库存不可用
        void Sub_CloseBill()
        {
            // Closing is guarded by the Close right and the helper's close rule before CloseBill
            // is called on the current HInterID.
            if (ClsPub.Security_Log(ModRightNameClose, 1) == false) return;
            string msg = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, out msg))
            {
                MessageBox.Show(msg + "，不允许关闭", "提示"); return;
            }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();

            }
            else { MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }

        }
        //反关闭单据
        void Sub_Cancel()
        {
            // Reopening a closed bill uses the Close right, the helper's cancel rule, and
            // CancelClose.
            if (ClsPub.Security_Log(ModRightNameClose, 1) == false) return;
            string msg = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, out msg))
            {
                MessageBox.Show(msg + "，不允许恢复", "提示"); return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;

                Sub_ShowBill();

            }
            else { MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //作废单据
        void Sub_Cancelltion()
        {
            // Voiding is guarded by the Delete right rather than a separate void right.
            if (ClsPub.Security_Log(ModRightNameDelete, 1) == false) return;
            string msg = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, out msg))
            {

                MessageBox.Show(msg + "，不允许作废", "提示"); return;
            }



            if (BillOld.Cancelltion(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;

                Sub_ShowBill();

            }
            else { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        //恢复正常
        void Sub_AbandonCancelltion()
        {
            // Undoing a void also uses the Delete right, followed by the helper's rule and
            // AbandonCancelltion.
            if (ClsPub.Security_Log(ModRightNameDelete, 1) == false) return;
            string msg = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, out msg))
            {

                MessageBox.Show(msg + "，不允许恢复正常", "提示"); return;
            }


            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;

                Sub_ShowBill();

            }
            else { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
        }
        #endregion

        #region 功能按钮的相应
        /// <summary>
        /// Each toolbar handler below only forwards to the matching Sub_ routine, so the behaviour
        /// lives in those routines.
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
        /// These four route to the same close, reopen, void and un-void routines that the "其他" menu
        /// items call.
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
        /// Closing the form raises FormClosing, which saves the grdMain layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enables or disables the whole header group box at once and tints grdMain with the edit
        /// or view colour; grdMainSec keeps its colour either way.
        /// </summary>
        void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        //复制单据
        void Sub_CopyBill()
        {
            // Keeps the header and grid contents of the bill on screen, switches to new-bill mode,
            // gives it a fresh number and blanks the audit labels. BillOld is left as it was.
            this.BillStatus = ClsPub.Enum_BillStatus.BillNew;
            Sub_OperStatus();
            // The number is generated from BillNew.BillType and stays editable, with focus placed
            // on it.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, out ClsPub.sExeReturnInfo, true);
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

        /// <summary>
        /// timer1 starts enabled from the designer and disables itself first, so this load runs
        /// once. BillStatus, as set before the form is shown, picks between showing a bill and
        /// starting a new one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Browing)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // After a new bill is started, the summary grid is laid out against the freshly
                // built grdMain.
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }

        }
        private void Pay_GroupBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only grdMain's layout is saved on close; grdMainSec's layout is saved only through
            // the save-layout button.
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #region 窗体的通用函数
        void Sub_AddBill()
        {
            // Both bill objects are replaced, so nothing from the previous bill, including its
            // HInterID, survives into the new one.
            BillNew = new DAL.ClsPay_GroupBalBill();
            this.BillOld = new DAL.ClsPay_GroupBalBill();

            this.BillStatus = ClsPub.Enum_BillStatus.BillNew;
            // Status buttons are set before the form is cleared, and the bill number is generated
            // last so Sub_ClearBill does not blank it.
            Sub_OperStatus();
            Sub_ClearBill();

            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, out ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// Sets every toolbar button, the header editability, grdStatus and the status picture from
        /// BillStatus. While browsing, the button states come from the audit label texts rather
        /// than from the model.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browing:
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
                    // An empty checker allows check, edit and delete and hides the picture.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;                      
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        // Checked but not closed allows only unchecking and shows the checked
                        // picture. Checked and closed falls to the else branch, which disables all
                        // four and shows the closed picture.
                        if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;                          
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // The old image is disposed before loading a new one, because
                            // Image.FromFile keeps its file open for as long as the image lives.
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
                    }
                    // A voider name overrides every earlier branch: all edit, save and check
                    // buttons go off and the voided picture is shown.
                    if (txtHDeleteMan.Text.Trim() != "")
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
                    // Browsing locks the header and sets grdStatus false, so grid key handlers and
                    // cell edits are refused.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // New and edit modes set identical states: editing and row buttons on, navigation,
                // copy and check off, and no status picture.
                case ClsPub.Enum_BillStatus.BillNew:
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
                    pic1.Image = null; break;
                case ClsPub.Enum_BillStatus.BillEdit:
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

        //保存单据
        bool Sub_AllowSave()
        {
            // Group and department are judged by the ID in Tag, not the text. A Tag of "0", set
            // whenever the box is emptied, counts as nothing chosen.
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

            //保存的时候判断单据号是否有重复的，必须在这里加上条件判断是否为'修改'状态
            //在修改的时候主键值传进去。
            //防止修改时单据和以前的重复了

            if (BillNew.IsExistBillNo(out ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            int i;
            bool flag = false;
            // At least one grdMain row must have a material ID. The employee grid is not required
            // to have any rows.
            for (i = 0; i < grdMain.RowCount; i++)
            {

                if (IsNullRow(i) == false)
                {
                    flag = true;
                    break;
                }
            }

            if (flag == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;

        }
        bool Sub_SaveBill()
        {

            // These first instances are replaced by a new one for each grid row that is saved.
            Model.ClsPay_GroupBalBillSub omodelSub = new Model.ClsPay_GroupBalBillSub();
            Model.ClsPay_GroupBalBillEmp omodelEmp = new Model.ClsPay_GroupBalBillEmp();

            BillNew = new DAL.ClsPay_GroupBalBill();
            // Moving focus off the grids ends any cell edit in progress, so the typed value is in
            // the cell before the rows are read.
            lblCaption.Focus();
            int i;
            if (Sub_AllowSave() == false) return false;
            bool flag;
            // Editing keeps the stored HInterID, so ModifyBill updates that bill instead of
            // creating a new one.
            if (BillStatus == ClsPub.Enum_BillStatus.BillEdit) BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.BillAdd) BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            string msg = "";
            int year = 0; int perios = 0;
            // The bill date must map to an allowed accounting year and period; both are returned
            // and stored on the header.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, out year, out perios, out msg) == false)
            {
                MessageBox.Show(msg, "提示");
                return false;
            }
            BillNew.omodel.HYear = year;
            BillNew.omodel.HPeriod = perios;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // IDs come from the Tag values set by the pickers and lookups; the visible names are
            // not saved.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HOtherSubsidy = ClsPub.isDoule(txtHOtherSubsidy.Text);
            BillNew.omodel.HOtherDeduct = ClsPub.isDoule(txtHOtherDeduct.Text);
            // Totals are taken from the read-only boxes that RowCount filled, not recalculated
            // during save.
            BillNew.omodel.HSumMoney = ClsPub.isDoule(txtHSumMoney.Text);
            BillNew.omodel.HPayMoney = ClsPub.isDoule(txtHPayMoney.Text);
            // HPayType is always written as 2 by this form.
            BillNew.omodel.HPayType = 2;
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            #region 从表录入
            BillNew.DetailColl = new List<Model.ClsPay_GroupBalBillSub>();
            // Only rows with a material ID are saved. HEntryID is the grid index plus one, so
            // blank rows leave gaps: rows 0 and 2 filled give entries 1 and 3.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    omodelSub = new Model.ClsPay_GroupBalBillSub();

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
                    // When "手工录入" is chosen, the quantity is taken as entered with no sign, zero
                    // or bound check.
                    if (cmbSourceBillType.Text.Trim() == "手工录入")
                    {
                        omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    }
                    else
                    {
                        // For lines taken from a source document, quantity and the remaining
                        // source quantity (HSqtyCol) must have the same sign. The quantity may not
                        // exceed the remainder in size. Example: remainder 50 allows 30 but
                        // rejects 60. Remainder −50 allows −30 but rejects −60. If the signs
                        // differ or either value is zero, the save stops with a message.
                        if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) > 0 && ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value) > 0) //正数
                        {
                            if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) <= ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value))
                            {
                                omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                                if (omodelSub.HQty == 0)
                                {
                                    MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0");
                                    return false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量超过总数");
                                return false;
                            }
                        }
                        else if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) < 0 && ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value) < 0) //负数
                        {
                            if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) >= ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value))
                            {
                                omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                                if (omodelSub.HQty == 0)
                                {
                                    MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0");
                                    return false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量超过总数");
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量为0或与总数正负不符");
                            return false;
                        }
                    }
                    // A zero price rejects the row whatever its source. The money is taken from
                    // the cell as RowCount left it.
                    omodelSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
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
                    // The source quantity bound is stored with the line as well.
                    omodelSub.HSqty = ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value);

                    BillNew.DetailColl.Add(omodelSub);
                }
            }
            #endregion

            #region 从表录入
            BillNew.DetailEmpColl = new List<Model.ClsPay_GroupBalBillEmp>();
            // Employee rows are saved only when an employee ID is set and numbered by grid index
            // plus one. The payable column SecHYfCol is not copied into the model.
            for (i = 0; i <= grdMainSec.RowCount - 1; i++)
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
                    omodelEmp.HLeaveTimes = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHLeaveTimesCol].Value);//工时
                    omodelEmp.HBaseDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseDaysCol].Value);
                    omodelEmp.HOverDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOverDaysCol].Value);
                    omodelEmp.HLeaveDays = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHLeaveDaysCol].Value);

                    omodelEmp.HMoney = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHMoneyCol].Value);//金额
                    omodelEmp.HOtherSubsidy = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherSubsidyCol].Value);
                    omodelEmp.HOtherDeduct = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHOtherDeductCol].Value);

                    // The checkbox values are converted with isBool before storing.
                    omodelEmp.HIsPay = ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHIsPayCol].Value);
                    omodelEmp.HAvgFlag = ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHAvgFlagCol].Value);

                    BillNew.DetailEmpColl.Add(omodelEmp);
                }
            }
            #endregion
            //保存：
            if (this.BillStatus == ClsPub.Enum_BillStatus.BillNew)
            {
                // AddBill runs only for BillNew; every other status goes to ModifyBill with the
                // kept HInterID.
                flag = BillNew.AddBill(out ClsPub.sExeReturnInfo);
            }
            else
            {
                flag = BillNew.ModifyBill(BillNew.omodel.HInterID, out ClsPub.sExeReturnInfo);
            }
            if (flag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After a new bill is saved, BillOld takes the HInterID that AddBill left in
                // BillNew and the bill is reloaded from storage. After an edit, only the status
                // changes and the screen stays as entered.
                if (BillStatus == ClsPub.Enum_BillStatus.BillNew)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browing;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();

                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browing;
                }


            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            // Reached only on success, so a failed save leaves the form in new or edit mode.
            Sub_OperStatus();

            return true;

        }
        #endregion

        #region 表格函数

        void initGrid()
        {
            // The column count must be set before initGridFst, which receives the same key that
            // SaveGrid and DefaultGridView use for this grid.
            grdMain.ColumnCount = 34;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);


            grdMain.Columns[HMaterIDCol].HeaderText = "";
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

            // ID columns and the source quantity stay hidden; they are filled by lookups and read
            // on save.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HSourceIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HSqtyCol].Visible = false;
            

            // Without the Qty right the quantity column is hidden, and without the Money right
            // both price and money are hidden; the values still exist in the cells and are saved.
            if(ClsPub.Security_Log(ModRightNameQty,1,false)==false)
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }
            if (ClsPub.Security_Log(ModRightNameMoney, 1,false) == false)
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
            }
            // Literal indexes matching the constants, for example 15 is HQtyCol and 17 is
            // HMoneyCol. sNumCol marks quantity, hours and money as the numeric columns for
            // initGridLast.
            string sShowCol = "15," + //数量
                             "3," + //物料代码
                             "9," + //工序代码
                             "12," + //资源代码
                             "7," + //计量单位
                             "14," + //工时
                             "16," + //工价
                             "17," + //金额
                             "18"; //备注
            string sNumCol = "15," + //数量
                             "14," + //工时
                             "17";//金额
            Xt_BaseBillFun.initGridLast(sShowCol, sNumCol, oSumGrid);

        }
        void initGridSec()
        {
            // 22 columns match the Sec constants, and the key "Sec" suffix matches bclk_Click and
            // mrlk_Click.
            grdMainSec.ColumnCount = 22;
            Xt_BaseBillFun.initGridFst(grdMainSec, this.Name + "Sec");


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

            // Days, overtime, leave and accounting-method columns are hidden here even though the
            // show list below includes them.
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

            // Literal indexes again, for example 18 is SecHYfCol and 19 and 20 are the two flags.
            string sShowCol = "3," + //职员代码
                             "5," + //职员系数
                             "10," + //核算方式代码
                             "6," + //基本工时
                             "7," + //加班工时
                             "8," + //请假工时
                             "12," + //基本天数
                             "13," +//加班天数
                             "14," + //请假天数
                             "15," + //计件工资
                             "16," + //其他补贴
                             "17," + //其他扣款
                             "19," + //是否支付
                             "20," + //是否分摊
                             "18"; //应付工资
            string sNumCol = "6," + //基本工时
                             "7," + //加班工时
                             "8," + //请假工时

                             "12," + //基本天数
                             "13," + //加班天数
                             "14," + //请假天数

                             "15," + //计件工资
                             "16," + //其他补贴
                             "17";//其他扣款
            Xt_BaseBillFun.initGridLast(sShowCol, sNumCol, oSumGridSec);
            // Runs after initGridLast and swaps the two flag cells of each row then present for
            // two-state checkbox cells starting at 0, which gives isBool a checkbox value to read.
            for (int i = 0; i < grdMainSec.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell cell1 = new DataGridViewCheckBoxCell();
                DataGridViewCheckBoxCell cell2 = new DataGridViewCheckBoxCell();
                cell1.ThreeState = false;
                cell2.ThreeState = false;
                cell1.Value = 0;
                cell2.Value = 0;
                cell1.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                cell2.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMainSec.Rows[i].Cells[SecHIsPayCol] = cell1;
                grdMainSec.Rows[i].Cells[SecHAvgFlagCol] = cell2;

            }
        }
        //表身求和函数
        void RowCount(int sRow, int sTag)
        {
            // Recomputes row sRow and then the whole bill. The same sRow indexes both grdMain and
            // grdMainSec, so one call refreshes the lookups of that row in each grid.
            DAL.ClsIF_Employee_View oEmp = new DAL.ClsIF_Employee_View();
            DAL.ClsIF_Material_View oMater = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            DAL.ClsIF_Process_View oProc = new DAL.ClsIF_Process_View();
            DAL.ClsIF_Source_View oSource = new DAL.ClsIF_Source_View();
            double temp;
            int i;
            double dTemp, dSumCount, dSumMoney;
            string sTemp;

            #region 表体物料名称规格自动输入
            // A code that is not found clears name, model and unit, but not the hidden ID.
            if (oMater.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oMater.omodel.HName;
                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oMater.omodel.HUnitName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
            }
            #endregion
            #region 表体工序名称规格自动输入
            if (oProc.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HProcNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProc.omodel.HName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
            }
            #endregion
            #region 表体资源名称规格自动输入
            if (oSource.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value)))
            {
                grdMain.Rows[sRow].Cells[HSourceNameCol].Value = oSource.omodel.HName;
            }
            else
            {
                grdMain.Rows[sRow].Cells[HSourceNameCol].Value = "";
            }
            #endregion

            #region 表体职员名称系数自动输入
            // The employee name and rate are refreshed from the code in row sRow of grdMainSec.
            if (oEmp.GetInfoByNumber(ClsPub.isStrNull(grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value)))
            {
                grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = oEmp.omodel.HName;
                grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = oEmp.omodel.HEmpRate;
            }
            else
            {
                grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = "";
                grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = "";
            }
            #endregion
            #region 表体工时金额
            // With sTag 0, money is price × quantity rounded to 2 places. For example, price 1.25
            // and quantity 40 give 50.00; a zero price leaves the money cell blank.
            if (sTag == 0)
            {
                temp = 0;
                //工价*数量
                if ((ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) != 0) || (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) != 0))
                {
                    temp = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = temp.ToString();
                }
                else
                {
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = "";
                }
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value, 2);


                // The payable amount of employee row sRow is its piece wage plus subsidy minus
                // deduction, for example 300 + 20 − 5 = 315. It is blank when the piece wage is 0.
                dTemp = 0;
                if (ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHMoneyCol].Value) != 0)
                {
                    //计件工资+其他补贴-其他扣款
                    dTemp = ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHMoneyCol].Value) + ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHOtherSubsidyCol].Value) - ClsPub.isDoule(grdMainSec.Rows[sRow].Cells[SecHOtherDeductCol].Value);
                    grdMainSec.Rows[sRow].Cells[SecHYfCol].Value = dTemp.ToString();
                }
                else
                {
                    grdMainSec.Rows[sRow].Cells[SecHYfCol].Value = "";
                }
            }
            else
            {
                temp = 0;
            }
            #endregion

            #region 合计
            // Only grdMain rows with both a material and a process ID add to the piece-work total.
            dSumMoney = 0;
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (!(ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) == 0 || ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) == 0))
                {


                    if (ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value) != 0)
                    {
                        dSumMoney = dSumMoney + ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    }
                }
            }
            txtHSumMoney.Text = ClsPub.isDoule(dSumMoney.ToString(), 2);

            dSumCount = 0;
            // The divisor is the sum of base hours × rate over employee rows with AvgFlag ticked.
            // For example, 8 h at 1.0 plus 6 h at 1.5 gives 17.
            for (i = 0; i <= grdMainSec.RowCount - 1; i++)
            {
                if (!(ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value) == 0))
                {


                    if (ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) != 0)
                    {
                        if (ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHAvgFlagCol].Value))
                        {
                            dSumCount = dSumCount + ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) * ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value);
                        }
                    }
                }
            }

            sTemp = "0";

            // The payable total is the line total minus deduction plus subsidy; the second plus is
            // a unary plus. For example, 1000 − 50 + 100 = 1050.
            sTemp = ClsPub.isDoule(dSumMoney - ClsPub.isDoule(txtHOtherDeduct.Text) + +ClsPub.isDoule(txtHOtherSubsidy.Text), 2);
            txtHPayMoney.Text = sTemp;
            temp = 0;


            // With no weighted hours there is nothing to divide by, so the distribution is skipped
            // and the employee wages keep their old values.
            if (dSumCount == 0)
            {
                return;
            }

            // Amount per weighted hour. For example, 1050 / 17 ≈ 61.7647, so 8 h × 1.0 gets 494.12
            // and 6 h × 1.5 gets 555.88, totalling 1050.00.
            temp = ClsPub.isDoule(sTemp) / dSumCount;
            sTemp = "0";
            for (i = 0; i <= grdMainSec.RowCount - 1; i++)
            {
                if (!(ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value) == 0))
                {


                    if (ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) != 0)
                    {
                        // IsPay decides who is paid, separately from AvgFlag: a row with IsPay but
                        // no AvgFlag still gets hours × rate × share, and a row with IsPay cleared
                        // has its wage set to null.
                        if (ClsPub.isBool(grdMainSec.Rows[i].Cells[SecHIsPayCol].Value))
                        {
                            sTemp = ClsPub.isDoule(ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value) * ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value) * temp, 2).ToString();
                            grdMainSec.Rows[i].Cells[SecHMoneyCol].Value = sTemp;
                        }
                        else
                        {
                            grdMainSec.Rows[i].Cells[SecHMoneyCol].Value = null;
                        }
                    }
                }
            }

            #endregion
        }

        //表体检查函数
        public bool CheckGridCell(Cell oCell)
        {

            // Rejects the material code column and accepts any other cell, clearing the helper's
            // edit flag on acceptance.
            int i = oCell.Row;
            int j = oCell.Col;


            if (j == HMaterNumberCol) return false;

            oSumGrid.EditStatus = false;

            return true;


        }
        //检查表体一行是否符合要求
        private bool CheckGridRow(int Row)
        {
            // Returns true for any row, so the CellLeave handlers always run to their end.
            Cell oCell = new Cell();
            int i = 0;


            return true;
        }

        /// <summary>
        /// Keys are ignored unless grdStatus is true. F7 in a lookup column opens a selector that
        /// writes the row's ID, code and name cells.
        /// </summary>
        void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (grdStatus == false) return;
            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                case ClsGridView.KEY_F7:
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            BLL.ClsBaseSelect_InterFace.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNameCol, HUnitNameCol);
                            // The chosen code is copied into the open editor, so ending the edit
                            // does not put the typed text back over the selection.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            // Material, resource and process selections reprice the row; choosing
                            // a unit does not.
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HSourceNumberCol:
                            BLL.ClsBaseSelect_InterFace.SetGridBySource(grdMain, sRow, HSourceIDCol, HSourceNumberCol, HSourceNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HUnitNameCol:
                            BLL.ClsBaseSelect_InterFace.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNameCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNameCol].Value);
                            break;
                        case HProcNumberCol:
                            BLL.ClsBaseSelect_InterFace.SetGridByProc(grdMain, sRow, HProcIDCol, HProcNumberCol, HProcNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HProcNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HProcIDCol:
                            break;
                    }
                    break;
                case ClsGridView.KEY_CHANG:
                    break;
            }
        }
        void Sub_GridKeySec(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // F7 in the employee code column opens the employee list with no filter and reloads
            // the chosen employee by ID.
            DAL.ClsIF_Employee_View oEmp = new DAL.ClsIF_Employee_View();
            if (grdStatus == false) return;
            oSumGridSec.EditStatus = true;

            switch (sKeyCode)
            {
                case ClsGridView.KEY_F7:
                    switch (sCol)
                    {
                        case SecHEmpNumberCol:
                            oEmp.WherePart = "";
                            if (oEmp.RefreshView())
                            {
                                if (oEmp.GetInfoByID(oEmp.oModel.HItemID))
                                {
                                    // A picked employee gets ID, name, code and rate, and both
                                    // flags are ticked, so the row counts toward the divisor and
                                    // is paid.
                                    grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = oEmp.omodel.HItemID.ToString();
                                    grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = oEmp.omodel.HName;
                                    grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value = oEmp.omodel.HNumber;
                                    grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = oEmp.omodel.HEmpRate;
                                    grdMainSec.Rows[sRow].Cells[SecHIsPayCol].Value = true;
                                    grdMainSec.Rows[sRow].Cells[SecHAvgFlagCol].Value = true;
                                    oEdit.Text = oEmp.omodel.HNumber;
                                }
                                else
                                {
                                    // A cancelled or failed pick sets the employee ID to 0, so the
                                    // row is skipped on save and in the totals.
                                    grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = 0;
                                    grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value = "";
                                    grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = "";
                                    grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = 0;
                                }
                            }
                            else
                            {
                                grdMainSec.Rows[sRow].Cells[SecHEmpIDCol].Value = 0;
                                grdMainSec.Rows[sRow].Cells[SecHEmpNumberCol].Value = "";
                                grdMainSec.Rows[sRow].Cells[SecHEmpNameCol].Value = "";
                                grdMainSec.Rows[sRow].Cells[SecHEmpRateCol].Value = 0;
                            }
                            break;
                        case SecHCTPrjNumberCol:
                            break;
                    }
                    break;
                case ClsGridView.KEY_CHANG:
                    break;
            }
        }
        //检查单据或一笔分录是否为空
        bool IsNullRow(int Row)
        {
            // A row counts as empty when its material ID is empty, whatever else it holds.
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);

        }





        #endregion

        #region 窗口控件的事件程序

        /// <summary>
        /// The edit is cancelled when AllowEdit returns true, so a true result from the helper
        /// blocks the edit.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int soldCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, soldCol))
            {
                e.Cancel = true;
            }
        }
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the summary grid aligned with grdMain's horizontal scroll and current row.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Recalculates the edited row in full, then unhooks the key handler so the next edit
            // session does not add a second one.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }
        }
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!(grdStatus)) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Reads the row the helper recorded before the move; the result only decides whether
            // to return early.
            if (!(this.CheckGridRow(oSumGrid.OldCell.Row))) return;


        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// One editor reference is shared by both grids. Each grid's EditingControlShowing hooks
        /// its own KeyDown handler, and its CellEndEdit unhooks it.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            if (grdMain.CurrentCell != null)
            {
                // Only text cell editors are hooked, so checkbox cells never reach the key
                // routines.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The key goes through with grdMain's current row and column; the Sec version does the
            // same for grdMainSec.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        void EditingControl_KeyDownSec(object sender, KeyEventArgs e)
        {
            Sub_GridKeySec(e.KeyValue, grdMainSec.CurrentRow.Index, grdMainSec.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }


        #endregion

        #region 窗口工具栏
        private void yl_Click(object sender, EventArgs e)
        {

            // The template dialog is keyed by ModName and ModCaption; preview runs only when the
            // user confirms a template.
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);

                Report.PrintPreview(true);
            }
        }
        void ReportBeforePostRecord()
        {
            //锁定字段
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            // Header values are written to report fields by name, so the chosen template must
            // define these fields.
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        /// <summary>
        /// 调用ReportFetchRecord事件，传递DataTable.
        /// </summary>
        void ReportFetchRecordByDataTable()
        {
            // The detail records come from grdMain via grdPrint; the employee grid is not sent to
            // the report.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog only, for managing templates without printing.
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same template choice as preview, then prints instead of previewing.
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);

                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object each time, so handlers from an earlier print are not attached
            // twice.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        /// <summary>
        /// 表身数据选单后回传填充方法
        /// </summary>
        /// <param name="oList"></param>
        void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds;
            SQLHelper.ClsCN SqlCN = new SQLHelper.ClsCN();

            // Changelock is held for the whole fill, and initGrid first clears grdMain, so a
            // selection replaces the existing detail lines.
            oSumGrid.Changelock = true;
            initGrid();
            int i = -1;

            foreach (BillSelect om in oList)
            {
                i++;
                long lMainID = ClsPub.isLong(om.BillMainID);
                long lSubID = ClsPub.isLong(om.BillSubID);
                // Each bill type adds a row and reads one entry from its own view by main and sub
                // ID; types "2" and "551" read the same view.
                if (om.BillType == "41")
                {
                    grdMain.Rows.Add();
                    // DoEvents lets the form repaint between the queries of a long selection.
                    Application.DoEvents();
                    ds = SqlCN.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + lMainID + " and hsubid=" + lSubID + "", "h_v_Kf_MoveStockBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], i);
                    Application.DoEvents();
                }
                if (om.BillType == "2")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = SqlCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + lMainID + " and hsubid=" + lSubID + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(ds.Tables[0], i);
                    Application.DoEvents();
                }
                if (om.BillType == "85")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = SqlCN.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + lMainID + " and hsubid=" + lSubID + "", "h_v_Sc_ICMOBillList_K3");

                    Sub_WriteInForm(ds.Tables[0], i);
                    Application.DoEvents();
                }
                if (om.BillType == "3714")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = SqlCN.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + lMainID + " and hsubid=" + lSubID + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(ds.Tables[0], i);
                    Application.DoEvents();
                }
                if (om.BillType == "551")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = SqlCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + lMainID + " and hsubid=" + lSubID + "", "h_v_Kf_ProductInBillList_K3");

                    Sub_WriteInForm(ds.Tables[0], i);
                    Application.DoEvents();
                }

            }
            // The lock is released and the summary grid is laid out once after all rows are in.
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Only the first row of the result is used for each entry.
            long iBaseID = 0;
            long iBaseID1 = 0;
            long iBaseID2 = 0;
            iBaseID = ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            iBaseID1 = ClsPub.isLong(oTable.Rows[0]["HProcID"]);
            iBaseID2 = ClsPub.isLong(oTable.Rows[0]["HSourceID"]);

            DAL.ClsGy_ProcPrice_Ctl clsPrice = new DAL.ClsGy_ProcPrice_Ctl();

            // Department and group are overwritten from every entry, so with several entries the
            // last one decides the header.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            txtHGroupID.Tag = oTable.Rows[0]["HGroupID"].ToString();
            txtHGroupID.Text = oTable.Rows[0]["班组名称"].ToString();

            grdMain.Rows[i].Cells[HTagCol].Value = "*";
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
            // The source quantity goes into both the editable quantity and the hidden bound, so
            // the save check starts with quantity equal to its bound.
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
            grdMain.Rows[i].Cells[HSqtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);

            // Price is looked up by material, process and resource, and money is quantity × price.
            // For example, 40 × 1.25 = 50.
            grdMain.Rows[i].Cells[HPriceCol].Value = clsPrice.LoadProcPrice(iBaseID, iBaseID1, iBaseID2,true);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]) * clsPrice.LoadProcPrice(iBaseID, iBaseID1, iBaseID2, true);

            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hmainID"]);
            
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["单据号"]);
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value =ClsPub.isLong( oTable.Rows[0]["hsubid"]);
        }
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // The group picker sets name and ID and offers to reload the employee list. A cancel
            // empties the text, which resets the Tag to "0".
            DAL.ClsIF_Group_View cusDept = new DAL.ClsIF_Group_View();
            if (cusDept.RefreshView())
            {
                txtHGroupID.Text = cusDept.oModel.HName;
                txtHGroupID.Tag = cusDept.oModel.HItemID.ToString();
                Sub_LoadEmployee();

            }
            else
            {
                txtHGroupID.Text = ""; ;
            }
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Emptying the box resets the ID to "0" so Sub_AllowSave sees no group; non-empty text
            // keeps whatever ID was last set.
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same picker pattern as the group button, without the employee reload.
            DAL.ClsIF_Department_View cusDept = new DAL.ClsIF_Department_View();
            if (cusDept.RefreshView())
            {
                txtHDeptID.Text = cusDept.oModel.HName;
                txtHDeptID.Tag = cusDept.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = ""; ;
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Same reset rule as the group box, for the department ID.
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void grdMainSec_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            // The employee grid's row index is passed to RowCount, which also uses that index in
            // grdMain.
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDownSec;
                EditingControl = null;
            }
        }

        private void grdMainSec_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!(grdStatus)) return;
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            if (!(this.CheckGridRow(oSumGridSec.OldCell.Row))) return;
        }

        private void grdMainSec_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }

        private void grdMainSec_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            // Hooks the Sec key handler onto the shared editor reference, which the Sec
            // CellEndEdit unhooks.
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
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }

        private void grdMainSec_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            oSumGridSec.DisplayCurRow();
        }

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Four combo entries open a matching selector; the other entries, including "手工录入", do
            // nothing here.
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                DAL.Cls_S_K3_MoveStockBill regK = new DAL.Cls_S_K3_MoveStockBill();
                if (regK.Refresh(""))
                {
                    this.FillSelectData(regK.oBillSelectColl);
                }

            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                DAL.Cls_S_K3_ProdInBillList pro = new DAL.Cls_S_K3_ProdInBillList();
                if (pro.Refresh(""))
                {
                    FillSelectData(pro.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                // The red-ink product-in entry uses its own selector class but shares
                // FillSelectData.
                DAL.Cls_S_K3_ProdInBillList2 pro = new DAL.Cls_S_K3_ProdInBillList2();
                if (pro.Refresh(""))
                {
                    FillSelectData(pro.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                DAL.Cls_S_Sc_ProcessReport pro = new DAL.Cls_S_Sc_ProcessReport();
                if (pro.Refresh(""))
                {
                    FillSelectData(pro.oBillSelectColl);
                }
            }
        }

        private void txtHOtherSubsidy_TextChanged(object sender, EventArgs e)
        {
            // Any change reruns RowCount on row index 1, which refreshes that row's lookups and
            // money along with the header totals and employee shares.
            RowCount( 1, 0);
        }

        private void txtHOtherDeduct_TextChanged(object sender, EventArgs e)
        {
            RowCount(1, 0);
        }

        private void Sub_LoadEmployee()
        {
            // Overwriting asks for confirmation only when the first employee row already has an
            // employee. Confirming rebuilds the employee grid from scratch.
            if (ClsPub.isLong(grdMainSec.Rows[0].Cells[SecHEmpIDCol].Value)!=0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？","提示",MessageBoxButtons.OKCancel)==DialogResult.Cancel)
                {
                    return;
                }
            }
                // initGridSec rebuilds the grid, and employees are written into its rows by index.
                // Each gets both flags ticked and blank base hours, so no shares are paid until
                // hours are entered.
                DAL.ClsIF_Employee_View oEmp = new DAL.ClsIF_Employee_View();
                this.initGridSec();
                int i = 0;
                if (oEmp.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
                {
                    foreach (Model.ClsGy_Employee_Model om in oEmp.oEmpList)
                    {
                        grdMainSec.Rows[i].Cells[SecHTagCol].Value = "*";
                        grdMainSec.Rows[i].Cells[SecHEmpIDCol].Value = om.HItemID.ToString();
                        grdMainSec.Rows[i].Cells[SecHEmpNameCol].Value = om.HName.ToString();
                        grdMainSec.Rows[i].Cells[SecHEmpNumberCol].Value = om.HNumber.ToString();
                        grdMainSec.Rows[i].Cells[SecHEmpRateCol].Value = om.HEmpRate.ToString();
                        grdMainSec.Rows[i].Cells[SecHBaseTimesCol].Value ="";
                        grdMainSec.Rows[i].Cells[SecHIsPayCol].Value =true;
                        grdMainSec.Rows[i].Cells[SecHAvgFlagCol].Value = true;
                        // Recomputing after each row keeps the header totals current during the
                        // load.
                        RowCount(i, 0);
                        i++;
                    }

                }
            
        }
        private void Sub_LoadProcPrice(int i)
        {
            Double Price = 0;
            // A price is fetched only when both material and process IDs are set; a missing
            // resource ID is passed as 0. Otherwise the old price stays.
            if (!(ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) == 0 || ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) == 0))
            {
                DAL.ClsGy_ProcPrice_Ctl clsPrice = new DAL.ClsGy_ProcPrice_Ctl();
                Price = clsPrice.LoadProcPrice(ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value), ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value), ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value),true);
                grdMain.Rows[i].Cells[HPriceCol].Value = Price.ToString();
            }
            // Always recomputes the row so its money follows the new price.
            RowCount(i, 0);
        }

        #region 单据的审核等
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items call the same routines as the toolbar buttons, so rights and rule
            // checks are identical.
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
        #endregion
        /// <summary>
        /// 隐藏列设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hidden columns are set for grdMain only and applied right after the dialog closes.
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);

        }

        private void grdMainSec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The employee grid follows the same AllowEdit rule with its own helper.
            int soldCol = grdMainSec.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGridSec, soldCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The typed text is looked up as a group code. On a match the box shows the name and the
        /// employee list is offered for reload; otherwise the text is cleared, unless it still
        /// shows the name of the group in the Tag (re-entered box).
        /// </summary>
        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Group_View cusEmpolyee = new DAL.ClsIF_Group_View();
            // Each match runs Sub_LoadEmployee, including its overwrite prompt.
            if (cusEmpolyee.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                txtHGroupID.Text = cusEmpolyee.omodel.HName;
                txtHGroupID.Tag = cusEmpolyee.omodel.HItemID.ToString();
                Sub_LoadEmployee();
            }
            else if (!cusEmpolyee.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || cusEmpolyee.omodel.HName != txtHGroupID.Text)
            {
                // Clearing the text fires TextChanged, which resets the Tag to "0".
                txtHGroupID.Text = "";
            }
        }

        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Department_View cusEmpolyee = new DAL.ClsIF_Department_View();
            // Same as the group box: a code match sets name and ID; text that no longer equals the
            // name of the department in Tag is cleared, which resets the Tag to "0".
            if (cusEmpolyee.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                txtHDeptID.Text = cusEmpolyee.omodel.HName;
                txtHDeptID.Tag = cusEmpolyee.omodel.HItemID.ToString();
            }
            else if (!cusEmpolyee.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || cusEmpolyee.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }
    }
}
