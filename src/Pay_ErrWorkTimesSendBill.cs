/*
 * Edits one bill type in a Windows Forms window: header fields sit in gbUp, detail lines in
 * grdMain, and column totals in grdSum. BillOld holds the record loaded through the DAL class;
 * Sub_ShowBill reloads it by HInterID and copies its omodel and DetailColl into the controls.
 * Sub_SaveBill builds a fresh BillNew from the controls and calls AddBill or ModifyBill.
 * BillStatus (browse, add or edit) is read by Sub_OperStatus, which enables the toolbar buttons
 * and the header group, so each action ends with Sub_OperStatus or Sub_ShowBill. Check, close and
 * void actions each pass a rights or allow test, call the DAL, then refresh. Printing loads a
 * Grid++ template and feeds it from the header controls and the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DBUtility;
using grproLib;
using Pub_Class;
using SQLHelper;
using DAL;
using Model;
using ClsPub = Pub_Class.ClsPub;
namespace PayM
{
    public partial class Pay_ErrWorkTimesSendBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column indexes for grdMain, 0 to 24. initGrid sets ColumnCount to 25 to match them.
        /// Sub_ShowBill, Sub_SaveBill, Sub_GridKey and the print code all address cells through
        /// these constants, so a column added or moved must be changed here and in initGrid
        /// together.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEntryIDCol = 2;
        public const short HEmpIDCol = 3;
        public const short HEmpNumberCol = 4;
        public const short HEmpNameCol = 5;
        public const short HWorkTypeIDCol = 6;
        public const short HWorkTypeNumberCol = 7;
        public const short HWorkTypeNameCol = 8;
        public const short HPayMoneyCol = 9;
        public const short HBTimesCol = 10;
        public const short HETimesCol = 11;
        public const short HTimesCol = 12;
        public const short HRelTimesCol = 13;
        public const short HRelPayCol = 14;
        public const short HRemarkCol = 15;
        public const short HSourceInterIDCol = 16;
        public const short HSourceEntryIDCol = 17;
        public const short HSourceBillNoCol = 18;
        public const short HSourceBillTypeCol = 19;
        public const short HRelationQtyCol = 20;
        public const short HRelationMoneyCol = 21;
        public const short HCloseManCol = 22;
        public const short HEntryCloseDateCol = 23;
        public const short HCloseTypeCol = 24;

        /// <summary>
        /// ModName is passed as the bill type to the check-flow calls and to the message window.
        /// The ModRightName… strings are the right names handed to ClsPub.Security_Log.
        /// ModRightName is also the form's Name, and that Name keys the saved grid layout.
        /// </summary>
        public const string ModName = "2232";
        public const string ModCaption = "异常工时派工单";
        public const string ModRightName = "Pay_ErrWorkTimesSendBill";
        public const string ModRightNameEdit = "Pay_ErrWorkTimesSendBill_Edit";
        public const string ModRightNameCheck = "Pay_ErrWorkTimesSendBill_Check";
        public const string ModRightNameClose = "Pay_ErrWorkTimesSendBill_Close";
        public const string ModRightNameDelete = "Pay_ErrWorkTimesSendBill_Delete";
        public const string ModRightNameMoney = "Pay_ErrWorkTimesSendBill_Money";
        public const string ModRightNameQty = "Pay_ErrWorkTimesSendBill_Qty";

        /// <summary>
        /// Table name passed as the last argument to Xt_BillCheckFlowStatus and
        /// Xt_BillCheckFlowStatusback1.
        /// </summary>
        public string BillMain = "Pay_ErrWorkTimesSendBillMain";
        /// <summary>
        /// Set to true after every delete, check, close, void or save that reaches the DAL, so a
        /// caller holding this public form can tell that data changed.
        /// </summary>
        public bool BillChange = false;

        /// <summary>
        /// Current mode of the window. Sub_OperStatus and timer1_Tick branch on it, and
        /// Sub_SaveBill uses it to choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// Holds the bill being written. Sub_SaveBill replaces it on every save, so no detail lines
        /// carry over from an earlier attempt.
        /// </summary>
        public DAL.ClsPay_ErrWorkTimesSendBill BillNew = new DAL.ClsPay_ErrWorkTimesSendBill();
        /// <summary>
        /// Holds the bill on screen. Its omodel.HInterID is the key that Sub_ShowBill reloads and
        /// that every lifecycle action, msg_Click, js_Click and wg_Click act on.
        /// </summary>
        public DAL.ClsPay_ErrWorkTimesSendBill BillOld = new DAL.ClsPay_ErrWorkTimesSendBill();
        public long KeyID = 0;
        /// <summary>
        /// True only in add or edit mode, as set by Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave do nothing while it is false, and it is also passed to
        /// Xt_BaseBillFun.AllowEdit.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// Links grdMain to the totals grid grdSum. The Load handler wires it, and it is then
        /// passed to the row add/delete helpers, SetSumGrid and initGridLast.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// The text editor of the grid cell being edited. It is kept only between
        /// EditingControlShowing and CellEndEdit so that its KeyDown handler can be removed again.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        /// <summary>
        /// Rebuilt by Sub_SetReport each time a template is chosen, then previewed or printed by
        /// yl_Click or dy_Click.
        /// </summary>
        private GridppReport Report;
        private IContainer components;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton xz;
        private ToolStripButton xg;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton bc;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton fq;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton sz;
        private ToolStripButton syz;
        private ToolStripButton xyz;
        private ToolStripButton mz;
        private Label lblCaption;
        private Label label2;
        private TextBox txtHBillNo;
        private Panel P1;
        private Panel panel2;
        private Label txtHMaker;
        private Label label8;
        private Label txtHUpDateDate;
        private Label label23;
        private Label txtHUpDater;
        private Label label21;
        private Label txtHCloseDate;
        private Label label19;
        private Label txtHCloseMan;
        private Label label17;
        private Label txtHCheckDate;
        private Label label15;
        private Label txtHChecker;
        private Label label13;
        private Label txtHMakeDate;
        private Label label11;
        private Label txtHDeleteDate;
        private Label label25;
        private Label txtHDeleteMan;
        private Label label27;
        private Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private Label label9;

        private GroupBox gbUp;
        private Label label10;

        private ToolStripButton fz;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        private PictureBox pic1;
        private Panel panel1;
        private Panel panel3;
        private DataGridView grdMain;
        private DataGridView grdSum;
        private DataGridView grdPrint;
        private ToolStripButton set;
        private ToolStripButton dy;
        private Button cmdHGroupID;
        private Label label1;
        private TextBox txtHGroupID;
        private TextBox txtHSumRequestTimes;
        private TextBox txtHRemark;
        private Label label16;
        private Button cmdHDeptID;
        private Label label4;
        private TextBox txtHDeptID;
        private TextBox txtHInnerBillNo;
        private Label label22;
        private Button cmdHMangerID;
        private Label label3;
        private TextBox txtHMangerID;
        private TextBox txtHSumRelTimes;
        private Label label5;
        private TextBox txtHExplanation;
        private Label label24;
        private ComboBox cmbHSourceBillType;
        private Label label28;
        private Button cmdSourceBillNo;
        private TextBox textBox2;
        private Label label14;
        private TextBox txtHSourceEntryID;
        private TextBox txtHSourceBillType;
        private TextBox txtHSourceInterID;
        private TextBox txtHSourceBillNo;
        private Label label26;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton fj;
        private ComboBox cmbHType;
        private Label label6;
        private ToolStripButton msg;
        private Button cmdHPlanMan;
        private TextBox txtHPlanMan;
        private Label label31;
        private Button cmdHWorkShopEmp;
        private TextBox txtHWorkShopEmp;
        private Label label12;
        private Button cmdHWorkTypeID;
        private Label label7;
        private TextBox txtHWorkTypeID;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripDropDownButton qt;
        private ToolStripMenuItem 关闭ToolStripMenuItem;
        private ToolStripMenuItem 反关闭ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem 审核ToolStripMenuItem;
        private ToolStripMenuItem 反审核ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem 作废ToolStripMenuItem;
        private ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton js;
        private ToolStripButton wg;
        private TextBox txtHMaterModel;
        private Label label18;
        private TextBox txtHMaterName;
        private Label label20;
        private TextBox txtHMaterNumber;
        private Button cmdHMaterID;
        private Label label29;
        private TextBox txtHPlanQty;
        private Label label30;
        private TextBox txtHEmpID;
        private Button cmdHEmpID;
        private Label label32;
        private Button cmdHWorkShopID;
        private Label label33;
        private TextBox txtHWorkShopID;
        private DateTimePicker dtpHAccDate;
        private Label label34;
        public Pay_ErrWorkTimesSendBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Resets the window for a new or reloaded bill. The shared helper clears the header group,
        /// the audit labels are emptied with the maker set to the current user, and the grid is
        /// rebuilt.
        /// </summary>
        public void Sub_ClearBill()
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
            // initGrid resets the column count and headers and reapplies the saved layout, so
            // every reload starts with a clean grid.
            initGrid();
        }
        /// <summary>
        /// Switches the shown bill into edit mode after checking it against the database, not
        /// against what the screen shows.
        /// </summary>
        private void Sub_EditBill()
        {
            string sErr = "";
            // Reloads the record first so that a check or status change made elsewhere since it
            // was displayed is seen by the tests below.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty HChecker means the bill is checked. HBillStatus above 1 is refused as
            // well, before the shared allow test runs.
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

            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许修改", "提示");
                return;
            }

            // Sub_OperStatus enables gbUp and sets grdStatus, which lets header and grid input
            // through.
            BillStatus = ClsPub.Enum_BillStatus.ebsEdit;
            Sub_OperStatus();
            
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked while editing. Only add and copy enable it.
            txtHBillNo.Enabled = false;

        }

        /// <summary>
        /// Deletes the shown bill after a rights test, a fresh reload and the same checked/status
        /// tests as Sub_EditBill, then moves to a neighbouring bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            
            // Security_Log is called with ModRightNameEdit. A false result ends the delete with no
            // further message from this method.
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false)
            { 
                return;
            }
           
            string sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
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

            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许删除", "提示");
                return;
            }

            // Nothing is deleted unless the user confirms with OK.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // BillOld is replaced with an empty object. The HInterID == 0 tests below show
                // that a new object starts at zero, so a failed move leaves that value.
                BillOld = new DAL.ClsPay_ErrWorkTimesSendBill();
                // Sub_Next searches from txtHBillNo.Text, which still shows the deleted number. If
                // no next bill exists, Sub_Prev tries backwards. If both fail, the window is
                // cleared.
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {//说明直接删除了最后一张单据
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = ClsPub.Enum_BillStatus.ebsBrowse;
                Sub_OperStatus();
               
            }
        }

        /// <summary>
        /// Saves grdMain's current column layout under the form's Name. mrlk_Click restores the
        /// default layout for the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// Row insert and delete go through oSumGrid, so they act on grdMain and keep grdSum in
        /// step.
        /// </summary>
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
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Only has an effect in add or edit mode. On OK it drops the typed input by loading the
        /// first bill from the database. On Cancel the input stays as it is.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus ==ClsPub.Enum_BillStatus.ebsAdd || BillStatus == ClsPub.Enum_BillStatus.ebsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray underline below each audit label on panel2. Each line runs from
        /// the label's Left to Left+Width at y = Top+Height.
        /// </summary>
        private void Pay_ErrWorkTimesSendBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            Graphics g = this.panel2.CreateGraphics();
            Pen b = new Pen(Color.Gray);
            b.Width = 1;
            // For txtHMaker (Left 104, Top 14, 98×15) the line runs from (104,29) to (202,29).
            g.DrawLine(b, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(b, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));

            g.DrawLine(b, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(b, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            g.DrawLine(b, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(b, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

            g.DrawLine(b, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(b, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));

            g.DrawLine(b, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(b, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));

        }
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// oSumGrid must be linked to grdMain and grdSum before any helper that takes oSumGrid
        /// runs. The caption label and window title both show ModCaption.
        /// </summary>
        private void Pay_ErrWorkTimesSendBill_Load(object sender, System.EventArgs e)
        {
            // NoCol is 1, the same index as HSnoCol, whose header initGrid sets to 序号.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Loads the first bill into a fresh BillOld and shows it. If none can be loaded, the
        /// window starts a new bill instead, so it never stays in browse mode with nothing shown.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.ebsBrowse;
            BillOld = new DAL.ClsPay_ErrWorkTimesSendBill();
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
        /// Moves back from the number in txtHBillNo. If no previous bill is found, nothing is
        /// redisplayed, but BillStatus is still set to browse.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.ebsBrowse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Moves forward from the number in txtHBillNo. Sub_DeleteBill depends on it leaving
        /// HInterID unchanged when there is no next bill.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.ebsBrowse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Like Sub_First, but with no fallback. If no last bill loads, the screen keeps its
        /// current content.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.ebsBrowse;
            BillOld = new DAL.ClsPay_ErrWorkTimesSendBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the bill through the check-flow gate. Only a result of exactly 1 continues, and
        /// any other result returns with no message from this method.
        /// </summary>
        private void Sub_CheckBill()
        {
            int Result = ClsPub.Xt_BillCheckFlowStatus(BillOld.omodel.HInterID, BillOld.omodel.HBillNo, ModName, BillOld.omodel.HCheckFlowID, BillMain);
            if (Result != 1)
            {
                return;
            }
            // After a successful check the labels are updated locally, not reloaded.
            // Sub_OperStatus reads txtHChecker, so a non-blank checker disables edit and delete
            // and shows the Checked picture.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {

                BillChange = true;
                txtHChecker.Text = ClsPub.CurUserName;
                txtHCheckDate.Text = DateTime.Today.ToShortDateString();
                Sub_OperStatus();
            }

            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Reverses a check through Xt_BillCheckFlowStatusback1, which follows the same rule: only
        /// a result of 1 continues. Clearing txtHChecker makes Sub_OperStatus enable check, edit
        /// and delete again.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            int Result = ClsPub.Xt_BillCheckFlowStatusback1(BillOld.omodel.HInterID, BillOld.omodel.HBillNo, ModName, BillOld.omodel.HCheckFlowID, BillMain);
            if (Result != 1)
            {
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = "";
                txtHCheckDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Closes the bill after the ModRightNameClose rights test and Fun_AllowCloseBill. It then
        /// reloads via Sub_ShowBill so that the close labels come from the database and
        /// Sub_OperStatus shows the Closed picture.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许关闭", "提示");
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
        /// Reopens a closed bill. The rights test uses ModRightNameClose and the allow test is
        /// Fun_AllowCancelBill. A reload then clears the close labels on screen.
        /// </summary>
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复", "提示");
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
        /// Voids the bill after the ModRightNameDelete rights test. The reload fills txtHDeleteMan,
        /// and Sub_OperStatus then locks every edit action and shows the Deleted picture.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许作废", "提示");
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
        /// Undoes a void, using the same ModRightNameDelete right and then reloading so that the
        /// delete labels clear.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复正常", "提示");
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
        /// Toolbar click handlers. Each one only calls the matching Sub_ routine, so the rules live
        /// in those routines.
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
        /// Closing the window raises FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enabling gbUp turns all header input on or off at once, because its child controls
        /// follow its Enabled state. The grid colour shows the mode, while grid editing itself
        /// depends on grdStatus.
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
        /// <summary>
        /// Starts a new bill that keeps the header and grid values now on screen. Only the bill
        /// number and audit labels are reset, and BillOld still points at the source bill until the
        /// save.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.ebsAdd;
            Sub_OperStatus();
            // A new bill number is generated for BillNew.BillType and shown in an enabled, focused
            // box so that the user can change it.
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

        private void fz_Click(object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }
        /// <summary>
        /// Fires once: it disables itself on the first tick. In browse status it shows the bill
        /// whose ID is in BillOld; in any other status it starts a new bill. A caller can set these
        /// public fields before the form is shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.ebsBrowse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        /// <summary>
        /// Saves grdMain's column layout under the form's Name on every close, after setting
        /// BillStatus to add.
        /// </summary>
        private void Pay_ErrWorkTimesSendBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.ebsAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Starts an empty bill. Both bill objects are replaced so that BillOld.omodel.HInterID no
        /// longer refers to the last bill shown, which matters to Sub_AllowSave and msg_Click.
        /// </summary>
        private void Sub_AddBill()
        {

            BillNew = new DAL.ClsPay_ErrWorkTimesSendBill();
            BillOld = new DAL.ClsPay_ErrWorkTimesSendBill();

            BillStatus = ClsPub.Enum_BillStatus.ebsAdd;
            // Sub_OperStatus runs before Sub_ClearBill, so the header is already enabled when it
            // is cleared and the maker label is set.
            Sub_OperStatus();
            Sub_ClearBill();
            // The generated number stays editable. Sub_AllowSave later rejects it if IsExistBillNo
            // reports a duplicate.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Sets which buttons are enabled for the current BillStatus. In browse mode it also reads
        /// the checker, close and delete labels, not the model, so it must run after those labels
        /// are filled.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.ebsBrowse:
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

                    // No checker means the bill can be checked, edited and deleted.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        //审核
                        qsh.Enabled = false;
                        //反审核
                        xg.Enabled = true;
                        //修改
                        sc.Enabled = true;
                        //删除
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        // Reached when there is a checker but no close man: only the reverse check
                        // stays available, and the Checked picture is shown.
                        sh.Enabled = false;
                        //审核
                        qsh.Enabled = true;
                        //反审核
                        xg.Enabled = false;
                        //修改
                        sc.Enabled = false;
                        //删除
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Checked.jpg");

                    }
                    else
                    {
                        // Reached when both the checker and the close man are non-blank. Check and
                        // reverse check are both off, and the Closed picture is shown.
                        sh.Enabled = false;
                        //审核
                        qsh.Enabled = false;
                        //反审核
                        xg.Enabled = false;
                        //修改
                        sc.Enabled = false;
                        //删除
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Closed.jpg");
                    }
                    // A non-blank void man overrides the branches above. The bill is read-only
                    // whatever its check or close state, and the Deleted picture replaces any
                    // other.
                    if (this.txtHDeleteMan.Text.Trim() != "")
                    {
                        xg.Enabled = false;
                        //修改

                        sc.Enabled = false;
                        //删除
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        //审核
                        qsh.Enabled = false;
                        //反审核
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Deleted.jpg");
                    }
                    // Browse mode always disables the header group and sets grdStatus to false,
                    // which stops grid key handling.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and edit set the same buttons. Navigation, new, edit, delete, check and copy
                // are off, while save, abandon and row add/delete are on.
                case ClsPub.Enum_BillStatus.ebsAdd:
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
                case ClsPub.Enum_BillStatus.ebsEdit:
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

        //显示单据
        public void Sub_ShowBill()
        {
            // Reloads BillOld by its HInterID and copies it to the screen. The view objects turn
            // each stored ID into a display name, and the detail lines are written to grdMain row
            // by row.
            ClsIF_Department_View oDepartment_View = new ClsIF_Department_View();
            ClsIF_Group_View oGroup_View = new ClsIF_Group_View();
            ClsIF_Employee_View oEmployee_View = new ClsIF_Employee_View();
            ClsIF_Material_View oMaterial_View = new ClsIF_Material_View();
            ClsGy_ErrWorkPrice_View oErrWorkPrice_View = new ClsGy_ErrWorkPrice_View();
            // On a failed load the DAL message is shown and the screen is left unchanged, with
            // nothing cleared.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing happens only after a successful load. This also rebuilds the grid, so
            // earlier rows do not remain.
            Sub_ClearBill();
            // Each lookup fills the box only when the ID is found. Otherwise the box stays as
            // Sub_ClearBill left it, and Sub_AllowSave will then see a zero Tag.
            if (oDepartment_View.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oDepartment_View.omodel.HName;
                // Tag is set after Text. Setting Text raises the box's TextChanged handler at
                // once, so the ID stored in Tag comes after whatever that handler does.
                txtHDeptID.Tag = oDepartment_View.omodel.HItemID.ToString();
            }
            if (oDepartment_View.GetInfoByID(BillOld.omodel.HWorkShopID))
            {
                txtHWorkShopID.Text = oDepartment_View.omodel.HName;
                txtHWorkShopID.Tag = oDepartment_View.omodel.HItemID.ToString();
            }
            if (oGroup_View.GetInfoByID(BillOld.omodel.HGroupID))
            {
                txtHGroupID.Text = oGroup_View.omodel.HName;
                txtHGroupID.Tag = oGroup_View.omodel.HItemID.ToString();
            }
            if (oEmployee_View.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oEmployee_View.omodel.HName;
                txtHEmpID.Tag = oEmployee_View.omodel.HItemID.ToString();
            }
            if (oEmployee_View.GetInfoByID(BillOld.omodel.HMangerID))
            {
                txtHMangerID.Text = oEmployee_View.omodel.HName;
                txtHMangerID.Tag = oEmployee_View.omodel.HItemID.ToString();
            }
            // The material fills three boxes, with the ID kept only in the number box's Tag.
            // Sub_SaveBill reads HMaterID from that Tag.
            if (oMaterial_View.GetInfoByID(BillOld.omodel.HMaterID))
            {
                txtHMaterNumber.Text = oMaterial_View.omodel.HNumber;
                txtHMaterNumber.Tag = oMaterial_View.omodel.HItemID.ToString();
                txtHMaterName.Text = oMaterial_View.omodel.HName;
                txtHMaterModel.Text = oMaterial_View.omodel.HModel;
            }
            if (oErrWorkPrice_View.GetInfoByID(BillOld.omodel.HWorkTypeID))
            {
                txtHWorkTypeID.Text = oErrWorkPrice_View.omodel.HName;
                txtHWorkTypeID.Tag = oErrWorkPrice_View.omodel.HItemID.ToString();
            }
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            cmbHType.Text = BillOld.omodel.HType;
            txtHPlanMan.Text = BillOld.omodel.HPlanMan;
            txtHWorkShopEmp.Text = BillOld.omodel.HWorkShopEmp;
            txtHSumRequestTimes.Text = BillOld.omodel.HSumRequestTimes.ToString();
            txtHSumRelTimes.Text = BillOld.omodel.HSumRelTimes.ToString();
            txtHSourceInterID.Text = BillOld.omodel.HSourceInterID.ToString();
            txtHSourceEntryID.Text = BillOld.omodel.HSourceEntryID.ToString();
            txtHSourceBillNo.Text = BillOld.omodel.HSourceBillNo;
            txtHSourceBillType.Text = BillOld.omodel.HSourceBillType;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHMaker.Text = BillOld.omodel.HMaker;
            txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            txtHChecker.Text = BillOld.omodel.HChecker;
            txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            txtHUpDater.Text = BillOld.omodel.HUpDater;
            txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            // i is both the grid row and the index into DetailColl, so detail lines are shown in
            // collection order.
            int i = 0;
            foreach (Model.ClsPay_ErrWorkTimesSendBillSub m in BillOld.DetailColl)
            {
                // A row is added whenever i reaches the last existing row, so one spare row always
                // stays below the data. Starting from 1 row: at i=0, 0>=0 adds a second row; at
                // i=1, 1>=1 adds a third, and so on.
                if (i >= grdMain.RowCount - 1)
                    grdMain.Rows.Add();
                // The tag column holds "*" on each row filled from the database.
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HEmpIDCol].Value = m.HEmpID.ToString();
                if (oEmployee_View.GetInfoByID(m.HEmpID))
                {
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oEmployee_View.omodel.HNumber;
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = oEmployee_View.omodel.HName;
                }
                grdMain.Rows[i].Cells[HWorkTypeIDCol].Value = m.HWorkTypeID.ToString();
                if (oErrWorkPrice_View.GetInfoByID(m.HWorkTypeID))
                {
                    grdMain.Rows[i].Cells[HWorkTypeNumberCol].Value = oErrWorkPrice_View.omodel.HNumber;
                    grdMain.Rows[i].Cells[HWorkTypeNameCol].Value = oErrWorkPrice_View.omodel.HName;
                }
                grdMain.Rows[i].Cells[HPayMoneyCol].Value = m.HPayMoney.ToString();
                grdMain.Rows[i].Cells[HBTimesCol].Value = m.HBTimes.ToString();
                grdMain.Rows[i].Cells[HETimesCol].Value = m.HETimes.ToString();
                grdMain.Rows[i].Cells[HTimesCol].Value = m.HTimes.ToString();
                grdMain.Rows[i].Cells[HRelTimesCol].Value = m.HRelTimes.ToString();
                grdMain.Rows[i].Cells[HRelPayCol].Value = m.HRelPay.ToString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = m.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = m.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = m.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = m.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = m.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = m.HRelationQty.ToString();
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = m.HRelationMoney.ToString();
                grdMain.Rows[i].Cells[HCloseManCol].Value = m.HCloseMan;
                // The entry close date is shown as a short date string. Sub_SaveBill parses it
                // back with isDate.
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = m.HEntryCloseDate.ToShortDateString();
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = m.HCloseType;
                grdMain.Rows[i].Cells[HEntryIDCol].Value = m.HEntryID.ToString();
                i++;
            }
            // Totals are recomputed after all rows are filled, and the buttons are then set from
            // the labels filled above.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// Header checks run in order, and the first one that fails shows its message and returns
        /// false. The text and ID fields are converted with the ClsPub helpers, so a box with Tag
        /// "0" or no valid ID counts as not chosen.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (ClsPub.isStrNull(this.txtHWorkShopEmp.Text) == "")
            {
                MessageBox.Show("车间统计没有选择！", "提示");
                return false;
            }

            if (ClsPub.isStrNull(this.txtHPlanMan.Text) == "")
            {
                MessageBox.Show("计划员没有选择！", "提示");
                return false;
            }

            // The department and group are tested through their Tags, not their text, so typed
            // text that was never resolved to an ID is rejected.
            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(this.txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }

            // Requested hours must convert to a non-zero number: "0" fails, and so does any text
            // that isDoule turns into 0.
            if (ClsPub.isDoule(this.txtHSumRequestTimes.Text) == 0)
            {
                MessageBox.Show("申请工时不能为空！", "提示");
                return false;
            }

            // The work-type header field is required only when cmbHType shows 集体计件. With 单人计件 it
            // may stay empty.
            if (ClsPub.isStrNull(this.cmbHType.Text) == "集体计件" && ClsPub.isLong(this.txtHWorkTypeID.Tag) == 0)
            {
                MessageBox.Show("工种没有选择！", "提示");
                return false;
            }

            string sErr = "";
            // The DAL checks the department/group pair together with the source bill ID and the
            // current bill's ID, and returns its own message in sErr.
            if (!BillNew.DeptGroup(ClsPub.isLong(txtHDeptID.Tag), ClsPub.isLong(txtHGroupID.Tag), ClsPub.isLong(this.txtHSourceInterID.Text), BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }

            // BillStatus and the current ID are passed along with the trimmed number, so the DAL
            // sees both the mode and the record being saved.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds BillNew from the controls and writes it. It returns false on any validation or
        /// DAL failure, and then nothing is written.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsPay_ErrWorkTimesSendBillSub oDetailModel = new Model.ClsPay_ErrWorkTimesSendBillSub();
            // A fresh BillNew on every attempt, so DetailColl and HInterID never keep values from
            // an earlier failed save.
            BillNew = new DAL.ClsPay_ErrWorkTimesSendBill();
            //使最后一个控件失去焦点
            lblCaption.Focus();
            // Moving focus to the caption label ends any cell edit in progress, so the value just
            // typed is in the grid before the rows are read.
            if (Sub_AllowSave() == false)
            {
                return false;
            }


            // Edit keeps the existing HInterID so that ModifyBill updates that record. In add mode
            // it stays at the new object's value and the DAL assigns it.
            if (BillStatus == ClsPub.Enum_BillStatus.ebsEdit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.ebsCopy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            int i;

            string strErr = "";
            int hYear = 0, hPeriod = 0;
            // Year and period are derived from the bill date. If the helper refuses the date, its
            // message is shown and the save stops before any data is built.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref hYear, ref hPeriod, ref strErr))
            {
                MessageBox.Show(strErr, "提示");
                return false;
            }

            BillNew.omodel.HYear = hYear;
            BillNew.omodel.HPeriod = hPeriod;
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = this.dtpHDate.Value;
            BillNew.omodel.HEmpID = ClsPub.isLong(this.txtHEmpID.Tag);
            BillNew.omodel.HMaterID = ClsPub.isLong(this.txtHMaterNumber.Tag);

            BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HGroupID = ClsPub.isLong(this.txtHGroupID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(this.txtHMangerID.Tag);
            BillNew.omodel.HWorkTypeID = ClsPub.isLong(this.txtHWorkTypeID.Tag);

            BillNew.omodel.HSumRequestTimes = ClsPub.isDoule(this.txtHSumRequestTimes.Text);
            BillNew.omodel.HSumRelTimes = ClsPub.isDoule(this.txtHSumRelTimes.Text);

            BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            BillNew.omodel.HRemark = ClsPub.isStrNull(this.txtHRemark.Text);
            BillNew.omodel.HSourceInterID = ClsPub.isLong(this.txtHSourceInterID.Text);
            BillNew.omodel.HSourceEntryID = ClsPub.isLong(this.txtHSourceEntryID.Text);
            BillNew.omodel.HSourceBillNo = this.txtHSourceBillNo.Text.Trim();
            BillNew.omodel.HSourceBillType = this.txtHSourceBillType.Text.Trim();
            BillNew.omodel.HType = ClsPub.isStrNull(this.cmbHType.Text);
            BillNew.omodel.HPlanMan = ClsPub.isStrNull(this.txtHPlanMan.Text);
            BillNew.omodel.HWorkShopEmp = ClsPub.isStrNull(this.txtHWorkShopEmp.Text);
            // Every save, edits included, sets the status field to 下达. js_Click and wg_Click
            // change it later without a save.
            BillNew.omodel.HNowStatus = "下达";
            BillNew.omodel.HWorkShopID = ClsPub.isLong(txtHWorkShopID.Tag);
           
            
            //明细部分
            BillNew.DetailColl = new List<Model.ClsPay_ErrWorkTimesSendBillSub>();
            // Rows with a zero employee ID are skipped, which includes blank rows and the spare
            // row Sub_ShowBill leaves at the end.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HEmpIDCol].Value) != 0)
                {
                    Model.ClsPay_ErrWorkTimesSendBillSub opModel = new Model.ClsPay_ErrWorkTimesSendBillSub();
                    // The entry ID is the 1-based grid position, so skipped rows leave gaps. With
                    // rows 0 and 2 filled and row 1 blank, the lines get IDs 1 and 3.
                    opModel.HEntryID = i + 1;
                    opModel.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HRemarkCol].Value);
                    opModel.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HSourceInterIDCol].Value);
                    opModel.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HSourceEntryIDCol].Value);
                    opModel.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HSourceBillTypeCol].Value);
                    opModel.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HSourceBillNoCol].Value);
                    opModel.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HRelationQtyCol].Value);
                    opModel.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HRelationMoneyCol].Value);

                    opModel.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HCloseManCol].Value);
                    opModel.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HEntryCloseDateCol].Value);
                    opModel.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HCloseTypeCol].Value);

                    opModel.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HEmpIDCol].Value);
                    opModel.HWorkTypeID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeIDCol].Value);
                    // A row with an employee but no work type stops the whole save. The message
                    // shows the 1-based row, and nothing is sent to the DAL.
                    if (opModel.HWorkTypeID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，工种没有选择!");
                        return false;
                    }
                    opModel.HPayMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HPayMoneyCol].Value);
                    opModel.HTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HTimesCol].Value);
                    opModel.HRelTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HRelTimesCol].Value);
                    opModel.HRelPay = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HRelPayCol].Value);


                    // Start and end times are converted with isDate, the same helper used for the
                    // close date.
                    opModel.HBTimes = ClsPub.isDate(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HBTimesCol].Value);
                    opModel.HETimes = ClsPub.isDate(grdMain.Rows[i].Cells[Pay_ErrWorkTimesSendBill.HETimesCol].Value);

                    BillNew.DetailColl.Add(opModel);
                }
            }


            bool Result;
            // Add mode inserts and every other mode modifies, using the HInterID copied above.
            if (BillStatus == ClsPub.Enum_BillStatus.ebsAdd)
            {
                Result = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                Result = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (Result == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");

                if (BillStatus == ClsPub.Enum_BillStatus.ebsAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ebsBrowse;
                    // After an insert, BillOld takes the ID left in BillNew.omodel.HInterID, and
                    // Sub_ShowBill reloads the saved bill from the database.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();

                }
                else if (BillStatus == ClsPub.Enum_BillStatus.ebsEdit)
                {
                    // After an edit the screen is not reloaded. It keeps the typed values and the
                    // audit labels shown before the save.
                    BillStatus = ClsPub.Enum_BillStatus.ebsBrowse;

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




        /// <summary>
        /// Builds grdMain's columns. The saved layout is applied first, then the headers and hidden
        /// ID columns, then the shared final setup that links the grid to oSumGrid.
        /// </summary>
        private void initGrid()
        {
            // 25 columns, one for each index constant from HTagCol (0) to HCloseTypeCol (24).
            grdMain.ColumnCount = 25;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            //工号
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HEmpIDCol].HeaderText = "职员ID";
            
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HEmpNumberCol].HeaderText = "职员代码";


            grdMain.Columns[Pay_ErrWorkTimesSendBill.HEmpNameCol].HeaderText = "职员名称";
            //工种
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HWorkTypeIDCol].HeaderText = "工种ID";
            
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol].HeaderText = "工种代码";
         
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HWorkTypeNameCol].HeaderText = "工种名称";
           

            grdMain.Columns[Pay_ErrWorkTimesSendBill.HPayMoneyCol].HeaderText = "小时工资";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HBTimesCol].HeaderText = "开始时间";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HETimesCol].HeaderText = "结束时间";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HTimesCol].HeaderText = "加班时间";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HRelTimesCol].HeaderText = "实际时间";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HRelPayCol].HeaderText = "应发工资";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HSnoCol].HeaderText = "序号";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HRemarkCol].HeaderText = "备注";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HCloseTypeCol].HeaderText = "手工关闭";
          


            // The tag, entry ID, employee ID and work type ID columns hold keys only and are
            // hidden. The number and name columns beside them are what the user sees.
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HTagCol].Visible = false;
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HEntryIDCol].Visible = false;
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HEmpIDCol].Visible = false;
            grdMain.Columns[Pay_ErrWorkTimesSendBill.HWorkTypeIDCol].Visible = false;

            // The first argument is built as "4,7,9,10,11,12,13,14,15", the employee number, work
            // type number, pay, start, end, times, real times, real pay and remark columns. The
            // second argument is "0", the tag column.
            Xt_BaseBillFun.initGridLast("" + Pay_ErrWorkTimesSendBill.HEmpNumberCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HPayMoneyCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HBTimesCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HETimesCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HTimesCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HRelTimesCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HRelPayCol.ToString() + "," + Pay_ErrWorkTimesSendBill.HRemarkCol.ToString(), "" + Pay_ErrWorkTimesSendBill.HTagCol.ToString() + "", oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {

        }
        /// <summary>
        /// Clears oSumGrid.EditStatus and always returns true.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iCol = oCell.Col;
            int Row = oCell.Row;
            oSumGrid.EditStatus = false;
            return true;
        }
        /// <summary>
        /// Always returns true, so grdMain_CellLeave never takes its failure branch.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCurCell = new Pub_Class.Cell();


            return true;
        }


        /// <summary>
        /// Handles keys typed into a grid cell editor while grdStatus is true. F7 in the
        /// employee-number or work-type-number column opens a lookup and writes the ID, number and
        /// name cells of that row.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View SelectModel=new ClsGy_Employee_View();
            ClsGy_ErrWorkPrice_View SelectModel1=new ClsGy_ErrWorkPrice_View();
            // In browse mode no key is handled and EditStatus is left unchanged.
            if (grdStatus == false)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case Pay_ErrWorkTimesSendBill.HEmpNumberCol:
                            // An empty WherePart means the lookup list is not filtered.
                            SelectModel.WherePart ="";
                            if(SelectModel.RefreshView()==true)
                            {
                                if (SelectModel.GetInfoByID(SelectModel.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpIDCol].Value = SelectModel.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpNumberCol].Value = SelectModel.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpNameCol].Value = SelectModel.omodel.HName;
                                    // The editor's text is set as well, because the editor's value
                                    // is committed to the cell when editing ends and would
                                    // otherwise overwrite the number just written.
                                    oEdit.Text = SelectModel.omodel.HNumber;
                                }
                                else
                                {
                                 
                                    // When the chosen item cannot be loaded, or the lookup is
                                    // cancelled, the row's ID, number and name are all reset.
                                    // Sub_SaveBill then skips the row because its employee ID is
                                    // 0.
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpIDCol].Value =0;
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HEmpNameCol].Value = "";
                            }
                            break;
                        case Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol:
                             SelectModel1.WherePart ="";
                            
                            if(SelectModel1.RefreshView()==true)
                            {
                                if (SelectModel1.GetInfoByID(SelectModel1.oModel.HItemID))
                                {
                        
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeIDCol].Value =SelectModel1.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol].Value = SelectModel1.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeNameCol].Value = SelectModel1.omodel.HName;
                                    oEdit.Text = SelectModel1.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeNameCol].Value = "";
                                    
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[Pay_ErrWorkTimesSendBill.HWorkTypeNameCol].Value = "";
                            }
                            break;
                    }
                    break;

            }
        }
        /// <summary>
        /// A row counts as empty according to its employee ID column, the same column Sub_SaveBill
        /// uses to skip rows.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            bool isNullRow = Xt_BaseBillFun.IsNullRow(Row, Pay_ErrWorkTimesSendBill.HEmpIDCol, grdMain);
            return isNullRow;
        }

        /// <summary>
        /// Editing of the current column is cancelled when Xt_BaseBillFun.AllowEdit returns true
        /// for grdStatus, oSumGrid and that column. grdMain is also ReadOnly in the designer.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol) == true)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Scrolling and resizing recompute grdSum so that its columns stay aligned with grdMain.
        /// </summary>
        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        private void grdMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            // DataGridView reuses the same editing control for later cells, so the KeyDown handler
            // must be removed here. Otherwise each edit would add another one and a single F7
            // would run Sub_GridKey several times.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        private void grdMain_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {

            }
        }
        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Only text editors are hooked. Their KeyDown sends keys to Sub_GridKey until CellEndEdit
        /// unhooks them.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        /// <summary>
        /// KeyValue is passed as the key code, so Sub_GridKey compares it with (int)Keys.F7.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }


        /// <summary>
        /// Opens the template chooser for this bill type. Only when it returns IsYES is the chosen
        /// file loaded and shown in preview.
        /// </summary>
        private void yl_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oModH = new BLL.Gy_OpenTmp();

            oModH.sBillName = ModName;
            oModH.sBillModel = ModCaption;
            oModH.ShowDialog();
            if (oModH.OKTag == Pub_Class.ClsPub.Enum_OKTag.IsYES)
            {
                this.Sub_SetReport(oModH.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// Fills the report's header fields from the header controls at the moment of printing, not
        /// from BillOld. The quoted names must match field names in the chosen template.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToShortDateString();
            Report.FieldByName("计件类型").AsString = this.cmbHType.Text;
            Report.FieldByName("班组").AsString = this.txtHGroupID.Text;
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("产品代码").AsString = this.txtHMaterNumber.Text;
            Report.FieldByName("产品名称").AsString = this.txtHMaterName.Text;
            Report.FieldByName("规格型号").AsString = this.txtHMaterModel.Text;
            Report.FieldByName("计划数量").AsString = this.txtHPlanQty.Text;
            Report.FieldByName("申请人").AsString = this.txtHEmpID.Text;
            Report.FieldByName("主管").AsString = this.txtHMangerID.Text;
            Report.FieldByName("申请工时").AsString = this.txtHSumRequestTimes.Text;
            Report.FieldByName("实际工时").AsString = this.txtHSumRelTimes.Text;
            Report.FieldByName("工种").AsString = this.txtHWorkTypeID.Text;
            Report.FieldByName("车间统计").AsString = this.txtHWorkShopEmp.Text;
            Report.FieldByName("计划员").AsString = this.txtHPlanMan.Text;
            Report.FieldByName("任务描述").AsString = this.txtHExplanation.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
            Report.FieldByName("制单人").AsString = this.txtHMaker.Text;
            Report.FieldByName("审核人").AsString = this.txtHChecker.Text;

        }

        /// <summary>
        /// Sends grdMain's rows to the report through the shared helper, with the employee ID
        /// column as the key column.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            DataTable myTable = new DataTable();
            // A first row whose employee ID converts to 0 gets the string "0" written into that
            // cell before the rows are sent. Rows[0] must exist for this line.
            if (ClsPub.isLong(grdMain.Rows[0].Cells[Pay_ErrWorkTimesSendBill.HEmpIDCol].Value) == 0)
            {
                grdMain.Rows[0].Cells[Pay_ErrWorkTimesSendBill.HEmpIDCol].Value = "0";
            }

            BLL.Utility.FillRecordToReport(Report, grdMain, myTable, Pay_ErrWorkTimesSendBill.HEmpIDCol);

        }




        /// <summary>
        /// Opens only the template chooser for this bill type, with nothing printed afterwards.
        /// </summary>
        private void set_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oModH = new BLL.Gy_OpenTmp();

            oModH.sBillName = ModName;
            oModH.sBillModel = ModCaption;
            oModH.ShowDialog();
        }


        /// <summary>
        /// Same flow as yl_Click, but it prints instead of previewing.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oModH = new BLL.Gy_OpenTmp();

            oModH.sBillName = ModName;
            oModH.sBillModel = ModCaption;
            oModH.ShowDialog();
            if (oModH.OKTag == Pub_Class.ClsPub.Enum_OKTag.IsYES)
            {
                this.Sub_SetReport(oModH.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// A new report object is created for every print or preview, so the two event handlers are
        /// attached once to that object and never stack up.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// The lookup helper fills the group box's text and Tag. Sub_AllowSave and Sub_SaveBill
        /// read the Tag.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByGroup(this.txtHGroupID);
        }

        /// <summary>
        /// Runs on every change to the group text, including changes made in code by Sub_ShowBill
        /// and the lookups.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHGroupID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByDept(this.txtHDeptID);
        }

        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByEmp(this.txtHMangerID);
        }

        /// <summary>
        /// A source bill is picked only when the source type combo shows 异常工时申请单. With 手工录入 the
        /// button does nothing.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            if (this.cmbHSourceBillType.Text.Trim() == "异常工时申请单")
            {
                DAL.Cls_S_Pay_ErrWorkTimesRequestBill oBaseBill1 = new DAL.Cls_S_Pay_ErrWorkTimesRequestBill();
                if (oBaseBill1.Refresh(""))
                {
                    FillSelectData(oBaseBill1.oBillSelectColl);
                }
            }
        }
        /// <summary>
        /// Fills the header from the chosen source lines. The grid is rebuilt first, so existing
        /// detail rows are lost.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet dstemp;
            ClsCN clscn = new ClsCN();

            // Changelock is on while rows are added and turned off before totals are recomputed.
            oSumGrid.Changelock = true;
            initGrid();
            // Only selections whose BillType is "2231" are used. Each one adds an empty grid row
            // and overwrites the header, so with two selections the header shows the second one
            // and the grid gets two blank rows.
            foreach (DBUtility.BillSelect _BillSelect in oList)
            {
                if (_BillSelect.BillType == "2231")
                {
                    grdMain.Rows.Add();

                    System.Windows.Forms.Application.DoEvents();
                    // The view is queried by the selection's main and sub IDs, and only row 0 of
                    // the result is used. DoEvents lets the window repaint between queries.
                    dstemp = clscn.RunProcReturn("select * from h_v_Pay_ErrWorkTimesRequestBillList where hmainid=" + _BillSelect.BillMainID + " and hsubid=" + _BillSelect.BillSubID + "", "h_v_Pay_ErrWorkTimesRequestBillList");
                    Sub_WriteInForm(dstemp.Tables[0], 0);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Copies row i of a source view into the header controls. Each named column must exist in
        /// the table, because DataRow indexing by a missing name throws. Text is set before Tag, as
        /// in Sub_ShowBill.
        /// </summary>
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {
            txtHSourceInterID.Text = oTable.Rows[i]["hmainid"].ToString();
            txtHSourceEntryID.Text = oTable.Rows[i]["hsubid"].ToString();
            txtHSourceBillNo.Text = oTable.Rows[i]["单据号"].ToString();
            txtHSourceBillType.Text = oTable.Rows[i]["HBillType"].ToString();
            txtHSumRequestTimes.Text = oTable.Rows[i]["申请工时"].ToString();
            txtHEmpID.Text = oTable.Rows[i]["申请人"].ToString();
            txtHEmpID.Tag = oTable.Rows[i]["HEmpID"].ToString();
            txtHDeptID.Text = oTable.Rows[i]["部门"].ToString();
            txtHDeptID.Tag = oTable.Rows[i]["HDeptID"].ToString();
            txtHMaterNumber.Text = oTable.Rows[i]["产品代码"].ToString();
            txtHMaterNumber.Tag = oTable.Rows[i]["HMaterID"].ToString();
            txtHMaterName.Text = oTable.Rows[i]["产品名称"].ToString();
            txtHMaterModel.Text = oTable.Rows[i]["规格型号"].ToString();
            txtHPlanQty.Text = oTable.Rows[i]["计划数量"].ToString();
            txtHRemark.Text = oTable.Rows[i]["备注"].ToString();
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHMangerID);
        }

        /// <summary>
        /// Opens the attachment window for bill type "2231" and the source bill number, not this
        /// bill's own number.
        /// </summary>
        private void fj_Click(object sender, EventArgs e)
        {
            BLL.Xt_File Win = new BLL.Xt_File();
            Win.HBillType = "2231";
            Win.HBillNo =   this.txtHSourceBillNo.Text;
            Win.ShowDialog();

        }

        /// <summary>
        /// Does nothing until the bill has a database ID, so a new unsaved bill has no messages.
        /// The window opens non-modally with this bill's ID and ModName.
        /// </summary>
        private void msg_Click(object sender, EventArgs e)//消息
        {
            long HMainID = 0;
            HMainID = ClsPub.isLong(BillOld.omodel.HInterID);
            if (HMainID == 0)
            {
                return;
            }
            else
            {
                BLL.OA_EmpMessageBill Win = new BLL.OA_EmpMessageBill();
                Win.HMainID = HMainID;
                Win.HBillType = ModName;
                Win.Show();
            }
        }

        /// <summary>
        /// Single-user selection dialog that stores the returned text, not an ID. Closing without
        /// OK clears the field, which Sub_AllowSave then rejects.
        /// </summary>
        private void cmdHPlanMan_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_UserSelect oSelect = new DBUtility.Gy_UserSelect();
            oSelect.bSingle = true;
            oSelect.ShowDialog();
            if (oSelect.IsOk == 1)
            {
                this.txtHPlanMan.Text = oSelect.sReturn;
            }
            else
            {
                this.txtHPlanMan.Text = "";
            }

        }

        /// <summary>
        /// Enter resolves the typed text as a group number. On a match the box shows the name and
        /// Tag gets the ID; on no match the typed text stays.
        /// </summary>
        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DAL.ClsIF_Group_View GroupView = new DAL.ClsIF_Group_View();

                if (GroupView.GetInfoByNumber(txtHGroupID.Text.Trim()) == true)
                {
                    txtHGroupID.Text = GroupView.omodel.HName;
                    txtHGroupID.Tag = GroupView.omodel.HItemID.ToString();
                }
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DAL.ClsIF_Department_View GroupView = new DAL.ClsIF_Department_View();

                if (GroupView.GetInfoByNumber(txtHDeptID.Text.Trim()) == true)
                {
                    txtHDeptID.Text = GroupView.omodel.HName;
                    txtHDeptID.Tag = GroupView.omodel.HItemID.ToString();
                }
            }
        }

        private void txtHMangerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DAL.ClsIF_Employee_View GroupView = new DAL.ClsIF_Employee_View();

                if (GroupView.GetInfoByNumber(txtHMangerID.Text.Trim()) == true)
                {
                    txtHMangerID.Text = GroupView.omodel.HName;
                    txtHMangerID.Tag = GroupView.omodel.HItemID.ToString();
                }
            }
        }

        /// <summary>
        /// The work-type lookup fills text and Tag. Tag 0 is rejected by Sub_AllowSave only for
        /// 集体计件.
        /// </summary>
        private void cmdHWorkTypeID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByErrWorkPirce(this.txtHWorkTypeID);
        }

        /// <summary>
        /// Same flow as cmdHPlanMan_Click, for the txtHWorkShopEmp field, which Sub_AllowSave also
        /// requires.
        /// </summary>
        private void cmdHWorkShopEmpID_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_UserSelect oSelect = new DBUtility.Gy_UserSelect();
            oSelect.bSingle = true;
            oSelect.ShowDialog();
            if (oSelect.IsOk == 1)
            {
                this.txtHWorkShopEmp.Text = oSelect.sReturn;
            }
            else
            {
                this.txtHWorkShopEmp.Text = "";
            }
        }

        private void txtHWorkTypeID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHWorkTypeID);
        }

        /// <summary>
        /// Items of the drop-down menu call the same Sub_ routines as the toolbar, so they share
        /// the same rights and allow tests.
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
        /// After the hide-column dialog closes, the hidden-column setting saved under the form's
        /// Name is applied to grdMain at once.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide opFrm = new BLL.Gy_GridView_Hide();
            opFrm.KeyItem = this.Name;
            opFrm.oGrd = this.grdMain;
            opFrm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// Writes the status 实施中 to the current BillOld ID with no check of BillStatus or of check
        /// state, and without a reload. The next Sub_SaveBill sets the status back to 下达.
        /// </summary>
        private void js_Click(object sender, EventArgs e)
        {
            if (BillOld.UpdateNowStatus(BillOld.omodel.HInterID, "实施中", ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("修改单据状态成功，实施中！", "提示");
            }
            else
            {
                MessageBox.Show("修改单据状态失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void wg_Click(object sender, EventArgs e)
        {
            if (BillOld.UpdateNowStatus(BillOld.omodel.HInterID, "完工", ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("修改单据状态成功，完工！", "提示");
            }
            else
            {
                MessageBox.Show("修改单据状态失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Fills the material number, name and model boxes. The ID goes to the number box's Tag,
        /// where Sub_SaveBill reads HMaterID.
        /// </summary>
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByMater(this.txtHMaterNumber, this.txtHMaterName, this.txtHMaterModel);
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByEmp(this.txtHEmpID);
        }

        private void cmdHWorkShopID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByDept(this.txtHWorkShopID);
        }

        private void txtHWorkShopID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHWorkShopID);
        }

        /// <summary>
        /// Disposes the designer's component container, which owns timer1, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler named above. It sets the form's Name
        /// to ModRightName, the key used for saved grid layouts. timer1 is created enabled, so its
        /// one-shot tick loads the first view. grdMain disallows user-added rows, so rows only come
        /// from the row buttons or Rows.Add.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_ErrWorkTimesSendBill));
            Tool = new ToolStrip();
            set = new ToolStripButton();
            dy = new ToolStripButton();
            yl = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            xz = new ToolStripButton();
            xg = new ToolStripButton();
            sc = new ToolStripButton();
            toolStripSeparator8 = new ToolStripSeparator();
            AddRow = new ToolStripButton();
            DelRow = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            bc = new ToolStripButton();
            fq = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            sh = new ToolStripButton();
            qsh = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            sz = new ToolStripButton();
            syz = new ToolStripButton();
            xyz = new ToolStripButton();
            mz = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            msg = new ToolStripButton();
            fz = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            js = new ToolStripButton();
            wg = new ToolStripButton();
            toolStripSeparator13 = new ToolStripSeparator();
            fj = new ToolStripButton();
            toolStripSeparator16 = new ToolStripSeparator();
            qt = new ToolStripDropDownButton();
            关闭ToolStripMenuItem = new ToolStripMenuItem();
            反关闭ToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator15 = new ToolStripSeparator();
            审核ToolStripMenuItem = new ToolStripMenuItem();
            反审核ToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator14 = new ToolStripSeparator();
            作废ToolStripMenuItem = new ToolStripMenuItem();
            撤销作废ToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            隐藏列设置ToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            tc = new ToolStripButton();
            toolStripSeparator12 = new ToolStripSeparator();
            mrlk = new ToolStripButton();
            toolStripSeparator11 = new ToolStripSeparator();
            bclk = new ToolStripButton();
            toolStripSeparator10 = new ToolStripSeparator();
            lblCaption = new Label();
            label2 = new Label();
            txtHBillNo = new TextBox();
            P1 = new Panel();
            txtHSourceEntryID = new TextBox();
            txtHSourceBillType = new TextBox();
            txtHSourceInterID = new TextBox();
            pic1 = new PictureBox();
            gbUp = new GroupBox();
            cmdHWorkShopID = new Button();
            label33 = new Label();
            txtHWorkShopID = new TextBox();
            txtHEmpID = new TextBox();
            cmdHEmpID = new Button();
            label32 = new Label();
            txtHPlanQty = new TextBox();
            label30 = new Label();
            txtHMaterModel = new TextBox();
            label18 = new Label();
            txtHMaterName = new TextBox();
            label20 = new Label();
            txtHMaterNumber = new TextBox();
            cmdHMaterID = new Button();
            label29 = new Label();
            cmdHWorkShopEmp = new Button();
            txtHWorkShopEmp = new TextBox();
            label12 = new Label();
            cmdHWorkTypeID = new Button();
            label7 = new Label();
            txtHWorkTypeID = new TextBox();
            cmdHPlanMan = new Button();
            txtHPlanMan = new TextBox();
            label31 = new Label();
            cmbHType = new ComboBox();
            label6 = new Label();
            txtHSourceBillNo = new TextBox();
            label26 = new Label();
            cmdSourceBillNo = new Button();
            textBox2 = new TextBox();
            label14 = new Label();
            cmbHSourceBillType = new ComboBox();
            label28 = new Label();
            txtHSumRelTimes = new TextBox();
            label5 = new Label();
            txtHExplanation = new TextBox();
            label24 = new Label();
            cmdHMangerID = new Button();
            label3 = new Label();
            txtHMangerID = new TextBox();
            txtHInnerBillNo = new TextBox();
            label22 = new Label();
            cmdHDeptID = new Button();
            label4 = new Label();
            txtHDeptID = new TextBox();
            txtHRemark = new TextBox();
            label16 = new Label();
            cmdHGroupID = new Button();
            label1 = new Label();
            txtHGroupID = new TextBox();
            txtHSumRequestTimes = new TextBox();
            label10 = new Label();
            dtpHDate = new DateTimePicker();
            label9 = new Label();
            panel2 = new Panel();
            txtHDeleteDate = new Label();
            label25 = new Label();
            txtHDeleteMan = new Label();
            label27 = new Label();
            txtHUpDateDate = new Label();
            label23 = new Label();
            txtHUpDater = new Label();
            label21 = new Label();
            txtHCloseDate = new Label();
            label19 = new Label();
            txtHCloseMan = new Label();
            label17 = new Label();
            txtHCheckDate = new Label();
            label15 = new Label();
            txtHChecker = new Label();
            label13 = new Label();
            txtHMakeDate = new Label();
            label11 = new Label();
            txtHMaker = new Label();
            label8 = new Label();
            timer1 = new Timer(components);
            panel1 = new Panel();
            panel3 = new Panel();
            grdMain = new DataGridView();
            grdSum = new DataGridView();
            grdPrint = new DataGridView();
            dtpHAccDate = new DateTimePicker();
            label34 = new Label();
            Tool.SuspendLayout();
            P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pic1).BeginInit();
            gbUp.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdSum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdPrint).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            Tool.AutoSize = false;
            Tool.BackgroundImage = (Image)resources.GetObject("Tool.BackgroundImage");
            Tool.BackgroundImageLayout = ImageLayout.Stretch;
            Tool.ImageScalingSize = new Size(22, 22);
            Tool.Items.AddRange(new ToolStripItem[] {
            set,
            dy,
            yl,
            toolStripSeparator2,
            xz,
            xg,
            sc,
            toolStripSeparator8,
            AddRow,
            DelRow,
            toolStripSeparator4,
            bc,
            fq,
            toolStripSeparator5,
            sh,
            qsh,
            toolStripSeparator1,
            sz,
            syz,
            xyz,
            mz,
            toolStripSeparator3,
            msg,
            fz,
            toolStripSeparator6,
            js,
            wg,
            toolStripSeparator13,
            fj,
            toolStripSeparator16,
            qt,
            toolStripSeparator9,
            tc,
            toolStripSeparator12,
            mrlk,
            toolStripSeparator11,
            bclk,
            toolStripSeparator10});
            Tool.Location = new Point(0, 0);
            Tool.Name = "Tool";
            Tool.Padding = new Padding(0);
            Tool.Size = new Size(1230, 50);
            Tool.Stretch = true;
            Tool.TabIndex = 17;
            Tool.Text = "toolStrip1";
            // 
            // set
            // 
            set.AutoSize = false;
            set.Image = (Image)resources.GetObject("set.Image");
            set.ImageAlign = ContentAlignment.BottomCenter;
            set.ImageScaling = ToolStripItemImageScaling.None;
            set.ImageTransparentColor = Color.White;
            set.Name = "set";
            set.Size = new Size(35, 47);
            set.Text = "设置";
            set.TextAlign = ContentAlignment.BottomCenter;
            set.TextImageRelation = TextImageRelation.ImageAboveText;
            set.Click += new EventHandler(set_Click);
            // 
            // dy
            // 
            dy.AutoSize = false;
            dy.Image = (Image)resources.GetObject("dy.Image");
            dy.ImageAlign = ContentAlignment.BottomCenter;
            dy.ImageScaling = ToolStripItemImageScaling.None;
            dy.ImageTransparentColor = Color.White;
            dy.Name = "dy";
            dy.Size = new Size(35, 47);
            dy.Text = "打印";
            dy.TextAlign = ContentAlignment.BottomCenter;
            dy.TextImageRelation = TextImageRelation.ImageAboveText;
            dy.Click += new EventHandler(dy_Click);
            // 
            // yl
            // 
            yl.AutoSize = false;
            yl.Image = (Image)resources.GetObject("yl.Image");
            yl.ImageAlign = ContentAlignment.BottomCenter;
            yl.ImageScaling = ToolStripItemImageScaling.None;
            yl.ImageTransparentColor = Color.Magenta;
            yl.Name = "yl";
            yl.Size = new Size(35, 47);
            yl.Text = "预览";
            yl.TextAlign = ContentAlignment.BottomCenter;
            yl.TextImageRelation = TextImageRelation.ImageAboveText;
            yl.Click += new EventHandler(yl_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 50);
            // 
            // xz
            // 
            xz.AutoSize = false;
            xz.Image = (Image)resources.GetObject("xz.Image");
            xz.ImageAlign = ContentAlignment.BottomCenter;
            xz.ImageScaling = ToolStripItemImageScaling.None;
            xz.ImageTransparentColor = Color.White;
            xz.Name = "xz";
            xz.Size = new Size(35, 47);
            xz.Text = "新增";
            xz.TextAlign = ContentAlignment.BottomCenter;
            xz.TextImageRelation = TextImageRelation.ImageAboveText;
            xz.Click += new EventHandler(xz_Click);
            // 
            // xg
            // 
            xg.AutoSize = false;
            xg.Image = (Image)resources.GetObject("xg.Image");
            xg.ImageAlign = ContentAlignment.BottomCenter;
            xg.ImageScaling = ToolStripItemImageScaling.None;
            xg.ImageTransparentColor = Color.Magenta;
            xg.Name = "xg";
            xg.Size = new Size(35, 47);
            xg.Text = "修改";
            xg.TextAlign = ContentAlignment.BottomCenter;
            xg.TextImageRelation = TextImageRelation.ImageAboveText;
            xg.Click += new EventHandler(xg_Click);
            // 
            // sc
            // 
            sc.AutoSize = false;
            sc.Image = (Image)resources.GetObject("sc.Image");
            sc.ImageAlign = ContentAlignment.BottomCenter;
            sc.ImageScaling = ToolStripItemImageScaling.None;
            sc.ImageTransparentColor = Color.Magenta;
            sc.Name = "sc";
            sc.Size = new Size(35, 47);
            sc.Text = "删除";
            sc.TextAlign = ContentAlignment.BottomCenter;
            sc.TextImageRelation = TextImageRelation.ImageAboveText;
            sc.Click += new EventHandler(sc_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(6, 50);
            // 
            // AddRow
            // 
            AddRow.AutoSize = false;
            AddRow.Image = (Image)resources.GetObject("AddRow.Image");
            AddRow.ImageAlign = ContentAlignment.BottomCenter;
            AddRow.ImageScaling = ToolStripItemImageScaling.None;
            AddRow.ImageTransparentColor = Color.Magenta;
            AddRow.Name = "AddRow";
            AddRow.Size = new Size(35, 47);
            AddRow.Text = "增行";
            AddRow.TextAlign = ContentAlignment.BottomCenter;
            AddRow.TextImageRelation = TextImageRelation.ImageAboveText;
            AddRow.Click += new EventHandler(AddRow_Click);
            // 
            // DelRow
            // 
            DelRow.AutoSize = false;
            DelRow.Image = (Image)resources.GetObject("DelRow.Image");
            DelRow.ImageAlign = ContentAlignment.BottomCenter;
            DelRow.ImageScaling = ToolStripItemImageScaling.None;
            DelRow.ImageTransparentColor = Color.Magenta;
            DelRow.Name = "DelRow";
            DelRow.Size = new Size(35, 47);
            DelRow.Text = "删行";
            DelRow.TextAlign = ContentAlignment.BottomCenter;
            DelRow.TextImageRelation = TextImageRelation.ImageAboveText;
            DelRow.Click += new EventHandler(DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 50);
            // 
            // bc
            // 
            bc.AutoSize = false;
            bc.Image = (Image)resources.GetObject("bc.Image");
            bc.ImageAlign = ContentAlignment.BottomCenter;
            bc.ImageScaling = ToolStripItemImageScaling.None;
            bc.ImageTransparentColor = Color.Magenta;
            bc.Name = "bc";
            bc.Size = new Size(35, 47);
            bc.Text = "保存";
            bc.TextAlign = ContentAlignment.BottomCenter;
            bc.TextImageRelation = TextImageRelation.ImageAboveText;
            bc.Click += new EventHandler(bc_Click);
            // 
            // fq
            // 
            fq.AutoSize = false;
            fq.Image = (Image)resources.GetObject("fq.Image");
            fq.ImageAlign = ContentAlignment.BottomCenter;
            fq.ImageScaling = ToolStripItemImageScaling.None;
            fq.ImageTransparentColor = Color.Magenta;
            fq.Name = "fq";
            fq.Size = new Size(35, 47);
            fq.Text = "放弃";
            fq.TextAlign = ContentAlignment.BottomCenter;
            fq.TextImageRelation = TextImageRelation.ImageAboveText;
            fq.Click += new EventHandler(fq_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 50);
            // 
            // sh
            // 
            sh.AutoSize = false;
            sh.Image = (Image)resources.GetObject("sh.Image");
            sh.ImageAlign = ContentAlignment.BottomCenter;
            sh.ImageScaling = ToolStripItemImageScaling.None;
            sh.ImageTransparentColor = Color.Magenta;
            sh.Name = "sh";
            sh.Size = new Size(35, 47);
            sh.Text = "审核";
            sh.TextAlign = ContentAlignment.BottomCenter;
            sh.TextImageRelation = TextImageRelation.ImageAboveText;
            sh.Click += new EventHandler(sh_Click);
            // 
            // qsh
            // 
            qsh.AutoSize = false;
            qsh.Image = (Image)resources.GetObject("qsh.Image");
            qsh.ImageAlign = ContentAlignment.BottomCenter;
            qsh.ImageScaling = ToolStripItemImageScaling.None;
            qsh.ImageTransparentColor = Color.Magenta;
            qsh.Name = "qsh";
            qsh.Size = new Size(35, 47);
            qsh.Text = "反审";
            qsh.TextAlign = ContentAlignment.BottomCenter;
            qsh.TextImageRelation = TextImageRelation.ImageAboveText;
            qsh.Click += new EventHandler(qsh_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 50);
            // 
            // sz
            // 
            sz.AutoSize = false;
            sz.Image = (Image)resources.GetObject("sz.Image");
            sz.ImageAlign = ContentAlignment.BottomCenter;
            sz.ImageScaling = ToolStripItemImageScaling.None;
            sz.ImageTransparentColor = Color.White;
            sz.Name = "sz";
            sz.Size = new Size(35, 47);
            sz.Text = "首张";
            sz.TextAlign = ContentAlignment.BottomCenter;
            sz.TextImageRelation = TextImageRelation.ImageAboveText;
            sz.Click += new EventHandler(sz_Click);
            // 
            // syz
            // 
            syz.AutoSize = false;
            syz.Image = (Image)resources.GetObject("syz.Image");
            syz.ImageAlign = ContentAlignment.BottomCenter;
            syz.ImageScaling = ToolStripItemImageScaling.None;
            syz.ImageTransparentColor = Color.White;
            syz.Name = "syz";
            syz.Size = new Size(35, 47);
            syz.Text = "上张";
            syz.TextAlign = ContentAlignment.BottomCenter;
            syz.TextImageRelation = TextImageRelation.ImageAboveText;
            syz.Click += new EventHandler(syz_Click);
            // 
            // xyz
            // 
            xyz.AutoSize = false;
            xyz.Image = (Image)resources.GetObject("xyz.Image");
            xyz.ImageAlign = ContentAlignment.BottomCenter;
            xyz.ImageScaling = ToolStripItemImageScaling.None;
            xyz.ImageTransparentColor = Color.White;
            xyz.Name = "xyz";
            xyz.Size = new Size(35, 47);
            xyz.Text = "下张";
            xyz.TextAlign = ContentAlignment.BottomCenter;
            xyz.TextImageRelation = TextImageRelation.ImageAboveText;
            xyz.Click += new EventHandler(xyz_Click);
            // 
            // mz
            // 
            mz.AutoSize = false;
            mz.Image = (Image)resources.GetObject("mz.Image");
            mz.ImageAlign = ContentAlignment.BottomCenter;
            mz.ImageScaling = ToolStripItemImageScaling.None;
            mz.ImageTransparentColor = Color.White;
            mz.Name = "mz";
            mz.Size = new Size(35, 47);
            mz.Text = "末张";
            mz.TextAlign = ContentAlignment.BottomCenter;
            mz.TextImageRelation = TextImageRelation.ImageAboveText;
            mz.Click += new EventHandler(mz_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 50);
            // 
            // msg
            // 
            msg.AutoSize = false;
            msg.Image = (Image)resources.GetObject("msg.Image");
            msg.ImageAlign = ContentAlignment.BottomCenter;
            msg.ImageScaling = ToolStripItemImageScaling.None;
            msg.ImageTransparentColor = Color.White;
            msg.Name = "msg";
            msg.Size = new Size(36, 47);
            msg.Text = "消息";
            msg.TextAlign = ContentAlignment.BottomCenter;
            msg.TextImageRelation = TextImageRelation.ImageAboveText;
            msg.Click += new EventHandler(msg_Click);
            // 
            // fz
            // 
            fz.AutoSize = false;
            fz.Image = (Image)resources.GetObject("fz.Image");
            fz.ImageAlign = ContentAlignment.BottomCenter;
            fz.ImageScaling = ToolStripItemImageScaling.None;
            fz.ImageTransparentColor = Color.White;
            fz.Name = "fz";
            fz.Size = new Size(35, 47);
            fz.Text = "复制";
            fz.TextAlign = ContentAlignment.BottomCenter;
            fz.TextImageRelation = TextImageRelation.ImageAboveText;
            fz.Click += new EventHandler(fz_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(6, 50);
            // 
            // js
            // 
            js.AutoSize = false;
            js.Image = (Image)resources.GetObject("js.Image");
            js.ImageAlign = ContentAlignment.BottomCenter;
            js.ImageScaling = ToolStripItemImageScaling.None;
            js.ImageTransparentColor = Color.Magenta;
            js.Name = "js";
            js.Size = new Size(35, 47);
            js.Text = "确认";
            js.TextAlign = ContentAlignment.BottomCenter;
            js.TextImageRelation = TextImageRelation.ImageAboveText;
            js.Click += new EventHandler(js_Click);
            // 
            // wg
            // 
            wg.AutoSize = false;
            wg.Image = (Image)resources.GetObject("wg.Image");
            wg.ImageAlign = ContentAlignment.BottomCenter;
            wg.ImageScaling = ToolStripItemImageScaling.None;
            wg.ImageTransparentColor = Color.Magenta;
            wg.Name = "wg";
            wg.Size = new Size(35, 47);
            wg.Text = "完工";
            wg.TextAlign = ContentAlignment.BottomCenter;
            wg.TextImageRelation = TextImageRelation.ImageAboveText;
            wg.Click += new EventHandler(wg_Click);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new Size(6, 50);
            // 
            // fj
            // 
            fj.AutoSize = false;
            fj.Image = (Image)resources.GetObject("fj.Image");
            fj.ImageAlign = ContentAlignment.BottomCenter;
            fj.ImageScaling = ToolStripItemImageScaling.None;
            fj.ImageTransparentColor = Color.Magenta;
            fj.Name = "fj";
            fj.Size = new Size(36, 47);
            fj.Text = "附件";
            fj.TextAlign = ContentAlignment.BottomCenter;
            fj.TextImageRelation = TextImageRelation.ImageAboveText;
            fj.Click += new EventHandler(fj_Click);
            // 
            // toolStripSeparator16
            // 
            toolStripSeparator16.Name = "toolStripSeparator16";
            toolStripSeparator16.Size = new Size(6, 50);
            // 
            // qt
            // 
            qt.DropDownItems.AddRange(new ToolStripItem[] {
            关闭ToolStripMenuItem,
            反关闭ToolStripMenuItem,
            toolStripSeparator15,
            审核ToolStripMenuItem,
            反审核ToolStripMenuItem,
            toolStripSeparator14,
            作废ToolStripMenuItem,
            撤销作废ToolStripMenuItem,
            toolStripMenuItem1,
            隐藏列设置ToolStripMenuItem});
            qt.Image = (Image)resources.GetObject("qt.Image");
            qt.ImageAlign = ContentAlignment.BottomCenter;
            qt.ImageScaling = ToolStripItemImageScaling.None;
            qt.ImageTransparentColor = Color.White;
            qt.Name = "qt";
            qt.Size = new Size(45, 47);
            qt.Text = "其他";
            qt.TextAlign = ContentAlignment.BottomCenter;
            qt.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            关闭ToolStripMenuItem.Size = new Size(136, 22);
            关闭ToolStripMenuItem.Text = "关闭";
            关闭ToolStripMenuItem.Click += new EventHandler(关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            反关闭ToolStripMenuItem.Size = new Size(136, 22);
            反关闭ToolStripMenuItem.Text = "反关闭";
            反关闭ToolStripMenuItem.Click += new EventHandler(反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "toolStripSeparator15";
            toolStripSeparator15.Size = new Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            审核ToolStripMenuItem.Size = new Size(136, 22);
            审核ToolStripMenuItem.Text = "审核";
            审核ToolStripMenuItem.Click += new EventHandler(审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            反审核ToolStripMenuItem.Size = new Size(136, 22);
            反审核ToolStripMenuItem.Text = "反审核";
            反审核ToolStripMenuItem.Click += new EventHandler(反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            作废ToolStripMenuItem.Size = new Size(136, 22);
            作废ToolStripMenuItem.Text = "作废";
            作废ToolStripMenuItem.Click += new EventHandler(作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            撤销作废ToolStripMenuItem.Size = new Size(136, 22);
            撤销作废ToolStripMenuItem.Text = "撤销作废";
            撤销作废ToolStripMenuItem.Click += new EventHandler(撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            隐藏列设置ToolStripMenuItem.Size = new Size(136, 22);
            隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            隐藏列设置ToolStripMenuItem.Click += new EventHandler(隐藏列设置ToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(6, 50);
            // 
            // tc
            // 
            tc.AutoSize = false;
            tc.Image = (Image)resources.GetObject("tc.Image");
            tc.ImageAlign = ContentAlignment.BottomCenter;
            tc.ImageScaling = ToolStripItemImageScaling.None;
            tc.ImageTransparentColor = Color.White;
            tc.Name = "tc";
            tc.Size = new Size(35, 47);
            tc.Text = "退出";
            tc.TextAlign = ContentAlignment.BottomCenter;
            tc.TextImageRelation = TextImageRelation.ImageAboveText;
            tc.Click += new EventHandler(tc_Click);
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator12.Name = "toolStripSeparator12";
            toolStripSeparator12.Size = new Size(6, 50);
            // 
            // mrlk
            // 
            mrlk.Alignment = ToolStripItemAlignment.Right;
            mrlk.Image = (Image)resources.GetObject("mrlk.Image");
            mrlk.ImageAlign = ContentAlignment.BottomCenter;
            mrlk.ImageScaling = ToolStripItemImageScaling.None;
            mrlk.ImageTransparentColor = Color.White;
            mrlk.Name = "mrlk";
            mrlk.Size = new Size(60, 47);
            mrlk.Text = "默认列宽";
            mrlk.TextAlign = ContentAlignment.BottomCenter;
            mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
            mrlk.Click += new EventHandler(mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator11.Name = "toolStripSeparator11";
            toolStripSeparator11.Size = new Size(6, 50);
            // 
            // bclk
            // 
            bclk.Alignment = ToolStripItemAlignment.Right;
            bclk.Image = (Image)resources.GetObject("bclk.Image");
            bclk.ImageAlign = ContentAlignment.BottomCenter;
            bclk.ImageScaling = ToolStripItemImageScaling.None;
            bclk.ImageTransparentColor = Color.White;
            bclk.Name = "bclk";
            bclk.Size = new Size(60, 47);
            bclk.Text = "保存列宽";
            bclk.TextAlign = ContentAlignment.BottomCenter;
            bclk.TextImageRelation = TextImageRelation.ImageAboveText;
            bclk.Click += new EventHandler(bclk_Click);
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new Size(6, 50);
            // 
            // lblCaption
            // 
            lblCaption.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            lblCaption.Location = new Point(501, 12);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(180, 24);
            lblCaption.TabIndex = 18;
            lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = Color.Black;
            label2.Location = new Point(33, 29);
            label2.Name = "label2";
            label2.Size = new Size(53, 12);
            label2.TabIndex = 19;
            label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            txtHBillNo.BackColor = Color.Beige;
            txtHBillNo.ImeMode = ImeMode.NoControl;
            txtHBillNo.Location = new Point(90, 25);
            txtHBillNo.Name = "txtHBillNo";
            txtHBillNo.Size = new Size(188, 21);
            txtHBillNo.TabIndex = 20;
            // 
            // P1
            // 
            P1.BackColor = Color.Lavender;
            P1.Controls.Add(txtHSourceEntryID);
            P1.Controls.Add(txtHSourceBillType);
            P1.Controls.Add(txtHSourceInterID);
            P1.Controls.Add(pic1);
            P1.Controls.Add(lblCaption);
            P1.Controls.Add(gbUp);
            P1.Controls.Add(txtHInnerBillNo);
            P1.Controls.Add(label22);
            P1.Dock = DockStyle.Top;
            P1.Location = new Point(41, 50);
            P1.Name = "P1";
            P1.Size = new Size(1150, 337);
            P1.TabIndex = 31;
            // 
            // txtHSourceEntryID
            // 
            txtHSourceEntryID.ImeMode = ImeMode.NoControl;
            txtHSourceEntryID.Location = new Point(86, 12);
            txtHSourceEntryID.Name = "txtHSourceEntryID";
            txtHSourceEntryID.Size = new Size(184, 21);
            txtHSourceEntryID.TabIndex = 238;
            txtHSourceEntryID.Visible = false;
            // 
            // txtHSourceBillType
            // 
            txtHSourceBillType.ImeMode = ImeMode.NoControl;
            txtHSourceBillType.Location = new Point(199, 10);
            txtHSourceBillType.Name = "txtHSourceBillType";
            txtHSourceBillType.Size = new Size(184, 21);
            txtHSourceBillType.TabIndex = 236;
            txtHSourceBillType.Visible = false;
            // 
            // txtHSourceInterID
            // 
            txtHSourceInterID.ImeMode = ImeMode.NoControl;
            txtHSourceInterID.Location = new Point(18, 10);
            txtHSourceInterID.Name = "txtHSourceInterID";
            txtHSourceInterID.Size = new Size(184, 21);
            txtHSourceInterID.TabIndex = 237;
            txtHSourceInterID.Visible = false;
            // 
            // pic1
            // 
            pic1.Location = new Point(313, 3);
            pic1.Name = "pic1";
            pic1.Size = new Size(78, 41);
            pic1.SizeMode = PictureBoxSizeMode.StretchImage;
            pic1.TabIndex = 36;
            pic1.TabStop = false;
            pic1.Visible = false;
            // 
            // gbUp
            // 
            gbUp.BackColor = Color.Transparent;
            gbUp.Controls.Add(dtpHAccDate);
            gbUp.Controls.Add(label34);
            gbUp.Controls.Add(cmdHWorkShopID);
            gbUp.Controls.Add(label33);
            gbUp.Controls.Add(txtHWorkShopID);
            gbUp.Controls.Add(txtHEmpID);
            gbUp.Controls.Add(cmdHEmpID);
            gbUp.Controls.Add(label32);
            gbUp.Controls.Add(txtHPlanQty);
            gbUp.Controls.Add(label30);
            gbUp.Controls.Add(txtHMaterModel);
            gbUp.Controls.Add(label18);
            gbUp.Controls.Add(txtHMaterName);
            gbUp.Controls.Add(label20);
            gbUp.Controls.Add(txtHMaterNumber);
            gbUp.Controls.Add(cmdHMaterID);
            gbUp.Controls.Add(label29);
            gbUp.Controls.Add(cmdHWorkShopEmp);
            gbUp.Controls.Add(txtHWorkShopEmp);
            gbUp.Controls.Add(label12);
            gbUp.Controls.Add(cmdHWorkTypeID);
            gbUp.Controls.Add(label7);
            gbUp.Controls.Add(txtHWorkTypeID);
            gbUp.Controls.Add(cmdHPlanMan);
            gbUp.Controls.Add(txtHPlanMan);
            gbUp.Controls.Add(label31);
            gbUp.Controls.Add(cmbHType);
            gbUp.Controls.Add(label6);
            gbUp.Controls.Add(txtHSourceBillNo);
            gbUp.Controls.Add(label26);
            gbUp.Controls.Add(cmdSourceBillNo);
            gbUp.Controls.Add(textBox2);
            gbUp.Controls.Add(label14);
            gbUp.Controls.Add(cmbHSourceBillType);
            gbUp.Controls.Add(label28);
            gbUp.Controls.Add(txtHSumRelTimes);
            gbUp.Controls.Add(label5);
            gbUp.Controls.Add(txtHExplanation);
            gbUp.Controls.Add(label24);
            gbUp.Controls.Add(cmdHMangerID);
            gbUp.Controls.Add(label3);
            gbUp.Controls.Add(txtHMangerID);
            gbUp.Controls.Add(cmdHDeptID);
            gbUp.Controls.Add(label4);
            gbUp.Controls.Add(txtHDeptID);
            gbUp.Controls.Add(txtHRemark);
            gbUp.Controls.Add(label16);
            gbUp.Controls.Add(txtHBillNo);
            gbUp.Controls.Add(label2);
            gbUp.Controls.Add(cmdHGroupID);
            gbUp.Controls.Add(label1);
            gbUp.Controls.Add(txtHGroupID);
            gbUp.Controls.Add(txtHSumRequestTimes);
            gbUp.Controls.Add(label10);
            gbUp.Controls.Add(dtpHDate);
            gbUp.Controls.Add(label9);
            gbUp.Location = new Point(14, 39);
            gbUp.Name = "gbUp";
            gbUp.Size = new Size(892, 292);
            gbUp.TabIndex = 33;
            gbUp.TabStop = false;
            // 
            // cmdHWorkShopID
            // 
            cmdHWorkShopID.BackColor = Color.Transparent;
            cmdHWorkShopID.Image = (Image)resources.GetObject("cmdHWorkShopID.Image");
            cmdHWorkShopID.ImageAlign = ContentAlignment.TopRight;
            cmdHWorkShopID.Location = new Point(543, 132);
            cmdHWorkShopID.Name = "cmdHWorkShopID";
            cmdHWorkShopID.Size = new Size(22, 22);
            cmdHWorkShopID.TabIndex = 252;
            cmdHWorkShopID.UseVisualStyleBackColor = false;
            cmdHWorkShopID.Click += new EventHandler(cmdHWorkShopID_Click);
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.ForeColor = Color.Black;
            label33.Location = new Point(313, 136);
            label33.Name = "label33";
            label33.Size = new Size(53, 12);
            label33.TabIndex = 250;
            label33.Text = "加工部门";
            // 
            // txtHWorkShopID
            // 
            txtHWorkShopID.BackColor = Color.Beige;
            txtHWorkShopID.ImeMode = ImeMode.NoControl;
            txtHWorkShopID.Location = new Point(375, 133);
            txtHWorkShopID.Name = "txtHWorkShopID";
            txtHWorkShopID.Size = new Size(166, 21);
            txtHWorkShopID.TabIndex = 251;
            txtHWorkShopID.Tag = "0";
            txtHWorkShopID.TextChanged += new EventHandler(txtHWorkShopID_TextChanged);
            // 
            // txtHEmpID
            // 
            txtHEmpID.BackColor = Color.Beige;
            txtHEmpID.ImeMode = ImeMode.NoControl;
            txtHEmpID.Location = new Point(90, 133);
            txtHEmpID.Name = "txtHEmpID";
            txtHEmpID.Size = new Size(166, 21);
            txtHEmpID.TabIndex = 248;
            txtHEmpID.Tag = "0";
            // 
            // cmdHEmpID
            // 
            cmdHEmpID.BackColor = Color.Transparent;
            cmdHEmpID.Image = (Image)resources.GetObject("cmdHEmpID.Image");
            cmdHEmpID.ImageAlign = ContentAlignment.TopRight;
            cmdHEmpID.Location = new Point(255, 132);
            cmdHEmpID.Name = "cmdHEmpID";
            cmdHEmpID.Size = new Size(22, 22);
            cmdHEmpID.TabIndex = 249;
            cmdHEmpID.UseVisualStyleBackColor = false;
            cmdHEmpID.Click += new EventHandler(cmdHEmpID_Click);
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.ForeColor = Color.Black;
            label32.Location = new Point(31, 136);
            label32.Name = "label32";
            label32.Size = new Size(53, 12);
            label32.TabIndex = 247;
            label32.Text = "申 请 人";
            // 
            // txtHPlanQty
            // 
            txtHPlanQty.ImeMode = ImeMode.NoControl;
            txtHPlanQty.Location = new Point(673, 106);
            txtHPlanQty.Name = "txtHPlanQty";
            txtHPlanQty.Size = new Size(188, 21);
            txtHPlanQty.TabIndex = 246;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.ForeColor = Color.Black;
            label30.Location = new Point(614, 110);
            label30.Name = "label30";
            label30.Size = new Size(53, 12);
            label30.TabIndex = 245;
            label30.Text = "计划数量";
            // 
            // txtHMaterModel
            // 
            txtHMaterModel.BackColor = SystemColors.Window;
            txtHMaterModel.ImeMode = ImeMode.NoControl;
            txtHMaterModel.Location = new Point(673, 79);
            txtHMaterModel.Name = "txtHMaterModel";
            txtHMaterModel.Size = new Size(188, 21);
            txtHMaterModel.TabIndex = 244;
            txtHMaterModel.Tag = "0";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.ForeColor = Color.Black;
            label18.Location = new Point(614, 83);
            label18.Name = "label18";
            label18.Size = new Size(53, 12);
            label18.TabIndex = 243;
            label18.Text = "规格型号";
            // 
            // txtHMaterName
            // 
            txtHMaterName.BackColor = SystemColors.Window;
            txtHMaterName.ImeMode = ImeMode.NoControl;
            txtHMaterName.Location = new Point(375, 78);
            txtHMaterName.Name = "txtHMaterName";
            txtHMaterName.Size = new Size(188, 21);
            txtHMaterName.TabIndex = 242;
            txtHMaterName.Tag = "0";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.ForeColor = Color.Black;
            label20.Location = new Point(314, 82);
            label20.Name = "label20";
            label20.Size = new Size(53, 12);
            label20.TabIndex = 241;
            label20.Text = "产品名称";
            // 
            // txtHMaterNumber
            // 
            txtHMaterNumber.BackColor = Color.Beige;
            txtHMaterNumber.ImeMode = ImeMode.NoControl;
            txtHMaterNumber.Location = new Point(90, 79);
            txtHMaterNumber.Name = "txtHMaterNumber";
            txtHMaterNumber.Size = new Size(166, 21);
            txtHMaterNumber.TabIndex = 239;
            txtHMaterNumber.Tag = "0";
            // 
            // cmdHMaterID
            // 
            cmdHMaterID.BackColor = Color.Transparent;
            cmdHMaterID.Image = (Image)resources.GetObject("cmdHMaterID.Image");
            cmdHMaterID.ImageAlign = ContentAlignment.TopRight;
            cmdHMaterID.Location = new Point(255, 78);
            cmdHMaterID.Name = "cmdHMaterID";
            cmdHMaterID.Size = new Size(22, 22);
            cmdHMaterID.TabIndex = 240;
            cmdHMaterID.UseVisualStyleBackColor = false;
            cmdHMaterID.Click += new EventHandler(cmdHMaterID_Click);
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.ForeColor = Color.Black;
            label29.Location = new Point(31, 82);
            label29.Name = "label29";
            label29.Size = new Size(53, 12);
            label29.TabIndex = 238;
            label29.Text = "产品代码";
            // 
            // cmdHWorkShopEmp
            // 
            cmdHWorkShopEmp.Image = (Image)resources.GetObject("cmdHWorkShopEmp.Image");
            cmdHWorkShopEmp.ImageAlign = ContentAlignment.TopRight;
            cmdHWorkShopEmp.Location = new Point(543, 187);
            cmdHWorkShopEmp.Name = "cmdHWorkShopEmp";
            cmdHWorkShopEmp.Size = new Size(22, 22);
            cmdHWorkShopEmp.TabIndex = 237;
            cmdHWorkShopEmp.UseVisualStyleBackColor = true;
            cmdHWorkShopEmp.Click += new EventHandler(cmdHWorkShopEmpID_Click);
            // 
            // txtHWorkShopEmp
            // 
            txtHWorkShopEmp.BackColor = Color.Beige;
            txtHWorkShopEmp.ImeMode = ImeMode.NoControl;
            txtHWorkShopEmp.Location = new Point(376, 188);
            txtHWorkShopEmp.Name = "txtHWorkShopEmp";
            txtHWorkShopEmp.Size = new Size(166, 21);
            txtHWorkShopEmp.TabIndex = 236;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.ForeColor = Color.Black;
            label12.Location = new Point(317, 191);
            label12.Name = "label12";
            label12.Size = new Size(53, 12);
            label12.TabIndex = 235;
            label12.Text = "车间统计";
            // 
            // cmdHWorkTypeID
            // 
            cmdHWorkTypeID.BackColor = Color.Transparent;
            cmdHWorkTypeID.Image = (Image)resources.GetObject("cmdHWorkTypeID.Image");
            cmdHWorkTypeID.ImageAlign = ContentAlignment.TopRight;
            cmdHWorkTypeID.Location = new Point(256, 188);
            cmdHWorkTypeID.Name = "cmdHWorkTypeID";
            cmdHWorkTypeID.Size = new Size(22, 22);
            cmdHWorkTypeID.TabIndex = 234;
            cmdHWorkTypeID.UseVisualStyleBackColor = false;
            cmdHWorkTypeID.Click += new EventHandler(cmdHWorkTypeID_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ForeColor = Color.Black;
            label7.Location = new Point(31, 193);
            label7.Name = "label7";
            label7.Size = new Size(53, 12);
            label7.TabIndex = 232;
            label7.Text = "工    种";
            // 
            // txtHWorkTypeID
            // 
            txtHWorkTypeID.ImeMode = ImeMode.NoControl;
            txtHWorkTypeID.Location = new Point(88, 189);
            txtHWorkTypeID.Name = "txtHWorkTypeID";
            txtHWorkTypeID.Size = new Size(166, 21);
            txtHWorkTypeID.TabIndex = 233;
            txtHWorkTypeID.Tag = "0";
            txtHWorkTypeID.TextChanged += new EventHandler(txtHWorkTypeID_TextChanged);
            // 
            // cmdHPlanMan
            // 
            cmdHPlanMan.Image = (Image)resources.GetObject("cmdHPlanMan.Image");
            cmdHPlanMan.ImageAlign = ContentAlignment.TopRight;
            cmdHPlanMan.Location = new Point(839, 186);
            cmdHPlanMan.Name = "cmdHPlanMan";
            cmdHPlanMan.Size = new Size(22, 22);
            cmdHPlanMan.TabIndex = 231;
            cmdHPlanMan.UseVisualStyleBackColor = true;
            cmdHPlanMan.Click += new EventHandler(cmdHPlanMan_Click);
            // 
            // txtHPlanMan
            // 
            txtHPlanMan.BackColor = Color.Beige;
            txtHPlanMan.ImeMode = ImeMode.NoControl;
            txtHPlanMan.Location = new Point(674, 187);
            txtHPlanMan.Name = "txtHPlanMan";
            txtHPlanMan.Size = new Size(166, 21);
            txtHPlanMan.TabIndex = 230;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.ForeColor = Color.Black;
            label31.Location = new Point(614, 190);
            label31.Name = "label31";
            label31.Size = new Size(53, 12);
            label31.TabIndex = 229;
            label31.Text = "计 划 员";
            // 
            // cmbHType
            // 
            cmbHType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHType.FormattingEnabled = true;
            cmbHType.ImeMode = ImeMode.NoControl;
            cmbHType.Items.AddRange(new object[] {
            "单人计件",
            "集体计件"});
            cmbHType.Location = new Point(673, 134);
            cmbHType.Name = "cmbHType";
            cmbHType.Size = new Size(187, 20);
            cmbHType.TabIndex = 227;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = Color.Black;
            label6.Location = new Point(614, 137);
            label6.Name = "label6";
            label6.Size = new Size(53, 12);
            label6.TabIndex = 226;
            label6.Text = "计件类型";
            // 
            // txtHSourceBillNo
            // 
            txtHSourceBillNo.ImeMode = ImeMode.NoControl;
            txtHSourceBillNo.Location = new Point(674, 160);
            txtHSourceBillNo.Name = "txtHSourceBillNo";
            txtHSourceBillNo.Size = new Size(184, 21);
            txtHSourceBillNo.TabIndex = 225;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.ForeColor = Color.Black;
            label26.Location = new Point(614, 163);
            label26.Name = "label26";
            label26.Size = new Size(53, 12);
            label26.TabIndex = 224;
            label26.Text = "源单单号";
            // 
            // cmdSourceBillNo
            // 
            cmdSourceBillNo.Image = (Image)resources.GetObject("cmdSourceBillNo.Image");
            cmdSourceBillNo.ImageAlign = ContentAlignment.TopRight;
            cmdSourceBillNo.Location = new Point(543, 158);
            cmdSourceBillNo.Name = "cmdSourceBillNo";
            cmdSourceBillNo.Size = new Size(22, 22);
            cmdSourceBillNo.TabIndex = 155;
            cmdSourceBillNo.UseVisualStyleBackColor = true;
            cmdSourceBillNo.Click += new EventHandler(cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            textBox2.ImeMode = ImeMode.NoControl;
            textBox2.Location = new Point(376, 160);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(166, 21);
            textBox2.TabIndex = 154;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.ForeColor = Color.Black;
            label14.Location = new Point(317, 163);
            label14.Name = "label14";
            label14.Size = new Size(53, 12);
            label14.TabIndex = 153;
            label14.Text = "选 单 号";
            // 
            // cmbHSourceBillType
            // 
            cmbHSourceBillType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHSourceBillType.FormattingEnabled = true;
            cmbHSourceBillType.ImeMode = ImeMode.NoControl;
            cmbHSourceBillType.Items.AddRange(new object[] {
            "异常工时申请单",
            "手工录入"});
            cmbHSourceBillType.Location = new Point(90, 160);
            cmbHSourceBillType.Name = "cmbHSourceBillType";
            cmbHSourceBillType.Size = new Size(187, 20);
            cmbHSourceBillType.TabIndex = 152;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.ForeColor = Color.Black;
            label28.Location = new Point(31, 163);
            label28.Name = "label28";
            label28.Size = new Size(53, 12);
            label28.TabIndex = 151;
            label28.Text = "源单类型";
            // 
            // txtHSumRelTimes
            // 
            txtHSumRelTimes.ImeMode = ImeMode.NoControl;
            txtHSumRelTimes.Location = new Point(375, 106);
            txtHSumRelTimes.Name = "txtHSumRelTimes";
            txtHSumRelTimes.Size = new Size(188, 21);
            txtHSumRelTimes.TabIndex = 127;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = Color.Black;
            label5.Location = new Point(313, 110);
            label5.Name = "label5";
            label5.Size = new Size(53, 12);
            label5.TabIndex = 126;
            label5.Text = "实际工时";
            label5.Click += new EventHandler(label5_Click);
            // 
            // txtHExplanation
            // 
            txtHExplanation.ImeMode = ImeMode.NoControl;
            txtHExplanation.Location = new Point(88, 244);
            txtHExplanation.Multiline = true;
            txtHExplanation.Name = "txtHExplanation";
            txtHExplanation.Size = new Size(770, 42);
            txtHExplanation.TabIndex = 125;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.ForeColor = Color.Black;
            label24.Location = new Point(31, 247);
            label24.Name = "label24";
            label24.Size = new Size(53, 12);
            label24.TabIndex = 124;
            label24.Text = "任务描述";
            // 
            // cmdHMangerID
            // 
            cmdHMangerID.BackColor = Color.Transparent;
            cmdHMangerID.Image = (Image)resources.GetObject("cmdHMangerID.Image");
            cmdHMangerID.ImageAlign = ContentAlignment.TopRight;
            cmdHMangerID.Location = new Point(838, 50);
            cmdHMangerID.Name = "cmdHMangerID";
            cmdHMangerID.Size = new Size(22, 22);
            cmdHMangerID.TabIndex = 123;
            cmdHMangerID.UseVisualStyleBackColor = false;
            cmdHMangerID.Click += new EventHandler(cmdHMangerID_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = Color.Black;
            label3.Location = new Point(614, 55);
            label3.Name = "label3";
            label3.Size = new Size(53, 12);
            label3.TabIndex = 121;
            label3.Text = "主    管";
            // 
            // txtHMangerID
            // 
            txtHMangerID.BackColor = Color.Beige;
            txtHMangerID.ImeMode = ImeMode.NoControl;
            txtHMangerID.Location = new Point(673, 52);
            txtHMangerID.Name = "txtHMangerID";
            txtHMangerID.Size = new Size(166, 21);
            txtHMangerID.TabIndex = 122;
            txtHMangerID.Tag = "0";
            txtHMangerID.TextChanged += new EventHandler(txtHMangerID_TextChanged);
            txtHMangerID.KeyDown += new KeyEventHandler(txtHMangerID_KeyDown);
            // 
            // txtHInnerBillNo
            // 
            txtHInnerBillNo.ImeMode = ImeMode.NoControl;
            txtHInnerBillNo.Location = new Point(701, 15);
            txtHInnerBillNo.Name = "txtHInnerBillNo";
            txtHInnerBillNo.Size = new Size(187, 21);
            txtHInnerBillNo.TabIndex = 120;
            txtHInnerBillNo.Visible = false;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.ForeColor = Color.Black;
            label22.Location = new Point(630, 18);
            label22.Name = "label22";
            label22.Size = new Size(65, 12);
            label22.TabIndex = 119;
            label22.Text = "内部单据号";
            label22.Visible = false;
            // 
            // cmdHDeptID
            // 
            cmdHDeptID.BackColor = Color.Transparent;
            cmdHDeptID.Image = (Image)resources.GetObject("cmdHDeptID.Image");
            cmdHDeptID.ImageAlign = ContentAlignment.TopRight;
            cmdHDeptID.Location = new Point(540, 50);
            cmdHDeptID.Name = "cmdHDeptID";
            cmdHDeptID.Size = new Size(22, 22);
            cmdHDeptID.TabIndex = 118;
            cmdHDeptID.UseVisualStyleBackColor = false;
            cmdHDeptID.Click += new EventHandler(cmdHDeptID_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = Color.Black;
            label4.Location = new Point(313, 55);
            label4.Name = "label4";
            label4.Size = new Size(53, 12);
            label4.TabIndex = 116;
            label4.Text = "申请部门";
            // 
            // txtHDeptID
            // 
            txtHDeptID.BackColor = Color.Beige;
            txtHDeptID.ImeMode = ImeMode.NoControl;
            txtHDeptID.Location = new Point(375, 52);
            txtHDeptID.Name = "txtHDeptID";
            txtHDeptID.Size = new Size(166, 21);
            txtHDeptID.TabIndex = 117;
            txtHDeptID.Tag = "0";
            txtHDeptID.TextChanged += new EventHandler(txtHDeptID_TextChanged);
            txtHDeptID.KeyDown += new KeyEventHandler(txtHDeptID_KeyDown);
            // 
            // txtHRemark
            // 
            txtHRemark.ImeMode = ImeMode.NoControl;
            txtHRemark.Location = new Point(90, 217);
            txtHRemark.Name = "txtHRemark";
            txtHRemark.Size = new Size(771, 21);
            txtHRemark.TabIndex = 115;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.ForeColor = Color.Black;
            label16.Location = new Point(31, 221);
            label16.Name = "label16";
            label16.Size = new Size(53, 12);
            label16.TabIndex = 114;
            label16.Text = "备    注";
            // 
            // cmdHGroupID
            // 
            cmdHGroupID.BackColor = Color.Transparent;
            cmdHGroupID.Image = (Image)resources.GetObject("cmdHGroupID.Image");
            cmdHGroupID.ImageAlign = ContentAlignment.TopRight;
            cmdHGroupID.Location = new Point(254, 51);
            cmdHGroupID.Name = "cmdHGroupID";
            cmdHGroupID.Size = new Size(22, 22);
            cmdHGroupID.TabIndex = 88;
            cmdHGroupID.UseVisualStyleBackColor = false;
            cmdHGroupID.Click += new EventHandler(cmdHGroupID_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.Black;
            label1.Location = new Point(33, 56);
            label1.Name = "label1";
            label1.Size = new Size(53, 12);
            label1.TabIndex = 86;
            label1.Text = "班    组";
            // 
            // txtHGroupID
            // 
            txtHGroupID.BackColor = Color.Beige;
            txtHGroupID.ImeMode = ImeMode.NoControl;
            txtHGroupID.Location = new Point(90, 52);
            txtHGroupID.Name = "txtHGroupID";
            txtHGroupID.Size = new Size(166, 21);
            txtHGroupID.TabIndex = 87;
            txtHGroupID.Tag = "0";
            txtHGroupID.TextChanged += new EventHandler(txtHGroupID_TextChanged);
            txtHGroupID.KeyDown += new KeyEventHandler(txtHGroupID_KeyDown);
            // 
            // txtHSumRequestTimes
            // 
            txtHSumRequestTimes.BackColor = Color.Beige;
            txtHSumRequestTimes.ImeMode = ImeMode.NoControl;
            txtHSumRequestTimes.Location = new Point(90, 106);
            txtHSumRequestTimes.Name = "txtHSumRequestTimes";
            txtHSumRequestTimes.Size = new Size(188, 21);
            txtHSumRequestTimes.TabIndex = 80;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.ForeColor = Color.Black;
            label10.Location = new Point(31, 110);
            label10.Name = "label10";
            label10.Size = new Size(53, 12);
            label10.TabIndex = 35;
            label10.Text = "申请工时";
            // 
            // dtpHDate
            // 
            dtpHDate.Format = DateTimePickerFormat.Short;
            dtpHDate.ImeMode = ImeMode.NoControl;
            dtpHDate.Location = new Point(375, 25);
            dtpHDate.Name = "dtpHDate";
            dtpHDate.Size = new Size(188, 21);
            dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.ForeColor = Color.Black;
            label9.Location = new Point(313, 29);
            label9.Name = "label9";
            label9.Size = new Size(53, 12);
            label9.TabIndex = 31;
            label9.Text = "日    期";
            // 
            // panel2
            // 
            panel2.BackColor = Color.Lavender;
            panel2.Controls.Add(txtHDeleteDate);
            panel2.Controls.Add(label25);
            panel2.Controls.Add(txtHDeleteMan);
            panel2.Controls.Add(label27);
            panel2.Controls.Add(txtHUpDateDate);
            panel2.Controls.Add(label23);
            panel2.Controls.Add(txtHUpDater);
            panel2.Controls.Add(label21);
            panel2.Controls.Add(txtHCloseDate);
            panel2.Controls.Add(label19);
            panel2.Controls.Add(txtHCloseMan);
            panel2.Controls.Add(label17);
            panel2.Controls.Add(txtHCheckDate);
            panel2.Controls.Add(label15);
            panel2.Controls.Add(txtHChecker);
            panel2.Controls.Add(label13);
            panel2.Controls.Add(txtHMakeDate);
            panel2.Controls.Add(label11);
            panel2.Controls.Add(txtHMaker);
            panel2.Controls.Add(label8);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(41, 668);
            panel2.Name = "panel2";
            panel2.Size = new Size(1150, 74);
            panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            txtHDeleteDate.BackColor = Color.Transparent;
            txtHDeleteDate.ForeColor = SystemColors.ControlDarkDark;
            txtHDeleteDate.Location = new Point(758, 48);
            txtHDeleteDate.Name = "txtHDeleteDate";
            txtHDeleteDate.Size = new Size(98, 15);
            txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.BackColor = Color.Transparent;
            label25.ForeColor = SystemColors.ControlDarkDark;
            label25.Location = new Point(699, 51);
            label25.Name = "label25";
            label25.Size = new Size(53, 12);
            label25.TabIndex = 18;
            label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            txtHDeleteMan.BackColor = Color.Transparent;
            txtHDeleteMan.ForeColor = SystemColors.ControlDarkDark;
            txtHDeleteMan.Location = new Point(758, 13);
            txtHDeleteMan.Name = "txtHDeleteMan";
            txtHDeleteMan.Size = new Size(98, 15);
            txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.BackColor = Color.Transparent;
            label27.ForeColor = SystemColors.ControlDarkDark;
            label27.Location = new Point(699, 13);
            label27.Name = "label27";
            label27.Size = new Size(41, 12);
            label27.TabIndex = 16;
            label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            txtHUpDateDate.BackColor = Color.Transparent;
            txtHUpDateDate.ForeColor = SystemColors.ControlDarkDark;
            txtHUpDateDate.Location = new Point(595, 48);
            txtHUpDateDate.Name = "txtHUpDateDate";
            txtHUpDateDate.Size = new Size(98, 15);
            txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.BackColor = Color.Transparent;
            label23.ForeColor = SystemColors.ControlDarkDark;
            label23.Location = new Point(536, 48);
            label23.Name = "label23";
            label23.Size = new Size(53, 12);
            label23.TabIndex = 14;
            label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            txtHUpDater.BackColor = Color.Transparent;
            txtHUpDater.ForeColor = SystemColors.ControlDarkDark;
            txtHUpDater.Location = new Point(595, 13);
            txtHUpDater.Name = "txtHUpDater";
            txtHUpDater.Size = new Size(98, 15);
            txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.BackColor = Color.Transparent;
            label21.ForeColor = SystemColors.ControlDarkDark;
            label21.Location = new Point(536, 13);
            label21.Name = "label21";
            label21.Size = new Size(41, 12);
            label21.TabIndex = 12;
            label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            txtHCloseDate.BackColor = Color.Transparent;
            txtHCloseDate.ForeColor = SystemColors.ControlDarkDark;
            txtHCloseDate.Location = new Point(430, 48);
            txtHCloseDate.Name = "txtHCloseDate";
            txtHCloseDate.Size = new Size(98, 15);
            txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.BackColor = Color.Transparent;
            label19.ForeColor = SystemColors.ControlDarkDark;
            label19.Location = new Point(371, 51);
            label19.Name = "label19";
            label19.Size = new Size(53, 12);
            label19.TabIndex = 10;
            label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            txtHCloseMan.BackColor = Color.Transparent;
            txtHCloseMan.ForeColor = SystemColors.ControlDarkDark;
            txtHCloseMan.Location = new Point(429, 14);
            txtHCloseMan.Name = "txtHCloseMan";
            txtHCloseMan.Size = new Size(98, 15);
            txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.BackColor = Color.Transparent;
            label17.ForeColor = SystemColors.ControlDarkDark;
            label17.Location = new Point(371, 17);
            label17.Name = "label17";
            label17.Size = new Size(41, 12);
            label17.TabIndex = 8;
            label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            txtHCheckDate.BackColor = Color.Transparent;
            txtHCheckDate.ForeColor = SystemColors.ControlDarkDark;
            txtHCheckDate.Location = new Point(267, 48);
            txtHCheckDate.Name = "txtHCheckDate";
            txtHCheckDate.Size = new Size(98, 15);
            txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.BackColor = Color.Transparent;
            label15.ForeColor = SystemColors.ControlDarkDark;
            label15.Location = new Point(208, 51);
            label15.Name = "label15";
            label15.Size = new Size(53, 12);
            label15.TabIndex = 6;
            label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            txtHChecker.BackColor = Color.Transparent;
            txtHChecker.ForeColor = SystemColors.ControlDarkDark;
            txtHChecker.Location = new Point(267, 14);
            txtHChecker.Name = "txtHChecker";
            txtHChecker.Size = new Size(98, 15);
            txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.BackColor = Color.Transparent;
            label13.ForeColor = SystemColors.ControlDarkDark;
            label13.Location = new Point(208, 17);
            label13.Name = "label13";
            label13.Size = new Size(41, 12);
            label13.TabIndex = 4;
            label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            txtHMakeDate.BackColor = Color.Transparent;
            txtHMakeDate.ForeColor = SystemColors.ControlDarkDark;
            txtHMakeDate.Location = new Point(104, 48);
            txtHMakeDate.Name = "txtHMakeDate";
            txtHMakeDate.Size = new Size(98, 15);
            txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.BackColor = Color.Transparent;
            label11.ForeColor = SystemColors.ControlDarkDark;
            label11.Location = new Point(45, 51);
            label11.Name = "label11";
            label11.Size = new Size(53, 12);
            label11.TabIndex = 2;
            label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            txtHMaker.BackColor = Color.Transparent;
            txtHMaker.ForeColor = SystemColors.ControlDarkDark;
            txtHMaker.Location = new Point(104, 14);
            txtHMaker.Name = "txtHMaker";
            txtHMaker.Size = new Size(98, 15);
            txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = Color.Transparent;
            label8.ForeColor = SystemColors.ControlDarkDark;
            label8.Location = new Point(45, 17);
            label8.Name = "label8";
            label8.Size = new Size(41, 12);
            label8.TabIndex = 0;
            label8.Text = "制单人";
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(0, 50);
            panel1.Name = "panel1";
            panel1.Size = new Size(41, 692);
            panel1.TabIndex = 33;
            // 
            // panel3
            // 
            panel3.Dock = DockStyle.Right;
            panel3.Location = new Point(1191, 50);
            panel3.Name = "panel3";
            panel3.Size = new Size(39, 692);
            panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToDeleteRows = false;
            grdMain.BackgroundColor = Color.WhiteSmoke;
            grdMain.BorderStyle = BorderStyle.Fixed3D;
            grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdMain.Dock = DockStyle.Fill;
            grdMain.ImeMode = ImeMode.NoControl;
            grdMain.Location = new Point(41, 387);
            grdMain.Name = "grdMain";
            grdMain.ReadOnly = true;
            grdMain.RowHeadersWidth = 30;
            grdMain.RowTemplate.Height = 23;
            grdMain.Size = new Size(1150, 262);
            grdMain.TabIndex = 44;
            grdMain.Scroll += new ScrollEventHandler(grdMain_Scroll);
            grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
            grdMain.CellLeave += new DataGridViewCellEventHandler(grdMain_CellLeave);
            grdMain.CellEndEdit += new DataGridViewCellEventHandler(grdMain_CellEndEdit);
            grdMain.RowHeadersWidthChanged += new EventHandler(grdMain_RowHeadersWidthChanged);
            grdMain.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(grdMain_EditingControlShowing);
            grdMain.ColumnWidthChanged += new DataGridViewColumnEventHandler(grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            grdSum.AllowUserToAddRows = false;
            grdSum.AllowUserToDeleteRows = false;
            grdSum.BackgroundColor = Color.Khaki;
            grdSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdSum.Dock = DockStyle.Bottom;
            grdSum.Location = new Point(41, 649);
            grdSum.Name = "grdSum";
            grdSum.ReadOnly = true;
            grdSum.RowTemplate.Height = 23;
            grdSum.ScrollBars = ScrollBars.None;
            grdSum.Size = new Size(1150, 19);
            grdSum.TabIndex = 45;
            // 
            // grdPrint
            // 
            grdPrint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdPrint.Location = new Point(809, 543);
            grdPrint.Name = "grdPrint";
            grdPrint.RowTemplate.Height = 23;
            grdPrint.Size = new Size(25, 24);
            grdPrint.TabIndex = 46;
            grdPrint.Visible = false;
            // 
            // dtpHAccDate
            // 
            dtpHAccDate.Enabled = false;
            dtpHAccDate.Format = DateTimePickerFormat.Short;
            dtpHAccDate.ImeMode = ImeMode.NoControl;
            dtpHAccDate.Location = new Point(674, 22);
            dtpHAccDate.Name = "dtpHAccDate";
            dtpHAccDate.Size = new Size(188, 21);
            dtpHAccDate.TabIndex = 254;
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.ForeColor = Color.Black;
            label34.Location = new Point(614, 28);
            label34.Name = "label34";
            label34.Size = new Size(53, 12);
            label34.TabIndex = 253;
            label34.Text = "财务日期";
            // 
            // Pay_ErrWorkTimesSendBill
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Lavender;
            this.ClientSize = new Size(1230, 742);
            this.Controls.Add(grdMain);
            this.Controls.Add(grdSum);
            this.Controls.Add(panel2);
            this.Controls.Add(P1);
            this.Controls.Add(panel1);
            this.Controls.Add(panel3);
            this.Controls.Add(Tool);
            this.Controls.Add(grdPrint);
            this.ForeColor = Color.Black;
            this.KeyPreview = true;
            this.Name = ModRightName;
            this.Text = ModCaption;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(Pay_ErrWorkTimesSendBill_Load);
            this.Paint += new PaintEventHandler(Pay_ErrWorkTimesSendBill_Paint);
            this.FormClosing += new FormClosingEventHandler(Pay_ErrWorkTimesSendBill_FormClosing);
            Tool.ResumeLayout(false);
            Tool.PerformLayout();
            P1.ResumeLayout(false);
            P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pic1).EndInit();
            gbUp.ResumeLayout(false);
            gbUp.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdSum).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdPrint).EndInit();
            this.ResumeLayout(false);
        }

    }
}
