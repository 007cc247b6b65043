/*
 * Edits one employee change bill at a time: a header with bill number, date, an outgoing
 * department, summary, inner bill number and remark, plus grdMain, where each row holds an
 * employee with an old and a new department, group and post. BillStatus is the mode switch.
 * Sub_OperStatus maps it, and the audit labels, onto the toolbar. Navigation and the workflow
 * actions (check, close, void and their reverses) act on BillOld and then call Sub_ShowBill, which
 * reloads from storage and repaints. Saving builds BillNew from the controls and either adds or
 * modifies it. Grid edits open record pickers on a key press, and oSumGrid keeps grdSum aligned
 * with grdMain after most grid events. timer1's first tick decides whether the form opens on a
 * stored bill or on a new blank one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using Model;
using SQLHelper;
using grproLib;
using Pub_Class;
using DBUtility;
using DAL;


namespace PayM
{
    public partial class HR_EmpChangeBill : Form
    {
        /// <summary>
        /// Column indices into grdMain. Every cell read and write in this form goes through these
        /// names, so they must stay in step with the 35 columns initGrid creates. HTagCol holds a
        /// row marker, and HSnoCol is handed to the sum helper as its NoCol.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        /// <summary>
        /// Department, group and post each have an old triple and a new triple: a hidden ID, a
        /// number and a name, in that order. Only the ID is saved; the number and name are looked
        /// up again by Sub_ShowBill for display.
        /// </summary>
        public const short HOldDeptIDCol = 5;
        public const short HOldDeptNumberCol = 6;
        public const short HOldDeptNameCol = 7;
        public const short HDeptIDCol = 8;
        public const short HDeptNumberCol = 9;
        public const short HDeptNameCol = 10;
        public const short HOldGroupIDCol = 11;
        public const short HOldGroupNumberCol = 12;
        public const short HOldGroupNameCol = 13;
        public const short HGroupIDCol = 14;
        public const short HGroupNumberCol = 15;
        public const short HGroupNameCol = 16;
        public const short HOldPostIDCol = 17;
        public const short HOldPostNumberCol = 18;
        public const short HOldPostNameCol = 19;
        public const short HPostIDCol = 20;
        public const short HPostNumberCol = 21;
        public const short HPostNameCol = 22;
        public const short HReasonCol = 23;
        public const short HRemarkCol = 24;
        public const short HSourceInterIDCol = 25;
        public const short HSourceEntryIDCol = 26;
        public const short HSourceBillNoCol = 27;
        public const short HSourceBillTypeCol = 28;
        public const short HRelationQtyCol = 29;
        public const short HRelationMoneyCol = 30;
        public const short HCloseManCol = 31;
        public const short HEntryCloseDateCol = 32;
        public const short HCloseTypeCol = 33;
        /// <summary>
        /// HEntryIDCol is the highest index, which is why initGrid sets ColumnCount to 35 (indices
        /// 0 to 34). Adding a column means raising both.
        /// </summary>
        public const short HEntryIDCol = 34;

        /// <summary>
        /// ModName and ModCaption are passed to the print template chooser as sBillName and
        /// sBillModel. ModCaption is also used as the window title and the caption label.
        /// </summary>
        public const string ModName = "2310";
        public const string ModCaption = "人员异动表";
        public const string ModRightName = "HR_EmpChangeBill";
        public const string ModRightNameEdit = "HR_EmpChangeBill_Edit";
        /// <summary>
        /// Right names checked through ClsPub.Security_Log before workflow actions. The check right
        /// guards both check and uncheck, the close right guards close and its reverse, and the
        /// delete right guards void and its reverse.
        /// </summary>
        public const string ModRightNameCheck = "HR_EmpChangeBill_Check";
        public const string ModRightNameClose = "HR_EmpChangeBill_Close";
        public const string ModRightNameDelete = "HR_EmpChangeBill_Delete";
        public const string ModRightNameMoney = "HR_EmpChangeBill_Money";
        public const string ModRightNameQty = "HR_EmpChangeBill_Qty";

        /// <summary>
        /// Set to true after a successful save, delete, check, uncheck, close, reopen, void or
        /// unvoid. Nothing in this form sets it back to false.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Enum_Add and Enum_Edit unlock the header and grid, and Enum_Abandon is browse mode.
        /// Sub_OperStatus turns the value into button states. Sub_SaveBill uses it to choose
        /// between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only after Sub_OperStatus runs its Add/Edit branch. Sub_GridKey and
        /// grdMain_CellLeave return at once while it is false, and it is passed to AllowEdit when a
        /// cell edit starts.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// The text box grdMain is currently editing with. It is kept so that grdMain_CellEndEdit
        /// can detach the KeyDown handler that grdMain_EditingControlShowing attached.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Replaced with a new report by Sub_SetReport on every print or preview.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// BillOld is the bill on screen. Navigation, the edit and delete guards and every workflow
        /// action use its HInterID. BillNew is rebuilt from the controls at save, and it also
        /// supplies the bill type for new bill numbers and the duplicate number check.
        /// </summary>
        public ClsHR_EmpChangeBill BillNew = new ClsHR_EmpChangeBill();
        public ClsHR_EmpChangeBill BillOld = new ClsHR_EmpChangeBill();
        /// <summary>
        /// Links grdMain to grdSum once HR_EmpChangeBill_Load hands it both grids. Row insert and
        /// delete, AllowEdit and every SetSumGrid call go through this one object.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();


        public HR_EmpChangeBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the screen to an empty bill. The shared routine clears the header group, the
        /// audit labels are blanked except the maker (set to the current user), and initGrid
        /// rebuilds the grid. BillOld, BillNew and BillStatus are left as they are, so callers set
        /// the mode themselves.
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
            initGrid();
        }

        /// <summary>
        /// Reloads BillOld from storage by its HInterID before any check, so the guards see the
        /// stored state rather than what the screen last showed. The order is: reload, checker set,
        /// HBillStatus above 1, then the shared rule with its reason. Each failure shows a message
        /// and leaves the mode unchanged.
        /// </summary>
        private void Sub_EditBill()
        {
            string sReturn = "";
            if (!BillOld.ShowBill(Convert.ToInt64(BillOld.omodel.HInterID), ref sReturn))
            {
                MessageBox.Show(@"此单据有错误！", @"提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show(@"此单据已经被审核，不允许修改", @"提示");
                return;
            }
            // An HBillStatus of 0 or 1 passes; 2 and above block editing.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show(@"此单据处于不可编辑状态，不允许修改", @"提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许修改", @"提示");
                return;
            }
            // Moving to Enum_Edit before Sub_OperStatus unlocks the header and grid. The bill
            // number box stays disabled because Sub_SaveBill identifies an edited bill by the
            // HInterID copied from BillOld, not by its number.
            BillStatus = ClsPub.Enum_BillStatus.Enum_Edit;
            Sub_OperStatus();
            // Shows the current user as updater while editing. The next Sub_ShowBill overwrites
            // this with the stored value.
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Uses the same reload-then-guard chain as Sub_EditBill, with the delete rule, and then
        /// asks for confirmation before calling DeleteBill by HInterID.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sReturn = "";
            if (!BillOld.ShowBill(Convert.ToInt64(BillOld.omodel.HInterID), ref sReturn))
            {
                MessageBox.Show(@"此单据有错误！", @"提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show(@"此单据已经被审核，不允许删除", @"提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show(@"此单据处于不可删除状态，不允许删除", @"提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许删除", @"提示");
                return;
            }
            if (MessageBox.Show(@"确定要删除当前单据？", @"提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(Convert.ToInt64(BillOld.omodel.HInterID), ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show(@"删除失败,原因:" + ClsPub.sExeReturnInfo, @"提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show(@"删除成功", @"提示");
                // Starts from a fresh BillOld. Sub_Next then searches from the number still shown
                // in txtHBillNo; if that leaves HInterID at 0, Sub_Prev is tried, and if that also
                // finds nothing the screen is cleared. So deleting a bill with no successor shows
                // the one before it.
                BillOld = new ClsHR_EmpChangeBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                // Browse mode is restored whichever of the three outcomes happened, so the buttons
                // match a shown or cleared bill.
                BillStatus = ClsPub.Enum_BillStatus.Enum_Abandon;
                Sub_OperStatus();

            }

        }

        /// <summary>
        /// Stores grdMain's current column layout under the form's Name. mrlk_Click resets the same
        /// key to the default, and HR_EmpChangeBill_FormClosing saves it again on every close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        /// <summary>
        /// Rows are inserted and removed through the sum helper, which holds both grids, so grdSum
        /// follows the change.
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
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        /// <summary>
        /// Acts only in Add or Edit mode. After confirmation, Sub_First discards the unsaved input
        /// by loading the first stored bill, or a new blank bill when none exists.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.Enum_Add || BillStatus == ClsPub.Enum_BillStatus.Enum_Edit)
            {
                if (MessageBox.Show(@"单据尚未保存,是否放弃？", @"提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray underline along the bottom edge of each audit label in panel2.
        /// For txtHMaker at (71, 13) with size 98 by 15, the line runs from (71, 28) to (169, 28).
        /// The pen and graphics object are created here, so they are disposed here.
        /// </summary>
        private void HR_EmpChangeBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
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
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Swaps the status stamp and disposes the image it replaces. The new image is assigned
        /// before the old one is disposed, so the box never holds a disposed image. The old != img
        /// test stops an image from being disposed when the same object is passed again. Passing
        /// null just releases the current stamp.
        /// </summary>
        private void Sub_SetPic1Image(Image img)
        {
            Image old = pic1.Image;
            pic1.Image = img;
            if (old != null && old != img)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Only wires the sum helper to both grids and to the row number column, and sets the
        /// titles. The bill itself is loaded on timer1's first tick, after this handler.
        /// </summary>
        private void HR_EmpChangeBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            Text = ModCaption;
            lblCaption.Text = ModCaption;

        }
        /// <summary>
        /// Drops to browse mode with a fresh BillOld. When there is no first bill, it opens a new
        /// blank bill instead, so an empty store leads straight to Add mode.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Enum_Abandon;
            BillOld = new ClsHR_EmpChangeBill();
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
        /// Keeps the current BillOld and uses the number in txtHBillNo as the starting point. When
        /// nothing is found the display stays as it was, although BillStatus has already been set
        /// to Enum_Abandon.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Enum_Abandon;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Enum_Abandon;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, finding no bill leaves the screen as it is rather than starting a new
        /// bill.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Enum_Abandon;
            BillOld = new ClsHR_EmpChangeBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }



        /// <summary>
        /// The same pattern runs through all six workflow methods. A failed Security_Log check ends
        /// the action. Next, the shared Allow rule is checked and its reason shown on failure. Then
        /// the action runs by HInterID. On success, BillChange is set and Sub_ShowBill reloads the
        /// bill, which also resets the buttons and the stamp from the new audit labels.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许审核", @"提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"审核失败!原因:" + ClsPub.sExeReturnInfo, @"提示");

        }

        /// <summary>
        /// Reverses a check under the same check right. After reloading, the empty checker label
        /// makes Sub_OperStatus re-enable edit and delete.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许反审核", @"提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"反审核失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// Closes under the close right. After reloading, the filled closer label makes
        /// Sub_OperStatus show the Closed stamp and turn off check, uncheck, edit and delete.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许关闭", @"提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"关闭失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// Reverses a close with CancelClose under the close right. Its messages describe this as a
        /// restore.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许恢复", @"提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"恢复失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// Voids the bill under the delete right. Once the deleter label is filled, Sub_OperStatus
        /// keeps edit, delete, check and uncheck off for this bill.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许作废", @"提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"作废失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// Undoes a void, also under the delete right.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill((object)BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + @"，不允许恢复正常", @"提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"作废失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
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
            Close();
        }

        /// <summary>
        /// Enables or disables the whole header group at once, and colors grdMain with ClsPub's
        /// edit or view color, so the grid background shows the mode.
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
        /// Copies by keeping the current header and grid contents on screen and switching to Add
        /// mode with a freshly generated number. Saving in Add mode goes through AddBill rather
        /// than ModifyBill. The audit labels are reset exactly as for a new bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Enum_Add;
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
        /// timer1 starts enabled and switches itself off here, so this runs once, on the first tick
        /// after the form is up. With BillStatus at Enum_Abandon it shows the bill whose HInterID
        /// is already in BillOld. Any other status opens a new bill. Both are public, so whoever
        /// opens the form can set them before the tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Enum_Abandon)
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
        /// Saves the column layout every time the form closes, after setting BillStatus to
        /// Enum_Add.
        /// </summary>
        private void HR_EmpChangeBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Enum_Add;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        /// <summary>
        /// Both bill objects are replaced, so nothing from a previously shown bill carries into the
        /// next save. Sub_OperStatus runs before Sub_ClearBill; its Add branch reads no label text,
        /// so this order does not affect the buttons. The new number box is left enabled and
        /// focused.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsHR_EmpChangeBill();
            BillOld = new ClsHR_EmpChangeBill();
            BillStatus = ClsPub.Enum_BillStatus.Enum_Add;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

        }
        /// <summary>
        /// Maps BillStatus onto the toolbar and the stamp. In browse mode the result depends on the
        /// audit labels, not on BillOld, so it must run after the labels are filled, as
        /// Sub_ShowBill does.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Enum_Abandon:
                    #region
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
                    // An empty checker always takes this branch, even if a closer name is present.
                    // The second branch needs a checker and no closer, and the last needs both.
                    // For example, a checker name with an empty closer leaves only qsh on among
                    // check, uncheck, edit and delete.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        //未审核
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        //修改
                        xg.Enabled = true;
                        //删除
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Sub_SetPic1Image(null);

                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        //已审核
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        //修改
                        xg.Enabled = false;
                        //删除
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Stamp images are read from the Pic folder under ClsPub.AppPath on each
                        // call, and Sub_SetPic1Image disposes the one replaced.
                        Sub_SetPic1Image(Image.FromFile(ClsPub.AppPath + @"/Pic/Checked.jpg"));
                    }
                    else
                    {
                        //关闭
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic1Image(Image.FromFile(ClsPub.AppPath + @"/Pic/Closed.jpg"));
                    }

                    // This test runs after the check and close branches so it overrides them. A
                    // voided bill gets the Deleted stamp and loses edit, delete, check and
                    // uncheck, whatever its check state.
                    if (txtHDeleteMan.Text.Trim() != "")
                    {
                        //已作废
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;

                        pic1.Visible = true;
                        Sub_SetPic1Image(Image.FromFile(ClsPub.AppPath + @"/Pic/Deleted.jpg"));
                    }

                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    #endregion
                    break;
                // Add and Edit share one layout. Navigation, new, edit, delete, copy, check,
                // uncheck and preview are off; row add and delete, save and abandon are on. The
                // set and dy buttons are not touched by either branch.
                case ClsPub.Enum_BillStatus.Enum_Add:
                case ClsPub.Enum_BillStatus.Enum_Edit:
                    #region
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
                    Sub_SetPic1Image(null);
                    #endregion
                    break;

            }
        }

        /// <summary>
        /// Runs three checks in order and stops at the first failure: an outgoing department has
        /// been picked (Tag not 0), the bill number is not already taken, and at least one detail
        /// row is not empty. The duplicate check also receives BillStatus and BillOld's HInterID
        /// along with the number.
        /// </summary>
        private bool Sub_AllowSave()
        {
            //判断数据是否填写完整
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show(@"调出部门没有选择！", @"提示");
                return false;
            }

            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show(@"单据号重复！不允许保存！", @"提示");
                return false;
            }
            // isNull turns true as soon as IsNullRow reports a row as not empty, and the loop
            // stops there. A grid in which every row reports empty fails the check.
            bool isNull = false;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    isNull = true;
                    break;
                }
            }
            if (!isNull)
            {
                MessageBox.Show(@"表体明细行不存在！请录入！", @"提示");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads BillOld by its HInterID. Only a successful load clears and refills the screen,
        /// so a failed load keeps the previous display and shows the returned message.
        /// </summary>
        public void Sub_ShowBill()
        {
            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            ClsGy_Department_View oDep = new ClsGy_Department_View();
            ClsGy_Group_View oGroup = new ClsGy_Group_View();
            ClsGy_Post_View oPost = new ClsGy_Post_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.Sub_ClearBill();
            // The header department shows the looked-up name, with its HItemID kept in Tag. When
            // the lookup fails, Tag keeps the "0" reset done just above by Sub_ClearBill, because
            // clearing the text fires txtHDeptID_TextChanged.
            if (oDep.GetInfoByID(this.BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = oDep.omodel.HName;
                this.txtHDeptID.Tag = oDep.omodel.HItemID.ToString();
            }
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            this.txtHExplanation.Text = this.BillOld.omodel.HExplanation;
            this.txtHInnerBillNo.Text = this.BillOld.omodel.HInnerBillNo;
            this.txtHMaker.Text = this.BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = this.BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = this.BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = this.BillOld.omodel.HCloseMan;
            this.txtHCloseDate.Text = this.BillOld.omodel.HCloseDate;
            this.txtHDeleteMan.Text = this.BillOld.omodel.HDeleteMan;
            this.txtHDeleteDate.Text = this.BillOld.omodel.HDeleteDate;
            this.txtHUpDater.Text = this.BillOld.omodel.HUpDater;
            this.txtHUpDateDate.Text = this.BillOld.omodel.HUpDateDate;
            // A row is added when i reaches RowCount − 1, which keeps one spare row below the
            // filled ones whenever the grid started with at least one row. With RowCount 3 and
            // three details, rows 0 and 1 are reused, a row is added at i = 2, and the grid ends
            // with four rows, the last one empty.
            int i = 0;
            foreach (ClsHR_EmpChangeBillSub model in this.BillOld.DetailColl)
            {
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[HEmpIDCol].Value = model.HEmpID;
                this.grdMain.Rows[i].Cells[HOldDeptIDCol].Value = model.HOldDeptID;
                this.grdMain.Rows[i].Cells[HDeptIDCol].Value = model.HDeptID;
                this.grdMain.Rows[i].Cells[HOldGroupIDCol].Value = model.HOldGroupID;
                this.grdMain.Rows[i].Cells[HGroupIDCol].Value = model.HGroupID;
                this.grdMain.Rows[i].Cells[HOldPostIDCol].Value = model.HOldPostID;
                this.grdMain.Rows[i].Cells[HPostIDCol].Value = model.HPostID;
                this.grdMain.Rows[i].Cells[HReasonCol].Value = model.HReason;
                this.grdMain.Rows[i].Cells[HRemarkCol].Value = model.HRemark;
                this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value = model.HSourceInterID;
                this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = model.HSourceEntryID;
                this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value = model.HSourceBillNo;
                this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = model.HSourceBillType;
                this.grdMain.Rows[i].Cells[HRelationQtyCol].Value = model.HRelationQty;
                this.grdMain.Rows[i].Cells[HRelationMoneyCol].Value = model.HRelationMoney;
                this.grdMain.Rows[i].Cells[HCloseManCol].Value = model.HCloseMan;
                this.grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = model.HEntryCloseDate;
                this.grdMain.Rows[i].Cells[HCloseTypeCol].Value = model.HCloseType;
                this.grdMain.Rows[i].Cells[HEntryIDCol].Value = model.HEntryID;
                // Numbers and names come from per-row lookups. One department, group and post view
                // object serves both the old and new side. When a lookup fails, those two cells
                // stay empty and only the ID is kept.
                if (oEmp.GetInfoByID(model.HEmpID))
                {
                    this.grdMain.Rows[i].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
                if (oDep.GetInfoByID(model.HOldDeptID))
                {
                    this.grdMain.Rows[i].Cells[HOldDeptNumberCol].Value = oDep.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HOldDeptNameCol].Value = oDep.omodel.HName;
                }
                if (oDep.GetInfoByID(model.HDeptID))
                {
                    this.grdMain.Rows[i].Cells[HDeptNumberCol].Value = oDep.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HDeptNameCol].Value = oDep.omodel.HName;
                }
                if (oGroup.GetInfoByID(model.HOldGroupID))
                {
                    this.grdMain.Rows[i].Cells[HOldGroupNumberCol].Value = oGroup.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HOldGroupNameCol].Value = oGroup.omodel.HName;
                }
                if (oGroup.GetInfoByID(model.HGroupID))
                {
                    this.grdMain.Rows[i].Cells[HGroupNumberCol].Value = oGroup.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HGroupNameCol].Value = oGroup.omodel.HName;
                }
                if (oPost.GetInfoByID(model.HOldPostID))
                {
                    this.grdMain.Rows[i].Cells[HOldPostNumberCol].Value = oPost.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HOldPostNameCol].Value = oPost.omodel.HName;
                }
                if (oPost.GetInfoByID(model.HPostID))
                {
                    this.grdMain.Rows[i].Cells[HPostNumberCol].Value = oPost.omodel.HNumber;
                    this.grdMain.Rows[i].Cells[HPostNameCol].Value = oPost.omodel.HName;
                }
                i++;
            }
            // The sum row is recomputed, then the buttons and stamp are set from the labels just
            // written.
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        /// <summary>
        /// BillNew is rebuilt from scratch each time, so the header and details come only from the
        /// current controls.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsHR_EmpChangeBillSub oSub = new ClsHR_EmpChangeBillSub();

            BillNew = new ClsHR_EmpChangeBill();


            this.lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // Edit and Enum_Change carry BillOld's HInterID into BillNew so that ModifyBill
            // updates that bill. Add leaves the new object's own value.
            if (BillStatus == ClsPub.Enum_BillStatus.Enum_Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Enum_Change)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            // Fun_AllowYearPeriod turns the bill date into a year and period, which are stored on
            // the header. If it refuses the date, nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, @"提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.DetailColl = new List<ClsHR_EmpChangeBillSub>();

            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {

                // Only rows with a nonzero employee ID become details, and HEntryID is the grid
                // position plus one, so gaps stay. Employees on rows 0 and 2 are saved as entries
                // 1 and 3. The HEntryIDCol value loaded by Sub_ShowBill is not read here.
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    oSub = new ClsHR_EmpChangeBillSub();
                    oSub.HEntryID = i + 1;
                    oSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    oSub.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    oSub.HOldDeptID = ClsPub.isLong(grdMain.Rows[i].Cells[HOldDeptIDCol].Value);
                    oSub.HDeptID = ClsPub.isLong(grdMain.Rows[i].Cells[HDeptIDCol].Value);
                    oSub.HOldGroupID = ClsPub.isLong(grdMain.Rows[i].Cells[HOldGroupIDCol].Value);
                    oSub.HGroupID = ClsPub.isLong(grdMain.Rows[i].Cells[HGroupIDCol].Value);
                    oSub.HOldPostID = ClsPub.isLong(grdMain.Rows[i].Cells[HOldPostIDCol].Value);
                    oSub.HPostID = ClsPub.isLong(grdMain.Rows[i].Cells[HPostIDCol].Value);
                    oSub.HReason = ClsPub.isStrNull(grdMain.Rows[i].Cells[HReasonCol].Value);

                    BillNew.DetailColl.Add(oSub);
                }
            }
            bool m_bolSucceed;
            // Only Enum_Add calls AddBill. Edit and Enum_Change both call ModifyBill with the
            // carried HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.Enum_Add)
            {
                m_bolSucceed = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                m_bolSucceed = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (m_bolSucceed)
            {
                BillChange = true;
                MessageBox.Show(@"单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), @"提示");
                // After an add, BillOld takes BillNew's HInterID and Sub_ShowBill reloads by it,
                // which fills the audit labels from storage. After an edit, the screen is left as
                // entered and only the mode and buttons change. An Enum_Change status is not
                // changed here.
                if (BillStatus == ClsPub.Enum_BillStatus.Enum_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Enum_Abandon;

                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Enum_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Enum_Abandon;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show(@"保存失败!原因:" + ClsPub.sExeReturnInfo, @"提示");
                return false;
            }

        }

        /// <summary>
        /// The shared initGridFst builds the first layout for the 35 columns. Headers are then set
        /// for every column except HTagCol and HEntryIDCol, which are hidden along with all seven
        /// ID columns.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 35;
            //创建表头
            Xt_BaseBillFun.initGridFst(grdMain, Name);
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HOldDeptIDCol].HeaderText = "原部门ID";
            grdMain.Columns[HOldDeptNumberCol].HeaderText = "原部门代码";
            grdMain.Columns[HOldDeptNameCol].HeaderText = "原部门名称";
            grdMain.Columns[HDeptIDCol].HeaderText = "调入部门ID";
            grdMain.Columns[HDeptNumberCol].HeaderText = "调入部门代码";
            grdMain.Columns[HDeptNameCol].HeaderText = "调入部门名称";
            grdMain.Columns[HOldGroupIDCol].HeaderText = "原班组ID";
            grdMain.Columns[HOldGroupNumberCol].HeaderText = "原班组代码";
            grdMain.Columns[HOldGroupNameCol].HeaderText = "原班组名称";
            grdMain.Columns[HGroupIDCol].HeaderText = "调入班组ID";
            grdMain.Columns[HGroupNumberCol].HeaderText = "调入班组代码";
            grdMain.Columns[HGroupNameCol].HeaderText = "调入班组名称";
            grdMain.Columns[HOldPostIDCol].HeaderText = "原岗位ID";
            grdMain.Columns[HOldPostNumberCol].HeaderText = "原岗位代码";
            grdMain.Columns[HOldPostNameCol].HeaderText = "原岗位名称";
            grdMain.Columns[HPostIDCol].HeaderText = "调入岗位ID";
            grdMain.Columns[HPostNumberCol].HeaderText = "调入岗位代码";
            grdMain.Columns[HPostNameCol].HeaderText = "调入岗位名称";
            grdMain.Columns[HReasonCol].HeaderText = "异动原因";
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
            grdMain.Columns[HOldDeptIDCol].Visible = false;
            grdMain.Columns[HDeptIDCol].Visible = false;
            grdMain.Columns[HOldGroupIDCol].Visible = false;
            grdMain.Columns[HGroupIDCol].Visible = false;
            grdMain.Columns[HOldPostIDCol].Visible = false;
            grdMain.Columns[HPostIDCol].Visible = false;

            //创建求和

            string strpoint = HEmpNumberCol.ToString() + "," + HDeptNumberCol.ToString() + "," +
                              HGroupNumberCol.ToString() + "," + HPostNumberCol.ToString() + "," +
                              HReasonCol.ToString() + "," + HRemarkCol.ToString();
            short iStrColoumn = HRelationQtyCol;
            string strColoumn = iStrColoumn.ToString();
            Xt_BaseBillFun.initGridLast(strpoint, strColoumn, oSumGrid);
        }


        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// Columns 3 and 4, the values of HEmpNumberCol and HEmpNameCol, return false immediately
        /// and leave EditStatus as it was. Any other column clears EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            switch (sCol)
            {
                case 3:
                    {
                        return false;
                    }
                case 4:
                    {
                        return false;
                    }
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            return true;
        }



        /// <summary>
        /// Returns at once outside edit mode. Otherwise any key first sets EditStatus to true, and
        /// only key value 118 opens a picker, chosen by column: employee, or the old or new
        /// department, group or post. A picker whose RefreshView returns true writes the ID as a
        /// string, the number and the name into that row and puts the number in the edit box.
        /// Otherwise the three cells are cleared, with the ID set to 0.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            ClsGy_Department_View oDep = new ClsGy_Department_View();
            ClsGy_Group_View oGroup = new ClsGy_Group_View();
            ClsGy_Post_View oPost = new ClsGy_Post_View();


            if (!grdStatus)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118:
                    {
                        switch (sCol)
                        {
                            // The picked employee is reloaded by HItemID to get the full record.
                            // Its current HDeptID, HGroupID and HPostID then fill the three
                            // old-side triples, so the old side starts from the employee's present
                            // assignment and the new side is left for the user.
                            case HEmpNumberCol:
                                {
                                    oEmp.WherePart = "";
                                    if (oEmp.RefreshView())
                                    {
                                        if (oEmp.GetInfoByID(oEmp.oModel.HItemID))
                                        {
                                            grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oEmp.omodel.HItemID.ToString();
                                            grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                                            grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                                            if (oDep.GetInfoByID(oEmp.omodel.HDeptID))
                                            {
                                                grdMain.Rows[sRow].Cells[HOldDeptIDCol].Value = oDep.omodel.HItemID.ToString();
                                                grdMain.Rows[sRow].Cells[HOldDeptNumberCol].Value = oDep.omodel.HNumber;
                                                grdMain.Rows[sRow].Cells[HOldDeptNameCol].Value = oDep.omodel.HName;
                                            }
                                            if (oGroup.GetInfoByID(oEmp.omodel.HGroupID))
                                            {
                                                grdMain.Rows[sRow].Cells[HOldGroupIDCol].Value = oGroup.omodel.HItemID.ToString();
                                                grdMain.Rows[sRow].Cells[HOldGroupNumberCol].Value = oGroup.omodel.HNumber;
                                                grdMain.Rows[sRow].Cells[HOldGroupNameCol].Value = oGroup.omodel.HName;
                                            }
                                            if (oPost.GetInfoByID(oEmp.omodel.HPostID))
                                            {
                                                grdMain.Rows[sRow].Cells[HOldPostIDCol].Value = oPost.omodel.HItemID.ToString();
                                                grdMain.Rows[sRow].Cells[HOldPostNumberCol].Value = oPost.omodel.HNumber;
                                                grdMain.Rows[sRow].Cells[HOldPostNameCol].Value = oPost.omodel.HName;
                                            }
                                        }
                                        oEdit.Text = oEmp.omodel.HNumber;
                                    }
                                    else
                                    {
                                        // Cancelling the employee picker clears the employee and
                                        // all three old-side triples, but leaves the new-side
                                        // cells untouched.
                                        grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldDeptIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HOldDeptNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldDeptNameCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldGroupIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HOldGroupNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldGroupNameCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldPostIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HOldPostNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldPostNameCol].Value = "";
                                    }
                                    break;
                                }
                            case HOldDeptNumberCol:
                                {
                                    oDep.WherePart = "";
                                    if (oDep.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HOldDeptIDCol].Value = oDep.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HOldDeptNumberCol].Value = oDep.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HOldDeptNameCol].Value = oDep.oModel.HName;
                                        oEdit.Text = oDep.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HOldDeptIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HOldDeptNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldDeptNameCol].Value = "";
                                    }

                                    break;
                                }
                            case HDeptNumberCol:
                                {
                                    oDep.WherePart = "";
                                    if (oDep.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HDeptIDCol].Value = oDep.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HDeptNumberCol].Value = oDep.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HDeptNameCol].Value = oDep.oModel.HName;
                                        oEdit.Text = oDep.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HDeptIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HDeptNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HDeptNameCol].Value = "";
                                    }

                                    break;
                                }
                            case HOldGroupNumberCol:
                                {
                                    oGroup.WherePart = "";
                                    if (oGroup.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HOldGroupIDCol].Value = oGroup.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HOldGroupNumberCol].Value = oGroup.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HOldGroupNameCol].Value = oGroup.oModel.HName;
                                        oEdit.Text = oGroup.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HOldGroupIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HOldGroupNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldGroupNameCol].Value = "";
                                    }

                                    break;
                                }
                            case HGroupNumberCol:
                                {
                                    oGroup.WherePart = "";
                                    if (oGroup.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HGroupIDCol].Value = oGroup.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HGroupNumberCol].Value = oGroup.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HGroupNameCol].Value = oGroup.oModel.HName;
                                        oEdit.Text = oGroup.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HGroupIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HGroupNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HGroupNameCol].Value = "";
                                    }

                                    break;
                                }
                            case HOldPostNumberCol:
                                {
                                    oPost.WherePart = "";
                                    if (oPost.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HOldPostIDCol].Value = oPost.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HOldPostNumberCol].Value = oPost.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HOldPostNameCol].Value = oPost.oModel.HName;
                                        oEdit.Text = oPost.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HOldPostIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HOldPostNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HOldPostNameCol].Value = "";
                                    }

                                    break;
                                }
                            case HPostNumberCol:
                                {
                                    oPost.WherePart = "";
                                    if (oPost.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HPostIDCol].Value = oPost.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HPostNumberCol].Value = oPost.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HPostNameCol].Value = oPost.oModel.HName;
                                        oEdit.Text = oPost.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HPostNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                                    }
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Emptiness is decided by the shared helper keyed on HEmpIDCol, the same column
        /// Sub_SaveBill uses to skip rows.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }

        /// <summary>
        /// The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the mode flag,
        /// the sum helper and the current column, so the rule for editable columns lives in the
        /// shared helper.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var sCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
            }

        }





        /// <summary>
        /// Realigns the sum row with grdMain after scrolling, then redisplays the current row
        /// through the helper.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Detaches the KeyDown handler attached when the editor appeared. DataGridView reuses one
        /// editing control across cells, so without this each new edit would add another handler,
        /// and one key press would run Sub_GridKey several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;

            }
        }

        /// <summary>
        /// Acts only in edit mode. It refreshes the sum row, then runs the row check on the row
        /// stored in oSumGrid.OldCell.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {

            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Only text box editors get the key handler, so pickers can open only from text cells.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += EditingControl_KeyDown;
                }

        }

        /// <summary>
        /// Passes the key value with the current row and column. Sub_GridKey does the filtering by
        /// mode, key and column.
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
        /// Opens the template chooser. Only an OK result loads the chosen template into a new
        /// report and previews it; cancelling leaves Report unchanged. dy_Click does the same but
        /// prints.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrmOpenTmp = new Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            if (oFrmOpenTmp.OKTag == ClsPub.Enum_OKTag.Enum_OK)
            {
                Sub_SetReport(oFrmOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Called by the report before each record is posted. It copies four header fields, looked
        /// up by their Chinese field names, from the controls as they are at print time. The date
        /// uses the default string form of the picker value.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;         
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;

        }

        /// <summary>
        /// Detail rows come from grdMain through the shared utility, with the hidden grdPrint
        /// passed as its second grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);

        }

        /// <summary>
        /// Opens the same chooser as preview and print but does nothing with the result.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrmOpenTmp = new Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrmOpenTmp = new Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            if (oFrmOpenTmp.OKTag == ClsPub.Enum_OKTag.Enum_OK)
            {
                Sub_SetReport(oFrmOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// A new report object is created on every call, so the two handlers attached here belong
        /// only to that report and are not stacked up by repeated prints.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }




        /// <summary>
        /// Rebuilds the grid and adds one row for each selected entry whose BillType is "3708",
        /// skipping all others. i counts only the accepted entries, so they fill consecutive rows.
        /// Changelock stays true for the whole fill and is released before the sum row is
        /// recomputed.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet oDs;
            ClsCN oCN = new ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int i = -1;
            foreach (BillSelect oBillSelect in oList)
            {
                if (oBillSelect.BillType == "3708")
                {
                    i = i + 1;
                    grdMain.Rows.Add();
                    // Each accepted entry reads its source row from the view by its main and sub
                    // IDs. DoEvents lets pending window messages run between entries.
                    Application.DoEvents();
                    oDs = oCN.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + oBillSelect.BillMainID + " and hsubid=" + oBillSelect.BillSubID, "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(oDs.Tables[0], i);
                    Application.DoEvents();
                }

            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }

        /// <summary>
        /// Reads only the first row of the table. The header department is set again from each
        /// entry, so the last one written decides it. The same HDeptID value fills both the header
        /// Tag and the row's new-department ID, and "*" marks the row in the hidden tag column.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[HOldDeptIDCol].Value = oTable.Rows[0]["HOldDeptID"].ToString();
            grdMain.Rows[i].Cells[HOldDeptNumberCol].Value = oTable.Rows[0]["原部门代码"].ToString();
            grdMain.Rows[i].Cells[HOldDeptNameCol].Value = oTable.Rows[0]["原部门名称"].ToString();
            grdMain.Rows[i].Cells[HDeptIDCol].Value = oTable.Rows[0]["HDeptID"].ToString();
            grdMain.Rows[i].Cells[HDeptNumberCol].Value = oTable.Rows[0]["调入部门代码"].ToString();
            grdMain.Rows[i].Cells[HDeptNameCol].Value = oTable.Rows[0]["调入部门名称"].ToString();
            grdMain.Rows[i].Cells[HOldGroupIDCol].Value = oTable.Rows[0]["HOldGroupID"].ToString();
            grdMain.Rows[i].Cells[HOldGroupNumberCol].Value = oTable.Rows[0]["原班组代码"].ToString();
            grdMain.Rows[i].Cells[HOldGroupNameCol].Value = oTable.Rows[0]["原班组名称"].ToString();
            grdMain.Rows[i].Cells[HGroupIDCol].Value = oTable.Rows[0]["HGroupID"].ToString();
            grdMain.Rows[i].Cells[HGroupNumberCol].Value = oTable.Rows[0]["调入班组代码"].ToString();
            grdMain.Rows[i].Cells[HGroupNameCol].Value = oTable.Rows[0]["调入班组名称"].ToString();
            grdMain.Rows[i].Cells[HOldPostIDCol].Value = oTable.Rows[0]["HOldPostID"].ToString();
            grdMain.Rows[i].Cells[HOldPostNumberCol].Value = oTable.Rows[0]["原岗位代码"].ToString();
            grdMain.Rows[i].Cells[HOldPostNameCol].Value = oTable.Rows[0]["原岗位名称"].ToString();
            grdMain.Rows[i].Cells[HPostIDCol].Value = oTable.Rows[0]["HPostID"].ToString();
            grdMain.Rows[i].Cells[HPostNumberCol].Value = oTable.Rows[0]["调入岗位代码"].ToString();
            grdMain.Rows[i].Cells[HPostNameCol].Value = oTable.Rows[0]["调入岗位名称"].ToString();
            grdMain.Rows[i].Cells[HReasonCol].Value = ClsPub.isStrNull(oTable.Rows[0]["异动原因 "]);
        }

        /// <summary>
        /// On a pick, this sets the name and Tag. On cancel it clears only the text, and
        /// txtHDeptID_TextChanged then resets Tag to "0", so Sub_AllowSave refuses to save until a
        /// department is picked again.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsGy_Department_View oDept = new ClsGy_Department_View();
            if (oDept.RefreshView())
            {
                txtHDeptID.Text = oDept.oModel.HName;
                txtHDeptID.Tag = oDept.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        /// <summary>
        /// Tag follows the text only when the text becomes empty. Typing other text keeps the
        /// previous Tag, so the ID saved is the last one picked, not one parsed from the text.
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        /// <summary>
        /// The items in the 其他 drop-down call the same workflow methods as the toolbar, with the
        /// same permission and rule checks.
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
        /// Opens the column hiding dialog for grdMain under the form's Name. The stored hidden
        /// columns are then applied through ClsPub.HideGridView, however the dialog was closed.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide oFrmFG = new Gy_GridView_Hide();
            oFrmFG.KeyItem = this.Name;
            oFrmFG.oGrd = grdMain;
            oFrmFG.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
    }    
}
