/*
 * Drives an editing form for an outing application bill. The form has a header of group,
 * department, manager, type, date and time fields above a grid of employee rows, each with start,
 * end and rest times. BillOld holds the bill being browsed or edited, and BillNew is rebuilt from
 * the controls on every save. BillStatus decides which buttons and inputs Sub_OperStatus enables,
 * so each state change is followed by a call to it. On load the form wires oSumGrid to grdMain and
 * grdSum, and the first timer1 tick either shows the current bill or starts a new one. Toolbar and
 * menu handlers call Sub_ methods that check a right with ClsPub.Security_Log, ask Xt_BaseBillFun
 * whether the action is allowed, run it on BillOld and then call Sub_ShowBill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using Model;
using BLL;
using DAL;
using SQLHelper;
using grproLib;

namespace PayM
{
    public partial class Pay_OutApplyBill : Form
    {
        #region 自定义属性
        /// <summary>
        /// Column indexes into grdMain. initGrid sets the column count to HEntryIDCol + 1 = 22. A
        /// new column therefore has to be numbered after HEntryIDCol, or all the constants have to
        /// be renumbered together.
        /// </summary>
        public const Int16 HTagCol = 0;            //单据体标识
        public const Int16 HSnoCol = 1;            //单据体序号
        public const Int16 HEmpIDCol = 2;          //职员内码
        public const Int16 HEmpNumberCol = 3;      //职员代码
        public const Int16 HEmpNameCol = 4;        //职员名称
        public const Int16 HBTimesCol = 5;         //开始时间
        public const Int16 HETimesCol = 6;         //结束时间
        /// <summary>
        /// Sub_WriteInForm fills this column from a boolean. initGrid turns its cells into
        /// two-state check boxes.
        /// </summary>
        public const Int16 HRestFlagCol = 7;       //午休标记
        public const Int16 HRestTimesCol = 8;      //午休时间
        /// <summary>
        /// RowCount writes the span from end to start here as a string of minutes, and the save
        /// reads it back as a single.
        /// </summary>
        public const Int16 HTimesCol = 9;          //时间
        /// <summary>
        /// RowCount fills this with HTimesCol minus the rest minutes, so 105 outing minutes with 30
        /// rest minutes gives 75.
        /// </summary>
        public const Int16 HRelTimesCol = 10;       //实际时间
        public const Int16 HRemarkCol = 11;        //备注
        public const Int16 HSourceInterIDCol = 12; //源单主内码
        public const Int16 HSourceEntryIDCol = 13; //源单子内码
        public const Int16 HSourceBillNoCol = 14;  //源单单号
        public const Int16 HSourceBillTypeCol = 15;//源单类型
        public const Int16 HRelationQtyCol = 16;   //关联数量
        public const Int16 HRelationMoneyCol = 17; //关联金额
        /// <summary>
        /// The three row-close columns are copied into each detail model on save. The shown code
        /// never computes them.
        /// </summary>
        public const Int16 HCloseManCol = 18;      //行关闭人
        public const Int16 HEntryCloseDateCol = 19;//关闭时间
        public const Int16 HCloseTypeCol = 20;     //手工关闭
        /// <summary>
        /// Hidden by initGrid. Save assigns entry IDs from the grid position, not from this cell.
        /// </summary>
        public const Int16 HEntryIDCol = 21;       //(不显示)
        #endregion
        #region 自定义变量
        /// <summary>
        /// Set to true after every save, check, close, cancellation or their reversals that
        /// succeeds, and also after a delete that fails.
        /// </summary>
        public bool BillChange;                        //发生变动标记
        /// <summary>
        /// Browse makes the form read-only with navigation enabled, and New or Modify make it
        /// editable. timer1_Tick uses the value present at the first tick to choose between showing
        /// a bill and starting a new one.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;      //单据状态
        public long KeyID;                             //传入参数KEYID
        /// <summary>
        /// Mirrors the editable state set in Sub_OperStatus. Sub_GridKey and grdMain_CellLeave
        /// return at once while it is false.
        /// </summary>
        public bool grdStatus;                         //GRID焦点标志
        /// <summary>
        /// Replaced by Sub_SetReport on each print or preview. Its event handlers read the form's
        /// controls while the report runs.
        /// </summary>
        private GridppReport Report;                   //报表对象
        #endregion
        #region 变量声明 无需修改


        /// <summary>
        /// Rebuilt from scratch at the start of Sub_SaveBill, so it only carries data between the
        /// save steps.
        /// </summary>
        public ClsPay_OutApplyBill BillNew = new ClsPay_OutApplyBill();     //当前单据类对象
        /// <summary>
        /// The bill on screen. Its omodel.HInterID is the target of edit, delete, check, close and
        /// cancellation. Sub_Prev and Sub_Next reuse it, while Sub_First, Sub_Last and Sub_AddBill
        /// replace it.
        /// </summary>
        public ClsPay_OutApplyBill BillOld = new ClsPay_OutApplyBill();     //其它单据类对象（用于保存原有内存值）
        /// <summary>
        /// Links grdMain to the totals grid grdSum. Load sets NoCol, ogrdMain and oGridsum before
        /// any grid work. Changelock and EditStatus are toggled during bulk fills and key handling.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// A single calendar dialog reused by both date columns in Sub_GridKey. Its sDate is set
        /// before each ShowDialog, and isSelected is read afterwards.
        /// </summary>
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        #endregion

        #region 公共属性定义 无需修改
        /// <summary>
        /// Passed as sBillName to the template dialog before print, preview or setup.
        /// </summary>
        public const string ModName = "2220"; //模块名称
        public const string ModCaption = "外出申请单";      //模块标题
        /// <summary>
        /// Base of every right name below. For example, ModRightNameCheck becomes
        /// "Pay_OutApplyBill_Check".
        /// </summary>
        public const string ModRightName = "Pay_OutApplyBill";    //模块权限名
        public const string ModRightNameEdit = ModRightName + "_Edit";     //模块编辑权限名
        public const string ModRightNameCheck = ModRightName + "_Check";     //模块审核权限名
        public const string ModRightNameClose = ModRightName + "_Close";     //模块关闭权限名
        public const string ModRightNameDelete = ModRightName + "_Delete";     //模块作废权限名
        public const string ModRightNameMoney = ModRightName + "_Money";       //模块成本权限名
        public const string ModRightNameQty = ModRightName + "_Qty";        //模块数量权限名
        #endregion

        /// <summary>
        /// Builds the controls only. The bill is loaded later, by the first timer1 tick after Load.
        /// </summary>
        public Pay_OutApplyBill()
        {
            InitializeComponent();
        }

        #region 清空单据
        /// <summary>
        /// Resets the form to an empty bill: the header group is cleared by the shared helper, the
        /// maker label shows the current user, every audit label is blanked, and initGrid rebuilds
        /// the grid's columns.
        /// </summary>
        public void Sub_ClearBill()
        {
            //界面控件清空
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
        #endregion

        #region 修改单据
        /// <summary>
        /// Reloads BillOld from the database by its HInterID, so the checks below see the stored
        /// state rather than what is on screen.
        /// </summary>
        private void Sub_EditBill()
        {
            string sExecReturn = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sExecReturn) != true)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // A bill with any checker name is locked against editing.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // Status values 0 and 1 pass, and anything higher blocks editing.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            // The shared helper can add further reasons, which are shown with "not allowed to
            // modify" appended.
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许修改", "提示");
                return;
            }

            // Only after every guard passes does the form switch to Modify. The bill number is
            // then disabled, so an edit cannot renumber the bill.
            BillStatus = ClsPub.Enum_BillStatus.Modify;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        #endregion
        #region 删除单据
        /// <summary>
        /// Uses the same reload and guards as Sub_EditBill, then asks for confirmation before
        /// deleting by BillOld's HInterID.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sExecReturn = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sExecReturn) != true)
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

            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) != true)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // Replaces BillOld, but txtHBillNo still shows the deleted bill's number, so
                    // Sub_Next moves to the bill that followed it.
                    BillOld = new ClsPay_OutApplyBill();
                    Sub_Next();
                    // A zero ID after Sub_Next means no later bill was loaded, so the previous one
                    // is tried. If that also leaves zero, the form is cleared.
                    if (BillOld.omodel.HInterID == 0)//如果找到最后一张的话，需要进行一次Prev操作
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Whatever was found, the form ends in Browse with the buttons refreshed.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    Sub_OperStatus();
                }
            }
        }
        #endregion

        /// <summary>
        /// Stores the current column widths of grdMain under this form's Name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion goes through oSumGrid, so the sum grid stays in step with grdMain.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Restores the default column layout stored for this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        #region 放弃操作
        //放弃操作
        private void Sub_AbandonBill()
        {
            // Does nothing in Browse. In New or Modify, a confirmed abandon reloads the first
            // bill, or starts a new one when none exists.
            if (BillStatus == ClsPub.Enum_BillStatus.New || BillStatus == ClsPub.Enum_BillStatus.Modify)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 画画情况
        /// <summary>
        /// Draws a grey one-pixel rule under each audit label in panel2 whenever the form repaints.
        /// </summary>
        private void Pay_OutApplyBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            // Each rule runs along the label's bottom edge. For txtHMaker at (71,13) with size
            // 98x15, it runs from (71,28) to (169,28).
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
            // Both the pen and the Graphics from CreateGraphics are disposed here on every paint.
            p.Dispose();
            g.Dispose();
        }
        #endregion
        //位置计算
        private void Sub_ControlLocation()
        {           
        }
        /// <summary>
        /// Must run before initGrid or any sum refresh, because those work through the oSumGrid
        /// links set here. NoCol is HSnoCol, which is column 1.
        /// </summary>
        private void Pay_OutApplyBill_Load(object sender, EventArgs e)
        {
            //oSumGrid          
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;            
            //标题           
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;           

        }

        #region 首张
        //首张
        private void Sub_First()
        {
            // Starts from a fresh BillOld. When no first bill is found the form goes to a new
            // bill, so an empty table always ends in New mode.
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new ClsPay_OutApplyBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

        }
        #endregion
        #region 前张
        //前张
        private void Sub_Prev()
        {
            // Navigation is relative to the number in txtHBillNo. If there is no earlier bill the
            // display is left as it was, but BillStatus is still set to Browse.
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }
        #endregion
        #region 后张
        //后张
        private void Sub_Next()
        {
            // Mirrors Sub_Prev, moving forward from the number in txtHBillNo.
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }
        #endregion
        #region 末张
        //末张
        private void Sub_Last()
        {
            // Unlike Sub_First, a failed lookup leaves the fresh, empty BillOld in place and does
            // not start a new bill.
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new ClsPay_OutApplyBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }

        }
        #endregion
        //审核
        #region 审核
        private void Sub_CheckBill()
        {
            // Returns silently when the check right is refused, so no database call is made.
            if (ClsPub.Security_Log(ModRightNameCheck, (Int16)ClsPub.Enum_FunType.Operate, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            string sExecReturn = "";
            // Xt_BaseBillFun decides from BillOld's state whether checking is allowed, and its
            // reason is shown with "not allowed to check" appended.
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许审核", "提示");
                return;
            }

            // Errors from the bill class come back through the shared ClsPub.sExeReturnInfo, which
            // is read right after the call.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        #endregion

        #region 反审核
        private void Sub_AbandonCheck()
        {
            // Uses the same check right as Sub_CheckBill, so anyone who can check a bill can also
            // reverse the check.
            if (ClsPub.Security_Log(ModRightNameCheck, (Int16)ClsPub.Enum_FunType.Operate, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            string sExecReturn = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许反审核", "提示");
                return;
            }

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }


        }
        #endregion

        #region 关闭
        private void Sub_CloseBill()
        {

            // Close and its reversal in Sub_Cancel both require the close right.
            if (ClsPub.Security_Log(ModRightNameClose, (Int16)ClsPub.Enum_FunType.Operate, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            string sExecReturn = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许关闭", "提示");
                return;
            }

            // Success marks the data changed and redisplays the bill, which refreshes the audit
            // labels and the stamp.
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 恢复
        private void Sub_Cancel()
        {

            // Reverses a close. It uses the same right as closing.
            if (ClsPub.Security_Log(ModRightNameClose, (Int16)ClsPub.Enum_FunType.Operate, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            string sExecReturn = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许恢复", "提示");
                return;
            }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 作废
        private void Sub_Cancelltion()
        {
            // Cancellation and its reversal both require the delete right.
            if (ClsPub.Security_Log(ModRightNameDelete, (Int16)ClsPub.Enum_FunType.Operate, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            string sExecReturn = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 撤销作废
        private void Sub_AbandonCancelltion()
        {
            // Reverses a cancellation under the delete right, then redisplays the bill on success.
            if (ClsPub.Security_Log(ModRightNameDelete, (Int16)ClsPub.Enum_FunType.Operate, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            string sExecReturn = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sExecReturn) != true)
            {
                MessageBox.Show(sExecReturn + "，不允许恢复正常", "提示");
                return;
            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        /// <summary>
        /// Each toolbar handler below forwards to one Sub_ method. The menu items under qt reach
        /// the same methods.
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
            // Closing the form triggers FormClosing, which stores the column widths.
            Close();
        }

        #region 单据文本框正常或浅灰显示
        /// <summary>
        /// true enables the header group and paints the grid in the edit colour. false disables the
        /// group and uses the view colour.
        /// </summary>
        private void Sub_LrtextStatus(Boolean TextEnabled)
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
        #endregion
        #region 单据复制
        //单据复制
        private void Sub_CopyBill()
        {
            // Keeps the header and grid contents on screen but switches to New, so the next save
            // creates a separate bill through AddBill.
            BillStatus = ClsPub.Enum_BillStatus.New;
            Sub_OperStatus();
            // A fresh number is generated for the copy. The field stays enabled so the user can
            // change it.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            // The audit labels are reset so the copy shows the current user as maker, with no
            // checker, closer, canceller or updater.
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
        #endregion 单据复制

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Disabling the timer first makes this handler run once, after Load has finished.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            // Browse shows BillOld as it stands. Any other status starts a new bill and refreshes
            // the sum grid.
            if (BillStatus == ClsPub.Enum_BillStatus.Browse)
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        /// <summary>
        /// Stores the column widths of grdMain each time the form closes.
        /// </summary>
        private void Pay_OutApplyBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.New;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Both bill objects are replaced, so no ID from a previous bill carries into the new one.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsPay_OutApplyBill();
            BillOld = new ClsPay_OutApplyBill();
            BillStatus = ClsPub.Enum_BillStatus.New;
            // The button state is set before the fields are cleared. The bill number is then
            // generated from BillNew's bill type and left enabled for typing.
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        #region 控件可使用性，可见性判断
        /// <summary>
        /// Sets every toolbar button from BillStatus. In Browse it reads the audit labels to pick
        /// the stamp, so those labels must be filled before this is called.
        /// </summary>
        public void Sub_OperStatus()
        {
            // Image.FromFile keeps its file open until the image is disposed, so the old stamp is
            // released before a new one is loaded.
            if (this.pic1.Image != null)
            {
                Image oldImage = this.pic1.Image;
                this.pic1.Image = null;
                oldImage.Dispose();
            }
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browse: //浏览状态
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

                    // A blank checker name means the bill is unchecked: checking, editing and
                    // deleting are allowed and no stamp is shown.
                    if (txtHChecker.Text.Trim() == "")//未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")//已审核未关闭
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            this.pic1.Visible = true;
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath +"/Pic/Checked.jpg");
                        }
                        else //已审核已关闭
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            this.pic1.Visible = true;
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                        }

                    // A name in the canceller label overrides the earlier choices: editing is
                    // blocked and the Deleted stamp replaces the one just loaded.
                    if (txtHDeleteMan.Text.Trim() != "")//作废
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;

                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        this.pic1.Visible = true;
                        Image oldPic = this.pic1.Image;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                        // The stamp loaded a moment earlier is disposed after the swap, so only
                        // one image stays open.
                        if (oldPic != null) oldPic.Dispose();
                    }


                    // In Browse the header is always disabled and grid keys are ignored, whatever
                    // the audit state.
                    Sub_LrtextStatus(false);
                    grdStatus = false;

                    break;
                // New and Modify share one layout: saving, abandoning and row editing are on,
                // navigation and checking are off, and the stamp is hidden.
                case ClsPub.Enum_BillStatus.New:  //新增状态
                case ClsPub.Enum_BillStatus.Modify:  //修改状态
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
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }
        #endregion 控件使用性，可见性判断

        #region 单据保存前的判断有效性
        //单据保存前的判断有效性
        private bool Sub_AllowSave()
        {
         
            // Each picker stores its ID in Tag, and clearing the text resets Tag to "0". A field
            // filled only by typing therefore still fails here.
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

            //单据唯一
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // At least one row must have a non-empty employee ID, as tested through IsNullRow.
            bool ExistRow = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    ExistRow = true;
                    break;
                }
            }

            if (!ExistRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }
        #endregion 单据保存前的判断有效性

        #region 单据保存
        //单据保存

        private bool Sub_SaveBill()
        {                    
            // omodel is replaced for each saved row. BillNew starts empty, so only values read
            // from the controls below reach the database.
            Model.ClsPay_OutApplyBillSub omodel = new ClsPay_OutApplyBillSub();
            BillNew = new ClsPay_OutApplyBill();
            // Moving focus to the caption takes it off the grid, so a cell still being edited is
            // committed before any cell is read.
            lblCaption.Focus();
            if (Sub_AllowSave() != true)
            {
                return false;
            }

            //根据BillStatus可知，BillStatus是New,Modify,Copy共有的属性
            if (BillStatus == ClsPub.Enum_BillStatus.Modify)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            else if (BillStatus == ClsPub.Enum_BillStatus.Copy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            int i;
            Boolean OP;
            string sExeReturn = "";
            int Year = 0;
            int Period = 0;

            // The bill date must map to an open year and period. Otherwise the helper's message is
            // shown and nothing is saved.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref Year, ref Period, ref sExeReturn) != true)
            {
                MessageBox.Show(sExeReturn, "提示");
                return false;
            }

            BillNew.omodel.HYear = Year;
            BillNew.omodel.HPeriod = Period;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            //单据头
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID= ClsPub.isLong(this.txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HLeaveID = ClsPub.isLong(txtHLeaveID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            //单据明细
            BillNew.DetailColl = new System.Collections.Generic.List<Model.ClsPay_OutApplyBillSub>();
            // Only rows with a nonzero employee ID become detail lines. HEntryID is the grid
            // position plus one, so filled rows 0 and 2 are saved as entries 1 and 3.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    omodel = new Model.ClsPay_OutApplyBillSub();
                    omodel.HEntryID = i + 1;
                    omodel.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    omodel.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    omodel.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    omodel.HSourceBillType = ClsPub.isStrNull( grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    omodel.HSourceBillNo =ClsPub.isStrNull (grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    omodel.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    omodel.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    omodel.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    omodel.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    omodel.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value) ;
                    omodel.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    omodel.HBTimes = ClsPub.isDate(grdMain.Rows[i].Cells[HBTimesCol].Value);
                    omodel.HETimes = ClsPub.isDate(grdMain.Rows[i].Cells[HETimesCol].Value);
                    omodel.HRestFlag = ClsPub.isBool(grdMain.Rows[i].Cells[HRestFlagCol].Value);
                    omodel.HRestTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HRestTimesCol].Value);
                    // A negative time on any row stops the whole save before the database call,
                    // naming the row by its 1-based position.
                    if (omodel.HRestTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，午休时间不能小于0");
                        return false;
                    }
                    omodel.HTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HTimesCol].Value);
                    if (omodel.HTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，外出时间不能小于0");
                        return false;
                    }
                    omodel.HRelTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HRelTimesCol].Value);
                    if (omodel.HRelTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，实际时间不能小于0");
                        return false;
                    }


                    BillNew.DetailColl.Add(omodel);
                }
            }

            // New adds a bill, and every other status, Copy included, modifies the bill with the
            // ID set above.
            if (BillStatus == ClsPub.Enum_BillStatus.New)
            {
                OP = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                OP = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (OP == true)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After a new bill, its ID is copied into BillOld so that Sub_ShowBill loads the
                // stored record. A modify only returns to Browse, without reloading.
                if (BillStatus == ClsPub.Enum_BillStatus.New)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else
                    if (BillStatus == ClsPub.Enum_BillStatus.Modify)
                    {
                        BillStatus = ClsPub.Enum_BillStatus.Browse;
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
        #endregion 单据保存

        #region 初使化表格

        /// <summary>
        /// Rebuilds the grid's columns, headers, sum settings and hidden columns. Sub_ClearBill and
        /// FillSelectData both call it before filling rows.
        /// </summary>
        private void initGrid()
        {
            //设定列
            grdMain.ColumnCount = HEntryIDCol + 1;
            // The shared helper applies the stored layout for this form's Name before the headers
            // below are set.
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HBTimesCol].HeaderText = "开始时间";
            grdMain.Columns[HETimesCol].HeaderText = "结束时间";
            grdMain.Columns[HRestFlagCol].HeaderText = "午休标记";
            grdMain.Columns[HRestTimesCol].HeaderText = "午休时间";
            grdMain.Columns[HTimesCol].HeaderText = "外出时间";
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

            //设定SUM
            string strSumCols = HEmpNumberCol + "," +
                                HBTimesCol + "," +
                                HETimesCol + "," +
                                HRestFlagCol + "," +
                                HRestTimesCol + "," +
                                HTimesCol + "," +
                                HRelTimesCol + "," +
                                HRemarkCol;
            string strCtlCols = HRestTimesCol + "," +
                                HTimesCol + "," +
                                HRelTimesCol;
            //隐藏列
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            //控制ColSum
            Xt_BaseBillFun.initGridLast(strSumCols, strCtlCols, oSumGrid);          
            // Replaces the rest-flag cell in each existing row with an unchecked two-state check
            // box centred in the cell.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell oldCell = new DataGridViewCheckBoxCell();
                oldCell.ThreeState = false;
                oldCell.Value = 0;
                oldCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[HRestFlagCol] = oldCell;
            }
            
        }

        /// <summary>
        /// 行计算
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sTag"></param>
        private void RowCount(int sRow, int sTag)
        {

            // Only tag 0 computes anything. It parses the start and end cells, stores the span in
            // minutes, then subtracts the rest minutes.
            double Qty = 0;
            if (sTag == 0)
            {
                //外出时间对比:结束-开始
                DateTime BTime = ClsPub.isDate(grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                DateTime ETime = ClsPub.isDate(grdMain.Rows[sRow].Cells[HETimesCol].Value);
                // From 08:30 to 10:15 gives 105 minutes. With 30 rest minutes the actual time is
                // 75. An end before the start gives negative values, which Sub_SaveBill rejects.
                TimeSpan BT = ETime.Subtract(BTime);
                grdMain.Rows[sRow].Cells[HTimesCol].Value = BT.TotalMinutes.ToString();
                //外出时间对比:外出-午休
                Qty = BT.TotalMinutes - ClsPub.isDoule( grdMain.Rows[sRow].Cells[HRestTimesCol].Value);
                grdMain.Rows[sRow].Cells[HRelTimesCol].Value = Qty.ToString();
            }
           
        }

        /// <summary>
        /// Clears oSumGrid's edit flag and accepts every cell.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// Returns true for every row, so grdMain_CellLeave never acts on its result.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();           
            return true;
        }

        #endregion

        /// <summary>
        /// Handles F7 in an editable grid cell. The employee column opens an employee picker, and
        /// the two time columns open the shared calendar.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol,
                               DataGridViewTextBoxEditingControl oEdit)
        {
            ClsK3_Employee_View view = new ClsK3_Employee_View();
            if (!grdStatus)
            {
                return;
            }
            // Marks the sum grid as being edited before any cell is changed by a picker.
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HEmpNumberCol:    //职员代码
                            #region HEmpNumberCol
                            // An empty filter lists every employee. After a pick, the ID, number
                            // and name are written, and the header start and end times are applied
                            // to this row.
                            view.WherePart = "";
                            if (view.RefreshView())
                            {
                                if (view.GetInfoByID(view.oModel.HItemID))
                                {                                    
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = view.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = view.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = view.omodel.HName;

                                    //刷新GRID开始时间结束时间
                                    ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, HEmpIDCol, sRow, HBTimesCol, HETimesCol);


                                    // The editor's text is set as well, so ending the edit keeps
                                    // the picked number instead of what was typed.
                                    oEdit.Text = view.omodel.HNumber;
                                }
                                else
                                {
                                    // A failed lookup or a cancelled picker clears the employee
                                    // cells, and the row then counts as empty on save.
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
                            #endregion
                            break;
                        case HBTimesCol:
                            //在GRID中调用windows日历
                            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                            oSelectDate.ShowDialog();
                        
                            if (oSelectDate.isSelected)
                            {
                                // The selected day is stored as a short date string without a time
                                // of day, in both the cell and the open editor.
                                grdMain.Rows[sRow].Cells[HBTimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }
                            break;
                        case HETimesCol:
                            //在GRID中调用windows日历
                            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[HETimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected)
                            {
                                grdMain.Rows[sRow].Cells[HETimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }
                            break;
                    }
                    break;
            }
        }

        private bool IsNullRow(int Row)
        {
            // A row is empty when its employee ID cell is empty, as judged by the shared helper.
            return Xt_BaseBillFun.IsNullRow(Row,HEmpIDCol, grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int Col = grdMain.CurrentCell.ColumnIndex;

            // Cancels the edit whenever Xt_BaseBillFun.AllowEdit returns true for the edit flag,
            // the sum grid and the column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
            {
                e.Cancel = true;
            }
        }

        
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps grdSum aligned with the scrolled grid and redraws the current row's totals.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
          

            // Recomputes the edited row's minutes after every cell edit, whichever column changed.
            RowCount(e.RowIndex, 0);


            // The KeyDown handler is detached here because EditingControlShowing attaches it again
            // each time. The grid can reuse one editing control, so stacked handlers would run F7
            // more than once.
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }

            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            // The row check always returns true, so leaving a cell only refreshes the totals.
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
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked, so the rest-flag check box column gets no F7
                // handling.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    //注册 DataGridView对象的EditingControl事件的处理函数.
                    this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        //声明变量
        DataGridViewTextBoxEditingControl EditingControl = null;

        //DataGridView.CellEditControl .KeyDown 事件处理
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards every key with the current row, column and editor. Sub_GridKey reacts only
            // to F7.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #region 打印预览
        /// <summary>
        /// Lets the user pick a template, then loads it into a new report and previews it.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmGy_OpenTmp = new Gy_OpenTmp();

            frmGy_OpenTmp.sBillName = ModName;
            frmGy_OpenTmp.sBillModel = ModCaption;
            frmGy_OpenTmp.ShowDialog();
            if(frmGy_OpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmGy_OpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }

        }

        private void ReportBeforePostRecord()
        {
            //表头数据
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHMangerID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;

        }
        private void ReportFetchRecordByDataTable()
        {
            // Fills the detail records from grdMain through grdPrint, with HEmpIDCol telling the
            // helper which rows are empty.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);

        }
        #endregion
        /// <summary>
        /// Opens the template dialog only, without printing.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmGy_OpenTmp = new Gy_OpenTmp();

            frmGy_OpenTmp.sBillName = ModName;
            frmGy_OpenTmp.sBillModel = ModCaption;
            frmGy_OpenTmp.ShowDialog();
        }

        #region 打印
        /// <summary>
        /// Works like preview but sends the report to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmGy_OpenTmp = new Gy_OpenTmp();

            frmGy_OpenTmp.sBillName = ModName;
            frmGy_OpenTmp.sBillModel = ModCaption;
            frmGy_OpenTmp.ShowDialog();

            if (frmGy_OpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmGy_OpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Each call creates a new report and hooks the header fill to BeforePostRecord and the
        /// detail fill to FetchRecord.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
        #region FillSelect
        /// <summary>
        /// Builds grid rows from selected source lines, one row per entry of bill type "3708". For
        /// types [3708, other, 3708] it fills rows 0 and 1.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds;
            ClsCN oCN = new ClsCN();

            // Changelock stays on while rows are added, and the sum grid is refreshed once at the
            // end.
            oSumGrid.Changelock = true;
            initGrid();
            int i = -1;
            foreach (BillSelect o in oList)
            {
                if (o.BillType == "3708")
                {
                    i = i + 1;
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    // Each source line is read separately by its main and sub IDs, and only the
                    // first row of the result is used.
                    ds = oCN.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" 
                               + o.BillMainID + " and hsubid=" + o.BillSubID , "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(ds.Tables[0], i);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Expects the table to have at least one row. Each call overwrites the header department,
        /// so the last source line processed decides it.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            //单据头          
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString ();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

           
            //单据体
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HEmpIDCol].Value =  oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[HBTimesCol].Value = ClsPub.isDate(oTable.Rows[0]["开始时间"]);
            grdMain.Rows[i].Cells[HETimesCol].Value = ClsPub.isDate(oTable.Rows[0]["结束时间"]);
            grdMain.Rows[i].Cells[HRestFlagCol].Value = ClsPub.isBool(oTable.Rows[0]["午休标记"]);
            grdMain.Rows[i].Cells[HRestTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["午休时间"]);
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["加班时间"]);
            grdMain.Rows[i].Cells[HRelTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["实际时间"]);
           
        }

        #endregion

        #region 班组
        /// <summary>
        /// Shows the group picker. On success the name goes to Text and the ID to Tag. On cancel
        /// the text is blanked, and the TextChanged handler then resets Tag to "0".
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            ClsGy_Group_View view = new ClsGy_Group_View();
            if (view.RefreshView())
            {
                txtHGroupID.Text = view.oModel.HName;
                txtHGroupID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// A blank group text always means no ID, so Sub_AllowSave refuses the bill.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }
        #endregion
        #region 部门
        /// <summary>
        /// Works like the group picker, using the department list.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {     
            ClsK3_Department_View view=new ClsK3_Department_View();
            if (view.RefreshView())
            {
                txtHDeptID.Text = view.oModel.HName;
                txtHDeptID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim()=="")
            {
                txtHDeptID.Tag = "0";
            }
        }

        #endregion
        #region 主管
        /// <summary>
        /// Works like the group picker, but picks an employee for the manager field.
        /// </summary>
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            ClsK3_Employee_View view = new ClsK3_Employee_View();
            if (view.RefreshView())
            {
                txtHMangerID.Text = view.oModel.HName;
                txtHMangerID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHMangerID.Text = "";
            }
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMangerID.Text.Trim() == "")
            {
                txtHMangerID.Tag = "0";
            }
        }

        #endregion
        #region 外出类型
        private void cmdHLeaveID_Click(object sender, EventArgs e)
        {
        }

        private void txtHLeaveID_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// Each menu item under qt runs the same Sub_ method as its toolbar button, with the same
        /// right checks.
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
        /// After the hide dialog closes, the stored hidden-column settings for this form are
        /// applied to grdMain again.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oGy_GridView_Hide = new BLL.Gy_GridView_Hide();
            oGy_GridView_Hide.KeyItem = this.Name;
            oGy_GridView_Hide.oGrd = grdMain;
            oGy_GridView_Hide.ShowDialog();

            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);

        }

        /// <summary>
        /// Pushes the header start and end times into the grid. Unlike the F7 path, which passes
        /// the picked row, this call passes no row index.
        /// </summary>
        private void dtpBeginTime_ValueChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, HEmpIDCol, 
                HBTimesCol, HETimesCol);
        }

        /// <summary>
        /// Same call as for the start time, so a change to either picker applies both values.
        /// </summary>
        private void dtpEndTime_ValueChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, HEmpIDCol,
                HBTimesCol, HETimesCol);
        }


    }
}
