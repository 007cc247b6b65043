/*
 * Edits payroll bills: header fields sit in gbUp, detail rows in grdMain, and the audit labels in
 * panel2 show who made, checked, closed, cancelled or changed the bill. BillOld holds the bill
 * being shown. Sub_SaveBill rebuilds BillNew from the controls each time it saves. BillStatus (浏览,
 * 新增 or 修改) drives Sub_OperStatus, which enables or disables the buttons and sets whether the
 * header is writable. The check, close and cancellation actions and their reversals share one
 * pattern: a ClsPub.Security_Log permission check, then an Xt_BaseBillFun gate that fills an
 * explanation string, then the ClsPay_PayMentBill call, then a redraw through Sub_ShowBill. Once
 * the form has loaded, the one-shot timer1 either shows a bill or starts a new one, depending on
 * the BillStatus the opener left.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using Pub_Class;
using DAL;
using DBUtility;
using BLL;
using Model;
using System.Data.SqlClient;
using grproLib;
namespace PayM
{
    public partial class Pay_PayMentBill : Form
    {
        /// <summary>
        /// ModName and ModCaption are passed to the template dialog before printing. ModRightName
        /// also becomes the form's Name, which keys the saved column layout.
        /// </summary>
        public const string ModName = "2202";//单据类别ID
        public const string ModCaption = "工资单";//单据类别名称
        public const string ModRightName = "Pay_PayMentBill";//单据类别权限ID
        public const string ModRightNameEdit = "Pay_PayMentBill_Edit";//单据类别编辑权限ID
        public const string ModRightNameCheck = "Pay_PayMentBill_Check";//单据类别审核权限ID
        public const string ModRightNameClose = "Pay_PayMentBill_Close";//单据类别关闭权限ID
        public const string ModRightNameDelete = "Pay_PayMentBill_Delete";//单据类别作废权限ID
        public const string ModRightNameMoney = "Pay_PayMentBill_Money";//单据类别单价权限ID
        public const string ModRightNameQty = "Pay_PayMentBill_Qty";//单据类别数量权限ID


        #region 变量
        #region 表头变量
        /// <summary>
        /// BillNew is replaced at the start of every save, so values never carry over between
        /// saves. BillOld keeps the loaded bill, including its oSelf custom-field definitions,
        /// which saving reads.
        /// </summary>
        public ClsPay_PayMentBill BillNew = new ClsPay_PayMentBill();//当前新建对象
        public ClsPay_PayMentBill BillOld = new ClsPay_PayMentBill();//编辑老对象
        #endregion
        #region 表体变量
        /// <summary>
        /// Each of these holds the grdMain column index of one detail field, and every cell read or
        /// write goes through them. They all start at 0, and Pay_PayMentBill_Load sets only
        /// HSnoCol.
        /// </summary>
        public int HTagCol = 0; 
        public int HSnoCol = 0; 
        public int HEmpIDCol = 0; 
        public int HEmpNumberCol = 0;
        public int HEmpNameCol = 0;
        public int HEmpTypeCol = 0;
        public int HPostIDCol = 0;
        public int HPostNameCol = 0;
        public int HPiecePayCol = 0;
        public int HTimesPayCol = 0;
        public int HFixPayCol = 0;
        public int HBasePayCol = 0;
        public int HWorkTimesCol = 0;
        public int HPayTotalCol = 0;
        public int HSubsidyTotalCol = 0;
        public int HDeuctTotalCol = 0;
        public int HShoudPayCol = 0;
        public int HInsuranceCol = 0;
        public int HTaxBeforeCol = 0;
        public int HTaxCol = 0;
        public int HRelPayCol = 0;

        public int HRemarkCol = 0; 
        public int HSourceInterIDCol = 0; 
        public int HSourceEntryIDCol = 0; 
        public int HSourceBillNoCol = 0; 
        public int HSourceBillTypeCol = 0; 
        public int HRelationQtyCol = 0; 
        public int HRelationMoneyCol = 0; 
        public int HCloseManCol = 0; 
        public int HEntryCloseDateCol = 0; 
        public int HCloseTypeCol = 0; 
        public int HFixCol = 33;//自定义列起始索引
        public int HEntryIDCol = 0;
        public int HSumCol = 0;
        #endregion
        #region 出口参数
        /// <summary>
        /// Set to true after every successful check, close, cancellation, save or reversal, and
        /// after a delete attempt whether it succeeds or fails.
        /// </summary>
        public bool BillChange = false;//编辑过当前单据
        /// <summary>
        /// This public field is also read when timer1 first fires, so an opener can set it before
        /// showing the form to choose between showing a bill and starting a new one.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus; 
        public Int64 KeyID = 0;//出参:当前显示未知单的 KeyID
        #endregion
        #endregion


        /// <summary>
        /// Tied to grdMain and grdSum in Pay_PayMentBill_Load. Row adding and deleting, summary
        /// syncing and the EditStatus flag all go through it.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();
        /// <summary>
        /// True only while adding or editing. Sub_GridKey, grdMain_CellLeave and the edit gate in
        /// grdMain_CellBeginEdit all test it.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Rebuilt by Sub_SetReport for every preview or print. Its record events read the form's
        /// current controls.
        /// </summary>
        private GridppReport Report;

        /// <summary>
        /// timer1 is created enabled, so its first Tick arrives once the message loop runs after
        /// construction. That is where the first bill is actually shown or started.
        /// </summary>
        public Pay_PayMentBill()
        {
            InitializeComponent();
        }

        #region 公共方法
        /// <summary>
        /// Header clearing is handed to Xt_BaseBillFun for gbUp. The audit labels are then blanked,
        /// except the maker, which becomes the current user. initGrid runs last and rebuilds the
        /// detail grid.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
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
            initGrid();						//格子里的底纹色以及列性质定义
        }
        #endregion
        #region 私有方法
        #region 按钮事件
        /// <summary>
        /// The bill is reloaded from storage by its HInterID before any test, so the rules judge
        /// the stored state and not what the screen last showed.
        /// </summary>
        private void Sub_EditBill()
        {
            string s = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref s))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A bill with a checker name, or with HBillStatus 2 or more, is refused before the
            // shared gate is asked. For example, HBillStatus 2 stops here.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许修改", "提示");
                return;
            }

            // Only after every test passes does the form switch to 修改. The bill number is then
            // locked so an edit cannot renumber the bill.
            this.BillStatus = ClsPub.Enum_BillStatus.修改;
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            this.txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// Runs the same reload and checks as Sub_EditBill, plus the delete gate, and then asks the
        /// user to confirm.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string s = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref s))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示",MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {

                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    this.BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // BillOld is replaced with an empty object, so its HInterID is 0. Sub_Next
                    // still uses the deleted bill's number from txtHBillNo as the point to search
                    // from.
                    this.BillOld = new ClsPay_PayMentBill();
                    this.Sub_Next();    //显示下一刀单据

                    // An HInterID still at 0 is taken to mean no neighbour was found. The code
                    // tries the previous bill next, and if both fail it clears the form.
                    if (BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_Prev();   //如果没有发现下一刀单据,则显示前一刀单据
                     
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_ClearBill();		//清除当前单据的内容
                                                  
                    }
                    this.BillStatus = ClsPub.Enum_BillStatus.浏览;      //设置 当前

                    this.Sub_OperStatus();
                }

            }
        }
        /// <summary>
        /// Saves the current grdMain column widths under this form's Name. mrlk_Click restores the
        /// defaults under the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);  //保存列
        }
        /// <summary>
        /// Row adding and deleting work through oSumGrid, so grdSum follows the same rows.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {

            Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        /// <summary>
        /// Does nothing while browsing. After the user confirms, Sub_First drops the unsaved data
        /// by loading the first bill, or by starting a fresh one when there is none.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.修改 || BillStatus == ClsPub.Enum_BillStatus.新增)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }

        }
        #endregion
        private void Pay_PayMentBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The lines are drawn with graphics from panel2 during the form's paint. They are not
            // redrawn when panel2 alone repaints. The graphics and pen are disposed once drawing ends.
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1; ;
            // Each line runs along the bottom edge of its label. txtHMaker at (71,13), 98 wide and
            // 15 high, gets a line from (71,28) to (169,28).
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height),
                                      new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height)); //制单人下方横线

            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height),
                                      new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height)); //制单日期下方横线

            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height),
                                      new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height)); //审核人下方横线

            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height),
                                      new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height)); //审核日期下方横线

            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height),
                                      new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height)); //关闭人下方横线

            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height),
                                      new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height)); //关闭日期下方横线

            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height),
                                      new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height)); //作废人下方横线

            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height),
                                      new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height)); //作废日期下方横线

            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height),
                                      new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height)); //修改人下方横线

            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height),
                                      new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height)); //修改日期下方横线
            p.Dispose();
            g.Dispose();

        }
        private void Sub_ControlLocation()	//调整窗体内的控件位置
        {

        }
        #region 关闭,窗口事件,状态，按钮状态，及其他
        /// <summary>
        /// HSnoCol is set before it is copied into oSumGrid.NoCol. An int is copied by value, so
        /// setting HSnoCol later would not reach oSumGrid.
        /// </summary>
        private void Pay_PayMentBill_Load(object sender, System.EventArgs e)
        {
            #region 悬浮
            HSnoCol = 1;
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            #endregion 悬浮
            // Sets the window title and the heading label from ModCaption at run time.
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// A fresh BillOld is used so the search for the first bill does not depend on the one
        /// shown. If no bill exists at all, the form falls through to Sub_AddBill and opens in add
        /// mode.
        /// </summary>
        private void Sub_First()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            this.BillOld = new ClsPay_PayMentBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();				//显示当前单据
              
            }
            else
            {
                this.Sub_AddBill(); 
            }
        }
        /// <summary>
        /// The current bill number is the anchor for the search. When no earlier bill exists,
        /// nothing is redrawn, although BillStatus has already become 浏览.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();				//显示当前单据
            }
        }
        /// <summary>
        /// Works like Sub_Prev in the other direction and keeps the BillOld object it has.
        /// Sub_DeleteBill relies on this by calling it straight after a delete.
        /// </summary>
        private void Sub_Next()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
         
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();				//显示当前单据
            }
        }
        /// <summary>
        /// Unlike Sub_First, it does not fall back to a new bill when nothing is found.
        /// </summary>
        private void Sub_Last()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            this.BillOld = new ClsPay_PayMentBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();				//显示当前单据
            }
        }
        /// <summary>
        /// Permission comes first, then the shared rule check, whose text s is put in front of the
        /// refusal message. Only on success is the bill redrawn, so the checker label and the
        /// buttons update.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(Pay_PayMentBill.ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
                return;
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();				//显示当期单据
               
            }
            else
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Undoing a check requires the same check right (ModRightNameCheck) as checking.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(Pay_PayMentBill.ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
                return;
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();				//显示当期单据

            }
            else
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");

        }
        #region 关闭作废
        /// <summary>
        /// Closing and reopening are both guarded by ModRightNameClose.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(Pay_PayMentBill.ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
                return;
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许关闭", "提示");
                return;
            }
     
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();				//显示当期单据

            }
            else
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Reopens a closed bill through CancelClose, under the close right.
        /// </summary>
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(Pay_PayMentBill.ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
                return;
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();				//显示当期单据

            }
            else
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Cancelling a bill and restoring it are both guarded by ModRightNameDelete.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (ClsPub.Security_Log(Pay_PayMentBill.ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
                return;
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();				//显示当期单据

            }
            else
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Restores a cancelled bill under the delete right. A failure shows the server's reason
        /// from ClsPub.sExeReturnInfo.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(Pay_PayMentBill.ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
                return;
            string s = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref s))
            {
                MessageBox.Show(s + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();				//显示当期单据

            }
            else
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        #endregion
        #region 工具栏
        /// <summary>
        /// These toolbar handlers only forward to the Sub_ methods. The toolbar and the 其他 menu
        /// therefore run the same checks for the same action.
        /// </summary>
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

        /// <summary>
        /// Closing goes through Pay_PayMentBill_FormClosing, which also saves the column layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        /// <summary>
        /// Disabling gbUp disables every header control inside it. The detail grid only changes
        /// colour here; its edit lock comes from grdStatus and grdMain_CellBeginEdit.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)   //编辑区是否可写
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
        #endregion
       
        /// <summary>
        /// Keeps the header and grid contents on screen and only issues a new bill number. BillOld
        /// is left as it was, so saving still reads its custom-field definitions. The 复制 button is
        /// created hidden.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.新增;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);//获取单据编号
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

        private void fz_Click(object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }		//复制单据
		//适用于初始单据类别显示第一张单据
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Turning the timer off first makes this body run once, on the first tick after the
            // form appears.
            this.timer1.Enabled = false;
            Sub_ControlLocation();		//调整 panel里的控件位置
            // In 浏览 the opener's bill is shown through Sub_ShowBill. In any other status a new
            // bill is started, and the summary grid is synced to the new grid.
            if (this.BillStatus == ClsPub.Enum_BillStatus.浏览)
            {
                Sub_ShowBill();			//显示第一张单据
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }
        private void Pay_PayMentBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The status is set to 新增 before the layout is saved, and the layout is saved on every
            // close, whatever bill state is on screen.
            this.BillStatus = ClsPub.Enum_BillStatus.新增;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #region 新增，保存，复核
        /// <summary>
        /// 增加新单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so BillOld.omodel.HInterID starts at 0 for the
            // duplicate-number test in Sub_AllowSave.
            this.BillNew = new ClsPay_PayMentBill();
            this.BillOld = new ClsPay_PayMentBill();
            this.BillStatus = ClsPub.Enum_BillStatus.新增;
            // Buttons are switched to add mode before the controls are cleared. The bill number is
            // then generated from BillNew.BillType and left editable.
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);//获取单据编号
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        /// <summary>
        /// 按钮控制
        /// </summary>
        public void Sub_OperStatus()
        {
            // Only the 浏览, 新增 and 修改 statuses are handled. Any other status, such as 复制, leaves
            // the buttons as they were.
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.浏览:   //浏览
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    this.AddRow.Enabled = false;		//增行
                    this.DelRow.Enabled = false;		//删行
                    this.bc.Enabled = false;		//保存
                    this.fq.Enabled = false;		//放弃
                    this.sz.Enabled = true;		//首张
                    this.syz.Enabled = true;		//上张 
                    this.xyz.Enabled = true;		//下张
                    this.mz.Enabled = true;		//末张
                    this.tc.Enabled = true;	       //退出
                    this.fz.Enabled = true;

                    // The state is read from the audit labels. No checker means the bill can be
                    // checked. A checker with no closer means it can be unchecked and shows
                    // Checked.jpg. Anything else shows Closed.jpg. For example, checker filled and
                    // closer empty takes the middle branch.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;	        //审核
                        this.qsh.Enabled = false;	//弃审
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;

                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        this.sh.Enabled = false;	        //审核
                        this.qsh.Enabled = true;	//弃审
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        // The old image is disposed before loading the next one, because
                        // Image.FromFile holds its file open until the image is disposed.
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        this.sh.Enabled = false;	        //审核
                        this.qsh.Enabled = false;	//弃审
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");

                    }
                    // The cancellation test runs after the check and close tests. A cancelled bill
                    // therefore ends with every edit and check button off and Deleted.jpg showing,
                    // whatever those tests set.
                    if (!(this.txtHDeleteMan.Text.Trim() == ""))     //作废状态
                    {
                        this.xg.Enabled = false;		//修改，删除
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = false;		//增行
                        this.DelRow.Enabled = false;		//删行
                        this.bc.Enabled = false;		//保存
                        this.fq.Enabled = false;		//放弃
                        this.sh.Enabled = false;	        //审核
                        this.qsh.Enabled = false;	      //弃审
                        this.pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    this.Sub_LrtextStatus(false);		//编辑区不可写
                    grdStatus = false;

                    break;
                // 新增 and 修改 give the same button layout. Navigation, check and print are off, and
                // row editing, save and abandon are on.
                case ClsPub.Enum_BillStatus.新增: 	//新建 
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                     this.AddRow.Enabled = true;		//增行
                    this.DelRow.Enabled = true;		//删行
                    this.bc.Enabled = true;		//保存
                    this.fq.Enabled = true;		//放弃

                    this.sh.Enabled = false;		//审核
                    this.qsh.Enabled = false;	    //弃审
                    this.sz.Enabled = false;		//首张
                    this.syz.Enabled = false;		//上张 
                    this.xyz.Enabled = false;		//下张
                    this.mz.Enabled = false;		//末张
                    this.tc.Enabled = true; 		//退出

                    this.Sub_LrtextStatus(true);		//制单相关数据可写
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                case ClsPub.Enum_BillStatus.修改: 	//修改 
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;		//增行
                    this.DelRow.Enabled = true;		//删行
                    this.bc.Enabled = true;		//保存
                    this.fq.Enabled = true;		//放弃

                    this.sh.Enabled = false;		//审核
                    this.qsh.Enabled = false;	    //弃审
                    this.sz.Enabled = false;		//首张
                    this.syz.Enabled = false;		//上张 
                    this.xyz.Enabled = false;		//下张
                    this.mz.Enabled = false;		//末张
                    this.tc.Enabled = true; 		//退出

                    this.Sub_LrtextStatus(true);		//制单相关数据可写
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    this.pic1.Image = null;
                    break;

            }

        }

        /// <summary>
        /// 判断是否可以保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // Tests run in order and stop at the first failure: group, department, duplicate bill
            // number, then at least one detail row. The IDs are read from the Tag of each text
            // box, so typed text without a picked item still counts as 0.
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示"); return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示"); return false;
            }
            // The number is tested together with BillStatus and BillOld's HInterID, which is 0 for
            // a new bill.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示"); return false;
            }
            bool bnull = false;
            // Stops at the first row that IsNullRow does not treat as empty. For example, with
            // three rows and an employee only in the second, the loop stops at i = 1.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bnull = true;
                    break;
                }
            }
            if (!bnull)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsPay_PayMentBillSub model = new ClsPay_PayMentBillSub();
            // A fresh BillNew means every header and detail value comes from the controls as they
            // are now.
            this.BillNew = new ClsPay_PayMentBill();
	        this.lblCaption.Focus();	//触发leave事件
	  
            if (!Sub_AllowSave())
            {
                return false;
            }
            else
            {
                // An edit reuses the stored HInterID so ModifyBill updates the same bill. A 新增
                // bill keeps the new object's value.
                if (this.BillStatus == ClsPub.Enum_BillStatus.修改)
                {
                    BillNew.omodel.HInterID = BillOld.omodel.HInterID;
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.复制)
                    BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            #region 对表头赋值

            int year = 0, period = 0;
            string s = "";
            // The shared period rule turns the bill date into a year and period, or refuses the
            // save with its message.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref year, ref period, ref s))
            {
                MessageBox.Show(s, "提示");
                return false;
            }
            BillNew.omodel.HYear = year;
            BillNew.omodel.HPeriod = period;
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            #endregion

            #region 对表体赋值
            BillNew.DetailColl = new List<ClsPay_PayMentBillSub>();
            // Rows with employee ID 0 are skipped. HEntryID is the grid position plus 1, so filled
            // rows 0 and 2 become entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    model = new ClsPay_PayMentBillSub();
                    model.HEntryID = i + 1;
                    model.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    model.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    model.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    model.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    model.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    model.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    model.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    model.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    model.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    model.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    model.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    model.HEmpName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNameCol].Value);
                    model.HEmpType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpTypeCol].Value);
                    model.HPostID = ClsPub.isLong(grdMain.Rows[i].Cells[HPostIDCol].Value);
                    model.HPiecePay = ClsPub.isSingle(grdMain.Rows[i].Cells[HPiecePayCol].Value);
                    model.HTimesPay = ClsPub.isSingle(grdMain.Rows[i].Cells[HTimesPayCol].Value);
                    model.HFixPay = ClsPub.isSingle(grdMain.Rows[i].Cells[HFixPayCol].Value);
                    model.HBasePay = ClsPub.isSingle(grdMain.Rows[i].Cells[HBasePayCol].Value);
                    model.HWorkTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HWorkTimesCol].Value);
                    model.HPayTotal = ClsPub.isSingle(grdMain.Rows[i].Cells[HPayTotalCol].Value);
                    model.HSubsidyTotal = ClsPub.isSingle(grdMain.Rows[i].Cells[HSubsidyTotalCol].Value);
                    model.HDeuctTotal = ClsPub.isSingle(grdMain.Rows[i].Cells[HDeuctTotalCol].Value);
                    model.HShoudPay = ClsPub.isSingle(grdMain.Rows[i].Cells[HShoudPayCol].Value);
                    model.HInsurance = ClsPub.isSingle(grdMain.Rows[i].Cells[HInsuranceCol].Value);
                    model.HTaxBefore = ClsPub.isSingle(grdMain.Rows[i].Cells[HTaxBeforeCol].Value);
                    model.HTax = ClsPub.isSingle(grdMain.Rows[i].Cells[HTaxCol].Value);
                    model.HRelPay = ClsPub.isSingle(grdMain.Rows[i].Cells[HRelPayCol].Value);
                    //自定义表头
                    model.oSelfValue.Clear();
                    // Custom fields follow BillOld's oSelf list, and HDisplayNo is used as the
                    // grid column index for each value. Every saved line gets one value per
                    // definition.
                    foreach (Model.ClsGy_SelfEntry m in BillOld.omodel.oSelf)
                    {
                        Model.ClsGy_SelfEntryValue n = new Model.ClsGy_SelfEntryValue();
                        n.HSQLColumnName = m.HSQLColumnName;
                        n.HDataType = m.HDataType;
                        n.HEntryID = model.HEntryID;
                        n.HValue = ClsPub.isStrNull(grdMain.Rows[i].Cells[m.HDisplayNo].Value);
                        model.oSelfValue.Add(n);
                    }
                    BillNew.DetailColl.Add(model);
                }
            }
            #endregion
            bool isSur;
            // Only 新增 adds a bill. Every other status, 复制 included, goes to ModifyBill with the
            // HInterID set above.
            if (this.BillStatus == ClsPub.Enum_BillStatus.新增)
            {
                //添加新单据		SaveBill
                isSur = BillNew.AddBill(ref ClsPub.sExeReturnInfo);

            }
            else
            {
                //修改单据      SaveBill
                isSur = BillNew.ModifyBill(BillNew.omodel.HInterID,ref ClsPub.sExeReturnInfo);
            }
            if (isSur)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes BillNew's HInterID so Sub_ShowBill can reload the
                // saved bill. After an edit the screen is not reloaded. Either way, Sub_OperStatus
                // then runs for 浏览.
                if (this.BillStatus == ClsPub.Enum_BillStatus.新增)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.浏览;
                    this.BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.修改)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.浏览;
                }
                this.Sub_OperStatus();
                return true;
            }
            else
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }  
        #endregion

        #region 格子相关的事件
        private void RowCount(int sRow, int sTag)		//根据格子一行的某栏目改变，重算该栏目小计
        {

        }
        /// <summary>
        /// Clears oSumGrid's edit flag and always returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            oSumGrid.EditStatus = false;  //点击单元格将关闭编辑状态
            return true;
        }

        private bool CheckGridRow(int Row)   //如果行是编辑模式(且与原行号不同),检查 原行
        {
            Cell pOldCell = new Cell();
            return true;
        }
        /// <summary>
        /// 键盘设置
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="oEdit"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Ignored unless the bill is being added or edited. Any key press while editing marks
            // oSumGrid as being in edit state.
            ClsK3_Employee_View oEmpView = new ClsK3_Employee_View();
            if (!grdStatus)
                return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 117:    //F6
                    break;
                case 118:    //F7选择职员
                    // F7 acts only in the employee number column. On a successful pick it fills
                    // the ID, number and name cells, and also the open editor's text, which is
                    // written back to the cell when editing ends.
                    if (sCol == HEmpNumberCol)
                    {
                        oEmpView.WherePart = "";
                        if (oEmpView.RefreshView())
                        {
                            if (oEmpView.GetInfoByID(oEmpView.oModel.HItemID))
                            {
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oEmpView.omodel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oEmpView.omodel.HNumber;
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oEmpView.omodel.HName;
                                oEdit.Text = oEmpView.omodel.HNumber;
                            }
                            else
                            {
                                // A failed lookup or a cancelled picker clears all three cells.
                                // The employee ID becomes 0, so the row is then skipped when
                                // saving and counts as empty.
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
                    }
                    break;
            }
        }
        /// <summary>
        /// A row's emptiness is judged by the employee ID column, the same column Sub_SaveBill uses
        /// to skip rows.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }
        #endregion

        #region gridview
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int ncol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for this status
            // and column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, ncol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
                // Scrolling re-syncs grdSum and its current-row display so the totals stay under
                // their columns.
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
                oSumGrid.DisplayCurRow();
        }


     
        /// <summary>
        /// Holds the editor whose KeyDown is hooked, so it can be unhooked when the edit ends.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
                RowCount(e.RowIndex, 0);
            // The grid reuses its text editor. Removing the handler here stops later edits from
            // stacking extra subscriptions, which would run Sub_GridKey more than once per key.
            if (EditingControl != null)
            {
                //正常退出
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
                return;
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }		//需要从格子里取得行列信息
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors are hooked, and only while a current cell exists.
            if (grdMain.CurrentCell != null)
                //只有文本框响应
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The cell position comes from the grid's current row and column, and the key from
            // KeyValue, so F7 arrives as 118.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        #endregion
        #endregion


        #region 预览
        /// <summary>
        /// A template is chosen first. Only when the dialog returns OK is the report built from
        /// that file and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)		//预览报表
        {
            Gy_OpenTmp GyTmp = new Gy_OpenTmp();
            GyTmp.sBillName = ModName;
            GyTmp.sBillModel = ModCaption;
            GyTmp.ShowDialog();
            if (GyTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(GyTmp.sOpenTmp);
                Report.PrintPreview(true);
            }

        }
        private void ReportBeforePostRecord()	//预览或打印前先表头表体赋值
        {
            // Header fields are filled by name. The date uses DateTime.ToString with the current
            // culture, and the department prints its display text.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()		//打印记录集合
        {

            // Detail records are taken from grdMain through grdPrint, with HEmpIDCol passed as the
            // key column.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);

        }
        #endregion
        /// <summary>
        /// Opens the template dialog only and does nothing with its result.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp GyTmp = new Gy_OpenTmp();
            GyTmp.sBillName = ModName;
            GyTmp.sBillModel = ModCaption;
            GyTmp.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)//打印
        {
            Gy_OpenTmp GyTmp = new Gy_OpenTmp();
            GyTmp.sBillName = ModName;
            GyTmp.sBillModel = ModCaption;
            GyTmp.ShowDialog();
            if (GyTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(GyTmp.sOpenTmp);
                Report.Print(true);
            }

        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object for each print avoids attaching the same event handlers to it
            // twice.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        //选择班组
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {

            // Picking a group refills the employee rows straight away, after asking first if rows
            // already hold employees.
            BLL.ClsBaseSelect.SetTextByGroup(this.txtHGroupID);
            Sub_LoadEmployee();
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHGroupID);
        }
        //选择部门
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {

            // Picking a department changes only the department box and does not touch the grid.
            BLL.ClsBaseSelect.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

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
            Gy_GridView_Hide frm = new Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = this.grdMain;
            frm.ShowDialog();
            // After the dialog closes, the hidden-column settings saved under this form's Name are
            // applied to grdMain again.
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
        }
        /// <summary>
        /// 选择班组后自动加入职员
        /// </summary>
        private void Sub_LoadEmployee()
        {
            // Every row is checked for an employee. If any row has one, the overwrite prompt is
            // shown.
            bool bExist = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    bExist = true;
                    break;
                }
            }
            if (bExist)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;
            }
            ClsK3_Employee_View omodel = new ClsK3_Employee_View();
            // Once the prompt is passed, initGrid rebuilds the grid, so any existing rows are
            // dropped before the group's employees are written.
            initGrid();
            int k = 0;
            if (omodel.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (ClsK3_Employee_Model ml in omodel.oEmpList)
                {
                    // Employees fill the rows from the top, one per row. Three employees land in
                    // rows 0, 1 and 2, each marked "*" in the tag column.
                    grdMain.Rows[k].Cells[HTagCol].Value = "*";
                    grdMain.Rows[k].Cells[HEmpIDCol].Value = ml.HItemID.ToString();
                    grdMain.Rows[k].Cells[HEmpNameCol].Value = ml.HName.ToString();
                    grdMain.Rows[k].Cells[HEmpNumberCol].Value = ml.HNumber.ToString();
                    k = k + 1;
                }
            }
        }
        /// <summary>
        /// 重新计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void js_Click(object sender, EventArgs e)
        {
            DataSet ds;
            SQLHelper.ClsCN bcon = new SQLHelper.ClsCN();
            // Each row with an employee runs the procedure h_p_Pay_GetPayMent with the bill date's
            // year, month and the employee ID, and the result table is named Gy_Value.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    ds = bcon.RunProcReturn("exec h_p_Pay_GetPayMent " + dtpHDate.Value.Year.ToString() + "," + dtpHDate.Value.Month.ToString() + "," + ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value), "Gy_Value");
                    // If any employee returns no rows, the whole loop stops at that point. Rows
                    // above it keep their new figures, and rows below it keep their old ones. The
                    // null check runs before the emptiness test reads Tables[0].
                    if (ds == null || ds.Tables[0].Rows.Count == 0)
                        return;
                    // Matching is by name. Each result column is written into every grid column
                    // whose header text equals that column's caption, and only the first result
                    // row is used.
                    for (int j = 0; j <= ds.Tables[0].Columns.Count - 1; j++)
                    {
                        for (int k = 0; k <= grdMain.ColumnCount - 1; k++)
                        {
                            if (!(ClsPub.isStrNull(ds.Tables[0].Columns[j].Caption) == ClsPub.isStrNull(grdMain.Columns[k].HeaderText)))
                                continue;
                            // The value is converted with ClsPub.isDoule and the argument 2.
                            // RowCount is then called for the changed row.
                            grdMain.Rows[i].Cells[k].Value = ClsPub.isDoule(ds.Tables[0].Rows[0][j], 2);
                            RowCount(i, 0);
                        }
                    }
                }
            }
          
        }
              
    }
}
