/*
 * Drives one business-trip request form: a header of department, team, supervisor, trip type,
 * place, goal and reason sits above a grid of travelling employees, with audit labels beneath.
 * Each action starts in a toolbar or menu handler, checks a named right with ClsPub.Security_Log
 * and the open period for the header date with Xt_BaseBillFun, then calls a
 * ClsPay_OutForComApplyBill method that reports failure text in ClsPub.sExeReturnInfo. BillOld is
 * the bill on screen and BillNew is rebuilt from the controls on every save. BillStatus (view, add
 * or edit) decides through Sub_OperStatus which buttons work, and through grdStatus whether grid
 * keys are acted on. A one-shot timer loads the first view, and Grid++Report templates are filled
 * from the header and grid for preview and print.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using BLL;
using SQLHelper;
using gregn6Lib;
using DAL;
using Model;

//2220=公出申请单

namespace PayM
{
    public partial class Pay_OutForComApplyBill : Form
    {
        /// <summary>
        /// Column indexes of grdMain, 0 to 25. initGrid sets ColumnCount to 26 to hold exactly
        /// these, and the save, fill and lookup code read cells by these constants, so a new column
        /// needs a new index here and a larger ColumnCount.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        public const short HShiftsIDCol = 5;
        public const short HShiftsNumberCol = 6;
        public const short HShiftsNameCol = 7;
        public const short HRestFlagCol = 8;
        public const short HRestTimesCol = 9;
        public const short HBTimesCol = 10;
        public const short HETimesCol = 11;
        public const short HTimesCol = 12;
        public const short HRelTimesCol = 13;
        public const short HWorkShopCol = 14;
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
        public const short HEntryIDCol = 25;

        /// <summary>
        /// ModName and ModCaption go to the template picker as bill name and model so it offers
        /// this bill's report templates; ModCaption also titles the window and the caption label on
        /// load.
        /// </summary>
        public const string ModName = "2220";
        public const string ModCaption = "公出申请单";
        /// <summary>
        /// Right names passed to ClsPub.Security_Log: Edit guards new, edit and save; Check guards
        /// approve and unapprove; Close guards close and restore; Delete guards delete; Drop guards
        /// void and unvoid.
        /// </summary>
        public const string ModRightName = "Pay_OutForComApplyBill";
        public const string ModRightNameEdit = "Pay_OutForComApplyBill_Edit";
        public const string ModRightNameCheck = "Pay_OutForComApplyBill_Check";
        public const string ModRightNameClose = "Pay_OutForComApplyBill_Close";
        public const string ModRightNameDelete = "Pay_OutForComApplyBill_Delete";
        public const string ModRightNameDrop = "Pay_OutForComApplyBill_Drop";
        public const string ModRightNameMoney = "Pay_OutForComApplyBill_Money";
        public const string ModRightNameQty = "Pay_OutForComApplyBill_Qty";

        public Pay_OutForComApplyBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blanks the header group through the shared helper, stamps the current user as maker,
        /// empties the other audit labels and rebuilds the grid. The audit labels matter because
        /// Sub_OperStatus picks buttons and stamp from their text.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = ClsPub.CurUserName; ;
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
        /// Checks run in a fixed order, and any failure shows a message and leaves the form in view
        /// mode: edit right, open period for the header date, BillOld shown again by its HInterID
        /// so the checks see the stored record, no checker, status not above 1, then the shared
        /// edit rule.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            // The period check also fills iYear and iPeriod, but only Sub_SaveBill keeps them.
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Example: a closed bill with status 4 stops here, while a saved bill with status 0
            // goes on to the shared edit rule.
            if (BillOld.omodel.HBillStatus > 1)//状态：0保存单据 1审核单据 2可用预测单据 4关闭单据 8单据未确认
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许修改", "提示");
                return;
            }

            // Edit mode unlocks the header and grid through Sub_OperStatus. The bill number box is
            // disabled so the number stays fixed, and Sub_SaveBill will call ModifyBill with
            // BillOld's HInterID.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Uses the same gate sequence as Sub_EditBill, with the delete right and the shared delete
        /// rule, and then asks for confirmation before removing the bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)//状态：0保存单据 1审核单据 2可用预测单据 4关闭单据 8单据未确认
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许删除", "提示");
                return;
            }
            if (MessageBox.Show(@"确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show(@"删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // BillOld is replaced, and Sub_Next searches from the deleted number still in
                // txtHBillNo. An HInterID of 0 afterwards means nothing was found, so it tries the
                // previous bill and, failing that, clears the form. Example: deleting the last
                // bill finds no next one, so the one before it is shown.
                BillOld = new ClsPay_OutForComApplyBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                // Whichever bill was found, the form ends in view mode with its buttons reset.
                BillStatus = ClsPub.Enum_BillStatus.Status_View;
                Sub_OperStatus();
            }
        }
        /// <summary>
        /// Saves grdMain's column widths under this form's name; the same call runs when the form
        /// closes.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// Row add and remove go through oSumGrid, which Load ties to grdMain. Sub_OperStatus
        /// enables these buttons only in add or edit mode.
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
        /// Puts grdMain back to default column widths, keyed by this form's name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Only unsaved add or edit work can be abandoned. On OK, Sub_First drops the input by
        /// loading the first stored bill or, when none exists, by starting a new one. In view mode
        /// the call does nothing.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add || BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                if (MessageBox.Show(@"单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray underline beneath each audit label in panel2, from its
        /// bottom-left to its bottom-right corner. Example: the maker label at left 71, top 13,
        /// width 98 and height 15 gets a line at y 28 from x 71 to x 169.
        /// </summary>
        private void Pay_OutForComApplyBill_Paint(object sender, PaintEventArgs e)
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
        /// Ties oSumGrid to the main and sum grids and names the sequence-number column. The tick
        /// handler and every grid event go through oSumGrid, so it is wired here at load.
        /// </summary>
        private void Pay_OutForComApplyBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Starts from a new BillOld so no earlier key affects the lookup. If no first bill exists,
        /// the form switches to a new blank bill instead.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Status_View;
            BillOld = new ClsPay_OutForComApplyBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Moves relative to the number in txtHBillNo, using the current BillOld. When nothing
        /// comes before it, the status still becomes view but the screen keeps the current bill.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Status_View;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Works like Sub_Prev in the other direction. Sub_DeleteBill reads BillOld's HInterID
        /// afterwards to tell whether a next bill was found.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Status_View;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Like Sub_First but with no fallback: when no bill is found, the status becomes view and
        /// the screen stays as it was.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Status_View;
            BillOld = new ClsPay_OutForComApplyBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Approval follows the pattern shared by every status action below: right check, open
        /// period for the header date, the shared rule for the action, then the BillOld call with
        /// its HInterID. On success BillChange is set and Sub_ShowBill shows the bill again; on
        /// failure the reason from ClsPub.sExeReturnInfo is shown. Unlike edit and delete, BillOld
        /// is not reloaded first, so the rule sees the bill as last loaded.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许审核", "提示");
                return;
            }

            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show(@"审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Withdraws approval under the same Check right that grants it.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show(@"反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closing uses the Close right; Sub_Cancel reopens the bill under that same right.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show(@"关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Restores a closed bill. It is guarded by the Close right, not by a right of its own.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show(@"恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voids the bill under the Drop right. Once a bill's voider label is filled,
        /// Sub_OperStatus turns off edit, delete, approve and the row buttons and shows the Deleted
        /// stamp.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show(@"作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a void under the same Drop right that was used to void.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，" + "不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show(@"作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        //新增
        private void xz_Click(object sender, EventArgs e)
        {
            // Toolbar buttons and the 其他 menu items only forward to the Sub_ routines, so all
            // rights and state checks live there and both entry points behave alike.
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

        //销审
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        //关闭
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        //恢复
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        //作废
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        //作废撤消
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        //首张
        private void sz_Click(object sender, EventArgs e)
        {
            // Sub_OperStatus enables the navigation buttons only in view mode, so browsing cannot
            // throw away unsaved input.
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
            // Closing the form raises FormClosing, which stores the column widths.
            this.Close();
        }

        /// <summary>
        /// Enables or locks the whole header group and tints grdMain with the edit or view colour.
        /// Cell editing is gated separately by grdStatus and the CellBeginEdit check.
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
        /// Copies by keeping every header field and grid row on screen while switching to add mode,
        /// with a fresh bill number and blank audit labels. The following save takes the AddBill
        /// path because the status is Bill_Add, and BillOld still points at the source bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            // CreateBillCode supplies a number for this bill type. The box is enabled and focused
            // so the user can change the number, and Sub_AllowSave rejects it if another bill
            // already uses it.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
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
        /// Runs once: the timer is disabled first so it does not tick again. It branches on
        /// BillStatus as it stands at that moment: view shows the bill, and any other status starts
        /// a new bill and lines up the sum grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Status_View)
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
        /// Sets the status to add, then saves the column widths under the form name with the same
        /// call the save-widths button makes.
        /// </summary>
        private void Pay_OutForComApplyBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Set true after each stored change such as a save or a status action. It is public and is
        /// not read anywhere in this form.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// The current mode. Sub_OperStatus switches on it, and Sub_SaveBill uses it to choose
        /// between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in add or edit mode. Sub_GridKey and grdMain_CellLeave do nothing while it is
        /// false, and it is passed to the CellBeginEdit rule.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Set by Sub_SetReport from the chosen template and used right after for preview or print.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// BillNew is rebuilt from the controls on every save. BillOld is the bill being viewed or
        /// edited, and its HInterID is the key passed to show, edit, delete and every status
        /// action.
        /// </summary>
        public ClsPay_OutForComApplyBill BillNew = new ClsPay_OutForComApplyBill();
        public ClsPay_OutForComApplyBill BillOld = new ClsPay_OutForComApplyBill();
        /// <summary>
        /// Links grdMain to the sum grid beneath it. The grid handlers read and set its EditStatus,
        /// Changelock and OldCell.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// One calendar dialog serves the whole form and is reused for both date columns in
        /// Sub_GridKey.
        /// </summary>
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();

        /// <summary>
        /// Both bill objects are replaced so no key from the last viewed bill carries into the new
        /// one. Status and buttons switch before Sub_ClearBill wipes the header and grid, and then
        /// a generated number goes into the now editable bill number box.
        /// </summary>
        private void Sub_AddBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            BillNew = new ClsPay_OutForComApplyBill();
            BillOld = new ClsPay_OutForComApplyBill();
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Sets every toolbar button for the current mode. In view mode the audit labels decide the
        /// rest, so they must already hold the shown bill's values when this runs.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                // View mode enables browsing, preview, new, copy, edit and delete, and disables
                // row editing, save and abandon; the label checks below then narrow this.
                case ClsPub.Enum_BillStatus.Status_View:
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

                    // An unapproved bill can be approved, edited and deleted and shows no stamp.
                    // This branch tests only the checker, so an unapproved bill lands here even
                    // when a closer is recorded.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        // An approved, open bill offers only unapprove and shows the Checked
                        // stamp. An approved and closed bill falls to the else branch, where
                        // approve, unapprove, edit and delete are all off and the Closed stamp is
                        // shown.
                        if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;

                            pic1.Visible = true;
                            // Stamp images are read from the Pic folder under ClsPub.AppPath each
                            // time the mode is set.
                            pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Checked.jpg");
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;

                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Closed.jpg");
                        }

                    }

                    // A voider name overrides everything above: edit, delete, rows, save, abandon
                    // and approval are all turned off, and the Deleted stamp replaces any other
                    // stamp.
                    if (this.txtHDeleteMan.Text.Trim() == "")
                    {
                    }
                    else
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
                        pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Deleted.jpg");
                    }
                    // While viewing, the header is locked and grid keys are ignored.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and Edit set the same buttons: navigation, preview, new, edit, delete,
                // approve and copy are off; row editing, save and abandon are on. The header is
                // unlocked, grid keys are honoured and no stamp is shown.
                case ClsPub.Enum_BillStatus.Bill_Add:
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
                case ClsPub.Enum_BillStatus.Bill_Edit:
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
            this.txtHAddress.Text = BillOld.omodel.HAddress;
            this.txtHLeaveName.Text = BillOld.omodel.HLeaveName;
            this.txtHTarget.Text = BillOld.omodel.HTarget;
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
            foreach (Model.ClsPay_OutForComApplyBillSub m in BillOld.DetailColl)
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
                grdMain.Rows[i].Cells[HBTimesCol].Value = m.HBTimes;
                grdMain.Rows[i].Cells[HETimesCol].Value = m.HETimes;
                grdMain.Rows[i].Cells[HRestFlagCol].Value = m.HRestFlag;
                grdMain.Rows[i].Cells[HRestTimesCol].Value = m.HRestTimes.ToString();
                grdMain.Rows[i].Cells[HTimesCol].Value = m.HTimes.ToString();
                grdMain.Rows[i].Cells[HRelTimesCol].Value = m.HRelTimes.ToString();
                grdMain.Rows[i].Cells[HWorkShopCol].Value = m.HWorkShop;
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
        /// Runs before any field is copied into BillNew. The first failed check shows a message and
        /// stops the save.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // Header IDs come from each box's Tag, which the pickers set. Clearing a filled box
            // resets its Tag to "0" through its TextChanged handler, so a cleared box fails here.
            // Team is checked first, then department, then supervisor.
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

            // The number is trimmed here just as it is when stored in HBillNo, so surrounding
            // spaces cannot make a duplicate look new.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // At least one row must pass IsNullRow's employee-ID test. Save ignores rows without
            // an employee, so a grid with only such rows is rejected here.
            Boolean mm = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    mm = true;
                    break;
                }
            }
            if (!mm)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Builds BillNew from the header and grid and stores it with AddBill in add mode and
        /// ModifyBill otherwise. It returns true only when that call succeeds, and the open year
        /// and period found for the header date are saved with the bill.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsPay_OutForComApplyBillSub oSubModel = new ClsPay_OutForComApplyBillSub();

            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return false;
            }
            string sReturn = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturn))
            {
                MessageBox.Show(sReturn, "提示");
                return false;
            }
            // BillNew is rebuilt on each attempt so nothing from an earlier save attempt carries
            // into this one.
            BillNew = new ClsPay_OutForComApplyBill();
            //判断数据是否合法，如果不合法中断保存返回错误过程
            this.lblCaption.Focus();
            if (!Sub_AllowSave()) return false;

            // Edit (and Copy) reuse BillOld's internal key so ModifyBill writes to that record. In
            // add mode the key is whatever the new object starts with.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Copy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;

            // Picked fields store their Tag ID and free-text fields store their text. The
            // trip-type box is stored by its text, not by its Tag.
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HLeaveName = ClsPub.isStrNull(txtHLeaveName.Text);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HAddress = ClsPub.isStrNull(txtHAddress.Text);
            BillNew.omodel.HTarget = ClsPub.isStrNull(txtHTarget.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.DetailColl = new List<ClsPay_OutForComApplyBillSub>();
            // Only rows with a nonzero employee ID become detail lines, and HEntryID is the row's
            // 1-based grid position, so blank rows leave gaps. Example: employees on rows 0 and 2
            // give entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    ClsPay_OutForComApplyBillSub oH_PCS_OutsideSubModel = new ClsPay_OutForComApplyBillSub();
                    oH_PCS_OutsideSubModel.HEntryID = i + 1;
                    oH_PCS_OutsideSubModel.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oH_PCS_OutsideSubModel.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oH_PCS_OutsideSubModel.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oH_PCS_OutsideSubModel.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oH_PCS_OutsideSubModel.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oH_PCS_OutsideSubModel.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oH_PCS_OutsideSubModel.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oH_PCS_OutsideSubModel.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oH_PCS_OutsideSubModel.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oH_PCS_OutsideSubModel.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    oH_PCS_OutsideSubModel.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    oH_PCS_OutsideSubModel.HRestFlag = ClsPub.isBool(grdMain.Rows[i].Cells[HRestFlagCol].Value);
                    oH_PCS_OutsideSubModel.HRestTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HRestTimesCol].Value);
                    // A negative value in any of the three time columns stops the whole save and
                    // names the 1-based row; nothing has been stored at that point.
                    if (oH_PCS_OutsideSubModel.HRestTimes<0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，午休时间不能小于0");
                        return false;
                    }

                    // Both dates are kept as short date strings, so any time of day in the cell is
                    // dropped.
                    oH_PCS_OutsideSubModel.HBTimes = ClsPub.isDate(grdMain.Rows[i].Cells[HBTimesCol].Value).ToShortDateString();
                    oH_PCS_OutsideSubModel.HETimes = ClsPub.isDate(grdMain.Rows[i].Cells[HETimesCol].Value).ToShortDateString();
                    oH_PCS_OutsideSubModel.HTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HTimesCol].Value);
                    if (oH_PCS_OutsideSubModel.HTimes < 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，外出时间不能小于0");
                        return false;
                    }

                    oH_PCS_OutsideSubModel.HRelTimes = ClsPub.isSingle(grdMain.Rows[i].Cells[HRelTimesCol].Value);
                    if (oH_PCS_OutsideSubModel.HRelTimes<0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，实际时间不能小于0");
                        return false;
                    }
                    oH_PCS_OutsideSubModel.HWorkShop = ClsPub.isStrNull(grdMain.Rows[i].Cells[HWorkShopCol].Value);
                    BillNew.DetailColl.Add(oH_PCS_OutsideSubModel);
                }
            }

            // Bill_Add calls AddBill; every other status, including edit, calls ModifyBill with
            // the key set above.
            bool bReturn;
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
            {
                bReturn = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bReturn = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (bReturn)//保存成功
            {
                BillChange = true;
                MessageBox.Show(@"单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");

                // After an add, BillOld takes BillNew's key and Sub_ShowBill shows the stored
                // bill. After an edit only the mode returns to view, and the screen stays as
                // typed.
                if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Status_View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Status_View;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show(@"保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        /// <summary>
        /// Sets grdMain to 26 columns and runs the shared first-stage setup keyed by the form name,
        /// then titles, hides and configures the columns. Sub_ClearBill and FillSelectData both
        /// call it.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 26;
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
            grdMain.Columns[HWorkShopCol].HeaderText = "所属车间";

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


            // Key, shift, rest, source-link and closing columns are hidden. After this step the
            // sequence number, employee number and name, start and end dates, actual time,
            // workshop and remark remain visible.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HShiftsIDCol].Visible = false;
            grdMain.Columns[HShiftsNumberCol].Visible = false;
            grdMain.Columns[HShiftsNameCol].Visible = false;
            grdMain.Columns[HRestFlagCol].Visible = false;
            grdMain.Columns[HRestTimesCol].Visible = false;
            grdMain.Columns[HTimesCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;

            // Comma-separated column indexes for initGridLast, built from the constants so they
            // follow any renumbering. With the current values this list is
            // "3,10,11,8,9,12,13,14,15" and the next is "9,12,13".
            string sHideCol = Convert.ToString(HEmpNumberCol) + "," +
                Convert.ToString(HBTimesCol) + "," + Convert.ToString(HETimesCol) + "," +
                Convert.ToString(HRestFlagCol) + "," + Convert.ToString(HRestTimesCol) + "," +
                Convert.ToString(HTimesCol) + "," + Convert.ToString(HRelTimesCol) + "," +
                Convert.ToString(HWorkShopCol) + "," + Convert.ToString(HRemarkCol);

            string sNoEditCol = Convert.ToString(HRestTimesCol) + "," +
                Convert.ToString(HTimesCol) + "," + Convert.ToString(HRelTimesCol);

            Xt_BaseBillFun.initGridLast(sHideCol, sNoEditCol, oSumGrid);

            // Only rows present at this moment get a two-state checkbox cell in the rest-flag
            // column, centred and set to 0.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell CheckCell = new DataGridViewCheckBoxCell();
                CheckCell.ThreeState = false;
                CheckCell.Value = 0;
                CheckCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[HRestFlagCol] = CheckCell;
            }
        }

        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// Clears oSumGrid.EditStatus, which Sub_GridKey sets, and always reports the cell as
        /// valid.
        /// </summary>
        public Boolean CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;

            oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// Always returns true, so grdMain_CellLeave never stops at this check.
        /// </summary>
        private Boolean CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int EHiberID = 0;
            return true;
        }

        /// <summary>
        /// Handles keys pressed in a text cell editor, but only in add or edit mode. F7 opens a
        /// picker for the column: the employee list for the employee-number column, or the calendar
        /// for the start and end columns. Other keys and columns only set oSumGrid.EditStatus.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View oViewEmp = new ClsGy_Employee_View();

            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        //职员
                        case HEmpNumberCol:
                            oViewEmp.WherePart = "";
                            if (oViewEmp.RefreshView())
                            {
                                // A chosen employee fills the ID, number and name cells, and the
                                // number is also written into the live editor because ending the
                                // edit writes the editor's text back into the cell. A cancelled or
                                // failed lookup blanks all three cells so no old ID is saved with
                                // the row.
                                if (oViewEmp.GetInfoByID(oViewEmp.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oViewEmp.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oViewEmp.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oViewEmp.omodel.HName;
                                    oEdit.Text = oViewEmp.omodel.HNumber;

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0; ;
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
                        case HBTimesCol:
                            // The calendar opens on the cell's current date. Only a confirmed pick
                            // changes the cell and the editor, both as short date strings.
                            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[sRow].Cells[HBTimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected)
                            {
                                grdMain.Rows[sRow].Cells[HBTimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }
                            break;
                        case HETimesCol:
                              oSelectDate.sDate =  ClsPub.isDate(grdMain.Rows[sRow].Cells[HETimesCol].Value);
                            oSelectDate.ShowDialog();
                            if (oSelectDate.isSelected)
                            {
                                grdMain.Rows[sRow].Cells[HETimesCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }
                            break;
                    }
                    break;
                case (int)Keys.F6:
                    int iOldSCol;
                    int iSCol = sCol;
                    switch (iSCol)
                    {
                        //职员
                        case HEmpNumberCol:
                            break;

                    }
                    break;
            }
        }

        /// <summary>
        /// A row counts as empty by its employee-ID cell alone, the same column save uses to choose
        /// rows.
        /// </summary>
        private Boolean IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }

        /// <summary>
        /// The shared rule gets the edit flag, the sum link and the column index. When it returns
        /// true, the edit is cancelled before the editor appears.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Scrolling, column-width changes and row-header-width changes all call SetSumGrid so the
        /// sum grid below stays lined up with grdMain.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// The grid reuses one editor control across cells, so its KeyDown handler is removed when
        /// each edit ends. Otherwise a handler would be added again on every edit, and F7 would
        /// open its picker once for each earlier edit.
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
        /// Acts only in edit modes, and the row check runs on the row oSumGrid recorded before the
        /// cell was left.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (CheckGridRow(oSumGrid.OldCell.Row) == false)// 旧行为主GRID当前行，而sRow可能为副GRID中
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// The text editor currently hooked for KeyDown. It is null between edits, and
        /// ProcessCmdKey also reads it.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Only text cells get the key hook; checkbox cells use no text editor.
        /// </summary>
        void grdMain_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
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
        /// Passes the raw key value with the current row and column; Sub_GridKey compares it with
        /// Keys.F7 and Keys.F6.
        /// </summary>
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Preview runs only when the user confirms a template in the picker, and that template is
        /// loaded into Report before PrintPreview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.ok)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Header values go to the report by field name, so the template must define these same
        /// names. Department and supervisor are sent as their displayed names, not IDs, and the
        /// date uses the full default date-time text.
        /// </summary>
        void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHMangerID.Text;
            Report.FieldByName("表头备注").AsString = txtHExplanation.Text;
        }

        /// <summary>
        /// Detail rows are copied from grdMain through the hidden grdPrint grid. The employee-ID
        /// column index is passed too; elsewhere in this form that column decides which rows count
        /// as filled.
        /// </summary>
        void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);
        }

        /// <summary>
        /// Opens the template picker for this bill only, with no preview or print afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
        }

        /// <summary>
        /// Uses the same picker as preview, but a confirmed template is sent to Report.Print
        /// instead.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.ok)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Rebuilds the grid and adds one row for each selected source line of the matching type,
        /// reading the line from the source view by its main and sub IDs. Changelock stays on for
        /// the whole fill and is released before the sum grid is lined up, and Application.DoEvents
        /// lets the window handle messages between rows.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet odataset;
            ClsCN oCN = new ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int i = -1;

            foreach (DBUtility.BillSelect OBill in oList)
            {
                if (OBill.BillType == "3708")
                {
                    i = i + 1;
                    grdMain.Rows.Add();
                    Application.DoEvents();

                    odataset = oCN.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + ClsPub.isLong(OBill.BillMainID).ToString() + " and hsubid=" + ClsPub.isLong(OBill.BillSubID).ToString() + "", "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(odataset.Tables[0], i);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Uses only the first row of the result. It also overwrites the header department with the
        /// source's, so the last line written decides the department. Row i gets a "*" marker, the
        /// employee, the dates, the rest flag and the three time values.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, Int32 i)
        {
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            grdMain.Rows[i].Cells[HTagCol].Value = "*";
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

        /// <summary>
        /// Text is set before Tag, so even an empty name coming back cannot wipe the new ID through
        /// TextChanged. Cancelling clears the text, and clearing a filled box resets its Tag to "0"
        /// through that handler, so Sub_AllowSave treats the team as not chosen.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oView = new DAL.ClsGy_Group_View();
            if (oView.RefreshView())
            {
                txtHGroupID.Text = oView.oModel.HName;
                txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// Empty text means no team, so the Tag drops to "0". The department, supervisor and
        /// trip-type boxes follow the same rule.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same picker pattern for the department: the name goes into Text first and the ID
            // into Tag after it.
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
            if (oView.RefreshView())
            {
                txtHDeptID.Text = oView.oModel.HName;
                txtHDeptID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            // Same picker pattern for the supervisor, drawn from the employee list.
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                txtHMangerID.Text = oView.oModel.HName;
                txtHMangerID.Tag = oView.oModel.HItemID.ToString();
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

        private void cmdHLeaveID_Click(object sender, EventArgs e)
        {
            // Same picker pattern for the trip type. Save reads this box's text rather than its
            // Tag.
            DAL.ClsGy_Leave_View oView = new DAL.ClsGy_Leave_View();
            if (oView.RefreshView())
            {
                txtHLeaveName.Text = oView.oModel.HName;
                txtHLeaveName.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHLeaveName.Text = "";
            }
        }

        private void txtHLeaveID_TextChanged(object sender, EventArgs e)
        {
            if (txtHLeaveName.Text.Trim() == "")
            {
                txtHLeaveName.Tag = "0";
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the box works out a screen position from the form, panel P1 and group gbUp
            // and opens the department drop-down list there. The team, supervisor and trip-type
            // boxes do the same with their own lists.
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByDept(txtHDeptID, x, y);
            }
        }

        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByGroup(txtHGroupID, x, y);
            }
        }

        private void txtHMangerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHMangerID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByEmployee(txtHMangerID, x, y);
            }
        }

        private void txtHLeaveID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHLeaveName, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByLeave(txtHLeaveName, x, y);
            }
        }

        //查找按键
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            bool flag = false;
            // Catches Enter only while a grid cell is being edited, and returning true keeps the
            // grid from handling it. Elsewhere, Enter and every other key go through normal
            // handling.
            if (keyData == Keys.Return)
            {
                if (grdMain.IsCurrentCellInEditMode)
                {
                    flag = true;
                    if (!(grdMain.CurrentCell.ColumnIndex == grdMain.CurrentCell.ColumnIndex)) return true;
                    // The popup position starts 40 pixels in. It adds the height of each displayed
                    // row from the current one down to row 1, and the width of each displayed
                    // column from the current one down to column 1, then adds the form and grid
                    // locations plus 35 vertically. Example: editing row 2 with both 23-pixel rows
                    // displayed gives h = 40 + 23 + 23 = 86, so y is form top plus grid top plus
                    // 121.
                    int h = 40;
                    int w = 40;
                    int x, y;
                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed)
                        {
                            h += grdMain.Rows[i].Height;
                        }
                    }
                    for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                    {
                        if (grdMain.Columns[i].Displayed)
                        {
                            w += grdMain.Columns[i].Width;
                        }
                    }
                    x = this.Location.X + grdMain.Location.X + w;
                    y = this.Location.Y + grdMain.Location.Y + h + 35;
                    // The editor's text is copied into the cell first, because the edit is not
                    // committed yet and the lookup reads the cell.
                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                    string sUserName = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    switch (grdMain.CurrentCell.ColumnIndex)
                    {
                        case HEmpNumberCol:
                            // The typed text is matched by SetGridByEmp, which gets the row and
                            // the ID column. When an ID results, the number and name are refreshed
                            // from the employee record, and the number goes back into the editor
                            // so it survives when the edit ends.
                            BLL.ClsBaseDownSelect.SetGridByEmp(grdMain, sUserName, grdMain.CurrentRow.Index, HEmpIDCol, x, y);
                            if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                            {
                                if (oView.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oView.omodel.HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oView.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();

                                }
                            }
                            break;

                    }
                    // While editing, Enter is swallowed in every column, not only the employee
                    // column.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region 菜单按钮操作
        //关闭
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The 其他 menu repeats the status actions with the same routines as the toolbar, and
            // each routine does its own checks.
            Sub_CloseBill();
        }
        //反关闭
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        //审核
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        //反审核
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        //作废
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        //撤销作废
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        #endregion

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog works on grdMain under this form's name. Afterwards HideGridView applies
            // the result to grdMain using the form name and ClsPub.AppPath.
            BLL.Gy_GridView_Hide oForm = new BLL.Gy_GridView_Hide();
            oForm.KeyItem = this.Name;
            oForm.oGrd = grdMain;
            oForm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);

        }
    }
}
