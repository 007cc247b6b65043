/*
 * Edits employee entry-request bills in a Windows form. It copies the header controls into a bill
 * model and sends that model to the data-layer object for add, modify, delete, check, close and
 * cancellation. Two bill objects are shared across the form: BillOld holds the bill on display and
 * supplies the HInterID every action uses, while BillNew is rebuilt on each save. BillStatus
 * (view, add or edit) drives Sub_OperStatus, which sets the toolbar buttons and whether the header
 * can be edited. Each action that changes data ends by reloading the display through Sub_ShowBill
 * and setting BillChange. A one-shot timer starts the first display after the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Model;
using BLL;
using DAL;
using DBUtility;
using Pub_Class;
using Pub_Control;
using grproLib;

namespace OAM
{
    public partial class HR_EmpEngageRequestBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Built fresh at the start of every save and in Sub_AddBill. AddBill or ModifyBill is
        /// called on it, and its BillType also feeds bill-number generation.
        /// </summary>
        public DAL.ClsHR_EmpEngageRequestBill BillNew = new DAL.ClsHR_EmpEngageRequestBill();
        /// <summary>
        /// The bill currently on screen. Its omodel.HInterID is the key passed to every edit,
        /// delete, check, close and cancellation call, so any code that swaps this object changes
        /// which bill those actions touch.
        /// </summary>
        public DAL.ClsHR_EmpEngageRequestBill BillOld = new DAL.ClsHR_EmpEngageRequestBill();

        /// <summary>
        /// Column indexes into grdMain. initGrid makes 16 columns and labels or hides columns by
        /// these positions, so changing a value here moves which column gets which header.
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

        /// <summary>
        /// ModName and ModCaption are handed to the template picker as sBillName and sBillModel.
        /// That picker decides which print templates are offered.
        /// </summary>
        public const string ModName = "2301";//模块名称 序号
        public const string ModCaption = "入职申请";//模块名称
        /// <summary>
        /// The right names below are the keys passed to ClsPub.Security_Log. Delete reuses the edit
        /// right, close and restore share the close right, and cancellation and its reversal share
        /// the delete right.
        /// </summary>
        public const string ModRightName = "HR_EmpEngageRequestBill";//权限名称
        public const string ModRightNameEdit = "HR_EmpEngageRequestBill_Edit";//修改权限
        public const string ModRightNameCheck = "HR_EmpEngageRequestBill_Check";//审核权限
        public const string ModRightNameClose = "HR_EmpEngageRequestBill_Close";//关闭权限
        public const string ModRightNameDelete = "HR_EmpEngageRequestBill_Delete";//作废权限
        public const string ModRightNameMoney = "HR_EmpEngageRequestBill_Money";//单价金额可见
        public const string ModRightNameQty = "HR_EmpEngageRequestBill_Qty";//数量相关可见

        /// <summary>
        /// Becomes true after any successful save, delete, check, close or cancellation action, and
        /// is never reset to false inside this form.
        /// </summary>
        public bool BillChange = false;//单据是否发生变化

        /// <summary>
        /// Ties grdMain to grdSum once the form has loaded. The row helpers and sum-grid refreshes
        /// all go through this object.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();

        /// <summary>
        /// True in add and edit mode and false in view mode. CellLeave checks it, and
        /// Xt_BaseBillFun.AllowEdit receives it.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Replaced by Sub_SetReport each time the user prints or previews, and used right after
        /// that call.
        /// </summary>
        private GridppReport Report;

        public HR_EmpEngageRequestBill()
        {
            InitializeComponent();
        }

        #region 常规操作
        //基本的公用变量定义
        public ClsPub.Enum_BillStatus BillStatus = new ClsPub.Enum_BillStatus(); //当前单据的状态

        public long KeyID;
        //清空表头
        public void Sub_ClearBill()
        {
            // Resets every input inside gbUp through the shared helper, then blanks the audit
            // labels and shows the current user as maker. Last, it rebuilds the empty grid.
            // Sub_AddBill calls this after switching to add mode.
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
            //清空列表部分
            initGrid();
        }

        //修改单据
        private void Sub_EditBill()
        {
            string Err = "";

            // BillOld is reloaded by its HInterID before any test, so the rules below judge the
            // stored state of the bill, not what the screen shows; a load failure stops the edit.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref Err) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            //判断是否已审核
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            //如果单据不是新单                                                                                           
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            //检查单据修改权限；
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许修改", "提示");
                return;
            }
            // Edit mode unlocks the header through Sub_OperStatus. The bill number is then locked
            // on its own, so it cannot change while the record is edited.
            BillStatus = ClsPub.Enum_BillStatus.bsEdit; //编辑状态
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        //删除单据
        private void Sub_DeleteBill()
        {
            //检查单据修改权限；
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string Err = "";

            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref Err) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            //判断是否已审核
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            //如果单据不是新单                                                                                           
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            //检查单据删除权限；
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许删除", "提示");
                return;
            }
            // Deletion needs an explicit OK from the user, and any failure reason from the data
            // layer is shown to them.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After a delete the form looks for a neighbour to show. BillOld is replaced,
                // Sub_Next searches from the bill number still in txtHBillNo, and an HInterID of 0
                // is taken to mean no bill was found. In that case it tries the previous bill, and
                // if that also finds none, it clears the form.
                BillOld = new ClsHR_EmpEngageRequestBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = ClsPub.Enum_BillStatus.bsVerify; //查看状态
                Sub_OperStatus();
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current grid column layout under this form's Name, and mrlk_Click restores
            // the default layout the same way.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Adding and removing rows both go through oSumGrid, so the sum grid stays in step
            // with grdMain.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        //放弃操作
        private void Sub_AbandonBill()
        {
            // Acts only while a bill is being added or edited. Once the user confirms, unsaved
            // input is discarded by jumping to the first bill rather than back to the one that was
            // being edited.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd || BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        //界面事件层
        #region
        private void HR_EmpEngageRequestBill_Paint(object sender, PaintEventArgs e)
        {

            // Draws a one-pixel gray underline under each of the ten audit labels in panel2. It
            // uses a Graphics object created on panel2 rather than the paint event's own, and it
            // disposes both the pen and the graphics when done.
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        private void HR_EmpEngageRequestBill_Load(object sender, EventArgs e)
        {
            #region
            // NoCol 1 matches HSnoCol, the sequence-number column, and both grids are attached to
            // oSumGrid here, before any row operation can use them.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            #endregion
        }
        #endregion

        //页面控制层

        #region
        //查看第一张单据
        private void Sub_First()
        {
            // Starts from a fresh BillOld and shows the first bill. If none comes back, the form
            // switches to adding a new bill, so it is never left empty.
            BillStatus = ClsPub.Enum_BillStatus.bsVerify;                                             //查看状态
            BillOld = new DAL.ClsHR_EmpEngageRequestBill();                                         //获取单据内容
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        //查看上一张单据
        private void Sub_Prev()
        {
            // Moves relative to the bill number in txtHBillNo and keeps the current BillOld
            // object. BillStatus is set to view before the lookup, whatever the lookup returns.
            BillStatus = ClsPub.Enum_BillStatus.bsVerify;  //查看状态
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //查看下一张单据
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsVerify;  //查看状态
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //查看最后一张单据
        private void Sub_Last()
        {
            // Works like Sub_First, but when no bill is returned it just does nothing, without
            // falling back to a new bill.
            BillStatus = ClsPub.Enum_BillStatus.bsVerify;                                             //查看状态
            BillOld = new DAL.ClsHR_EmpEngageRequestBill();
            //获取单据内容
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        //审核
        private void Sub_CheckBill()
        {
            // Every status action follows the same order: Security_Log permission, then the
            // Xt_BaseBillFun rule check with its reason text, then the data-layer call on
            // BillOld's HInterID. Success sets BillChange and reloads the display; a failure shows
            // the reason from ClsPub.sExeReturnInfo.
            if (ClsPub.Security_Log(HR_EmpEngageRequestBill.ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string Err = "";

            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许审核", "提示");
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
        //弃审
        private void Sub_AbandonCheck()
        {
            // Undoing a check uses the same check right as checking does.
            if (ClsPub.Security_Log(HR_EmpEngageRequestBill.ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string Err = "";

            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许反审核", "提示");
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
        //关闭
        private void Sub_CloseBill()
        {
            // Closing needs the close right. On success it returns straight away, so the failure
            // message below is reached only when CloseBill fails.
            if (ClsPub.Security_Log(HR_EmpEngageRequestBill.ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string Err = "";

            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许关闭", "提示");
                return;
            }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }

            MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        //恢复
        private void Sub_Cancel()
        {
            // Restoring a closed bill uses the same close right as closing does.
            if (ClsPub.Security_Log(HR_EmpEngageRequestBill.ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string Err = "";

            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许恢复", "提示");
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

        //作废
        private void Sub_Cancelltion()
        {
            // Cancelling a bill needs the delete right, and its reversal below uses that same
            // right.
            if (ClsPub.Security_Log(HR_EmpEngageRequestBill.ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string Err = "";

            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许作废", "提示");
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
        //反作废
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(HR_EmpEngageRequestBill.ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string Err = "";

            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref Err) == false)
            {
                MessageBox.Show(Err + "，不允许恢复正常", "提示");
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
        //button 事件
        private void xz_Click(object sender, EventArgs e)
        {
            // The toolbar click handlers only forward to the Sub_ methods, so button state is
            // governed entirely by Sub_OperStatus.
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

            Close();
        }

        //根据需要控制表头表体是否可编辑
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enables or disables the whole gbUp group, which covers every header input, including
            // the bill number box. It also gives grdMain the edit or view background color.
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

        //复制单据
        private void Sub_CopyBill()
        {
            // Copying keeps whatever header values are on screen and enters add mode, not bsCopy.
            // Saving then takes the AddBill path and creates a new record. Only the bill number
            // and audit labels are renewed, and BillOld still holds the source bill.
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;              //新增单据状态
            Sub_OperStatus();
            //生成单据号
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            //给表头赋值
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

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer disables itself on its first tick, so this runs once after the form
            // appears. BillStatus and BillOld are public, so a caller can set view mode and a
            // loaded bill before showing the form; any other status starts a new bill.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsVerify)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void HR_EmpEngageRequestBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Before the form closes, the status is forced to add and the grid column layout is
            // saved under the form's Name.
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        #endregion

        //功能处理层
        #region
        private void Sub_AddBill()
        {
            //新建单据的初始化
            BillNew = new DAL.ClsHR_EmpEngageRequestBill();
            // Both bill objects are replaced, so a later save or action cannot reach the
            // previously shown record. Sub_OperStatus runs before Sub_ClearBill, so the header is
            // already editable when it is cleared.
            BillOld = new DAL.ClsHR_EmpEngageRequestBill();
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;              //新增单据状态
            Sub_OperStatus();
            Sub_ClearBill();
            //生成单据号
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        //根据单据状态设置操作界面
        public void Sub_OperStatus()
        {
            // View mode reads the bill's state from the audit label text, not from the model, so
            // those labels must already hold the loaded bill's values. Add and edit get identical
            // settings, and any other status value leaves the controls unchanged.
            switch ((int)BillStatus)
            {
                case (int)ClsPub.Enum_BillStatus.bsVerify:                                                    //查看状态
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

                    // Three check states are possible. No checker means unchecked and editable. A
                    // checker but no closer means checked, which shows Checked.jpg and allows
                    // undoing the check or closing. Anything else counts as closed and allows only
                    // restore.
                    if (txtHChecker.Text.Trim() == "")   // 未审核状态
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")    //审核未关闭状态
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            gb.Enabled = true;
                            hf.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Checked.jpg");
                        }
                        else                                                              //关闭状态
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            gb.Enabled = false;
                            hf.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Closed.jpg");
                        }
                    }
                    // A name in the cancellation label overrides the results above. It turns off
                    // every editing and status button except the reversal, and shows Deleted.jpg.
                    if (txtHDeleteMan.Text.Trim() == "")                //未作废状态
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;

                    }
                    else                                                //作废状态
                    {
                        zf.Enabled = false;
                        zc.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Deleted.jpg");
                    }
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                case (int)ClsPub.Enum_BillStatus.bsAdd:                                                       //新建状态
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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);//表头表体录入权限控制
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;

                case (int)ClsPub.Enum_BillStatus.bsEdit:                                                      //修改状态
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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);//表头表体录入权限控制
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;


            }
        }

        //检查表体能否保存
        private bool Sub_AllowSave()
        {

            // Refuses a save when the trimmed bill number is already taken. The current status and
            // BillOld's id are passed along, so the data layer can tell an edit of the same bill
            // apart from a real duplicate.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    break;
                }
            }
            return true;
        }

        //保存单据
        private bool Sub_SaveBill()
        {
            ClsHR_EmpEngageRequestBillSub ClsBillSub = new Model.ClsHR_EmpEngageRequestBillSub();
            BillNew = new DAL.ClsHR_EmpEngageRequestBill();

            // Moving focus to the caption label makes the control being typed in lose focus first,
            // so its pending value and Leave handlers, such as the age calculation, are settled
            // before the fields are read.
            this.lblCaption.Focus();
            if (Sub_AllowSave() == false)
            {
                return false;
            }
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                // In edit and copy status the new model takes BillOld's id, so ModifyBill updates
                // that record. In add status the id is left as the new object has it.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else
            {
                if (BillStatus == ClsPub.Enum_BillStatus.bsCopy)
                {
                    BillNew.omodel.HInterID = BillOld.omodel.HInterID;
                }
            }

            string Err = "";
            int iYear = 0, iPeriod = 0;
            // The accounting year and period come from the bill date through the shared helper,
            // and a date it rejects stops the save with the helper's message.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref Err) == false)
            {
                MessageBox.Show(Err, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;

            //表头信息
            BillNew.omodel.HName = ClsPub.isStrNull(this.txtHName.Text);
            BillNew.omodel.HSex = ClsPub.isStrNull(this.cmbHSex.Text);
            BillNew.omodel.HMarr = ClsPub.isStrNull(this.cmbHMarr.Text);
            BillNew.omodel.HBirthday = this.dtpHBirthday.Value;
            BillNew.omodel.HAge = ClsPub.isLong(this.txtHAge.Text);
            BillNew.omodel.HBlighty = ClsPub.isStrNull(this.txtHBlighty.Text);
            BillNew.omodel.HNation = ClsPub.isStrNull(this.txtHNation.Text);
            BillNew.omodel.HBlightyType = ClsPub.isStrNull(this.cmbHBlightyType.Text);
            BillNew.omodel.HGovStatus = ClsPub.isStrNull(this.cmbHGovStatus.Text);
            BillNew.omodel.HBloodType = ClsPub.isStrNull(this.cmbHBloodType.Text);
            BillNew.omodel.HStature = ClsPub.isStrNull(this.txtHStature.Text);
            BillNew.omodel.HAvoird = ClsPub.isStrNull(this.txtHAvoird.Text);
            BillNew.omodel.HKnowLev = ClsPub.isStrNull(this.cmbHKnowLev.Text);
            BillNew.omodel.HProTitleID = ClsPub.isStrNull(this.cmbHProTitleID.Text);
            BillNew.omodel.HWantPay = ClsPub.isDoule(this.txtHWantPay.Text);
            BillNew.omodel.HGradSchool = ClsPub.isStrNull(this.txtHGradSchool.Text);
            BillNew.omodel.HGradDate = this.dtpHGradDate.Value;
            BillNew.omodel.HEngLev = ClsPub.isStrNull(this.cmbHEngLev.Text);
            BillNew.omodel.HCompLev = ClsPub.isStrNull(this.cmbHCompLev.Text);
            BillNew.omodel.HSpec = ClsPub.isStrNull(this.txtHSpec.Text);
            BillNew.omodel.HEmail = ClsPub.isStrNull(this.txtHEmail.Text);
            BillNew.omodel.HNowAdd = ClsPub.isStrNull(this.txtHNowAdd.Text);
            BillNew.omodel.HHomeAdd = ClsPub.isStrNull(this.txtHHomeAdd.Text);
            BillNew.omodel.HIDCard = ClsPub.isStrNull(this.txtHIDCard.Text);
            BillNew.omodel.HPostalCode = ClsPub.isStrNull(this.txtHPostalCode.Text);
            BillNew.omodel.HLinkPhone = ClsPub.isStrNull(this.txtHLinkPhone.Text);
            BillNew.omodel.HOldCompany = ClsPub.isStrNull(this.txtHOldCompany.Text);
            BillNew.omodel.HInsuranceStatus = this.chkHInsuranceStatus.Checked;
            BillNew.omodel.HInsuranceDate = this.dtpHInsuranceDate.Value;
            BillNew.omodel.HInsuranceNo = ClsPub.isStrNull(this.txtHInsuranceNo.Text);
            BillNew.omodel.HContractBDate = this.dtpHContractBDate.Value;
            BillNew.omodel.HContractYear = ClsPub.isLong(this.txtHContractYear.Text);
            BillNew.omodel.HContractEDate = this.dtpHContractEDate.Value;
            BillNew.omodel.HJobCardEDate = this.dtpHJobCardEDate.Value;
            BillNew.omodel.HJobCardNo = ClsPub.isStrNull(this.txtHJobCardNo.Text);
            BillNew.omodel.HCheckCardEDate = this.dtpHCheckCardEDate.Value;
            BillNew.omodel.HStayCardEDate = this.dtpHStayCardEDate.Value;
            BillNew.omodel.HHealthCardEDate = this.dtpHHealthCardEDate.Value;
            BillNew.omodel.HArchivesNo = ClsPub.isStrNull(this.txtHArchivesNo.Text);
            BillNew.omodel.HRemark = ClsPub.isStrNull(this.txtHRemark.Text);

            //存储
            bool bOK;
            // Add status inserts a new record, and every other status modifies the record whose id
            // was copied above.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                bOK = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bOK = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bOK == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the id that AddBill left in BillNew's model, so
                // Sub_ShowBill can reload the new record. After an edit, the form only returns to
                // view mode without reloading.
                if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsVerify;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else
                {
                    if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                    {
                        BillStatus = ClsPub.Enum_BillStatus.bsVerify;
                    }
                }
                Sub_OperStatus();
                return true;
            }
            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;

        }

        #endregion

        //网格处理层
        #region     
        #region 列表部分公共操作
        private void initGrid()
        {
            // The grid gets 16 columns before the shared helper applies saved settings for this
            // form. Headers are then set by the index constants, and the tag and entry-id columns
            // are hidden.
            grdMain.ColumnCount = 16;

            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            #region 网格列名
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
            #endregion

            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;

            #region 设置列宽
            string HTiShi, TName;
            TName = "3";
            HTiShi = "0";
            // The two string arguments are passed to initGridLast exactly as given.
            Xt_BaseBillFun.initGridLast(TName, HTiShi, oSumGrid);
            #endregion
        }

        //报表行数
        private void RowCount(int sRow, int sTag)
        {

        }

        public bool CheckGridCell(Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;
            // Clears the helper's edit flag and accepts every cell.
            oSumGrid.EditStatus = false;
            return true;

        }

        //检查网格行
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            return true;
        }

        //响应网格快键
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
        }

        private bool IsNullRow(int Row)
        {
            return true;
        }
        #endregion

        #region 列表部分
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int gdCol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled whenever AllowEdit returns true for the current grdStatus and
            // column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, gdCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // The sum grid follows the main grid's scroll position, and the current row display is
            // refreshed along with it.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // The handler is detached here because DataGridView reuses its editing control.
            // Without this, each new edit would add another KeyDown subscription and fire the key
            // handler several times.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }

        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
            {
                return;
            }

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
            }
            return;
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            return;
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors get the key hook, and the control is kept in EditingControl so
            // CellEndEdit can detach the handler later.
            if (grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        DataGridViewTextBoxEditingControl EditingControl;
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key code along with the current row and column to Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            return;
        }
        //打印预览
        private void yl_Click(object sender, EventArgs e)
        {
            // The user picks a print template in a dialog, and only an OK result builds the report
            // and opens the preview.
            Gy_OpenTmp Open = new Gy_OpenTmp();
            Open.sBillName = ModName;
            Open.sBillModel = ModCaption;
            Open.ShowDialog();

            if (Open.OKTag == ClsPub.Enum_OKTag.OK)
            {
                //打印预览
                Sub_SetReport(Open.sOpenTmp);
                Report.PrintPreview(true);
            }

        }

        //报表赋值事件
        private void ReportBeforePostRecord()
        {
            // Fills the report's bill number and date fields from the form. The date is written
            // with DateTime.ToString, so it follows the current culture and includes the time
            // part.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
        }

        //报表赋值  从数据集里赋值
        private void ReportFetchRecordByDataTable()
        {
        }

        //参数维护
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as print and preview, but does nothing with the
            // result.
            Gy_OpenTmp Open = new Gy_OpenTmp();
            Open.sBillName = ModName;
            Open.sBillModel = ModCaption;
            Open.ShowDialog();
        }

        //打印
        private void dy_Click(object sender, EventArgs e)
        {
            // Works like preview, except the chosen template goes straight to Print.
            Gy_OpenTmp Open = new Gy_OpenTmp();
            Open.sBillName = ModName;
            Open.sBillModel = ModCaption;
            Open.ShowDialog();

            if (Open.OKTag == ClsPub.Enum_OKTag.OK)
            {
                //打印
                Sub_SetReport(Open.sOpenTmp);
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made on every call and loaded from the chosen template path.
            // Its record events are wired to this form's handlers, which fill the fields.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #endregion
        #endregion

        //数据接口
        #region
        //返回已选择的记录的列表
        private void FillSelectData(List<BillSelect> oList)
        {

        }

        #endregion

        //显示已选择记录
        private void Sub_WriteInForm(DataTable oTable, int i)
        {

        }

        private void dtpHBirthday_Leave(object sender, EventArgs e)
        {
            // Age is the bill date's year minus the birth year, with month and day ignored. A
            // birthday late in year N-34 gives 34 even before that birthday has passed in year N.
            // It is recomputed only when the birthday picker loses focus, not when the bill date
            // changes.
            this.txtHAge.Text = ClsPub.isStrNull(ClsPub.isDoule(this.dtpHDate.Value.Year.ToString()) - ClsPub.isDoule(this.dtpHBirthday.Value.Year.ToString()));
        }
    }
}
