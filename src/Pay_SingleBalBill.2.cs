/*
 * Drives the single-person wage settlement bill form, which has a header in gbUp, a detail grid
 * grdMain with its totals strip grdSum, and a footer of audit labels in panel2. BillStatus
 * (browse, new or modify) decides through Sub_OperStatus which toolbar buttons work and whether
 * the header and grid accept input. Each action sets BillStatus and then calls Sub_OperStatus
 * again. Grid rows are typed in, filled by F7 selectors, or loaded from source bills picked with
 * cmdSourceBillNo, and RowCount recomputes a row's money after each edit. Sub_SaveBill checks the
 * header and every filled row, builds BillNew from the grid and stores it through the DAL object,
 * while navigation, audit, close and void actions work on BillOld's key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using Model;
using BLL;
using Pub_Class;
using DBUtility;
namespace PayM
{
    public partial class Pay_SingleBalBill : Form
    {

        /// <summary>
        /// InitializeComponent wires every control event and starts timer1 enabled, so the first
        /// bill is shown or started by timer1_Tick, not in this constructor.
        /// </summary>
        public Pay_SingleBalBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 清空单据
        /// </summary>
        public void Sub_ClearBill()
        {
            // Resets the header inputs by handing the gbUp group box to
            // Xt_BaseBillFun.Sub_ClearBill. The footer labels sit in panel2, outside gbUp, so they
            // are reset one by one below.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            // A cleared bill shows the current user as its maker, while the make date stays blank.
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
            // initGrid rebuilds the 52-column layout, so every clear also resets headers, hidden
            // columns and the lock and sum lists handed to oSumGrid.
            initGrid();
        }
        /// <summary>
        /// 编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            string sReturnInfo = "";
            // Fetches the bill by BillOld's key through ShowBill before any check, so the checker
            // and status tested below come from that call and not from the form's labels. A false
            // result stops the edit with a generic message.
            bool isOk = BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty checker means the bill is audited. Only an unaudited bill whose
            // HBillStatus is at most 1 gets past this check and the next one.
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
            // The last gate is Xt_BaseBillFun.Fun_AllowEditBill. Its reason comes back in
            // sReturnInfo and is shown with the refusal suffix appended.
            isOk = Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示");
                return;
            }
            // Switching to MOD before Sub_OperStatus unlocks gbUp and the grid and disables the
            // four paging buttons, so the user cannot page away from the bill being edited.
            BillStatus = ClsPub.Enum_BillStatus.MOD;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked in modify mode, but Sub_AllowSave still passes it, with
            // BillOld's key, to the duplicate check.
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sReturnInfo = "";

            // Runs the same fetch and the same audit and status checks as Sub_EditBill, with
            // delete wording, and uses Xt_BaseBillFun.Fun_AllowDeleteBill as the last gate.
            bool isOk = BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo);
            if (!isOk)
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
            isOk = Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示");
                return;
            }
            // Nothing is deleted unless the user confirms with OK, and Cancel leaves the form
            // untouched.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the reason comes from the shared ClsPub.sExeReturnInfo, which every
                // store call in this form writes to.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");

                    // A fresh BillOld is paged from the deleted bill's number, which is still in
                    // txtHBillNo. The code tries the next bill first, then the previous one, and
                    // clears the form when both leave the key at 0. For example, deleting the last
                    // bill finds no next one, so the previous bill is shown.
                    BillOld = new DAL.ClsPay_SingleBalBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Whichever branch ran, the form ends in browse mode with the buttons reset to
                    // match.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Handler for the 保存列宽 toolbar button. It passes grdMain and the form name to
            // Xt_BaseBillFun.SaveGrid, the same call FormClosing makes.
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Adding and removing rows both go through oSumGrid, which holds grdMain and grdSum
            // once the Load handler has set them.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Handler for the 默认列宽 toolbar button. It hands grdMain and the form name, the same
            // key SaveGrid uses, to Xt_BaseBillFun.DefaultGridView.
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }
        /// <summary>
        /// 放弃单据
        /// </summary>
        private void Sub_AbandonBill()
        {
            //放弃单据
            if (BillStatus == ClsPub.Enum_BillStatus.New ||
                BillStatus == ClsPub.Enum_BillStatus.MOD)
            {
                // Abandoning asks only in new or modify mode. After OK, Sub_First shows the first
                // stored bill, or starts a new one when none exists. In browse mode this call does
                // nothing.
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();

                }
            }
        }
        private void Pay_SingleBalBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws on panel2, which owns the footer labels, so each label's Left, Top and size
            // are already in panel coordinates. Each line runs along a label's bottom edge: for
            // example, a label at (71,13) sized 98×15 gets a line from (71,28) to (169,28).
            Graphics g = panel2.CreateGraphics();
            Pen pB = new Pen(Color.Gray);

            pB.Width = 1F;

            g.DrawLine(pB, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(pB, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));

            g.DrawLine(pB, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(pB, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            g.DrawLine(pB, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(pB, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

            g.DrawLine(pB, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(pB, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));

            g.DrawLine(pB, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(pB, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            // The pen and the Graphics from CreateGraphics are released on every paint. The lines
            // are not kept anywhere and are drawn again each time the form paints.
            pB.Dispose();
            g.Dispose();


        }
        /// <summary>
        /// 控件位置设置
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        private void Pay_SingleBalBill_Load(object sender, EventArgs e)
        {
            // Binds grdMain and grdSum to oSumGrid, which the row, sum and edit helpers below all
            // use. NoCol 1 is the same index as HSnoCol, the 序号 column.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // Passes ModName and cmbSourceBillType to ClsPub_BLL.GetBillSource.
            // cmdSourceBillNo_Click later branches on the combo's text.
            ClsPub_BLL.GetBillSource(ModName,false, cmbSourceBillType);
   

        }
        /// <summary>
        /// 单据翻到首张；
        /// </summary>
        private void Sub_First()
        {
            // Browse is set before Sub_ShowBill runs. BillOld is replaced because GetFirstBill,
            // unlike the previous and next calls, takes no bill number to page from.
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new DAL.ClsPay_SingleBalBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // When there is no stored bill to show, the form falls into new-bill mode instead.
                Sub_AddBill();
            }
        }
        /// <summary>
        /// 单据翻到上张
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            // Paging is relative to the number in txtHBillNo. When the call returns false, the
            // screen is left as it was, with BillStatus already Browse and Sub_OperStatus not
            // called on this path.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 单据翻到下张
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            // Mirrors Sub_Prev, moving forward from the number in txtHBillNo.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 单据翻到末张
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            // Works like Sub_First, except that nothing changes on screen when there is no bill,
            // although BillOld has already been replaced.
            BillOld = new DAL.ClsPay_SingleBalBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }


        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Security_Log, called with ModRightNameCheck and the current user, gates the action.
            // A false result returns without any message from this method.
            bool isPressSure = ClsPub.Security_Log(ModRightNameCheck,
                ClsPub.Enum_FunType.Audit, true, ClsPub.CurUserName);
            if (!isPressSure)
            {
                return;
            }
            string sReturnInfo = "";
            // The rule check and the CheckBill call both use BillOld, the bill currently on
            // screen.
            bool isOk = Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示");
                return;
            }
            // On failure the reason comes back in ClsPub.sExeReturnInfo. On success BillChange is
            // raised and the bill is shown again through Sub_ShowBill.
            if (!BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();
        
            }




        }
        /// <summary>
        /// 反审单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Un-auditing is gated by the same right, ModRightNameCheck, as auditing.
            bool isPressSure = ClsPub.Security_Log(ModRightNameCheck,
                ClsPub.Enum_FunType.Audit, true, ClsPub.CurUserName);
            if (!isPressSure)
            {
                return;
            }
            string sReturnInfo = "";
            // The gate is Xt_BaseBillFun.Fun_AllowAbandonCheckBill, and its reason is shown with
            // the refusal suffix.
            bool isOk = Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示");
                return;
            }
            // Follows the same pattern as Sub_CheckBill: a failure shows ClsPub.sExeReturnInfo,
            // and success raises BillChange and shows the bill again.
            if (!BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();

            }



        }
        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing, and reopening in Sub_Cancel, both use ModRightNameClose.
            bool isPressSure = ClsPub.Security_Log(ModRightNameClose,
                ClsPub.Enum_FunType.Audit, true, ClsPub.CurUserName);
            if (!isPressSure)
            {
                return;
            }
            string sReturnInfo = "";
            bool isOk = Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示");
                return;
            }
            // Follows the same store-then-redisplay pattern as the audit methods, with CloseBill
            // as the store call.
            if (!BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();

            }



        }
        /// <summary>
        /// 恢复 
        /// </summary>
        private void Sub_Cancel()
        {
            // Reverses Sub_CloseBill with the same right. The gate is
            // Xt_BaseBillFun.Fun_AllowCancelBill and the store call is BillOld.CancelClose.
            bool isPressSure = ClsPub.Security_Log(ModRightNameClose,
                ClsPub.Enum_FunType.Audit, true, ClsPub.CurUserName);
            if (!isPressSure)
            {
                return;
            }
            string sReturnInfo = "";
            bool isOk = Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示");
                return;
            }
            if (!BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();

            }



        }

        private void Sub_Cancelltion()
        {
            // Voiding, and restoring in Sub_AbandonCancelltion, both use ModRightNameDelete. Every
            // state change in this form passes Enum_FunType.Audit to Security_Log.
            bool isPressSure = ClsPub.Security_Log(ModRightNameDelete,
                ClsPub.Enum_FunType.Audit, true, ClsPub.CurUserName);
            if (!isPressSure)
            {
                return;
            }
            string sReturnInfo = "";
            bool isOk = Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示");
                return;
            }
            // The store call is BillOld.Cancelltion on the shown key. Success raises BillChange
            // and shows the bill again.
            if (!BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();

            }
        }

        private void Sub_AbandonCancelltion()
        {
            bool isPressSure = ClsPub.Security_Log(ModRightNameDelete,
                ClsPub.Enum_FunType.Audit, true, ClsPub.CurUserName);
            if (!isPressSure)
            {
                return;
            }
            string sReturnInfo = "";
            // The gate is Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill, then
            // BillOld.AbandonCancelltion stores the change.
            bool isOk = Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (!BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();

            }



        }



        /// <summary>
        /// Each toolbar click handler forwards to one Sub_ method. Sub_OperStatus decides which of
        /// these buttons are enabled in each mode.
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
            // Close raises FormClosing, which stores the grid layout.
            this.Close();
        }
        /// <summary>
        /// 设置单据控件状态
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {

            // Disabling gbUp also disables every header input it contains, because child controls
            // follow their container's Enabled state. The grid only changes colour here, and
            // whether it can be edited is carried by grdStatus.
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

        private void Sub_CopyBill()
        {
            // Copying keeps the header inputs and grid rows on screen and only switches to new
            // mode. With BillStatus New, Sub_SaveBill does not copy BillOld's key into BillNew and
            // calls AddBill, so a separate bill is stored.
            BillStatus = ClsPub.Enum_BillStatus.New;
            Sub_OperStatus();
            // A fresh number is generated for the copy, and the number box is opened and focused
            // so it can be changed.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            // The audit labels are reset as in Sub_ClearBill, so the copy shows the current user
            // as maker and no checker, closer or voider.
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
            // Disabling the timer first makes this handler run only once, on the first tick.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // BillStatus is public, so whoever opens the form can set it to Browse to show a bill.
            // Any other value starts a new bill.
            if (BillStatus == ClsPub.Enum_BillStatus.Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // On the new-bill path, Xt_BaseBillFun.SetSumGrid is also called here for
                // oSumGrid.
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void Pay_SingleBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets BillStatus to New and then passes grdMain and the form name to
            // Xt_BaseBillFun.SaveGrid, the call the 保存列宽 button makes, so this runs on every
            // close.
            BillStatus = ClsPub.Enum_BillStatus.New;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        /// <summary>
        /// 单据新增
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so no key from the bill shown before survives into
            // the save. Sub_SaveBill copies BillOld's key only in the modify statuses.
            BillNew = new DAL.ClsPay_SingleBalBill();
            BillOld = new DAL.ClsPay_SingleBalBill();
            BillStatus = ClsPub.Enum_BillStatus.New;
            // The new-mode branch of Sub_OperStatus does not read the footer labels, so clearing
            // them afterwards does not change the button states it sets.
            Sub_OperStatus();

            Sub_ClearBill();

            // The number comes from ClsPub.CreateBillCode for BillNew.BillType, with any message
            // left in ClsPub.sExeReturnInfo. Focus then goes to the editable number box.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// 设置单据按钮状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Reads the footer labels rather than BillOld, so in browse mode the labels must
            // already hold the shown bill's checker, closer and voider when this runs.
            switch (BillStatus)
            {

                //单据状态为浏览
                case ClsPub.Enum_BillStatus.Browse:

                    // In browse mode, paging, new, copy, print preview and exit are on, and row
                    // editing, save and abandon are off.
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
                    //格式控制：
                    //[只有未审核的才可以修改和删除]
                    if (txtHChecker.Text.Trim() == "")
                    {
                        // Unaudited: audit is allowed, un-audit is not, edit and delete are on,
                        // and the stamp image is cleared.
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Sub_SetPicImage(null);
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        // Audited but not closed: only un-audit of the audit pair is allowed, and
                        // edit and delete are off.
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Image.FromFile loads the stamp from the Pic folder under ClsPub.AppPath
                        // each time it is shown, and throws if the file is absent.
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        // Audited and closed: neither audit nor un-audit is allowed, and the
                        // Closed stamp is shown. A closer without a checker still falls into the
                        // first branch, because the checker test comes first.
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A voider overrides the branches above. Everything that changes the bill is
                    // turned off, and the Deleted stamp replaces the earlier image, which
                    // Sub_SetPicImage disposes.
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
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }


                    // grdStatus false makes Sub_GridKey and grdMain_CellLeave return early, and it
                    // is passed to Xt_BaseBillFun.AllowEdit when a cell edit begins.
                    Sub_LrtextStatus(false);
                    grdStatus = false;

                    break;
                //单据状态为新增
                case ClsPub.Enum_BillStatus.New:

                    // In new mode, save, abandon and row edits are on, while paging, audit, copy,
                    // preview and the new, edit and delete buttons are off. The unsaved bill can
                    // only be left by saving, abandoning or exiting.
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
                //单据状态为修改
                case ClsPub.Enum_BillStatus.MOD:


                    // Modify mode enables the same set as new mode. The two differ only in which
                    // store call Sub_SaveBill makes.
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

        private void Sub_SetPicImage(Image oImage)
        {
            // The previous image is disposed after the swap, so any image passed here must belong
            // to pic1 alone. Passing null clears the box and frees the old image.
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            if (oOld != null)
            {
                oOld.Dispose();
            }
        }

        private bool Sub_AllowSave()
        {
         

            // ClsPub.isLong on the Tag is the test for a chosen group. The Leave handler puts the
            // found ID there, and the TextChanged handler puts "0" there when the box is emptied.
            if (ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }

             // The department follows the same rule. The manager box, txtHEmpID, is not checked
             // here.
             if (ClsPub.isLong(txtHDeptID.Tag) == 0)
             {
                 MessageBox.Show("部门没有选择！", "提示");
                 return false;
             }



            //一、检查单据号是否已经存在
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo,
                txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // At least one row must pass IsNullRow, which looks at the HMaterIDCol cell, and the
            // loop stops at the first such row. A grid with no rows fails this check.
            bool HasRow = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    HasRow = true;
                    break;
                }
            }
            if (!HasRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        private bool Sub_SaveBill()
        {
            // BillNew is replaced on every attempt, so header values and keys from an earlier try
            // do not carry over into this one.
            Model.ClsPay_SingleBalBillSub omodelSub = new ClsPay_SingleBalBillSub();
            BillNew = new DAL.ClsPay_SingleBalBill();
            //[失去焦点，保证所有的修改都已经完成]   
            lblCaption.Focus();

            //检核是否允许保存
            if (!Sub_AllowSave()) return false;

            // 单据表头数据
            if (BillStatus == ClsPub.Enum_BillStatus.MOD)//修改状态
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.TracMOD)//追杀后保存
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            string sReturnInfo = "";
            int hyear = 0;
            int hperiod = 0;


            // The bill date must fall in an allowed year and period. Both come back by ref from
            // Xt_BaseBillFun.Fun_AllowYearPeriod, and a refusal shows its reason and stores
            // nothing.
            bool isOk = Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref hyear, ref hperiod, ref sReturnInfo);
            if (!isOk)
            {
                MessageBox.Show(sReturnInfo, "提示");
                return false;
            }

            // HYear and HPeriod are the values returned by the period check, not values split from
            // the date here.
            BillNew.omodel.HYear = hyear;
            BillNew.omodel.HPeriod = hperiod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // Header IDs are read from the Tag of each selector box, while the pay type is parsed
            // from txtHPayType's text. That box is hidden in the designer.
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HPayType = ClsPub.isLong(txtHPayType.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull( txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            // 初始化表体对象集合
            BillNew.DetailColl = new List<ClsPay_SingleBalBillSub>();

            // Rows whose HMaterIDCol converts to 0 are skipped. HEntryID is the grid index plus 1,
            // so skipped rows leave gaps: material on rows 0 and 2 gives entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                //[HMaterID不为0时，插入单据明细]
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    omodelSub = new ClsPay_SingleBalBillSub();
                    omodelSub.HEntryID = i + 1;
                    omodelSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    omodelSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    omodelSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    omodelSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    omodelSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    omodelSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    omodelSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    omodelSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    omodelSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    omodelSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    omodelSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    omodelSub.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value);
                    omodelSub.HSourceID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value);
                    omodelSub.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    // Every stored row needs an employee. The first failing row ends the save
                    // before AddBill or ModifyBill runs, so nothing is stored.
                    if (omodelSub.HEmpID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，职员不能为空");
                        return false;
                    }
                    omodelSub.HTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[HTimesCol].Value);
                    // Under 手工录入 the quantity is taken exactly as typed, including 0 or a negative
                    // value.
                    if (cmbSourceBillType.Text.Trim() == "手工录入")
                    {
                        omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    }
                    else
                    {
                        // For rows from a source bill, the quantity must have the same sign as the
                        // source quantity in HSqtyCol and must not exceed it in size. For example,
                        // 3 against 5 passes, 6 against 5 is refused, and -2 against -5 passes.
                        if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) > 0 && ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value) > 0)
                        {
                            if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) <= ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value))
                            {
                            omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                            if (omodelSub.HQty == 0)
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0");
                                return false;
                            }
                            }
                            else
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量超过总数");
                                return false;
                            }
                        }
                        else if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) < 0 && ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value) < 0)
                        {
                            if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) >= ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value))
                            {
                                omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                                if (omodelSub.HQty == 0)
                                {
                                    MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0");
                                    return false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量超过总数");
                                return false;
                            }
                        }
                        else
                        {
                            // Reached when either value is 0 or the signs differ. The message
                            // depends only on the quantity: a quantity of 3 with a source quantity
                            // of 0 reports 数量超过总数, while a quantity of 0 reports 数量不能为0.
                            MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，" + (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) == 0 ? "数量不能为0" : "数量超过总数"));
                            return false;
                        }
                    }
                    omodelSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    // Any price of 0 or below stops the save, although the message mentions only
                    // 0.
                    if (omodelSub.HPrice <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，工价不能为0");
                        return false;
                    };

                    omodelSub.HPriceRate = ClsPub.isSingle(grdMain.Rows[i].Cells[HPriceRateCol].Value);
                    // A rate of 0 is stored as 1, matching RowCount, which drops the rate factor
                    // when it is 0.
                    if (ClsPub.isSingle(grdMain.Rows[i].Cells[HPriceRateCol].Value) == 0)
                    {
                        omodelSub.HPriceRate = 1;
                    }
                    omodelSub.HSubsidyTotal = ClsPub.isSingle(grdMain.Rows[i].Cells[HSubsidyTotalCol].Value);
                    omodelSub.HDeuctTotal = ClsPub.isSingle(grdMain.Rows[i].Cells[HDeuctTotalCol].Value);
                    omodelSub.HSubsidyID = ClsPub.isLong(grdMain.Rows[i].Cells[HSubsidyIDCol].Value);
                    omodelSub.HDeuctID = ClsPub.isLong(grdMain.Rows[i].Cells[HDeuctIDCol].Value);

                    // Money is stored as the grid shows it, with no recomputation here, so it
                    // reflects the last RowCount run for the row.
                    omodelSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    omodelSub.HICMOInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HICMOInterIDCol].Value);
                    omodelSub.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HICMOBillNoCol].Value);
                    omodelSub.HProcReportInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportInterIDCol].Value);
                    omodelSub.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcReportEntryIDCol].Value);
                    omodelSub.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcReportBillNoCol].Value);
                    omodelSub.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanInterIDCol].Value);
                    omodelSub.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcPlanEntryIDCol].Value);
                    omodelSub.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcPlanBillNoCol].Value);
                   
                    omodelSub.HPackQty=ClsPub.isDoule(grdMain.Rows[i].Cells[HPackQtyCol].Value);
                    omodelSub.HPackPrice=ClsPub.isDoule(grdMain.Rows[i].Cells[HPackPriceCol].Value);
                    omodelSub.HPackMoney=ClsPub.isDoule(grdMain.Rows[i].Cells[HPackMoneyCol].Value);
                    omodelSub.HPackMaterID=ClsPub.isLong(grdMain.Rows[i].Cells[HPackMaterIDCol].Value);

                    omodelSub.HSubsidyQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HSubsidyQtyCol].Value);
                    omodelSub.HSubsidyMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HSubsidyMoneyCol].Value);
                    // The source quantity ceiling from HSqtyCol is stored with the row as well.
                    omodelSub.HSqty = ClsPub.isDoule(grdMain.Rows[i].Cells[HSqtyCol].Value);
                    BillNew.DetailColl.Add(omodelSub);
                    
                }

            }

            //三、保存【新建】或【修改】的单据
            if (BillStatus == ClsPub.Enum_BillStatus.New)
            {
                // New bills go through AddBill. Every other status, including TracMOD, goes
                // through ModifyBill with the key copied from BillOld above.
                isOk = BillNew.AddBill(ref ClsPub.sExeReturnInfo);

            }
            else
            {
                isOk = BillNew.ModifyBill(BillNew.omodel.HInterID,
                    ref ClsPub.sExeReturnInfo);
            }

            //四、根据保存返回信息确定是否保存成功
            if (isOk)
            {
                // BillChange is raised on every successful store, whether the bill was new or
                // modified.
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                //四(1).保存成功后，判断【新增】、【修改】，作出相应处理
                if (BillStatus == ClsPub.Enum_BillStatus.New)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;

                    //****[注] 此处修改Bill对象与库同步，与传入参数有关
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;

                    //浏览形式打开刚保存的单据
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.MOD)
                {
                    // A modified bill stays on screen as entered and is not shown again; only its
                    // status changes.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                }

                // The buttons follow the new status. For TracMOD the status itself is left as it
                // was.
                Sub_OperStatus();
                return true;
            }
            else
            {
                // After a failed store the status is kept, so the user can correct the input and
                // save again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            
        }

        #region 内嵌表
        private void initGrid()
        {

            #region 主列表设置
            //含序号列 总列数为匹配数据表
            grdMain.ColumnCount = 52;

            // At this point columns 0 to 51 exist, one for each H...Col constant, with HSqtyCol
            // last. initGridFst receives the form name, the same key used by SaveGrid and
            // DefaultGridView.
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain,  Name);
            //表头名 从序号起展开
            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            // Headers are set by constant, not by position, so HMoneyCol at 29 sits after the
            // package columns 25 to 28 even though its constant is declared before them.
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HUnitIDCol].HeaderText = "计量单位ID";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位";
            grdMain.Columns[HProcIDCol].HeaderText = "工序ID";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcNameCol].HeaderText = "工序名称";
            grdMain.Columns[HSourceIDCol].HeaderText = "资源ID";
            grdMain.Columns[HSourceNumberCol].HeaderText = "资源代码";
            grdMain.Columns[HSourceNameCol].HeaderText = "资源名称";
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HTimesCol].HeaderText = "工时";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "工价";
            grdMain.Columns[HPriceRateCol].HeaderText = "定额浮动比率";
            grdMain.Columns[HSubsidyQtyCol].HeaderText = "补贴数量";
            grdMain.Columns[HSubsidyMoneyCol].HeaderText = "补贴金额";
            grdMain.Columns[HSubsidyTotalCol].HeaderText = "补贴合计";
            grdMain.Columns[HDeuctTotalCol].HeaderText = "扣款小计";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HPackQtyCol].HeaderText = "包装数量";
            grdMain.Columns[HPackPriceCol].HeaderText = "包装单价";
            grdMain.Columns[HPackMoneyCol].HeaderText = "包装金额";
            grdMain.Columns[HPackMaterIDCol].HeaderText = "包装类型";
            grdMain.Columns[HICMOInterIDCol].HeaderText = "生产任务单ID";
            grdMain.Columns[HICMOBillNoCol].HeaderText = "生产任务单号";
            grdMain.Columns[HProcReportInterIDCol].HeaderText = "工序汇报单ID";
            grdMain.Columns[HProcReportEntryIDCol].HeaderText = "工序汇报单子ID";
            grdMain.Columns[HProcReportBillNoCol].HeaderText = "工序汇报单号";
            grdMain.Columns[HProcPlanInterIDCol].HeaderText = "工序计划单ID";
            grdMain.Columns[HProcPlanEntryIDCol].HeaderText = "工序计划单子ID";
            grdMain.Columns[HProcPlanBillNoCol].HeaderText = "工序计划单号";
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
           

            //表格列是否显示 
            grdMain.Columns[HTagCol].Visible = false;
            // ID columns, HTagCol, the subsidy and deduction link columns and the HSqtyCol ceiling
            // stay hidden, while their values are still read by Sub_SaveBill.
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HSourceIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HSubsidyIDCol].Visible = false;
            grdMain.Columns[HDeuctIDCol].Visible = false;


            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HUnitNameCol].Visible = false;
            grdMain.Columns[HSqtyCol].Visible = false;


            //鎖定列
            string[] sL = new string[51]  { HQtyCol.ToString(), ",",
    HMaterNumberCol.ToString(), ",",
    HProcNumberCol.ToString(), ",",
    HSourceNumberCol.ToString(), ",",
    HEmpNumberCol.ToString(), ",",
    HTimesCol.ToString(), ",",
    HPriceCol.ToString(), ",",
    HPriceRateCol.ToString(), ",",
    HSubsidyQtyCol.ToString(), ",",
    HSubsidyMoneyCol.ToString(), ",",
    HSubsidyTotalCol.ToString(), ",",
    HDeuctTotalCol.ToString(), ",",
    HMoneyCol.ToString(), ",",
    HPackQtyCol.ToString(), ",",
    HPackPriceCol.ToString(), ",",
    HPackMoneyCol.ToString(), ",",
    HPackMaterIDCol.ToString(), ",",
    HICMOInterIDCol.ToString(), ",",
    HICMOBillNoCol.ToString(), ",",
    HProcReportInterIDCol.ToString(), ",",
    HProcReportEntryIDCol.ToString(), ",",
    HProcReportBillNoCol.ToString(), ",",
    HProcPlanInterIDCol.ToString(), ",",
    HProcPlanEntryIDCol.ToString(), ",",
    HProcPlanBillNoCol.ToString(), ",",
    HRemarkCol.ToString() }; 



            //求和列
            string[] sC = new string[13]  { HQtyCol.ToString(), ",",
    HTimesCol.ToString(), ",",
    HPriceCol.ToString(), ",",
    HSubsidyTotalCol.ToString(), ",",
    HDeuctTotalCol.ToString(), ",",
    HPackMoneyCol.ToString(), ",",
    HMoneyCol.ToString() };

            // string.Concat joins each array into a comma list; for example, the sum list becomes
            // "18,17,19,23,24,27,29". Each array length counts values plus commas, 26 + 25 = 51
            // and 7 + 6 = 13, so adding a column to either list means raising its length by 2.
            DBUtility.Xt_BaseBillFun.initGridLast(string.Concat(sL), string.Concat(sC), oSumGrid);
            #endregion
        }
        #endregion
        /// <summary>
        /// Refreshes a row's names from its typed codes and, when sTag is 0, its derived money. The
        /// name lookups use the row of grdMain.CurrentCell, while the money step uses sRow.
        /// </summary>
        private void RowCount(int sRow,int sTag)
        {
            DAL.ClsIF_Employee_View oModelE = new DAL.ClsIF_Employee_View();
            DAL.ClsIF_Material_View oModelM = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View oModelP = new DAL.ClsIF_Process_View();

            DAL.ClsIF_Source_View oModelS = new DAL.ClsIF_Source_View();
            int i = grdMain.CurrentCell.RowIndex;
            double dMoney;
            double dEntryMoney;
            double dPrice;
            // Each code is looked up by number, and an unknown or empty code blanks the matching
            // name cells instead of keeping old ones.
            if (oModelM.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value)))
            {
                grdMain.Rows[i].Cells[HMaterNameCol].Value = oModelM.omodel.HName;
                grdMain.Rows[i].Cells[HMaterModelCol].Value = oModelM.omodel.HModel;
                grdMain.Rows[i].Cells[HUnitNameCol].Value = oModelM.omodel.HUnitName;
            }
            else
            {
                grdMain.Rows[i].Cells[HMaterNameCol].Value = "";
                grdMain.Rows[i].Cells[HMaterModelCol].Value = "";
                grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
            }
            if (oModelP.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcNumberCol].Value)))
            {
                grdMain.Rows[i].Cells[HProcNameCol].Value = oModelP.omodel.HName;
            }
            else
            {
                grdMain.Rows[i].Cells[HProcNameCol].Value = "";
            }
            if (oModelS.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceNumberCol].Value)))
            {
                grdMain.Rows[i].Cells[HSourceNameCol].Value = oModelS.omodel.HName;
            }
            else
            {
                grdMain.Rows[i].Cells[HSourceNameCol].Value = "";
            }
            if (oModelE.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNumberCol].Value)))
            {
                grdMain.Rows[i].Cells[HEmpNameCol].Value = oModelE.omodel.HName;
            }
            else
            {
                grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
            }
            if (sTag == 0)
            {
            dEntryMoney = 0;
            dMoney = 0;
            // Package money is package price times package quantity. Subsidy money is subsidy
            // quantity times the piece price.
            dEntryMoney =ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPackPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPackQtyCol].Value);
            grdMain.Rows[sRow].Cells[HPackMoneyCol].Value = dEntryMoney.ToString();
            dMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSubsidyQtyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value);
            grdMain.Rows[sRow].Cells[HSubsidyMoneyCol].Value = dMoney.ToString();

            dPrice = 0;
            // A rate of 0 counts as no rate, which is the same as a factor of 1.
            if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceRateCol].Value) == 0)
            {
                dPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                
            }
            else
            {
                dPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceRateCol].Value);
                
            }
            // The total is piece pay plus subsidy total, minus deduction total, plus package money
            // and subsidy money. For example, price 1.5, quantity 100 and rate 0.8 give 120;
            // adding subsidy total 6, deduction 4, package 2×5 = 10 and subsidy 3×1.5 = 4.5 gives
            // 136.5.
            dPrice = dPrice + ClsPub.isDoule( grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value) - ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value) + dEntryMoney + dMoney;
            // The money is written back through ClsPub.isDoule with 2, and the quantity through
            // ClsPub.isDoule with 4.
            grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule( dPrice,2);
            grdMain.Rows[sRow].Cells[HQtyCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value, 4);
            }
        }
        /// <summary>
        /// Returns false for the material code column and leaves oSumGrid.EditStatus unchanged
        /// there. Every other column clears EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)      //判断是否为数据有效范围
        {
            int sr = oCell.Row;
            int sc = oCell.Col;



            switch (oCell.Col)
            {
                case HMaterNumberCol://物料代码
                    {
                        return false;
                    }
            }
            oSumGrid.EditStatus = false;
            return true;



        }
        /// <summary>
        /// Returns true for every row. grdMain_CellLeave calls it with oSumGrid.OldCell.Row and
        /// ignores the result.
        /// </summary>
        private bool CheckGridRow(int Row)      //判断是否为有效行
        {
            Cell oCell = new Cell();
            int i = 0;

            return true;
        }
        /// <summary>
        /// Handles keys pressed in a grid text editor. Only F7 acts, and only while grdStatus
        /// allows editing.
        /// </summary>
        private void Sub_GridKey(Int32 sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        { 
            DAL.ClsIF_Material_View oModelM = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View oModelP = new DAL.ClsIF_Process_View();
            DAL.ClsIF_Employee_View oModelE = new DAL.ClsIF_Employee_View();
            if (!grdStatus)
            {
                return;
            }
            // EditStatus is raised before any selector or dialog runs.
            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {

                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            {
                                // After the selector fills the row, the editor text is set to the
                                // chosen code. Ending the edit then commits that code rather than
                                // the typed text, and RowCount looks up names from it.
                                ClsBaseSelect_InterFace.SetGridByMater(grdMain, sRow, HMaterIDCol,
                                    HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNameCol, HUnitNameCol);
                                oEdit.Text = grdMain.Rows[sRow].Cells[HMaterNumberCol].Value.ToString();
                                // Material, process and resource all feed the piece price, so each
                                // of them reloads it. Choosing an employee does not.
                                Sub_LoadProcPrice(sRow);

                                break;
                            }
                        case HProcNumberCol:
                            {
                                ClsBaseSelect_InterFace.SetGridByProc(grdMain, sRow, HProcIDCol,
                                    HProcNumberCol, HProcNameCol);
                                oEdit.Text = grdMain.Rows[sRow].Cells[HProcNumberCol].Value.ToString();
                                Sub_LoadProcPrice(sRow);
                                break;
                            }
                        case HSourceNumberCol:
                            {
                                ClsBaseSelect_InterFace.SetGridBySource(grdMain, sRow, HSourceIDCol,
                                    HSourceNumberCol, HSourceNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value);
                                Sub_LoadProcPrice(sRow);
                                break;
                            }
                        case HEmpNumberCol:
                            {
                                ClsBaseSelect_InterFace.SetGridByEmp(grdMain, sRow, HEmpIDCol,
                                    HEmpNumberCol, HEmpNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                                break;
                            }
                        case HSubsidyTotalCol:
                            {
                            // The subsidy total comes from Pay_OtherMoney_Dlg, seeded with the
                            // row's linked ID and current total. After the modal dialog closes, in
                            // whatever way, the row takes the dialog's total and ID.
                            Pay_OtherMoney_Dlg oOtherDlg = new Pay_OtherMoney_Dlg();
                            oOtherDlg.HBillType = "补贴";
                            oOtherDlg.HInterID = ClsPub.isLong(grdMain.Rows[sRow].Cells[HSubsidyIDCol].Value);
                            oOtherDlg.HMoney =ClsPub.isDoule( grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value);
                            oOtherDlg.ShowDialog();
                            grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value = oOtherDlg.HMoney.ToString();
                            grdMain.Rows[sRow].Cells[HSubsidyIDCol].Value = oOtherDlg.HInterID.ToString();
                            oEdit.Text = oOtherDlg.HMoney.ToString();

                              break;
                                   
                            }
                        case HDeuctTotalCol:
                            {
                            // Works like the subsidy case, with the type 扣款 and the HDeuctIDCol
                            // link.
                            Pay_OtherMoney_Dlg oOtherDlg = new Pay_OtherMoney_Dlg();
                            oOtherDlg.HBillType = "扣款";
                            oOtherDlg.HInterID = ClsPub.isLong(grdMain.Rows[sRow].Cells[HDeuctIDCol].Value);
                            oOtherDlg.HMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value);
                            oOtherDlg.ShowDialog();
                            grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value = oOtherDlg.HMoney.ToString();
                            grdMain.Rows[sRow].Cells[HDeuctIDCol].Value = oOtherDlg.HInterID.ToString();
                            oEdit.Text = oOtherDlg.HMoney.ToString();

                                break;
                            }

                    }
                    break;
                // F6 is caught but does nothing.
                case (int)Keys.F6:
                    break;
            }
        }


        /// <summary>
        /// 判断是否为空行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // A row counts as empty by its HMaterIDCol cell, the same column Sub_SaveBill uses to
            // skip rows and the report fill is given.
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            
            //初始化各编辑单元
            int col= grdMain.CurrentCell.ColumnIndex;
            // Xt_BaseBillFun.AllowEdit receives grdStatus, oSumGrid and the current column, and a
            // true result cancels the edit before it starts.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, col))
            {
                e.Cancel = true;
                return;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // After a scroll the same SetSumGrid call runs, and then oSumGrid.DisplayCurRow.
            // SetSumGrid also runs on column and row header width changes, at the end of an edit
            // and when a cell is left.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // On every end of edit, including edits ended after an F7 selector, totals are
            // refreshed and the edited row is recomputed.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // DataGridView reuses its editing control between cells, so the handler is
                // detached here. If it stayed attached, each new edit would add another handler,
                // and one F7 would run Sub_GridKey several times.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
 

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

            // In browse mode, leaving a cell does nothing.
            if (!grdStatus)
            {
                return;
            }
            //[进行合计]
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            CheckGridRow(oSumGrid.OldCell.Row);
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text box editors get the key handler. The reference is kept so CellEndEdit
                // can detach it.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }

        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Sub_GridKey compares KeyValue with (int)Keys.F7, and the current row and column
            // identify the cell being edited.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index,
                grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // Preview asks for a template through Gy_OpenTmp with ModName and ModCaption. Only an
            // OK result loads the chosen file and opens the preview.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();

            oOpenTmp.sBillName = ModName;

            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);

                Report.PrintPreview(true);
            }
            
        }
        private void ReportBeforePostRecord()
        {
            // Header values are written by field name, so the template must define 单据号, 日期, 部门, 职员
            // and 表头备注. The department and manager boxes send their texts, not their IDs.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        private void ReportFetchRecordByDataTable()
        {
            // Detail records come from grdMain through BLL.Utility.FillRecordToReport, which also
            // receives grdPrint and HMaterIDCol.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Pay_SingleBalBill.HMaterIDCol);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // The 设置 button opens the same template dialog and ignores its result.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();

            oOpenTmp.sBillName = ModName;

            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();

            oOpenTmp.sBillName = ModName;

            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);

                // Printing follows the same path as preview, but calls Print instead of
                // PrintPreview.
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made for every print or preview, so each object gets the two
            // handlers once and they never pile up on one instance.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds;
            SQLHelper.ClsCN cUtilityCN = new SQLHelper.ClsCN();

            // Changelock is held while rows are added and released before the single SetSumGrid
            // call at the end.
            oSumGrid.Changelock=true;
            // initGrid runs first, so the grid layout is rebuilt before the selected rows are
            // added.
            initGrid();

            // i counts every selected entry and is the grid row that Sub_WriteInForm fills after
            // that entry's Rows.Add.
            int i = -1;
            foreach (BillSelect oBill in oList)
            {
                i++;
                // The BillType code picks the view to query: 41 the move stock view, 2 and 551 the
                // product-in view, 85 the ICMO view, and 3714 the process report source view. Each
                // query is filtered on one main and sub ID pair.
                if (oBill.BillType == "41")
                {
                    grdMain.Rows.Add();
                    // Application.DoEvents lets the form keep painting while each row is fetched
                    // and written.
                    Application.DoEvents();
                    ds = cUtilityCN.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) 
                     + " and hsubid=" + ClsPub.isLong(oBill.BillSubID), "h_v_Kf_MoveStockBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], i, oBill.BillType);
                    Application.DoEvents();
                }
                if (oBill.BillType == "2")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = cUtilityCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) 
                    + " and hsubid=" + ClsPub.isLong(oBill.BillSubID), "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], i, oBill.BillType);
                    Application.DoEvents();
                }
                if (oBill.BillType == "85")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = cUtilityCN.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) 
                    + " and hsubid=" + ClsPub.isLong(oBill.BillSubID), "h_v_Sc_ICMOBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], i, oBill.BillType);
                    Application.DoEvents();
                }
                if (oBill.BillType == "3714")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = cUtilityCN.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + ClsPub.isLong(oBill.BillMainID) 
                    +" and hsubid="+ ClsPub.isLong(oBill.BillSubID), "h_v_Sc_ProcessReportList_Source");
                    Sub_WriteInForm(ds.Tables[0], i, oBill.BillType);
                    Application.DoEvents();
                }
                if (oBill.BillType == "551")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = cUtilityCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(oBill.BillMainID) 
                    + " and hsubid=" + ClsPub.isLong(oBill.BillSubID), "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], i, oBill.BillType);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock=false;
            // After the lock is released, one SetSumGrid call brings the totals up to date with
            // all the added rows.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
      
        }
        private void Sub_WriteInForm(DataTable oTable, int i, string sBillType)
        {
            Int64 HMaterID=0;
            Int64 HProcID=0;
            Int64 HSourceID=0;
            // Only the first row of the result is read, so each call expects the view to return a
            // row for the pair.
            HMaterID = ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            HProcID = ClsPub.isLong(oTable.Rows[0]["HProcID"]);
            HSourceID = ClsPub.isLong(oTable.Rows[0]["HSourceID"]);
            DAL.ClsGy_ProcPrice_Ctl oGY = new DAL.ClsGy_ProcPrice_Ctl();

            // The header department and group are overwritten for every selected row, so after a
            // multi-row selection they hold the last row's values.
            this.txtHDeptID.Tag=oTable.Rows[0]["HDeptID"].ToString();
            this.txtHDeptID.Text=oTable.Rows[0]["部门名称"].ToString();
            this.txtHGroupID.Tag=oTable.Rows[0]["HGroupID"].ToString() ;
            this.txtHGroupID.Text=oTable.Rows[0]["班组名称"].ToString();

             // HTagCol gets "*" on rows filled from a source bill.
             grdMain.Rows[i].Cells[HTagCol].Value="*";
             grdMain.Rows[i].Cells[HMaterIDCol].Value =oTable.Rows[0]["HMaterID"].ToString();
             grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
             grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
             grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
             grdMain.Rows[i].Cells[HProcIDCol].Value =oTable.Rows[0]["HProcID"].ToString();
             grdMain.Rows[i].Cells[HProcNumberCol].Value =oTable.Rows[0]["工序代码"].ToString();
             grdMain.Rows[i].Cells[HProcNameCol].Value =oTable.Rows[0]["工序名称"].ToString();
             grdMain.Rows[i].Cells[HSourceIDCol].Value =oTable.Rows[0]["HSourceID"].ToString();
             grdMain.Rows[i].Cells[HSourceNumberCol].Value =oTable.Rows[0]["资源代码"].ToString();
             grdMain.Rows[i].Cells[HSourceNameCol].Value =oTable.Rows[0]["资源名称"].ToString();
             // The employee ID comes from the view's HWorkerID column, with the 操作员 code and name
             // beside it.
             grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HWorkerID"].ToString();
             grdMain.Rows[i].Cells[HEmpNumberCol].Value =oTable.Rows[0]["操作员代码"].ToString();
             grdMain.Rows[i].Cells[HEmpNameCol].Value =oTable.Rows[0]["操作员名称"].ToString();
             grdMain.Rows[i].Cells[HUnitIDCol].Value =oTable.Rows[0]["HUnitID"].ToString();
             grdMain.Rows[i].Cells[HUnitNameCol].Value =oTable.Rows[0]["计量单位"].ToString();
             grdMain.Rows[i].Cells[HTimesCol].Value =ClsPub.isDoule(oTable.Rows[0]["工时"] );
             // The source quantity fills both HQtyCol and the hidden HSqtyCol. HSqtyCol is the
             // ceiling that Sub_SaveBill checks the edited quantity against.
             grdMain.Rows[i].Cells[HQtyCol].Value =ClsPub.isDoule(oTable.Rows[0]["数量"]);
             grdMain.Rows[i].Cells[HSqtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
             // The price comes from ClsGy_ProcPrice_Ctl.LoadProcPrice for the material, process
             // and resource IDs. The money here is quantity times that price only, without rate,
             // subsidy or package amounts, until RowCount runs for the row.
             grdMain.Rows[i].Cells[HPriceCol].Value =oGY.LoadProcPrice(HMaterID, HProcID, HSourceID,true);
             grdMain.Rows[i].Cells[HMoneyCol].Value =ClsPub.isDoule(oTable.Rows[0]["数量"]) * oGY.LoadProcPrice(HMaterID, HProcID, HSourceID, true);
             // The source keys, bill number and BillType code are kept so Sub_SaveBill stores them
             // with the row.
             grdMain.Rows[i].Cells[HSourceInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hmainID"]);
             grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hsubid"]);
             grdMain.Rows[i].Cells[HSourceBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["单据号"]);
             grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = sBillType;
             
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // The group selector works on txtHGroupID itself, and Sub_AllowSave and Sub_SaveBill
            // later read its Tag.
            BLL.ClsBaseSelect_InterFace.SetTextByGroup(this.txtHGroupID);
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Emptying the box resets Tag to "0", which Sub_AllowSave treats as no group chosen.
            // Typed text leaves Tag alone until the Leave handler runs.
            if (this.txtHGroupID.Text.Trim() == "")
            {
                this.txtHGroupID.Tag = "0";
                return;
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Emptying the department box stores "0" in its Tag, which Sub_AllowSave refuses.
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0"; 
                return;
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByEmp(this.txtHEmpID);
        }
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Sub_SaveBill reads this Tag as the header HEmpID. The box has no Leave handler, and
            // emptying it stores 0.
            if(this.txtHEmpID.Text.Trim()=="")
            {
                this.txtHEmpID.Tag = "0";
                return;

            }
        }

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Only four source types are handled here; for 生产任务单, 生产汇报单 and 手工录入 the button does
            // nothing. Each branch fills the grid only when Refresh("") returns true, passing its
            // oBillSelectColl to FillSelectData.
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                DAL.Cls_S_K3_MoveStockBill oBill = new DAL.Cls_S_K3_MoveStockBill();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                DAL.Cls_S_K3_ProdInBillList oBill = new DAL.Cls_S_K3_ProdInBillList();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                // The red product-in list uses its own class, Cls_S_K3_ProdInBillList2.
                DAL.Cls_S_K3_ProdInBillList2 oBill = new DAL.Cls_S_K3_ProdInBillList2();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                DAL.Cls_S_Sc_ProcessReport oBill = new DAL.Cls_S_Sc_ProcessReport();
                if (oBill.Refresh(""))
                {
                    FillSelectData(oBill.oBillSelectColl);
                }
            }
           
        }
        private void Sub_LoadProcPrice(int i)
        {
            double HPrice = 0;
            // A price is fetched only when both the material and process IDs are set; the resource
            // ID may be 0. If either is missing, the old price stays, but the row is still
            // recomputed.
            if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0 &&
                ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
            {
                DAL.ClsGy_ProcPrice_Ctl oGY = new DAL.ClsGy_ProcPrice_Ctl();

                HPrice = oGY.LoadProcPrice(
                    ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value), 
                    ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value),
                    ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value),true);
                grdMain.Rows[i].Cells[HPriceCol].Value =HPrice.ToString();
            }
            // RowCount with 0 recomputes the package, subsidy and total money from the price just
            // written.
            RowCount(i,0);

        }

        private double FindProcPrice( Int64 HMaterID,Int64 HProcID,Int64 HSourceID,bool b)
        {
            // Builds a ClsGy_ProcPrice_Ctl and returns its LoadProcPrice result, passing the flag
            // through unchanged.
            DAL.ClsGy_ProcPrice_Ctl oGY = new DAL.ClsGy_ProcPrice_Ctl();
            return oGY.LoadProcPrice(HMaterID, HProcID, HSourceID,b);
        }

        #region  工具栏置灰   和 其他菜单
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The 其他 menu items call the same methods as the toolbar buttons. Sub_OperStatus does
            // not touch these items, so they stay enabled in every mode and rely on the right and
            // rule checks inside each method.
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
            // The hide dialog receives the form name and the grid. Afterwards ClsPub.HideGridView
            // applies the setting to grdMain using the same name and ClsPub.AppPath.
            Gy_GridView_Hide oHide = new Gy_GridView_Hide();
            oHide.KeyItem = Name;
            oHide.oGrd = grdMain;
            oHide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, Name, Pub_Class.ClsPub.AppPath);
        }       

        #endregion

        #region 拆分界面
        private void cx_Click(object sender, EventArgs e)
        {
            // oDlg is one dialog kept for the whole life of the form. An IsOk value of 1 accepts,
            // and txtHQ gives the number of rows to split into.
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                grdMainData_CF(ClsPub.isInt(oDlg.txtHQ.Text));
            }
        }

        private void grdMainData_CF(int HQty)
        {
            // A count below 2 leaves the grid unchanged.
            if (HQty < 2)
            {
                return;
            }
            
            double dQty = 0;
            int iHQty = HQty - 1;
            int i = grdMain.CurrentCell.RowIndex;

            // Rows.Insert adds count − 1 empty rows directly below the current row, and the
            // current row keeps 1/count of the quantity. For example, quantity 10 split 3 ways
            // gives three rows of 3.3333…, with the copies passed through ClsPub.isDoule with 4.
            grdMain.Rows.Insert(i + 1, iHQty);
            dQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) / HQty;
            grdMain.Rows[i].Cells[HQtyCol].Value = dQty;

            for (int j = 0; j < iHQty; j++)
            {
                int HJ = j + 1;
                // The copies take the material, unit, process, resource, employee, hours and
                // price. Source keys, HSqtyCol, money and the other columns are left empty on the
                // copies, and no row's money is recomputed in this method.
                grdMain.Rows[i + HJ].Cells[HMaterIDCol].Value = grdMain.Rows[i].Cells[HMaterIDCol].Value;
                grdMain.Rows[i + HJ].Cells[HMaterNumberCol].Value = grdMain.Rows[i].Cells[HMaterNumberCol ].Value;
                grdMain.Rows[i + HJ].Cells[HMaterNameCol].Value = grdMain.Rows[i].Cells[HMaterNameCol].Value;
                grdMain.Rows[i + HJ].Cells[HMaterModelCol].Value = grdMain.Rows[i].Cells[HMaterModelCol].Value;
               
               
                grdMain.Rows[i + HJ].Cells[HUnitIDCol].Value = grdMain.Rows[i].Cells[HUnitIDCol].Value;
                grdMain.Rows[i + HJ].Cells[HUnitNameCol].Value = grdMain.Rows[i].Cells[HUnitNameCol].Value;
                grdMain.Rows[i + HJ].Cells[HProcIDCol].Value = grdMain.Rows[i].Cells[HProcIDCol].Value;
                grdMain.Rows[i + HJ].Cells[HProcNumberCol].Value = grdMain.Rows[i].Cells[HProcNumberCol].Value;
                grdMain.Rows[i + HJ].Cells[HProcNameCol].Value = grdMain.Rows[i].Cells[HProcNameCol].Value;
                grdMain.Rows[i + HJ].Cells[HSourceIDCol].Value = grdMain.Rows[i].Cells[HSourceIDCol].Value;
                grdMain.Rows[i + HJ].Cells[HSourceNumberCol].Value = grdMain.Rows[i].Cells[HSourceNumberCol].Value;
                grdMain.Rows[i + HJ].Cells[HSourceNameCol].Value = grdMain.Rows[i].Cells[HSourceNameCol].Value;
                grdMain.Rows[i + HJ].Cells[HEmpIDCol].Value = grdMain.Rows[i].Cells[HEmpIDCol].Value;
                grdMain.Rows[i + HJ].Cells[HEmpNumberCol].Value = grdMain.Rows[i].Cells[HEmpNumberCol].Value;
                grdMain.Rows[i + HJ].Cells[HEmpNameCol].Value = grdMain.Rows[i].Cells[HEmpNameCol].Value;
                grdMain.Rows[i + HJ].Cells[HTimesCol].Value = grdMain.Rows[i].Cells[HTimesCol].Value;
                grdMain.Rows[i + HJ].Cells[HPriceCol].Value = grdMain.Rows[i].Cells[HPriceCol].Value;
               
                grdMain.Rows[i + HJ].Cells[HQtyCol].Value = ClsPub.isDoule(dQty, 4);
            }

            // Totals are refreshed once, after all the copies are filled.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Group_View oModel = new DAL.ClsIF_Group_View();
            // The typed number is replaced by the group name, with Tag set to its ID. A number
            // that is not found clears the text, and TextChanged then resets Tag to "0", unless
            // the box still shows the name of the group in Tag (re-entered box).
            if (oModel.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                txtHGroupID.Tag = oModel.omodel.HItemID.ToString().Trim();
                txtHGroupID.Text = oModel.omodel.HName;
            }
            else if (!oModel.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || oModel.omodel.HName != txtHGroupID.Text)
            {
                txtHGroupID.Text = "";
            }
        }

        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            // Works like the group box's Leave handler, but against the department view. A
            // matching number becomes the department name with its ID in Tag, and unmatched text
            // is cleared unless it is the name of the department already in Tag.
            DAL.ClsIF_Department_View oModel = new DAL.ClsIF_Department_View();
            if (oModel.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                txtHDeptID.Tag = oModel.omodel.HItemID.ToString().Trim();
                txtHDeptID.Text = oModel.omodel.HName;
            }
            else if (!oModel.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || oModel.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }

        }


    }
}
