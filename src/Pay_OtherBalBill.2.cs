/*
 * Runs the edit form for one other-type wage settlement bill: a header with group, department,
 * employee, date and notes above a 35-column grid of material, process and employee lines with
 * hours, quantity, price and money. BillStatus holds the browse, add or edit state, and
 * Sub_OperStatus turns that state, plus the checker, closer and voider labels, into which toolbar
 * buttons work. BillOld holds the bill loaded from storage, and navigation, audit, close and void
 * act on it. Sub_SaveBill builds BillNew again from the controls on every save. timer1 fires once
 * after load to show a bill or start a new one, while grid events keep grdSum in step with grdMain
 * and recompute line money.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DBUtility;
using Pub_Class;
using System.Data;
using grproLib;
using SQLHelper;
using BLL;
using Model;
using DAL;


namespace PayM
{
    public partial class Pay_OtherBalBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the controls only. No bill is loaded here; that waits for the first tick of
        /// timer1.
        /// </summary>
        public Pay_OtherBalBill()
        {
            InitializeComponent();
        }
        #region 表头控制类变量
        /// <summary>
        /// 修改标志类变量
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// 单据状态类变量
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// 主表对象类变量
        /// </summary>
        public ClsPay_OtherBalBill BillNew = new ClsPay_OtherBalBill();
        /// <summary>
        /// 旧单据对象类变量
        /// </summary>
        public ClsPay_OtherBalBill BillOld = new ClsPay_OtherBalBill();
        /// <summary>
        /// 内码类变量
        /// </summary>
        public long KeyID;
        /// <summary>
        /// 表格状态类变量
        /// </summary>
        public Boolean grdStatus;

        #endregion
        #region 表体控制类变量
        /// <summary>
        /// 合计控件
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// 编辑处理控件
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// 报表对象
        /// </summary>
        private GridppReport Report;
        #endregion;
        #region 表体栏位常量
        /// <summary>
        /// 模块名称常量
        /// </summary>
        public const string ModName = "2206";
        /// <summary>
        /// 模块标题常量
        /// </summary>
        public const string ModCaption = "工资结算单（其他）";
        /// <summary>
        /// 权限名称常量
        /// </summary>
        public const string ModRightName = "Pay_OtherBalBill";

        /// <summary>
        /// 权限名称常量
        /// </summary>
        public const string ModRightNameEdit = "Pay_OtherBalBill_Edit";
        /// <summary>
        /// 权限名称常量
        /// </summary>
        public const string ModRightNameCheck = "Pay_OtherBalBill_Check";
        /// <summary>
        /// 权限名称常量
        /// </summary>
        public const string ModRightNameClose = "Pay_OtherBalBill_Close";
        /// <summary>
        /// 权限名称常量
        /// </summary>
        public const string ModRightNameDelete = "Pay_OtherBalBill_Delete";
        /// <summary>
        /// 权限名称常量
        /// </summary>
        public const string ModRightNameMoney = "Pay_OtherBalBill_Money";
        /// <summary>
        /// 权限名称常量
        /// </summary>
        public const string ModRightNameQty = "Pay_OtherBalBill_Qty";
       
        /// <summary>
        /// 表体栏位标记常量
        /// </summary>
        public const Int16 HTagCol = 0;
        /// <summary>
        /// 表体栏位序号常量
        /// </summary>
        public const Int16 HSnoCol = 1;
        /// <summary>
        /// 表体栏位物料ID常量
        /// </summary>
        public const Int16 HMaterIDCol = 2;
        /// <summary>
        /// 表体栏位物料代码常量
        /// </summary>
        public const Int16 HMaterNumberCol = 3;
        /// <summary>
        /// 表体栏位物料名称常量
        /// </summary>
        public const Int16 HMaterNameCol = 4;
        /// <summary>
        /// 表体栏位规格型号常量
        /// </summary>
        public const Int16 HMaterModelCol = 5;
        /// <summary>
        /// 表体栏位工序ID常量
        /// </summary>
        public const Int16 HProcIDCol = 6;
        /// <summary>
        /// 表体栏位工序代码常量
        /// </summary>
        public const Int16 HProcNumberCol = 7;
        /// <summary>
        /// 表体栏位工序名称常量
        /// </summary>
        public const Int16 HProcNameCol = 8;

        /// <summary>
        /// 表体栏位职员ID常量
        /// </summary>
        public const Int16 HEmpIDCol = 9;
        /// <summary>
        /// 表体栏位职员代码常量
        /// </summary>
        public const Int16 HEmpNumberCol = 10;
        /// <summary>
        /// 表体栏位职员名称常量
        /// </summary>
        public const Int16 HEmpNameCol = 11;

        /// <summary>
        /// 表体栏位工时常量
        /// </summary>
        public const Int16 HTimesCol = 12;
        /// <summary>
        /// 表体栏位数量常量
        /// </summary>
        public const Int16 HQtyCol = 13;

        /// <summary>
        /// 表体栏位工价常量
        /// </summary>
        public const Int16 HPriceCol = 14;

        /// <summary>
        /// 表体栏位金额常量
        /// </summary>
        public const Int16 HMoneyCol = 15;
        /// <summary>
        /// 表体栏位生产任务单ID常量
        /// </summary>
        public const Int16 HICMOInterIDCol = 16;

        /// <summary>
        /// 表体栏位生产任务单单号常量
        /// </summary>
        public const Int16 HICMOBillNoCol = 17;


        /// <summary>
        /// 表体栏位工序汇报单ID常量
        /// </summary>
        public const Int16 HProcReportInterIDCol = 18;

        /// <summary>
        /// 表体栏位工序汇报单子ID常量
        /// </summary>
        public const Int16 HProcReportEntryIDCol = 19;

        /// <summary>
        /// 表体栏位工序汇报单号常量
        /// </summary>
        public const Int16 HProcReportBillNoCol = 20;

        /// <summary>
        /// 表体栏位工序计划单ID常量
        /// </summary>
        public const Int16 HProcPlanInterIDCol = 21;

        /// <summary>
        /// 表体栏位工序计划单子ID常量
        /// </summary>
        public const Int16 HProcPlanEntryIDCol = 22;

        /// <summary>
        /// 表体栏位工序计划单号常量
        /// </summary>
        public const Int16 HProcPlanBillNoCol = 23;

        /// <summary>
        /// 表体栏位备注常量
        /// </summary>
        public const Int16 HRemarkCol = 24;

        /// <summary>
        /// 表体栏位源单主内码常量
        /// </summary>
        public const Int16 HSourceInterIDCol = 25;

        /// <summary>
        /// 表体栏位源单子内码常量
        /// </summary>
        public const Int16 HSourceEntryIDCol = 26;

        /// <summary>
        /// 表体栏位源单单号常量
        /// </summary>
        public const Int16 HSourceBillNoCol = 27;

        /// <summary>
        /// 表体栏位源单类型常量
        /// </summary>
        public const Int16 HSourceBillTypeCol = 28;

        /// <summary>
        /// 表体栏位关联数量常量
        /// </summary>
        public const Int16 HRelationQtyCol = 29;


        /// <summary>
        /// 表体栏位关联金额常量
        /// </summary>
        public const Int16 HRelationMoneyCol = 30;

        /// <summary>
        /// 表体栏位行关闭人常量
        /// </summary>
        public const Int16 HCloseManCol = 31;
        /// <summary>
        /// 表体栏位表体关闭时间
        /// </summary>
        public const Int16 HEntryCloseDateCol = 32;

        /// <summary>
        /// 表体栏位手工关闭类常量
        /// </summary>
        public const Int16 HCloseTypeCol = 33;
        /// <summary>
        /// 表体栏位子内码常量
        /// </summary>
        public const Int16 HEntryIDCol = 34;
        
        #endregion


        #region 表头控制方法
        /// <summary>
        /// 清表头记录方法
        /// </summary>
        public void Sub_ClearBill()
        {
            // Clears the header group box through the shared helper. The audit labels sit in
            // panel2, outside gbUp, so they are reset one by one below. The maker label gets the
            // current user instead of an empty string.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);  //清空主体显示数据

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
            // Runs the grid setup again, so headers, hidden columns and the permission-based
            // visibility of quantity, price and money are applied afresh.
            initGrid();
        }

        /// <summary>
        /// 按钮修改事件方法
        /// </summary>
        private void Sub_EditBill()
        {
            // Reloads BillOld by its own HInterID before any check, so the audit and status tests
            // below see the stored state rather than what the form last showed. A failed reload
            // stops the edit.
            string s = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref s) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // Any non-empty checker name counts as audited. After that, bills with HBillStatus
            // above 1 are refused: status 2 is rejected, while 0 or 1 goes on to the shared rule
            // check.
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
            //判断是否允许修改该单据
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref s))
            {
                // The helper fills s with the reason, and that reason starts the message.
                MessageBox.Show(s + "，不允许修改", "提示");
                return;
            }
            // The state is set before Sub_OperStatus so the toolbar switches to edit mode. The
            // updater label is then filled with the current user, and the bill number box is
            // locked so the number cannot change during the edit.
            BillStatus = ClsPub.Enum_BillStatus.BillEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 按钮删除事件方法
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Follows the same reload and guard order as Sub_EditBill, but uses the delete rule
            // helper and then a confirmation dialog. Only OK goes on to the delete itself.
            string s = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref s) == false)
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
            //判断是否允许删除该单据
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许删除", "提示");
                return;
            }
            if (
                MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                == DialogResult.OK
                )
            {
                // Errors come back in the shared ClsPub.sExeReturnInfo string. BillChange becomes
                // true on both outcomes.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // A fresh BillOld is used to find a neighbour. txtHBillNo still holds the
                    // deleted bill's number, and Sub_Next and Sub_Prev search from that number.
                    BillOld = new ClsPay_OtherBalBill();
                    Sub_Next();
                    // The checks read HInterID 0 as no bill loaded. If there is no next bill the
                    // previous one is tried, and if that also fails the form is cleared. Example:
                    // deleting the last of three bills moves to the second; deleting the only bill
                    // leaves an empty form.
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Whatever was found, the form ends in browse state with the buttons set to
                    // match.
                    BillStatus = ClsPub.Enum_BillStatus.BillBrowse;
                    Sub_OperStatus();
                }
            }
        }


        #endregion
        #region 表体控制方法
        /// <summary>
        /// 保存列宽，调用保存方法
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current grdMain column widths under this form's Name, the same key that
            // mrlk_Click and the closing handler use.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// 按钮新增行事件方法
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion goes through oSumGrid, which Pay_OtherBalBill_Load points at grdMain
            // and grdSum.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        /// <summary>
        /// 按钮删除行事件方法
        /// </summary>
        private void DelRow_Click(object sender, EventArgs e)
        {
            // Row removal also goes through oSumGrid rather than through grdMain directly.
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// 按钮调取列宽事件方法
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default grdMain column widths, keyed by this form's Name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name); //默认列宽
        }
        #endregion
        #region 表头控制事件
        /// <summary>
        /// 单据放弃方法
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Acts only in add or edit state; in browse the click does nothing. On OK the form
            // goes back to the first bill and drops the unsaved header and grid values. If no bill
            // exists, Sub_First starts a new one instead.
            if (BillStatus == ClsPub.Enum_BillStatus.BillAdd || BillStatus == ClsPub.Enum_BillStatus.BillEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// 窗口绘制方法
        /// </summary>
        private void Pay_OtherBalBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray underline beneath each of the ten audit labels. The labels
            // are children of panel2, so their Left and Top are panel2 coordinates and the drawing
            // uses panel2's surface. Example: txtHMaker at (71,13), sized 98x15, gets a line from
            // (71,28) to (169,28).
            Graphics grf = panel2.CreateGraphics();
            Pen pen = new Pen(Color.Gray);
            pen.Width = 1;
            grf.DrawLine(pen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            grf.DrawLine(pen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));

            grf.DrawLine(pen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            grf.DrawLine(pen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            grf.DrawLine(pen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            grf.DrawLine(pen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

            grf.DrawLine(pen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            grf.DrawLine(pen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));

            grf.DrawLine(pen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            grf.DrawLine(pen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            // The pen and the graphics object are created on every paint and released here.
            pen.Dispose();
            grf.Dispose();
        }
        /// <summary>
        /// 控件位置调整方法
        /// </summary>
        private void Sub_ControlLocation()
        {
        }
        /// <summary>
        /// 窗口加载事件方法
        /// </summary>
        private void Pay_OtherBalBill_Load(object sender, EventArgs e)
        {
            // NoCol 1 is the same index as HSnoCol, the sequence column. oSumGrid gets both grids
            // here; row add and delete, initGrid and the grid events use it afterwards.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            // The window title and the caption label both come from ModCaption, replacing the
            // texts set in InitializeComponent.
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            
        }
        /// <summary>
        /// 单据跳转第一笔方法
        /// </summary>
        private void Sub_First()
        {
            // Browse state is set first, and BillOld is replaced so the lookup starts from an
            // empty object. If there is no first bill at all, the form starts a new bill in add
            // state, so an empty bill list opens straight into entry.
            BillStatus = ClsPub.Enum_BillStatus.BillBrowse;
            BillOld = new ClsPay_OtherBalBill();

            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                return;
            }
            else
            {
                Sub_AddBill();
            }
        }
        /// <summary>
        /// 单据跳转上一笔方法
        /// </summary>
        private void Sub_Prev()
        {
            // Searches backwards from the number shown in txtHBillNo, not from BillOld's id. When
            // nothing is found, BillStatus is still set to browse, but the display and the buttons
            // stay as they were.
            BillStatus = ClsPub.Enum_BillStatus.BillBrowse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
                return;
            }
        }
        /// <summary>
        /// 单据跳转下一笔方法
        /// </summary>
        private void Sub_Next()
        {
            // Mirrors Sub_Prev, searching forward from the number in txtHBillNo. Sub_DeleteBill
            // depends on this after the shown bill has been removed.
            BillStatus = ClsPub.Enum_BillStatus.BillBrowse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
                return;
            }
        }
        /// <summary>
        /// 单据跳转最后一笔方法
        /// </summary>
        private void Sub_Last()
        {
            // Unlike Sub_First, finding no bill leaves the form as it was instead of starting a
            // new one.
            BillStatus = ClsPub.Enum_BillStatus.BillBrowse;
            BillOld = new ClsPay_OtherBalBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                return;
            }
        }
        /// <summary>
        /// 审核按钮方法
        /// </summary>
        private void Sub_CheckBill()
        {
            // Checks run in this order: permission, then the shared rule check on BillOld, then
            // the audit by HInterID. If Security_Log returns false, this method returns without a
            // message of its own. A successful audit raises BillChange and hands off to
            // Sub_ShowBill; a failure shows the reason left in ClsPub.sExeReturnInfo.
            if (ClsPub.Security_Log(ModRightNameCheck, ClsPub.ObjRight.OnlyExecute, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// 反审核按钮方法
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Un-audit uses the same permission name as audit, ModRightNameCheck. Otherwise it
            // follows the same permission, rule, action and refresh order as Sub_CheckBill.
            if (ClsPub.Security_Log(ModRightNameCheck, ClsPub.ObjRight.OnlyExecute, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// 关闭按钮方法
        /// </summary>
        private void Sub_CloseBill()
        {
            // Close and reopen share ModRightNameClose. The action runs against BillOld's
            // HInterID, so it affects the bill last loaded and not unsaved values on screen.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, ClsPub.ObjRight.OnlyExecute, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(
             BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// 反关闭按钮方法
        /// </summary>
        private void Sub_Cancel()
        {
            // Reverses a close under the same permission as closing; the messages call this
            // recovery.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, ClsPub.ObjRight.OnlyExecute, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(
             BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// 作废按钮方法
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding and restoring both use ModRightNameDelete. After success Sub_ShowBill takes
            // over. Once the voider label is filled, Sub_OperStatus turns off editing, auditing
            // and deleting and shows Deleted.jpg.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, ClsPub.ObjRight.OnlyExecute, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(
             BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// 恢复作废按钮方法
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Restores a voided bill under the void permission, in the same order as
            // Sub_Cancelltion.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, ClsPub.ObjRight.OnlyExecute, true, Pub_Class.ClsPub.CurUserName) == false)
            {
                return;
            }
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(
             BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }



        #endregion
        #region 表头控制单据操作方法
        /// <summary>
        /// 按钮新增处理事件方法
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            // Starts a blank bill in add state; see Sub_AddBill.
            Sub_AddBill();
        }
        /// <summary>
        /// 按钮修改处理事件方法
        /// </summary>
        private void xg_Click(object sender, EventArgs e)
        {
            // Goes through the reload and guard checks in Sub_EditBill before any field becomes
            // editable.
            Sub_EditBill();
        }
        /// <summary>
        /// 按钮删除处理事件方法
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            // Deletion asks for confirmation inside Sub_DeleteBill and then moves to a
            // neighbouring bill.
            Sub_DeleteBill();
        }
        /// <summary>
        /// 按钮保存处理事件方法
        /// </summary>
        private void bc_Click(object sender, EventArgs e)
        {
            // The boolean result of Sub_SaveBill is not used here; its messages report the
            // outcome.
            Sub_SaveBill();
        }
        /// <summary>
        /// 按钮放弃处理事件方法
        /// </summary>
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }
        /// <summary>
        /// 按钮审核处理事件方法
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// 按钮去审核处理事件方法
        /// </summary>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        /// <summary>
        /// 按钮关闭处理事件方法
        /// </summary>
        private void gb_Click(object sender, EventArgs e)
        {
            // Routes to the same close logic as the 关闭 menu item.
            Sub_CloseBill();
        }
        /// <summary>
        /// 按钮恢复处理事件方法
        /// </summary>
        private void hf_Click(object sender, EventArgs e)
        {
            // Routes to the same reopen logic as the 反关闭 menu item.
            Sub_Cancel();
        }
        /// <summary>
        /// 按钮作废处理事件方法
        /// </summary>
        private void zf_Click(object sender, EventArgs e)
        {
            // Routes to the same void logic as the 作废 menu item.
            Sub_Cancelltion();
        }
        /// <summary>
        /// 按钮恢复作废处理事件方法
        /// </summary>
        private void zc_Click(object sender, EventArgs e)
        {
            // Routes to the same restore logic as the 撤销作废 menu item.
            Sub_AbandonCancelltion();
        }
        /// <summary>
        /// 单据跳转首张按钮事件方法
        /// </summary>
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }
        /// <summary>
        /// 按钮单据跳转上一笔事件方法
        /// </summary>
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }
        /// <summary>
        /// 按钮单据跳转下一笔事件方法
        /// </summary>
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }
        /// <summary>
        /// 单据跳转最后一笔按钮事件方法
        /// </summary>
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }
        /// <summary>
        /// 退出按钮事件方法
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            // Closing runs Pay_OtherBalBill_FormClosing, which saves the column widths.
            Close();
        }
        /// <summary>
        /// 表头录入控制方法
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enabling or disabling gbUp switches every header input inside it at once. The grid
            // is only recoloured here with ClsPub's edit or view colour; whether its cells can be
            // edited follows grdStatus.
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
        /// 复制单据方法
        /// </summary>
        private void Sub_CopyBill()
        {
            // Copy keeps the header controls and grid rows of the shown bill and only switches to
            // add state; BillNew and BillOld are not replaced. A new number is generated for the
            // bill type, and the audit labels are reset, so the copy starts unaudited with the
            // current user as maker.
            BillStatus = ClsPub.Enum_BillStatus.BillAdd;
            Sub_OperStatus();
            // CreateBillCode gets ClsPub.sExeReturnInfo by reference. The text it returns becomes
            // the editable bill number.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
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
        /// <summary>
        /// 按钮复制单据事件处理方法
        /// </summary>
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }


        #endregion
        #region 表头录入控制事件
        /// <summary>
        /// 定时器移动界面控制方法
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 is enabled in InitializeComponent with no Interval set, so it uses the
            // WinForms default of 100 ms. Disabling it at once makes this a single run after the
            // form appears.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // BillStatus is a public field, so its value here is whatever was set before the first
            // tick. Browse hands off to Sub_ShowBill; any other state starts a new bill and lines
            // up the totals row.
            if (BillStatus == ClsPub.Enum_BillStatus.BillBrowse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }
        /// <summary>
        /// 窗口退出方法
        /// </summary>
        private void Pay_OtherBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Column widths are stored on every close, whatever state the bill is in.
            BillStatus = ClsPub.Enum_BillStatus.BillAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion
        #region 表体控制操作方法
        /// <summary>
        /// 新增单据方法
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so a later save takes the AddBill path with no old
            // id. The state is switched and the buttons set before clearing. The number is
            // generated after Sub_ClearBill, which empties gbUp and the txtHBillNo inside it, and
            // focus goes to that box.
            BillNew = new ClsPay_OtherBalBill();
            BillOld = new ClsPay_OtherBalBill();
            BillStatus = ClsPub.Enum_BillStatus.BillAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        #endregion
        #region 表头共用方法
        /// <summary>
        /// 窗口状态方法
        /// </summary>
        public void Sub_OperStatus()
        {
            // Sets every toolbar button for the current BillStatus. In browse, the bill's stage
            // comes from the label texts, so those labels must already hold the loaded bill's
            // values. No checker means unaudited, a checker without a closer means audited, and a
            // checker with a closer means closed. BillModi and any other state fall to default and
            // leave the buttons as they are.
            switch (BillStatus)
            {
                case (ClsPub.Enum_BillStatus.BillBrowse)://浏览状态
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

                    // Unaudited: audit is allowed and un-audit is not, edit and delete are
                    // allowed, and no stamp image is shown.
                    if (txtHChecker.Text.Trim() == "")//如果审核人为空
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            // Audited but open: un-audit is the only audit action available, and
                            // edit and delete are off.
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;

                            pic1.Visible = true;
                            // The previous stamp image is disposed before the next one is loaded
                            // from the Pic folder under AppPath. Image.FromFile keeps its file
                            // open until the image is disposed.
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");

                        }
                        else
                        {
                            // Reached only when both the checker and the closer are set, so this
                            // is the closed stage: neither audit nor un-audit is available, and
                            // the Closed stamp is shown.
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;

                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");

                        }
                    // A voider name overrides whatever the audit branch chose. All editing and
                    // audit buttons go off, and the Deleted stamp replaces Checked or Closed.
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
                        pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Browse locks header input and clears grdStatus. Sub_GridKey and
                    // grdMain_CellLeave then return at once, so F7 lookups stop.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                case (ClsPub.Enum_BillStatus.BillAdd):
                    // Add: navigation, preview, new, edit, delete, audit and copy are off; row
                    // buttons, save and abandon are on. Exit stays on in every state.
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
                // Edit sets exactly the same buttons as add. The two states differ only later, in
                // Sub_SaveBill and Sub_AllowSave.
                case (ClsPub.Enum_BillStatus.BillEdit):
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
                default:
                    break;
            }
        }
        #endregion
        #region 表头响应事件
        /// <summary>
        /// 保存单据判断方法
        /// </summary>
        private Boolean Sub_AllowSave()
        {
            // Group, department and employee must each have a non-zero id in their Tag. Each Tag
            // starts at "0", the lookup buttons store the chosen id, and clearing the text resets
            // it to "0", so typing a name by hand never supplies an id. The checks run in this
            // order and stop at the first failure with one message.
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
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }

         
            // The bill number check also receives BillStatus and BillOld's HInterID along with the
            // trimmed number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo,
                txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
         

            // At least one row must be non-empty according to IsNullRow, which looks at column 2,
            // the material id. Example: rows 0 and 1 empty and row 2 with a material passes; a
            // grid with zero rows fails.
            bool bA = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    bA = true;
                    break;
                }
            }
            if (bA == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 保存单据方法
        /// </summary>
        private bool Sub_SaveBill()
        {
            // BillNew is rebuilt from the controls on every save rather than updated. Focus moves
            // to the caption label first, so a grid cell still being edited ends its edit before
            // the rows are read.
            ClsPay_OtherBalBillSub oSub = new ClsPay_OtherBalBillSub();
            BillNew = new ClsPay_OtherBalBill();
            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;
            // Edit and BillModi reuse the loaded bill's id; add keeps the fresh object's id for
            // AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.BillEdit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.BillModi)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            string sReturnInfo = "";
            int iYear = 0, iPeriod = 0;
            // The bill date must fall in a period the helper accepts. The helper returns the year
            // and period stored on the bill, or a reason that is shown while nothing is saved.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturnInfo) == false)
            {
                MessageBox.Show(sReturnInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;


            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim(); //单据编号
            BillNew.omodel.HDate = dtpHDate.Value;           //单据日期

            BillNew.omodel.HRemark = txtHRemark.Text.Trim();  //备注

            // Header ids come from the Tags that Sub_AllowSave has already checked are non-zero.
            // Pay type is parsed from the text box as a number.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);



            BillNew.omodel.HPayType = ClsPub.isLong( txtHPayType.Text);
            BillNew.omodel.HExplanation =ClsPub.isStrNull( txtHExplanation.Text );        //摘    要
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);       //内部单据号




            #region 录入单据表体

            int i;
            // Only rows with a non-zero material id are saved. HEntryID is the grid row index plus
            // one, not a running count, so skipped rows leave gaps: rows 0 and 2 filled with row 1
            // empty give entry ids 1 and 3.
            BillNew.DetailColl = new List<ClsPay_OtherBalBillSub>();
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    ClsPay_OtherBalBillSub oet = new ClsPay_OtherBalBillSub();

                    oet.HEntryID = i + 1;                                                         //单据子表ID (从1开始)

                    oet.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);         //备注             
                    oet.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);//源单主内码  
                    oet.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);//源单子内码 
                    oet.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);  //源单类型 
                    oet.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);       //源单单号  
                    oet.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);             //关联数量
                    oet.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);         //关联金额
                    oet.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);                    //行关闭人
                    oet.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);                  //行关闭时间
                    oet.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);                     //手工关闭              
                 
                    oet.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);            //物料
                    oet.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value);               //工序
                    oet.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);                  //职员
                    oet.HTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[HTimesCol].Value);                     //工时
                    oet.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // Any saved row with quantity 0 or less stops the whole save and reports its
                    // one-based row number; grid row index 4 is reported as row 5. Rows already
                    // gathered are discarded with BillNew.
                    if (oet.HQty <= 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }                                     //数量

                    oet.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);                    //工价
                    // Money is taken as shown in the grid, where RowCount set it when the cell
                    // edit ended; it is not recomputed from price and quantity here.
                    oet.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);                  //金额
                    oet.HICMOInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HICMOInterIDCol].Value);      //生产任务单ID
                    oet.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HICMOBillNoCol].Value);       //生产任务单号
                    oet.HProcReportInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportInterIDCol].Value);//工序汇报单ID
                    oet.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportEntryIDCol].Value);//工序汇报单子ID
                    oet.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcReportBillNoCol].Value);//工序汇报单号
                    oet.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanInterIDCol].Value);    //工序计划单ID
                    oet.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanEntryIDCol].Value);     //工序计划单子ID
                    oet.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcPlanBillNoCol].Value);//工序计划单号
                    BillNew.DetailColl.Add(oet);
                }
            }

            #endregion
            Boolean boolSaved;
            // Add goes through AddBill; edit and any other state go through ModifyBill with the id
            // set above.
            if (BillStatus == ClsPub.Enum_BillStatus.BillAdd)
                boolSaved = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            else
                boolSaved = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (boolSaved)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After adding, BillOld takes the id held by BillNew so that Sub_ShowBill works
                // from the stored bill. After editing, only the state changes back to browse, and
                // other states keep their value. Sub_OperStatus then resets the buttons.
                if (BillStatus == ClsPub.Enum_BillStatus.BillAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillBrowse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillBrowse;
                }
                Sub_OperStatus();
                return true;
            }
			else
			{
				// On failure the form keeps its state and all entered values, so the user can
				// correct them and save again.
				MessageBox.Show("保存失败!原因:"+ClsPub.sExeReturnInfo,"提示");
                return false;
			}
			

        }
        #endregion
        #region 表体控制基础方法
        /// <summary>
        /// 初始化表方法
        /// </summary>
        private void initGrid()
        {
            // There are 35 columns, one for each index from HTagCol 0 to HEntryIDCol 34, and the
            // literal indices below must stay in step with those constants. The headers are set
            // after initGridFst, so these texts are the ones left in place.
            grdMain.ColumnCount = 35;//视图具体栏位数
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);//获取整个表体栏位定义RecId

            grdMain.Columns[2].HeaderText= "物料ID";//表体栏位的中文描述
            grdMain.Columns[3].HeaderText= "物料代码";//表体栏位的中文描述
            grdMain.Columns[4].HeaderText = "物料名称";//表体栏位的中文描述
            grdMain.Columns[5].HeaderText = "规格型号";//表体栏位的中文描述
            grdMain.Columns[6].HeaderText = "工序ID";//表体栏位的中文描述
            grdMain.Columns[7].HeaderText = "工序代码";//表体栏位的中文描述
            grdMain.Columns[8].HeaderText = "工序名称";//表体栏位的中文描述
            grdMain.Columns[9].HeaderText= "职员ID";//表体栏位的中文描述
            grdMain.Columns[10].HeaderText = "职员代码";//表体栏位的中文描述
            grdMain.Columns[11].HeaderText = "职员名称";//表体栏位的中文描述
            grdMain.Columns[12].HeaderText = "工时";//表体栏位的中文描述
            grdMain.Columns[13].HeaderText = "数量";//表体栏位的中文描述
            grdMain.Columns[14].HeaderText = "工价";//表体栏位的中文描述
            grdMain.Columns[15].HeaderText = "金额";//表体栏位的中文描述
            grdMain.Columns[16].HeaderText = "生产任务单ID";//表体栏位的中文描述
            grdMain.Columns[17].HeaderText = "生产任务单号";//表体栏位的中文描述
            grdMain.Columns[18].HeaderText = "工序汇报单ID";//表体栏位的中文描述
            grdMain.Columns[19].HeaderText = "工序汇报单子ID";//表体栏位的中文描述
            grdMain.Columns[20].HeaderText = "工序汇报单号";//表体栏位的中文描述
            grdMain.Columns[21].HeaderText = "工序计划单ID";//表体栏位的中文描述
            grdMain.Columns[22].HeaderText = "工序计划单子ID";//表体栏位的中文描述
            grdMain.Columns[23].HeaderText = "工序计划单号";//表体栏位的中文描述
            grdMain.Columns[1].HeaderText = "序号";//表体栏位的中文描述
            grdMain.Columns[24].HeaderText = "备注";//表体栏位的中文描述
            grdMain.Columns[25].HeaderText = "源单主内码";//表体栏位的中文描述
            grdMain.Columns[27].HeaderText = "源单单号";//表体栏位的中文描述
            grdMain.Columns[26].HeaderText = "源单子内码";//表体栏位的中文描述
            grdMain.Columns[28].HeaderText = "源单类型";//表体栏位的中文描述
            grdMain.Columns[29].HeaderText = "关联数量";//表体栏位的中文描述
            grdMain.Columns[30].HeaderText = "关联金额";//表体栏位的中文描述
            grdMain.Columns[31].HeaderText = "行关闭人";//表体栏位的中文描述
            grdMain.Columns[32].HeaderText = "关闭时间";//表体栏位的中文描述
            grdMain.Columns[33].HeaderText = "手工关闭";//表体栏位的中文描述
            // The tag and entry-id columns and the id columns 2, 6 and 9 are hidden; the matching
            // code and name columns are shown instead.
            grdMain.Columns[0].Visible = false;//整行显示与否
            grdMain.Columns[34].Visible = false;//整行显示与否
            
            grdMain.Columns[2].Visible = false;//整行显示与否
            grdMain.Columns[6].Visible = false;//整行显示与否
            grdMain.Columns[9].Visible = false;//整行显示与否


           // Quantity is shown only to users with ModRightNameQty, and price and money together
           // need ModRightNameMoney. These calls pass false as the third argument, while the
           // action checks pass true.
           if (Pub_Class.ClsPub.Security_Log(ModRightNameQty, ClsPub.ObjRight.OnlyExecute, false,Pub_Class.ClsPub.CurUserName) == false)
           {
               grdMain.Columns[HQtyCol].Visible = false;
           }
           else
           {
               grdMain.Columns[HQtyCol].Visible = true;
           }

           if (Pub_Class.ClsPub.Security_Log(ModRightNameMoney,  ClsPub.ObjRight.OnlyExecute, false,Pub_Class.ClsPub.CurUserName) == false)
           {
               grdMain.Columns[HMoneyCol].Visible = false;
               grdMain.Columns[HPriceCol].Visible = false;
           }
           else
           {
               grdMain.Columns[HMoneyCol].Visible = true;
               grdMain.Columns[HPriceCol].Visible = true;
           }
            string sCol = "", sCol1;
			// The column indices are turned into text and joined with commas. sCol becomes
			// "13,3,7,10,12,14,15,16,17,18,19,20,21,22,23,24", and sCol1 holds the four numeric
			// columns "13,12,14,15". Both go to initGridLast with oSumGrid.
			sCol = Pub_Class.ClsPub.isStrNull(HQtyCol) + "," +
                 Pub_Class.ClsPub.isStrNull(HMaterNumberCol) + "," +
                 Pub_Class.ClsPub.isStrNull(HProcNumberCol) + "," +
                 Pub_Class.ClsPub.isStrNull(HEmpNumberCol) + "," +
                 Pub_Class.ClsPub.isStrNull(HTimesCol) + "," +
                 Pub_Class.ClsPub.isStrNull(HPriceCol) + "," +
                 Pub_Class.ClsPub.isStrNull(HMoneyCol)+","+
                 Pub_Class.ClsPub.isStrNull(HICMOInterIDCol)+","+
                 Pub_Class.ClsPub.isStrNull(HICMOBillNoCol)+","+
                 Pub_Class.ClsPub.isStrNull(HProcReportInterIDCol)+","+
                 Pub_Class.ClsPub.isStrNull(HProcReportEntryIDCol)+","+
                 Pub_Class.ClsPub.isStrNull(HProcReportBillNoCol)+","+
                 Pub_Class.ClsPub.isStrNull(HProcPlanInterIDCol)+","+
                 Pub_Class.ClsPub.isStrNull(HProcPlanEntryIDCol)+","+
                 Pub_Class.ClsPub.isStrNull(HProcPlanBillNoCol)+","
                    + Pub_Class.ClsPub.isStrNull(HRemarkCol)
                 ;
            sCol1 = Pub_Class.ClsPub.isStrNull(HQtyCol) + "," +
                  Pub_Class.ClsPub.isStrNull(HTimesCol) + "," +
                  Pub_Class.ClsPub.isStrNull(HPriceCol) + "," +
                  Pub_Class.ClsPub.isStrNull(HMoneyCol)
                  ;

            Xt_BaseBillFun.initGridLast(sCol, sCol1, oSumGrid);
        }
       /// <summary>
        /// 行计算方法
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            // Tag 0 is the only case: money becomes price times quantity, rounded to two places.
            // Example: price 1.25 and quantity 3 give 3.75; price 0.333 and quantity 7 give 2.331,
            // stored as 2.33. Hours play no part, and other tags do nothing.
            if (sTag == 0)     //行金额计算
            {
                {
                    double dbValue = 0;
                    dbValue = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dbValue, 2);
                }
            }
        }
        /// <summary>
        /// 判断那些栏位可以编辑审核
        /// </summary>
        public Boolean CheckGridCell(Cell oCell)
        {
            // Cell.Row is one-based here, unlike the index into grdMain.Rows. The material code
            // column returns false; any other column clears oSumGrid.EditStatus and returns true.
            Int32 iRow = oCell.Row;  //注意Row序号是从1开始的 不是grdMain.Rows的从0开始
            Int32 iCol = oCell.Col;

            if (iCol==HMaterNumberCol)//如果是物料代码
                return false;
           
            else
            {
                oSumGrid.EditStatus = false;
                return true;
            }
        }
        /// <summary>
        /// 检测某行是否填写正确方法
        /// </summary>
        private Boolean CheckGridRow(int Row)
        {
            // Returns true for any row number, so grdMain_CellLeave passes its check in every
            // case.
            Cell cCell = new Cell();
            return true;
        }
        /// <summary>
        /// 表体按键处理事件方法
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Handles keys typed in a grid cell editor, and does nothing unless grdStatus is true.
            // Any key then sets oSumGrid.EditStatus. Only key code 118, Keys.F7, opens a lookup,
            // and only in the material, process or employee code columns.
            ClsIF_Material_View view = new ClsIF_Material_View();
            ClsIF_Process_View view1 = new ClsIF_Process_View();
            ClsIF_Employee_View view2 = new ClsIF_Employee_View();
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118:     //用F7调取新增物料信息
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // The material lookup fills this row's id, code, name and model cells.
                            // The editor text is then set to the new code, because the editor's
                            // text is what is written to the cell when the edit ends.
                            BLL.ClsBaseSelect_InterFace.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, 30, 30, 30);
                            oEdit.Text = grdMain.Rows[sRow].Cells[HMaterNumberCol].Value.ToString();
                            break;
                        case HProcNumberCol:
                            // An empty WherePart puts no filter on the process list. On success,
                            // the id, code and name go into the row and the code into the editor.
                            // If the list is cancelled or the id is not found, the three cells are
                            // reset to 0 and empty strings.
                            view1.WherePart = "";
                            if (view1.RefreshView())
                            {
                                if (view1.GetInfoByID(view1.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = view1.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = view1.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = view1.omodel.HName;
                                    oEdit.Text = view1.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }
                            break;
                        case HEmpNumberCol:
                            // The employee lookup follows the same pattern as the process lookup,
                            // filling or clearing the employee id, code and name cells.
                            view2.WherePart = "";
                            if (view2.RefreshView())
                            {
                                if (view2.GetInfoByID(view2.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = view2.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = view2.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = view2.omodel.HName;
                                    oEdit.Text = view2.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                            }
                            break;

                    }
                    break;
            }
        }
        /// <summary>
        /// 表体判断空行方法
        /// </summary>

        private Boolean IsNullRow(int Row)
        {
            // Column 2 is HMaterIDCol, so a row counts as empty by its material id, the same cell
            // Sub_SaveBill tests when it picks rows.
            return Xt_BaseBillFun.IsNullRow(Row, 2, grdMain);  //即表里不能有空行
        }

        #endregion
        #region 表体控制事件方法
        /// <summary>
        /// 网格单元格开始编辑方法
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Asks the helper with grdStatus, oSumGrid and the current column. A true answer
            // cancels the edit before it starts.
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
                e.Cancel = true;
        }
        /// <summary>
        /// 网格滚动事件方法
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // After scrolling, grdSum is synced again and the current-row display is refreshed
            // through oSumGrid.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// 网格单元格结束编辑方法
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // After an edit, the totals row is refreshed and the row's money recomputed. The
            // KeyDown handler is then removed. DataGridView reuses its editing control, so without
            // this each new edit would add another subscription, and one key press would run
            // Sub_GridKey several times.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        /// <summary>
        /// 网格单元格离开方法
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Outside add or edit, nothing is checked. The row of oSumGrid.OldCell is what
            // CheckGridRow receives.
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {

                return;

            }

        }
        /// <summary>
        /// 网格列宽变化事件方法
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A column resize is mirrored in grdSum, which is synced again here.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// 网格显示编辑控制事件方法
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors are hooked. The stored control is the one Sub_GridKey writes
            // lookup results into, and grdMain_CellEndEdit unhooks it.
            if (grdMain.CurrentCell != null)
                if (e.Control is DataGridViewTextBoxEditingControl)
                {

                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);

                }
        }
        /// <summary>
        /// 文本框编辑控制事件方法
        /// </summary>
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value and the current row and column index to Sub_GridKey; F7
            // arrives as 118.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        /// <summary>
        /// 网格解决头列宽调整造成表格合计行不同步方法
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // A change in row header width shifts the body columns, so grdSum is synced again as
            // well.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #region 表头调用外部程序方法
        /// <summary>
        /// 按钮预览事件方法
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            // Opens the template dialog with ModName and ModCaption. Only an OK result builds the
            // report from the chosen template path and shows a preview.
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
        /// <summary>
        /// 模板赋值事件方法
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // Fills the header fields by name from the controls. Department and employee print
            // their shown names, not their ids. The date uses DateTime.ToString under the current
            // culture, with the time included.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString =txtHDeptID.Text;
            Report.FieldByName("职员").AsString =txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        /// <summary>
        /// 调取数据集事件方法
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            // Body rows come from grdMain, with grdPrint as the helper grid and HMaterIDCol passed
            // along.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }
        /// <summary>
        /// 按钮设置事件方法
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as printing but ignores its result.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }
        /// <summary>
        /// 按钮打印事件方法
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as yl_Click, but sends the report to the printer instead of a preview.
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

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new GridppReport is created for each preview or print, so handlers from an earlier
            // report are not carried over. BeforePostRecord supplies the header values and
            // FetchRecord the body rows.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #endregion
        #region 表体调用外部程序方法
        /// <summary>
        /// FillSelectData方法用于单据联查过来的时候按条件自行加载
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
             // Loads rows passed in from another bill. Changelock stops totals updates while rows
             // are inserted; it is cleared at the end and followed by one SetSumGrid call.
             // initGrid runs first to reset the columns.
             SQLHelper.ClsCN oCon = new SQLHelper.ClsCN();
            DataSet oSet;
            oSumGrid.Changelock = true;//防止插入行造成表体合计
            initGrid();
            // iCount steps once for every list entry and is the grid row index passed to
            // Sub_WriteInForm.
            int iCount = -1;
            foreach(BillSelect oSub in oList)                      
            {
                iCount++;
                switch(oSub.BillType)
                {
                    // Only source type "3708" is handled: a row is appended, the source view is
                    // queried by main and sub id, and the first result row is written into the
                    // grid. DoEvents lets the form repaint between entries.
                    case "3708":
                        grdMain.Rows.Add();
                        Application.DoEvents();
                        oSet = oCon.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" +oSub.BillMainID + " and hsubid=" + oSub.BillSubID , "h_v_Sc_ICMOSortBillList_Source");
                        Sub_WriteInForm(oSet.Tables[0], iCount);
                        Application.DoEvents();
                        break;
                }
            }
            //插入行完毕，处理表体合计
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }
        /// <summary>
        /// 工资表体Sub方法
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Only the first row of the table is used. Each call overwrites the header department,
            // so after several entries the header shows the department of the last one written.
            // Column 0, the hidden tag column, gets "*".
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["物料规格"].ToString();
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["HProcID"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            // Numeric columns are converted through isDoule and isLong, while the ids, codes and
            // names above are stored as strings.
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isDoule(oTable.Rows[0]["工时"]);
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["工价"]);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["金额"]);
            grdMain.Rows[i].Cells[HICMOInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["生产任务单ID"]);
            grdMain.Rows[i].Cells[HICMOBillNoCol].Value = ClsPub.isStrNull (oTable.Rows[0]["生产任务单号"]);
            grdMain.Rows[i].Cells[HProcReportInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序汇报单ID"]);
            grdMain.Rows[i].Cells[HProcReportEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序汇报单子ID"]);
            grdMain.Rows[i].Cells[HProcReportBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["工序汇报单号"]);
            grdMain.Rows[i].Cells[HProcPlanInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序计划单ID"]);
            grdMain.Rows[i].Cells[HProcPlanEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["工序计划单子ID"]);
            grdMain.Rows[i].Cells[HProcPlanBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["工序计划单号"]);

        }

        #endregion

        /// <summary>
        /// Picks a group from the lookup list. On success the name is written before the id, so the
        /// TextChanged handler, which resets the Tag to "0" on empty text, runs before the real id
        /// is stored. A cancelled lookup clears the text, which in turn resets the Tag to "0".
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            ClsIF_Group_View view = new ClsIF_Group_View();
            if (view.RefreshView())
            {
                txtHGroupID.Text = view.oModel.HName;
                txtHGroupID.Tag = view.oModel.HItemID.ToString();
            }
            else
                txtHGroupID.Text = "";
        }

        /// <summary>
        /// Only clearing the text resets the Tag. Changing it to another non-empty text keeps the
        /// earlier id, and that id is what Sub_AllowSave and Sub_SaveBill read.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
                txtHGroupID.Tag = "0";
        }

        /// <summary>
        /// Department lookup, with the same write order and clearing rule as the group button.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsIF_Department_View view = new ClsIF_Department_View();
            if (view.RefreshView())
            {
                txtHDeptID.Text = view.oModel.HName;
                txtHDeptID.Tag = view.oModel.HItemID.ToString();
            }
            else
                txtHDeptID.Text = "";
        }

        /// <summary>
        /// Same rule as the group box: empty text means Tag "0".
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
                txtHDeptID.Tag = "0";
        }

        /// <summary>
        /// Employee lookup, following the same pattern as group and department.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsIF_Employee_View view = new ClsIF_Employee_View();
            if (view.RefreshView())
            {
                txtHEmpID.Text = view.oModel.HName;
                txtHEmpID.Tag = view.oModel.HItemID.ToString();
            }
            else
                txtHEmpID.Text = "";
        }

        /// <summary>
        /// Empty employee text sets the Tag to "0", and Sub_AllowSave then refuses the save.
        /// </summary>
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
                txtHEmpID.Tag = "0";
        }

        /// <summary>
        /// The 其他 menu items route to the same close, audit and void methods used elsewhere in this
        /// form, so both paths share the same permission and rule checks.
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
        /// Shows the hidden-column dialog for grdMain under this form's Name. HideGridView applies
        /// the settings after the modal dialog closes.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide form = new Gy_GridView_Hide();
            form.KeyItem = this.Name;
            form.oGrd = grdMain;
            form.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

       

    }
}
