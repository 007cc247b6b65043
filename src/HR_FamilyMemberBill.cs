/*
 * Drives a Windows Forms screen for one family-member bill: an employee header and a grid of
 * family-member rows, kept in step with a stored record through the DAL class
 * ClsHR_FamilyMemberBill. BillOld holds the bill being shown and is reloaded or navigated by the
 * Sub_* routines, while BillNew is rebuilt from the controls on every save. BillStatus (browse,
 * new, edit) is the shared state that Sub_OperStatus turns into enabled buttons, an editable
 * header and a writable grid. Every stored change runs the same gate first: a permission check,
 * the payroll period check on dtpHDate, then a Fun_Allow* rule, before the DAL call and a
 * redisplay through Sub_ShowBill. Printing fills a Grid++Report object from the header controls
 * and grdMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DAL;
using Model;
using DBUtility;
using BLL;
namespace PayM
{
    public partial class HR_FamilyMemberBill : Form
    {
        #region "  "
        /// <summary>
        /// Window title and caption label text; it is also passed as the template model name to the
        /// print-template dialog.
        /// </summary>
        public string ModCaption = "家庭成员";
        #endregion
        #region " 字段初始化 "

        #region 数据表格 1
        /// <summary>
        /// Column indexes of grdMain. initGrid sets ColumnCount to 24, so these must stay 0..23
        /// with no gaps. Column 0 is a hidden tag column that Sub_WriteInForm marks with "*".
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;//分录
        public const short HEmpNameCol = 2;
        public const short HRelationCol = 3;
        public const short HDateCol = 4;
        public const short HVisageCol = 5;
        public const short HBusinessCol = 6;
        public const short HPostNameCol = 7;
        public const short HLinkPhone1Col = 8;
        public const short HLinkPhone2Col = 9;
        public const short HWorkCompCol = 10;
        public const short HCompAddrCol = 11;
        public const short HHomeAddrCol = 12;
        public const short HRemarkCol = 13;
        /// <summary>
        /// Columns 14 to 23 carry source-bill, linkage, row-close and entry-id values. initGrid
        /// hides all of them, and Sub_SaveBill still reads every one except HEntryIDCol.
        /// </summary>
        public const short HSourceInterIDCol = 14;
        public const short HSourceEntryIDCol = 15;
        public const short HSourceBillNoCol = 16;
        public const short HSourceBillTypeCol = 17;
        public const short HRelationQtyCol = 18;
        public const short HRelationMoneyCol = 19;
        public const short HCloseManCol = 20;
        public const short HEntryCloseDateCol = 21;
        public const short HCloseTypeCol = 22;
        public const short HEntryIDCol = 23;
        #endregion

        #region 其他变量
        /// <summary>
        /// Set to true after each successful save, check, close, void or their reversals, and also
        /// when a delete fails.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Rebuilt from the screen controls at each save and then sent to AddBill or ModifyBill.
        /// Its HInterID is copied back into BillOld after an add.
        /// </summary>
        public DAL.ClsHR_FamilyMemberBill BillNew = new DAL.ClsHR_FamilyMemberBill();
        /// <summary>
        /// The stored bill on screen. The edit, delete and status routines reload or act on it
        /// through its omodel.HInterID, and Prev/Next navigate from it.
        /// </summary>
        public DAL.ClsHR_FamilyMemberBill BillOld = new DAL.ClsHR_FamilyMemberBill();
        /// <summary>
        /// Current screen mode. It is read by Sub_OperStatus, Sub_SaveBill, Sub_AbandonBill and the
        /// first timer tick.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// True only in new or edit mode. Sub_GridKey and grdMain_CellLeave do nothing while it is
        /// false, and AllowEdit receives it when a cell edit begins.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// 汇总grd表格对象
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        #endregion

        #region 权限控制字符串
        /// <summary>
        /// Right names passed to Security_Log before each operation. Edit covers add, edit and
        /// save; Close covers both closing and reopening; Drop covers voiding and restoring.
        /// </summary>
        public const string ModName = "2324";
        public const string ModRightName = "HR_FamilyMemberBill";
        public const string ModRightNameEdit = "HR_FamilyMemberBill_Edit";
        public const string ModRightNameCheck = "HR_FamilyMemberBill_Check";
        public const string ModRightNameClose = "HR_FamilyMemberBill_Close";
        public const string ModRightNameDelete = "HR_FamilyMemberBill_Delete";
        public const string ModRightNameDrop = "HR_FamilyMemberBill_Drop";
        public const string ModRightNameMoney = "HR_FamilyMemberBill_Money";
        public const string ModRightNameQty = "HR_FamilyMemberBill_Qty";
        #endregion
        #endregion

        public HR_FamilyMemberBill()
        {
            InitializeComponent();
        }

        #region " 自定义过程及函数 "
        /// <summary>
        /// Resets the screen to an empty bill. The header group is cleared by the shared helper, so
        /// the bill number is blank afterwards, and callers that need a number must set it after
        /// this call.
        /// </summary>
        public void Sub_ClearBill()
        {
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
            // Rebuilds the grid columns, headers and the political-status combo cells, so the grid
            // must be set up again after every clear.
            initGrid();

        }

        /// <summary>
        /// Switches the shown bill into edit mode only after every check passes. Any failed check
        /// leaves the screen in browse mode.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName)))
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            // Rejects a bill date outside an open payroll year/period and shows the reason text
            // that the check returns.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            // Reloads BillOld from storage by its id, so the checker and status tests below see
            // the stored state rather than what is on screen.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // An audited bill has a non-empty HChecker, so it cannot be edited until it is
            // un-audited.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Only HBillStatus values of 1 or lower can be edited; any higher status is refused.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许修改", "提示");
                return;
            }

            // Sub_OperStatus enables the header group, which includes the bill number box. That
            // box is then disabled again so the number cannot change during an edit.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Deletes the shown bill after the same reload and audit/status checks as an edit,
        /// followed by a confirmation prompt.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName)))
            {
                return;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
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
            if (DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a delete, the screen moves to a neighbour. Sub_Next searches from
                    // txtHBillNo.Text, which still holds the deleted bill's number. If that leaves
                    // HInterID at 0, the previous bill is tried, and if that also leaves it at 0,
                    // the screen is cleared.
                    BillOld = new ClsHR_FamilyMemberBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_Prev();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_ClearBill();
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
                    Sub_OperStatus();
                }
            }
        }
        #region "  "
        /// <summary>
        /// Stores the current column layout of grdMain under this form's name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Restores the default column layout stored for this form.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        #endregion
        /// <summary>
        /// Discards unsaved input, but only in new or edit mode. After confirmation it reloads the
        /// first bill, and when no bill exists Sub_First opens a fresh new bill.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsNew || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray line along the bottom edge of each audit label in panel2, so each
        /// value looks underlined. The lines run from Left to Left+Width at Top+Height of each
        /// label.
        /// </summary>
        private void HR_FamilyMemberBill_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = this.panel2.CreateGraphics();
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Gray);
            p.Width = 1F;
            g.DrawLine(p, new System.Drawing.Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new System.Drawing.Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new System.Drawing.Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new System.Drawing.Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new System.Drawing.Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new System.Drawing.Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new System.Drawing.Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new System.Drawing.Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new System.Drawing.Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new System.Drawing.Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new System.Drawing.Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new System.Drawing.Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Links the summing helper to the main grid and the sum grid before the first timer tick
        /// uses it. NoCol 1 matches HSnoCol.
        /// </summary>
        private void HR_FamilyMemberBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Creates a fresh BillOld and loads the first stored bill. If there is none, it falls back
        /// to a new bill, so an empty table opens straight into entry mode.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new DAL.ClsHR_FamilyMemberBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                Sub_ShowBill();
            else
                Sub_AddBill();
        }

        /// <summary>
        /// Navigates relative to the bill number on screen. When there is no previous bill, nothing
        /// is redisplayed.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }

        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }

        /// <summary>
        /// Like Sub_First, but when no bill exists it does not start a new one.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new DAL.ClsHR_FamilyMemberBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                Sub_ShowBill();
        }

        /// <summary>
        /// Audits the shown bill. The order is the same for every status change: right, payroll
        /// period, the shared Fun_Allow* rule on BillOld, the DAL call, then Sub_ShowBill to
        /// refresh labels and buttons from storage.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)))
                return;
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许审核", "提示");
                return;
            }
            // The failure reason comes back through the shared ClsPub.sExeReturnInfo field, which
            // every DAL call in this form overwrites.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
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
        /// Reverses an audit, guarded by the same check right as auditing.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)))
                return;
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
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
        /// Closes the shown bill.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName)))
                return;
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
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
        /// Reopens a closed bill. It is gated by the close right, not by a separate right of its
        /// own.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName)))
                return;
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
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
        /// Voids the shown bill under the Drop right. Once a void person is shown, Sub_OperStatus
        /// locks the editing and audit buttons.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName)))
                return;
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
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
        /// Restores a voided bill under the same Drop right as voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName)))
                return;
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return;
            }
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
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
            this.Close();
        }

        /// <summary>
        /// Switches the header group and grid colour between entry and view. Grid cell editing is
        /// gated separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled == true)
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

        /// <summary>
        /// Copies the shown bill into a new one. The header and grid values stay on screen, a fresh
        /// bill number is generated and the audit labels are reset. Because the mode is bsNew,
        /// Sub_SaveBill takes the AddBill path. BillOld is not reset, so its id is still passed to
        /// the duplicate-number check.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            // A fresh number is drawn for the bill type from the shared code generator.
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

        /// <summary>
        /// The timer is enabled in the designer and turns itself off on the first tick, so this
        /// runs once after the form has loaded. Before this, Sub_OperStatus and the sum grid have
        /// not yet been applied.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            // BillStatus is only browse here if the caller set it before showing the form.
            // Otherwise the form opens a new bill and lays out the sum grid.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBrowse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }

        }

        /// <summary>
        /// Sets the mode to new, then stores the grid column layout under this form's name.
        /// </summary>
        private void HR_FamilyMemberBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNew;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Starts a new bill. The order matters: the mode is set first, Sub_OperStatus enables the
        /// header, the screen is cleared, and only then is the bill number written, so the clear
        /// cannot wipe it.
        /// </summary>
        private void Sub_AddBill()
        {
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName)))
                return;
            BillNew = new DAL.ClsHR_FamilyMemberBill();
            BillOld = new DAL.ClsHR_FamilyMemberBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus to toolbar buttons, header and grid editability, and the stamp picture.
        /// In browse mode the audit/close labels choose the buttons; in new and edit mode
        /// navigation, printing, copy and audit are off while save, abandon and row edits are on.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.bsBrowse:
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
                    // An empty checker label means the bill is unaudited: it can be audited,
                    // edited and deleted, and no stamp is shown. An audited but unclosed bill can
                    // only be un-audited and shows Checked.jpg. Any other case shows Closed.jpg
                    // with audit, edit and delete all off.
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
                        // Stamp images load from the Pic folder under the application path each
                        // time the state is applied.
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");

                    }
                    else
                    {

                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");


                    }
                    // A void person overrides the audit/close result above. Everything that
                    // changes the bill is turned off and Deleted.jpg is shown.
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
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Browse mode always ends with the header locked and the grid read-only for
                    // Sub_GridKey.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.bsNew:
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
                case Pub_Class.ClsPub.Enum_BillStatus.bsEdit:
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
        /// Checks run before any field is copied into BillNew. An employee must be picked, the
        /// number must not already exist, and at least one grid row must have a relation.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // The employee id lives in txtHEmpID.Tag. Clearing the text resets it to "0", which
            // fails here.
            if (Pub_Class.ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }
            // The mode and the current id are passed along with the number, so the DAL can tell a
            // new bill from an edit of an existing one.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool Tag = false;
            // Stops at the first row whose relation cell is filled. A grid of only blank rows is
            // refused.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    Tag = true;
                    break;
                }
            }
            if (!Tag)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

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
            foreach (Model.ClsHR_FamilyMemberBillSub model in this.BillOld.DetailColl)
            {
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[HEmpNameCol].Value = model.HEmpName;
                this.grdMain.Rows[i].Cells[HRelationCol].Value = model.HRelation;
                this.grdMain.Rows[i].Cells[HDateCol].Value = model.HDate;
                this.grdMain.Rows[i].Cells[HVisageCol].Value = model.HVisage;
                this.grdMain.Rows[i].Cells[HBusinessCol].Value = model.HBusiness;
                this.grdMain.Rows[i].Cells[HPostNameCol].Value = model.HPostName;
                this.grdMain.Rows[i].Cells[HLinkPhone1Col].Value = model.HLinkPhone1;
                this.grdMain.Rows[i].Cells[HLinkPhone2Col].Value = model.HLinkPhone2;
                this.grdMain.Rows[i].Cells[HWorkCompCol].Value = model.HWorkComp;
                this.grdMain.Rows[i].Cells[HCompAddrCol].Value = model.HCompAddr;
                this.grdMain.Rows[i].Cells[HHomeAddrCol].Value = model.HHomeAddr;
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

        /// <summary>
        /// Builds BillNew from the screen and stores it. It returns true only when AddBill or
        /// ModifyBill succeeds.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsHR_FamilyMemberBillSub oSub = new ClsHR_FamilyMemberBillSub();
            if (!(Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName)))
            {
                return false;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref sErr) == false)
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }

            // The period check above also yields iYear and iPeriod, which are written into the
            // header below. BillNew is replaced so that no rows from an earlier save attempt
            // remain.
            BillNew = new DAL.ClsHR_FamilyMemberBill();
            // Moving focus off the grid ends any cell edit in progress, so its value is in the
            // cell before the rows are read.
            lblCaption.Focus();

            if (Sub_AllowSave() == false)
                return false;
            // In edit or red-bill mode, the stored id is reused so ModifyBill updates that same
            // record.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsRedBill)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            // Only rows with a non-empty relation become detail entries, the same test IsNullRow
            // uses.
            BillNew.DetailColl = new List<ClsHR_FamilyMemberBillSub>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRelationCol].Value) != "")
                {
                    ClsHR_FamilyMemberBillSub oBSub = new ClsHR_FamilyMemberBillSub();
                    // The entry id is the grid position plus one, so blank rows leave gaps. For
                    // example, if rows 0 and 2 are filled and row 1 is blank, the saved entries
                    // get ids 1 and 3.
                    oBSub.HEntryID = i + 1;
                    oBSub.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oBSub.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oBSub.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oBSub.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oBSub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oBSub.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oBSub.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oBSub.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oBSub.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oBSub.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    oBSub.HEmpName = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNameCol].Value);
                    oBSub.HRelation = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRelationCol].Value);
                    // The birth date is parsed from the cell and stored as a short date string, so
                    // its format follows the current culture's short date pattern.
                    oBSub.HDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HDateCol].Value).ToShortDateString();
                    oBSub.HVisage = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HVisageCol].Value);
                    oBSub.HBusiness = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HBusinessCol].Value);
                    oBSub.HPostName = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HPostNameCol].Value);
                    oBSub.HLinkPhone1 = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HLinkPhone1Col].Value);
                    oBSub.HLinkPhone2 = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HLinkPhone2Col].Value);
                    oBSub.HWorkComp = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HWorkCompCol].Value);
                    oBSub.HCompAddr = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCompAddrCol].Value);
                    oBSub.HHomeAddr = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HHomeAddrCol].Value);
                    BillNew.DetailColl.Add(oBSub);
                }
            }
            bool isOK;
            // Only new mode calls AddBill. Edit and red-bill modes both call ModifyBill with the
            // id taken from BillOld.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsNew)
            {


                isOK = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {

                isOK = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            if (isOK)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsNew)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
                    // After an add, the new id is handed to BillOld so Sub_ShowBill loads the
                    // stored record. After an edit, the screen keeps what was typed and only the
                    // mode changes.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsRedBill)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowse;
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

        /// <summary>
        /// Sets up grdMain's 24 columns. The shared first-stage setup runs before the headers and
        /// visibility below, and the editable-column list is applied last.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 24;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HEmpNameCol].HeaderText = "成员姓名";
            grdMain.Columns[HRelationCol].HeaderText = "与本人关系";
            grdMain.Columns[HDateCol].HeaderText = "出生日期";
            grdMain.Columns[HVisageCol].HeaderText = "政治面貌";
            grdMain.Columns[HBusinessCol].HeaderText = "职业";
            grdMain.Columns[HPostNameCol].HeaderText = "担任职务";
            grdMain.Columns[HLinkPhone1Col].HeaderText = "联系电话1";
            grdMain.Columns[HLinkPhone2Col].HeaderText = "联系电话2";
            grdMain.Columns[HWorkCompCol].HeaderText = "工作单位";
            grdMain.Columns[HCompAddrCol].HeaderText = "单位地址";
            grdMain.Columns[HHomeAddrCol].HeaderText = "家庭地址";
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
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            //可编辑列
            string iLastCol = HEmpNameCol.ToString() + "," + HRelationCol.ToString() + "," + HDateCol.ToString() + "," + HVisageCol.ToString() + ","
                + HBusinessCol.ToString() + "," + HPostNameCol.ToString() + "," + HLinkPhone1Col.ToString() + "," + HLinkPhone2Col.ToString() + ","
                + HWorkCompCol.ToString() + "," + HCompAddrCol.ToString() + "," + HHomeAddrCol.ToString() + "," + HRemarkCol.ToString();
            // The editable columns go in as a comma-separated index list, here
            // "2,3,4,5,6,7,8,9,10,11,12,13". The relation-quantity column is passed as "18".
            DBUtility.Xt_BaseBillFun.initGridLast(iLastCol, HRelationQtyCol.ToString(), oSumGrid);
            //以下为表单上表格的单列特殊情况处理过程
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                // Each row present at this moment gets its own political-status drop-down cell
                // with four fixed choices. Rows added afterwards do not get one from this loop.
                DataGridViewComboBoxCell cellComBox = new DataGridViewComboBoxCell();
                cellComBox.Items.Add("群众");
                cellComBox.Items.Add("共青团员");
                cellComBox.Items.Add("共产党员");
                cellComBox.Items.Add("其他党派");
                grdMain.Rows[i].Cells[HVisageCol] = cellComBox;
            }
        }

        private void RowCount(int sRow, int sTag)
        {

        }


        /// <summary>
        /// Returns false for the relation column. For every other column it clears the summing
        /// helper's edit flag and returns true.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {

            int iROW = oCell.Row;
            int iCol = oCell.Col;
            if (iCol == HRelationCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        /// <summary>
        /// Returns true for every row.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int iCol = 0;
            return true;
        }

        /// <summary>
        /// Handles keys pressed inside a grid text editor, but only while grdStatus allows editing.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View vEmployee = new ClsGy_Employee_View();
            ClsGy_Department_View vDpt = new ClsGy_Department_View();
            ClsGy_Group_View vGroup = new ClsGy_Group_View();
            ClsGy_Post_View vPost = new ClsGy_Post_View();
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // Key code 118 is F7. On the birth-date column it opens the shared date selector
                // for that cell.
                case 118://F7
                    switch (sCol)
                    {
                        case HDateCol:
                            BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HDateCol);
                            // The selector writes to the cell, not to the open editor. Copying the
                            // value into the editor keeps it from being overwritten when the edit
                            // ends.
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDateCol].Value);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// A row counts as empty when its relation cell is blank, whatever the other cells hold.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[Row].Cells[HRelationCol].Value) == "")
                return true;
            return false;
        }

        /// <summary>
        /// The edit is cancelled when AllowEdit returns true for the current column, given
        /// grdStatus and the summing helper's setup.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// After each cell edit, the sum grid is refreshed and the KeyDown handler attached in
        /// EditingControlShowing is removed. DataGridView reuses its editing control, so without
        /// this step the handlers would pile up and Sub_GridKey would run several times per key.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                this.EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Runs the sum refresh and the row check only while editing is allowed.
            if (!grdStatus) return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Only text-box editors get the key hook. The drop-down cells in the political-status
        /// column are not routed to Sub_GridKey.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell == null) return;
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        /// <summary>
        /// Passes the key code with the current row and column to Sub_GridKey, along with the
        /// editor that is showing.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Preview: the template dialog picks a template for this module. Only when it returns T is
        /// the report prepared from that template and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.T)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Writes the bill number, date and employee name from the header controls into the report
        /// fields with those names.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
        }

        /// <summary>
        /// Copies grdMain's rows into the report, using grdPrint as the helper grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 3);
        }

        /// <summary>
        /// Only opens the template dialog for this module; no report is produced here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
        }

        /// <summary>
        /// Same flow as preview, but sends the report to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.T)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }

        /// <summary>
        /// Fills the employee box from the HEmpID and 职员 columns of the table's first row. It then
        /// marks grid row i in the tag column and copies eleven more columns of that same first row
        /// into row i's detail cells. Parameter i picks the grid row, not the table row.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            txtHEmpID.Text = oTable.Rows[0]["职员"].ToString();
            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["合同编号"].ToString();
            grdMain.Rows[i].Cells[HRelationCol].Value = oTable.Rows[0]["合同签约公司"].ToString();
            grdMain.Rows[i].Cells[HDateCol].Value = oTable.Rows[0]["合同类型"].ToString();
            grdMain.Rows[i].Cells[HVisageCol].Value = oTable.Rows[0]["合同签订日期"].ToString();
            grdMain.Rows[i].Cells[HBusinessCol].Value = oTable.Rows[0]["合同生效日期"].ToString();
            grdMain.Rows[i].Cells[HPostNameCol].Value = oTable.Rows[0]["合同终止日期"].ToString();
            grdMain.Rows[i].Cells[HLinkPhone1Col].Value = oTable.Rows[0]["合同是否已解除"].ToString();
            grdMain.Rows[i].Cells[HLinkPhone2Col].Value = oTable.Rows[0]["被提醒人"].ToString();
            grdMain.Rows[i].Cells[HWorkCompCol].Value = oTable.Rows[0]["预计提醒时间"].ToString();
            grdMain.Rows[i].Cells[HCompAddrCol].Value = oTable.Rows[0]["是否提醒"].ToString();
            grdMain.Rows[i].Cells[HHomeAddrCol].Value = oTable.Rows[0]["提醒完毕"].ToString();
        }

        /// <summary>
        /// Opens the employee picker. On a pick, the name goes to the text and the id to Tag.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                txtHEmpID.Text = oView.oModel.HName;
                txtHEmpID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                // Clearing the text fires cmdHEmpID_TextChanged, which resets Tag to "0", so a
                // cancelled pick leaves no stale employee id.
                txtHEmpID.Text = "";
            }
        }

        /// <summary>
        /// Keeps Tag in step with the text: blank text always means id "0", which Sub_AllowSave
        /// rejects.
        /// </summary>
        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }
        #region "     "
        /// <summary>
        /// The "Other" drop-down entries call the same routines as the toolbar, so they pass
        /// through the same permission and rule checks.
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
        /// Lets the user choose hidden columns for grdMain, stored under this form's name. The
        /// choice is then applied to the grid straight away.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide frm = new Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = this.grdMain;
            frm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
        #endregion
        #endregion 
    }
}
