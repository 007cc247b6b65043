/*
 * Runs the edit window for one attendance report bill: a header of bill number, date, group,
 * department and remark, and a grid with one row per employee holding hours, day counts, lateness
 * and absence figures, shift, work type and pay. BillStatus (browse, add or edit) drives the whole
 * form: each toolbar or menu action checks it and the loaded bill's state, calls a method on
 * BillOld or BillNew, and then calls Sub_OperStatus to reset which buttons and inputs are live.
 * BillOld holds the bill being viewed, and its HInterID is the key for edit, delete, check, close
 * and void. A save builds a fresh BillNew from the header controls and from every grid row with an
 * employee ID, read through the column constants. Grid cells are filled by F7 lookups, by loading
 * a group's employees, or from selected source rows, and printing binds a GridppReport template to
 * the same controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using grproLib;
using Pub_Class;
using DBUtility;


namespace PayM
{
    public partial class Pay_WorkTimesBill : Form
    {
        #region 表体列定义
        /// <summary>
        /// Column indexes used for every grdMain cell access. They run 0 to 45 without gaps, and
        /// initGrid sets ColumnCount to 46 to match, so adding a column needs a new constant, a
        /// higher count, and matching code in initGrid, Sub_SaveBill and Sub_WriteInForm.
        /// </summary>
        public const short HTagCol = 0;//锁行
        public const short HSnoCol = 1;//序号
        public const short HEmpIDCol = 2;//职员ID
        public const short HEmpNumberCol = 3;//职员代码
        public const short HEmpNameCol = 4;//职员名称
        public const short HEmpRateCol = 5;//职员系数
        /// <summary>
        /// HPMTimesCol (6) comes before HAMTimesCol (7) in the grid; RowCount adds the two to fill
        /// HBaseTimesCol (8).
        /// </summary>
        public const short HPMTimesCol = 6;//下午工时
        public const short HAMTimesCol = 7;//上午工时
        public const short HBaseTimesCol = 8;//基本工时
        public const short HBaseDaysCol = 9;//基本天数
        public const short HOverTimesCol = 10;//加班工时
        public const short HOverDaysCol = 11;//加班天数
        public const short HLeaveTimesCol = 12;//请假工时
        public const short HLeaveDaysCol = 13;//请假天数
        public const short HLateQtyCol = 14;//迟到次数
        public const short HLateTimesCol = 15;//迟到时间
        public const short HEarlyQtyCol = 16;//早退次数
        public const short HEarlyTimesCol = 17;//早退时间
        public const short HOutForEmpQtyCol = 18;//私出次数
        public const short HOutForEmpTimesCol = 19;//私出时间
        public const short HOutForComQtyCol = 20;//公出次数
        public const short HOutForComTimesCol = 21;//公出时间
        public const short HAbsentDaysCol = 22;//旷工天数
        /// <summary>
        /// HRestFlagCol is the only column that initGrid replaces with checkbox cells; the save
        /// reads it with isBool.
        /// </summary>
        public const short HRestFlagCol = 23;//厂休
        public const short HSchClassIDCol = 24;//班次ID
        public const short HSchClassNumberCol = 25;//班次代码
        public const short HSchClassNameCol = 26;//班次名称
        public const short HCTPrjIDCol = 27;//核算方案ID
        public const short HCTPrjNumberCol = 28;//核算方案代码
        public const short HCTPrjNameCol = 29;//核算方案名称
        public const short HWorkTypeIDCol = 30;//工种ID
        public const short HWorkTypeNumberCol = 31;//工种代码
        public const short HWorkTypeNameCol = 32;//工种名称
        public const short HPayMoneyCol = 33;//小时工资
        public const short HMoneyCol = 34;//工资
        public const short HRemarkCol = 35;//备注
        public const short HSourceInterIDCol = 36;//源单主内码
        public const short HSourceEntryIDCol = 37;//源单子内码
        public const short HSourceBillNoCol = 38;//源单单号
        public const short HSourceBillTypeCol = 39;//源单类型
        public const short HRelationQtyCol = 40;//关联数量
        public const short HRelationMoneyCol = 41;//关联金额
        public const short HCloseManCol = 42;//行关闭人
        public const short HEntryCloseDateCol = 43;//关闭时间
        public const short HCloseTypeCol = 44;//手工关闭
        public const short HEntryIDCol = 45;//子内码
        #endregion
        #region 常用参数定义
        /// <summary>
        /// ModName and ModCaption are passed as sBillName and sBillModel to the print-template
        /// dialog. The right names are the keys given to ClsPub.Security_Log: Check is shared by
        /// check and uncheck, Close by close and reopen, and Delete by void and unvoid.
        /// </summary>
        public const string ModName = "2203";
        public const string ModCaption = "考勤汇报单";
        public const string ModRightName = "Pay_WorkTimesBill";
        public const string ModRightNameEdit = "Pay_WorkTimesBill_Edit";
        public const string ModRightNameCheck = "Pay_WorkTimesBill_Check";
        public const string ModRightNameClose = "Pay_WorkTimesBill_Close";
        public const string ModRightNameDelete = "Pay_WorkTimesBill_Delete";
        public const string ModRightNameMoney = "Pay_WorkTimesBill_Money";
        public const string ModRightNameQty = "Pay_WorkTimesBill_Qty";
        #endregion
        /// <summary>
        /// BillNew is replaced with a new instance at the start of every save and add, so it only
        /// carries the record being written. BillOld keeps the bill on screen, and its
        /// omodel.HInterID is the key passed to ShowBill, DeleteBill, CheckBill and the other state
        /// calls.
        /// </summary>
        public DAL.ClsPay_WorkTimesBill BillNew = new DAL.ClsPay_WorkTimesBill();
        public DAL.ClsPay_WorkTimesBill BillOld = new DAL.ClsPay_WorkTimesBill();
        /// <summary>
        /// Ties grdMain to the totals grid grdSum; it is linked to both grids in the Load handler
        /// and passed to every Xt_BaseBillFun grid helper.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();						
        /// <summary>
        /// BillChange is set to true after a delete attempt, a save, or a successful check,
        /// uncheck, close, reopen, void or unvoid.
        /// </summary>
        public bool BillChange;
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// grdStatus is true only in add and edit mode (set in Sub_OperStatus). When it is false,
        /// Sub_GridKey and grdMain_CellLeave return at once, and it is passed to AllowEdit in
        /// CellBeginEdit.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Holds the text box the grid is editing while its KeyDown handler is attached; it is set
        /// in EditingControlShowing and cleared in CellEndEdit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Created again by Sub_SetReport for each preview or print, so event handlers from an
        /// earlier template never pile up on one instance.
        /// </summary>
        private GridppReport Report;

        public Pay_WorkTimesBill()
        {
            InitializeComponent();
        }

        #region 窗体公共方法
        /// <summary>
        /// Resets the form to a blank bill: Xt_BaseBillFun clears the header group box, the maker
        /// label is filled with the current user, every other audit label is emptied, and initGrid
        /// rebuilds the grid from scratch.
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
            initGrid();
        }

        /// <summary>
        /// Switches the loaded bill into edit mode only if it passes all checks in turn. The order
        /// is: the bill reloads, it has no checker, HBillStatus is at most 1 (1 passes, 2 is
        /// refused), it was not saved as an import (HSaveType false), and Fun_AllowEditBill agrees.
        /// The first failure shows its message and leaves the form in browse mode.
        /// </summary>
        private void Sub_EditBill()
        {
            //单据编辑
            string er = "";
            // Reloads the bill by its HInterID first, so the checks below use the stored state and
            // not what the form last showed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref er))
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
            if (BillOld.omodel.HSaveType)
            {
                MessageBox.Show("此单据为系统导入，不允许修改", "提示");
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许修改", "提示");
                return;
            }
            // The status must change before Sub_OperStatus, which reads BillStatus to enable
            // saving and editing. The bill number is locked, because an edit keeps the existing
            // number.
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Runs the same reload and state checks as Sub_EditBill, then asks for confirmation before
        /// DeleteBill. Any failed check or a Cancel answer leaves the bill untouched.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //删除单据
            string er = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref er))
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
            if (BillOld.omodel.HSaveType)
            {
                MessageBox.Show("此单据为系统导入，不允许删除", "提示");
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a successful delete, BillOld is replaced so the next lookup starts
                    // from an empty record. Sub_Next then searches from the number still shown in
                    // txtHBillNo (the deleted bill's). If nothing follows, HInterID is still 0 and
                    // Sub_Prev is tried. If that also finds nothing, the form is cleared.
                    BillOld = new DAL.ClsPay_WorkTimesBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_Prev();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Browse mode is forced even when the form was cleared, so the buttons match a
                    // view-only screen.
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current grid layout under this form's Name; mrlk_Click restores the
            // default layout under the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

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
        /// Does something only in add or edit mode. After the user confirms, the unsaved work is
        /// dropped by jumping to the first bill, not back to the bill that was being edited.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd || BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// The underline is drawn under each audit-trail label in panel2. The Graphics and Pen made
        /// here are disposed once drawn, and lines drawn through CreateGraphics are not kept when panel2
        /// repaints by itself.
        /// </summary>
        private void Pay_WorkTimesBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            // Each line runs along the bottom edge of a label. For txtHMaker at (71,13) with size
            // 98 by 15, it goes from (71,28) to (169,28).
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
            // The pen and graphics object are made again on every Paint, so both are released here
            // each time.
            p.Dispose();
            g.Dispose();
        }
        #endregion
        
        #region 窗体控件的常用事件
        private void Sub_ControlLocation()
        {
        }

        private void Pay_WorkTimesBill_Load(object sender, EventArgs e)
        {
            // NoCol 1 is the same index as HSnoCol, the row-number column.
            oSumGrid.NoCol = 1;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = "考勤汇报单";
            this.lblCaption.Text = "考勤汇报单";
        }
        /// <summary>
        /// Sets browse mode and loads the first stored bill. If there is none, it starts a new
        /// bill, so an empty table opens straight into add mode.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new DAL.ClsPay_WorkTimesBill();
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
        /// Searches relative to the bill number shown in txtHBillNo, using the existing BillOld.
        /// When there is no earlier bill, nothing is redrawn, but BillStatus is still set to
        /// browse.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;

            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Works the same as Sub_Prev in the other direction; when there is no next bill the
        /// display stays as it was.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;

            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, it has no fallback: if no bill exists, BillOld stays empty and the
        /// form is not redrawn.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new DAL.ClsPay_WorkTimesBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the user's check right through Security_Log, then Fun_AllowCheckBill; only then
        /// is CheckBill called on the loaded HInterID. On success the bill is redrawn. On failure
        /// the text placed in ClsPub.sExeReturnInfo is shown.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string er="";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许审核", "提示");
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
        /// Follows the same sequence as Sub_CheckBill under the same check right, using
        /// Fun_AllowAbandonCheckBill and AbandonCheck.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string er="";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许反审核", "提示");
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
        /// Closes the loaded bill after the close right and Fun_AllowCloseBill both allow it. A
        /// successful close is shown as the Closed image by Sub_OperStatus, once the redraw fills
        /// txtHCloseMan.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string er="";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许关闭", "提示");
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
        /// Reopens a closed bill under the same close right, gated by Fun_AllowCancelBill and
        /// performed by CancelClose.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string er="";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许恢复", "提示");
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
        /// Voids the bill under the delete right. After a redraw, a non-empty txtHDeleteMan makes
        /// Sub_OperStatus disable editing and show the Deleted image.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string er="";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许作废", "提示");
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
        /// Reverses a void under the delete right, gated by Fun_AllowAbandonCancelltionBill.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string er="";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld,ref er))
            {
                MessageBox.Show(er + "，不允许恢复正常", "提示");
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
        /// The toolbar handlers below only route each button to its Sub_ method. Sub_OperStatus
        /// decides which buttons can be clicked at all.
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
        /// <summary>
        /// Locks or unlocks the header group box and gives the grid the edit or view background
        /// colour from ClsPub; it is called from Sub_OperStatus for every status.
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
        /// Swaps the stamp image and disposes the old one, unless the same instance is passed in
        /// again. Each Image.FromFile in Sub_OperStatus therefore releases the image it replaces,
        /// and passing null clears the box.
        /// </summary>
        private void Sub_SetPic(Image oImage)
        {
            Image oOld = this.pic1.Image;
            this.pic1.Image = oImage;
            if (oOld != null && oOld != oImage)
                oOld.Dispose();
        }

        /// <summary>
        /// Copies by keeping the header and grid as they are and switching to add mode with a new
        /// bill number. BillOld is not reset, and the save goes through AddBill because the status
        /// is bsAdd.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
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

        /// <summary>
        /// The timer is enabled in the designer and switches itself off first, so this runs once
        /// after the form appears. The value of BillStatus at that moment picks between showing a
        /// bill and starting a new one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsBrowse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void Pay_WorkTimesBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // BillStatus is set to bsAdd before the grid layout is saved under this form's Name.
            this.BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Both bill objects are replaced, so no key from an earlier bill carries into the new one.
        /// Sub_OperStatus runs before Sub_ClearBill, and then a fresh number is created from
        /// BillNew.BillType and focused for editing.
        /// </summary>
        private void Sub_AddBill()
        {
            // 新增一张单据
            BillNew = new DAL.ClsPay_WorkTimesBill();
            BillOld = new DAL.ClsPay_WorkTimesBill();
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// Maps BillStatus onto the toolbar. Browse enables navigation, new, edit, delete and copy
        /// and disables the row and save buttons. Add and edit do the reverse and unlock the
        /// inputs. For browse, the audit labels then narrow this down further.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.bsBrowse:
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
                    // An empty checker label means unchecked: check, edit and delete stay on and
                    // no stamp is shown.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        Sub_SetPic(null);
                    }
                    else
                    {
                        //判断是否关闭
                        if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            Sub_SetPic(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                        }
                        else
                        {
                            //已关闭
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            Sub_SetPic(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }
                    }
                    // A voided bill overrides the branches above: every editing and checking
                    // button is disabled and the Deleted image replaces any Checked or Closed
                    // stamp.
                    if (this.txtHDeleteMan.Text.Trim()!="")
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
                        Sub_SetPic(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.bsAdd:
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
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    Sub_SetPic(null);
                    break;
                case ClsPub.Enum_BillStatus.bsEdit:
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
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    Sub_SetPic(null);
                    break;
            }
        }

        /// <summary>
        /// Runs the pre-save checks in order: a group is chosen (a non-zero Tag), a department is
        /// chosen, the bill number is not already used by another bill, and at least one grid row
        /// is not empty by IsNullRow. The first failure shows a message and returns false.
        /// </summary>
        private bool Sub_AllowSave()
        {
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
            // The status and BillOld's HInterID are passed along so that, when editing, the bill's
            // own number is not counted as a duplicate.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool b = false;
            for (int r = 0; r < grdMain.RowCount; r++)
            {
                if (!IsNullRow(r))
                {
                    b = true;
                    break;
                }
            }
            if (!b)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the bill. After the checks pass, the year and period are taken from the date, the
        /// header goes into a fresh BillNew, and each grid row with a non-zero employee ID becomes
        /// a detail line. AddBill is called in add mode and ModifyBill otherwise. On success the
        /// form returns to browse mode.
        /// </summary>
        private bool Sub_SaveBill()
        {
            //判断是否允许进行保存操作
            Model.ClsPay_WorkTimesBillSub okSub = new Model.ClsPay_WorkTimesBillSub();
            BillNew = new DAL.ClsPay_WorkTimesBill();
            this.lblCaption.Focus();
            int r;
            if (!Sub_AllowSave())
            {
                return false;
            }
            // Edit and read-only saves reuse the stored key so ModifyBill updates the same record.
            // In add mode HInterID is left as the new model has it.
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.bsReadOnly)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            string er = "";
            int a = 0;
            int b = 0;
            // Fun_AllowYearPeriod turns the bill date into a year and period returned in a and b.
            // If it refuses the date, its message is shown and nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref a, ref b,ref er))
            {
                MessageBox.Show(er, "提示");
                return false;
            }
            BillNew.omodel.HYear = a;
            BillNew.omodel.HPeriod = b;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID=ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID=ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HSaveType=chkHSaveType.Checked;
            BillNew.DetailColl = new List<Model.ClsPay_WorkTimesBillSub>();
            for (r = 0; r <= grdMain.RowCount - 1; r++)
            {
                // Rows with no employee ID are skipped. HEntryID still comes from the grid
                // position, so with filled rows 0 and 2 the saved entries get IDs 1 and 3.
                if (ClsPub.isLong(grdMain.Rows[r].Cells[HEmpIDCol].Value) != 0)
                {
                    Model.ClsPay_WorkTimesBillSub c = new Model.ClsPay_WorkTimesBillSub();
                    c.HEntryID = r + 1;
                    c.HRemark = ClsPub.isStrNull(grdMain.Rows[r].Cells[HRemarkCol].Value);
                    c.HSourceInterID = ClsPub.isLong(grdMain.Rows[r].Cells[HSourceInterIDCol].Value);
                    c.HSourceEntryID = ClsPub.isLong(grdMain.Rows[r].Cells[HSourceEntryIDCol].Value);
                    c.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[r].Cells[HSourceBillTypeCol].Value);
                    c.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[r].Cells[HSourceBillNoCol].Value);
                    c.HRelationQty = ClsPub.isDoule(grdMain.Rows[r].Cells[HRelationQtyCol].Value);
                    c.HRelationMoney = ClsPub.isDoule(grdMain.Rows[r].Cells[HRelationMoneyCol].Value);
                    c.HCloseMan = ClsPub.isStrNull(grdMain.Rows[r].Cells[HCloseManCol].Value);
                    c.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[r].Cells[HEntryCloseDateCol].Value);
                    c.HCloseType = ClsPub.isBool(grdMain.Rows[r].Cells[HCloseTypeCol].Value);
                    c.HEmpID = ClsPub.isLong(grdMain.Rows[r].Cells[HEmpIDCol].Value);
                    // Hours, days, times, pay rate and money are read as single values. Counts,
                    // absence days and the lookup IDs are read as long, so a fractional absence of
                    // 1.5 days typed into the grid is converted by isLong.
                    c.HEmpRate=ClsPub.isSingle(grdMain.Rows[r].Cells[HEmpRateCol].Value);
                    c.HPMTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HPMTimesCol].Value);
                    c.HAMTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HAMTimesCol].Value);
                    c.HBaseTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HBaseTimesCol].Value);
                    c.HBaseDays=ClsPub.isSingle(grdMain.Rows[r].Cells[HBaseDaysCol].Value);
                    c.HOverTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HOverTimesCol].Value);
                    c.HOverDays=ClsPub.isSingle(grdMain.Rows[r].Cells[HOverDaysCol].Value);
                    c.HLeaveTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HLeaveTimesCol].Value);
                    c.HLeaveDays=ClsPub.isSingle(grdMain.Rows[r].Cells[HLeaveDaysCol].Value);
                    c.HLateQty=ClsPub.isLong(grdMain.Rows[r].Cells[HLateQtyCol].Value);
                    c.HLateTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HLateTimesCol].Value);
                    c.HEarlyQty=ClsPub.isLong(grdMain.Rows[r].Cells[HEarlyQtyCol].Value);
                    c.HEarlyTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HEarlyTimesCol].Value);
                    c.HOutForEmpQty=ClsPub.isLong(grdMain.Rows[r].Cells[HOutForEmpQtyCol].Value);
                    c.HOutForEmpTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HOutForEmpTimesCol].Value);
                    c.HOutForComQty=ClsPub.isLong(grdMain.Rows[r].Cells[HOutForComQtyCol].Value);
                    c.HOutForComTimes=ClsPub.isSingle(grdMain.Rows[r].Cells[HOutForComTimesCol].Value);
                    c.HAbsentDays=ClsPub.isLong(grdMain.Rows[r].Cells[HAbsentDaysCol].Value);
                    c.HRestFlag=ClsPub.isBool(grdMain.Rows[r].Cells[HRestFlagCol].Value);
                    c.HSchClassID=ClsPub.isLong(grdMain.Rows[r].Cells[HSchClassIDCol].Value);
                    c.HCTPrjID=ClsPub.isLong(grdMain.Rows[r].Cells[HCTPrjIDCol].Value);
                    c.HWorkTypeID=ClsPub.isLong(grdMain.Rows[r].Cells[HWorkTypeIDCol].Value);
                    c.HPayMoney=ClsPub.isSingle(grdMain.Rows[r].Cells[HPayMoneyCol].Value);
                    c.HMoney=ClsPub.isSingle(grdMain.Rows[r].Cells[HMoneyCol].Value);
                    BillNew.DetailColl.Add(c);
                }
            }
            bool sta;
            // Any status other than bsAdd goes through ModifyBill with the key copied above.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                sta = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                sta = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (sta)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    // BillOld takes BillNew's key so that Sub_ShowBill and later actions work on
                    // the bill just inserted.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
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

        //初始化表格
        private void initGrid()
        {
            // Forty-six columns cover indexes 0 to 45. The base helper then applies saved layout
            // for this form's Name before the headers are named and the ID, tag and entry columns
            // are hidden.
            grdMain.ColumnCount = 46;
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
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
            grdMain.Columns[HSchClassIDCol].HeaderText = "班次ID";
            grdMain.Columns[HSchClassNumberCol].HeaderText = "班次代码";
            grdMain.Columns[HSchClassNameCol].HeaderText = "班次名称";
            grdMain.Columns[HCTPrjIDCol].HeaderText = "核算方案ID";
            grdMain.Columns[HCTPrjNumberCol].HeaderText = "核算方案代码";
            grdMain.Columns[HCTPrjNameCol].HeaderText = "核算方案名称";
            grdMain.Columns[HWorkTypeIDCol].HeaderText = "工种ID";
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
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HSchClassIDCol].Visible = false;
            grdMain.Columns[HCTPrjIDCol].Visible = false;
            grdMain.Columns[HWorkTypeIDCol].Visible = false;
            string a;
            // Concatenating the short constants with "," gives a list of column indexes such as
            // "3,5,6,7,9,...". This list leaves out HBaseTimesCol, which RowCount fills from the
            // AM and PM hours.
            a = HEmpNumberCol + "," +
                HEmpRateCol + "," +
                HPMTimesCol + "," +
                HAMTimesCol + "," +
                HBaseDaysCol + "," +
                HOverTimesCol + "," +
                HOverDaysCol + "," +
                HLeaveTimesCol + "," +
                HLeaveDaysCol + "," +
                HLateQtyCol + "," +
                HLateTimesCol + "," +
                HEarlyQtyCol + "," +
                HEarlyTimesCol + "," +
                HOutForEmpQtyCol + "," +
                HOutForEmpTimesCol + "," +
                HOutForComQtyCol + "," +
                HOutForComTimesCol + "," +
                HAbsentDaysCol + "," +
                HRestFlagCol + "," +
                HSchClassNumberCol + "," +
                HCTPrjNumberCol + "," +
                HWorkTypeNumberCol + "," +
                HPayMoneyCol + "," +
                HMoneyCol + "," +
                HRemarkCol;

            
            string b;
            // A second index list with the numeric columns from PM hours to money, HBaseTimesCol
            // included; both lists go to initGridLast with oSumGrid.
            b = HPMTimesCol + "," +
                HAMTimesCol + "," +
                HBaseTimesCol + "," +
                HBaseDaysCol + "," +
                HOverTimesCol + "," +
                HOverDaysCol + "," +
                HLeaveTimesCol + "," +
                HLeaveDaysCol + "," +
                HLateQtyCol + "," +
                HLateTimesCol + "," +
                HEarlyQtyCol + "," +
                HEarlyTimesCol + "," +
                HOutForEmpQtyCol + "," +
                HOutForEmpTimesCol + "," +
                HOutForComQtyCol + "," +
                HOutForComTimesCol + "," +
                HAbsentDaysCol + "," +
                HPayMoneyCol + "," +
                HMoneyCol;

            Xt_BaseBillFun.initGridLast(a, b, oSumGrid);
            // Every row that exists after initGridLast gets a fresh two-state checkbox cell,
            // unticked, in the rest-flag column. Rows added later are not converted by this loop.
            for (int r = 0; r < grdMain.Rows.Count; r++)
            {
                System.Windows.Forms.DataGridViewCheckBoxCell check = new System.Windows.Forms.DataGridViewCheckBoxCell();
                check.ThreeState = false;
                check.Value = 0;
                check.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.grdMain.Rows[r].Cells[HRestFlagCol] = check;
            }
        }
        /// <summary>
        /// Only tag 0 is handled: base hours are set to PM hours plus AM hours, rounded to 2 places
        /// by isDoule. For example, 3.5 plus 4.25 gives 7.75. Any other tag leaves the row as it
        /// is.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                double a = 0;
                a = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPMTimesCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HAMTimesCol].Value);
                this.grdMain.Rows[sRow].Cells[HBaseTimesCol].Value = ClsPub.isDoule(a, 2);
            }
        }

        /// <summary>
        /// Clears oSumGrid.EditStatus, which Sub_GridKey sets when a key is handled, and returns
        /// true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell;
            oCell = new Cell();
            return true;
        }
        /// <summary>
        /// Handles keys typed while a grid cell is being edited, and only in add or edit mode. Only
        /// key code 118 (F7) is acted on, and only in the employee, shift and work-type code
        /// columns. A lookup view fills the related ID, code and name cells, and a failed or
        /// cancelled lookup blanks them.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View vemp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Shifts_View vsch = new DAL.ClsGy_Shifts_View();
            DAL.ClsGy_WorkType_View vwork = new DAL.ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View vctp = new DAL.ClsGy_ClassTimePrj_View();
            if (!grdStatus)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118://F7
                    switch (sCol)
                    {
                        case HEmpNumberCol://职员
                            vemp.WherePart = "";
                            // On success, the employee's rate is filled in, and the accounting
                            // scheme and work type are looked up from the employee's own IDs. Pay
                            // per hour comes from the work type. If either lookup fails, its cells
                            // keep their earlier values.
                            if (vemp.RefreshView())
                            {
                                if (vemp.GetInfoByID(vemp.oModel.HItemID))
                                {
                                    this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value = vemp.omodel.HItemID.ToString();
                                    this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = vemp.omodel.HNumber;
                                    this.grdMain.Rows[sRow].Cells[HEmpNameCol].Value = vemp.omodel.HName;
                                    this.grdMain.Rows[sRow].Cells[HEmpRateCol].Value = vemp.omodel.HEmpRate.ToString();
                                    if (vctp.GetInfoByID(vemp.omodel.HCTPrjID))
                                    {
                                        this.grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = vctp.omodel.HItemID.ToString();
                                        this.grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = vctp.omodel.HNumber;
                                        this.grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = vctp.omodel.HName;
                                    }
                                    if (vwork.GetInfoByID(vemp.omodel.HWorkTypeID))
                                    {
                                        this.grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = vwork.omodel.HItemID.ToString();
                                        this.grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = vwork.omodel.HNumber;
                                        this.grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = vwork.omodel.HName;
                                        this.grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = vwork.omodel.HPayMoney.ToString();
                                    }
                                    // The editing control's text is set too, because the grid
                                    // commits that text to the code cell when editing ends.
                                    oEdit.Text = vemp.omodel.HNumber;
                                }
                                else
                                {
                                    // When the chosen ID cannot be loaded, or the view returns
                                    // false, the employee, scheme, work-type and pay cells are
                                    // reset to 0 or empty. The shift cells are not touched.
                                    this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                                }
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HCTPrjIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HCTPrjNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HCTPrjNameCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                            }
                            break;
                        // Shift lookup fills only the three shift columns and does not change pay
                        // or hours.
                        case HSchClassNumberCol:
                            vsch.WherePart = "";
                            if (vsch.RefreshView())
                            {
                                if (vsch.GetInfoByID(vsch.oModel.HItemID))
                                {
                                    this.grdMain.Rows[sRow].Cells[HSchClassIDCol].Value = vsch.omodel.HItemID.ToString();
                                    this.grdMain.Rows[sRow].Cells[HSchClassNumberCol].Value = vsch.omodel.HNumber;
                                    this.grdMain.Rows[sRow].Cells[HSchClassNameCol].Value = vsch.omodel.HName;
                                    oEdit.Text = vsch.omodel.HNumber;
                                }
                                else
                                {
                                    this.grdMain.Rows[sRow].Cells[HSchClassIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HSchClassNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HSchClassNameCol].Value = "";
                                }
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[HSchClassIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HSchClassNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HSchClassNameCol].Value = "";
                            }
                            break;

                        // Picking a work type by hand also replaces the hourly pay with that
                        // type's HPayMoney; a failed pick clears the pay to 0.
                        case HWorkTypeNumberCol://工种
                            vwork.WherePart = "";
                            if (vwork.RefreshView())
                            {
                                if (vwork.GetInfoByID(vwork.oModel.HItemID))
                                {
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = vwork.omodel.HItemID.ToString();
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = vwork.omodel.HNumber;
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = vwork.omodel.HName;
                                    this.grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = vwork.omodel.HPayMoney.ToString();
                                    oEdit.Text = vwork.omodel.HNumber;
                                }
                                else
                                {
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                                }
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[HWorkTypeIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HWorkTypeNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HWorkTypeNameCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HPayMoneyCol].Value = 0;
                            }
                            break;

                        default:
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Row emptiness is judged by the employee ID column, the same column the save loop uses to
        /// skip rows.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, this.grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for this
            // column, given grdStatus and oSumGrid.
            int aCol = this.grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, aCol))
                e.Cancel = true;
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Each scroll, column-width or row-header-width change calls SetSumGrid again on the
            // shared oSumGrid; a scroll also calls DisplayCurRow.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Base hours are recomputed after every finished edit, whatever column was edited, so
            // changing AM or PM hours updates HBaseTimesCol at once.
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // The KeyDown handler is removed when editing ends. A text box the grid reuses for
                // the next edit would otherwise have it attached twice and run Sub_GridKey twice
                // per key.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
                return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {

            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors are hooked; the checkbox rest-flag column gets no F7 handling.
            if (grdMain.CurrentCell != null && (e.Control is DataGridViewTextBoxEditingControl))
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Uses the grid's current row and column, which are the cell being edited when the key
            // arrives.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        //--------------------报表定义开始-----------------
        private void yl_Click(object sender, EventArgs e)
        {
            //预览单据
            BLL.Gy_OpenTmp f = new BLL.Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = ModCaption;
            f.ShowDialog();
            // The report is built and previewed only if the template dialog ends with oktYes; it
            // uses the template path the dialog returns.
            if (f.OKTag == ClsPub.Enum_OKTag.oktYes)
            {
                Sub_SetReport(f.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            //在该事件中可以对变量或公式进行重新赋值
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            // DateTime.ToString with no format uses the current culture's full date and time
            // pattern.
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        //填充数据
        private void ReportFetchRecordByDataTable()
        {
            //用于处理打印,预览

            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }

        private void set_Click(object sender, EventArgs e)
        {
            //选择打印模版,绘制模版
            BLL.Gy_OpenTmp f = new BLL.Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = ModCaption;
            f.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            //打印
            BLL.Gy_OpenTmp f = new BLL.Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = ModCaption;
            f.ShowDialog();
            if (f.OKTag == ClsPub.Enum_OKTag.oktYes)
            {
                Sub_SetReport(f.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// The template file is loaded before the events are bound. BeforePostRecord fills header
        /// fields and FetchRecord fills the detail rows when the report runs.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Rebuilds the grid from a list of selected source rows. Changelock stays true while the
        /// grid is refilled and is cleared before the totals are refreshed. Each matching selection
        /// is queried by its main and sub IDs and written into grid row a.
        /// </summary>
        private void FillSelectData(System.Collections.Generic.List<BillSelect> oList)
        {
            DataSet d;
            SQLHelper.ClsCN oCon = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            // The row index starts at -1 so the first matching selection writes row 0, the next
            // row 1, and so on.
            int a = -1;
            foreach (BillSelect f in oList)
            {
                // Only selections of source type "3708" are loaded; other types are skipped and
                // take no slot in a.
                if (f.BillType == "3708")
                {
                    a += 1;
                    grdMain.Rows.Add();
                    // DoEvents runs before and after each query so the window keeps repainting
                    // during a long list.
                    Application.DoEvents();
                    //读取单据
                    d = oCon.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + f.BillMainID + " and hsubid=" + f.BillSubID, "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(d.Tables[0], a);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Only the first row of oTable is read. The header department is overwritten on every
        /// call, so after a multi-row fill it holds the last selection's department.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            // Column 0 is HTagCol, which is marked with "*" for each filled row, as
            // Sub_LoadEmployee also does.
            grdMain.Rows[i].Cells[0].Value = "*";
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
            // The rest flag is stored as a bool, which the checkbox cells placed by initGrid can
            // show.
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

        /// <summary>
        /// Text is set before Tag on purpose: setting Text raises TextChanged, which sets Tag to
        /// "0" when the name is empty, so the real ID is written last. A successful pick also
        /// reloads the grid with the group's employees.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View vemp = new DAL.ClsGy_Group_View();
            if (vemp.RefreshView())
            {
                txtHGroupID.Text = vemp.oModel.HName;
                txtHGroupID.Tag = vemp.oModel.HItemID.ToString();
                Sub_LoadEmployee();
            }
            else 
            {
                // Emptying the text makes txtHGroupID_TextChanged reset the Tag to "0", so
                // Sub_AllowSave then reports that no group is chosen.
                txtHGroupID.Text = "";
            }
            
        }

        /// <summary>
        /// Replaces the grid with the employees of the selected group. If row 0 already has an
        /// employee, the user is asked first, and Cancel keeps the grid. Each employee then fills
        /// the next row with ID, name, code and rate, plus the accounting scheme and work type
        /// found from that employee's IDs.
        /// </summary>
        private void Sub_LoadEmployee()
        {
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            DAL.ClsGy_Employee_View vemp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_WorkType_View vwork = new DAL.ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View vctp = new DAL.ClsGy_ClassTimePrj_View();
            // initGrid clears all existing rows before loading. The loop then writes into Rows[a]
            // by index without adding rows, so it relies on the grid holding a row for each
            // employee of the group.
            initGrid();
            int a = 0;
            if (vemp.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (Model.ClsGy_Employee_Model okmodel in vemp.oEmpList)
                { 
                        grdMain.Rows[a].Cells[0].Value = "*";
                        grdMain.Rows[a].Cells[HEmpIDCol].Value = okmodel.HItemID.ToString();
                        grdMain.Rows[a].Cells[HEmpNameCol].Value = okmodel.HName;
                        grdMain.Rows[a].Cells[HEmpNumberCol].Value = okmodel.HNumber;
                        grdMain.Rows[a].Cells[HEmpRateCol].Value = okmodel.HEmpRate.ToString();
                        if (vctp.GetInfoByID(okmodel.HCTPrjID))
                        {
                            this.grdMain.Rows[a].Cells[HCTPrjIDCol].Value = vctp.omodel.HItemID.ToString();
                            this.grdMain.Rows[a].Cells[HCTPrjNumberCol].Value = vctp.omodel.HNumber;
                            this.grdMain.Rows[a].Cells[HCTPrjNameCol].Value = vctp.omodel.HName;
                        }
                        if (vwork.GetInfoByID(okmodel.HWorkTypeID))
                        {
                            this.grdMain.Rows[a].Cells[HWorkTypeIDCol].Value = vwork.omodel.HItemID.ToString();
                            this.grdMain.Rows[a].Cells[HWorkTypeNumberCol].Value = vwork.omodel.HNumber;
                            this.grdMain.Rows[a].Cells[HWorkTypeNameCol].Value = vwork.omodel.HName;
                            this.grdMain.Rows[a].Cells[HPayMoneyCol].Value = vwork.omodel.HPayMoney.ToString();
                        }
                        a = a + 1;
                }
            }
        }

        /// <summary>
        /// Typing over or deleting the name does not clear an ID that was picked. Only an empty box
        /// resets the Tag to "0", which is the value Sub_AllowSave rejects.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        /// <summary>
        /// Picks a department the same way as the group button, but does not reload the grid.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Department_View vemp = new DAL.ClsK3_Department_View();
            if (vemp.RefreshView())
            {
                txtHDeptID.Text = vemp.oModel.HName;
                txtHDeptID.Tag = vemp.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }

        /// <summary>
        /// The "Other" menu items call the same Sub_ methods as the toolbar, so rights and state
        /// checks are the same whichever one is used.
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
            // The dialog edits column visibility for grdMain under this form's Name. HideGridView
            // then applies the stored setting from the application path.
            BLL.Gy_GridView_Hide f = new BLL.Gy_GridView_Hide();
            f.KeyItem = this.Name;
            f.oGrd = grdMain;
            f.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
    }
}
