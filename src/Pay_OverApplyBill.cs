/*
 * Edits overtime request bills: header fields sit in the gbUp group box and one detail row per
 * employee sits in grdMain, addressed through the column-index constants. BillStatus (浏览, 新增, 编辑)
 * is the shared state: Sub_OperStatus turns it into enabled buttons, a locked or open header and
 * the grdStatus flag that the grid key handlers check. Every action that changes a stored bill
 * runs the same gate: permission via ClsPub.Security_Log, accounting period of dtpHDate via
 * Fun_AllowYearPeriod_Pay, a Xt_BaseBillFun rule check, then the DAL call on BillOld's HInterID,
 * then Sub_ShowBill. BillOld holds the bill on screen, while Sub_SaveBill builds BillNew from the
 * controls and grid. On startup timer1 fires once after Load, either showing a bill already chosen
 * by the caller or starting a new one. In the grid, the F7 and Enter lookups fill employee cells,
 * and CellEndEdit recomputes the row's overtime and actual minutes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;
using gregn6Lib;
using Model;
using DAL;
using BLL;
using DBUtility;
using Pub_Class;
namespace PayM
{
    /// <summary>
    /// 加班申请单
    /// </summary>
    public partial class Pay_OverApplyBill : System.Windows.Forms.Form
    {
        #region 窗体属性

        /// <summary>
        /// 表格-表体-自定义
        /// </summary>
        public const short HTagCol = 0;
        /// <summary>
        /// 表格-表体-序号
        /// </summary>
        public const short HSnoCol = 1;
        /// <summary>
        /// 表格-表体-职员内码
        /// </summary>
        public const short HEmpIDCol = 2;
        /// <summary>
        /// 表格-表体-职员代码
        /// </summary>
        public const short HEmpNumberCol = 3;
        /// <summary>
        /// 表格-表体-职员名称
        /// </summary>
        public const short HEmpNameCol = 4;
        /// <summary>
        /// 表格-表体-开始时间
        /// </summary>
        public const short HBTimesCol = 5;
        /// <summary>
        /// 表格-表体-结束时间
        /// </summary>
        public const short HETimesCol = 6;
        /// <summary>
        /// 表格-表体-午休标记
        /// </summary>
        public const short HRestFlagCol = 7;
        /// <summary>
        /// 表格-表体-午休时间
        /// </summary>
        public const short HRestTimesCol = 8;
        /// <summary>
        /// 表格-表体-加班时间
        /// </summary>
        public const short HTimesCol = 9;
        /// <summary>
        /// 表格-表体-实际时间
        /// </summary>
        public const short HRelTimesCol = 10;
        /// <summary>
        /// 表格-表体-备注
        /// </summary>
        public const short HRemarkCol = 11;
        /// <summary>
        /// 表格-表体-源单主内码
        /// </summary>
        public const short HSourceInterIDCol = 12;
        /// <summary>
        /// 表格-表体-源单子内码
        /// </summary>
        public const short HSourceEntryIDCol = 13;
        /// <summary>
        /// 表格-表体-源单单号
        /// </summary>
        public const short HSourceBillNoCol = 14;
        /// <summary>
        /// 表格-表体-源单类型
        /// </summary>
        public const short HSourceBillTypeCol = 15;
        /// <summary>
        /// 表格-表体-关联数量
        /// </summary>
        public const short HRelationQtyCol = 16;
        /// <summary>
        /// 表格-表体-关联金额
        /// </summary>
        public const short HRelationMoneyCol = 17;
        /// <summary>
        /// 表格-表体-行关闭人
        /// </summary>
        public const short HCloseManCol = 18;
        /// <summary>
        /// 表格-表体-关闭时间
        /// </summary>
        public const short HEntryCloseDateCol = 19;
        /// <summary>
        /// 表格-表体-手工关闭
        /// </summary>
        public const short HCloseTypeCol = 20;
        /// <summary>
        /// 表格-表体-子项内码
        /// </summary>
        public const short HEntryIDCol = 21;
        /// <summary>
        /// 当前单据的菜单ID
        /// </summary>
        public const string ModName = "2209";
        /// <summary>
        /// 加班申请单编辑
        /// </summary>
        public const string ModCaption = @"加班申请单";
        /// <summary>
        /// 权限字符-浏览
        /// </summary>
        public const string ModRightName = @"Pay_OverApplyBill";
        /// <summary>
        /// 权限字符-编辑
        /// </summary>
        public const string ModRightNameEdit = @"Pay_OverApplyBill_Edit";
        /// <summary>
        /// 权限字符-审核
        /// </summary>
        public const string ModRightNameCheck = @"Pay_OverApplyBill_Check";
        /// <summary>
        /// 权限字符-关闭
        /// </summary>
        public const string ModRightNameClose = @"Pay_OverApplyBill_Close";
        /// <summary>
        /// 权限字符-删除
        /// </summary>
        public const string ModRightNameDelete = @"Pay_OverApplyBill_Delete";
        /// <summary>
        /// 权限字符-作废
        /// </summary>
        public const string ModRightNameDrop = @"Pay_OverApplyBill_Drop";
        /// <summary>
        /// 权限字符-浏览金额
        /// </summary>
        public const string ModRightNameMoney = @"Pay_OverApplyBill_Money";
        /// <summary>
        /// 权限字符-浏览数量
        /// </summary>
        public const string ModRightNameQty = @"Pay_OverApplyBill_Qty";
        #endregion

        #region 窗体变量
        /// <summary>
        /// Holds the text editor of the cell being edited. It is hooked in
        /// grdMain_EditingControlShowing and unhooked and nulled in grdMain_CellEndEdit, and
        /// ProcessCmdKey reads its Text, so it is only meaningful while a cell is in edit mode.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Replaced by a fresh instance at the start of every save and filled from the screen. It
        /// also supplies BillType for new bill numbers and runs the duplicate bill-number check.
        /// </summary>
        public DAL.ClsPay_OverApplyBill BillNew = new DAL.ClsPay_OverApplyBill();//新单据
        /// <summary>
        /// The bill currently shown. Its omodel.HInterID is the key passed to edit, delete, check,
        /// close and void calls, and a new save copies the stored HInterID back into it.
        /// </summary>
        public DAL.ClsPay_OverApplyBill BillOld = new DAL.ClsPay_OverApplyBill();//老单据
        /// <summary>
        /// Set to true after any successful save, check, close, void or delete, and also after a
        /// failed delete.
        /// </summary>
        public bool BillChange=false;//标记单据内容改变
        /// <summary>
        /// Read by Sub_OperStatus to set the toolbar, by timer1_Tick to choose between showing and
        /// adding a bill, and by Sub_SaveBill to choose between AddBill and ModifyBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;//标记单据状态
        public long KeyID =0;//被传入的单据内码，主要用于浏览状态
        /// <summary>
        /// False in browse state and true in add or edit state. Sub_GridKey and grdMain_CellLeave
        /// return at once while it is false, and it is passed to Xt_BaseBillFun.AllowEdit when a
        /// cell starts editing.
        /// </summary>
        public bool grdStatus = false;//控制表格是否允许交互
        //统计表格-------------------------------------------
         //必须实例化类
        private Pub_Class.ClsGridViewSum oSumGrid = new ClsGridViewSum(); 
        //辅助控件-------------------------------------------
        private gregn6Lib.GridppReport Report;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton bc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Enabled for new and copied bills so the generated number can be changed, and disabled in
        /// Sub_EditBill so an existing bill keeps its number.
        /// </summary>
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label txtHMaker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtHUpDateDate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label txtHUpDater;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtHCloseDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label txtHCloseMan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label txtHCheckDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label txtHChecker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label txtHMakeDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label txtHDeleteDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtHDeleteMan;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Enabled at construction and disabled on its first tick, so its handler runs once after
        /// the form has loaded.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private Label label9;
        private GroupBox gbUp;
        private Label label10;
        /// <summary>
        /// One calendar dialog is shared by the begin-time and end-time columns. Sub_GridKey
        /// presets its sDate before ShowDialog and only uses SelectionStart when isSelected is
        /// true.
        /// </summary>
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();
        private ToolStripButton fz;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tc;
        private TextBox txtHRemark;
        private Label label20;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Shows the checked, closed or voided stamp image that Sub_OperStatus loads; it is hidden
        /// for unchecked bills and in add or edit state.
        /// </summary>
        private PictureBox pic1;
        private Label label5;
        /// <summary>
        /// The box shows the group name, while its Tag holds the group's item ID as a string.
        /// Sub_AllowSave and Sub_SaveBill read the ID from the Tag, and clearing the text resets
        /// the Tag to "0".
        /// </summary>
        private TextBox txtHGroupID;
        private Button cmdHGroupID;
        private Button cmdHDeptID;
        private Panel panel1;
        private Panel panel3;
        private DataGridView grdMain;
        private DataGridView grdSum;
        private DataGridView grdPrint;
        private ToolStripButton set;
        private ToolStripButton dy;
        private TextBox txtHExplanation;
        private Label label18;
        private Button cmdHMangerID;
        private Label label1;
        /// <summary>
        /// Same name-and-Tag pairing as the group box; the Tag carries the supervisor's employee ID
        /// that is saved as HMangerID.
        /// </summary>
        private TextBox txtHMangerID;
        /// <summary>
        /// Same name-and-Tag pairing; the Tag carries the department ID. Sub_WriteInForm also sets
        /// it from source rows.
        /// </summary>
        private TextBox txtHDeptID;
        private Label label3;
        private TextBox txtHInnerBillNo;
        private ToolStripDropDownButton qt;
        private ToolStripMenuItem 关闭ToolStripMenuItem;
        private ToolStripMenuItem 反关闭ToolStripMenuItem;

        #endregion


        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem 审核ToolStripMenuItem;
        private ToolStripMenuItem 反审核ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem 作废ToolStripMenuItem;
        private ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        /// <summary>
        /// A time-only picker. Its ValueChanged handler, like the end-time picker's, pushes the
        /// begin and end times into the grid rows.
        /// </summary>
        private DateTimePicker dtpHBeginTime;
        private Label label6;
        private DateTimePicker dtpHEndTime;
        private Label label7;
        #region 窗体方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pay_OverApplyBill()
        {
            // Only builds the controls. Grid wiring happens in Load, and the first bill is shown
            // or created on the first timer tick.
            InitializeComponent();
        }

        /// <summary>
        /// 清空单据
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            // A cleared bill is prepared for entry, so the maker label shows the current user
            // while the date, checker, closer, voider and updater labels are blanked.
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
            // Rebuilds the detail grid from scratch, dropping every row value and resetting the
            // rest-flag checkbox cells.
            initGrid();
            
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        private void Sub_EditBill()
        {
            // Returns without a message of its own when the edit permission check fails; any
            // message comes from Security_Log.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            // The period check uses the header date, so a bill dated outside the current pay
            // period cannot be edited. The year and period values are discarded here and only used
            // when saving.
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr, @"提示");
                return;
            }
            //单据容错检查
            string sVouType = "";//单据类型
            // Re-reads the stored bill by its HInterID, so the checked and status tests below see
            // the database state rather than what the labels last showed.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sVouType))
            {
                MessageBox.Show(@"此单据有错误！",  @"提示");
                return;
            }
            
            //单据是不是已经被审核了
            if (this.BillOld.omodel.HChecker != "")
            {
                // A non-empty HChecker means the bill has been checked, and a checked bill cannot
                // be edited until it is unchecked.
                MessageBox.Show(@"此单据已经被审核，不允许修改", @"提示");
                return;
            }

            //单据是不是已锁定
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                // Any HBillStatus above 1 blocks editing, whatever the check state.
                MessageBox.Show(@"此单据处于不可编辑状态，不允许修改", @"提示");
                return;
            }
            //单据是否允许编辑
            if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld,ref sVouType))
            {
                // Fun_AllowEditBill writes its reason into sVouType, which then begins the
                // message.
                MessageBox.Show(sVouType + @"，不允许修改", @"提示");
                return;
            }
            // Switching to 编辑 before Sub_OperStatus is what unlocks the header group and sets
            // grdStatus so the grid accepts edits.
            this.BillStatus = ClsPub.Enum_BillStatus.编辑;
            Sub_OperStatus();
            // The updater label changes on screen only; Sub_SaveBill does not put it into the
            // model.
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // This must come after Sub_OperStatus, because that call enables the whole gbUp group,
            // including the bill-number box.
            txtHBillNo.Enabled = false;//单据号不允许修改

        }

        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            //判断权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                // Delete has its own permission string, separate from the edit permission.
                return;
            }

            // As with edit, a bill dated outside the current pay period cannot be deleted.
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr,  @"提示");
                return;
            }
            //单据容错检查
            string sVouType = "";//单据类型
            // Reloads the bill before the checks so the decision rests on stored values, not on
            // what is displayed.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sVouType))
            {
                MessageBox.Show(@"此单据有错误！",  @"提示");
                return;
            }

            //单据是不是已经被审核了
            if (this.BillOld.omodel.HChecker != "")
            {
                // Checked bills must be unchecked before they can be deleted.
                MessageBox.Show(@"此单据已经被审核，不允许删除", @"提示");
                return;
            }

            //单据是不是已锁定
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                // Any HBillStatus above 1 blocks deletion, matching the edit rule.
                MessageBox.Show(@"此单据处于不可删除状态，不允许删除", @"提示");
                return;
            }

            //单据是不是被其他单据调用
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld,ref sVouType))
            {
                // Fun_AllowDeleteBill fills sVouType with the reason, for example that other bills
                // refer to this one, as the comment above it states.
                MessageBox.Show(sVouType + @"，不允许删除", @"提示");
                return;
            }

            //提示是否删除
            if (MessageBox.Show(@"确定要删除当前单据？",  @"提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;

            //删除
            if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // DeleteBill fills ClsPub.sExeReturnInfo, which is shown as the reason.
                this.BillChange = true;//觉得删除失败也可能是已经被删除了
                MessageBox.Show(@"删除失败,原因:" + ClsPub.sExeReturnInfo,  @"提示");
                return;
            }

            // Confirmation is shown before the form moves on to a neighbouring bill.
            this.BillChange = true;
            MessageBox.Show(@"删除成功", @"提示");

            // A fresh BillOld is created, but txtHBillNo still shows the deleted bill's number, so
            // Sub_Next looks for the bill after it. If BillOld's HInterID is still 0 afterwards,
            // no next bill was loaded and Sub_Prev tries the one before. If that also fails, the
            // form is cleared.
            this.BillOld = new ClsPay_OverApplyBill();
            Sub_Next();
            if (this.BillOld.omodel.HInterID == 0) Sub_Prev();
            if (this.BillOld.omodel.HInterID == 0) Sub_ClearBill();
            // Browse state is set explicitly because Sub_ClearBill does not change BillStatus.
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            Sub_OperStatus();
        }



        private void bclk_Click(object sender, System.EventArgs e)
        {
            // Saves the grid's column layout under the form's Name. Closing the form does the
            // same.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row adding and removing go through oSumGrid, which Load wired to grdMain and the
            // totals grid grdSum.
            Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column layout stored under the form's Name.
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void Sub_AbandonBill()
        {
            // Only acts while a bill is being added or edited; in browse state the click does
            // nothing.
            if (this.BillStatus == ClsPub.Enum_BillStatus.新增 || 
                this.BillStatus == ClsPub.Enum_BillStatus.编辑)
            {
                if (MessageBox.Show(@"单据尚未保存,是否放弃？",  @"提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Abandoning reloads the first stored bill, which discards unsaved entries. If
                    // no bill exists, Sub_First starts a new one instead.
                    Sub_First();
                }
            }

        }

        /// <summary>
        /// The audit labels on panel2 have no border, so each form paint draws a one-pixel gray
        /// underline beneath every value label. The line runs along each label's bottom edge, for
        /// example from Left to Left+Width at Top+Height.
        /// </summary>
        private void Pay_OverApplyBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            //重写分割线
            Graphics MyGraphics = this.panel2.CreateGraphics();
            Pen MyPen = new Pen(Color.Gray);
            MyPen.Width = 1.0f;
            MyGraphics.DrawLine(MyPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            MyGraphics.DrawLine(MyPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));

            MyGraphics.DrawLine(MyPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            MyGraphics.DrawLine(MyPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            MyGraphics.DrawLine(MyPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            MyGraphics.DrawLine(MyPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

            MyGraphics.DrawLine(MyPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            MyGraphics.DrawLine(MyPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));

            MyGraphics.DrawLine(MyPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            MyGraphics.DrawLine(MyPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            MyPen.Dispose();
            MyGraphics.Dispose();
        }

        /// <summary>
        /// 重设控件大小及位置
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Must run before any grid helper: oSumGrid needs its main and totals grids set before
        /// initGrid, SetSumGrid or AddRow use it, and the first timer tick comes after Load.
        /// </summary>
        private void Pay_OverApplyBill_Load(object sender, EventArgs e)
        {
                //设置统计表格
                oSumGrid.NoCol = 1;
                // grdMain is the editable grid and grdSum is the single-row totals strip docked
                // below it; SetSumGrid calls keep the two aligned after scrolling, resizing and
                // edits.
                oSumGrid.ogrdMain = this.grdMain;
                oSumGrid.oGridsum = this.grdSum;
                // The caption replaces the title text set at construction.
                this.Text = ModCaption;
                this.lblCaption.Text = ModCaption;
        }

        private void Sub_First()
        {
            // Starts from a fresh BillOld so no key from the previous bill affects the lookup of
            // the first one.
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            this.BillOld = new DAL.ClsPay_OverApplyBill();
            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // An empty bill table leads straight into a new bill, which still requires the
                // edit permission.
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Previous and next are found relative to the bill number shown in txtHBillNo, not to
        /// BillOld's key.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            // BillStatus is set to 浏览 before the lookup, and when no earlier bill exists nothing
            // else changes on screen.
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }


        private void Sub_Next()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            // Same lookup as Sub_Prev, searching forward from the displayed bill number.
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.浏览;
            // Like Sub_First, this starts from a fresh BillOld. When no bill exists nothing is
            // shown and no new bill is started.
            this.BillOld = new DAL.ClsPay_OverApplyBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Check and uncheck share the check permission string, so one right allows both.
        /// </summary>
        private void Sub_CheckBill()
        {
            //判断权限
            if (!ClsPub.Security_Log(Pay_OverApplyBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            // The period test here also uses the header date picker, not a stored date.
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr, @"提示");
                return;
            }
            //单据审核条件检查
            string sVouType = "";//单据类型
            // Unlike edit and delete, the rule check uses BillOld as last loaded, without a
            // ShowBill re-read first.
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld,ref sVouType))
            {
                MessageBox.Show(sVouType + @"，不允许审核",  @"提示");
                return;
            }
            //单据审核
            if (!this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                // On failure the message shows the reason CheckBill wrote to sExeReturnInfo, and
                // nothing is refreshed.
                MessageBox.Show(@"审核失败!原因:" + ClsPub.sExeReturnInfo,  @"提示");
                return;
            }
            this.BillChange = true;//有审核单据
            // The refresh matters because Sub_OperStatus derives the checked state from the label
            // texts.
            Sub_ShowBill();
        }

        /// <summary>
        /// Reverses a check after the same permission and period gates as Sub_CheckBill.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //判断权限
            if (!ClsPub.Security_Log(Pay_OverApplyBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr, @"提示");
                return;
            }

            //单据审核条件检查
            string sVouType = "";//单据类型
            // Fun_AllowAbandonCheckBill decides whether the bill may be unchecked and returns the
            // reason in sVouType.
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref sVouType))
            {
                MessageBox.Show(sVouType + @"，不允许反审核", @"提示");
                return;
            }

            //单据反审核
            if (!this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(@"反审核失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
                return;
            }
            this.BillChange = true;//有反审核单据
            Sub_ShowBill();
        }

        /// <summary>
        /// Closing uses its own close permission string; reopening in Sub_Cancel uses the same one.
        /// </summary>
        private void Sub_CloseBill()
        {
            //判断权限
            if (!ClsPub.Security_Log(Pay_OverApplyBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr,  @"提示");
                return;
            }

            //单据关闭条件检查
            string sVouType = "";//单据类型
            // Fun_AllowCloseBill decides whether the bill may be closed and reports why not in
            // sVouType.
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref sVouType))
            {
                MessageBox.Show(sVouType + @"，不允许关闭", @"提示");
                return;
            }

            //单据关闭
            if (!this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(@"关闭失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
                return;
            }
            this.BillChange = true;//有关闭单据
            // After a close the close-man label is filled, which Sub_OperStatus turns into the
            // closed stamp and locked buttons.
            Sub_ShowBill();
        }

        /// <summary>
        /// Reopens a closed bill by calling CancelClose; it is reached from the 反关闭 menu item.
        /// </summary>
        private void Sub_Cancel()
        {
            //判断权限
            if (!ClsPub.Security_Log(Pay_OverApplyBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr,  @"提示");
                return;
            }

            //单据恢复条件检查
            string sVouType = "";//单据类型
            // Fun_AllowCancelBill holds the rule for reopening a closed bill.
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref sVouType))
            {
                MessageBox.Show(sVouType + @"，不允许恢复",  @"提示");
                return;
            }

            //单据恢复
            if (!this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(@"恢复失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
                return;
            }
            this.BillChange = true;//有恢复单据
            Sub_ShowBill();

        }

        /// <summary>
        /// Voids the bill under the drop permission; undoing a void in Sub_AbandonCancelltion uses
        /// the same right.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //判断权限
            if (!ClsPub.Security_Log(Pay_OverApplyBill.ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr, @"提示");
                return;
            }
            //单据作废条件检查
            string sVouType = "";//单据类型
            // Fun_AllowCancelltionBill decides whether the bill may be voided and sets sVouType to
            // the reason when it may not.
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld,ref sVouType))
            {
                MessageBox.Show(sVouType + @"，不允许作废",  @"提示");
                return;
            }

            //单据作废
            if (!this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(@"作废失败!原因:" + ClsPub.sExeReturnInfo,  @"提示");
                return;
            }
            this.BillChange = true;//有作废单据
            // Once voided, the delete-man label is filled, and Sub_OperStatus then disables
            // editing, saving and checking regardless of the check state.
            Sub_ShowBill();
        }

        /// <summary>
        /// Restores a voided bill to normal after the drop permission and period gates.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //判断权限
            if (!ClsPub.Security_Log(Pay_OverApplyBill.ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr, @"提示");
                return;
            }

            //单据撤销作废条件检查
            string sVouType = "";//单据类型
            // Fun_AllowAbandonCancelltionBill decides whether the void may be undone.
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld,ref sVouType))
            {
                MessageBox.Show(sVouType + @"，不允许恢复正常", @"提示");
                return;
            }

            //单据撤销作废
            if (!this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(@"作废失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
                return;
            }
            this.BillChange = true;//有撤销作废单据
            Sub_ShowBill();
        }
        #endregion

        #region 事件响应
        /// <summary>
        /// The toolbar handlers below only forward to the Sub_ methods, which hold all checks.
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

        #region 私有属性
        /// <summary>
        /// Locks or unlocks only the header group as a whole and recolors the grid. Whether grid
        /// cells accept edits is controlled separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            //左侧表头控件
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

        /// <summary>
        /// Copies by keeping the displayed header and grid contents and switching to 新增. Saving
        /// then goes through AddBill and creates a new record, because Sub_SaveBill does not carry
        /// BillOld's HInterID over in 新增 state.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.新增;
            Sub_OperStatus();
            // A new bill number is generated so the copy does not collide with the source bill's
            // number in the duplicate check at save time.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            // The audit labels are reset so the copy shows the current user as maker and carries
            // none of the source bill's close, void or update marks.
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text="";
            txtHUpDateDate.Text="";
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the startup work run exactly once.
            timer1.Enabled = false;
            //界面控件位置
            Sub_ControlLocation();
            //如果是传过来已经存在的单据
            if (this.BillStatus == ClsPub.Enum_BillStatus.浏览)
            {
                // A caller that set BillStatus to 浏览 and loaded BillOld before showing the form
                // gets that bill displayed; any other status starts a new bill.
                Sub_ShowBill();
            }
            else//直接增加一张单据
            {
                Sub_AddBill();
                // Realigns the totals grid with the freshly initialised main grid.
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
                
            }
        }

        private void Pay_OverApplyBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.新增;
            // The column layout is saved on every close, whether or not a bill was saved.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        /// <summary>
        /// 增加单据
        /// </summary>
        private void Sub_AddBill()
        {
            //判断权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            // Both bill objects are replaced, so a later save in 新增 state does not carry an old
            // HInterID or old detail rows.
            this.BillNew = new DAL.ClsPay_OverApplyBill();
            this.BillOld = new DAL.ClsPay_OverApplyBill();
            this.BillStatus = ClsPub.Enum_BillStatus.新增;
            //控制按钮的状态
            Sub_OperStatus();
            // Clearing comes after Sub_OperStatus has unlocked the header, and the bill number is
            // generated after clearing so the clear cannot blank it.
            Sub_ClearBill();
            // CreateBillCode uses BillNew.BillType to produce the next bill number; any failure
            // text goes to sExeReturnInfo.
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;//自动生成的单据号可以编辑状态  手动生成的单据号状态下不允许编辑
            this.txtHBillNo.Focus();//新增一张单据  需要光标停留在单据头第一个录入框txt1
        }

        /// <summary>
        /// 控制按钮，菜单等状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Browse state derives checked, closed and voided status from the texts of
            // txtHChecker, txtHCloseMan and txtHDeleteMan, not from BillOld, so those labels must
            // hold current values before this runs.
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.浏览:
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
                    //判断是否审核
                    //未审状态
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;

                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                        //已审状态
                    else
                        if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;

                            this.pic1.Visible = true;
                            // Image.FromFile reads the stamp from the Pic folder under
                            // ClsPub.AppPath and throws if the file is missing.
                            if (this.pic1.Image != null) this.pic1.Image.Dispose();
                            this.pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                    //已关闭状态
                        else
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;

                            this.pic1.Visible = true;
                            if (this.pic1.Image != null) this.pic1.Image.Dispose();
                            this.pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                        }

                    //判断单据是否作废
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
                        if (this.pic1.Image != null) this.pic1.Image.Dispose();
                        this.pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }


                    //让文本框不可编辑
                    Sub_LrtextStatus(false);
                    //锁定Grid         
                    this.grdStatus = false;
                    break;

                // New and edit states set the same controls: navigation, new, edit, delete, check
                // and copy are off, so unsaved entries can only leave through save, abandon or
                // exit.
                case ClsPub.Enum_BillStatus.新增:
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
                    //让文本框可编辑
                    Sub_LrtextStatus(true);
                    //让表格可编辑
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    pic1.Image = null;

                    break;
                // Edit state mirrors 新增 exactly; the two differ only in how Sub_SaveBill persists
                // the bill.
                case ClsPub.Enum_BillStatus.编辑:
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
                    //让文本框可编辑
                    Sub_LrtextStatus(true);
                    //让表格可编辑
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    pic1.Image = null;

                    break;
            }

        }
        /// <summary>
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            if (oDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = oDept.omodel.HName;
                this.txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";
            }
            if (oGroup.GetInfoByID(BillOld.omodel.HGroupID))
            {
                this.txtHGroupID.Text = oGroup.omodel.HName;
                this.txtHGroupID.Tag = oGroup.omodel.HItemID.ToString();
            }
            else
            {
                this.txtHGroupID.Text = "";
            }
            if (oEmp.GetInfoByID(BillOld.omodel.HMangerID))
            {
                this.txtHMangerID.Text = oEmp.omodel.HName;
                this.txtHMangerID.Tag = oEmp.omodel.HItemID.ToString();
            }
            else
            {
                this.txtHMangerID.Text = "";
            }
            this.txtHBillNo.Text = BillOld.omodel.HBillNo;
            this.dtpHDate.Value = BillOld.omodel.HDate;
            this.txtHRemark.Text = BillOld.omodel.HRemark;
            this.dtpHBeginTime.Value = BillOld.omodel.HBeginTime;
            this.dtpHEndTime.Value = BillOld.omodel.HEndTime;
            this.txtHExplanation.Text = BillOld.omodel.HExplanation;
            this.txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            this.txtHMaker.Text = BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            this.txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            this.txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            this.txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            this.txtHUpDater.Text = BillOld.omodel.HUpDater;
            this.txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            int i = 0;
            foreach (Model.ClsPay_OverApplyBillSub m in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                    grdMain.Rows.Add();
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HEmpIDCol].Value = m.HEmpID.ToString();
                if (oEmp.GetInfoByID(m.HEmpID))
                {
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
                grdMain.Rows[i].Cells[HBTimesCol].Value = m.HBTimes.ToString();
                grdMain.Rows[i].Cells[HETimesCol].Value = m.HETimes.ToString();
                grdMain.Rows[i].Cells[HRestFlagCol].Value = m.HRestFlag;
                grdMain.Rows[i].Cells[HRestTimesCol].Value = m.HRestTimes.ToString();
                grdMain.Rows[i].Cells[HTimesCol].Value = m.HTimes.ToString();
                grdMain.Rows[i].Cells[HRelTimesCol].Value = m.HRelTimes.ToString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = m.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = m.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = m.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = m.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = m.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = m.HRelationQty.ToString();
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = m.HRelationMoney.ToString();
                grdMain.Rows[i].Cells[HCloseManCol].Value = m.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = m.HEntryCloseDate.ToShortDateString();
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = m.HCloseType;
                grdMain.Rows[i].Cells[HEntryIDCol].Value = m.HEntryID.ToString();
                i++;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// 保存前数据判断
        /// </summary>
        private bool Sub_AllowSave()
        {
            // Group, department and supervisor are tested in that order through the IDs in their
            // Tags, so a name typed without picking from a list still counts as not selected.
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！",  @"提示");
                return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！",  @"提示");
                return false;
            }
            if (ClsPub.isLong(txtHMangerID.Tag) == 0)
            {
                MessageBox.Show("主管没有选择！",  @"提示");
                return false;
            }
            // IsExistBillNo is given the current status and BillOld's HInterID along with the
            // trimmed number, so the duplicate test can tell a new bill from the one being edited.
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！",  @"提示");
                return false;
            }
            // At least one row must have an employee ID; IsNullRow judges emptiness by the hidden
            // employee-ID column alone.
            bool tag = false;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                { tag = true;break; }
            }
            if (!tag)
            {
                MessageBox.Show("表体明细行不存在！请录入！",  @"提示");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        /// <returns></returns>
        private bool Sub_SaveBill()
        {
            ClsPay_OverApplyBillSub oModelSub = new ClsPay_OverApplyBillSub();
            // Saving requires the edit permission, the same right that opening the edit and new
            // modes require.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return false;
            }
            // The period is computed from the header date before anything else, because iYear and
            // iPeriod are stored into the bill as HYear and HPeriod.
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            //核算期间
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value,ref iYear,ref iPeriod,ref sErr))
            {
                //2000/01/01不在当前会计期间
                MessageBox.Show(sErr,  @"提示");
                return false;
            }
            // BillNew is rebuilt for every attempt, so detail rows from an earlier failed save are
            // not carried into this one.
            this.BillNew = new ClsPay_OverApplyBill();
            this.lblCaption.Focus();
            //保存前数据判断
            if (!Sub_AllowSave()) return false;

            // Edit and 新编 states reuse the stored bill's HInterID so ModifyBill targets the same
            // record; in 新增 state the key is left to AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.编辑)//当前处于编辑状态的表单要把表头内码传给新表单
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.新编)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // The three IDs come from the Tags that the pickers set, already confirmed nonzero by
            // Sub_AllowSave.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            BillNew.omodel.HBeginTime = ClsPub.isDate(dtpHBeginTime.Value);
            BillNew.omodel.HEndTime = ClsPub.isDate(dtpHEndTime.Value);


            BillNew.DetailColl = new List<ClsPay_OverApplyBillSub>();
            // Only rows with a nonzero employee ID become detail lines. HEntryID is the grid row
            // index plus one, so gaps stay: if only rows 0 and 2 hold employees, their entry IDs
            // are 1 and 3.
            for (int sRow = 0; sRow <= grdMain.RowCount - 1; sRow++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value) != 0)
                {
                    ClsPay_OverApplyBillSub oModelSub1 = new ClsPay_OverApplyBillSub();
                    oModelSub1.HEntryID = sRow + 1;
                    oModelSub1.HRemark = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HRemarkCol].Value);
                    oModelSub1.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[sRow].Cells[HSourceInterIDCol].Value);
                    oModelSub1.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[sRow].Cells[HSourceEntryIDCol].Value);
                    oModelSub1.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HSourceBillTypeCol].Value);
                    oModelSub1.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HSourceBillNoCol].Value);
                    oModelSub1.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[sRow].Cells[HRelationQtyCol].Value);
                    oModelSub1.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[sRow].Cells[HRelationMoneyCol].Value);
                    oModelSub1.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HCloseManCol].Value);
                    oModelSub1.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[sRow].Cells[HEntryCloseDateCol].Value);
                    oModelSub1.HCloseType = ClsPub.isBool(this.grdMain.Rows[sRow].Cells[HCloseTypeCol].Value);
                    oModelSub1.HEmpID = ClsPub.isLong(this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value);
                    oModelSub1.HBTimes = ClsPub.isDate(this.grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                    oModelSub1.HETimes = ClsPub.isDate(this.grdMain.Rows[sRow].Cells[HETimesCol].Value);
                    oModelSub1.HRestFlag = ClsPub.isBool(this.grdMain.Rows[sRow].Cells[HRestFlagCol].Value);
                    oModelSub1.HRestTimes = ClsPub.isSingle(this.grdMain.Rows[sRow].Cells[HRestTimesCol].Value);
                    // Each of the three minute values is checked as the row is read. The first
                    // negative value stops the whole save with a 1-based row number, before
                    // AddBill or ModifyBill is called, so nothing is stored.
                    if (oModelSub1.HRestTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(sRow + 1) + "行，午休时间不能小于0");
                        return false;
                    }
                    oModelSub1.HTimes = ClsPub.isSingle(this.grdMain.Rows[sRow].Cells[HTimesCol].Value);
                    if (oModelSub1.HTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(sRow + 1) + "行，加班时间不能小于0");
                        return false;
                    }
                    // The actual time becomes negative when the rest minutes exceed the overtime
                    // minutes, for example 60 overtime minus 90 rest gives -30, and that row
                    // blocks the save.
                    oModelSub1.HRelTimes = ClsPub.isSingle(this.grdMain.Rows[sRow].Cells[HRelTimesCol].Value);
                    if (oModelSub1.HRelTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(sRow + 1) + "行，实际时间不能小于0");
                        return false;
                    }
                    BillNew.DetailColl.Add(oModelSub1);
                }
            }

            bool IsSuccess = false;
            // Only 新增 inserts; every other status, including 新编, goes through ModifyBill with the
            // HInterID set above.
            if (BillStatus == ClsPub.Enum_BillStatus.新增)
            {
                IsSuccess = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                IsSuccess = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (IsSuccess)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(),  @"提示");
                
                // A new bill takes its HInterID from BillNew after AddBill and is then redisplayed
                // through Sub_ShowBill. An edited bill stays on screen as entered.
                if (BillStatus == ClsPub.Enum_BillStatus.新增)//新增模式状态先加载一个新增窗体再去重写页面控件    定位模式状态时再去直接填充控件
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.编辑)
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览;
                }

                //控制按钮的状态
                Sub_OperStatus();
          
                // The caller gets true only after the status has returned to 浏览 and the buttons
                // are reset.
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo,  @"提示");
                return false;
            }
        }
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void initGrid()
        {

            // The 22 columns match the constants from HTagCol (0) through HEntryIDCol (21); adding
            // a column means raising this count and adding a constant.
            grdMain.ColumnCount = 22;
            // The layout helper is keyed by the form's Name, the same key used to save and restore
            // column widths and hidden columns.
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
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

            // The tag, entry-ID and employee-ID columns are hidden but still hold the values used
            // by saving, IsNullRow and the lookups.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            // The list is built from the constants, so it follows any renumbering; with the
            // current values it reads "3,5,6,7,8,9,10,11".
            string sNumCol = HEmpNumberCol.ToString() + ","
                + HBTimesCol.ToString() + ","
                + HETimesCol.ToString() + ","
                + HRestFlagCol.ToString() + ","
                + HRestTimesCol.ToString() + ","
                + HTimesCol.ToString() + ","
                + HRelTimesCol.ToString() + ","
                + HRemarkCol.ToString();

            // The second list currently reads "8,9,10", which are the rest, overtime and actual
            // minute columns.
            string sNumCol1 = HRestTimesCol.ToString() + ","
                + HTimesCol.ToString() + ","
                + HRelTimesCol.ToString();

            Xt_BaseBillFun.initGridLast(sNumCol, sNumCol1, oSumGrid);

            //行前CheckBox
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                //行前CheckBox
                DataGridViewCheckBoxCell CheckBoxRow = new DataGridViewCheckBoxCell();
                CheckBoxRow.ThreeState = false;//true时有三种状态，可以为空
                CheckBoxRow.Value = 0;
                CheckBoxRow.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[HRestFlagCol] = CheckBoxRow;
            }
        }

        /// <summary>
        /// Only sTag 0 does any work: it derives both minute columns from the row's begin and end
        /// times.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                Double ss = 0;
                Double sk = 0;

                DateTime t1 = ClsPub.isDate(grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                DateTime t2 = ClsPub.isDate(grdMain.Rows[sRow].Cells[HETimesCol].Value);

                // Overtime is end minus begin in minutes, and actual is that minus the rest
                // minutes. For example, 18:00 to 20:30 gives 150, and with 30 rest minutes gives
                // 120. Both are written as strings, and an end before the begin gives negative
                // values that Sub_SaveBill rejects.
                TimeSpan difT = t2.Subtract(t1);
               grdMain.Rows[sRow].Cells[HTimesCol].Value=difT.TotalMinutes.ToString();

                sk = difT.TotalMinutes - ClsPub.isDoule(grdMain.Rows[sRow].Cells[HRestTimesCol].Value);
                grdMain.Rows[sRow].Cells[HRelTimesCol].Value = sk.ToString();
            }
            else
            {
                ;
            }

        }
        /// <summary>
        /// 单元格判断
        /// </summary>
        /// <param name="oCell">单元格</param>
        /// <returns></returns>
        public bool CheckGridCell(Cell oCell)
        {
            //重新计算
            int i = oCell.Row;
            int j = oCell.Col;

                oSumGrid.EditStatus = false;
            return true;
        }
        //检查明细行的正确性
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();

            //检查数量列
            int j = 0;
            return true;
        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)//这里要用到EDIT控件
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            // Keys are ignored in browse state, so F7 lookups cannot change a stored bill's rows.
            if (!grdStatus) return;
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // F7 opens a picker that depends on the current column: employee code, begin time
                // or end time.
                case (Int32)Keys.F7:
                    switch (sCol)
                    {
                        case (Int32)HEmpNumberCol:
                            oView.WherePart = "";
                            // After a pick, ID, code and name are filled, and the header begin and
                            // end times are applied to this row only. Setting the editor's text to
                            // the code keeps the value committed at the end of editing equal to
                            // the picked code.
                            if (oView.RefreshView())
                            {
                                if (oView.GetInfoByID(((ClsGy_Base_View)oView).oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = ((ClsGy_Base_Model)oView.omodel).HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = ((ClsGy_Base_Model)oView.omodel).HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = ((ClsGy_Base_Model)oView.omodel).HName;
                                    ClsPub_BLL.SetGridDateTime(this.dtpHBeginTime.Value, this.dtpHEndTime.Value, this.grdMain, HEmpIDCol, 
                                        sRow, HBTimesCol, HETimesCol);
                                    oEdit.Text = ((ClsGy_Base_Model)oView.omodel).HNumber;
                                }
                                else
                                {
                                    // When the pick is cancelled or the employee cannot be read,
                                    // the row's ID, code and name are cleared, so IsNullRow treats
                                    // the row as empty and saving skips it.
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
                        case (Int32)HBTimesCol:
                            // Only the date part, in short date format, is written back to the
                            // cell and the editor.
                            oSelectDate.sDate = ClsPub.isDate(this.grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected)
                            {
                                this.grdMain.Rows[sRow].Cells[HBTimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }

                            break;
                        case (Int32)HETimesCol:
                            oSelectDate.sDate = ClsPub.isDate(this.grdMain.Rows[sRow].Cells[HETimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected)
                            {
                                this.grdMain.Rows[sRow].Cells[HETimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }

                            break;
                        default:
                            break;
                    }

                    break;
                case (Int32)Keys.F6:
                   
                    break;
                default:
                    break;
            }


        }

        private bool IsNullRow(int Row)
        {
           // Row emptiness is judged by the hidden employee-ID column only, the same column the
           // save loop tests.
           return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // AllowEdit returning true means the edit is refused, so the cell stays read-only for
            // this attempt.
            int sCol=grdMain.CurrentCell.ColumnIndex ;
            bool tag = Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, sCol);
            if (tag)
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling shifts the main grid, so the totals grid is realigned and the current row
            // redisplayed.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Minutes are recomputed for the edited row whichever of its columns changed.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // The KeyDown handler is removed when editing ends; otherwise each later
                // EditingControlShowing, which adds it again, would stack another handler and F7
                // would run once per stacked handler.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // Only text-box editors are hooked, so the checkbox cells of the rest-flag
                    // column get no F7 handling.
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key with the current row and column so Sub_GridKey can choose the
            // lookup.
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }



        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }


        private void yl_Click(object sender, EventArgs e)
        {
            // Preview and print first ask for a report template; only on OK is the report set up
            // from the chosen template.
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Header values go into report fields by name; the supervisor box feeds the 职员 field.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("职员").AsString = this.txtHMangerID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Detail rows are copied to the report through grdPrint, with HEmpIDCol passed as the
            // key column.
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, HEmpIDCol);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog, with no report produced afterwards.
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                // Printing follows the same template choice as preview but sends the report to the
                // printer.
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet myds = new DataSet();
            ClsCN OCN = new ClsCN();
            // Changelock is held for the whole bulk fill and released before the totals grid is
            // realigned.
            this.oSumGrid.Changelock = true;
            //清空控件
            initGrid();

            int flag = -1;
            foreach (DBUtility.BillSelect oModel in oList)
            {
                if (oModel.BillType == "3708")//计划排产单
                {
                    flag = flag + 1;
                    grdMain.Rows.Add();
                    Application.DoEvents();

                    myds = OCN.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + oModel.BillMainID.ToString() + " and hsubid=" + oModel.BillSubID.ToString(), "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(myds.Tables[0], flag);
                    Application.DoEvents();
                }

            }
            this.oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);

        }
        private void Sub_WriteInForm(DataTable oTable, int i)
        {

            // The header department is overwritten from each source row, so after several rows the
            // last one's department remains.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();//部门
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            // Only row 0 of the source table is read for the target grid row i.
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[HBTimesCol].Value = ClsPub.isDate(oTable.Rows[0]["开始时间"]);
            grdMain.Rows[i].Cells[HETimesCol].Value = ClsPub.isDate(oTable.Rows[0]["结束时间"]);
            grdMain.Rows[i].Cells[HRestFlagCol].Value = ClsPub.isBool(oTable.Rows[0]["午休标记"]);
            grdMain.Rows[i].Cells[HRestTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["午休时间"]);
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["加班时间"]);
            grdMain.Rows[i].Cells[HRelTimesCol].Value = ClsPub.isSingle(oTable.Rows[0]["实际时间"]);
            
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            ClsGy_Group_View oView = new ClsGy_Group_View();
            // A pick sets the group name and ID Tag and then reloads the group's employees into
            // the grid. Cancelling clears the text, and the TextChanged handler then resets the
            // Tag to "0".
            if (oView.RefreshView())
            {
                this.txtHGroupID.Text =((ClsGy_Base_View)oView).oModel.HName;
                this.txtHGroupID.Tag = ((ClsGy_Base_View)oView).oModel.HItemID.ToString();
                Sub_LoadEmployee();
            }
            else
            {
                txtHGroupID.Text = "";
               
            }
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHGroupID.Text.Trim() == "")
            {
                // Keeps the Tag consistent with the text: an emptied box always means no group,
                // which Sub_AllowSave rejects.
                txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsGy_Department_View oView = new ClsGy_Department_View();
            // Same pattern as the group picker but without any grid reload.
            if (oView.RefreshView())
            {
                this.txtHDeptID.Text = ((ClsGy_Base_View)oView).oModel.HName;
                this.txtHDeptID.Tag = ((ClsGy_Base_View)oView).oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";

            }
        }



        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the department text resets its ID Tag, so a stale department cannot be
            // saved.
            if (this.txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            // The supervisor is picked from the employee list; its ID goes into the Tag.
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                this.txtHMangerID.Text = ((ClsGy_Base_View)oView).oModel.HName;
                this.txtHMangerID.Tag = ((ClsGy_Base_View)oView).oModel.HItemID.ToString();
            }
            else
            {
                txtHMangerID.Text = "";

            }
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the supervisor text resets its ID Tag.
            if (this.txtHMangerID.Text.Trim() == "")
            {
                txtHMangerID.Tag = "0";
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens a drop-down list placed by SetXY from the form, P1 and gbUp offsets of
            // the text box.
            if (e.KeyCode == Keys.Return)
            {
                int sX = 0, sY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref sX, ref sY);
                ClsBaseDownSelect.SetTextByDept(txtHDeptID, sX, sY);
            }
        }

        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int sX = 0, sY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref sX, ref sY);
                ClsBaseDownSelect.SetTextByGroup(txtHGroupID, sX, sY);
                // The employee reload runs on every Enter, even if the group did not change, so it
                // may ask again whether to overwrite the rows.
                Sub_LoadEmployee();
            }
        }

        private void txtHMangerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int sX = 0, sY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHMangerID, ref sX, ref sY);
                ClsBaseDownSelect.SetTextByEmployee(txtHMangerID, sX, sY);
            }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            bool IsSelect = false;
            // Enter is intercepted only while a grid cell is in edit mode. Returning true consumes
            // it, so the grid does not move to the next row; otherwise the base class handles the
            // key.
            if (keyData == Keys.Return)
            {
                if (this.grdMain.IsCurrentCellInEditMode)
                {
                    IsSelect = true;
                    int sheight = 40, swidth = 40;
                    // Estimates where to open the drop-down list. Starting from 40, it adds the
                    // heights of displayed rows from the current row down to row 1 and the widths
                    // of displayed columns from the current column down to column 1. For example,
                    // current row 3 with 23-pixel rows gives 40+69=109. At column 3, hidden
                    // columns 2 and 0 are skipped, so only columns 3 and 1 are added.
                    for (int i = this.grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (this.grdMain.Rows[i].Displayed)
                        {
                            sheight = sheight + this.grdMain.Rows[i].Height;
                        }
                    }
                    for (int i = this.grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                    {
                        if (this.grdMain.Columns[i].Displayed)
                        {
                            swidth = swidth + this.grdMain.Columns[i].Width;
                        }
                    }
                    int x = this.Location.X + grdMain.Location.X + swidth;
                    int y = this.Location.Y + grdMain.Location.Y + sheight + 35;  //注意无菜单时取2

                    // The typed editor text is copied into the cell first so the lookup below
                    // works on what the user entered.
                    if (EditingControl != null) grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                    string sValue = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    switch (grdMain.CurrentCell.ColumnIndex)
                    {
                        case HEmpNumberCol:
                            // SetGridByEmp resolves the typed value into the hidden employee-ID
                            // column. When an ID results, the employee is re-read so the code and
                            // name cells and the editor show the stored values.
                            ClsBaseDownSelect.SetGridByEmp(grdMain, sValue, grdMain.CurrentRow.Index, HEmpIDCol, x, y);
                            if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                            {
                                if (oView.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = ((ClsGy_Base_Model)oView.omodel).HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = ((ClsGy_Base_Model)oView.omodel).HName;
                                    EditingControl.Text= grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                    }
                

                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Sub_LoadEmployee()
        {
            //先判断grdMain
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", @"提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            DAL.ClsGy_Employee_View oView = new ClsGy_Employee_View();
            // initGrid wipes every row before the group's employees are written. Employee i goes
            // into row i, a row being added when the blank rows run out, and begin and end times
            // are not set.
            initGrid();
            int i = 0;
            if (oView.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (Model.ClsGy_Employee_Model oModel in oView.oEmpList)
                {
                    if (i >= grdMain.Rows.Count || i == grdMain.NewRowIndex) grdMain.Rows.Add();
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = oModel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = oModel.HName;
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oModel.HNumber;
                    i++;
                }
            }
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
            // The dialog edits the hidden-column settings stored under the form's Name, and
            // HideGridView then applies them to grdMain.
            BLL.Gy_GridView_Hide oFrm = new Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = this.grdMain;
            oFrm.ShowDialog();
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
        }

        private void dtpHBeginTime_ValueChanged(object sender, EventArgs e)
        {
            // Header time changes are pushed to all grid rows, but the minute columns are only
            // recomputed when a cell edit ends.
            ClsPub_BLL.SetGridDateTime(this.dtpHBeginTime.Value, this.dtpHEndTime.Value, this.grdMain, HEmpIDCol, 
                HBTimesCol, HETimesCol);
        }

        private void dtpHEndTime_ValueChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.SetGridDateTime(this.dtpHBeginTime.Value, this.dtpHEndTime.Value, this.grdMain, HEmpIDCol, 
                HBTimesCol, HETimesCol);
        }

    }
}
