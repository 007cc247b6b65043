/*
 * Drives one subsidy-adjustment bill header on a WinForms form: it loads, creates, edits, saves
 * and deletes bills, and moves them through the check, close and void states through the
 * DAL.ClsPay_SubsidyChangeBill objects BillOld and BillNew. BillOld holds the bill on screen, and
 * its omodel.HInterID is the key that every show, edit, delete and state call passes to the data
 * layer. BillNew is rebuilt on each save from the header controls. BillStatus (Scan, Add or Edit)
 * is shared state: Sub_OperStatus reads it to enable toolbar buttons and lock or unlock the header
 * group box. The first timer tick, which comes after Load has wired the summary grid helper,
 * decides whether the form opens by showing a bill or starting a new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PayM
{
    public partial class Pay_SubsidyChangeBill : Form
    {
        /// <summary>
        /// Column indexes into grdMain. initGrid gives the grid 16 columns, so columns 13 to 15
        /// have no named index here; HSnoCol (1) matches the NoCol value that Load gives the
        /// summary grid helper.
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
        /// Passed to the template dialog as sBillName when a print template is picked.
        /// </summary>
        public const string ModName = "2234"; //本模块内码
        public const string ModCaption = "补助调整单"; //本模块名称
        public const string ModRightName = "Pay_SubsidyChangeBill"; //单据权限编号
        public const string ModRightNameEdit = "Pay_SubsidyChangeBill_Edit"; //单据编辑权限编号
        public const string ModRightNameCheck = "Pay_SubsidyChangeBill_Check"; //单据审核权限编号
        public const string ModRightNameClose = "Pay_SubsidyChangeBill_Close"; //单据关闭权限编号
        public const string ModRightNameDelete = "Pay_SubsidyChangeBill_Delete"; //单据作废权限编号
        public const string ModRightNameMoney = "Pay_SubsidyChangeBill_Money"; //单据金额视图权限编号
        public const string ModRightNameQty = "Pay_SubsidyChangeBill_Qty"; //单据数量视图权限编号

        /// <summary>
        /// Replaced by a fresh instance at the start of every save and every new bill, so values
        /// from an earlier save never carry over.
        /// </summary>
        public DAL.ClsPay_SubsidyChangeBill BillNew = new DAL.ClsPay_SubsidyChangeBill(); //修改时保存的单据
        /// <summary>
        /// Its omodel.HInterID selects the record for Sub_ShowBill and for every check, close, void
        /// and delete call. Navigation and Sub_AddBill replace this object.
        /// </summary>
        public DAL.ClsPay_SubsidyChangeBill BillOld = new DAL.ClsPay_SubsidyChangeBill(); //保存的原单据
        /// <summary>
        /// Set to true after each successful save, delete, check, uncheck, close, restore, void or
        /// un-void.
        /// </summary>
        public bool BillChange; //单据是否发生变化
        /// <summary>
        /// Decides the toolbar layout in Sub_OperStatus. Sub_SaveBill reads it to choose AddBill or
        /// ModifyBill, and timer1_Tick reads it to choose between showing and adding.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus; //单据状态
        /// <summary>
        /// True in Add and Edit, false in Scan. grdMain_CellLeave returns early when it is false,
        /// and it is passed to AllowEdit when a cell starts editing.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Binds grdMain to the totals grid grdSum. Load sets up its links, and it must be linked
        /// before initGrid passes it to initGridLast.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();

        /// <summary>
        /// The grid's text editing control while a cell is being edited. It is attached in
        /// grdMain_EditingControlShowing and detached in grdMain_CellEndEdit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Created again by Sub_SetReport for each preview or print. Its record event fills the
        /// bill number and date fields.
        /// </summary>
        private grproLib.GridppReport Report;
        public Int64 KeyID;  //内码
        public Pay_SubsidyChangeBill()
        {
            // Builds only the controls. Loading a bill waits for the first timer tick.
            InitializeComponent();
        }

        //清空数据
        public void Sub_ClearBill()
        {
            // Clears the header controls inside gbUp through the shared helper, then resets the
            // audit labels below. The maker is set to the current user because a cleared form is
            // assumed to be a bill this user is about to make.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            //清空表
            initGrid();
        }

        //编辑
        private void Sub_EditBill()
        {
            string InfoStr = "";
            // Reloads the bill from the store by its internal id, so the checks below use the
            // current saved state and not what the screen last showed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref InfoStr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // A non-empty checker name means the bill has been checked, and then editing is
            // refused.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // A status above 1 also blocks editing. Any further rule comes from Fun_AllowEditBill,
            // and its reason text is shown with the refusal suffix.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许修改", "提示");
                return;
            }
            // Sub_OperStatus is called with Edit, which unlocks gbUp and enables save and abandon.
            // The updater label then shows the current user, and the bill number is locked because
            // an edit keeps the existing number.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        //删除
        private void Sub_DeleteBill()
        {
            // This gate uses the edit right, not the delete right constant. If it returns false,
            // nothing else runs.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string InfoStr = "";
            // The same reload and checks as in editing: the bill must load, be unchecked, have a
            // status of 1 or lower, and pass Fun_AllowDeleteBill before the user is asked to
            // confirm.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref InfoStr))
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
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The failure reason comes back through the shared sExeReturnInfo string, which
                // the message shows.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    //重新定义一个对象
                    BillOld = new DAL.ClsPay_SubsidyChangeBill();
                    // After the delete, a blank BillOld is used to look for the bill that follows
                    // the deleted bill number still shown in txtHBillNo. If none is found, it
                    // looks for the one before. If that also fails, the form is cleared. A zero
                    // HInterID is taken to mean that the lookup loaded nothing.
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Whatever was found, the form goes back to browsing, and the buttons are
                    // reset from the audit labels now on screen.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Scan;
                    Sub_OperStatus();
                }
            }
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain's current column widths under the form's Name, which is the key also
            // used by DefaultGridView and initGridFst.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete work through the summary helper, so the totals grid stays in step
            // with grdMain.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Resets grdMain's column widths to the defaults stored under this form's Name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        //放弃
        private void Sub_AbandonBill()
        {
            //单据视图状态为新增或修改
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
            {
                // Only asks when a bill is being added or edited. In Scan the button does nothing.
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Abandoning reloads the first bill, or starts a new blank bill if the store
                    // has none, because Sub_First falls back to Sub_AddBill.
                    Sub_First();
                }
            }
        }

        private void Pay_SubsidyChangeBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws onto panel2 directly, not through e.Graphics, so the lines sit on the panel
            // that holds the audit labels.
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            // Each call draws a one-pixel gray underline along the bottom edge of an audit label.
            // For example, a label at Left 104, Top 14, 98 wide and 15 high gets a line from (104,
            // 29) to (202, 29).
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
            // The pen and graphics object are created on every paint, so they are released here
            // each time.
            p.Dispose();
            g.Dispose();
            
        }

        private void Sub_ControlLocation()
        {
        }

        private void Pay_SubsidyChangeBill_Load(object sender, EventArgs e)
        {
            // Column 1 is the serial-number column. Linking grdMain and grdSum here, before the
            // timer's first tick, means initGrid finds the helper ready.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        private void Sub_First()
        {
            //当前状态为扫描状态，得到第一条单据
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Scan;
            //重新定义BillOld对象
            BillOld = new DAL.ClsPay_SubsidyChangeBill();
            // A fresh BillOld is asked for the first bill. On success it holds that bill's id, and
            // Sub_ShowBill loads it.
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // With no bills at all, the form goes straight into adding a new one.
                Sub_AddBill();
            }
        }

        private void Sub_Prev()
        {
            //当前状态为扫描状态，得到上条单据
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Scan;
            // Navigation is relative to the bill number currently shown, not to BillOld's id. When
            // there is no earlier bill, the form keeps what it shows, but BillStatus has already
            // been set to Scan.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            //当前状态为扫描状态，得到下条单据
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Scan;
            // The same as Sub_Prev, but it moves to the bill after the one whose number is shown.
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            //当前状态为扫描状态，得到最后一条单据
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Scan;
            BillOld = new DAL.ClsPay_SubsidyChangeBill();
            // When no bill exists, nothing is shown, and BillOld stays a blank object.
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        //审核
        private void Sub_CheckBill()
        {
            // Check and uncheck share the check right. Rights come first, then the helper's state
            // rule, then the data-layer call.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string InfoStr = "";
            // The helper inspects BillOld as last loaded and explains any refusal in InfoStr.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许审核", "提示");
                return;
            }
            // After a successful state change, Sub_ShowBill reloads the bill. The new checker name
            // then drives the stamp image and the buttons in Sub_OperStatus.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反审核
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string InfoStr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //关闭
        private void Sub_CloseBill()
        {
            // Close and restore share the close right. The flow otherwise matches checking: helper
            // rule, data call, then reload on success.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string InfoStr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //恢复
        private void Sub_Cancel()
        {
            // Restore undoes a close with CancelClose. Once reloaded, an empty close-man label
            // switches the buttons back to the checked layout.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string InfoStr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //作废
        private void Sub_Cancelltion()
        {
            // Void and un-void use the delete right. A voided bill shows a non-empty delete-man
            // label after the reload, and Sub_OperStatus turns that into the voided layout.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string InfoStr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //正常
        private void Sub_AbandonCancelltion()
        {
            // Brings a voided bill back to normal through AbandonCancelltion, which is guarded by
            // the same right as voiding.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string InfoStr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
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
            // Closing the form goes through FormClosing, which stores the grid's column widths.
            Close();
        }

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Locks or unlocks every header control at once through their group box and tints
            // grdMain with the shared edit or view color.
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        private void Sub_CopyBill()
        {
            //使之成为新增状态
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            // Copying keeps the header values on screen and clears only the audit labels, so
            // saving in Add state inserts them as a new bill under a new number.
            Sub_OperStatus();
            // A new bill number is generated from the bill type of BillNew. The last argument is
            // passed as true, as in Sub_AddBill.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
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
            // The timer is disabled first so this runs only once, on the first tick after the form
            // is shown.
            timer1.Enabled = false;
            //控制单据面板的长度
            Sub_ControlLocation();
            //根据传递的状态来进入对应的状态
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Scan)
            {
                // In Scan the bill named by BillOld's id is loaded. This assumes the opener set
                // BillOld before the form appeared.
                Sub_ShowBill();
            }
            else
            {
                // Any other status opens the form on a blank new bill.
                Sub_AddBill();
            }
        }

        //关闭窗口
        private void Pay_SubsidyChangeBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The status is forced to Add before the column widths are saved.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        //新增单据
        private void Sub_AddBill()
        {
            //重新定义BillNew BillOld单据对象
            BillNew = new DAL.ClsPay_SubsidyChangeBill();
            // Both bill objects are replaced, so BillOld's id no longer points at the bill
            // previously shown.
            BillOld = new DAL.ClsPay_SubsidyChangeBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            // Sub_OperStatus runs before Sub_ClearBill, so the controls are already unlocked when
            // they are cleared and the grid is rebuilt.
            Sub_OperStatus();
            Sub_ClearBill();
            // The bill number is generated after clearing, because Sub_ClearBill would otherwise
            // wipe it. The box stays editable and takes focus so the user can change it.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// 操作菜单状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Enables buttons by status. In Scan, the audit labels filled by Sub_ShowBill refine
            // the layout, so those labels must be set before this runs.
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.Scan:
                    {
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
                        // No checker: the bill can be checked, edited and deleted, and no stamp is
                        // shown.
                        if (txtHChecker.Text.Trim() == "")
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
                        else if (txtHCloseMan.Text.Trim() == "" & txtHChecker.Text.Trim() != "")
                        {
                            // Checked but not closed: the bill can be unchecked or closed, but not
                            // edited or deleted, and the Checked stamp is loaded from the
                            // application's Pic folder.
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            gb.Enabled = true;
                            hf.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // The previous stamp image is disposed before it is replaced, so each
                            // switch does not leave the old image open.
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            // Checked and closed: only restore is offered among the state actions,
                            // and the Closed stamp is shown.
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            gb.Enabled = false;
                            hf.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                        // The void check runs after the checked and closed branches and overrides
                        // them. A voided bill allows only un-voiding, and its stamp replaces any
                        // checked or closed stamp.
                        if (txtHDeleteMan.Text.Trim() == "")
                        {
                            zf.Enabled = true;
                            zc.Enabled = false;
                        }
                        else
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
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                        }
                        // In Scan the header is always locked, whatever branch was taken above.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                        break;
                    }
                case Pub_Class.ClsPub.Enum_BillStatus.Add:
                    {
                        // Add and Edit use the same layout: navigation, state actions and copy are
                        // off, editing and save or abandon are on, and exit stays available.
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
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        fz.Enabled = false;
                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }
                    
                // Identical to Add. Only Sub_SaveBill tells the two apart, to choose between
                // ModifyBill and AddBill.
                case Pub_Class.ClsPub.Enum_BillStatus.Edit:
                    {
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
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        fz.Enabled = false;
                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }
            }
        }
        //保存判断
        private Boolean Sub_AllowSave()
        {
            // The duplicate test receives the status and BillOld's id, so when editing, the bill's
            // own number is not treated as a clash.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            for (int r = 0; r < grdMain.RowCount; r ++)
            {
                if (IsNullRow(r) == false)
                {
                    break;
                }
            }
            return true;
        }
        //显示单据
        public void Sub_ShowBill()
        {
            // Loads by BillOld's id. On failure the data layer's message is shown, and the
            // controls keep their old values.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clears the form first, including rebuilding the grid, so fields the bill does not
            // set never keep values from the previous bill.
            Sub_ClearBill();
            //单据-->界面
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            // Numbers are shown with plain ToString, so txtHCash shows the stored cash value
            // rather than one recomputed from money and discount.
            dtpHDate.Value = BillOld.omodel.HDate;
            cmbHChangeReason.Text = BillOld.omodel.HChangeReason;
            cmbHAddFlag.Text = BillOld.omodel.HAddFlag;
            txtHMoney.Text = BillOld.omodel.HMoney.ToString();
            txtHDiscount.Text = BillOld.omodel.HDiscount.ToString();
            txtHCash.Text = BillOld.omodel.HCash.ToString();
            chkHWriteFlag.Checked = BillOld.omodel.HWriteFlag;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHMaker.Text = BillOld.omodel.HMaker;
            txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            // The audit labels must be filled before the Sub_OperStatus call that follows, because
            // it chooses the buttons and stamp from these texts.
            txtHChecker.Text = BillOld.omodel.HChecker;
            txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            txtHUpDater.Text = BillOld.omodel.HUpDater;
            txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            //状态图章随审核、关闭、作废人显示
            Sub_OperStatus();
        }

        //保存单据
        private Boolean Sub_SaveBill()
        {
            // A fresh BillNew is built next. In Edit it is given BillOld's id, and in Add the id
            // is left to AddBill.
            Model.ClsPay_SubsidyChangeBillSub oModelSub = new Model.ClsPay_SubsidyChangeBillSub();
            //重新定义BillNew单据对象
            BillNew = new DAL.ClsPay_SubsidyChangeBill();
            //让txtHBillNo失去焦点
            lblCaption.Focus();
            // Moving focus to the caption label first fires Leave on the control being edited, for
            // example txtHMoney_Leave, so txtHCash is refreshed before the values are read.
            if (!Sub_AllowSave())
            {
                return false;
            }
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
            {
                // Edit and GetMoreBill both update the record that BillOld points at.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.GetMoreBill)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            string InfoStr = "";
            int varYear = 0;
            int varPeriod = 0;
            // The bill date must fall in an allowed accounting year and period. The helper returns
            // both numbers, and they are stored with the bill.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref varYear, ref varPeriod, ref InfoStr))
            {
                MessageBox.Show(InfoStr, "提示");
                return false;
            }
            BillNew.omodel.HYear = varYear;
            BillNew.omodel.HPeriod = varPeriod;
            // The number is trimmed here, as it was for the duplicate check, so the stored value
            // matches the one that was checked.
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();

            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HChangeReason = Pub_Class.ClsPub.isStrNull(cmbHChangeReason.Text);
            BillNew.omodel.HAddFlag = Pub_Class.ClsPub.isStrNull(cmbHAddFlag.Text);
            BillNew.omodel.HMoney = Pub_Class.ClsPub.isDoule(txtHMoney.Text);
            BillNew.omodel.HDiscount = Pub_Class.ClsPub.isDoule(txtHDiscount.Text);
            // The cash amount is recomputed from the text boxes instead of read from txtHCash. For
            // example, money 200 and discount 85 give 200 × 85 / 100 = 170.
            BillNew.omodel.HCash = Pub_Class.ClsPub.isDoule(txtHMoney.Text) * Pub_Class.ClsPub.isDoule(txtHDiscount.Text) / 100;
            BillNew.omodel.HWriteFlag = chkHWriteFlag.Checked;
            BillNew.omodel.HRemark = Pub_Class.ClsPub.isStrNull(txtHRemark.Text);
            
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
            {
                // Only Add inserts. Every other status, including GetMoreBill, goes through
                // ModifyBill using the id set above.
                if (BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            else
            {
                if (!BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            // The confirmation shows the bill number that was saved.
            BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
            {
                //当前状态为新增，则当前单据转为旧单据
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Scan;
                // After an insert, BillOld takes the id now held in BillNew, and Sub_ShowBill
                // reloads the bill from the store, so the make date and other values set on save
                // appear.
                BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                Sub_ShowBill();
            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
            {
                // After an edit, the form returns to Scan without reloading, so the labels keep
                // what was on screen.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Scan;
            }
            // Applies the Scan layout using the audit labels now on screen.
            Sub_OperStatus();
            return true;
        }

        //初始化表
        void initGrid()
        {
            // The column count is fixed before the shared initializer runs. initGridFst then
            // applies any widths saved under this form's Name.
            grdMain.ColumnCount = 16;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, Name);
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
            // The tag and entry-id columns stay hidden, because they hold row data rather than
            // values for the user.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            // Passes the remark and tag column indexes as strings, along with the summary helper,
            // to finish setting up the grid.
            DBUtility.Xt_BaseBillFun.initGridLast(HRemarkCol.ToString(), HTagCol.ToString(), oSumGrid);
        }

        private void RowCount(int sRow, int sTag)
        {
        }
        //离开单元格检查
        public Boolean CheckGridCell(Pub_Class.Cell oCell)
        {
            int varRow = oCell.Row;
            int varCol = oCell.Col;
            // Marks the summary helper as no longer editing and accepts the cell.
            oSumGrid.EditStatus = false;
            return true;
        }

        //Grid离开判断
        Boolean CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            return true;
        }


        //Grig键盘事件
        void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
        }


        //返回此行是否为空行
        private Boolean IsNullRow(int Row)
        {
            return true;
        }

        //允许编辑判断
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Uses the grid's current cell, not e.ColumnIndex. If AllowEdit returns true, the edit
            // is cancelled.
            int varCol = grdMain.CurrentCell.ColumnIndex;
            bool AllowEditReturn = DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, varCol);
            if (AllowEditReturn)
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling realigns the totals grid and redisplays the current row marker, so grdSum
            // tracks grdMain's horizontal position.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Realigns the totals after the edit. The key handler is then detached, so the next
            // time the grid shows its editing control it does not get a second copy of the
            // handler.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            //用完后移除
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Row checks run only while the bill is being added or edited.
            if (!grdStatus)
            {
                return;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // The check targets the row of the cell being left, as recorded in the summary helper,
            // and not the row that gets focus next.
            int varRow = oSumGrid.OldCell.Row;
            if (!CheckGridRow(varRow))
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A column width change must be mirrored in grdSum, or its total cells drift out of
            // line with grdMain.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors are hooked. The control is stored so that CellEndEdit can
            // unhook the same instance.
            if (grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;

                this.EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {

            // Passes each key press with the current row and column to the grid key routine,
            // together with the live editor.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // Preview and print both open the template dialog for this module. Only an OK result
            // loads the chosen template and produces output.
            BLL.Gy_OpenTmp dlg = new BLL.Gy_OpenTmp();
            dlg.sBillName = ModName;
            dlg.sBillModel = ModCaption;
            dlg.ShowDialog();
            if (dlg.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(dlg.sOpenTmp);
                // Sub_SetReport must run first, because it creates Report and attaches the record
                // events that fill the fields.
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Fills the template's bill-number and date fields from the on-screen header, not from
            // BillOld, so unsaved edits appear in the output.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        private void set_Click(object sender, EventArgs e)
        {
            //打印模版,直接打开服务器上的模版
            BLL.Gy_OpenTmp dlg = new BLL.Gy_OpenTmp();
            // Opens the template dialog only. The result is not used, so nothing is printed from
            // here.
            dlg.sBillName = ModName;
            dlg.sBillModel = ModCaption;
            dlg.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp dlg = new BLL.Gy_OpenTmp();
            dlg.sBillName = ModName;
            dlg.sBillModel = ModCaption;
            dlg.ShowDialog();
            if (dlg.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(dlg.sOpenTmp);
                // The same as preview, but it sends the report to the printer.
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made for every print. Its record events are attached here,
            // after the template has loaded.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        // 按查询的界面需要，填充各个控件
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }

        private void txtHDiscount_Leave(object sender, EventArgs e)
        {
            // Shows cash as money × discount / 100 when the discount box loses focus. For example,
            // 300 and 90 give 270. Save uses the same formula.
            txtHCash.Text = Pub_Class.ClsPub.isStrNull(Pub_Class.ClsPub.isDoule(txtHMoney.Text) * Pub_Class.ClsPub.isDoule(txtHDiscount.Text) / 100);
        }

        private void txtHMoney_Leave(object sender, EventArgs e)
        {
            // The same calculation when the money box loses focus, so editing either field
            // refreshes the read-only cash box.
            txtHCash.Text = Pub_Class.ClsPub.isStrNull(Pub_Class.ClsPub.isDoule(txtHMoney.Text) * Pub_Class.ClsPub.isDoule(txtHDiscount.Text) / 100);
        }
    }
}
