/*
 * Runs the overtime application bill editor: a header of group, department, manager, date and
 * begin and end times sits above a grid of employee rows with begin, end, rest and overtime
 * minutes. BillOld holds the bill being shown or acted on, and BillNew is rebuilt from the form on
 * each save. BillStatus (Browse, Add, Edit) drives Sub_OperStatus, which sets the toolbar buttons,
 * whether the header can be edited, and grdStatus. Navigation, audit, close and void actions call
 * methods on BillOld and then Sub_ShowBill. Saving validates the header and rows, copies them into
 * BillNew and calls AddBill or ModifyBill. Grid work goes through oSumGrid, which Load wires to
 * grdMain and grdSum, and a one-shot timer shows a bill or starts a new one once the form is
 * running.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;

using SQLHelper;
using DBUtility;
using Pub_Class;
using DAL;
using BLL;
using Model;
using grproLib;
using PayM;

namespace PayM
{
    public partial class Pay_OverApplyBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaced by a fresh instance in Sub_AddBill and at the start of every save, then filled
        /// from the header and grid; its BillType also feeds ClsPub.CreateBillCode whenever a new
        /// bill number is generated.
        /// </summary>
        public ClsPay_OverApplyBill BillNew = new ClsPay_OverApplyBill();
        /// <summary>
        /// The bill the form is showing; its omodel.HInterID is the id that edit, delete, audit,
        /// close and void calls act on, and navigation and delete either replace it or reuse it as
        /// the current position.
        /// </summary>
        public ClsPay_OverApplyBill BillOld = new ClsPay_OverApplyBill();

        /// <summary>
        /// Load sets its number column and both grids; AddRow, DelRow, SetSumGrid, AllowEdit and
        /// the cell checks all work through this one object.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();           //注意每个单据使用不同的类实例
        /// <summary>
        /// One calendar dialog is kept and reused for every F7 on the begin or end time columns;
        /// its sDate is set before each ShowDialog and its isSelected is read afterwards.
        /// </summary>
        FrmMonthCalendar oSelectDate = new FrmMonthCalendar();

        public Pay_OverApplyBill()
        {
            InitializeComponent();
        }

        #region   窗体数据对象相关
        /// <summary>
        /// Column indexes 0 to 21 of grdMain; initGrid sets ColumnCount to 22 to cover them, and
        /// save, F7, printing and SetGridDateTime all address cells through these constants, so
        /// changing one moves that field everywhere at once.
        /// </summary>
        public const short HTagCol = 0;    //  标记列
        public const short HSnoCol = 1;    //  序号列
        public const short HEmpIDCol = 2;    //  职员ID
        public const short HEmpNumberCol = 3;    //  职员代码列
        public const short HEmpNameCol = 4;    //  职员名称列
        public const short HBTimesCol = 5;    //  开始时间
        public const short HETimesCol = 6;    //  结束时间
        public const short HRestFlagCol = 7;    //  午休标记
        public const short HRestTimesCol = 8;    //  午休时间
        public const short HTimesCol = 9;    //  加班时间
        public const short HRelTimesCol = 10;    //  实际时间
        public const short HRemarkCol = 11;    //  备注
        public const short HSourceInterIDCol = 12;    //  源单主内码
        public const short HSourceEntryIDCol = 13;    //  源单子内码
        public const short HSourceBillNoCol = 14;    //  源单单号
        public const short HSourceBillTypeCol = 15;    //  源单类型
        public const short HRelationQtyCol = 16;    //  关联数量
        public const short HRelationMoneyCol = 17;    //  关联金额
        public const short HCloseManCol = 18;    //  行关闭人
        public const short HEntryCloseDateCol = 19;    //  关闭时间
        public const short HCloseTypeCol = 20;    //  手工关闭
        public const short HEntryIDCol = 21;    //  序号
        #endregion

        #region   权限删除常量
        /// <summary>
        /// ModName and ModCaption are handed to the template dialog for setup, preview and print;
        /// ModCaption also becomes the window text and caption on Load.
        /// </summary>
        public const string ModName = "2209";  //窗体代码，和菜单的FName对应
        public const string ModCaption = "加班申请单";  //窗体名，和菜单的FCaption对应
        public const string ModRightName = "Pay_OverApplyBill";  //进入权限名，用于权限控制，一般自动提取窗体名，一个单据内应全部一致，菜单应有相同设置
        public const string ModRightNameEdit = "Pay_OverApplyBill_Edit";  //修改权限名，用于权限控制，相关按钮可使用本权限，一个单据内应全部一致，菜单应有相同设置
        /// <summary>
        /// Security_Log is asked for this name before audit and reverse audit; a false result makes
        /// the action return without any message from this form.
        /// </summary>
        public const string ModRightNameCheck = "Pay_OverApplyBill_Check";   //审核权限名，用于权限控制，相关按钮可使用本权限，一个单据内应全部一致，菜单应有相同设置
        /// <summary>
        /// Checked through Security_Log before closing or reopening a bill.
        /// </summary>
        public const string ModRightNameClose = "Pay_OverApplyBill_Close";  //关闭权限名，用于权限控制，相关按钮可使用本权限，一个单据内应全部一致，菜单应有相同设置
        /// <summary>
        /// Checked through Security_Log before voiding or restoring a bill.
        /// </summary>
        public const string ModRightNameDelete = "Pay_OverApplyBill_Delete";   //作废权限名，用于权限控制，相关按钮可使用本权限，一个单据内应全部一致，菜单应有相同设置
        public const string ModRightNameMoney = "Pay_OverApplyBill_Money";  //金额权限名，用于权限控制，相关按钮可使用本权限，一个单据内应全部一致，菜单应有相同设置
        public const string ModRightNameQty = "Pay_OverApplyBill_Qty";  //数量权限名，用于权限控制，相关按钮可使用本权限，一个单据内应全部一致，菜单应有相同设置
        #endregion

        #region   单据属性常量
        /// <summary>
        /// Set true after every delete attempt, audit, close, void or successful save, including a
        /// failed delete.
        /// </summary>
        public bool BillChange = false;            //单据是否发生改变(用于导航是否刷新)
        /// <summary>
        /// Starts as Browse, so the first timer tick shows the bill in BillOld unless a caller sets
        /// another status before the form runs.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus = ClsPub.Enum_BillStatus.Browse;  //单据状态
        public Int64 KeyID = 0;                    //单据内码
        #endregion

        #region   列表属性常量
        /// <summary>
        /// True only in Add and Edit (set by Sub_OperStatus); Sub_GridKey and grdMain_CellLeave do
        /// nothing while it is false, and it is passed to AllowEdit.
        /// </summary>
        public bool grdStatus = false;             //从表格可编辑状态
        /// <summary>
        /// The text editor the grid is currently showing; set in EditingControlShowing, cleared in
        /// CellEndEdit, and passed to Sub_GridKey so an F7 pick can write into it.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Replaced by a new report on each preview or print through Sub_SetReport; its event
        /// handlers read the form as it is at print time.
        /// </summary>
        private GridppReport Report;
        #endregion
        /// <summary>
        /// Clears every header control in gbUp through the shared helper and resets the audit
        /// labels, with maker set to the current user. It then rebuilds grdMain through initGrid,
        /// so all detail rows go too.
        /// </summary>
        public void Sub_ClearBill()    //清空表头
        {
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
            initGrid(); 
        }

        /// <summary>
        /// Edit is allowed only after four checks in order: ShowBill on BillOld's own HInterID must
        /// succeed, HChecker must be empty, HBillStatus must be 0 or 1 (2 and above are refused),
        /// and Fun_AllowEditBill must agree, with its message put before the refusal.
        /// </summary>
        private void Sub_EditBill()    //修改表头
        {
            string ReturnStr = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ReturnStr) == false)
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
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许修改", "提示");
                return;
            }
            // Switching to Edit before Sub_OperStatus enables the header and grid; the bill number
            // box stays locked, so the edit saves under the same number and HInterID.
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Runs the same checks as editing, with delete wording, and then asks for confirmation. On
        /// success it moves to a neighbour: BillOld is replaced with a fresh object, the next bill
        /// is tried, then the previous one, and the form is cleared if neither gives a nonzero
        /// HInterID.
        /// </summary>
        private void Sub_DeleteBill()    //删除表头(只适用于未审核单据)
        {
            string ReturnStr = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ReturnStr) == false)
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
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)//提示职员是否真的要删除
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    // BillChange is set on a failed delete as well as on a successful one.
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // The fresh BillOld lets the HInterID tests below tell whether Sub_Next or
                    // Sub_Prev found a bill; txtHBillNo still holds the deleted bill's number, and
                    // those calls use it as their position.
                    BillOld = new ClsPay_OverApplyBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                         Sub_ClearBill(); 
                    }
                    // The method always ends in Browse with the buttons refreshed, even when the
                    // form was cleared and shows no bill.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    Sub_OperStatus();
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Swaps the stamp image in pic1 and disposes the image it replaces unless it is the same
        /// object, so the files that Sub_OperStatus loads on each Browse refresh are released;
        /// passing null empties the box and disposes the old image.
        /// </summary>
        private void Sub_SetPic(Image img)
        {
            Image old = pic1.Image;
            pic1.Image = img;
            if (old != null && old != img)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Stores the current grdMain column widths under this form's Name; FormClosing does the
        /// same, and mrlk restores the defaults under that key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)  //保存列宽
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row add and delete both go through oSumGrid, which holds grdMain and grdSum; these
        /// buttons are enabled only in Add and Edit.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)   //增行
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)   //减行
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)  //列宽回结
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Acts only in Add or Edit, and only after the user confirms. It then calls Sub_First, so
        /// unsaved changes are dropped and the form shows the first bill, or starts a new one when
        /// none exists, rather than the bill that was being edited.
        /// </summary>
        private void Sub_AbandonBill()   //放弃当前操作
        {
            if (BillStatus == ClsPub.Enum_BillStatus.Add || BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            } 
        }

        /// <summary>
        /// Draws a gray one-pixel underline along the bottom edge of each of the ten audit labels
        /// in panel2; for txtHMaker at (71, 13) with size 98 by 15 the line runs from (71, 28) to
        /// (169, 28).
        /// </summary>
        void Pay_OverApplyBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            //制单
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            //制单日期
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            //审核日期
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            //关闭人
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            //关闭日期
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            //作废人
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            //作废日期
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //修改人
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            //修改日期
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            // The pen and the graphics object are created on every paint, so both are disposed
            // here.
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Wires oSumGrid to its number column and to both grids; the grid helpers used elsewhere,
        /// such as SetSumGrid, AddRow and DelRow, reach the grids through this object.
        /// </summary>
        private void Pay_OverApplyBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;   //窗体说明
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Starts a fresh BillOld and asks it for the first bill; if none is found the form goes to
        /// Add through Sub_AddBill, so this path never leaves Browse with no bill shown.
        /// </summary>
        private void Sub_First()   //首张
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new ClsPay_OverApplyBill();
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
        /// Reuses BillOld and passes the number in txtHBillNo as the current position; when no
        /// earlier bill exists nothing is redrawn and only BillStatus has been set to Browse.
        /// </summary>
        private void Sub_Prev()   //上张
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
                return;
            }
        }

        /// <summary>
        /// Same pattern as Sub_Prev in the other direction; at the last bill the form keeps what it
        /// shows.
        /// </summary>
        private void Sub_Next()    //下张
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
                return;
            }
        }

        /// <summary>
        /// Unlike Sub_First, a failed lookup does not start a new bill; BillOld has already been
        /// replaced with a fresh object while the form still shows the old values.
        /// </summary>
        private void Sub_Last()    //末张
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new ClsPay_OverApplyBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                return;
            }
        }

        /// <summary>
        /// The audit, close and void actions share one pattern: Security_Log for the matching
        /// right, then a Fun_Allow check whose message is shown with the refusal, then the call on
        /// BillOld's HInterID, followed by Sub_ShowBill on success or the returned reason on
        /// failure.
        /// </summary>
        private void Sub_CheckBill()   //审核当前单据
        {
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.SecurityLog.Confirm, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string ReturnStr = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许审核", "提示");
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
        /// Undoes an audit under the same check right as auditing.
        /// </summary>
        private void Sub_AbandonCheck()   //反审核当前单据
        {
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.SecurityLog.Confirm, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string ReturnStr = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许反审核", "提示");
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
        /// Closes the bill under the close right; on success Sub_ShowBill redraws it, and in Browse
        /// a filled close man with a checker shows the Closed stamp.
        /// </summary>
        private void Sub_CloseBill()   //关闭当前单据
        {
            if (ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.SecurityLog.Confirm, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string ReturnStr = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许关闭", "提示");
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
        /// Reopens a closed bill under the close right; its messages speak of restoring.
        /// </summary>
        private void Sub_Cancel()   //反关闭当前单据
        {
            if (ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.SecurityLog.Confirm, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string ReturnStr = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许恢复", "提示");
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
        /// Voids the bill under the delete right; once the void man label is filled, Sub_OperStatus
        /// locks the bill in Browse.
        /// </summary>
        private void Sub_Cancelltion()   //作废当前单据
        {
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.SecurityLog.Confirm, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string ReturnStr = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许作废", "提示");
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
        /// Restores a voided bill under the delete right; its failure message uses the same wording
        /// as voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()   //反作废当前单据
        {
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.SecurityLog.Confirm, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string ReturnStr = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr + "，不允许恢复正常", "提示");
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
        /// Each toolbar click handler forwards to a single Sub_ method.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)   //新增
        {
            Sub_AddBill();
        }
        
        private void xg_Click(object sender, EventArgs e)   //修改
        {
            Sub_EditBill();
        }
        
        private void sc_Click(object sender, EventArgs e)   //删除
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)   //保存
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)   //放弃
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)   //审核
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)    //反审核
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// Close, reopen, void and restore are also reached from the Other drop-down items, which
        /// call the same methods.
        /// </summary>
        private void gb_Click(object sender, EventArgs e)     //关闭
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)     //恢复
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)     //作废
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)    //反作废
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)    //首张
        {
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)   //上张
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)    //下张
        {
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)    //末张
        {
            Sub_Last();
        }

        /// <summary>
        /// Closing raises FormClosing, which saves the column widths.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)    //退出
        {
            this.Close();
        }

        /// <summary>
        /// Enables or disables the whole header group box and sets grdMain's background to the edit
        /// or view colour; editing inside the grid is controlled by grdStatus and AllowEdit
        /// instead.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)   //表头TEXT是否可编辑状态
        {
            if (TextEnabled == true)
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
        /// Switches to Add without clearing gbUp or grdMain, so the header and rows on screen
        /// become the new bill; only a new number is generated and the audit labels are reset.
        /// BillOld is kept, so the duplicate-number check on save still receives its HInterID.
        /// </summary>
        private void Sub_CopyBill()   //复制
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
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

        private void fz_Click(object sender, EventArgs e)   //复制
        {
            Sub_CopyBill();
        }
        
        /// <summary>
        /// The designer enables timer1 and the first tick turns it off, so this runs once after the
        /// form starts. In Browse it shows the bill in BillOld; any other status starts a new bill
        /// and lays out the sum grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        } 
        
        /// <summary>
        /// Sets the status to Add and saves the column widths under the form's Name.
        /// </summary>
        private void Pay_OverApplyBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Both bill objects start fresh. The order matters: Sub_OperStatus enables gbUp before the
        /// form is cleared and the number filled in, and because txtHBillNo sits inside gbUp, the
        /// Focus call only works after the group is enabled.
        /// </summary>
        private void Sub_AddBill()   //表头新增
        {
            BillNew = new ClsPay_OverApplyBill();
            BillOld = new ClsPay_OverApplyBill();
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus to the enabled toolbar items, header editability, grdStatus and the
        /// stamp in pic1; any status with no case here, such as LinkAdd, leaves everything as it
        /// was.
        /// </summary>
        public void Sub_OperStatus()   //根据单据状态改变窗体的操作状态
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browse:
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
                    // In Browse the stamp is chosen from the audit labels: an empty checker means
                    // unchecked; a checker with no close man shows Checked.jpg; a checker and a
                    // close man together show Closed.jpg. A close man without a checker still
                    // counts as unchecked.
                    if (this.txtHChecker.Text.Trim() == "")   //未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false; Sub_SetPic(null);
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")  //审核未关闭
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        // Image.FromFile loads from the Pic folder under ClsPub.AppPath on each
                        // refresh, and Sub_SetPic disposes the image it replaces.
                        pic1.Visible = true; Sub_SetPic(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else  //已关闭
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true; Sub_SetPic(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // A voided bill overrides the stamp above with Deleted.jpg and disables the
                    // edit, delete, row, save, abandon and audit buttons, whatever its audit
                    // state.
                    if (this.txtHDeleteMan.Text.Trim() != "")  //已作废
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        pic1.Visible = true; Sub_SetPic(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and Edit set the same states: editing, save and abandon are on; navigation,
                // audit, copy, preview, new, edit and delete are off; exit stays on.
                case ClsPub.Enum_BillStatus.Add:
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
                    pic1.Visible = false; Sub_SetPic(null);
                    break;
                case ClsPub.Enum_BillStatus.Edit:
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
                    pic1.Visible = false; Sub_SetPic(null);
                    break;
            }
        }

        /// <summary>
        /// The header checks read the id in each box's Tag, not its text; a Tag of "0" (set
        /// whenever the text is emptied) counts as not chosen. The checks run in order: group,
        /// department, manager, unique bill number, then at least one row with an employee id. Each
        /// failure is shown and returns false.
        /// </summary>
        private bool Sub_AllowSave()     //保存前判断(1:检查表头是否可保存，2：检查表体是否可保存)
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
            if (ClsPub.isLong(txtHMangerID.Tag) == 0)
            {
                MessageBox.Show("主管没有选择！", "提示");
                return false;
            }

            // BillStatus and BillOld's HInterID are passed so the lookup can tell a new bill apart
            // from the one being edited when it compares numbers.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, this.BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // Scans until the first row that IsNullRow reports as non-empty; IsNullRow tests the
            // employee id column.
            bool IsExistRow = false;      
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                { 
                    IsExistRow = true;
                    break;
                } 
            }
            if (!IsExistRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        } 
        
        /// <summary>
        /// After validation it builds BillNew from scratch: year and period from dtpHDate, the
        /// header fields, then one detail per grid row with a nonzero employee id. It calls AddBill
        /// in Add and ModifyBill in every other status.
        /// </summary>
        private bool Sub_SaveBill()   //单据保存(采用先删除所有的子表内容，然后再新增子表内容的方法)
        {
            ClsPay_OverApplyBillSub drSub = new ClsPay_OverApplyBillSub();
            BillNew = new ClsPay_OverApplyBill();

            // Moving focus off grdMain ends any open cell edit, which commits the typed value into
            // its cell before the rows are read below.
            this.lblCaption.Focus();//先阻止编辑段，再处理保存操作
            if (!Sub_AllowSave())
            {
                return false;
            }
            if (BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            // LinkAdd also carries BillOld's id, and since only Add calls AddBill, a LinkAdd save
            // goes through ModifyBill.
            if (BillStatus == ClsPub.Enum_BillStatus.LinkAdd)  //链接保存时返回内码
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            string ReturnStr = "";
            Int32 iYear = 0;
            Int32 iMonth = 0;
            // Fun_AllowYearPeriod returns the year and month for the bill date through ref; a
            // false result shows its message and stops the save before anything is written.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref iYear, ref iMonth, ref ReturnStr) == false)
            {
                MessageBox.Show(ReturnStr, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iMonth;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            
            BillNew.DetailColl = new List<ClsPay_OverApplyBillSub>();   //表体业务对象(数据对象)
            // Rows whose employee id converts to 0, including empty cells, are left out of the
            // saved bill.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)                      
            {
                if (ClsPub.isLong((grdMain.Rows[i].Cells[HEmpIDCol].Value)) != 0)
                {
                    drSub = new ClsPay_OverApplyBillSub();
                    // HEntryID comes from the grid row index plus one, not from a count of kept
                    // rows: with rows 0 and 2 filled and row 1 empty, the details get 1 and 3.
                    drSub.HEntryID = ((i + 1));
                    drSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    drSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    drSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    drSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    drSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    drSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    drSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    drSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    drSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    drSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    drSub.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    drSub.HBTimes = ClsPub.isDate(grdMain.Rows[i].Cells[HBTimesCol].Value);
                    drSub.HETimes = ClsPub.isDate(grdMain.Rows[i].Cells[HETimesCol].Value);
                    drSub.HRestFlag = ClsPub.isBool(grdMain.Rows[i].Cells[HRestFlagCol].Value);
                    drSub.HRestTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HRestTimesCol].Value);
                    // The three minute values are checked in turn; the first negative one stops
                    // the whole save and reports its 1-based row number, and AddBill or ModifyBill
                    // is never reached.
                    if (drSub.HRestTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，午休时间不能小于0");
                        return false;
                    }
                    drSub.HTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HTimesCol].Value);
                    if (drSub.HTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，加班时间不能小于0");
                        return false;
                    }
                    drSub.HRelTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HRelTimesCol].Value);
                    if (drSub.HRelTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，实际时间不能小于0");
                        return false;
                    }


                    BillNew.DetailColl.Add(drSub);
                }
            }

            bool ReturnTag;
            if (BillStatus == ClsPub.Enum_BillStatus.Add)       //新增保存
            {
                ReturnTag = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else      //修改保存
            {
                ReturnTag = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (ReturnTag == true)
            {
                //提示信息
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the id that BillNew's model holds once AddBill
                // returns, so Sub_ShowBill displays the saved bill; after an edit the form only
                // returns to Browse and keeps the values on screen.
                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;   //转为浏览状态
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;   //转为浏览状态
                }
                Sub_OperStatus();

                return true;
            }
            else
            {
                // On failure the status stays as it was, so the user can correct the bill and save
                // again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        /// <summary>
        /// Rebuilds grdMain with 22 columns, one per index constant, and lets initGridFst apply the
        /// shared setup under this form's Name. It then sets the headers, hides the tag, entry id
        /// and employee id columns, and passes the sum and average column lists to initGridLast.
        /// </summary>
        void initGrid() //初始化表格
        {
            //序号    标记
            grdMain.ColumnCount = 22;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            //表格列设置必须连续不能间隔，</ColumnHeadersHeight>属性控制2行还是1行
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HBTimesCol].HeaderText = "开始时间";
            grdMain.Columns[HETimesCol].HeaderText = "结束时间";
            grdMain.Columns[HRestFlagCol].HeaderText = "午休标记";
            grdMain.Columns[HRestTimesCol].HeaderText = "午休时间";
            grdMain.Columns[HTimesCol].HeaderText = "加班时间";
            grdMain.Columns[HRelTimesCol].HeaderText = "实际时间";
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

            // The employee id stays in the grid as the row key for saving, IsNullRow and printing,
            // while the user sees only the code and name.
            grdMain.Columns[HEmpIDCol].Visible = false;   //将""保存到数据 取出的都是""非0

            //2.计算(求和)
            string sSumList = HEmpNumberCol.ToString() + ","
                + HBTimesCol.ToString() + ","
                + HETimesCol.ToString() + ","
                + HRestFlagCol.ToString() + ","
                + HRestTimesCol.ToString() + ","
                + HTimesCol.ToString() + ","
                + HRelTimesCol.ToString() + ","
                + HRemarkCol.ToString();

            // Both lists are comma-joined column indexes: sSumList is "3,5,6,7,8,9,10,11" and
            // sAvgList is "8,9,10"; initGridLast receives both together with oSumGrid.
            string sAvgList = HRestTimesCol.ToString() + ","
                + HTimesCol.ToString() + ","
                + HRelTimesCol.ToString();
            Xt_BaseBillFun.initGridLast(sSumList, sAvgList, oSumGrid);

            // Each row present at this point gets its rest flag cell replaced by a two-state,
            // centred check box with value 0; rows added later are not touched by this loop.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                cell.ThreeState = false; //三态性为false,不能为空
                cell.Value = 0;
                cell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[HRestFlagCol] = cell;
            }
        }

        /// <summary>
        /// Only for sTag 0, recomputes the row's minutes from its begin and end cells: HTimesCol
        /// gets end minus begin in minutes, and HRelTimesCol gets that figure minus the rest
        /// minutes. With 18:00 to 20:30 and 30 rest, HTimes is 150 and HRelTimes is 120. Other sTag
        /// values do nothing.
        /// </summary>
        void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                double sSum = 0;
                DateTime sDate1 = ClsPub.isDate( grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                DateTime sDate2 = ClsPub.isDate( grdMain.Rows[sRow].Cells[HETimesCol].Value);

                TimeSpan span  = (sDate2.Subtract( sDate1));
                grdMain.Rows[sRow].Cells[HTimesCol].Value =  span.TotalMinutes.ToString();
                sSum = span.TotalMinutes - ClsPub.isDoule( grdMain.Rows[sRow].Cells[HRestTimesCol].Value);     
                grdMain.Rows[sRow].Cells[HRelTimesCol].Value = sSum.ToString();
            }
        }

        /// <summary>
        /// Clears oSumGrid's edit flag and always returns true; the row and column are read but not
        /// checked.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// Always returns true, so the test in grdMain_CellLeave never enters its branch.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            return true;
        }

        /// <summary>
        /// 表格键盘事件
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Does nothing unless grdStatus is true; otherwise it marks oSumGrid as editing and
            // handles only F7, on the employee code column and the begin and end time columns.
            ClsK3_Employee_View oView = new ClsK3_Employee_View();

            if (grdStatus == false)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:   //职员编码
                    switch (sCol)
                    {
                        case Pay_OverApplyBill.HEmpNumberCol:   //职员
                            //修改职员代码单元格则默认it编码
                            oView.WherePart = "";
                            // The employee list opens with no filter. On a pick, the chosen
                            // HItemID is loaded through GetInfoByID, its id, code and name are
                            // written to the row, and SetGridDateTime fills that row's begin and
                            // end from the header time pickers. Cancelling or a failed lookup
                            // clears the three employee cells and sets the id back to 0.
                            if (oView.RefreshView() == true)
                            {
                                //先取内码等录入完后，要支持单据的重取，以保证是最新的
                                if (oView.GetInfoByID(oView.oModel.HItemID) == true)
                                {
                                   grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpIDCol].Value = oView.omodel.HItemID.ToString();
                                   grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpNumberCol].Value = oView.omodel.HNumber;
                                   grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpNameCol].Value = oView.omodel.HName;
                                   ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, Pay_OverApplyBill.HEmpIDCol, sRow, Pay_OverApplyBill.HBTimesCol, Pay_OverApplyBill.HETimesCol);
                                    //以下两句不执行，将无法保存，因为Value并没真正赋到Cell中，这个值是临时值，只有当格式化前才会提交进去
                                   oEdit.Text = oView.omodel.HNumber;       //编码用显示方式，否则与数据不对应

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HEmpNameCol].Value = "";
                            }
                            break;
                        case Pay_OverApplyBill.HBTimesCol:   //开始时间
                            // The picked date replaces the cell as a short date string, so any
                            // time of day the cell held is dropped; closing the dialog without
                            // choosing leaves the cell as it was.
                            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HBTimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected == true)
                            {
                                grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HBTimesCol].Value = (oSelectDate.MC1.SelectionStart).ToShortDateString();
                                oEdit.Text = (oSelectDate.MC1.SelectionStart).ToShortDateString();

                            }
                            break;
                        case Pay_OverApplyBill.HETimesCol://结束时间
                            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HETimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected == true)
                            {
                                grdMain.Rows[sRow].Cells[Pay_OverApplyBill.HETimesCol].Value = (oSelectDate.MC1.SelectionStart).ToShortDateString();
                                oEdit.Text = (oSelectDate.MC1.SelectionStart).ToShortDateString();

                            }
                            break;
                        default: break;
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// A row counts as empty by its employee id column, the same key the save loop uses to skip
        /// rows.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }

        /// <summary>
        /// A true result from AllowEdit cancels the edit, so AllowEdit decides, from grdStatus and
        /// oSumGrid, whether this column is blocked.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol) == true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// grdSum has no scroll bars of its own, so each scroll of grdMain refreshes it through
        /// SetSumGrid and redisplays the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// After each edit the sum grid is refreshed, RowCount recomputes the row's minutes, and
        /// the F7 key handler is removed. The grid can reuse the same editing control, so without
        /// this removal each later edit would add another handler and one F7 would run Sub_GridKey
        /// several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            } 
        }

        /// <summary>
        /// Only in Add or Edit: refreshes the sums and runs the row check on the cell oSumGrid last
        /// recorded, though the result is not acted on.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)  //可编辑时需检查
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
            }
        }

        /// <summary>
        /// Column width changes shift grdMain's layout, so the sum grid below it is refreshed to
        /// match; row header width changes are handled the same way.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Only text box editors get the key hook, so check box cells such as the rest flag get no
        /// F7 handling.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)//先判断一下用户是否真的在表格里
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);//为这个新孩子添加一个键盘监听事件
                }
            }
        }

        /// <summary>
        /// Passes the key code, the current row and column indexes, and the hooked editor.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Asks for a template through Gy_OpenTmp, keyed by ModName and ModCaption; only an OK
        /// return loads it through Sub_SetReport and opens the preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)   //预览
        {
            Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = ModCaption;

            f.ShowDialog();
            if (f.OKTag == ClsPub.Enum_OKTag.ReturnOK)
            {
                Sub_SetReport(f.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills the report's header fields by name from the form; the field named for employee
        /// gets the manager box text, and the date uses DateTime.ToString, so it includes the time
        /// and follows the current culture.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
           
            Report.FieldByName("职员").AsString = this.txtHMangerID.Text;
           
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;

        }

        /// <summary>
        /// Detail records are fed from grdMain through the hidden grdPrint, with the employee id
        /// column passed as the key.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            //以下Utility.FillRecordToReport为用系统函数方法加载数据
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);
        }

        /// <summary>
        /// Opens the same template dialog as preview and print, for setup only; nothing is printed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)  //设置
        {
            //设置模板
            Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = ModCaption;
            f.ShowDialog();
        }

        /// <summary>
        /// Same flow as preview but sends the report straight to print.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)   //打印
        {
            Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = ModCaption;
            f.ShowDialog();
            if (f.OKTag == ClsPub.Enum_OKTag.ReturnOK)
            {
                Sub_SetReport(f.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Each call builds a new report from the chosen file and hooks both handlers, so the
        /// report reads the form's values at the moment it runs.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Rebuilds the grid, then adds and fills one row for each selected source line of the
        /// handled type. Changelock on oSumGrid stays true during the fill and is released before
        /// the sum grid is refreshed. seqno counts every item in oList and is the row index passed
        /// to Sub_WriteInForm.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds;
            SQLHelper.ClsCN oDBService = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            initGrid();

            int seqno = -1;
            foreach (BillSelect Item in oList)
          {
            seqno = seqno + 1;
              switch (Item.BillType)
                {
                    case "3708":  //生产任务单
                        grdMain.Rows.Add();
                        // Application.DoEvents lets the window process messages and repaint
                        // between the row add and the query.
                        Application.DoEvents();
                      ds = oDBService.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + ClsPub.isLong(Item.BillMainID) + " and hsubid=" + ClsPub.isLong(Item.BillSubID) + "", "h_v_Sc_ICMOSortBillList_Source");
                      Sub_WriteInForm(ds.Tables[0], seqno);
                      Application.DoEvents();
                        break;
                    default:
                        break;
                }//end switch(form1.RadioG)
            }//end foreach
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Uses only the first row of oTable and marks the grid row with "*" in the tag column;
        /// each call also overwrites the header department, so after several items the last one's
        /// department remains.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)         //写表体记录
        {
            this.txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            this.txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HBTimesCol].Value = ClsPub.isDate(oTable.Rows[0]["开始时间"]);
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HETimesCol].Value = ClsPub.isDate(oTable.Rows[0]["结束时间"]);
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HRestFlagCol].Value = ClsPub.isBool(oTable.Rows[0]["午休标记"]);
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HRestTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["午休时间"]);
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["加班时间"]);
            grdMain.Rows[i].Cells[Pay_OverApplyBill.HRelTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["实际时间"]);
        }

        /// <summary>
        /// The picker sets Text before Tag: TextChanged resets Tag to "0" only for empty text, so
        /// writing Tag last keeps the picked id. Cancelling empties the text, and TextChanged then
        /// sets Tag to "0", which Sub_AllowSave treats as not chosen.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            ClsGy_Group_View oView = new ClsGy_Group_View();
            if (oView.RefreshView() == true)
            {
              txtHGroupID.Text = oView.oModel.HName;
              txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHGroupID.Text = "";
              
            }
        }

        /// <summary>
        /// Emptying the box, by typing or through a cancelled picker, marks the group as not
        /// chosen; typing a name leaves the previous Tag in place.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
            {
              txtHGroupID.Tag = "0";
            }
        }

        /// <summary>
        /// Same picker pattern as the group, using the department list.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsK3_Department_View oView = new ClsK3_Department_View();
            if (oView.RefreshView() == true)
            {
                txtHDeptID.Text = oView.oModel.HName;
                txtHDeptID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";

            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        /// <summary>
        /// Same picker pattern as the group, using the employee list to pick the manager.
        /// </summary>
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            ClsK3_Employee_View oView = new ClsK3_Employee_View();
            if (oView.RefreshView() == true)
            {
                txtHMangerID.Text = oView.oModel.HName;
                txtHMangerID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHMangerID.Text = "";

            }
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMangerID.Text.Trim() == "")
            {
                txtHMangerID.Tag = "0";
            }
        }

        /// <summary>
        /// The Other drop-down items reuse the toolbar methods, so the rights and checks are the
        /// same from either place.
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
        /// After the dialog closes, HideGridView applies the hidden columns stored for this form's
        /// Name under ClsPub.AppPath.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide f = new Gy_GridView_Hide();
            f.KeyItem = this.Name;
            f.oGrd = grdMain;
            f.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// Changing either header time pushes both times to grdMain through the SetGridDateTime
        /// overload without a row index; the F7 employee pick uses the overload that takes one row.
        /// </summary>
        private void dtpBeginTime_ValueChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value ,dtpEndTime.Value, grdMain, Pay_OverApplyBill.HEmpIDCol, Pay_OverApplyBill.HBTimesCol, Pay_OverApplyBill.HETimesCol);
        }

        private void dtpEndTime_ValueChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, Pay_OverApplyBill.HEmpIDCol, Pay_OverApplyBill.HBTimesCol, Pay_OverApplyBill.HETimesCol);
        }
    }
}
