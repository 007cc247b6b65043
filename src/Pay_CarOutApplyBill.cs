/*
 * Runs the vehicle-use request form: it keeps one request in view, lets the user page through
 * stored requests, and moves a request between showing, adding and editing. BillOld holds the
 * stored request on screen, and status checks read from it. BillNew is rebuilt from the controls
 * on every save. BillStatus picks the mode, and Sub_OperStatus turns it into toolbar and input
 * states. Each action runs the same gates in order: a permission check, a check that the form's
 * date falls in an open period, a rule check on BillOld, then the database call. After that,
 * Sub_ShowBill reloads the request so the audit labels and buttons match the stored state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DBUtility;

namespace PayM
{
    public partial class Pay_CarOutApplyBill : Form
    {
        #region "定义窗体中常量"
        /// <summary>
        /// 列定义
        /// </summary>
        public const Int16 HTagCol = 0; //"选择"
        /// <summary>
        /// Column positions for the entry grid; the value 1 here is the same number
        /// Pay_CarOutApplyBill_Load gives oSumGrid.NoCol.
        /// </summary>
        public const Int16 HSnoCol = 1; //"分录号"
        public const Int16 HSourceInterIDCol = 2; //"原单ID"
        public const Int16 HSourceEntryIDCol = 3; //"原单分录ID"
        public const Int16 HSourceBillNoCol = 4; //"原单据单号"
        public const Int16 HSourceBillTypeCol = 5; //"原单单据类型"
        public const Int16 HRelationQtyCol = 6; //"关联数量"
        public const Int16 HRelationMoneyCol = 7; //"关联金额"
        public const Int16 HCloseManCol = 8; //"关闭人"
        public const Int16 HEntryCloseDateCol = 9; //"关闭日期"
        public const Int16 HCloseTypeCol = 10; //"关闭类型"
        public const Int16 HEntryIDCol = 11; //"分录ID"


        /// <summary>
        /// Passed as sBillName to the template dialog in the preview, print and settings handlers,
        /// together with ModCaption.
        /// </summary>
        public const String ModName = "2237";
        public const String ModCaption = "用车申请单";
        public const String ModRightName = "Pay_CarOutApplyBill"; //权限名称
        /// <summary>
        /// Each right name below is passed to Security_Log by the actions it guards: Edit guards
        /// add, edit and save; Check guards both approve and unapprove; Close guards close and
        /// reopen; Drop guards void and restore; Delete guards delete.
        /// </summary>
        public const String ModRightNameEdit = "Pay_CarOutApplyBill_Edit"; //权限名称-Edit
        public const String ModRightNameCheck = "Pay_CarOutApplyBill_Check"; //权限名称-CHeck
        public const String ModRightNameClose = "Pay_CarOutApplyBill_Close"; //权限名称-Close
        public const String ModRightNameDelete = "Pay_CarOutApplyBill_Delete"; //权限名称-Delete
        public const String ModRightNameDrop = "Pay_CarOutApplyBill_Drop"; //权限名称-Drop
        public const String ModRightNameMoney = "Pay_CarOutApplyBill_Money"; //权限名称-Money
        public const String ModRightNameQty = "Pay_CarOutApplyBill_Qty"; //权限名称-Qty

        #endregion

        /// <summary>
        /// Set to true after every successful save, approve, unapprove, close, reopen, void or
        /// restore.
        /// </summary>
        public bool BillChange; //单据内容是否已经改变
        /// <summary>
        /// Mode switch read by Sub_OperStatus and Sub_SaveBill; only Bill_Show, Bill_Add and
        /// Bill_Edit get their own button layout, and Sub_SaveBill also treats Bill_Check as an
        /// update of the existing record.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus = new Pub_Class.ClsPub.Enum_BillStatus();
        public Int64 KeyID;

        //----------单据对象
        public DAL.ClsPay_CarOutApplyBill BillNew = new DAL.ClsPay_CarOutApplyBill(); //单据对象-当前窗口正在编辑的单据
        /// <summary>
        /// Paging, show, edit and delete all go through this object; its omodel.HInterID is the
        /// record id that every database action is given.
        /// </summary>
        public DAL.ClsPay_CarOutApplyBill BillOld = new DAL.ClsPay_CarOutApplyBill(); //单据对象-原始单据，用于编辑或查看修改前的单据对象

        /// <summary>
        /// Given grdMain, grdSum and NoCol in Pay_CarOutApplyBill_Load, and then handed to the
        /// add-row and delete-row helpers.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        /// <summary>
        /// True while adding or editing and false while showing, as set in Sub_OperStatus.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Before each preview or print, Sub_SetReport is called with the template picked in the
        /// dialog, and only then is this object used.
        /// </summary>
        private gregn6Lib.GridppReport Report; //报表控件

        public Pay_CarOutApplyBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清除单据
        /// </summary>
        public void Sub_ClearBill()
        {
            // The helper is given only gbUp; the audit labels sit in panel2, outside that box, so
            // they are blanked one by one below.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            // A blank request starts with the current user as maker, and every other audit label
            // is emptied.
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
            initGrid();
        }

        /// <summary>
        /// 单据编辑/修改
        /// </summary>
        private void Sub_EditBill()
        {
            // When the right is missing, the method returns without any further message.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                    Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            string sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            // Checks the date shown in dtpHDate and fills iYear, iPeriod and an error text; the
            // same period gate opens every state-changing action in this form.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            // Reloads the request from the database before the status checks, so the approver and
            // status tested below are the stored ones rather than what the screen showed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示"); //显示单据,如果失败
                return;
            }
            // An approved request is locked; it must be unapproved first.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Only a status of 0 or 1 can be edited; for example, a request with HBillStatus 2 is
            // refused here before the shared rule check runs.
            if (BillOld.omodel.HBillStatus > 1) //当此单据被反关闭的时候才可以修改
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            // The shared edit rule runs last and is given the freshly loaded BillOld; its message
            // is shown with the refusal suffix.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示");
                return;
            }
            // Bill_Edit must be set before Sub_OperStatus, which enables gbUp and the save and
            // abandon buttons for this mode.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // Must come after Sub_OperStatus: enabling gbUp does not re-enable a child switched
            // off here, so the number stays fixed during an edit until Sub_AddBill or Sub_CopyBill
            // turns it back on.
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// 单据删除
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Same gate order as editing: right, open period, a fresh reload, approver empty,
            // status at most 1, then the shared delete rule.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                   Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            // The reload makes the approver and status checks below use the stored values.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示"); //显示单据,如果失败
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                //当此单据被反关闭的时候才可以删除
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示");
                return;
            }
            // The user must confirm with OK; Cancel leaves the request and the form untouched.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                DialogResult.OK)
            {
                // On failure the request stays on screen, the reason is shown and the mode is not
                // changed.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // A fresh BillOld leaves the deleted request's id behind, while txtHBillNo still
                // shows the deleted number, and the paging calls use that number as their anchor.
                BillOld = new DAL.ClsPay_CarOutApplyBill();
                // Looks for the next request after the deleted number; if none is found, BillOld
                // still has id 0, so the previous one is tried, and if that fails too the form is
                // cleared to a blank request.
                Sub_Next(); //调用下一张单据
                //如果最后一张被删除，则找上一张单据 
                if (BillOld.omodel.HInterID == 0)
                    Sub_Prev();
                //如果还是找不到单据，则显示空白单据
                if (BillOld.omodel.HInterID == 0)
                    Sub_ClearBill();
                // Whichever branch ran, the form ends in show mode, and Sub_OperStatus locks the
                // inputs again.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Show;
                //显示当前单据
                Sub_OperStatus();
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain's column layout under the form name, with the same arguments the
            // closing handler uses.
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// 表身增行
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            // oSumGrid already holds grdMain and grdSum from the load handler, so the helper needs
            // only this object.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        /// <summary>
        /// 表身减行
        /// </summary>
        private void DelRow_Click(object sender, EventArgs e)
        {
            //删除行
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Resets grdMain's columns to their default layout, keyed by the form name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// 单据放弃
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Does nothing in show mode; unsaved input exists only while adding or editing.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add ||
                BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Abandoning always goes to the first stored request, not back to the one
                    // being edited; when none exists, Sub_First starts a new blank request.
                    Sub_First();
                }
            }
            return;
        }

        /// <summary>
        /// 窗体重绘制
        /// </summary>
        private void Pay_CarOutApplyBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray one-pixel underline under each of the ten audit labels; the coordinates
            // come from each label's bounds, which are relative to panel2 because the labels are
            // its children.
            System.Drawing.Graphics g = panel2.CreateGraphics();
            System.Drawing.Pen p = new System.Drawing.Pen(Color.Gray);
            p.Width = 1.0f;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        private void Sub_SetPicImage(Image oImage)
        {
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            if (oOld != null)
                oOld.Dispose();
        }

        private void Pay_CarOutApplyBill_Load(object sender, EventArgs e)
        {
            // Links the row helper to the entry grid and its totals grid; AddRow and DelRow depend
            // on this setup being done first.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 单据第一张
        /// </summary>
        private void Sub_First()
        {
            // BillOld is replaced before the lookup, so the first request is fetched without any
            // state from the current one.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Show;
            BillOld = new DAL.ClsPay_CarOutApplyBill();				
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // With no stored request, the form falls back to adding one; that path checks the
                // edit right again.
                Sub_AddBill();
            }
        
        }

        /// <summary>
        /// 单据上一张
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Show;
            // Uses the current BillOld and the number in txtHBillNo as the anchor; when nothing is
            // found, the screen keeps the current request.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 单据下一张
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Show;
            // Same as Sub_Prev but forward, anchored on the number shown in txtHBillNo.
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 单据最后一张
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Show;
            // Like Sub_First, a fresh BillOld is used for the lookup; if none is found, the form
            // is left as it was.
            BillOld = new DAL.ClsPay_CarOutApplyBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 单据审核
        /// </summary>
        private void Sub_CheckBill()
        {
            // Approving and unapproving share the Check right; unlike edit and delete, the rule
            // check below uses BillOld as it was last loaded, without a reload.
            if (
                !Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                    Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            // The shared approve rule is given BillOld; a refusal shows its reason with the suffix
            // and stops here.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示");
                return;
            }
            // The change is sent by record id; on success Sub_ShowBill reloads the request, so the
            // approver label fills in and Sub_OperStatus locks edit and delete.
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

        /// <summary>
        /// 单据反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (
                !Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                    Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示");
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

        /// <summary>
        /// 单据关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            // Close and reopen share the Close right and follow the same order: right, open
            // period, rule check on BillOld, database call, reload.
            if (
                !Pub_Class.ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                   Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            // The rule check runs on BillOld as last shown; a refusal stops before the database is
            // touched.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示");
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

        /// <summary>
        /// 单据反关闭
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopening clears the closed state; after the reload, Sub_OperStatus shows the
            // approved or unapproved layout again.
            if (
                !Pub_Class.ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                    Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示");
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

        /// <summary>
        /// 单据作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Void and restore share the Drop right; the void marker appears because the reload
            // fills txtHDeleteMan, which Sub_OperStatus tests.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                   Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示");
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

        /// <summary>
        /// 单据作废恢复
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Restores a voided request with the same gate order; once the void person is cleared
            // on reload, the void layout no longer applies.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                   Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return;
            }
            String sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示");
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
            // Closing the form raises FormClosing, which saves the grid layout.
            Close();
        }

        /// <summary>
        /// 录入控件状态
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Only the container is switched; its children follow its enabled state, and the grid
            // colour shows the mode.
            if (TextEnabled)
            {
                //所有的Text的Enabled=True
                gbUp.Enabled = true;
                grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                //所有的Text的Enabled=False
                gbUp.Enabled = false;
                grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// 复制单据--将当前单据复制为新单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // The copy starts from the request on screen: every input keeps its value, including
            // the employee and department Tags, so the new request passes Sub_AllowSave without
            // picking them again.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
            // BillOld is not replaced, so it still holds the source request's id; Sub_SaveBill
            // copies that id only when editing, so the copy is saved as a new record.
            Sub_OperStatus();
            //单据号自动生成 
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(
                BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            // A new number is generated and the box is enabled, undoing the lock that editing
            // sets; the audit labels are cleared below so the copy shows no approval or close
            // history.
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            //制单人赋值
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            //清空属性值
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
            // The designer enables the timer at creation, so it fires once at the default 100 ms
            // interval after start; switching it off first makes this startup step run only once.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // If the opener set show mode, the request whose id is in BillOld is loaded; any other
            // mode starts a new request.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Show)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void Pay_CarOutApplyBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
            // Stores grdMain's column layout on every close, including the close the exit button
            // triggers.
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// 增加单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Without the edit right nothing changes, including the fallback from Sub_First when
            // no request exists.
            if (
                !Pub_Class.ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                    Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return;
            }
            // Both objects are renewed, so the next save goes through AddBill and nothing is
            // linked to an earlier request.
            BillNew = new DAL.ClsPay_CarOutApplyBill();
            BillOld = new DAL.ClsPay_CarOutApplyBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;	
            // Sub_OperStatus runs before clearing, so the inputs are already open when
            // Sub_ClearBill resets them.
            Sub_OperStatus();
            Sub_ClearBill();
            //单据号自动生成 
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(
                BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            // Re-enables the number box, which an earlier edit may have left disabled, and puts
            // the cursor there.
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// 按钮状态设置
        /// </summary>
        public void Sub_OperStatus()
        {
            // Show mode sets a base layout and then adjusts it in two steps, approval state and
            // then void state; add and edit share one layout that opens the inputs and turns off
            // paging, preview, copy and approval.
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Show:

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
                    // The state is read from the audit labels Sub_ShowBill just filled, so
                    // Sub_OperStatus must run after them.
                    if (txtHChecker.Text.Trim() == "") //没有审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Sub_SetPicImage(null);
                    }
                    else
                    {
                        // Approved and not closed: only unapprove stays available, and the
                        // approved picture is shown. Approved and closed falls to the else branch,
                        // with every approval action off and the closed picture. A close person
                        // without an approver takes the first branch.
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Sub_SetPicImage(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Sub_SetPicImage(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }
                    }

                    // Void is checked last and overrides the approval layout. For example, an
                    // approved request that was later voided shows the void picture, with edit,
                    // delete and both approval buttons off.
                    if (txtHDeleteMan.Text.Trim() == "")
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
                        Sub_SetPicImage(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Inputs are locked for every request shown, whatever its state.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // The close, reopen, void and restore menu items are not touched here, so their
                // rule checks are the only gate on those actions.
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Add:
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
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit:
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

        #region 显示单据

        /// <summary>
        /// 显示单据数据
        /// </summary>
        public void Sub_ShowBill()
        {
            // Lookup objects turn the stored employee and department ids into display names.
            DAL.ClsGy_Department_View oDep = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            // When the reload fails, the error is shown and the form keeps its previous contents
            // and button states.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示"); //显示单据,如果失败
                return;
            }
            // Everything is cleared first, so no value from the previous request survives a lookup
            // that fails.
            Sub_ClearBill();
            // Text is set before Tag, so anything the TextChanged handler does to the box runs
            // before the id is stored; the id in Tag is what the next save reads.
            if (oEmp.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oEmp.omodel.HName;
                // If the lookup fails, only the text is blanked.
                txtHEmpID.Tag = oEmp.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHEmpID.Text = "";
            }
            if (oDep.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oDep.omodel.HName;
                txtHDeptID.Tag = oDep.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHDeptID.Text = "";
            }
           
            // The date picker is filled from the request, and the edit, delete and state actions
            // then check the period for this date.
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHBillNo.Text = BillOld.omodel.HBillNo;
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
            txtHAddress.Text = BillOld.omodel.HAddress; 
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            dtpHOutTime.Value = (System.DateTime)BillOld.omodel.HOutTime;
            dtpHBackTime.Value = (System.DateTime)BillOld.omodel.HBackTime;
            txtHUseTimes.Text = BillOld.omodel.HUseTimes.ToString();
            txtHOutMark.Text = BillOld.omodel.HOutMark.ToString();
            txtHBackMark.Text = BillOld.omodel.HBackMark.ToString();
            txtHUseMark.Text = BillOld.omodel.HUseMark.ToString();

            // Runs last because it reads the checker, closer and void labels filled above.
            Sub_OperStatus();	
        }

        #endregion

        #region 单据保存函数

        /// <summary>
        /// 保存单据前数据完整性检查
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // Tag holds the picked id and starts as "0" in the designer, so a request with no
            // person picked is rejected here.
            if (Pub_Class.ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("申请人没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            // Given the trimmed number, the current mode and BillOld's id; a match stops the save
            // before any data is written.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo,
                    txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {           
            // Saving needs the edit right in both add and edit mode.
            if (
              !Pub_Class.ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.Security_Combin.Cant_Null, true,
                  Pub_Class.ClsPub.CurUserName)) //检查权限
            {
                return false;
            }     
            #region "操作前服务器时间检查"
            String sErrReturn = "";
            int iYear = 0;
            int iPeriod = 0;

            if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrReturn))
            {
                MessageBox.Show(sErrReturn, "提示");
                return false;
            }
            #endregion

            // A fresh object is built on each attempt, so a failed save leaves nothing behind for
            // the next one.
            BillNew = new DAL.ClsPay_CarOutApplyBill();
            // Moving focus off the input that is being edited lets its pending value reach the
            // control before it is read below.
            lblCaption.Focus(); //焦点定位
            if (!Sub_AllowSave())
                return false;
            //如果是修改，传递主单ID
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Check)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            // The year and period come from the period check above, so a request is stored under
            // the period of its own date.
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            
            BillNew.omodel.HAddress = Pub_Class.ClsPub.isStrNull(this.txtHAddress.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(this.txtHExplanation.Text);    
            BillNew.omodel.HOutTime = Pub_Class.ClsPub.isDate(this.dtpHOutTime.Value);
            BillNew.omodel.HBackTime = Pub_Class.ClsPub.isDate(this.dtpHBackTime.Value);
            BillNew.omodel.HUseTimes = Pub_Class.ClsPub.isLong(this.txtHUseTimes.Text);
            BillNew.omodel.HOutMark = Pub_Class.ClsPub.isLong(this.txtHOutMark.Text);        
            BillNew.omodel.HBackMark = Pub_Class.ClsPub.isLong(this.txtHBackMark.Text);
            BillNew.omodel.HUseMark = Pub_Class.ClsPub.isLong(this.txtHUseMark.Text);

            Boolean bTrans;
            // Add mode inserts a new record; edit mode updates by the id copied from BillOld.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add)
            {
                bTrans = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bTrans = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo); //修改单据
            }
            if (bTrans)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, the code reads the new id from BillNew and points BillOld at
                // it, so Sub_ShowBill can reload the saved request with its audit data.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Show;	
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    // After an update the mode returns to show, but the form keeps the values as
                    // typed, without a reload.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Show;	
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #endregion

        #region "表体"

        /// <summary>
        /// 初始化表体
        /// </summary>
        private void initGrid()
        {
            
        }

        #endregion

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            // The dialog is keyed by ModName and ModCaption; preview runs only when the user
            // confirms a template.
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                // The preview is built from the template just applied to Report by Sub_SetReport.
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // The header fields are taken from the controls on screen, not from BillOld, using the
            // names the template defines.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("申请部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("申请人").AsString = this.txtHEmpID.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            // Only opens the template dialog; the choice made there is not applied here.
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                // Same flow as preview, but sends the report to the printer.
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// 用于选单时
        /// </summary>
        /// <param name="oList"></param>
        void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            
        }

        void Sub_WriteInForm(DataTable oTable, int i)
        {
           
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // Sub_AllowSave and Sub_SaveBill read the applicant id from this box's Tag, so picking
            // through this button is how a typed-in request gets a valid applicant.
            BLL.ClsBaseSelect.SetTextByEmp(this.txtHEmpID);
        }

        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHEmpID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // The department id ends up in txtHDeptID.Tag, where Sub_AllowSave requires a nonzero
            // value.
            BLL.ClsBaseSelect.SetTextByDept(this.txtHDeptID, false);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including the ones Sub_ShowBill and Sub_ClearBill make
            // when they fill or blank the box.
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items call the same methods as the toolbar buttons and pass through the
            // same permission, period and rule checks.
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
            // The dialog edits which grdMain columns are hidden, keyed by the form name.
            BLL.Gy_GridView_Hide ofrm = new BLL.Gy_GridView_Hide();
            ofrm.KeyItem = this.Name;
            ofrm.oGrd = grdMain;
            ofrm.ShowDialog();
            // Applies the saved hidden-column setting to grdMain right after the dialog closes.
            Pub_Class.ClsPub.HideGridView(grdMain, Name, Pub_Class.ClsPub.AppPath);
        }

    }
}
