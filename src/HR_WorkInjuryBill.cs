/*
 * Runs the workplace-injury bill form. The form has a header with bill number, date, employee and
 * remark, and a grid of injury rows, and it moves between Browse, Add and Edit states. BillOld
 * holds the bill being shown and acted on. BillNew is rebuilt from the controls on every save and
 * written through AddBill or ModifyBill. Each state-changing action keeps one order: user right,
 * open pay period for dtpHDate, an Xt_BaseBillFun permission check, then the ClsHR_WorkInjuryBill
 * call, after which BillChange is set and the bill is shown again. Sub_OperStatus turns BillStatus
 * and the audit labels into toolbar enablement and a status picture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
//
using DBUtility;
using Model;
using DAL;
using BLL;
using Pub_Class;

namespace PayM
{
    public partial class HR_WorkInjuryBill : Form
    {
        //功能：工伤记录【2321】
        //审核加工：审核人、审核日期
        //关闭加工：关闭人、关闭日期

        /// <summary>
        /// 标题名称
        /// </summary>
        public string ModCaption = "工伤记录";
        /// <summary>
        /// 单据加工是否成功
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Drives Sub_OperStatus and the save path: Add saves through AddBill, and every other
        /// status saves through ModifyBill. If a caller sets it to Browse before the form shows,
        /// timer1_Tick shows a bill instead of starting a new one.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// Replaced at the start of every save, so it never carries values from one save to the
        /// next. Its DetailColl receives one entry per grid row that has a certificate number.
        /// </summary>
        public ClsHR_WorkInjuryBill BillNew = new ClsHR_WorkInjuryBill();
        /// <summary>
        /// The bill the form is positioned on. Navigation, check, close, void and delete all act on
        /// its omodel.HInterID. Sub_AddBill, Sub_First, Sub_Last and a successful delete replace it
        /// with a fresh instance.
        /// </summary>
        public ClsHR_WorkInjuryBill BillOld = new ClsHR_WorkInjuryBill();
        public long KeyID = 0;
        /// <summary>
        /// 是否允许操作GRD的状态判断
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// Column indexes of grdMain, 0 to 22, matching the 23 columns set in initGrid. Save,
        /// Sub_WriteInForm and the key handler reach cells only through these, so a new column has
        /// to be added here and in initGrid together.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HCompNameCol = 2;
        public const short HBookNoCol = 3;
        public const short HInjuryDateCol = 4;
        public const short HInjuryPartCol = 5;
        public const short HInjuryTypeCol = 6;
        public const short HInjuryLevCol = 7;
        public const short HInjuryReasonCol = 8;
        public const short HDiagnoseCol = 9;
        public const short HConclusionCol = 10;
        public const short HSafeLearnCol = 11;
        public const short HRemarkCol = 12;
        /// <summary>
        /// The source, relation and row-close columns are hidden in initGrid but are still copied
        /// into every saved detail row.
        /// </summary>
        public const short HSourceInterIDCol = 13;
        public const short HSourceEntryIDCol = 14;
        public const short HSourceBillNoCol = 15;
        public const short HSourceBillTypeCol = 16;
        public const short HRelationQtyCol = 17;
        public const short HRelationMoneyCol = 18;
        public const short HCloseManCol = 19;
        public const short HEntryCloseDateCol = 20;
        public const short HCloseTypeCol = 21;
        public const short HEntryIDCol = 22;
        //
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Grid++Report object used by preview and print once Sub_SetReport has been given the
        /// chosen template. ReportBeforePostRecord and ReportFetchRecordByDataTable fill its fields
        /// and rows.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Links grdMain to the totals strip grdSum. Its EditStatus flag and its column lists,
        /// registered in initGrid, are read by the shared Xt_BaseBillFun helpers.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        //
        //公司权限代码
        //
        public const string ModName = "2321";
        public const string ModRightName = "HR_WorkInjuryBill";     //窗体权限名
        /// <summary>
        /// Each right name is the form name plus a suffix, for example HR_WorkInjuryBill_Edit.
        /// Security_Log is called with one of these at the top of an action, and the action stops
        /// when it returns false. Reopening a closed bill reuses the Close right, and voiding and
        /// undoing a void share the Drop right.
        /// </summary>
        public const string ModRightNameEdit = ModRightName + "_Edit";     //编辑
        public const string ModRightNameCheck = ModRightName + "_Check";    //加工
        public const string ModRightNameClose = ModRightName + "_Close";     //关闭
        public const string ModRightNameDelete = ModRightName + "_Delete";    //删除
        public const string ModRightNameDrop = ModRightName + "_Drop";      //作废
        public const string ModRightNameMoney = ModRightName + "_Money";     //单价查看
        public const string ModRightNameQty = ModRightName + "_Qty";       //数量查看
        #region HR_WorkInjuryBill
        public HR_WorkInjuryBill()
        {
            InitializeComponent();
        }

        #region 新增操作类方法DeleteBill　EditBill　SaveBill AbandonBill CheckBill AbandonCheck CloseBill
        #region 清除单据数据
        /// <summary>
        /// Empties the header inputs inside gbUp and stamps the current user as maker. It blanks
        /// the other audit labels and rebuilds the grid through initGrid, which removes every
        /// detail row.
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
        #endregion

        #region Sub_EditBill 编辑单据
        /// <summary>
        /// Switches to Edit only when every gate passes, in this order: edit right, open pay period
        /// for the shown date, a successful ShowBill on BillOld, no checker, HBillStatus not above
        /// 1, and Fun_AllowEditBill. The checker and status tests read BillOld.omodel after the
        /// ShowBill call, not the labels on screen.
        /// </summary>
        private void Sub_EditBill()
        {
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            //检查是否在年月内
            int iHYear = 0;
            int iHPeriod = 0;
            // The period check takes the date in dtpHDate, so a bill dated in a period that
            // Fun_AllowYearPeriod_Pay rejects cannot be edited, saved, deleted, checked, closed or
            // voided from this form.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sResult = "";
            // A false result ends the edit with a generic message; the text in sResult is not
            // shown here.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sResult) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // Status values 0 and 1 pass; any value of 2 or more blocks editing.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            //允许编辑
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sResult) == false)
            {
                MessageBox.Show(sResult + "，不允许修改", "提示");
                return;
            }

            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            // Only the label is filled in; Sub_SaveBill does not read this label back into the
            // model.
            txtHUpDater.Text = ClsPub.CurUserName;

            //固定控件属性
            txtHBillNo.Enabled = false;
        }
        #endregion

        #region 删除单据
        /// <summary>
        /// Uses the same gate order as Sub_EditBill, but with the delete right and
        /// Fun_AllowDeleteBill. It then asks for confirmation before DeleteBill is called.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            //检查是否在年月内
            int iHYear = 0;
            int iHPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }

            string sResult = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sResult) == false)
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
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sResult) == false)
            {
                MessageBox.Show(sResult + "，不允许删除", "提示");
                return;
            }

            DialogResult Result = MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (Result == DialogResult.OK)
            {
                // ClsPub.sExeReturnInfo is shared state and carries the reason text from whichever
                // BLL call ran last.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a successful delete, BillOld is replaced and the form looks for the
                    // next bill, using the deleted bill's number still in txtHBillNo as the
                    // anchor. If there is none it tries the previous bill, and it clears the form
                    // when neither exists. HInterID still being 0 after a call means that
                    // neighbour was not found.
                    BillOld = new ClsHR_WorkInjuryBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_Prev();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_ClearBill();

                    // Browse is set after the move so that Sub_OperStatus reflects whichever bill,
                    // or empty form, is now on screen.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    Sub_OperStatus();
                }
            }
        }
        #endregion

        #region 保存表格样式布局
        /// <summary>
        /// Stores the grid's current column layout under the form name. The same save also runs on
        /// every close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 增行
        /// <summary>
        /// Rows are added and removed through oSumGrid. The row buttons are enabled only in Add and
        /// Edit.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        #endregion

        #region 删行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion

        #region 默认列宽　默认隐藏列
        /// <summary>
        /// Restores the default column widths and hidden columns stored under the form name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion

        #region Sub_AbandonBill 放弃编辑单据
        /// <summary>
        /// Discarding unsaved work does not return to the bill that was being edited; it jumps to
        /// the first bill. When no bill exists, Sub_First opens a new blank one instead. In Browse
        /// this does nothing.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.Add ||
                BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                DialogResult Result = MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (Result == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 窗体重绘
        /// <summary>
        /// Draws a gray one-pixel underline below each audit label in panel2. The label bounds are
        /// already relative to panel2, so they serve directly as drawing coordinates: txtHMaker at
        /// (71, 13) with size 98x15 gets a line from (71, 28) to (169, 28).
        /// </summary>
        private void HR_WorkInjuryBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = panel2.CreateGraphics();
            Pen pen = new Pen(Color.Gray);

            //底层ＤＩＣＴ
            pen.Width = 1;
            graphics.DrawLine(pen,
                new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            graphics.DrawLine(pen,
                new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            graphics.DrawLine(pen,
                new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            graphics.DrawLine(pen,
                new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            graphics.DrawLine(pen,
                new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            graphics.DrawLine(pen,
                new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            graphics.DrawLine(pen,
                new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            graphics.DrawLine(pen,
                new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            graphics.DrawLine(pen,
                new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            graphics.DrawLine(pen,
                new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }
        #endregion

        #region Sub_ControlLocation 控件层次 控件忽略
        /// <summary>
        /// Called once from timer1_Tick before the first bill is shown.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }
        #endregion
        #endregion

        #region 窗口加载 HR_WorkInjuryBill_Load
        /// <summary>
        /// Load runs before the first timer tick, so oSumGrid is linked to grdMain and grdSum
        /// before initGrid and SetSumGrid use it. NoCol 1 is the index of HSnoCol.
        /// </summary>
        private void HR_WorkInjuryBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            //窗体加载
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        #endregion

        #region 单据定位 Sub_First Sub_Prev Sub_Next Sub_Last
        /// <summary>
        /// Starts from a fresh BillOld. When no bill exists at all, it falls into Sub_AddBill, so
        /// an empty store opens a new bill rather than a blank Browse view, provided the user holds
        /// the edit right.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;

            BillOld = new ClsHR_WorkInjuryBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

        }
        /// <summary>
        /// Searches relative to the number in txtHBillNo, using the current BillOld. When there is
        /// no earlier bill, nothing is reshown and the form stays where it was.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Unlike Sub_First, finding no bill leaves the fresh BillOld unshown and does not open a
        /// new bill.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new ClsHR_WorkInjuryBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 加工单据
        /// <summary>
        /// Acts on BillOld as held in memory. Unlike edit and delete, it does not call ShowBill
        /// first, and it leaves the checker and status tests to Fun_AllowCheckBill. On success,
        /// BillChange tells the opener that stored data changed.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            int iHYear = 0, iHPeriod = 0;
            //检查是否在年月内
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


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
                MessageBox.Show("审核失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 反加工单据
        /// <summary>
        /// Undoing a check needs the same Check right as checking; the state rules are in
        /// Fun_AllowAbandonCheckBill.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            int iHYear = 0, iHPeriod = 0;
            //检查是否在年月内
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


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
                MessageBox.Show("反审核失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 关闭单据
        /// <summary>
        /// Closes the bill under the Close right. Once the closer label is filled, Sub_OperStatus
        /// locks check, undo, edit and delete and shows the closed picture.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            int iHYear = 0, iHPeriod = 0;
            //检查是否在年月内
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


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
                MessageBox.Show("关闭失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 恢复单据
        /// <summary>
        /// Reopens a closed bill through CancelClose. It is gated by the Close right, not by a
        /// right of its own.
        /// </summary>
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            int iHYear = 0, iHPeriod = 0;
            //检查是否在年月内
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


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
                MessageBox.Show("恢复失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 作废单据
        /// <summary>
        /// Voids the bill through Cancelltion. Once HDeleteMan shows a name, Sub_OperStatus
        /// disables edit, delete, check and save whatever the check and close state.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            int iHYear = 0, iHPeriod = 0;
            //检查是否在年月内
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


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
                MessageBox.Show("作废失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 恢复作废
        /// <summary>
        /// Reverses a void under the same Drop right that voiding uses, with the state rules in
        /// Fun_AllowAbandonCancelltionBill.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName) == false) return;

            string sError = "";
            int iHYear = 0, iHPeriod = 0;
            //检查是否在年月内
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return;
            }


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
                MessageBox.Show("作废失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region Button事件处理
        /// <summary>
        /// Each toolbar button maps to one Sub_ method. Whether a button can be clicked is decided
        /// in Sub_OperStatus, not checked in these handlers.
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
        /// <summary>
        /// The bool returned by Sub_SaveBill is dropped here; all feedback comes by message box.
        /// </summary>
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
        /// <summary>
        /// Closing the form runs HR_WorkInjuryBill_FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 操作状态控制 Sub_LrtextStatus
        /// <summary>
        /// 录入区域状态设置
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Disabling gbUp locks every header input at once. Grid cells are not blocked here but
            // by grdStatus and the CellBeginEdit check; the colour only signals the state.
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

        #region 复制单据
        /// <summary>
        /// Turns the shown bill into a new one in place: header and grid contents stay, a new bill
        /// number is drawn, and the audit labels are cleared. BillOld still points at the source
        /// bill, but the Add state sends the save through AddBill, so the source record is not
        /// modified.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();

            //单据编号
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
        #endregion

        #region 复制当前单
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion

        #region 初始化动作 timer1_Tick
        /// <summary>
        /// Runs once, because the designer starts the timer enabled and the first tick switches it
        /// off. Initial loading therefore happens after Load has linked the grids. Browse shows the
        /// bill the opener prepared; any other status opens a new bill and lays out the totals
        /// strip.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            Sub_ControlLocation();

            if (BillStatus == ClsPub.Enum_BillStatus.Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                //
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        #endregion

        #region 窗体关闭 HR_WorkInjuryBill_FormClosing
        /// <summary>
        /// The grid layout is saved on every close, whatever state the bill is in.
        /// </summary>
        private void HR_WorkInjuryBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 增加单据相关处理函数
        #region 增加单据
        /// <summary>
        /// 增加单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Without the edit right, nothing changes, including BillStatus. Otherwise both bill
            // objects are replaced and the status and toolbar are set before Sub_ClearBill
            // rebuilds the grid. A new number is then drawn for BillNew.BillType.
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false) return;

            BillNew = new ClsHR_WorkInjuryBill();
            BillOld = new ClsHR_WorkInjuryBill();

            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();

            Sub_ClearBill();
            //单据编号
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();


        }
        #endregion

        #region 更改窗体的各种状态　等级顺序很重要
        /// <summary>
        /// 根据BillStatus情况调整工具条上的使能态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Maps BillStatus to toolbar enablement, the header lock, grdStatus and the status
            // picture. Add and Edit set the same states: editing, row and save buttons on;
            // preview, navigation, check and copy off. The dropdown items for close, check and
            // void are not toggled here, so they can be used in every state and rely on their own
            // permission checks.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browse:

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

                    // In Browse, the checker and closer labels choose the stamp. No checker allows
                    // check, edit and delete. A checker without a closer allows only undoing the
                    // check and shows Checked.jpg. Anything else locks all of these and shows
                    // Closed.jpg. Image.FromFile throws if the picture is absent under
                    // AppPath/Pic.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }

                    // The void test runs after the check and close branches, so a filled
                    // HDeleteMan overrides their settings and replaces the stamp with Deleted.jpg.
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
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // Browse always locks the header and sets grdStatus false. That stops grid
                    // shortcut keys and lets CellBeginEdit block edits.
                    Sub_LrtextStatus(false);
                    grdStatus = false;

                    break;
                case ClsPub.Enum_BillStatus.Add:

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
                case ClsPub.Enum_BillStatus.Edit:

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
                default:
                    break;
            }
        }
        #endregion

        #region 保存前的提示 三步验证
        /// <summary>
        /// 保存前的提示
        /// </summary>
        private bool Sub_AllowSave()
        {
            // Three checks in order. First, an employee must be chosen; the ID sits in
            // txtHEmpID.Tag and is "0" when none is set. Second, the bill number must not belong
            // to another bill; the status and current HInterID are passed so that an edited bill
            // does not clash with its own number. Third, at least one row must be filled.
            if(ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // A row counts only when its certificate number is filled. A row with other values but
            // a blank certificate number is treated as empty here and is also skipped by the save
            // loop.
            bool bExist = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    bExist = true;
                    break;
                }
            }
            if (bExist == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }


            return true;
        }
        #endregion

        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            this.Sub_ClearBill();
            if (oEmp.GetInfoByID(this.BillOld.omodel.HEmpID))
            {
                this.txtHEmpID.Text = oEmp.omodel.HName;
                this.txtHEmpID.Tag = oEmp.omodel.HItemID.ToString();
            }
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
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
            int i = 0;
            foreach (Model.ClsHR_WorkInjuryBillSub model in this.BillOld.DetailColl)
            {
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[HCompNameCol].Value = model.HCompName;
                this.grdMain.Rows[i].Cells[HBookNoCol].Value = model.HBookNo;
                this.grdMain.Rows[i].Cells[HInjuryDateCol].Value = model.HInjuryDate;
                this.grdMain.Rows[i].Cells[HInjuryPartCol].Value = model.HInjuryPart;
                this.grdMain.Rows[i].Cells[HInjuryTypeCol].Value = model.HInjuryType;
                this.grdMain.Rows[i].Cells[HInjuryLevCol].Value = model.HInjuryLev;
                this.grdMain.Rows[i].Cells[HInjuryReasonCol].Value = model.HInjuryReason;
                this.grdMain.Rows[i].Cells[HDiagnoseCol].Value = model.HDiagnose;
                this.grdMain.Rows[i].Cells[HConclusionCol].Value = model.HConclusion;
                this.grdMain.Rows[i].Cells[HSafeLearnCol].Value = model.HSafeLearn;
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
                i++;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        #region 保存单据 从界面值赋予实体类
        private bool Sub_SaveBill()
        {
            ClsHR_WorkInjuryBillSub Model_Sub = new ClsHR_WorkInjuryBillSub();

            // Right and pay-period checks come first because the period result supplies HYear and
            // HPeriod. A fresh BillNew and the Sub_AllowSave checks follow, all before any control
            // value is copied into the model.
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false) return false;
            //检查是否在年月内
            string sError = "";
            int iHYear = 0;
            int iHPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sError) == false)
            {
                MessageBox.Show(sError, "提示");
                return false;
            }

            BillNew = new ClsHR_WorkInjuryBill();

            //先取得交点才开始返写
            lblCaption.Focus();

            // When validation fails, the form stays in Add or Edit with its entries intact, so the
            // user can correct them and save again.
            if (Sub_AllowSave() == false) return false;


            //保存单据时缓存之
            if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.Expand)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            //将所有控件值写入实体对象
            BillNew.omodel.HYear = iHYear;                                  //年份
            // Year and period are the values Fun_AllowYearPeriod_Pay derived from dtpHDate, so the
            // bill date alone decides which pay period the bill belongs to.
            BillNew.omodel.HPeriod = iHPeriod;                              //期间
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();              //单据编号
            BillNew.omodel.HDate = dtpHDate.Value;                          //单据日期
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();                //备注
            // The employee ID comes from the Tag set by the picker, not from the displayed name.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);

            // The detail list is rebuilt from the grid on every save, so rows removed from the
            // grid are not part of the saved bill.
            BillNew.DetailColl = new List<ClsHR_WorkInjuryBillSub>();
            //单身明细处理
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                //不能为空行录入
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HBookNoCol].Value) != "")
                {
                    //
                    ClsHR_WorkInjuryBillSub Model_Sub2 = new ClsHR_WorkInjuryBillSub();
                    // HEntryID is the grid position plus one, not a running count of saved rows.
                    // With rows 0 and 2 filled and row 1 blank, the saved entries get 1 and 3.
                    Model_Sub2.HEntryID = i + 1;
                    Model_Sub2.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    Model_Sub2.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    Model_Sub2.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    Model_Sub2.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    Model_Sub2.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    Model_Sub2.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    Model_Sub2.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    Model_Sub2.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    Model_Sub2.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    Model_Sub2.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    Model_Sub2.HCompName = ClsPub.isStrNull(grdMain.Rows[i].Cells [HCompNameCol].Value);
                    Model_Sub2.HBookNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HBookNoCol].Value);
                    // The injury date is stored as a short date string in the current culture's
                    // format, so any time part in the cell is dropped.
                    Model_Sub2.HInjuryDate = ClsPub.isDate(grdMain.Rows[i].Cells[HInjuryDateCol].Value).ToShortDateString();
                    Model_Sub2.HInjuryPart = ClsPub.isStrNull(grdMain.Rows[i].Cells[HInjuryPartCol].Value);
                    Model_Sub2.HInjuryType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HInjuryTypeCol].Value);
                    Model_Sub2.HInjuryLev = ClsPub.isStrNull(grdMain.Rows[i].Cells[HInjuryLevCol].Value);
                    Model_Sub2.HInjuryReason = ClsPub.isStrNull(grdMain.Rows[i].Cells[HInjuryReasonCol].Value);
                    Model_Sub2.HDiagnose = ClsPub.isStrNull(grdMain.Rows[i].Cells[HDiagnoseCol].Value);
                    Model_Sub2.HConclusion = ClsPub.isStrNull(grdMain.Rows[i].Cells[HConclusionCol].Value);
                    Model_Sub2.HSafeLearn = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSafeLearnCol].Value);

                    BillNew.DetailColl.Add(Model_Sub2);
                }
            }

            bool iResult;
            //保存更新
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                // Add inserts. Every other status, Edit included, updates the record whose
                // HInterID was copied from BillOld.
                iResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
                iResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);

            //保存成功后再次读取单据
            if (iResult == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!" + "单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes BillNew's HInterID and the bill is shown again.
                // After an edit, only the status returns to Browse, and the grid keeps the values
                // as typed.
                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                { BillStatus = ClsPub.Enum_BillStatus.Browse; }
                Sub_OperStatus();

                return true;
            }
            else
            {
                // On failure the status stays Add or Edit, so the entered data remain editable for
                // another try.
                MessageBox.Show("保存失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion

        #region 初始化表格 initGrid
        /// <summary>
        /// Rebuilds grdMain with 23 columns, then names and hides columns and registers the column
        /// lists with oSumGrid. Because every Sub_ClearBill calls this, each new or cleared bill
        /// starts from these settings.
        /// </summary>
        private void initGrid()
        {
            #region  公共起始作业 setheader取消SORT自动排序!
            grdMain.ColumnCount = 23;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            #endregion
            #region 列名
            grdMain.Columns[HCompNameCol].HeaderText = "受伤单位";
            grdMain.Columns[HBookNoCol].HeaderText = "工伤认定书编号";
            grdMain.Columns[HInjuryDateCol].HeaderText = "受伤日期";
            grdMain.Columns[HInjuryPartCol].HeaderText = "受伤部位";
            grdMain.Columns[HInjuryTypeCol].HeaderText = "工伤类型";
            grdMain.Columns[HInjuryLevCol].HeaderText = "伤残等级";
            grdMain.Columns[HInjuryReasonCol].HeaderText = "伤残原因";
            grdMain.Columns[HDiagnoseCol].HeaderText = "诊断结论";
            grdMain.Columns[HConclusionCol].HeaderText = "定论";
            grdMain.Columns[HSafeLearnCol].HeaderText = "受过何种安全教育";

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

            // HTagCol holds the "*" mark written by Sub_WriteInForm and stays hidden.
            grdMain.Columns[HTagCol].Visible = false;

            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;

            #endregion

            #region 设置SUM栏位

            // The constants are joined into a comma-separated index list, here
            // "2,3,4,5,6,7,8,9,10,11,12".
            string strSumCol = HCompNameCol.ToString() + "," +
                HBookNoCol.ToString() + "," +
                HInjuryDateCol.ToString() + "," +
                HInjuryPartCol.ToString() + "," +
                HInjuryTypeCol.ToString() + "," +
                HInjuryLevCol.ToString() + "," +
                HInjuryReasonCol.ToString() + "," +
                HDiagnoseCol.ToString() + "," +
                HConclusionCol.ToString() + "," +
                HSafeLearnCol.ToString() + "," +
                HRemarkCol.ToString();
            // The second list holds the single index 17, the position of HRelationQtyCol.
            string strBlockSumCol = "17";
            Xt_BaseBillFun.initGridLast(strSumCol, strBlockSumCol, oSumGrid);
            #endregion

            #region 列属性
            // Each row present when this loop runs gets its own combo cell with the ten disability
            // grades. A value in this column must match one of these strings exactly, or the
            // DataGridView raises a data error when it draws the cell.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewComboBoxCell dgvComboBoxCell = new DataGridViewComboBoxCell();
                dgvComboBoxCell.Items.Add("一级");
                dgvComboBoxCell.Items.Add("二级");
                dgvComboBoxCell.Items.Add("三级");
                dgvComboBoxCell.Items.Add("四级");
                dgvComboBoxCell.Items.Add("五级");
                dgvComboBoxCell.Items.Add("六级");
                dgvComboBoxCell.Items.Add("七级");
                dgvComboBoxCell.Items.Add("八级");
                dgvComboBoxCell.Items.Add("九级");
                dgvComboBoxCell.Items.Add("十级");
                grdMain.Rows[i].Cells[HInjuryLevCol] = dgvComboBoxCell;
            }
            #endregion
        }
        #endregion
        #endregion

        #region 单据合计
        /// <summary>
        /// 单据合计
        /// </summary>
        /// <param name="sRow">起始行</param>
        /// <param name="sTag">１－最后一行 ０-当前行</param>
        private void RowCount(int sRow, int sTag)
        {
        }
        #endregion

        #region 表格变更
        /// <summary>
        /// 表格内出现检查列值反馈信息
        /// </summary>
        /// <param name="oCell"></param>
        /// <returns></returns>
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for the certificate number column without touching oSumGrid. Any other
            // column clears EditStatus and returns true.
            int iRow = oCell.Row;
            int iCol = oCell.Col;

            if (iCol == HBookNoCol)
            {
                return false;
            }

            oSumGrid.EditStatus = false;
            return true;
        }
        #endregion

        #region 表格行检查反馈信息
        /// <summary>
        /// 表格行检查反馈信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {
            // Always returns true, so the row check in grdMain_CellLeave lets every row pass.
            Cell ocell = new Cell();
            int i = 0;

            return true;
        }
        #endregion

        #region 表格快捷键
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Shortcuts work only in Add and Edit, where grdStatus is true.
            if (grdStatus == false)
            {
                return;
            }
            // Marks the totals helper as being in an edit; CheckGridCell clears the flag again.
            oSumGrid.EditStatus = true;

            //处理Grid内快捷键升级为类Grid
            switch (sKeyCode)
            {
                // Key values are the Keys enum codes: 118 is F7 and 117 is F6.
                case 118:   //Ｆ７
                    switch (sCol)
                    {
                        case HInjuryDateCol:
                            // F7 in the injury date column opens the date selector for that cell.
                            // The chosen value is also copied into the open text box, because
                            // ending the edit writes the box's text back to the cell and would
                            // otherwise overwrite the pick.
                            BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HInjuryDateCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HInjuryDateCol].Value);
                            break;
                    }
                    break;
                case 117:   //Ｆ６
                    switch (sCol)
                    {
                    }
                    break;
            }
        }
        #endregion

        #region 是否空行 DataGirdView===>DataGirdViewRow
        /// <summary>
        /// 新增时自动去除最下端一行
        /// </summary>
        private bool IsNullRow(int Row)
        {
            //先检查最基本值
            if (ClsPub.isStrNull(grdMain.Rows[Row].Cells[HBookNoCol].Value) == "")
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 表格鼠标单击
        /// <summary>
        /// Cancels the edit whenever Xt_BaseBillFun.AllowEdit returns true for the current column,
        /// given grdStatus and oSumGrid. The column index comes from CurrentCell, not from the
        /// event arguments.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //处理不能修改的栏位禁止编辑
            int iCol = grdMain.CurrentCell.ColumnIndex;

            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 表格滚动
        /// <summary>
        /// Realigns the totals strip with the scrolled grid and redraws the current-row display.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            oSumGrid.DisplayCurRow();
        }
        #endregion

        #region 表格编辑完成
        /// <summary>
        /// Refreshes the totals, calls RowCount for the edited row, and detaches the key handler
        /// that was attached when editing began.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // DataGridView reuses the same editing control across cells. Without this removal,
                // each new edit would add another KeyDown handler and F7 would fire several times.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        #endregion

        #region 表格单元焦点离开事件
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In Browse, leaving a cell does nothing.
            if (grdStatus == false)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
                return;
            }
        }
        #endregion

        #region 表格列宽变更
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region 表格内出现编辑事件
        /// <summary>
        /// Only text-box cells get the shortcut handler. The combo cells of the grade column get
        /// none, so F7 and F6 do nothing there.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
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
        #endregion

        #region 表格内出现快捷键
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value with the current row and column; CurrentRow and CurrentCell
            // are set while a cell is being edited.
            Sub_GridKey(e.KeyValue,
                grdMain.CurrentRow.Index,
                grdMain.CurrentCell.ColumnIndex,
                EditingControl);
        }
        #endregion

        #region 表格行标题列宽变更
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #endregion

        #region 单据打印
        /// <summary>
        /// 预览工具
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            // Preview first asks for a template through Gy_OpenTmp, keyed by ModName and
            // ModCaption. Only an OK result loads that template into Report and opens the preview.
            Gy_OpenTmp mOpenTmp = new Gy_OpenTmp();
            mOpenTmp.sBillName = ModName;
            mOpenTmp.sBillModel = ModCaption;
            mOpenTmp.ShowDialog();
            //
            if (mOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(mOpenTmp.sOpenTmp);
                Report.PrintPreview(true);      //预览时显示打印按钮
            }
        }
        /// <summary>
        /// 预览工具数据和预览工具第二种方式：增加TAG=3的判断
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // Fills the header fields by name. The date goes out through DateTime.ToString, which
            // includes the time of day in the current culture's format.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
        }
        /// <summary>
        /// 预览工具第三种方式
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            // Copies the grid rows into the report through grdPrint, with mode 3.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 3);
        }
        #endregion

        #region 设置打印工具的属性
        /// <summary>
        ///设置打印工具的属性
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog only; its result is not used here.
            Gy_OpenTmp mOpenTmp = new Gy_OpenTmp();
            mOpenTmp.sBillName = ModName;
            mOpenTmp.sBillModel = ModCaption;
            mOpenTmp.ShowDialog();
        }
        #endregion

        #region 打印
        private void dy_Click(object sender, EventArgs e)
        {

            // Uses the same template selection as preview, then prints instead of previewing.
            Gy_OpenTmp mOpenTmp = new Gy_OpenTmp();
            mOpenTmp.sBillName = ModName;
            mOpenTmp.sBillModel = ModCaption;
            mOpenTmp.ShowDialog();
            //
            if (mOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(mOpenTmp.sOpenTmp);
                Report.Print(true);             //设置完打印机后就直接打印，不要显示打印对话框
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        #region 填充选单列表 FillSelectData
        /// <summary>
        /// 填充选单列表
        /// </summary>
        /// <param name="oList"></param>
        private void FillSelectData(List<BillSelect> oList)
        {
        }
        #endregion

        #region 写入表体 Sub_WriteInForm  填写HeadreadonlyFillinFS表头不让KEYDOWN进行操作
        /// <summary>
        /// Reads only row 0 of oTable, whatever its size, into the header employee and grid row i.
        /// The employee ID goes to the Tag, which is what the save reads. The grade text must match
        /// one of the combo items set in initGrid.
        /// </summary>
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {
            txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            txtHEmpID.Text = oTable.Rows[0]["职员"].ToString();

            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HCompNameCol].Value = oTable.Rows[0]["受伤单位"].ToString();
            grdMain.Rows[i].Cells[HBookNoCol].Value = oTable.Rows[0]["工伤认定书编号"].ToString();
            grdMain.Rows[i].Cells[HInjuryDateCol].Value = oTable.Rows[0]["受伤日期"].ToString();
            grdMain.Rows[i].Cells[HInjuryPartCol].Value = oTable.Rows[0]["受伤部位"].ToString();
            grdMain.Rows[i].Cells[HInjuryTypeCol].Value = oTable.Rows[0]["工伤类型"].ToString();
            grdMain.Rows[i].Cells[HInjuryLevCol].Value = oTable.Rows[0]["伤残等级"].ToString();
            grdMain.Rows[i].Cells[HInjuryReasonCol].Value = oTable.Rows[0]["伤残原因"].ToString();
            grdMain.Rows[i].Cells[HDiagnoseCol].Value = oTable.Rows[0]["诊断结论"].ToString();
            grdMain.Rows[i].Cells[HConclusionCol].Value = oTable.Rows[0]["定论"].ToString();
            grdMain.Rows[i].Cells[HSafeLearnCol].Value = oTable.Rows[0]["受过何种安全教育"].ToString();
        }
        #endregion

        #region 职员
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // On a pick, the name is shown and the ID is kept in Tag as text. On cancel, the name
            // is cleared, and the TextChanged handler then resets Tag to "0", so the save check
            // treats the employee as missing.
            DAL.ClsGy_Employee_View dv = new DAL.ClsGy_Employee_View();
            if (dv.RefreshView() == true)
            {
                txtHEmpID.Text = dv.oModel.HName;
                txtHEmpID.Tag = dv.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }
        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the name also resets the ID, so an empty name never passes as a chosen
            // employee.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }
        #endregion

        /// <summary>
        /// These dropdown items call the same methods as the toolbar; closing and reopening a bill
        /// are reachable only from here.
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

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits which grdMain columns are hidden for this form. HideGridView then
            // applies that setting using the form name and AppPath.
            Gy_GridView_Hide frmGy_GridView_Hide = new Gy_GridView_Hide();
            frmGy_GridView_Hide.KeyItem = this.Name;
            frmGy_GridView_Hide.oGrd = grdMain;
            frmGy_GridView_Hide.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
    }
}
