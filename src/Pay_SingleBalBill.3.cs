/*
 * Drives an editor for single-person wage settlement bills, with header fields in gbUp and detail
 * rows in grdMain. BillOld holds the bill on screen and is the target of the edit, delete, check,
 * close and cancellation calls. BillNew is rebuilt from the controls on every save. BillStatus
 * (view, add new or modify) is the shared state that Sub_OperStatus turns into toolbar and input
 * enablement, and grdStatus gates key handling inside the grid. Detail rows come from typing, from
 * a source-bill selector that queries one view per bill type, or from splitting a row; RowCount
 * recomputes a row's amount and Xt_BaseBillFun keeps the grdSum totals row aligned with grdMain.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using grproLib;

using DBUtility;
using DAL;
using Model;
using BLL;
using SQLHelper;
using Pub_Class;

namespace PayM
{
    public partial class Pay_SingleBalBill : Form
    {

        /// <summary>
        /// Assembled from the form by Sub_SaveBill, which replaces it with a fresh instance before
        /// each save. Its omodel.HInterID is copied from BillOld only in modify or copy state;
        /// otherwise it keeps the value of the fresh instance.
        /// </summary>
        public ClsPay_SingleBalBill BillNew = new ClsPay_SingleBalBill();
        /// <summary>
        /// The bill currently shown. Check, close, cancellation, edit and delete all act on its
        /// omodel.HInterID. Sub_First, Sub_Last, Sub_AddBill and a successful delete replace it
        /// with a new instance, while Sub_Prev and Sub_Next search from the existing one.
        /// </summary>
        public ClsPay_SingleBalBill BillOld = new ClsPay_SingleBalBill();

        //汇总类
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        //状态控制参数
        private DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// Created anew by Sub_SetReport for each preview or print, so the event handlers it binds
        /// belong to that one report object only.
        /// </summary>
        private GridppReport Report;

        /// <summary>
        /// Set to true after every successful save, check, close, cancellation or their reversals,
        /// and after both outcomes of a delete attempt; this class only writes it.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Read by Sub_OperStatus to set buttons and inputs, and by Sub_SaveBill to choose AddBill
        /// in AddNewState and ModifyBill for any other value. The first timer1 tick also reads it
        /// to decide between showing BillOld and starting a new bill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in add and modify state, as set by Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave return at once while it is false, and it is passed to
        /// Xt_BaseBillFun.AllowEdit on every cell edit.
        /// </summary>
        public bool grdStatus;

        /// <summary>
        /// Split dialog kept for the form's lifetime and reused on every cx click; cx_Click reads
        /// its IsOk and txtHQ after ShowDialog returns.
        /// </summary>
        public Pay_SingleBalBillDlg oDlg = new Pay_SingleBalBillDlg();
        //列
        public const short HTagCol = 0;
        /// <summary>
        /// Column indices into grdMain; they must match the 52 columns created in initGrid, where
        /// HSqtyCol at 51 is the last. HSnoCol is 1, the same value Pay_SingleBalBill_Load assigns
        /// to oSumGrid.NoCol.
        /// </summary>
        public const short HSnoCol = 1;

        /// <summary>
        /// Each lookup group keeps a hidden ID column next to its visible code and name.
        /// Sub_SaveBill saves only the ID, and RowCount refills the name from the code.
        /// </summary>
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;

        public const short HUnitIDCol = 6;
        public const short HUnitNameCol = 7;

        public const short HProcIDCol = 8;
        public const short HProcNumberCol = 9;
        public const short HProcNameCol = 10;

        public const short HSourceIDCol = 11;
        public const short HSourceNumberCol = 12;
        public const short HSourceNameCol = 13;

        /// <summary>
        /// The row employee; Sub_SaveBill rejects any included row whose ID here is 0.
        /// </summary>
        public const short HEmpIDCol = 14;
        public const short HEmpNumberCol = 15;
        public const short HEmpNameCol = 16;


        /// <summary>
        /// Inputs to the amount formula in RowCount. A rate of 0 means no scaling there, and
        /// Sub_SaveBill stores such a rate as 1.
        /// </summary>
        public const short HTimesCol = 17;
        public const short HQtyCol = 18;
        public const short HPriceCol = 19;
        public const short HPriceRateCol = 20;

        public const short HSubsidyQtyCol = 21;
        public const short HSubsidyMoneyCol = 22;

        public const short HSubsidyTotalCol = 23;
        public const short HDeuctTotalCol = 24;
        /// <summary>
        /// HMoneyCol is 29, placed after the four packaging columns 25 to 28, so grid positions do
        /// not follow the order of these declarations.
        /// </summary>
        public const short HMoneyCol = 29;

        public const short HPackQtyCol = 25;
        public const short HPackPriceCol = 26;
        public const short HPackMoneyCol = 27;
        public const short HPackMaterIDCol = 28;

        /// <summary>
        /// Links to upstream production documents. Sub_SaveBill reads these through the literal
        /// indices 30 to 37, which equal these constants.
        /// </summary>
        public const short HICMOInterIDCol = 30;
        public const short HICMOBillNoCol = 31;
        public const short HProcReportInterIDCol = 32;
        public const short HProcReportEntryIDCol = 33;
        public const short HProcReportBillNoCol = 34;
        public const short HProcPlanInterIDCol = 35;
        public const short HProcPlanEntryIDCol = 36;
        public const short HProcPlanBillNoCol = 37;
        public const short HRemarkCol = 38;
        /// <summary>
        /// Source-bill link that Sub_WriteInForm fills when rows are pulled from a selected source
        /// bill.
        /// </summary>
        public const short HSourceInterIDCol = 39;
        public const short HSourceEntryIDCol = 40;
        public const short HSourceBillNoCol = 41;
        public const short HSourceBillTypeCol = 42;
        public const short HRelationQtyCol = 43;
        public const short HRelationMoneyCol = 44;
        public const short HCloseManCol = 45;
        public const short HEntryCloseDateCol = 46;
        public const short HCloseTypeCol = 47;
        public const short HEntryIDCol = 48;
        /// <summary>
        /// Hidden IDs returned by the subsidy and deduction dialogs in Sub_GridKey; that code and
        /// Sub_SaveBill address them as the literals 49 and 50.
        /// </summary>
        public const short HSubsidyIDCol = 49;
        public const short HDeuctIDCol = 50;
        /// <summary>
        /// Source quantity, copied next to HQtyCol by Sub_WriteInForm. The column is hidden, and
        /// Sub_SaveBill uses it as the sign and magnitude bound for the row quantity.
        /// </summary>
        public const short HSqtyCol = 51;

        /// <summary>
        /// Passed as the bill name to the template dialog and to ClsPub_BLL.GetBillSource.
        /// </summary>
        public const string ModName = "2205";
        public const string ModCaption = "工资结算单（单人）";

        /// <summary>
        /// Permission keys passed to ClsPub.Security_Log. The Check key guards check and reverse
        /// check, the Close key guards close and reopen, and the Delete key guards cancellation and
        /// its reversal.
        /// </summary>
        public const string ModRightName = "Pay_SingleBalBill";
        public const string ModRightNameEdit = "Pay_SingleBalBill_Edit";
        public const string ModRightNameCheck = "Pay_SingleBalBill_Check";
        public const string ModRightNameClose = "Pay_SingleBalBill_Close";
        public const string ModRightNameDelete = "Pay_SingleBalBill_Delete";
        public const string ModRightNameMoney = "Pay_SingleBalBill_Money";
        public const string ModRightNameQty = "Pay_SingleBalBill_Qty";


        public Pay_SingleBalBill()
        {
            // Only builds the controls; no bill is loaded until the first timer1 tick.
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form for a new bill. Xt_BaseBillFun clears the header controls in gbUp, the
        /// maker label takes the current user name, every other audit label is blanked, and
        /// initGrid rebuilds the detail columns.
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

        private void Sub_EditBill()
        {
            // Reloads the bill from storage by its ID before judging it, so the checks use the
            // saved state rather than what the form shows. The checks run in this order: load
            // failure, a filled checker, HBillStatus above 1, then Fun_AllowEditBill. The first
            // failure shows a message and leaves the form in view state.
            String sError = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sError) == false)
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

            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许修改", "提示");
                return;
            }

            // The status must change before Sub_OperStatus runs, because that method reads
            // BillStatus to enable save and grid editing. The bill number box is then disabled, so
            // the number stays fixed while the bill is modified.
            BillStatus = ClsPub.Enum_BillStatus.ModifyState;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        private void Sub_DeleteBill()
        {
            // Runs the same reload and guard sequence as Sub_EditBill, ending with
            // Fun_AllowDeleteBill. Only then comes the confirmation prompt; cancelling it returns
            // without touching the form or the status.
            String sError = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sError) == false)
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

            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a successful delete a fresh BillOld is used, and the next bill is
                    // searched from txtHBillNo, which still holds the deleted bill's number. If
                    // HInterID is still 0 afterwards the previous bill is tried, and if it is
                    // still 0 after that the form is cleared. For example, deleting the last of
                    // three bills falls back to the second.
                    BillOld = new ClsPay_SingleBalBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                }
                // The status returns to view whether or not a neighbouring bill was found. A
                // failed delete call returns earlier and keeps the current status.
                BillStatus = ClsPub.Enum_BillStatus.ViewState;
                Sub_OperStatus();
                return;
            }
        }


        //明细表操作

        //保存布局宽度
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores grdMain column widths under this form's Name; FormClosing does the same when
            // the form closes.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }
         

        //增加一个空行 
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and deletion go through oSumGrid, which Pay_SingleBalBill_Load bound
            // to grdMain and grdSum.
            Xt_BaseBillFun.AddRow(oSumGrid);

        }

        //删除当前选中行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
       //默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column layout stored for this form's Name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void Sub_AbandonBill()
        {
            // Discarding acts only in add or modify state. After confirmation, Sub_First loads the
            // first stored bill in view state, or starts a new bill when none exists; it does not
            // return to the bill that was being edited.
            if (BillStatus == ClsPub.Enum_BillStatus.AddNewState || BillStatus == ClsPub.Enum_BillStatus.ModifyState)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        private void Pay_SingleBalBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray underline along the bottom edge of each of the ten audit
            // labels in panel2. The Graphics comes from panel2.CreateGraphics, so it and the pen
            // are disposed at the end of every paint.
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1.0F;

            //制单
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            //关闭
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            //作废
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //修改
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();

        }

         
		
		//定位控件
        private void Sub_ControlLocation()
        {

        }

        private void Pay_SingleBalBill_Load(object sender, EventArgs e)
        {
            // Binds the sum helper to the detail and totals grids before any bill is shown; NoCol
            // 1 is the HSnoCol position.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text= ModCaption;
            // Fills the source-type combo for ModName. Sub_SaveBill and cmdSourceBillNo_Click
            // later compare the combo text with fixed captions.
            ClsPub_BLL.GetBillSource(ModName,false , cmbSourceBillType);
        }

        private void Sub_First()
        {
            // Starts from a fresh BillOld. When GetFirstBill fails, for instance because no bill
            // is stored, the method falls through to Sub_AddBill and ends in add state, not view
            // state.
            BillStatus = ClsPub.Enum_BillStatus.ViewState;
            BillOld = new ClsPay_SingleBalBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }          
        }

        private void Sub_Prev()
        {
            // Searches backwards from the number in txtHBillNo, using the existing BillOld. When
            // no earlier bill is found, nothing is reloaded, but BillStatus is still set to view.
            BillStatus = ClsPub.Enum_BillStatus.ViewState;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            // Searches forwards from the number in txtHBillNo in the same way as Sub_Prev.
            // Sub_DeleteBill relies on this after it has replaced BillOld with an empty instance.
            BillStatus = ClsPub.Enum_BillStatus.ViewState;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            // Works like Sub_First but with GetLastBill. A failed lookup leaves the fresh, empty
            // BillOld in place without clearing the form or starting a new bill.
            BillStatus = ClsPub.Enum_BillStatus.ViewState;
            BillOld = new ClsPay_SingleBalBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
        }

        private void Sub_CheckBill()
        {
            // The steps run in order: permission, then Fun_AllowCheckBill, then CheckBill on the
            // stored ID. Only success redisplays the bill, so the checker labels and toolbar
            // reflect the new state. A false result from Security_Log simply ends the call here.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)//检查是否拥有权限
            {
                return;
            }

            String sError = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许审核", "提示");
                return;
            }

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

        private void Sub_AbandonCheck()
        {
            // Mirrors Sub_CheckBill with the same ModRightNameCheck key, using
            // Fun_AllowAbandonCheckBill and AbandonCheck instead.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)//检查是否拥有权限
            {
                return;
            }

            String sError = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许反审核", "提示");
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

        private void Sub_CloseBill()
        {
            // Closes the shown bill under ModRightNameClose, following the same order of
            // permission, rule, action and redisplay as the check methods.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)//检查是否拥有权限
            {
                return;
            }

            String sError = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许关闭", "提示");
                return;
            }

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

        private void Sub_Cancel()
        {
            // Reverses a close. It shares ModRightNameClose with Sub_CloseBill and reports
            // failures as a failed restore.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)//检查是否拥有权限
            {
                return;
            }

            String sError = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许恢复", "提示");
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
        private void Sub_Cancelltion()
        {
            // Marks the bill cancelled under ModRightNameDelete. Once the delete-man label is
            // filled, Sub_OperStatus disables editing, deleting, checking and the row buttons in
            // view state.
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)//检查是否拥有权限
            {
                return;
            }

            String sError = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许作废", "提示");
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

        private void Sub_AbandonCancelltion()
        {
            // Reverses a cancellation, using the same ModRightNameDelete key and the
            // Fun_AllowAbandonCancelltionBill rule.
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)//检查是否拥有权限
            {
                return;
            }

            String sError = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sError) == false)
            {
                MessageBox.Show(sError + "，不允许恢复正常", "提示");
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

        //工具栏按键

        //新增
        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();            
        }
        //修改
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();         
        }
        //删除
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        //保存
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();       
        }
        //放弃
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }
        //审核
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        //反审核
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();           
        }
        //关闭
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }
        //反关闭
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        //作废
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        //撤销作废
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        //首张
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }
        //上张
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }
        //下张
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }
//末张
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which saves the grid column widths.
            this.Close();
        }

        //设置TextBox状态
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enabling gbUp switches every header input at once. The grid is only recoloured here;
            // whether a cell may be edited is decided separately through grdStatus in
            // grdMain_CellBeginEdit.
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
            // Turns the shown bill into a new one without clearing the header fields or the detail
            // rows. The status becomes add, a new bill number is generated, and only the audit
            // labels are reset. BillOld is left as it was, and Sub_SaveBill stores the copy
            // through AddBill because the status is AddNewState.
            BillStatus = ClsPub.Enum_BillStatus.AddNewState;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType,ref  ClsPub.sExeReturnInfo,true);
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



        //复制单据
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }



        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 is enabled in the designer. Turning it off first makes this handler run once,
            // after the form has loaded. In view state it displays the bill held in BillOld; for
            // any other status it opens a new bill and aligns the totals row.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.ViewState)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }

        }

        private void Pay_SingleBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The status is set to add before the column widths are saved; the close itself is
            // never cancelled here.
            BillStatus = ClsPub.Enum_BillStatus.AddNewState;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }

        //增加新单据
        private void Sub_AddBill()
        {
            // Fresh BillNew and BillOld instances give a new bill the HInterID of an unsaved
            // instance, which Sub_AllowSave passes to IsExistBillNo.
            BillNew = new ClsPay_SingleBalBill();
            BillOld = new ClsPay_SingleBalBill(); 

            // The status is set and the toolbar updated before clearing. CreateBillCode then
            // proposes the next number for BillNew.BillType, and the box is left editable and
            // focused.
            BillStatus = ClsPub.Enum_BillStatus.AddNewState;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo,true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        //根据单据状态显示工具栏状态
        public void Sub_OperStatus()
        {
            //获取数据后
            switch (BillStatus)
            {
                // View state enables navigation, creation and copying, then narrows by the audit
                // labels. An empty checker allows check, edit and delete. A checker with no close
                // man allows only reverse check and shows the checked image. With both filled, all
                // four buttons are off and the closed image is shown.
                case ClsPub.Enum_BillStatus.ViewState:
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
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Sub_SetPicImage(null);
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Image.FromFile loads from the Pic folder under ClsPub.AppPath each time;
                        // the file must exist there, or the call throws while the toolbar is being
                        // set.
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg")); //图片显示为“审核关闭”
                    }

                    // A filled delete-man label overrides the branches above, whatever the checker
                    // and close labels hold, and swaps in the deleted image.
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
                    // The header is locked, and the grid is flagged read-only for Sub_GridKey and
                    // grdMain_CellLeave.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and modify states enable the same buttons: row editing, save and discard are
                // on; navigation, preview, copy, check and reverse check are off; the stamp image
                // is hidden.
                case ClsPub.Enum_BillStatus.AddNewState:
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
                case ClsPub.Enum_BillStatus.ModifyState:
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
            // Swaps the image in pic1 and disposes the previous one unless it is the same
            // instance. Each call from Sub_OperStatus loads a new image, so the old one is
            // released here. Passing null clears the picture.
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            if (oOld != null && oOld != oImage)
            {
                oOld.Dispose();
            }
        }

        //数据有效性检查
        private bool Sub_AllowSave()
        {
            // The header checks read the Tag IDs, not the text. The TextChanged handlers reset a
            // Tag to "0" whenever its box is emptied, so a blank group or department fails here.
            // The header employee is not required.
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
            // The trimmed bill number is checked for duplicates together with the current status
            // and BillOld's ID.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // Saving needs at least one row that IsNullRow, keyed on HMaterIDCol, treats as
            // filled; the loop stops at the first such row.
            bool bAllowSave = false;
            for (int iRow = 0; iRow < grdMain.RowCount; iRow++)
            {
                if (IsNullRow(iRow) == false)
                {
                    bAllowSave = true;
                    break;
                }
            }
            if (bAllowSave == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        //保存
        private bool Sub_SaveBill()
        {
            // Validates the form, copies the header controls into a fresh BillNew, turns every
            // detail row with a nonzero material ID into a ClsPay_SingleBalBillSub, and calls
            // AddBill or ModifyBill. A row that fails a check shows a message naming its 1-based
            // row and aborts the whole save, so nothing is written unless every included row
            // passes.
            ClsPay_SingleBalBillSub model = new ClsPay_SingleBalBillSub();
            BillNew = new ClsPay_SingleBalBill();

            lblCaption.Focus();
            //明细表必录项和数据有效性检查
            if (Sub_AllowSave() == false) return false;

            //1-表头
            if (BillStatus == ClsPub.Enum_BillStatus.ModifyState)
            {
                // Modify and copy states keep BillOld's ID, so ModifyBill targets the stored bill.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.CopyState)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            string sError = "";
            int iYear = 0;
            int iPeriod = 0;
            // The bill date must fall in an allowed year and period. Fun_AllowYearPeriod returns
            // both numbers for the header, and a false result stops the save with its message.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return false;
            }
            
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HPayType = ClsPub.isLong(txtHPayType.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text); ;
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            //2-表体
            BillNew.DetailColl = new List<ClsPay_SingleBalBillSub>();
            for (int iRow = 0; iRow <= grdMain.RowCount - 1; iRow++)
            {
                // Rows without a material ID are skipped, while HEntryID keeps the grid position
                // plus one, so skipped rows leave gaps. For example, filled rows 0 and 2 are saved
                // as entries 1 and 3.
                if (ClsPub.isLong(grdMain.Rows[iRow].Cells[2].Value) != 0)
                {
                    model = new ClsPay_SingleBalBillSub();
                    model.HEntryID = iRow + 1;
                    model.HRemark = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HRemarkCol].Value);
                    model.HSourceInterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HSourceInterIDCol].Value);
                    model.HSourceEntryID = ClsPub.isLong(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HSourceEntryIDCol].Value);
                    model.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HSourceBillTypeCol].Value);
                    model.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HSourceBillNoCol].Value);
                    model.HRelationQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HRelationQtyCol].Value);
                    model.HRelationMoney = ClsPub.isDoule(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HRelationMoneyCol].Value);
                    model.HCloseMan = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HCloseManCol].Value);
                    model.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HEntryCloseDateCol].Value);
                    model.HCloseType = ClsPub.isBool(grdMain.Rows[iRow].Cells[Pay_SingleBalBill.HCloseTypeCol].Value);
                    model.HMaterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HMaterIDCol].Value);
                    model.HProcID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HProcIDCol].Value);
                    model.HSourceID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HSourceIDCol].Value);
                    model.HEmpID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HEmpIDCol].Value);
                    // Each included row needs its own employee ID, and this is checked before the
                    // quantity.
                    if (model.HEmpID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，职员不能为空");
                        return false;
                    }

                    model.HTimes = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HTimesCol].Value);
                    // Manual entry takes the quantity as typed, with no range checks. For any
                    // other source type, the quantity must have the same sign as the hidden source
                    // quantity in HSqtyCol and must not exceed it in magnitude.
                    if (cmbSourceBillType.Text.Trim() == "手工录入")
                        model.HQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value);
                    else
                    {
                        // Positive case, for example with a source quantity of 50: a quantity of
                        // 30 is accepted and 60 is rejected as over the total.
                        if (ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value) > 0 && ClsPub.isDoule(grdMain.Rows[iRow].Cells[HSqtyCol].Value) > 0)
                        {
                            if (ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value) <= ClsPub.isDoule(grdMain.Rows[iRow].Cells[HSqtyCol].Value))
                            {
                                model.HQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value);
                                if (model.HQty == 0)
                                {
                                    MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，数量不能为0");
                                    return false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，数量超过总数");
                                return false;
                            }

                        }
                        else if (!(ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value) < 0 && ClsPub.isDoule(grdMain.Rows[iRow].Cells[HSqtyCol].Value) < 0))
                        {
                            // Reached when the two values are neither both positive nor both
                            // negative, for example quantity -5 against source 10, or any row
                            // whose source quantity is 0. A zero quantity gets its own message;
                            // any other combination is reported as a sign mismatch.
                            if (ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value) == 0)
                                MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，数量不能为0");
                            else
                                MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，数量与源单数量符号不一致");
                            return false;
                        }
                        else
                        {
                            // When both are negative the comparison is reversed: with a source of
                            // -5, a quantity of -3 passes and -7 is rejected.
                            if (ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value) >= ClsPub.isDoule(grdMain.Rows[iRow].Cells[HSqtyCol].Value))
                            {
                                model.HQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value);
                                if (model.HQty == 0)
                                {
                                    MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，数量不能为0");
                                    return false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，数量超过总数");
                                return false;
                            }

                        }
                    }

                    model.HPrice = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HPriceCol].Value);
                    // The price must be positive; 0 and negative values both stop the save.
                    if(model.HPrice<=0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，工价不能为0");
                        return false;
                    }

                    // A rate left at 0 is saved as 1, which matches RowCount, where a rate of 0
                    // leaves the product unscaled.
                    model.HPriceRate = ClsPub.isSingle(grdMain.Rows[iRow].Cells[HPriceRateCol].Value);
                    if (ClsPub.isSingle(grdMain.Rows[iRow].Cells[HPriceRateCol].Value) == 0)
                    {
                        model.HPriceRate = 1;
                    }
                    model.HSubsidyTotal = ClsPub.isSingle(grdMain.Rows[iRow].Cells[HSubsidyTotalCol].Value);
                    model.HDeuctTotal = ClsPub.isSingle(grdMain.Rows[iRow].Cells[HDeuctTotalCol].Value);
                    // Cells 49 and 50 are HSubsidyIDCol and HDeuctIDCol, and cells 30 to 37 are
                    // the production link columns. These literals must change together with the
                    // constants if the column layout changes.
                    model.HSubsidyID = ClsPub.isLong(grdMain.Rows[iRow].Cells[49].Value);
                    model.HDeuctID = ClsPub.isLong(grdMain.Rows[iRow].Cells[50].Value);
                    // The amount is saved as the grid shows it and is not recomputed here, so it
                    // holds the last value written by RowCount or Sub_WriteInForm.
                    model.HMoney = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HMoneyCol].Value);
                    model.HICMOInterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[30].Value);
                    model.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[31].Value);
                    model.HProcReportInterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[32].Value);
                    model.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[iRow].Cells[33].Value);
                    model.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[34].Value);
                    model.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[35].Value);
                    model.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[iRow].Cells[36].Value);
                    model.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[iRow].Cells[37].Value);
                    model.HPackQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HPackQtyCol].Value);
                    model.HPackPrice = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HPackPriceCol].Value);
                    model.HPackMoney = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HPackMoneyCol].Value);
                    model.HPackMaterID = ClsPub.isLong(grdMain.Rows[iRow].Cells[HPackMaterIDCol].Value);
                    model.HSubsidyQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HSubsidyQtyCol].Value);
                    model.HSubsidyMoney = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HSubsidyMoneyCol].Value);
                    model.HSqty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HSqtyCol].Value);
                    BillNew.DetailColl.Add(model);
                }
            }
            //3-保存
            bool bSave = false;
            // Add state inserts the bill. Every other status, including the CopyState branch
            // above, updates the bill by the ID held in BillNew.
            if (BillStatus == ClsPub.Enum_BillStatus.AddNewState)
            {
                bSave = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bSave = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bSave == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes the ID that BillNew holds after AddBill, so
                // Sub_ShowBill reloads the stored bill. After a modify, the form only returns to
                // view state, without reloading.
                if (BillStatus == ClsPub.Enum_BillStatus.AddNewState)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ViewState;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.ModifyState)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ViewState;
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



         
         
        //定义GridView
        private void initGrid()
        {
            //---------------------------------------------------------------

            grdMain.ColumnCount = 52;
            // ColumnCount 52 gives indices 0 to 51, which covers every constant up to HSqtyCol.
            // The base helper receives the grid and this form's Name before the headers are named.
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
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
            // The tag column and the ID and helper columns are hidden. HUnitNameCol is hidden too,
            // although RowCount and the material selector still fill it.
            grdMain.Columns[HTagCol].Visible = false;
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
            //---------------------------------------------------------------
            string sFixColumns = ((Int16)HQtyCol).ToString()
                + "," + ((Int16)HMaterNumberCol).ToString()
                + "," + ((Int16)HProcNumberCol).ToString()
                + "," + ((Int16)HSourceNumberCol).ToString()
                + "," + ((Int16)HEmpNumberCol).ToString()
                + "," + ((Int16)HTimesCol).ToString()
                + "," + ((Int16)HPriceCol).ToString()
                + "," + ((Int16)HPriceRateCol).ToString()
                + "," + ((Int16)HSubsidyQtyCol).ToString()
                + "," + ((Int16)HSubsidyMoneyCol).ToString()
                + "," + ((Int16)HSubsidyTotalCol).ToString()
                + "," + ((Int16)HDeuctTotalCol).ToString()
                + "," + ((Int16)HMoneyCol).ToString()
                + "," + ((Int16)HPackQtyCol).ToString()
                + "," + ((Int16)HPackPriceCol).ToString()
                + "," + ((Int16)HPackMoneyCol).ToString()
                + "," + ((Int16)HPackMaterIDCol).ToString()
                + "," + ((Int16)HICMOInterIDCol).ToString()
                + "," + ((Int16)HICMOBillNoCol).ToString()
                + "," + ((Int16)HProcReportInterIDCol).ToString()
                + "," + ((Int16)HProcReportEntryIDCol).ToString()
                + "," + ((Int16)HProcReportBillNoCol).ToString()
                + "," + ((Int16)HProcPlanInterIDCol).ToString()
                + "," + ((Int16)HProcPlanEntryIDCol).ToString()
                + "," + ((Int16)HProcPlanBillNoCol).ToString()
                + "," + ((Int16)HRemarkCol).ToString()
                ;
            // Both lists are comma-separated column indices built from the constants. The list
            // above reads 18,3,9,12,15,17,19,20,21,22,23,24,29,25,26,27,28,30 through 38, and this
            // one reads 18,17,19,23,24,27,29. initGridLast receives both lists with oSumGrid.
            string sNoHideCol = ((Int16)HQtyCol).ToString()
                + "," + ((Int16)HTimesCol).ToString()
                + "," + ((Int16)HPriceCol).ToString()
                + "," + ((Int16)HSubsidyTotalCol).ToString()
                + "," + ((Int16)HDeuctTotalCol).ToString()
                + "," + ((Int16)HPackMoneyCol).ToString()
                + "," + ((Int16)HMoneyCol).ToString();
            Xt_BaseBillFun.initGridLast(sFixColumns, sNoHideCol, oSumGrid);

        }

        //显示时的行号,计算行金额
        private void RowCount(int sRow, int sTag)
        {
            // Refreshes the names from the codes and, when sTag is 0, recomputes the amounts. The
            // name lookups act on the grid's current row, while the arithmetic acts on sRow.
            ClsIF_Employee_View oEmployeeName = new ClsIF_Employee_View();
            ClsIF_Material_View oMaterialName = new ClsIF_Material_View();
            ClsIF_Process_View oProcName = new ClsIF_Process_View();
            ClsIF_Source_View oResourceName = new ClsIF_Source_View();

            int iRow = grdMain.CurrentCell.RowIndex;//当前行

            // Every code that no longer matches a record blanks its name columns, so an edited or
            // cleared code does not keep a stale name.
            if (oMaterialName.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[iRow].Cells[3].Value)) == true)
            {
                grdMain.Rows[iRow].Cells[4].Value = oMaterialName.omodel.HName;
                grdMain.Rows[iRow].Cells[5].Value = oMaterialName.omodel.HModel;
                grdMain.Rows[iRow].Cells[7].Value = oMaterialName.omodel.HUnitName;
            }
            else
            {
                grdMain.Rows[iRow].Cells[4].Value = "";
                grdMain.Rows[iRow].Cells[5].Value = "";
                grdMain.Rows[iRow].Cells[7].Value = "";
            }

            if (oProcName.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[iRow].Cells[9].Value)) == true)
            {
                grdMain.Rows[iRow].Cells[10].Value = oProcName.omodel.HName;
            }
            else
            {
                grdMain.Rows[iRow].Cells[10].Value = "";
            }
            if (oResourceName.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[iRow].Cells[12].Value)) == true)
            {
                grdMain.Rows[iRow].Cells[13].Value = oResourceName.omodel.HName;
            }
            else
            {
                grdMain.Rows[iRow].Cells[13].Value = "";
            }
            if (oEmployeeName.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[iRow].Cells[15].Value)) == true)
            {
                grdMain.Rows[iRow].Cells[16].Value = oEmployeeName.omodel.HName;
            }
            else
            {
                grdMain.Rows[iRow].Cells[16].Value = "";
            }

            if (sTag == 0)
            {
                //包装金额的处理****包装数量X包装价格=包装金额
                double j = 0;
                double k = 0;
                // Packaging money is written back as a string. It enters the total below through
                // j, not by rereading the cell.
                j = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPackPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPackQtyCol].Value);
                grdMain.Rows[sRow].Cells[HPackMoneyCol].Value = Convert.ToString(j);
                //补贴金额=补贴数量X工价
                k = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSubsidyQtyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value);
                // Subsidy money uses the row price, so a price change also changes this part.
                grdMain.Rows[sRow].Cells[HSubsidyMoneyCol].Value = Convert.ToString(k);
                //金额=数量X工价X定额浮动+补贴合计-扣款小计+包装金额+补贴金额
                double i = 0;

                // Example: price 2, quantity 100 and rate 1.1 give 220. Adding subsidy total 10,
                // minus deduction 5, plus pack price 3 times pack quantity 4 (12) and subsidy
                // quantity 2 times price 2 (4) gives 220 + 10 - 5 + 12 + 4 = 241. With a rate of 0
                // the multiplication is skipped, giving 200 + 21 = 221.
                if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceRateCol].Value) == 0)
                {
                    i = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                }
                else
                {
                    i = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceRateCol].Value);
                }
                i = i + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value) - ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value) + j + k;

                // Both cells are rewritten through ClsPub.isDoule on every recompute: the total
                // with 2 as the second argument and the quantity with 4.
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(i, 2);
                grdMain.Rows[sRow].Cells[HQtyCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value, 4);

            }
        }

        public bool CheckGridCell(Cell oCell)
        {
            // Rejects only the material code column. For any other column it clears
            // oSumGrid.EditStatus, which Sub_GridKey sets to true, and accepts the cell.
            int iCol = oCell.Col;

            if (iCol == HMaterNumberCol)
                return false;

            oSumGrid.EditStatus = false;


            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell;
            oCell = new Cell();
            return true;
        }

        //品名规格辅助
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Lookup handler for the cell editor's KeyDown. It does nothing unless grdStatus is
            // true, then marks oSumGrid as editing and acts only on key value 118. The column
            // decides which selector or dialog opens; any other column or key leaves the row
            // unchanged.
            ClsIF_Material_View oMaterial = new ClsIF_Material_View();
            ClsIF_Process_View oProc = new ClsIF_Process_View();
            ClsIF_Employee_View oEmp = new ClsIF_Employee_View();
            if (grdStatus == false)
            {
                return;
            }
            // EditStatus is set before the key is inspected, so any key pressed in an open editor
            // sets it.
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118:
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // The material selector fills the ID, code, name, model, unit ID and
                            // unit name. The editor text is then overwritten with the new code, so
                            // the value committed when the edit ends is the selected code and not
                            // the typed text. After that the price is reloaded.
                            ClsBaseSelect_InterFace.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNameCol, HUnitNameCol);
                            oEdit.Text = grdMain.Rows[sRow].Cells[HMaterNumberCol].Value.ToString();
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HProcNumberCol:
                            ClsBaseSelect_InterFace.SetGridByProc(grdMain, sRow, HProcIDCol, HProcNumberCol, HProcNameCol);
                            oEdit.Text = grdMain.Rows[sRow].Cells[HProcNumberCol].Value.ToString();
                            Sub_LoadProcPrice(sRow);
                            break;
                        case HSourceNumberCol:
                            ClsBaseSelect_InterFace.SetGridBySource(grdMain, sRow, HSourceIDCol, HSourceNumberCol, HSourceNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSourceNumberCol].Value);
                            Sub_LoadProcPrice(sRow);
                            break;
                        // Choosing an employee does not reload the price, because the price lookup
                        // uses only material, process and resource.
                        case HEmpNumberCol:
                            ClsBaseSelect_InterFace.SetGridByEmp(grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HSubsidyTotalCol:
                            // The subsidy dialog starts from the row's stored subsidy ID in cell
                            // 49 and its total. After the dialog closes, both are written back
                            // however it was closed, and the editor shows the new total.
                            Pay_OtherMoney_Dlg oDlg = new Pay_OtherMoney_Dlg();
                            oDlg.HBillType = "补贴";
                            oDlg.HInterID = ClsPub.isLong(grdMain.Rows[sRow].Cells[49].Value);
                            oDlg.HMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value);
                            oDlg.ShowDialog();

                            grdMain.Rows[sRow].Cells[HSubsidyTotalCol].Value = oDlg.HMoney.ToString();
                            grdMain.Rows[sRow].Cells[49].Value = oDlg.HInterID.ToString();

                            oEdit.Text = oDlg.HMoney.ToString();
                            break;

                        case HDeuctTotalCol:
                            // Deductions use the same round trip, through cell 50 and
                            // HDeuctTotalCol.
                            Pay_OtherMoney_Dlg oDlg2 = new Pay_OtherMoney_Dlg();
                            oDlg2.HBillType = "扣款";
                            oDlg2.HInterID = ClsPub.isLong(grdMain.Rows[sRow].Cells[50].Value);
                            oDlg2.HMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value);
                            oDlg2.ShowDialog();

                            grdMain.Rows[sRow].Cells[HDeuctTotalCol].Value = oDlg2.HMoney.ToString();
                            grdMain.Rows[sRow].Cells[50].Value = oDlg2.HInterID.ToString();

                            oEdit.Text = oDlg2.HMoney.ToString();

                            break;
                    }
                    break;
            }
        }

        //判断是否为空行***
        private bool IsNullRow(int Row)
        {
            // A row counts as empty by its material ID column alone, as judged by
            // Xt_BaseBillFun.IsNullRow.
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }



        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Realigns the totals row with the scrolled grid and refreshes the current-row
            // display.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After any edit the totals are realigned and the row is recomputed. Then the KeyDown
            // hook added in grdMain_EditingControlShowing is removed. The grid reuses its editing
            // control, so without this step the handler would be attached again on each edit and
            // Sub_GridKey would run once per attachment.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }

        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped outside add and modify states.
            if (grdStatus == false) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (CheckGridRow(oSumGrid.OldCell.Row) == false)//老的行校验
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // KeyDown is attached only to text editors. The reference is kept in EditingControl,
            // so CellEndEdit can detach the same control and Sub_GridKey can write the chosen code
            // back into it.
            if (grdMain.CurrentCell != null)
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A true result from Xt_BaseBillFun.AllowEdit cancels the edit of the current column
            // in the current state.
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol) == true)
            {
                e.Cancel = true;
            }
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key with the current row and column; it depends on the grid having a
            // current row while an editor is open.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        //预览
        private void yl_Click(object sender, EventArgs e)
        {
            // Preview and print both ask Gy_OpenTmp for a template of this bill and continue only
            // on OKTag_OK, building a fresh report from the chosen file.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog for maintenance only; its result is not read.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();

        }

        //打印
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // Loads the template file and hooks two events: BeforePostRecord fills the header
            // fields and FetchRecord supplies the detail rows. The field names set in
            // ReportBeforePostRecord must exist in the chosen template.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }


        private void ReportBeforePostRecord()
        {
            // Header values come from the display text of the controls, so department and employee
            // print as names. The date uses DateTime.ToString with the current culture.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Detail rows are copied from grdMain; grdPrint and the value 2 are passed through to
            // Utility.FillRecordToReport unchanged.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }

        private void FillSelectData(List<BillSelect> oList)
        {
            // For each selected source line this adds one grid row, queries the view that matches
            // the line's type code by main and sub ID, and writes the first result row into the
            // new grid row. Changelock on oSumGrid stays true during the loop and is cleared
            // before the totals row is realigned.
            DataSet DataS;
            ClsCN cn = new ClsCN();

            oSumGrid.Changelock = true;
            initGrid();
            int iRow = -1;
            foreach (BillSelect oSelect in oList)
            {
                // iRow counts every selection in list order, and each branch adds one row, so row
                // i is written from the i-th selected line.
                iRow = iRow + 1;
                if (oSelect.BillType == "41")//调拨单：41
                {
                    grdMain.Rows.Add();
                    // DoEvents lets the form repaint between row additions and queries.
                    Application.DoEvents();
                    DataS = cn.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID, "h_v_Kf_MoveStockBillList_K3");
                    Sub_WriteInForm(DataS.Tables[0], iRow, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "2")//产品入库单：2
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    DataS = cn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID, "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(DataS.Tables[0], iRow, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "85")//生产任务单：85
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    DataS = cn.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID, "h_v_Sc_ICMOBillList_K3");
                    Sub_WriteInForm(DataS.Tables[0], iRow, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "3714")//工序汇报单：3714
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    DataS = cn.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID, "h_v_Sc_ProcessReportList_Source");
                    Sub_WriteInForm(DataS.Tables[0], iRow, oSelect.BillType);
                    Application.DoEvents();
                }
                if (oSelect.BillType == "551")//产品入库单（红单）：551
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    // Type 551 queries the same view as type 2; only the sBillType stored with the
                    // row differs.
                    DataS = cn.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + oSelect.BillMainID + " and hsubid=" + oSelect.BillSubID, "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(DataS.Tables[0], iRow, oSelect.BillType);
                    Application.DoEvents();
                }

            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }

        private void Sub_WriteInForm(DataTable oTable, int i, string sBillType)
        {
            // Copies one source line into grid row i. Only the first row of oTable is read, so the
            // query must return at least one row; Rows[0] on an empty table throws.
            long mHMaterID = 0;
            long mHProcID = 0;
            long mHResourceID = 0;
            mHMaterID = ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            mHProcID = ClsPub.isLong(oTable.Rows[0]["HProcID"]);
            mHResourceID= ClsPub.isLong(oTable.Rows[0]["HSourceID"]);

            //获取工价
            ClsGy_ProcPrice_Ctl oCtl = new ClsGy_ProcPrice_Ctl();

            //设置班组部门：
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            // The header department and group are overwritten for every line, so after a
            // multi-line selection they show the values from the last line. Setting Text raises
            // TextChanged, which leaves the Tag alone because the text is not empty.
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            txtHGroupID.Tag = oTable.Rows[0]["HGroupID"].ToString();
            txtHGroupID.Text = oTable.Rows[0]["班组名称"].ToString();

            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["HProcID"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            grdMain.Rows[i].Cells[HSourceIDCol].Value = oTable.Rows[0]["HSourceID"].ToString();
            grdMain.Rows[i].Cells[HSourceNumberCol].Value = oTable.Rows[0]["资源代码"].ToString();
            grdMain.Rows[i].Cells[HSourceNameCol].Value = oTable.Rows[0]["资源名称"].ToString();
            // The row employee comes from the source's HWorkerID and operator columns.
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HWorkerID"].ToString();
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["操作员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["操作员名称"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isDoule(oTable.Rows[0]["工时"]);
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]); 
            // The source quantity is kept in the hidden HSqtyCol as the bound that Sub_SaveBill
            // checks the quantity against.
            grdMain.Rows[i].Cells[HSqtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]); 
            // The price comes from ClsGy_ProcPrice_Ctl by material, process and resource. Unlike
            // RowCount, the amount here is just quantity times that price, with no rate, subsidy,
            // deduction or packaging parts; for example, quantity 40 at price 1.5 gives 60.
            grdMain.Rows[i].Cells[HPriceCol].Value = oCtl.LoadProcPrice(mHMaterID, mHProcID,mHResourceID,true);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"])* oCtl.LoadProcPrice(mHMaterID, mHProcID, mHResourceID,true);
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hmainID"]);
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hsubid"]);
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["单据号"]);
            // The source type is the type of the selected source bill.
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = sBillType;
        }


        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByGroup(txtHGroupID);
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box resets Tag to "0", which Sub_AllowSave and Sub_SaveBill read as no
            // group selected.
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByDept(txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Same reset for the department, which Sub_AllowSave also requires.
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByEmp(txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Same reset for the header employee. A Tag of "0" is saved as HEmpID 0, because this
            // field is not checked before saving.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }
        //选单
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Only four combo captions open a selector; any other text, manual entry included,
            // leaves the grid untouched. A selector whose Refresh returns false also changes
            // nothing, and a true result passes the chosen lines to FillSelectData.
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                Cls_S_K3_MoveStockBill oSelect = new Cls_S_K3_MoveStockBill();
                if (oSelect.Refresh(""))
                {
                    FillSelectData(oSelect.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                Cls_S_K3_ProdInBillList oSelect = new Cls_S_K3_ProdInBillList();
                if (oSelect.Refresh(""))
                {
                    FillSelectData(oSelect.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                Cls_S_K3_ProdInBillList2 oSelect = new Cls_S_K3_ProdInBillList2();
                if (oSelect.Refresh(""))
                {
                    FillSelectData(oSelect.oBillSelectColl);
                }
            }
            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                Cls_S_Sc_ProcessReport oSelect = new Cls_S_Sc_ProcessReport();
                if (oSelect.Refresh(""))
                {
                    FillSelectData(oSelect.oBillSelectColl);
                }
            }
        }

        //****工价录入的自动取数函数，包含工序代码、物料代码、资源代码
        private void Sub_LoadProcPrice(int i)
        {
            // The price is looked up only when both the material and process IDs are set; the
            // resource ID may be 0. The row is recomputed either way, so changing a code refreshes
            // the names and the amount even when no price is loaded.
            double Sub_Price = 0;
            if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0 && ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
            {
                ClsGy_ProcPrice_Ctl oCtl = new ClsGy_ProcPrice_Ctl();
               
                Sub_Price = oCtl.LoadProcPrice(ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value)
                    , ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value),ClsPub.isLong(grdMain.Rows[i].Cells[HSourceIDCol].Value),true);
                grdMain.Rows[i].Cells[HPriceCol].Value = Sub_Price.ToString();
            }
            RowCount(i, 0);
        }

        private double FindProcPrice(long HMaterID, long HProcID,long HSourceID, bool b)
        {
            // Wraps LoadProcPrice with a fresh controller and passes the flag b through unchanged.
            ClsGy_ProcPrice_Ctl Ctl = new ClsGy_ProcPrice_Ctl();
            return Ctl.LoadProcPrice(HMaterID, HProcID, HSourceID, b);
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dropdown items under qt call the same methods as the toolbar buttons, so the
            // permission and rule checks are the same whichever control is used.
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
            // After the dialog edits the hidden-column settings for this form's Name, HideGridView
            // applies them to grdMain together with ClsPub.AppPath.
            Gy_GridView_Hide oSetColumn = new Gy_GridView_Hide();
            oSetColumn.KeyItem = this.Name;
            oSetColumn.oGrd = grdMain;
            oSetColumn.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
        
        private void cx_Click(object sender, EventArgs e)
        {
            // Splits the current row only when the dialog reports IsOk of 1. The count is read
            // from its txtHQ box through ClsPub.isInt.
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                grdMainData_CF(ClsPub.isInt(oDlg.txtHQ.Text));
               
            }
           
        }

        private void grdMainData_CF(int HQty)
        {
            // Splits the current row into HQty rows of equal quantity. HQty minus 1 empty rows are
            // inserted directly below it, the original keeps one share, and each new row copies
            // material, unit, process, resource, employee, hours and price. For example, quantity
            // 10 split 4 ways inserts three rows and leaves 2.5 in all four. A count of 1 or less,
            // or no current cell, does nothing.
            if (HQty <= 1 || grdMain.CurrentCell == null)
            {
                return;
            }
            double mQty=0;
            int s= HQty - 1;

            int iRow = grdMain.CurrentCell.RowIndex;//当前行

            // The rows are inserted before any value changes, so iRow still points at the original
            // row.
            grdMain.Rows.Insert(iRow+1,s);

            //重拆分操作

                mQty = ClsPub.isDoule(grdMain.Rows[iRow].Cells[HQtyCol].Value)/HQty;
                grdMain.Rows[iRow].Cells[HQtyCol].Value = mQty;

            
            // Source links, subsidy and deduction IDs and the amount are not copied, and no amount
            // is recomputed here, so the new rows carry no HMoney until RowCount runs for them.
            for (int i = 0; i < s; i++)
            {
                int j = i + 1;
                grdMain.Rows[iRow + j].Cells[HMaterIDCol].Value = grdMain.Rows[iRow ].Cells[HMaterIDCol].Value;
                grdMain.Rows[iRow + j].Cells[HMaterNumberCol].Value = grdMain.Rows[iRow ].Cells[HMaterNumberCol].Value;
                grdMain.Rows[iRow + j].Cells[HMaterNameCol].Value = grdMain.Rows[iRow ].Cells[HMaterNameCol].Value;
                grdMain.Rows[iRow + j].Cells[HMaterModelCol].Value = grdMain.Rows[iRow ].Cells[HMaterModelCol].Value;
                grdMain.Rows[iRow + j].Cells[HUnitIDCol].Value = grdMain.Rows[iRow ].Cells[HUnitIDCol].Value;
                grdMain.Rows[iRow + j].Cells[HUnitNameCol].Value = grdMain.Rows[iRow ].Cells[HUnitNameCol].Value;
                grdMain.Rows[iRow + j].Cells[HProcIDCol].Value = grdMain.Rows[iRow ].Cells[HProcIDCol].Value;
                grdMain.Rows[iRow + j].Cells[HProcNumberCol].Value = grdMain.Rows[iRow ].Cells[HProcNumberCol].Value;
                grdMain.Rows[iRow + j].Cells[HProcNameCol].Value = grdMain.Rows[iRow ].Cells[HProcNameCol].Value;
                grdMain.Rows[iRow + j].Cells[HSourceIDCol].Value = grdMain.Rows[iRow ].Cells[HSourceIDCol].Value;
                grdMain.Rows[iRow + j].Cells[HSourceNumberCol].Value = grdMain.Rows[iRow ].Cells[HSourceNumberCol].Value;
                grdMain.Rows[iRow + j].Cells[HSourceNameCol].Value = grdMain.Rows[iRow ].Cells[HSourceNameCol].Value;
                grdMain.Rows[iRow + j].Cells[HEmpIDCol].Value = grdMain.Rows[iRow ].Cells[HEmpIDCol].Value;
                grdMain.Rows[iRow + j].Cells[HEmpNumberCol].Value = grdMain.Rows[iRow ].Cells[HEmpNumberCol].Value;
                grdMain.Rows[iRow + j].Cells[HEmpNameCol].Value = grdMain.Rows[iRow ].Cells[HEmpNameCol].Value;
                grdMain.Rows[iRow + j].Cells[HTimesCol].Value = grdMain.Rows[iRow ].Cells[HTimesCol].Value;             
                grdMain.Rows[iRow + j].Cells[HPriceCol].Value = grdMain.Rows[iRow ].Cells[HPriceCol].Value;
                grdMain.Rows[iRow + j].Cells[HQtyCol].Value = ClsPub.isDoule(mQty,4);

            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Leaving the field swaps the typed code for the group name and sets the tag to its ID,
        /// and blanks it when no match is found, unless it still shows the name of the group in
        /// the tag (re-entered field).
        /// </summary>
        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            // Blanking the text after a failed match raises TextChanged, which resets the Tag to
            // "0", so the field ends with nothing selected.
            ClsIF_Group_View oView = new ClsIF_Group_View();
            if (oView.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)) == true)
            {
                txtHGroupID.Tag = oView.omodel.HItemID.ToString().Trim();
                txtHGroupID.Text = oView.omodel.HName;
            }
            else if (!oView.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || oView.omodel.HName != txtHGroupID.Text)
            {
                txtHGroupID.Text = "";
            }
        }
        /// <summary>
        /// Follows the same rule as the group field. A typed department code becomes its name, with
        /// the ID stored in Tag. The text survives only when the record for the Tag has exactly
        /// that name; anything else is blanked, and TextChanged then resets the Tag. For example,
        /// typing an unknown code clears the box and leaves the Tag at "0".
        /// </summary>
        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            ClsIF_Department_View oView = new ClsIF_Department_View();
            if (oView.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)) == true)
            {
                txtHDeptID.Tag = oView.omodel.HItemID.ToString().Trim();
                txtHDeptID.Text = oView.omodel.HName;
            }
            else if (!oView.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || oView.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }
    }

}
