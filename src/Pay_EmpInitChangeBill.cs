/*
 * A Windows Forms editor for one adjustment bill: a header (number, date, group, department, text
 * fields) and a grid of detail rows, each holding a material, a process, an employee, hours, a
 * quantity and a rate. Toolbar and menu clicks are forwarded to Sub_ methods. Edit, delete, save,
 * check, close, drop and their reversals first pass Security_Log and the pay-period check, then a
 * matching Fun_Allow* gate, then call the data layer, and then reload through Sub_ShowBill.
 * BillOld holds the bill on screen, and its HInterID is the key for every reload and action.
 * BillNew is rebuilt from the controls on each save, and BillStatus drives Sub_OperStatus, which
 * turns buttons and editability on or off. timer1 fires once after Load and either shows a bill or
 * starts a new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PayM
{
    public partial class Pay_EmpInitChangeBill : Form
    {
        #region 窗体模块级变量

        /// <summary>
        /// Set to true after a successful save, check, uncheck, close, reopen, drop or undrop, and
        /// after any delete attempt whether or not it succeeded. Nothing in this form reads it or
        /// sets it back to false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Created again in Sub_AddBill and at the start of each save, so no header values or
        /// detail rows carry over between saves. On save it carries the header model and DetailColl
        /// to AddBill or ModifyBill. Its BillType is passed to CreateBillCode when a new bill
        /// number is generated.
        /// </summary>
        public DAL.ClsPay_EmpInitChangeBill BillNew = new DAL.ClsPay_EmpInitChangeBill();
        /// <summary>
        /// The bill currently on screen. omodel.HInterID is the key passed to ShowBill, DeleteBill,
        /// CheckBill and the other status calls. An empty instance is the starting point for
        /// GetFirstBill and GetLastBill. After a delete, Sub_DeleteBill reads an HInterID of 0 to
        /// mean that navigation found no neighbouring bill.
        /// </summary>
        public DAL.ClsPay_EmpInitChangeBill BillOld = new DAL.ClsPay_EmpInitChangeBill();
        /// <summary>
        /// Sub_OperStatus switches on this value to set the controls. Sub_SaveBill uses it to
        /// choose between AddBill and ModifyBill and to decide whose HInterID to keep. timer1_Tick
        /// reads it once to decide between showing a bill and starting a new one.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// Fixed column indexes into grdMain. initGrid sets ColumnCount to 25, so these run from 0
        /// to 24 and HEntryIDCol is the last column. Sub_ShowBill, Sub_SaveBill, Sub_WriteInForm,
        /// Sub_GridKey and ProcessCmdKey all address cells only through these constants, so
        /// changing one value moves the reads and writes together.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HProcIDCol = 5;
        public const short HProcNumberCol = 6;
        public const short HProcNameCol = 7;
        /// <summary>
        /// HEmpIDCol decides whether a row counts. IsNullRow tests it, Sub_SaveBill keeps only rows
        /// where it is non-zero, and the report fill receives it as well.
        /// </summary>
        public const short HEmpIDCol = 8;
        public const short HEmpNumberCol = 9;
        public const short HEmpNameCol = 10;
        public const short HTimesCol = 11;
        public const short HQtyCol = 12;
        public const short HEmpRateCol = 13;
        public const short HRemarkCol = 14;
        /// <summary>
        /// Columns 15 to 23 are written only when a stored bill is loaded and are read back on
        /// save. The F7 pickers, the Enter lookups and Sub_WriteInForm never set them, so rows
        /// entered by hand save the converted empty values.
        /// </summary>
        public const short HSourceInterIDCol = 15;
        public const short HSourceBillNoCol = 16;
        public const short HSourceEntryIDCol = 17;
        public const short HSourceBillTypeCol = 18;
        public const short HRelationQtyCol = 19;
        public const short HRelationMoneyCol = 20;
        public const short HCloseManCol = 21;
        public const short HEntryCloseDateCol = 22;
        public const short HCloseTypeCol = 23;
        public const short HEntryIDCol = 24;

        /// <summary>
        /// True only while BillStatus is New or Edit, as set by Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave return at once when it is false, and grdMain_CellBeginEdit passes it
        /// to AllowEdit.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// Links grdMain to the totals grid grdSum, with HSnoCol as the sequence column; Load wires
        /// it up. AddRow, DelRow, SetSumGrid and initGridLast work through it. Sub_ShowBill and
        /// FillSelectData raise Changelock while they fill rows and lower it before a single
        /// SetSumGrid call.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        /// <summary>
        /// Passed as sBillName to the print-template dialog in yl_Click, dy_Click and set_Click,
        /// together with ModCaption as sBillModel.
        /// </summary>
        public const string ModName = "2211";
        /// <summary>
        /// Used as the window title and the caption label in Load, and as the template dialog's
        /// sBillModel.
        /// </summary>
        public const string ModCaption = "期初结存调整单";
        public const string ModRightName = "Pay_EmpInitChangeBill";
        /// <summary>
        /// Right names checked by Security_Log. Edit gates add, edit and save; Check gates check
        /// and uncheck; Close gates close and reopen; Delete gates delete; Drop gates drop and
        /// undrop.
        /// </summary>
        public const string ModRightNameEdit = "Pay_EmpInitChangeBill_Edit";
        public const string ModRightNameCheck = "Pay_EmpInitChangeBill_Check";
        public const string ModRightNameClose = "Pay_EmpInitChangeBill_Close";
        public const string ModRightNameDelete = "Pay_EmpInitChangeBill_Delete";
        public const string ModRightNameDrop = "Pay_EmpInitChangeBill_Drop";
        public const string ModRightNameMoney = "Pay_EmpInitChangeBill_Money";
        public const string ModRightNameQty = "Pay_EmpInitChangeBill_Qty";
        #endregion

        /// <summary>
        /// Only builds the designer controls. The grid's columns are created later, when initGrid
        /// runs through Sub_ClearBill.
        /// </summary>
        public Pay_EmpInitChangeBill()
        {
            InitializeComponent();
        }

        #region 动作

        /// <summary>
        /// Resets the screen to a blank bill. The helper clears the controls in gbUp, the ten audit
        /// labels are reset with the current user shown as maker, and initGrid rebuilds grdMain,
        /// which drops every detail row. Sub_ShowBill and Sub_AddBill both call it before filling,
        /// so anything not set afterwards stays blank.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.initGrid();
        }

        /// <summary>
        /// Switches the displayed bill into Edit status. It runs the gates in this order: right,
        /// pay period, a fresh reload of BillOld, checker, status and the shared edit gate. Only
        /// after all of these pass do the controls unlock.
        /// </summary>
        private void Sub_EditBill()
        {
            #region 编辑前的检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            // Reloading by HInterID just before the tests means the checker and status are judged
            // on the stored data, not on what was on screen when the bill was shown.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sHReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // Any non-empty checker blocks the edit. Next, HBillStatus values above 1 are
            // rejected, so only 0 and 1 pass to the shared Fun_AllowEditBill test.
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许修改", "提示");
                return;
            }

            // Only the status and the controls change here; nothing is written yet. txtHBillNo is
            // disabled so an edited bill keeps its stored number. Sub_SaveBill later copies
            // BillOld's HInterID into BillNew for ModifyBill.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_Edit;
            this.Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHBillNo.Enabled = false;
            #endregion
        }

        /// <summary>
        /// Deletes the displayed bill after the same checks as an edit plus an OK/Cancel
        /// confirmation. On success the view moves to a neighbouring bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            #region 删除前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            // The bill is reloaded by its key so that the checker and status tests use stored
            // values.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sHReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            // As in editing, only HBillStatus 0 or 1 can pass; higher values stop here before the
            // shared delete gate runs.
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            #endregion

            // Sub_ClearBill is not called up front. Sub_Next needs the old number still in
            // txtHBillNo to find the bill after it.
            if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // BillOld is replaced with an empty instance, so HInterID stays 0 unless a lookup
                // fills it. Sub_Next searches after the deleted number; if that finds nothing,
                // Sub_Prev searches before it; if both fail, the screen is cleared. For example,
                // deleting the only bill leaves HInterID at 0 after both calls, so Sub_ClearBill
                // runs.
                this.BillOld = new DAL.ClsPay_EmpInitChangeBill();
                this.Sub_Next();
                if (this.BillOld.omodel.HInterID == 0)
                    this.Sub_Prev();
                if (this.BillOld.omodel.HInterID == 0)
                    this.Sub_ClearBill();
                // The status is forced back to Save after navigation so the toolbar shows viewing
                // mode, even when the screen was cleared.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save;
                this.Sub_OperStatus();
                return;
            }
        }
        #endregion

        #region 事件处理程序
        /// <summary>
        /// Stores grdMain's current column layout under the form's Name. FormClosing does the same,
        /// and mrlk_Click restores the default layout instead.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }


        /// <summary>
        /// Row insertion and removal go through the sum helper so grdSum stays aligned.
        /// Sub_OperStatus enables these buttons only in New or Edit status.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Acts only in New or Edit status. After confirmation the edits are discarded by jumping
        /// to the first stored bill through Sub_First, not back to the bill that was being edited.
        /// When no bill exists, Sub_First falls through to Sub_AddBill.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_New || this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    this.Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray underline beneath each of the ten audit labels. The Graphics
        /// object comes from panel2, so the label coordinates, which are relative to panel2, line
        /// up directly. The pen and the Graphics object are disposed after drawing, and the lines
        /// are drawn again on every Paint of the form.
        /// </summary>
        private void Pay_EmpInitChangeBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Binds the sum helper to grdMain and grdSum with HSnoCol as the sequence column, and sets
        /// the captions. No bill is loaded here; timer1_Tick does that after Load returns.
        /// </summary>
        private void Pay_EmpInitChangeBill_Load(object sender, EventArgs e)
        {
            this.oSumGrid.NoCol = HSnoCol;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

        }

        /// <summary>
        /// Starts from an empty BillOld so that GetFirstBill can fill it. If no stored bill exists,
        /// it falls through to Sub_AddBill, so the form never stays on an empty view after
        /// Sub_First.
        /// </summary>
        private void Sub_First()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save;
            this.BillOld = new DAL.ClsPay_EmpInitChangeBill();
            if (this.BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Keeps the current BillOld and looks for the bill before the number shown in txtHBillNo.
        /// When none is found nothing is redrawn, but the status is still set to Save.
        /// Sub_DeleteBill reads BillOld.omodel.HInterID afterwards to see whether anything was
        /// found.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save;
            if (this.BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Works like Sub_Prev but searches after the number in txtHBillNo. After a delete it runs
        /// first, on an empty BillOld.
        /// </summary>
        private void Sub_Next()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save;
            if (this.BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, a failed GetLastBill leaves the screen as it was and does not start a
        /// new bill.
        /// </summary>
        private void Sub_Last()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save;
            this.BillOld = new DAL.ClsPay_EmpInitChangeBill();
            if (this.BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the displayed bill after the right, period and Fun_AllowCheckBill gates. BillOld
        /// is not reloaded first, so the gate judges the instance currently held. On success
        /// Sub_ShowBill reloads the bill, and its final Sub_OperStatus call switches to the Checked
        /// stamp once a checker is shown.
        /// </summary>
        private void Sub_CheckBill()
        {
            #region 审核前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld,ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许审核", "提示");
                return;
            }
            #endregion
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a check. It uses the Check right, not a separate one, and a successful call
        /// reloads the bill so that the Save branch of Sub_OperStatus re-enables check, edit and
        /// delete when the checker is empty.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            #region 反审核前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许反审核", "提示");
                return;
            }
            #endregion
            if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closes the displayed bill under the Close right. After the reload, a non-empty close
        /// label together with a checker sends Sub_OperStatus to the branch with the Closed stamp,
        /// where check, uncheck, edit and delete are all off.
        /// </summary>
        private void Sub_CloseBill()
        {
            #region 关闭前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许关闭", "提示");
                return;
            }
            #endregion
            if (this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill. It shares the Close right with Sub_CloseBill and goes through its
        /// own Fun_AllowCancelBill gate before calling CancelClose.
        /// </summary>
        private void Sub_Cancel()
        {
            #region 反关闭前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许恢复", "提示");
                return;
            }
            #endregion
            if (this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Drops the displayed bill under the Drop right. After Sub_ShowBill refreshes the audit
        /// labels, a non-empty txtHDeleteMan makes Sub_OperStatus turn off editing and checking and
        /// show the Deleted stamp.
        /// </summary>
        private void Sub_Cancelltion()
        {
            #region 作废前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许作废", "提示");
                return;
            }
            #endregion
            if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }

            return;
        }

        /// <summary>
        /// Restores a dropped bill through Fun_AllowAbandonCancelltionBill and AbandonCancelltion.
        /// A successful call reloads the bill so the stamp and buttons follow the new audit labels.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            #region 反作废前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return;
            }

            string sHReturn = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref sHReturn))
            {
                MessageBox.Show(sHReturn + "，不允许恢复正常", "提示");

                return;
            }
            #endregion

            if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }

            return;
        }

        #endregion

        #region 按钮事件
        /// <summary>
        /// The toolbar handlers below only forward to the Sub_ methods. Which actions are actually
        /// possible in each state is controlled by the Enabled flags set in Sub_OperStatus.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            this.Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            this.Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            this.Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            this.Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            this.Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            this.Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            this.Sub_Last();
        }

        /// <summary>
        /// Closing the form raises FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 控件属性

        /// <summary>
        /// Toggles the whole header group box and the grid background colour together. Whether grid
        /// cells accept edits is tracked separately by grdStatus, which Sub_OperStatus sets right
        /// after each call.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Assigns the new stamp before disposing the old one, so the PictureBox never holds a
        /// disposed image. Repeated status changes therefore do not keep each file-loaded image
        /// alive.
        /// </summary>
        private void Sub_SetPic(Image oImage)
        {
            Image oOld = this.pic1.Image;
            this.pic1.Image = oImage;
            if (oOld != null)
                oOld.Dispose();
        }

        /// <summary>
        /// Turns the shown bill into a new one without clearing the header or the grid. The status
        /// becomes New, a fresh number is generated, and the audit labels are reset. BillOld is
        /// left untouched, but Sub_SaveBill sees New status and calls AddBill, so the copy is
        /// stored as a separate bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_New;
            this.Sub_OperStatus();

            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo,true);

            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            //显示隐藏单据操作人
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
        }
        private void fz_Click(object sender, EventArgs e)
        {
            this.Sub_CopyBill();

        }

        /// <summary>
        /// The timer disables itself first, so this body runs only once, after Load has bound
        /// oSumGrid. If BillStatus is Save, which a caller can set before opening the form, the
        /// bill identified by BillOld is shown; any other status starts a new bill and then sizes
        /// the totals grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            this.Sub_ControlLocation();
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save)
            {//说明是从外部傳來的單據ID
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        /// <summary>
        /// Sets the status to New and stores the grid's column layout under the form's Name, the
        /// same call bclk_Click makes.
        /// </summary>
        private void Pay_EmpInitChangeBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_New;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Replaces both bill objects so that no HInterID or detail rows survive from the previous
        /// bill, switches to New, clears the screen, and only then generates a bill number. The
        /// number box is enabled and focused for input, since Sub_EditBill may have disabled it
        /// earlier.
        /// </summary>
        private void Sub_AddBill()
        {
            #region 新建前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            #endregion

            this.BillNew = new DAL.ClsPay_EmpInitChangeBill();
            this.BillOld = new DAL.ClsPay_EmpInitChangeBill();

            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_New;
            this.Sub_OperStatus();
            this.Sub_ClearBill();


            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(this.BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo,true);

            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus onto the toolbar buttons, the header and grid editability, and the
        /// status stamp. New and Edit set the same controls: navigation, print preview, add, edit,
        /// delete, check and copy off; row add/delete, save and abandon on.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                // In viewing mode the stamp and the allowed actions follow the audit labels. With
                // an empty checker, check, edit and delete are allowed and no stamp is shown. With
                // a checker but no close label, only uncheck is allowed and the Checked image
                // appears. Every other case is treated as closed, with everything off and the
                // Closed image shown.
                case Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save:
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
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        // The stamp images are read from a Pic folder under AppPath.
                        // Image.FromFile throws if the file is absent, which would end this method
                        // before the later settings run.
                        this.Sub_SetPic(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        this.Sub_SetPic(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // A non-empty delete label overrides the three-way choice above. It turns off
                    // edit, delete, row buttons, save, abandon, check and uncheck, and replaces
                    // any Checked or Closed stamp with the Deleted one.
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
                        this.Sub_SetPic(Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Viewing mode always locks the header and marks the grid non-editable,
                    // whatever the stamp.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_New:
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

                    Sub_LrtextStatus(true);
                    grdStatus = true;

                    fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_Edit:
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

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }


        }

        /// <summary>
        /// Pre-save validation in order: group, department, bill-number uniqueness, then at least
        /// one detail row. The first failing test shows its message and returns false, so later
        /// tests do not run.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // The group and department IDs live in the text boxes' Tag as strings. Clearing the
            // text resets the Tag to "0" through the TextChanged handlers, which this test then
            // rejects.
            if (Pub_Class.ClsPub.isLong(txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }

            // The status and BillOld's HInterID are passed along with the number so the store can
            // tell a new bill from an edit of an existing one.
            if (this.BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            bool iOper = false;
            // Stops at the first row whose employee ID is set, since IsNullRow checks only
            // HEmpIDCol; rows holding just a material or a quantity do not count.
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!this.IsNullRow(i))
                {
                    iOper = true;
                    break;
                }
            }
            if (!iOper)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        //显示单据
        public void Sub_ShowBill()
        {
            // Reloads BillOld by its HInterID and repaints the whole screen from it. If the reload
            // fails, the message is shown and nothing on screen is touched. Sub_ClearBill runs
            // only after a successful load.
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Changelock stays raised while the rows are written and is lowered just before the
            // one SetSumGrid call at the end.
            this.oSumGrid.Changelock = true;
            this.Sub_ClearBill();
            //单据-->界面
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            // Group and department names come from their own views. When GetInfoByID fails, the
            // box is not assigned here, so it keeps whatever Sub_ClearBill left.
            if (oGroup.GetInfoByID(this.BillOld.omodel.HGroupID))
            {
                this.txtHGroupID.Text = oGroup.omodel.HName;
                this.txtHGroupID.Tag = oGroup.omodel.HItemID.ToString();
            }
            if (oDept.GetInfoByID(this.BillOld.omodel.HDeptID))
            {
                this.txtHDeptID.Text = oDept.omodel.HName;
                this.txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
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
            //明细
            int i = 0;
            // Details are written in DetailColl order from row 0. A row is appended when i reaches
            // the grid's last index, so one spare row always follows the data once growth starts.
            // For example, with 3 rows, details 0 and 1 use rows 0 and 1; at i = 2 a row is added
            // and filled, leaving row 3 empty.
            foreach (Model.ClsPay_EmpInitChangeBillSub oSub in this.BillOld.DetailColl)
            {
                if (i >= this.grdMain.RowCount - 1)
                {
                    this.grdMain.Rows.Add();
                }
                DataGridViewRow oRow = this.grdMain.Rows[i];
                // The "*" tag marks the row as filled. The IDs go to hidden columns, while the
                // number and name shown beside them come from lookups that are skipped when
                // GetInfoByID fails.
                oRow.Cells[HTagCol].Value = "*";
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID;
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMater.omodel.HName;
                }
                oRow.Cells[HProcIDCol].Value = oSub.HProcID;
                if (oProc.GetInfoByID(oSub.HProcID))
                {
                    oRow.Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                    oRow.Cells[HProcNameCol].Value = oProc.omodel.HName;
                }
                oRow.Cells[HEmpIDCol].Value = oSub.HEmpID;
                if (oEmp.GetInfoByID(oSub.HEmpID))
                {
                    oRow.Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    oRow.Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
                oRow.Cells[HTimesCol].Value = oSub.HTimes;
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HEmpRateCol].Value = oSub.HEmpRate;
                oRow.Cells[HRemarkCol].Value = oSub.HRemark;
                oRow.Cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                oRow.Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                oRow.Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oRow.Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oRow.Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                oRow.Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oRow.Cells[HCloseManCol].Value = oSub.HCloseMan;
                oRow.Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate;
                oRow.Cells[HCloseTypeCol].Value = oSub.HCloseType;
                i++;
            }
            // The lock is released before SetSumGrid so the totals are recomputed once over all
            // filled rows.
            this.oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            //状态图章随审核、关闭、作废人显示
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Saves the screen as a bill. It checks the right and the period, rebuilds BillNew from
        /// the header and grid, calls AddBill for New or ModifyBill otherwise, and then moves to
        /// viewing mode. It returns false on any failed gate or store error.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsPay_EmpInitChangeBillSub oModelSub = new Model.ClsPay_EmpInitChangeBillSub();

            #region 动作

            #region 保存前检查
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return false;
            }

            string sMsg = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示");
                return false;
            }
            // BillNew is recreated so a failed earlier save cannot leave stale details. Moving
            // focus to the caption label takes it out of grdMain, so a cell still being edited is
            // committed before its value is read.
            this.BillNew = new DAL.ClsPay_EmpInitChangeBill();
            this.lblCaption.Focus();
            if (!this.Sub_AllowSave())
                return false;

            // An edit keeps BillOld's HInterID for ModifyBill. A new bill keeps the fresh model's
            // default, and AddBill sets the stored ID that is read back after success.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_Edit)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_Copy)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            // The year and period are those returned by Fun_AllowYearPeriod_Pay for the bill date,
            // not separate inputs.
            this.BillNew.omodel.HYear = iYear;
            this.BillNew.omodel.HPeriod = iPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            this.BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(this.txtHGroupID.Tag);
            this.BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag);
            this.BillNew.omodel.HExplanation = this.txtHExplanation.Text.Trim();
            this.BillNew.omodel.HInnerBillNo = this.txtHInnerBillNo.Text.Trim();
            #endregion
            //单据表身部分
            this.BillNew.DetailColl = new List<Model.ClsPay_EmpInitChangeBillSub>();
            // Each row with a non-zero employee ID becomes one detail, and other rows are skipped.
            // HEntryID is the grid position plus 1, so gaps are kept: with only rows 0 and 2
            // filled, the saved entry IDs are 1 and 3.
            for (int i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {

                    #region 表体信息
                    oModelSub = new Model.ClsPay_EmpInitChangeBillSub();

                    #region 适合根据Grid定位的字段
                    oModelSub.HEntryID = i + 1;
                    oModelSub.HRemark = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oModelSub.HSourceInterID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oModelSub.HSourceEntryID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oModelSub.HSourceBillType = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oModelSub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oModelSub.HRelationQty = Pub_Class.ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oModelSub.HRelationMoney = Pub_Class.ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oModelSub.HCloseMan = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oModelSub.HEntryCloseDate = Pub_Class.ClsPub.isDate(this.grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oModelSub.HCloseType = Pub_Class.ClsPub.isBool(this.grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    #endregion

                    #region Grid定制字段
                    oModelSub.HMaterID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oModelSub.HProcID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[HProcIDCol].Value);
                    oModelSub.HEmpID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    oModelSub.HQty = Pub_Class.ClsPub.isDoule(this.grdMain.Rows[i].Cells[HQtyCol].Value);
                    oModelSub.HTimes = Pub_Class.ClsPub.isDoule(this.grdMain.Rows[i].Cells[HTimesCol].Value);
                    oModelSub.HEmpRate = Pub_Class.ClsPub.isSingle(this.grdMain.Rows[i].Cells[HEmpRateCol].Value);
                    #endregion

                    this.BillNew.DetailColl.Add(oModelSub);
                    #endregion
                }
            }

            #region 保存语句
            bool sReturn = false;
            // New status adds a bill. Every other status, including Edit, modifies the bill keyed
            // by BillNew's HInterID.
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_New)
            {
                sReturn = this.BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                sReturn = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            if (sReturn)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the new HInterID and Sub_ShowBill reloads the stored
                // bill, so the audit labels and lookups refresh. After an edit only the status
                // changes, and the grid stays exactly as it was typed.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_New)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.enum_BillsTatus_Edit)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_BillStatus_Save;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            #endregion

            #endregion

        }


        #region Grid处理

        /// <summary>
        /// Rebuilds grdMain as 25 columns with headers, hiding the tag, entry and three ID columns.
        /// The column layout saved for this form is applied first through initGridFst, and the sum
        /// helper is set up last.
        /// </summary>
        private void initGrid()
        {
            this.grdMain.ColumnCount = 25;

            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            this.grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            this.grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            this.grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            this.grdMain.Columns[HProcIDCol].HeaderText = "工序ID";
            this.grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            this.grdMain.Columns[HProcNameCol].HeaderText = "工序名称";
            this.grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            this.grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            this.grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            this.grdMain.Columns[HEmpRateCol].HeaderText = "职员系数";
            this.grdMain.Columns[HTimesCol].HeaderText = "工时";
            this.grdMain.Columns[HQtyCol].HeaderText = "调整数量";
            this.grdMain.Columns[HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            this.grdMain.Columns[HTagCol].Visible = false;
            this.grdMain.Columns[HEmpIDCol].Visible = false;
            this.grdMain.Columns[HMaterIDCol].Visible = false;
            this.grdMain.Columns[HProcIDCol].Visible = false;
            this.grdMain.Columns[HEntryIDCol].Visible = false;

            // Each short index is converted to text before it is joined, so sFlds becomes
            // "9,3,6,11,13,12,14": the employee, material and process number columns, then hours,
            // rate, quantity and remark.
            string sFlds = HEmpNumberCol + "," +
                HMaterNumberCol + "," +
                HProcNumberCol + "," +
                HTimesCol + "," +
                HEmpRateCol + "," +
                HQtyCol + "," +
                HRemarkCol;
            string sTxts = "";
            DBUtility.Xt_BaseBillFun.initGridLast(sFlds, sTxts, this.oSumGrid);
            #region 增加 CheckBox 列
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell aCell = new DataGridViewCheckBoxCell();
                aCell.ThreeState = false;
                aCell.Value = 0;
                aCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            #endregion

        }

        private void RowCount(int sRow, int sTag)
        {
            double dQty = 0.0;
            double dMoney = 0.0;
            if (sTag == 0)
            {
                dQty = 0;
            }
            else
            {
            }
        }

        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;
            this.oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int Col = 0;
            return true;
        }

        /// <summary>
        /// Handles keys from the grid's text editor while the bill is editable. F7 on the employee,
        /// material or process number column opens that picker. A confirmed pick fills the ID,
        /// number and name (and the employee rate); a cancel or a failed lookup resets them to an
        /// ID of 0 with blank text.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            #region 查看条件配置

            DAL.ClsGy_Employee_View oEmpView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Shifts_View oShiftView = new DAL.ClsGy_Shifts_View();
            DAL.ClsGy_WorkType_View oWorkTypeView = new DAL.ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oPrjView = new DAL.ClsGy_ClassTimePrj_View();
            DAL.ClsGy_Process_View oProcView = new DAL.ClsGy_Process_View();
            DAL.ClsGy_Material_View oMaterView = new DAL.ClsGy_Material_View();

            #endregion

            if (this.grdStatus == false)
                return;
            // EditStatus is raised before the key is dispatched, and CheckGridCell lowers it
            // again.
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                #region 全局：F7基础资料查看
                case (int)System.Windows.Forms.Keys.F7:
                    switch (sCol)
                    {
                        //表单
                        case HEmpNumberCol://职员
                            oEmpView.WherePart = "";
                            if (oEmpView.RefreshView())
                            {
                                if (oEmpView.GetInfoByID(oEmpView.oModel.HItemID))
                                {
                                    this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value = ((Model.ClsGy_Base_Model)oEmpView.omodel).HItemID.ToString();
                                    this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = ((Model.ClsGy_Base_Model)oEmpView.omodel).HNumber;
                                    this.grdMain.Rows[sRow].Cells[HEmpNameCol].Value = ((Model.ClsGy_Base_Model)oEmpView.omodel).HName;
                                    this.grdMain.Rows[sRow].Cells[HEmpRateCol].Value = oEmpView.omodel.HEmpRate.ToString();
                                    // The editor text is set to the picked number because the
                                    // editor's text is what the grid writes into the cell when the
                                    // edit ends; otherwise the typed text would replace the
                                    // number.
                                    oEdit.Text = ((Model.ClsGy_Base_Model)oEmpView.omodel).HNumber;
                                }
                                else
                                {
                                    this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;
                                }
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;
                            }
                            break;
                        case HMaterNumberCol:
                            oMaterView.WherePart = "";
                            if (oMaterView.RefreshView())
                            {
                                if (oMaterView.GetInfoByID(((Model.ClsGy_Base_Model)oMaterView.omodel).HItemID))
                                {
                                    this.grdMain.Rows[sRow].Cells[HMaterIDCol].Value = ((Model.ClsGy_Base_Model)oMaterView.omodel).HItemID.ToString();
                                    this.grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = ((Model.ClsGy_Base_Model)oMaterView.omodel).HNumber;
                                    this.grdMain.Rows[sRow].Cells[HMaterNameCol].Value = ((Model.ClsGy_Base_Model)oMaterView.omodel).HName;
                                    oEdit.Text = ((Model.ClsGy_Base_Model)oMaterView.omodel).HNumber;
                                }
                                else
                                {
                                    this.grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                }
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                            }
                            break;
                        case HProcNumberCol:
                            oProcView.WherePart = "";
                            if (oProcView.RefreshView())
                            {
                                if (oProcView.GetInfoByID(oProcView.oModel.HItemID))
                                {
                                    this.grdMain.Rows[sRow].Cells[HProcIDCol].Value = ((Model.ClsGy_Base_Model)oProcView.omodel).HItemID.ToString();
                                    this.grdMain.Rows[sRow].Cells[HProcNumberCol].Value = ((Model.ClsGy_Base_Model)oProcView.omodel).HNumber;
                                    this.grdMain.Rows[sRow].Cells[HProcNameCol].Value = ((Model.ClsGy_Base_Model)oProcView.omodel).HName;
                                    oEdit.Text = ((Model.ClsGy_Base_Model)oProcView.omodel).HNumber;
                                }
                                else
                                {
                                    this.grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                    this.grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                                }
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                this.grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                this.grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }
                            break;
                    }
                    break;
                case (int)System.Windows.Forms.Keys.F6:
                    int iBillTypeid;
                    switch (sCol)
                    {
                        default:
                            iBillTypeid = sCol;
                            break;
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// A row counts as empty by HEmpIDCol alone, the same column Sub_SaveBill uses to pick rows
        /// to save.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, this.grdMain);
        }
        /// <summary>
        /// AllowEdit receives the edit flag, the sum helper and the current column index; when it
        /// returns true the edit is cancelled.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCurCol = this.grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCurCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Scrolling realigns grdSum under grdMain and refreshes the helper's current-row display.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// The grid reuses its text editing control across cells, and EditingControlShowing adds a
        /// KeyDown handler every time it is shown. Removing the handler here keeps one keypress
        /// from running Sub_GridKey once for every earlier edit.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            RowCount(e.RowIndex, 0);
            //remove handle of previous editing control
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this.grdStatus == false)
                return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);

            if (!CheckGridRow(this.oSumGrid.OldCell.Row))
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// Only text-box editors are hooked. The reference is kept so that CellEndEdit can detach
        /// the same handler and ProcessCmdKey can read the typed text.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                if ((e.Control is DataGridViewTextBoxEditingControl))
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private DataGridViewTextBoxEditingControl EditingControl;//编辑控件
        /// <summary>
        /// Passes the raw key value and the current cell position, so the F7 branch in Sub_GridKey
        /// decides by column index.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            this.Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        #endregion

        #region 帮助调用

        #endregion

        #region 绘制单据
        /// <summary>
        /// Opens the template dialog for this bill type and, when it is confirmed, loads the chosen
        /// template and shows a print preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.enum_OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills the report's header fields by name from the controls on screen, not from BillOld,
        /// so unsaved edits are printed too. The field names must exist in the chosen template.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        /// <summary>
        /// Detail records come from grdMain through the hidden grdPrint, with HEmpIDCol passed as
        /// the column that marks a filled row elsewhere in this form.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);
        }
        #endregion

        /// <summary>
        /// Opens the template dialog only; nothing is printed or previewed afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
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
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.enum_OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// A new report object is built for each print or preview, so the two event handlers are
        /// attached once to that instance and never stacked on an earlier one.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        #region 调用前界面

        /// <summary>
        /// Rebuilds the grid from selected source entries. For each entry of the listed bill type,
        /// a row is appended and filled from the first row of a view query on that entry's main and
        /// sub IDs, and the totals are recomputed once at the end.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet ds;
            SQLHelper.ClsCN oCon = new SQLHelper.ClsCN();
            this.oSumGrid.Changelock = true;
            this.initGrid();
            int iCurRow = -1;
            foreach (DBUtility.BillSelect oModel in oList)
            {
                iCurRow = iCurRow + 1;
                if (oModel.BillType == "3708")
                {
                    this.grdMain.Rows.Add();
                    // DoEvents runs between the row add and the query so the window keeps
                    // repainting during long selections.
                    Application.DoEvents();
                    ds = oCon.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + oModel.BillMainID.ToString() + " and hsubid=" + oModel.BillSubID.ToString(), "h_v_Sc_ICMOSortBillList_Source");
                    this.Sub_WriteInForm(ds.Tables[0], iCurRow);
                    Application.DoEvents();
                }
            }
            this.oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// Reads only the first row of the table; an empty table makes Rows[0] throw. Every call
        /// also overwrites the header department, so when several entries are loaded the last one's
        /// department remains.
        /// </summary>
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {
            this.txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            this.txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            this.grdMain.Rows[i].Cells[HTagCol].Value = "*";
            this.grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            this.grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            this.grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            this.grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["HProcID"].ToString();
            this.grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            this.grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            this.grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            this.grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            this.grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            this.grdMain.Rows[i].Cells[HTimesCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["工时"]);
            this.grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["调整数量"]);
            this.grdMain.Rows[i].Cells[HEmpRateCol].Value = Pub_Class.ClsPub.isSingle(oTable.Rows[0]["职员系数"]);
        }
        #endregion

        /// <summary>
        /// Opens the group picker. On a pick, the name goes to Text and the ID to Tag. On a cancel
        /// only Text is cleared, and txtHGroupID_TextChanged then resets Tag to "0".
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oFrm = new DAL.ClsGy_Group_View();
            if (oFrm.RefreshView())
            {
                this.txtHGroupID.Text = oFrm.oModel.HName;
                this.txtHGroupID.Tag = oFrm.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// Rebuilds the grid with one row per employee of the selected group, copying ID, name,
        /// number and rate. It asks before overwriting only when row 0 already holds an employee.
        /// </summary>
        private void Sub_LoadEmployee()
        {
            if (Pub_Class.ClsPub.isLong(grdMain.Rows[0].Cells[HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }
            DAL.ClsGy_Employee_View oEmpView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_WorkType_View oTypeView = new DAL.ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oPrjView = new DAL.ClsGy_ClassTimePrj_View();
            this.initGrid();
            int row = 0;
            if (oEmpView.GetInfoByGroup(Pub_Class.ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (Model.ClsGy_Employee_Model oModel in oEmpView.oEmpList)
                {
                    this.grdMain.Rows[row].Cells[HTagCol].Value = "*";
                    grdMain.Rows[row].Cells[HEmpIDCol].Value = oModel.HItemID.ToString();
                    grdMain.Rows[row].Cells[HEmpNameCol].Value = oModel.HName;
                    grdMain.Rows[row].Cells[HEmpNumberCol].Value = oModel.HNumber;
                    grdMain.Rows[row].Cells[HEmpRateCol].Value = oModel.HEmpRate.ToString();
                    if(oPrjView.GetInfoByID(oModel.HCTPrjID))
                    {
                    }
                    if (oTypeView.GetInfoByID(oModel.HWorkTypeID))
                    {
                    }
                    row++;
                }
            }
        }

        /// <summary>
        /// Only clearing the text resets the ID. Typing another name keeps the previous Tag until a
        /// picker, an Enter lookup or Sub_ShowBill sets a new one.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHGroupID.Text.Trim() == "")
            {
                this.txtHGroupID.Tag = "0";
            }
        }

        /// <summary>
        /// Same flow as the group picker: a pick sets name and ID, and a cancel clears the text,
        /// which resets Tag to "0" through TextChanged.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View oFrm = new DAL.ClsGy_Department_View();
            if (oFrm.RefreshView())
            {
                this.txtHDeptID.Text = oFrm.oModel.HName;
                this.txtHDeptID.Tag = oFrm.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }

        /// <summary>
        /// The menu items call the same Sub_ methods as the toolbar, so the same rights and gates
        /// apply.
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
        /// After the hide-columns dialog closes, the saved hidden-column settings for this form are
        /// applied to grdMain from AppPath.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oFrm = new BLL.Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = this.grdMain;
            oFrm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(this.grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        /// <summary>
        /// Enter computes a position from the form, P1, gbUp and the text box through SetXY and
        /// opens the department drop-down there.
        /// </summary>
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHDeptID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextByDept(this.txtHDeptID, iX, iY);
            }
        }

        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHGroupID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextByGroup(this.txtHGroupID, iX, iY);
            }
        }
        #region 处理回车键

        private bool enterkey = false; //是否是回车键
        //处理Grid对回车键的响应,
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Enter while a grid cell is in edit mode is taken over here. In columns other than
            // the three number columns it is swallowed, so the grid's default Enter move does not
            // happen. In a number column the typed text is committed, looked up through a
            // drop-down, and the picked ID is re-read to fill the number and name.
            enterkey = false;
            if (keyData == System.Windows.Forms.Keys.Return)
            {
                if (this.grdMain.IsCurrentCellInEditMode)
                {
                    enterkey = true;
                    if (grdMain.CurrentCell.RowIndex == grdMain.Rows.Count - 1)
                    {
                    }
                    else
                    {
                    }

                    if (grdMain.CurrentCell.ColumnIndex != HMaterNumberCol && grdMain.CurrentCell.ColumnIndex != HProcNumberCol && grdMain.CurrentCell.ColumnIndex != HEmpNumberCol)
                        return true;

                    // Builds the popup offset by starting at 40 and adding the heights of
                    // displayed rows from the current row down to row 1, and the widths of
                    // displayed columns from the current column down to column 1. For example, at
                    // row 2 with rows 1 and 2 displayed at 23 pixels each, y = 40 + 46 = 86.
                    int y = 40;
                    int x = 40;
                    for (int j = this.grdMain.CurrentCell.RowIndex; j > 0; j--)
                        if (grdMain.Rows[j].Displayed)
                            y += grdMain.Rows[j].Height;

                    for (int j = this.grdMain.CurrentCell.ColumnIndex; j > 0; j--)
                        if (grdMain.Columns[j].Displayed)
                            x += grdMain.Columns[j].Width;

                    // y1 holds the horizontal screen offset and x1 the vertical one (with 35 more
                    // added). They are passed to the drop-down helpers in that order.
                    int y1 = this.Location.X + this.grdMain.Location.X + x;
                    int x1 = this.Location.Y + this.grdMain.Location.Y + y + 35;

                    // The editor text is copied into the cell first, because the lookup text is
                    // read back from the cell value.
                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                    string sSqlTmp = Pub_Class.ClsPub.isStrNull(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value);
                    if (grdMain.CurrentCell.ColumnIndex == HMaterNumberCol)
                    {
                        BLL.ClsBaseDownSelect.SetGridByMater(grdMain, sSqlTmp, grdMain.CurrentRow.Index, HMaterIDCol, y1, x1);
                        // A non-zero ID after the drop-down means a pick was made. The number and
                        // name are reloaded from the material view, and the editor text is set to
                        // the number so ending the edit keeps it.
                        if (Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value) != 0)
                        {
                            DAL.ClsGy_Material_View oView = new DAL.ClsGy_Material_View();
                            if (oView.GetInfoByID(Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value)))
                            {
                                this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HMaterNumberCol].Value = oView.omodel.HNumber;
                                this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HMaterNameCol].Value = oView.omodel.HName;
                                EditingControl.Text = this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                            }
                        }
                    }
                    else if (grdMain.CurrentCell.ColumnIndex == HProcNumberCol)
                    {
                        BLL.ClsBaseDownSelect.SetGridByProc(grdMain, sSqlTmp, grdMain.CurrentRow.Index, HProcIDCol, y1, x1);
                        // Same pattern for processes: a non-zero process ID triggers a reload of
                        // the number and name into the row and the editor.
                        if (Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcIDCol].Value) != 0)
                        {
                            DAL.ClsGy_Process_View oView = new DAL.ClsGy_Process_View();
                            if (oView.GetInfoByID(Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcIDCol].Value)))
                            {
                                this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcNumberCol].Value = oView.omodel.HNumber;
                                this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HProcNameCol].Value = oView.omodel.HName;
                                EditingControl.Text = this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                            }
                        }
                    }
                    else if (grdMain.CurrentCell.ColumnIndex == HEmpNumberCol)
                    {
                        BLL.ClsBaseDownSelect.SetGridByEmp(grdMain, sSqlTmp, grdMain.CurrentRow.Index, HEmpIDCol, y1, x1);
                        // Same pattern for employees. Only the number and name are refreshed here;
                        // unlike the F7 picker, this path does not set the employee rate.
                        if (Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value) != 0)
                        {
                            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
                            if (oView.GetInfoByID(Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpIDCol].Value)))
                            {
                                this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpNumberCol].Value = oView.omodel.HNumber;
                                this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[HEmpNameCol].Value = oView.omodel.HName;
                                EditingControl.Text = this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                            }
                        }
                    }
                    // Returning true marks Enter as handled, so the grid does not move to the next
                    // cell after a lookup.
                    return true;
                }
            }
            // Every other key, and Enter outside grid edit mode, gets the default form handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region 窗体设计
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components container, which includes timer1, before the base form
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The toolbar sits at the top, the P1 header is docked below it, and the
        /// panel2 audit labels are docked at the bottom with grdSum just above them. grdMain fills
        /// the rest with AllowUserToAddRows off, so rows come only from code. timer1 starts
        /// enabled, which triggers the deferred first display, and KeyPreview is on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_EmpInitChangeBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdHGroupID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHGroupID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator1,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
            this.toolStripSeparator9,
            this.qt,
            this.toolStripSeparator6,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((System.Drawing.Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = System.Drawing.Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new System.Drawing.Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fz.Click += new System.EventHandler(this.fz_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(89, 19);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 259);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.cmdHGroupID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHGroupID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 212);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.BackColor = System.Drawing.Color.White;
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(665, 19);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 90;
            this.txtHInnerBillNo.Tag = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(600, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 89;
            this.label4.Text = "内部单据号";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(90, 74);
            this.txtHExplanation.Multiline = true;
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(763, 63);
            this.txtHExplanation.TabIndex = 87;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(31, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "摘    要";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 19);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(376, 47);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 85;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            this.txtHDeptID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHDeptID_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(315, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // cmdHGroupID
            // 
            this.cmdHGroupID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHGroupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHGroupID.Image")));
            this.cmdHGroupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHGroupID.Location = new System.Drawing.Point(256, 46);
            this.cmdHGroupID.Name = "cmdHGroupID";
            this.cmdHGroupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHGroupID.TabIndex = 78;
            this.cmdHGroupID.UseVisualStyleBackColor = false;
            this.cmdHGroupID.Click += new System.EventHandler(this.cmdHGroupID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(542, 46);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(31, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "班    组";
            // 
            // txtHGroupID
            // 
            this.txtHGroupID.BackColor = System.Drawing.Color.Beige;
            this.txtHGroupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGroupID.Location = new System.Drawing.Point(90, 47);
            this.txtHGroupID.Name = "txtHGroupID";
            this.txtHGroupID.Size = new System.Drawing.Size(166, 21);
            this.txtHGroupID.TabIndex = 63;
            this.txtHGroupID.Tag = "0";
            this.txtHGroupID.TextChanged += new System.EventHandler(this.txtHGroupID_TextChanged);
            this.txtHGroupID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHGroupID_KeyDown);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(90, 143);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 63);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(31, 146);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 19);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(314, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 309);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 321);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
            this.grdSum.TabIndex = 45;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // Pay_EmpInitChangeBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "Pay_EmpInitChangeBill";
            this.Text = "期初结存调整单编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_EmpInitChangeBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Pay_EmpInitChangeBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pay_EmpInitChangeBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created by Sub_SetReport for each preview or print. It stays null until a template is
        /// confirmed, and the two report event handlers run only on that instance.
        /// </summary>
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
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The audit fields are Labels despite their txt prefix. Sub_OperStatus reads the checker,
        /// close and delete labels to choose buttons and the stamp, so their text directly drives
        /// the viewing state.
        /// </summary>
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
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton fz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The detail grid, rebuilt by initGrid with 25 columns. It stays ReadOnly in the designer,
        /// and edits pass through AllowEdit and the grid key handlers.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;
        /// <summary>
        /// Hidden, 25 by 24 pixels, and used only as an argument to FillRecordToReport together
        /// with grdMain.
        /// </summary>
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHExplanation;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Enabled only after Sub_AddBill or Sub_CopyBill. Sub_EditBill disables it, and in viewing
        /// mode the whole gbUp group box is disabled.
        /// </summary>
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Shows the department name, while Tag holds the department ID as a string. Sub_SaveBill
        /// converts the Tag and stores it as HDeptID.
        /// </summary>
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdHGroupID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Shows the group name, while Tag holds the group ID as a string. Sub_AllowSave rejects a
        /// Tag that converts to 0, and Sub_LoadEmployee queries by this ID.
        /// </summary>
        private System.Windows.Forms.TextBox txtHGroupID;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        #endregion
    }
}
