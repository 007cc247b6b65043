/*
 * Edits one bill that assigns deduction or subsidy items to employees. The header in gbUp holds
 * the bill number, date, group, department and a default item, grdMain holds one employee per row
 * with quantity, price and money, and grdSum shows the totals. Load wires oSumGrid to both grids.
 * timer1 fires once after the form shows and then either shows BillOld or starts a new bill.
 * Toolbar and menu clicks go to Sub_* methods, which check a right through ClsPub.Security_Log and
 * a rule through Xt_BaseBillFun.Fun_Allow*, call the matching operation on BillOld by HInterID,
 * and then call Sub_ShowBill. BillStatus and grdStatus are the shared state that decides which
 * buttons are enabled and whether grid keys act.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using BLL;
using DAL;
using Model;

namespace PayM
{
    public partial class Pay_DuSubsidyItemBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column indexes into grdMain. initGrid sets ColumnCount to 24, so these cover columns 0
        /// to 23. Every cell read or write in this class goes through these constants, so
        /// renumbering one moves data between columns in save, lookup and report code alike.
        /// </summary>
        public const Int16 HTagCol = 0;
        public const Int16 HSnoCol = 1;    
        public const Int16 HEmpIDCol = 2;
        public const Int16 HEmpNumberCol = 3;
        public const Int16 HEmpNameCol = 4;
        public const Int16 HDuSubsidyItemIDCol = 5;
        public const Int16 HDuSubsidyItemNameCol = 6;
        public const Int16 HPostIDCol = 7;
        public const Int16 HPostNameCol = 8;
        public const Int16 HEmpTypeCol = 9;
        public const Int16 HQtyCol = 10;
        public const Int16 HPriceCol = 11;
        public const Int16 HMoneyCol = 12;
        public const Int16 HRemarkCol = 13;
        public const Int16 HSourceInterIDCol = 14;
        public const Int16 HSourceEntryIDCol = 15;
        public const Int16 HSourceBillNoCol = 16;
        public const Int16 HSourceBillTypeCol = 17;
        public const Int16 HRelationQtyCol = 18;
        public const Int16 HRelationMoneyCol = 19;
        public const Int16 HCloseManCol = 20;
        public const Int16 HEntryCloseDateCol = 21;
        public const Int16 HCloseTypeCol = 22;
        public const Int16 HEntryIDCol = 23;

        /// <summary>
        /// ModName and ModCaption are passed to Gy_OpenTmp as sBillName and sBillModel by the set,
        /// preview and print handlers. Load also copies ModCaption into the window title and
        /// lblCaption.
        /// </summary>
        public const string ModName = "2233";
        public const string ModCaption = "扣补项目费用单";
        public const string ModRightName = "Pay_DuSubsidyItemBill";
        /// <summary>
        /// Rights passed to ClsPub.Security_Log. Edit guards deletion, Check guards both checking
        /// and unchecking, Close guards both closing and reopening, and Delete guards both voiding
        /// and undoing a void.
        /// </summary>
        public const string ModRightNameEdit = "Pay_DuSubsidyItemBill_Edit";
        public const string ModRightNameCheck = "Pay_DuSubsidyItemBill_Check";
        public const string ModRightNameClose = "Pay_DuSubsidyItemBill_Close";
        public const string ModRightNameDelete = "Pay_DuSubsidyItemBill_Delete";
        public const string ModRightNameMoney = "Pay_DuSubsidyItemBill_Money";
        public const string ModRightNameQty = "Pay_DuSubsidyItemBill_Qty";

        /// <summary>
        /// BillNew is rebuilt on every save and carries what gets written. BillOld is the bill
        /// currently loaded. Its omodel.HInterID identifies the target of edit, delete, check,
        /// close and void calls.
        /// </summary>
        public ClsPay_DuSubsidyItemBill BillNew = new ClsPay_DuSubsidyItemBill();
        public ClsPay_DuSubsidyItemBill BillOld = new ClsPay_DuSubsidyItemBill();
        /// <summary>
        /// Set to true after a successful save, check, close or void, and after either outcome of a
        /// confirmed delete.
        /// </summary>
        public bool BillChange;                                                 //当前单据有改变标志
        /// <summary>
        /// Sub_OperStatus switches on Browse, Add and Modify to set the buttons. Sub_SaveBill
        /// chooses AddBill for Add and ModifyBill for any other value.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID;

        /// <summary>
        /// Load assigns grdMain, grdSum and the number column. initGrid configures the summed
        /// columns. Sub_GridKey sets EditStatus to true and CheckGridCell sets it back to false.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();                         //用于处理合计列
        /// <summary>
        /// Set to true only by the Add and Modify branches of Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave return immediately while it is false, and it is passed to
        /// Xt_BaseBillFun.AllowEdit.
        /// </summary>
        public bool grdStatus;                                                  //控制是否处于编辑状态
        /// <summary>
        /// Kept so CellEndEdit can detach the KeyDown handler it attached. The grid may hand out
        /// the same editing control again, and without the detach each edit would add one more
        /// handler, so F7 lookups would run several times.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;        //用于缓存TextBox
        /// <summary>
        /// Replaced by Sub_SetReport on every preview or print.
        /// </summary>
        grproLib.GridppReport Report;                                           //用于打印所调用的GridPrinting的报表

        public Pay_DuSubsidyItemBill()
        {
            // Only builds the controls. No bill is loaded until timer1 first ticks.
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form to an empty bill. Xt_BaseBillFun.Sub_ClearBill handles every control
        /// inside gbUp. The maker label gets the current user because a cleared form is the start
        /// of a bill made by that user. All other audit labels are blanked, which Sub_OperStatus
        /// later reads as unchecked, unclosed and not voided.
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

            // Rebuilds the grid columns and the sum-grid setup, so the next bill starts from the
            // base layout.
            initGrid();
        }

        private void Sub_EditBill()
        {
            string sReturnInfo = "";

            // Reloads the bill from storage before the checks, so they see its current state
            // rather than what the form last displayed.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, out sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any HBillStatus above 1 blocks editing. For example, 2 is refused while 0 and 1 pass
            // on to Fun_AllowEditBill.
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示");
                return;
            }

            // Modify is set only after every check passes. Sub_OperStatus then enables the header
            // and sets grdStatus.
            BillStatus = ClsPub.Enum_BillStatus.Modify;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number is locked while modifying. Only Sub_AddBill and Sub_CopyBill enable
            // it again.
            txtHBillNo.Enabled = false;
        }

        private void Sub_DeleteBill()
        {
            // Deletion uses the Edit right, not the Delete right. The Delete right guards voiding
            // instead.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturnInfo = "";

            // Same reload and the same checker and HBillStatus > 1 checks as Sub_EditBill, plus
            // Fun_AllowDeleteBill and a confirmation.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, out sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the reason comes back in ClsPub.sExeReturnInfo and the form keeps
                // showing the bill.
                if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // BillOld is replaced, but txtHBillNo still holds the deleted bill's number,
                    // so Sub_Next looks for the bill after it. If HInterID is still 0 there was
                    // none, so Sub_Prev tries the one before. If it is still 0, the form is
                    // cleared.
                    this.BillOld = new ClsPay_DuSubsidyItemBill();
                    Sub_Next();
                    if (this.BillOld.omodel.HInterID == 0) { Sub_Prev(); }
                    //没有上一张了则清空原显示单据.
                    if (this.BillOld.omodel.HInterID == 0) { Sub_ClearBill(); }
                    // The form returns to Browse whichever neighbour was found, or none.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain's column layout under the form's Name. FormClosing also does this, and
            // mrlk_Click restores the defaults.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and removal are handled through oSumGrid, which holds both grids.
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
        /// 放弃当前保存
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Acts only while adding or modifying. In Browse the click does nothing.
            if (BillStatus == ClsPub.Enum_BillStatus.Add || BillStatus == ClsPub.Enum_BillStatus.Modify)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // After discarding, the form moves to the first bill, not back to the bill
                    // being edited. If no bill exists at all, Sub_First starts a new one.
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// 画边线
        /// </summary>
        private void Pay_DuSubsidyItemBill_Paint(object sender, PaintEventArgs e)
        {
            // 制单单元加下划线 
            Graphics g = this.panel2.CreateGraphics();
            // The Graphics object comes from panel2, so coordinates are panel-relative. Each line
            // runs along a label's bottom edge. For example, txtHMaker at (104, 14) with size
            // 98×15 gets a line from (104, 29) to (202, 29).
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            // 审核
            g.DrawLine(p, new System.Drawing.Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            // 执行
            g.DrawLine(p, new System.Drawing.Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            // 作废
            g.DrawLine(p, new System.Drawing.Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            // 修改
            g.DrawLine(p, new System.Drawing.Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            // Both the pen and the Graphics hold GDI resources, so they are released at the end of
            // every paint.
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        private void Pay_DuSubsidyItemBill_Load(object sender, EventArgs e)
        {
            // Wired here so oSumGrid already refers to both grids when the first timer tick leads
            // to initGrid and its sum-grid setup.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 移到首张
        /// </summary>
        private void Sub_First()
        {
            // BillOld is replaced so the lookup starts from an empty bill.
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new ClsPay_DuSubsidyItemBill();
            if (BillOld.GetFirstBill(out ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // When no bill is found, the form opens straight into a new bill. An empty store
                // therefore never leaves the form blank in Browse.
                Sub_AddBill();
            }
        }

        /// <summary>
        /// 向上翻单据
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            // Navigation is anchored on the number in txtHBillNo, not on HInterID. When nothing
            // earlier exists, no bill is redisplayed.
            if (BillOld.GetPrevousBill(out ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 向下翻单据
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            // Anchored on txtHBillNo like Sub_Prev. Sub_DeleteBill relies on this to move past a
            // deleted bill whose number is still in the box.
            if (BillOld.GetNextBill(out ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 翻单至最后一张
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            // Unlike Sub_First, finding nothing does not start a new bill.
            BillOld = new ClsPay_DuSubsidyItemBill();
            if (BillOld.GetLastBill(out ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";

            // The rule check uses BillOld as last loaded, without the reload that edit and delete
            // perform first.
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示");
                return;
            }
            // The check is applied by HInterID. On success BillChange is set and Sub_ShowBill is
            // called. On failure the reason from ClsPub.sExeReturnInfo is shown.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Unchecking requires the same Check right as checking.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";

            // Sub_OperStatus enables qsh only for a checked bill that has no close man, but the
            // menu item reaches this method directly, so Fun_AllowAbandonCheckBill is the gate
            // here.
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// 关闭单据号
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing and reopening both use the Close right.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Undoes a close through BillOld.CancelClose. The messages call this restoring.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";

            if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Voiding uses the Delete right. Sub_OperStatus treats any non-empty txtHDeleteMan as
        /// voided.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";

            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示");
                return;
            }
            if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Undoes a void through AbandonCancelltion, guarded by the same Delete right as voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";

            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, out ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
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
            // Close raises FormClosing, which saves the grid layout.
            Close();
        }

        /// <summary>
        /// 单据可编辑处理
        /// </summary>
        /// <param name="TextEnabled">允许编辑</param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enabling gbUp turns every header control on or off at once. For the grid only the
            // colour changes here. Whether grid keys act is decided by grdStatus.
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
        /// 复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // Keeps the header and grid contents of the displayed bill and switches to Add.
            // BillNew and BillOld are not replaced here. Saving then goes through AddBill, which
            // creates a separate bill.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();

            // The copy gets a freshly generated number, and every audit label is reset except the
            // maker, who becomes the current user.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, out ClsPub.sExeReturnInfo, true);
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

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so this body runs once per form even though the
            // timer was enabled at design time.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // BillStatus is public, so its value at this first tick decides between showing the
            // bill and starting a new one.
            if (this.BillStatus == ClsPub.Enum_BillStatus.Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void Pay_DuSubsidyItemBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;   // 设置单据状态为新增
            // The layout is saved on every close, so width changes persist even without clicking
            // bclk.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so neither carries an HInterID from the previously
            // shown bill.
            BillNew = new ClsPay_DuSubsidyItemBill();
            BillOld = new ClsPay_DuSubsidyItemBill();
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // The generated number is left editable and focused. Sub_AllowSave rejects it later if
            // it already exists.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, out ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// 根据单据状态设置按钮工具条(按钮锁定)
        /// </summary>
        public void Sub_OperStatus()
        {
            // Button states in Browse come from the audit label texts, so those labels must be
            // filled before this runs. Add and Modify set identical buttons. Values not listed in
            // the switch leave the buttons as they were.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browse:  //查看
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

                    // An empty checker wins over everything else. With checker "" and close man
                    // "X", this branch still applies and checking stays enabled.
                    if (this.txtHChecker.Text.Trim() == "") //未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "") //审核非关闭状态，允许反审核
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else            //关闭状态
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }

                    // Runs after the check and close branch, so a voided bill shows Deleted.jpg
                    // and loses edit, save and check actions even if it is also checked.
                    if (this.txtHDeleteMan.Text.Trim() != "")   //作废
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
                        Sub_SetPic(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Browse always leaves the header disabled and grdStatus false, so F7 lookups
                    // in the grid do nothing.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Navigation, printing, copying and check actions are disabled, so the user must
                // save or abandon first. tc stays available.
                case ClsPub.Enum_BillStatus.Add:   //1.新增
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
                // Same buttons as Add. The differences are the locked bill number set in
                // Sub_EditBill and the ModifyBill call on save.
                case ClsPub.Enum_BillStatus.Modify:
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

        private void Sub_SetPic(string sFile)
        {
            // Image.FromFile keeps the file locked while that image lives. Copying into a new
            // Bitmap inside the using block lets the file go at once.
            Image oOld = pic1.Image;
            using (Image oImg = Image.FromFile(sFile))
            {
                pic1.Image = new Bitmap(oImg);
            }
            // The old image is disposed only after the new one is assigned, so pic1 never holds a
            // disposed image.
            if (oOld != null) { oOld.Dispose(); }
        }

        private Boolean Sub_AllowSave()
        {
            // The selected IDs are kept in the Tag properties, which start as "0" from the
            // designer. A Tag that reads as 0 means nothing was chosen.
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("提供者没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("申请部门没有选择！", "提示");
                return false;
            }
            // Passes the current status and BillOld's HInterID along with the trimmed number, so
            // the duplicate test can tell adding from modifying.
            if (this.BillNew.IsExistBillNo(out ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            } 
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            ClsPay_DuSubsidyItemBillSub modelsub = new ClsPay_DuSubsidyItemBillSub();
            BillNew = new ClsPay_DuSubsidyItemBill();
            // Moving focus off the grid ends any cell edit in progress, so its value is in the
            // cell before the rows are read.
            lblCaption.Focus();

            if (!Sub_AllowSave())
            {
                return false;
            }

            // Only Modify and Absent copy the loaded HInterID. For Add, BillNew keeps the HInterID
            // of a new object.
            if (BillStatus == ClsPub.Enum_BillStatus.Modify)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Absent)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
                                    
            int rowIndex;
            bool flagSave;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;

            // Year and period are derived from dtpHDate. If the date is not allowed, saving stops
            // before any row is read.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, out iYear, out iPeriod, out sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return false;
            }

            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            // IDs come from the Tags. The text boxes only display names.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);

            BillNew.DetailColl = new System.Collections.Generic.List<ClsPay_DuSubsidyItemBillSub>();

            // Rows whose employee ID is 0 are skipped without a message. HEntryID is the grid
            // position plus one, so filled rows 0 and 2 become entries 1 and 3.
            for (rowIndex = 0; rowIndex <= grdMain.RowCount - 1; rowIndex++) //用行数来循环
            {
                if (ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HEmpIDCol].Value) != 0)
                {
                    modelsub = new ClsPay_DuSubsidyItemBillSub();
                    modelsub.HEntryID = rowIndex + 1;
                    modelsub.HRemark = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HRemarkCol].Value);
                    modelsub.HSourceInterID = ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HSourceInterIDCol].Value);
                    modelsub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HSourceEntryIDCol].Value);
                    modelsub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HSourceBillTypeCol].Value);
                    modelsub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HSourceBillNoCol].Value);
                    modelsub.HRelationQty = ClsPub.isDoule(grdMain.Rows[rowIndex].Cells[HRelationQtyCol].Value);
                    modelsub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[rowIndex].Cells[HRelationMoneyCol].Value);
                    modelsub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HCloseManCol].Value);
                    modelsub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[rowIndex].Cells[HEntryCloseDateCol].Value);
                    modelsub.HCloseType = ClsPub.isBool(grdMain.Rows[rowIndex].Cells[HCloseTypeCol].Value);

                    modelsub.HEmpID = ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HEmpIDCol].Value);
                    modelsub.HDuSubsidyItemID = ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HDuSubsidyItemIDCol].Value);
                    // The first invalid row aborts the whole save with its 1-based row number.
                    // Nothing has been written yet, because AddBill and ModifyBill run only after
                    // the loop.
                    if (modelsub.HDuSubsidyItemID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(rowIndex + 1) + "行，补扣项目不能为空");
                        return false;
                    }
                    modelsub.HQty = ClsPub.isDoule(grdMain.Rows[rowIndex].Cells[HQtyCol].Value);
                    // Quantity must be positive. For example, 0 or -2 is refused. Price and money
                    // are taken as they stand in the grid and are not recomputed here.
                    if (modelsub.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(rowIndex + 1) + "行，申请数量不能为0或者小于0");
                        return false;
                    }
                    modelsub.HPrice = ClsPub.isDoule(grdMain.Rows[rowIndex].Cells[HPriceCol].Value);
                    modelsub.HMoney = ClsPub.isDoule(grdMain.Rows[rowIndex].Cells[HMoneyCol].Value);
                                        

                    BillNew.DetailColl.Add(modelsub);
                }
            }


            // Add creates the bill. Every other status, Absent included, updates the bill
            // identified by BillNew's HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                flagSave = BillNew.AddBill(out ClsPub.sExeReturnInfo);
            }
            else
            {
                flagSave = BillNew.ModifyBill(this.BillNew.omodel.HInterID, out ClsPub.sExeReturnInfo);
            }


            if (flagSave == true) //保存成功
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the new HInterID and Sub_ShowBill is called. After a
                // modify, the form only switches to Browse and keeps the values as typed.
                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Modify)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                }
                Sub_OperStatus();
                return true;
            }
            else  //保存失败
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        /// <summary>
        /// Defines the 24 columns used by the H*Col constants. initGridFst applies the layout saved
        /// under the form's Name, the headers are set, the ID, tag and entry columns are hidden,
        /// and initGridLast receives the column lists as strings. With the constants shown, these
        /// are "10,3,6,11,13" and "0".
        /// </summary>
        private void initGrid()
        {
            //显示列数
            grdMain.ColumnCount = 24;

            //定义列宽、标题、排序
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            //不用定义列宽和列的内容格式

            //标题定义 
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HDuSubsidyItemIDCol].HeaderText = "扣补项目ID";
            grdMain.Columns[HDuSubsidyItemNameCol].HeaderText = "扣补项目名称";
            grdMain.Columns[HPostIDCol].HeaderText = "岗位ID";
            grdMain.Columns[HPostNameCol].HeaderText = "岗位名称";
            grdMain.Columns[HEmpTypeCol].HeaderText = "工资类型";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "单价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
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

            // The ID columns stay in the grid because save and lookup read and write them, but
            // users see only the number and name columns.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HDuSubsidyItemIDCol].Visible = false;
            grdMain.Columns[HPostIDCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            //调用初始化grdSum输入如下，说明，合计列列集，合计标题，其它合计列
            Xt_BaseBillFun.initGridLast("" + HQtyCol + "," + HEmpNumberCol + "," + HDuSubsidyItemNameCol + "," + HPriceCol + "," + HRemarkCol, "" + HTagCol + "", oSumGrid);

        }

        ////行计算
        private void RowCount(int sRow, int sTag)//行计算
        {
            // Only tag 0 computes a value. Money is price times quantity, stored as text. For
            // example, price "12.5" and quantity "4" give "50". CellEndEdit calls this after
            // editing any column of the row.
            if (sTag == 0)
            {
                double Money;
                Money = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = Money.ToString();
            }
        }

        //判断字段内容是否与录入的单据一致
        public bool CheckGridCell(Cell oCell)
        {
            // Reads the cell's row and column, clears oSumGrid.EditStatus and accepts every cell.
            int iRow, iCol;
            iRow = oCell.Row;
            iCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }

        ////判断当前行是否为完整行
        private Boolean CheckGridRow(int Row)
        {
            // Accepts every row, so the early return in grdMain_CellLeave is never taken.
            Cell cel = new Cell(); //声明并新建一个单元格对象
            return true;
        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsIF_Employee_View selectSupplyView = new ClsIF_Employee_View();
            ClsGy_DuSubsidyItem_View selectDuSubsidyItem = new ClsGy_DuSubsidyItem_View();
            ClsGy_Post_View gy = new ClsGy_Post_View();
            // Does nothing unless the form is in Add or Modify.
            if (!grdStatus) { return; }
            oSumGrid.EditStatus = true;

            // Only F7 triggers a lookup. F6 and all other keys fall through without effect.
            switch (sKeyCode)
            {
                /*  F6回车   */
                case (int)System.Windows.Forms.Keys.F6:
                    break;
                    
                case (int)System.Windows.Forms.Keys.F7:
                    switch (sCol)
                    {
                        case (int)HEmpNumberCol:
                            selectSupplyView.WherePart = "";
                            // RefreshView must succeed, and GetInfoByID must then load the chosen
                            // item into omodel. Otherwise the employee cells are reset, with the
                            // IDs set to 0 so Sub_SaveBill skips the row.
                            if (selectSupplyView.RefreshView())
                            {
                                if (selectSupplyView.GetInfoByID(selectSupplyView.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = selectSupplyView.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = selectSupplyView.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = selectSupplyView.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = selectSupplyView.omodel.HEmpType;
                                    // The post cells are filled only when the employee's post
                                    // resolves. Otherwise they keep their previous values.
                                    if (gy.GetInfoByID(selectSupplyView.omodel.HPostID))
                                    {
                                        grdMain.Rows[sRow].Cells[HPostIDCol].Value = gy.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HPostNameCol].Value = gy.omodel.HName;
                                    }
                                    // Choosing an employee also applies the header item to every
                                    // employee row, which can raise that method's overwrite
                                    // prompt.
                                    Sub_LoadHDuSubsidyItem();
                                    // The editor text is set to the chosen number, because ending
                                    // the edit writes the editor's text back into the cell.
                                    oEdit.Text = selectSupplyView.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";

                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpTypeCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                            }
                            break;

                        case (int)HDuSubsidyItemNameCol:
                            selectDuSubsidyItem.WherePart = "";
                            if (selectDuSubsidyItem.RefreshView())
                            {
                                if (selectDuSubsidyItem.GetInfoByID(selectDuSubsidyItem.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemIDCol].Value = selectDuSubsidyItem.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemNameCol].Value = selectDuSubsidyItem.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HPriceCol].Value = selectDuSubsidyItem.omodel.HDefaultValue;
                                    // Quantity is reset to 1 and price to the item's default.
                                    // Money is computed later by RowCount when the edit ends.
                                    grdMain.Rows[sRow].Cells[HQtyCol].Value = "1";
                                    oEdit.Text = selectDuSubsidyItem.omodel.HName;
                                }
                                else
                                {
                                    // A failed item lookup clears the ID, name and price but keeps
                                    // the quantity.
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HDuSubsidyItemNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HPriceCol].Value = "";

                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HDuSubsidyItemIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HDuSubsidyItemNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPriceCol].Value = "";
                            }
                            break;
                    }
                    break;
            }
        }

        private Boolean IsNullRow(int Row)
        {
            return true;
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int icol = grdMain.CurrentCell.ColumnIndex;
            // A true result from AllowEdit cancels the edit. The column comes from CurrentCell
            // rather than from the event arguments.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, icol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            //同步显示下部显示栏与GridView
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Keeps grdSum lined up with the scrolled grdMain.
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //同步显示下部显示栏与GridView
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Money is recomputed for the edited row whichever column was edited.
            RowCount(e.RowIndex,0);
            if (EditingControl != null)
            {
                // Detaching here means the next EditingControlShowing attaches exactly one KeyDown
                // handler.
                this.EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown); EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In Browse, leaving a cell does nothing.
            if (!grdStatus) { return; }

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Width changes are passed on to grdSum, as on scrolling and row-header resizing.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //数据加工
            if (grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                this.EditingControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown);
            }
            //加工完毕
        }

        private void EditingControl_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Forwards the key with the current row and column. For example, F7 in column 3
            // (HEmpNumberCol) starts the employee lookup for that row.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oSet = new BLL.Gy_OpenTmp();
            oSet.sBillName = ModName;
            oSet.sBillModel = ModCaption;
            oSet.ShowDialog();

            // Only confirming the template dialog builds the report. Cancelling leaves nothing to
            // preview.
            if (oSet.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oSet.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // The report reads the header text as displayed. Department and group are names from
            // the text boxes, not the IDs in their Tags, and the date uses DateTime.ToString in
            // the current culture.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("申请部门").AsString = txtHDeptID.Text;
            Report.FieldByName("申请人").AsString = txtHGroupID.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print, without using its result.
            BLL.Gy_OpenTmp oSet = new BLL.Gy_OpenTmp();
            oSet.sBillName = ModName;
            oSet.sBillModel = ModCaption;
            oSet.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {

            BLL.Gy_OpenTmp oSet = new BLL.Gy_OpenTmp();
            oSet.sBillName = ModName;
            oSet.sBillModel = ModCaption;
            oSet.ShowDialog();

            if (oSet.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oSet.sOpenTmp);
                // Same flow as preview, but prints directly.
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object per call, so handlers from an earlier report are not stacked
            // onto this one.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void FillSelectData(List<BillSelect> oList)
        {
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }

        private void Sub_LoadEmployee()
        {
            // The overwrite prompt depends only on row 0. Cancel keeps the grid as it is.
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            ClsIF_Employee_View selectSupplyView = new ClsIF_Employee_View();
            ClsGy_Post_View gy = new ClsGy_Post_View();
            // The grid is rebuilt before filling. Rows are then written by index from 0 and never
            // added here, so grdMain must already have at least as many rows as the group has
            // employees.
            initGrid();
            int i = 0;
            // Employees come from the group ID in txtHGroupID.Tag. If the lookup fails, the grid
            // stays as initGrid left it.
            if (selectSupplyView.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (ClsGy_Employee_Model oModel in selectSupplyView.oEmpList)
                {
                    // Loaded rows are marked "*" in the hidden tag column.
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = oModel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = oModel.HName;
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = oModel.HNumber;
                    grdMain.Rows[i].Cells[HEmpTypeCol].Value = oModel.HEmpType;
                    if (gy.GetInfoByID(oModel.HPostID))
                    {
                        grdMain.Rows[i].Cells[HPostIDCol].Value = gy.omodel.HItemID.ToString();
                        grdMain.Rows[i].Cells[HPostNameCol].Value = gy.omodel.HName;
                    }
                    i++;
                }
            }
            
        }

        private void Sub_LoadHDuSubsidyItem()
        {
            // The prompt depends only on row 0's item.
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HDuSubsidyItemIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在项目,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            ClsGy_DuSubsidyItem_View oV = new ClsGy_DuSubsidyItem_View();
            int iRow = 0;
           int i = 0;
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                iRow = i;
                if (ClsPub.isLong(grdMain.Rows[iRow].Cells[HEmpIDCol].Value) != 0)
                {
                    // Every row with an employee receives the header item from
                    // txtHDuSubsidyItemID.Tag. Rows without an employee are left alone.
                    if (oV.GetInfoByID(ClsPub.isLong(txtHDuSubsidyItemID.Tag)))
                    {
                        foreach (ClsGy_Base_Model oBase in oV.oModelList)
                        {
                            ClsGy_DuSubsidyItem_Model om = (ClsGy_DuSubsidyItem_Model)oBase;
                            grdMain.Rows[iRow].Cells[HDuSubsidyItemIDCol].Value = oV.omodel.HItemID.ToString();
                            grdMain.Rows[iRow].Cells[HDuSubsidyItemNameCol].Value = oV.omodel.HName;
                            // Quantity is 1, so money equals the item's default value. For
                            // example, a default of 30 gives money 30. Unlike RowCount, the money
                            // is stored as a number here.
                            grdMain.Rows[iRow].Cells[HPriceCol].Value = oV.omodel.HDefaultValue;
                            grdMain.Rows[iRow].Cells[HQtyCol].Value = "1";
                            grdMain.Rows[iRow].Cells[HMoneyCol].Value = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HPriceCol].Value)* ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value); 
                            // iRow advances once per list entry, and the outer loop resets it to i
                            // on the next pass. Every written row gets the same oV.omodel values.
                            iRow++;

                        }
                    }
                }
            }
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // After a group is chosen, the grid is reloaded with that group's employees at once.
            ClsBaseSelect_InterFace.SetTextByGroup(txtHGroupID);
            Sub_LoadEmployee();
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHGroupID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Choosing a department only sets the header field. The grid is untouched.
            ClsBaseSelect_InterFace.SetTextByDept(txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

        private void cmdHDuSubsidyItemID_Click(object sender, EventArgs e)
        {
            // After an item is chosen, it is applied to every employee row at once.
            ClsBaseSelect.SetTextByDuSubsidyItem(txtHDuSubsidyItemID);
            Sub_LoadHDuSubsidyItem();
        }

        private void txtHDuSubsidyItemID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHDuSubsidyItemID);
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items call the same Sub_* methods as the toolbar buttons, so rights and
            // rule checks are identical on both paths.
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
            BLL.Gy_GridView_Hide oView = new BLL.Gy_GridView_Hide();
            oView.KeyItem = this.Name;
            oView.oGrd = grdMain;
            // The dialog edits the hidden-column set for grdMain under the form's Name.
            // HideGridView applies it after the dialog closes.
            oView.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
    }
}
