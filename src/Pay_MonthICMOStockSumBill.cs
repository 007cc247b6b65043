/*
 * Runs a Windows Forms editor for one header-and-detail bill. The header holds the bill number,
 * date, group, department, summary and remarks. The detail grid holds production task lines with
 * material, unit, routing, date and quantity columns. Toolbar and menu handlers call Sub_*
 * routines, and each routine checks a permission and the open pay period, hands the database work
 * to the DAL bill object held in BillOld or BillNew, and then reloads the screen through
 * Sub_ShowBill. BillStatus (ShowBill, AddBill or EditBill) is the shared state, and Sub_OperStatus
 * turns it into enabled buttons, editable panels and a stamp picture, so it must run after every
 * status change. Detail rows come from a stored bill, from F7 and Enter lookups in the cell
 * editor, or from selected source document lines, and Sub_SaveBill reads them back by the column
 * index constants while oSumGrid keeps the totals grid grdSum in step with grdMain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using BLL;
using Pub_Class;

namespace PayM
{
    public partial class Pay_MonthICMOStockSumBill : Form
    {
        /// <summary>
        /// Only builds the controls. Loading the first bill waits for the first timer1 tick, which
        /// arrives after the form has been loaded and shown.
        /// </summary>
        public Pay_MonthICMOStockSumBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bill object that each save builds again from the screen; its AddBill or ModifyBill
        /// writes the record, and its BillType is also passed to CreateBillCode when a new bill
        /// number is generated.
        /// </summary>
        public DAL.ClsPay_MonthICMOStockSumBill BillNew = new DAL.ClsPay_MonthICMOStockSumBill();
        /// <summary>
        /// Bill currently on screen; its omodel.HInterID is the key that edit, delete, check, close
        /// and void pass to the DAL, and the navigation methods move it from record to record.
        /// </summary>
        public DAL.ClsPay_MonthICMOStockSumBill BillOld = new DAL.ClsPay_MonthICMOStockSumBill();
        /// <summary>
        /// Wrapper that ties grdMain to the totals grid grdSum; Load sets its grids and sequence
        /// column, and other methods toggle its Changelock and EditStatus flags.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        //物料信息
        public const Int16 HTagCol = 0;//标志列
        /// <summary>
        /// Column indexes of grdMain, from 0 to 37, shared by initGrid, Sub_ShowBill, Sub_SaveBill
        /// and the key handlers. initGrid sets ColumnCount to HEntryIDCol + 1 = 38, so HEntryIDCol
        /// must stay the largest index and a new column needs the next free number.
        /// </summary>
        public const Int16 HSnoCol = 1;//序号
        public const Int16 HMaterIDCol = 2;//物料ID
        public const Int16 HMaterNumberCol = 3;//物料代码
        public const Int16 HMaterNameCol = 4;//物料名称
        public const Int16 HPropertyIDCol = 5;//辅助属性ID
        public const Int16 HPropertyNumberCol = 6;//辅助属性代码
        public const Int16 HPropertyNameCol = 7;//辅助属性名称
        public const Int16 HSecUnitIDCol = 8;//辅助计量单位ID
        public const Int16 HSecUnitNumberCol = 9;//辅助计量单位代码
        public const Int16 HSecUnitNameCol = 10;//辅助计量单位名称
        public const Int16 HSecUnitRateCol = 11;//换算率
        public const Int16 HUnitIDCol = 12;//计量单位ID
        public const Int16 HUnitNumberCol = 13;//计量单位代码
        public const Int16 HUnitNameCol = 14;//计量单位名称
        public const Int16 HICMOBillNoCol = 15;//生产任务单号
        public const Int16 HICMOInterIDCol = 16;//生产任务单内码
        public const Int16 HICMOStatusCol = 17;//任务单状态
        public const Int16 HPlanBeginDateCol = 18;//计划开工日期
        public const Int16 HPlanEndDateCol = 19;//计划完工日期
        /// <summary>
        /// Plan, stock-in and return quantities are plain cell values that Sub_SaveBill converts
        /// back with ClsPub.isDoule.
        /// </summary>
        public const Int16 HPlanQtyCol = 20;//生产数量
        public const Int16 HQtyCol = 21;//入库数量
        public const Int16 HBackQtyCol = 22;//退货领料数量
        public const Int16 HRoutingInterIDCol = 23;//工艺路线ID
        public const Int16 HRoutingInterNumberCol = 24;//工艺路线代码
        public const Int16 HRoutingInterNameCol = 25;//工艺路线名称
        public const Int16 HRoutingBillNoCol = 26;//工艺路线编号
        public const Int16 HRemarkCol = 27;//备注
        public const Int16 HSourceInterIDCol = 28;//源单主内码
        public const Int16 HSourceBillNoCol = 29;//源单单号
        public const Int16 HSourceEntryIDCol = 30;//源单子内码
        public const Int16 HSourceBillTypeCol = 31;//源单类型
        public const Int16 HRelationQtyCol = 32;//关联数量
        public const Int16 HRelationMoneyCol = 33;//关联金额
        public const Int16 HCloseManCol = 34;//行关闭人
        public const Int16 HEntryCloseDateCol = 35;//关闭时间
        public const Int16 HCloseTypeCol = 36;//手工关闭
        /// <summary>
        /// Hidden column filled by Sub_ShowBill; Sub_SaveBill does not read it and numbers each
        /// entry from its row position instead.
        /// </summary>
        public const Int16 HEntryIDCol = 37;//FEntryID

        //模块信息
        public const string ModName = "2212";//模块代码
        /// <summary>
        /// ModName and ModCaption name this bill to the print template dialog, and ModCaption also
        /// becomes the window title and header caption in Load.
        /// </summary>
        public const string ModCaption = "月度任务单汇总表";//模块名称
        public const string ModRightName = "Pay_MonthICMOStockSumBill";//模块权限代码
        /// <summary>
        /// Permission keys passed to ClsPub.Security_Log. The edit key guards add, edit and save,
        /// the check key guards both check and uncheck, the close key guards close and reopen, and
        /// the drop key guards void and restore.
        /// </summary>
        public const string ModRightNameEdit = "Pay_MonthICMOStockSumBill_Edit";//修改单据权限
        public const string ModRightNameCheck = "Pay_MonthICMOStockSumBill_Check";//审核单据权限
        public const string ModRightNameClose = "Pay_MonthICMOStockSumBill_Close";//关闭单据权限
        public const string ModRightNameDelete = "Pay_MonthICMOStockSumBill_Delete";//删除单据权限
        public const string ModRightNameDrop = "Pay_MonthICMOStockSumBill_Drop";//作废单据权限
        public const string ModRightNameMoney = "Pay_MonthICMOStockSumBill_Money";//单据中金额信息权限
        public const string ModRightNameQty = "Pay_MonthICMOStockSumBill_Qty";//单据中数量信息权限
        /// <summary>
        /// Becomes true after any successful save, delete, check, uncheck, close, reopen, void or
        /// restore; no code here sets it back to false.
        /// </summary>
        public Boolean BillChange;//单据是否修改
        /// <summary>
        /// Current mode, read by Sub_OperStatus, timer1_Tick, Sub_AbandonBill and Sub_SaveBill to
        /// pick their branch.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in AddBill and EditBill, as set by Sub_OperStatus; Sub_GridKey and
        /// grdMain_CellLeave do nothing while it is false, and it is passed to AllowEdit when a
        /// cell edit starts.
        /// </summary>
        public Boolean grdStatus;//表格控制
        /// <summary>
        /// Text editor of the cell being edited. It is stored in EditingControlShowing so that
        /// CellEndEdit can remove its KeyDown handler and ProcessCmdKey can read and rewrite its
        /// text.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Report object created again by Sub_SetReport for every print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        #region 清空单据
        /// <summary>
        /// Resets the header inputs in gbUp through the shared helper, puts the current user in as
        /// maker and blanks the other audit labels.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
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
            // initGrid runs last, so every clear and every Sub_ShowBill also rebuilds the grid
            // columns and drops all detail rows of the previous bill.
            initGrid();
        }
        #endregion

        #region 修改单据
        private void Sub_EditBill()
        {
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            // Security_Log returns false when the user lacks the edit right, and the leading !
            // makes this branch return in that case; the message, if any, comes from Security_Log.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            } 
            // The bill date must fall in a pay year and period that the helper accepts; otherwise
            // its error text in mlsErr is shown and the edit stops.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            // Reloads the stored record instead of trusting the screen, so the checker and status
            // tests below see the record as it is now, even if it changed since it was shown.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ls_showerr) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // A status value above 1 blocks editing: for example 2 is refused while 0 or 1 passes
            // on to the shared Fun_AllowEditBill rule.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr + "，不允许修改", "提示");
                return;
            }
            // EditBill plus Sub_OperStatus unlocks the header and grid and disables navigation.
            // The bill number box is disabled afterwards, so the number stays fixed during an edit
            // and Sub_SaveBill updates the record keyed by BillOld.
            BillStatus = ClsPub.Enum_BillStatus.EditBill;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        #endregion

        #region 删除单据
        private void Sub_DeleteBill()
        {
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            // Deletion runs the same gate as editing: delete right, open period, fresh reload, not
            // checked, status not above 1, the shared delete rule, and then a confirmation.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ls_showerr) == false)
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
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The DAL writes its error text into the shared static ClsPub.sExeReturnInfo, which is
            // what the failure message shows.
            if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            MessageBox.Show("删除成功", "提示");
            // A fresh BillOld has key 0 while txtHBillNo still shows the deleted number, so
            // Sub_Next moves to the bill after that number. If none follows the key stays 0 and
            // Sub_Prev tries the one before; if that fails too, the screen is cleared. Example:
            // deleting the last bill falls through to Sub_Prev and shows the bill before it.
            BillOld = new DAL.ClsPay_MonthICMOStockSumBill();
            Sub_Next();
            if (BillOld.omodel.HInterID == 0)
            {
                Sub_Prev();
            }
            if (BillOld.omodel.HInterID == 0)
            {
                Sub_ClearBill();
            }
            // The form ends in ShowBill even when no bill remained and the screen was cleared.
            BillStatus = ClsPub.Enum_BillStatus.ShowBill;
            Sub_OperStatus();
        }
        #endregion

        #region "保存表格"
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column layout of grdMain under this form's Name; mrlk_Click and
            // the FormClosing handler use the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }
        #endregion

        #region "增行"
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion goes through oSumGrid, which carries both grdMain and grdSum; the
            // button is enabled only in AddBill and EditBill.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        #endregion

        #region "删行"
        private void DelRow_Click(object sender, EventArgs e)
        {
            // Row deletion also goes through oSumGrid and is enabled only in AddBill and EditBill.
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion

        #region "默认列宽"
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column layout for the layout stored under this form's Name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion

        #region 放弃编辑
        private void Sub_AbandonBill()
        {
            // Acts only in AddBill or EditBill; in ShowBill nothing happens. After the user
            // confirms, Sub_First drops the unsaved screen by loading the first stored bill, or
            // opens a new bill when none exists.
            if (BillStatus == ClsPub.Enum_BillStatus.AddBill || BillStatus == ClsPub.Enum_BillStatus.EditBill)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 画线
        private void Pay_MonthICMOStockSumBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray underline beneath each of the ten audit labels on every repaint of the
            // form. The drawing surface is panel2's own, so the labels' Left and Top, which are
            // relative to panel2, are used directly; the pen and graphics are disposed at the end.
            Graphics pl = panel2.CreateGraphics();
            Pen mpen = new Pen(Color.Gray);
            mpen.Width = 1;
            pl.DrawLine(mpen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            pl.DrawLine(mpen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            pl.DrawLine(mpen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            pl.DrawLine(mpen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            pl.DrawLine(mpen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            pl.DrawLine(mpen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            pl.DrawLine(mpen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            pl.DrawLine(mpen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            pl.DrawLine(mpen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            pl.DrawLine(mpen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            mpen.Dispose();
            pl.Dispose();
        }
        #endregion

        #region 控件定位

        private void Sub_ControlLocation()
        {

        }
        #endregion

        #region 新增单据
        private void Pay_MonthICMOStockSumBill_Load(object sender, EventArgs e)
        {
            // Connects oSumGrid to grdMain, grdSum and the sequence column before any bill is
            // shown; the first timer1 tick, which follows, relies on this for SetSumGrid.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        private void Sub_First()
        {
            // Always starts from a fresh BillOld. When no bill exists at all the form switches to
            // a new bill, which needs the edit right.
            BillStatus = ClsPub.Enum_BillStatus.ShowBill;
            BillOld = new DAL.ClsPay_MonthICMOStockSumBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        #endregion

        #region 上条单据
        private void Sub_Prev()
        {
            // Moves relative to the number shown in txtHBillNo, not BillOld's key. When there is
            // no earlier bill the call returns false and the screen keeps its old content.
            BillStatus = ClsPub.Enum_BillStatus.ShowBill;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 下条单据
        private void Sub_Next()
        {
            // Same as Sub_Prev but toward the next bill number; Sub_DeleteBill relies on it
            // returning false at the end of the list.
            BillStatus = ClsPub.Enum_BillStatus.ShowBill;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 最后单据
        private void Sub_Last()
        {
            // Like Sub_First it starts from a fresh BillOld, but a failed lookup does not open a
            // new bill.
            BillStatus = ClsPub.Enum_BillStatus.ShowBill;
            BillOld = new DAL.ClsPay_MonthICMOStockSumBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 审核单据
        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Checking runs in a fixed order: check right, open period, the shared
            // Fun_AllowCheckBill rule on BillOld, then CheckBill on BillOld's key. On success
            // Sub_ShowBill reloads the record, fills txtHChecker and, through Sub_OperStatus,
            // shows the Checked stamp.
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            } 
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr + "，不允许审核", "提示");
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
        #endregion

        #region 反审核单据
        private void Sub_AbandonCheck()
        {
            // Uncheck uses the same check permission key as Sub_CheckBill and the same sequence
            // with the uncheck rule; after success the checker label is empty again, so check,
            // edit and delete are re-enabled.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            }
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr + "，不允许反审核", "提示");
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
        #endregion

        #region 关闭单据
        private void Sub_CloseBill()
        {
            // Closing needs the close right. After success txtHCloseMan is filled, and
            // Sub_OperStatus then shows the Closed stamp and disables check, uncheck, edit and
            // delete.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            } 
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr+"，不允许关闭", "提示");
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
            // Reverses a close through CancelClose under the close right; the reloaded bill then
            // falls back to the checked or unchecked button state.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            } 
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr + "，不允许恢复", "提示");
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
        #endregion

        #region 作废单据
        private void Sub_Cancelltion()
        {
            // Voids the bill under the drop right. Once txtHDeleteMan is filled, Sub_OperStatus
            // disables edit, delete, check and uncheck whatever the other state is.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            } 
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr + "，不允许作废", "提示");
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
            // Restores a voided bill under the same drop right; after the reload the void stamp is
            // gone and the button state follows the checker and closer again.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDrop, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            } 
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return;
            }
            string ls_showerr = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref ls_showerr) == false)
            {
                MessageBox.Show(ls_showerr + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 新增和撤销修改
        #region 按钮
        private void xz_Click(object sender, EventArgs e)
        {
            // Toolbar handlers only forward to the Sub_* routines; the check, uncheck, close,
            // reopen, void and restore routines are also reached from the drop-down menu items
            // further down.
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

        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            // Closing the form raises FormClosing, which saves the grid column layout.
            Close();
        }
        #endregion
        /// <summary>
        /// LrtextStatus
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(Boolean TextEnabled)   //文本框与列表编辑状态
        {
            // Enabling or disabling gbUp switches every header input at once. The grid only
            // changes its back color here; whether cells may be edited depends on grdStatus.
            if (TextEnabled == true)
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
        /// Sub_CopyBill
        /// </summary>
        private void Sub_CopyBill()
        {
            // Copies by leaving the shown header and rows in place and switching to AddBill, so
            // the next save inserts them as a new record. No permission check happens here;
            // Sub_SaveBill checks the edit right before writing.
            BillStatus = ClsPub.Enum_BillStatus.AddBill;
            Sub_OperStatus();
            // A new number is generated for the copy, and the box is enabled and focused so the
            // user may change it; Sub_AllowSave later refuses a duplicate.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            // Audit labels are reset to describe a fresh bill, with the current user as maker, so
            // Sub_OperStatus shows no stamp for the copy.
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

        /// <summary>
        /// fz_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// timer1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // One-shot start-up step: the timer is disabled first, so this runs only once. If
            // BillStatus is ShowBill when the tick arrives (the field is public and can be set
            // before the form is shown), the bill keyed by BillOld is displayed; otherwise a new
            // bill is opened and the totals grid is refreshed.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.ShowBill)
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
        /// Pay_MonthICMOStockSumBill_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pay_MonthICMOStockSumBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The column layout is saved on every close, whatever the bill status.
            BillStatus = ClsPub.Enum_BillStatus.AddBill;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 添加单据
        private void Sub_AddBill()
        {
            // A new bill needs the edit right; without it the form keeps what it was showing.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return;
            } 
            // Both bill objects are replaced, so BillOld's key becomes 0 and no later action can
            // reach the previously shown record.
            BillNew = new DAL.ClsPay_MonthICMOStockSumBill();
            BillOld = new DAL.ClsPay_MonthICMOStockSumBill();
            BillStatus = ClsPub.Enum_BillStatus.AddBill;
            Sub_OperStatus();
            Sub_ClearBill();
            // The generated number goes into an enabled box so the user may overwrite it;
            // Sub_AllowSave checks the final number for duplicates.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion

        #region 设置状态
        public void Sub_OperStatus()
        {
            // Maps BillStatus onto the toolbar buttons, the header lock, grdStatus and the stamp
            // picture. In ShowBill the stamp and the check buttons are derived from the audit
            // labels, so this must run after those labels are filled. AddBill and EditBill enable
            // row, save and abandon, and disable navigation, preview, copy, check and uncheck.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.ShowBill:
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
                    // Three exclusive cases come from the checker and closer labels. An empty
                    // checker allows check, edit and delete with no stamp. A checker with an empty
                    // closer allows only uncheck and shows the Checked stamp. A checker with a
                    // closer allows neither and shows the Closed stamp.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" & txtHChecker.Text.Trim() != "")
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        Sub_SetStampImage(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        Sub_SetStampImage(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // A voider overrides the branch above: even an unchecked bill loses edit,
                    // delete, check and uncheck and shows the Deleted stamp.
                    if (txtHDeleteMan.Text.Trim() != "")
                    {
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;//删除
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.pic1.Visible = true;
                        Sub_SetStampImage(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // The ShowBill case always ends read-only, with the header locked and
                    // grdStatus false.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.AddBill:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;//审核
                    this.qsh.Enabled = false;//反审核
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                case ClsPub.Enum_BillStatus.EditBill:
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
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Loads the new picture before disposing the old one, so pic1 never holds a disposed
        /// Image. Image.FromFile keeps its file open until that Image is disposed, and a missing
        /// file under AppPath makes it throw.
        /// </summary>
        private void Sub_SetStampImage(string sFile)
        {
            Image oldImage = this.pic1.Image;
            this.pic1.Image = Image.FromFile(sFile);
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        #region 保存单据
        private Boolean Sub_AllowSave()
        {
            // The group and department checks read the Tag IDs set by the pickers, not the visible
            // text; a Tag that converts to 0 means nothing was picked.
            if (ClsPub.isLong(this.txtHGroupID.Tag) == 0)
            {
                MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            // The duplicate test gets the trimmed number together with the current mode and
            // BillOld's key.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // A bill needs at least one row whose material ID cell is filled, as judged by
            // IsNullRow; the loop stops at the first such row.
            Boolean isHaveRows = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    isHaveRows = true;
                    break;
                }
            }
            if (!isHaveRows)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        //显示单据
        public void Sub_ShowBill()
        {
            // Rebuilds the whole screen from the stored record keyed by BillOld.omodel.HInterID.
            // It fills the header, looks up group and department names from their IDs, fills the
            // audit labels, then writes one grid row per detail line. On a load error only the
            // message is shown and the screen keeps its old content.
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_Property_View oProp = new DAL.ClsGy_Property_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Changelock stays raised while cells are written in bulk and is cleared before
            // SetSumGrid runs once at the end.
            oSumGrid.Changelock = true;
            Sub_ClearBill();
            //单据-->界面
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Each name lookup fills the text and the Tag ID together; when an ID is not found the
            // field stays as Sub_ClearBill left it, so Sub_AllowSave may refuse to save it.
            if (oGroup.GetInfoByID(BillOld.omodel.HGroupID))
            {
                txtHGroupID.Text = oGroup.omodel.HName;
                txtHGroupID.Tag = oGroup.omodel.HItemID.ToString();
            }
            if (oDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oDept.omodel.HName;
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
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
            //明细
            int i = 0;
            foreach (Model.ClsPay_MonthICMOStockSumBillSub oSub in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewRow oRow = grdMain.Rows[i];
                oRow.Cells[HTagCol].Value = "*";
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID;
                // Code and name come from the material table by ID; if the ID is not found those
                // cells stay empty while the ID is still stored.
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMater.omodel.HName;
                }
                oRow.Cells[HPropertyIDCol].Value = oSub.HPropertyID;
                if (oProp.GetInfoByID(oSub.HPropertyID))
                {
                    oRow.Cells[HPropertyNumberCol].Value = oProp.omodel.HNumber;
                    oRow.Cells[HPropertyNameCol].Value = oProp.omodel.HName;
                }
                oRow.Cells[HSecUnitIDCol].Value = oSub.HSecUnitID;
                if (oUnit.GetInfoByID(oSub.HSecUnitID))
                {
                    oRow.Cells[HSecUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oRow.Cells[HSecUnitNameCol].Value = oUnit.omodel.HName;
                }
                oRow.Cells[HSecUnitRateCol].Value = oSub.HSecUnitRate;
                oRow.Cells[HUnitIDCol].Value = oSub.HUnitID;
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    oRow.Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oRow.Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                oRow.Cells[HICMOBillNoCol].Value = oSub.HICMOBillNo;
                oRow.Cells[HICMOInterIDCol].Value = oSub.HICMOInterID;
                oRow.Cells[HICMOStatusCol].Value = oSub.HICMOStatus;
                // Plan dates are shown in short date form; Sub_SaveBill turns the text back into
                // dates with ClsPub.isDate.
                oRow.Cells[HPlanBeginDateCol].Value = oSub.HPlanBeginDate.ToShortDateString();
                oRow.Cells[HPlanEndDateCol].Value = oSub.HPlanEndDate.ToShortDateString();
                oRow.Cells[HPlanQtyCol].Value = oSub.HPlanQty;
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HBackQtyCol].Value = oSub.HBackQty;
                oRow.Cells[HRoutingInterIDCol].Value = oSub.HRoutingInterID;
                oRow.Cells[HRoutingInterNumberCol].Value = oSub.HRoutingBillNo;
                oRow.Cells[HRoutingBillNoCol].Value = oSub.HRoutingBillNo;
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
            // Totals are recalculated once for all rows, then Sub_OperStatus sets buttons and the
            // stamp from the freshly filled audit labels.
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //状态图章随审核、关闭、作废人显示
            Sub_OperStatus();
        }

        /// <summary>
        /// Validates, copies the header and every row with a material ID into a fresh BillNew, then
        /// inserts in AddBill mode or updates the record keyed by BillOld in any other mode.
        /// Returns true only after a successful write, so a caller can tell whether the screen was
        /// stored.
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            string mlsErr = "";
            int iYear = 0;
            int iPeriod = 0;
            Model.ClsPay_MonthICMOStockSumBillSub mmodel = new Model.ClsPay_MonthICMOStockSumBillSub();
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == true)
            {
                return false;
            }
            // The period accepted for the bill date is kept in iYear and iPeriod and stored on the
            // new record below.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref iYear, ref iPeriod, ref mlsErr) == false)
            {
                MessageBox.Show(mlsErr, "提示");
                return false;
            }
            // A new BillNew on each attempt means no header values or detail lines from an earlier
            // failed save are carried over.
            BillNew = new DAL.ClsPay_MonthICMOStockSumBill();
            lblCaption.Focus();//使姓名发生改变事件先执行，看是否允许保存
            if (Sub_AllowSave() == false)
            {
                return false;
            }
            if (BillStatus == ClsPub.Enum_BillStatus.EditBill)
            {
                // In edit modes the new object takes BillOld's key, so ModifyBill replaces that
                // record; in AddBill the key is left for AddBill to set.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.EditBillNoSave)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // IDs come from the Tag values set by the pickers, converted with ClsPub.isLong.
            BillNew.omodel.HGroupID = ClsPub.isLong(this.txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HExplanation = this.txtHExplanation.Text.Trim();
            BillNew.omodel.HInnerBillNo = this.txtHInnerBillNo.Text.Trim();

            BillNew.DetailColl = new List<Model.ClsPay_MonthICMOStockSumBillSub>();
            // Only rows with a non-zero material ID are stored; empty and spare rows are skipped.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    Model.ClsPay_MonthICMOStockSumBillSub modelDetail = new Model.ClsPay_MonthICMOStockSumBillSub();
                    // Entry numbers follow grid position, so skipped rows leave gaps: rows 0 and 2
                    // filled with row 1 empty give entries 1 and 3.
                    modelDetail.HEntryID = i + 1;
                    modelDetail.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    modelDetail.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    modelDetail.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    modelDetail.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    modelDetail.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    modelDetail.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    modelDetail.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    modelDetail.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    modelDetail.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    modelDetail.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    modelDetail.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    modelDetail.HPropertyID = ClsPub.isLong(grdMain.Rows[i].Cells[HPropertyIDCol].Value);
                    modelDetail.HSecUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HSecUnitIDCol].Value);
                    modelDetail.HSecUnitRate = ClsPub.isSingle(grdMain.Rows[i].Cells[HSecUnitRateCol].Value);
                    modelDetail.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    modelDetail.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HICMOBillNoCol].Value);
                    modelDetail.HICMOInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HICMOInterIDCol].Value);
                    modelDetail.HICMOStatus = ClsPub.isStrNull(grdMain.Rows[i].Cells[HICMOStatusCol].Value);
                    modelDetail.HPlanBeginDate = ClsPub.isDate(grdMain.Rows[i].Cells[HPlanBeginDateCol].Value);
                    modelDetail.HPlanEndDate = ClsPub.isDate(grdMain.Rows[i].Cells[HPlanEndDateCol].Value);
                    modelDetail.HPlanQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HPlanQtyCol].Value);
                    modelDetail.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    modelDetail.HBackQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HBackQtyCol].Value);
                    modelDetail.HRoutingInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HRoutingInterIDCol].Value);
                    modelDetail.HRoutingBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRoutingBillNoCol].Value);

                    BillNew.DetailColl.Add(modelDetail);
                }
            }
            Boolean mblnRet;
            // AddBill mode inserts; EditBill and EditBillNoSave update the record by the key
            // copied above.
            if (BillStatus == ClsPub.Enum_BillStatus.AddBill)
            {
                mblnRet = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                mblnRet = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (mblnRet == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert the key that AddBill gave BillNew is copied into BillOld and the
                // screen is reloaded from the database; after an edit the form only returns to
                // ShowBill and keeps the values on screen.
                if (BillStatus == ClsPub.Enum_BillStatus.AddBill)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ShowBill;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.EditBill)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ShowBill;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure BillStatus is left unchanged, so the user stays in add or edit mode
                // and can correct the data and save again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #endregion

        #region 单据数据表格事件
        #region 初始化行表格
        private void initGrid()
        {
            // Fixes the column count at 38 before initGridFst applies the layout stored under this
            // form's Name; the captions below then overwrite the headers.
            grdMain.ColumnCount = HEntryIDCol + 1;
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HPropertyIDCol].HeaderText = "辅助属性ID";
            grdMain.Columns[HPropertyNumberCol].HeaderText = "辅助属性代码";
            grdMain.Columns[HPropertyNameCol].HeaderText = "辅助属性名称";
            grdMain.Columns[HSecUnitIDCol].HeaderText = "辅助计量单位ID";
            grdMain.Columns[HSecUnitNumberCol].HeaderText = "辅助计量单位代码";
            grdMain.Columns[HSecUnitNameCol].HeaderText = "辅助计量单位名称";
            grdMain.Columns[HSecUnitRateCol].HeaderText = "换算率";
            grdMain.Columns[HUnitIDCol].HeaderText = "计量单位ID";
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HRoutingInterIDCol].HeaderText = "工艺路线ID";
            grdMain.Columns[HRoutingInterNumberCol].HeaderText = "工艺路线代码";
            grdMain.Columns[HRoutingInterNameCol].HeaderText = "工艺路线名称";
            grdMain.Columns[HICMOBillNoCol].HeaderText = "任务单号";
            grdMain.Columns[HICMOInterIDCol].HeaderText = "任务单内码";
            grdMain.Columns[HICMOStatusCol].HeaderText = "任务单状态";
            grdMain.Columns[HPlanBeginDateCol].HeaderText = "计划开工日期";
            grdMain.Columns[HPlanEndDateCol].HeaderText = "计划完工日期";
            grdMain.Columns[HPlanQtyCol].HeaderText = "生产数量";
            grdMain.Columns[HQtyCol].HeaderText = "入库数量";
            grdMain.Columns[HBackQtyCol].HeaderText = "退货领料数量";
            grdMain.Columns[HRoutingBillNoCol].HeaderText = "工艺路线编号";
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
            // The flag column, the ID columns for property, material, unit, secondary unit and
            // routing, and the entry ID are hidden; the code and name columns beside them are what
            // the user sees.
            grdMain.Columns[HTagCol].Visible = false;

            grdMain.Columns[HPropertyIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HSecUnitIDCol].Visible = false;
            grdMain.Columns[HRoutingInterIDCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;

            // Built from the constants, the list reads
            // "6,3,9,13,24,11,15,16,17,18,19,20,21,22,26,27" and is handed to initGridLast
            // together with an empty CheckFxCol.
            String VisibleCols = HPropertyNumberCol.ToString() + "," + HMaterNumberCol.ToString() + "," +
             HSecUnitNumberCol.ToString() + "," + HUnitNumberCol.ToString() + "," +
             HRoutingInterNumberCol.ToString() + "," + HSecUnitRateCol.ToString() + "," +
             HICMOBillNoCol.ToString() + "," + HICMOInterIDCol.ToString() + "," +
             HICMOStatusCol.ToString() + "," + HPlanBeginDateCol.ToString() + "," +
             HPlanEndDateCol.ToString() + "," + HPlanQtyCol.ToString() + "," + HQtyCol.ToString() + "," +
             HBackQtyCol.ToString() + "," + HRoutingBillNoCol.ToString() + "," + HRemarkCol.ToString();


            string CheckFxCol = "";
            Xt_BaseBillFun.initGridLast(VisibleCols, CheckFxCol, oSumGrid);

            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                chkCell.ThreeState = false;
                chkCell.Value = 0;
                chkCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

        }
        #endregion

        #region "设置数字列行"

        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                double mlsHNCost = 0;
            }
            else
            {
                double mlsHPPrice = 0;
            }

        }
        #endregion

        #region 表格离开单元格事件 判断新单元格是否数据改变
        /// <summary>
        /// 判断grdMain一列的编码是否重复，如果重复则显示出错信息，并将新单元格设置为当前单元格，但仅允许重新在此列进行编辑
        /// </summary>
        /// <param name="oCell"></param>
        /// <returns></returns>
        public Boolean CheckGridCell(Pub_Class.Cell oCell)
        {
            // Only clears the EditStatus flag that Sub_GridKey sets on oSumGrid, and always
            // reports the cell as accepted.
            int NewRow = oCell.Row;
            int NewCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }


        /// <summary>
        /// 离开行时的检查
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private Boolean CheckGridRow(int Row)
        {
            Pub_Class.Cell mlsCell = new Pub_Class.Cell();
            int NewRow;
            NewRow = 0;
            return true;
        }

        #endregion

        #region 表格按键处理事件，gridmain用

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="oEdit"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Handles keys typed in a grid cell editor, and only while grdStatus is true. F7 (key
            // value 118) opens a picker for the current column: property, material, secondary
            // unit, unit or one of the two plan dates; other columns ignore it.
            DAL.ClsGy_Group_View Gview = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View Dview = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View Bview = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Material_View mview = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View Uview = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_Property_View Pview = new DAL.ClsGy_Property_View();
            DAL.ClsGy_WorkPayType_View Wview = new DAL.ClsGy_WorkPayType_View();
            if (!grdStatus)
            {
                return;
            }
            // Marks oSumGrid as being edited for any key handled here, not only F7.
            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                case 118: //F7
                    switch (sCol)
                    {
                        case HPropertyNumberCol:
                            // RowCount opens the property list with no filter; the chosen item is
                            // read back by its ID, and a cancel or an unknown ID clears the ID to
                            // 0 and empties code and name.
                            Pview.WherePart = "";
                            if (Pview.RefreshView() == true)
                            {
                                if (Pview.GetInfoByID(Pview.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HPropertyIDCol].Value = Pview.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HPropertyNumberCol].Value = Pview.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HPropertyNameCol].Value = Pview.omodel.HName;
                                    // The editor text is set as well, because the grid writes the
                                    // editor's text into the cell when editing ends and would
                                    // otherwise put back what the user had typed.
                                    oEdit.Text = Pview.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HPropertyIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HPropertyNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HPropertyNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HPropertyIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HPropertyNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPropertyNameCol].Value = "";
                            }
                            break;
                        case HMaterNumberCol:
                            // The material picker fills the material ID, code and name plus the
                            // base unit columns of the row; the editor then takes the new material
                            // code.
                            ClsBaseSelect.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterNameCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = grdMain.Rows[sRow].Cells[HMaterNumberCol].Value.ToString();
                            break;
                        case HSecUnitNumberCol:
                            // The secondary unit follows the same pick-or-clear pattern as the
                            // property column, writing into the secondary unit ID, code and name.
                            Uview.WherePart = "";
                            if (Uview.RefreshView() == true)
                            {
                                if (Uview.GetInfoByID(Uview.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HSecUnitIDCol].Value = Uview.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HSecUnitNumberCol].Value = Uview.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HSecUnitNameCol].Value = Uview.omodel.HName;
                                    oEdit.Text = Uview.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HSecUnitIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HSecUnitNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HSecUnitNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HSecUnitIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HSecUnitNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HSecUnitNameCol].Value = "";
                            }
                            break;
                        case HUnitNumberCol:
                            // The base unit uses the same unit list but writes into the base unit
                            // columns.
                            Uview.WherePart = "";
                            if (Uview.RefreshView() == true)
                            {
                                if (Uview.GetInfoByID(Uview.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = Uview.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = Uview.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HUnitNameCol].Value = Uview.omodel.HName;
                                    oEdit.Text = Uview.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                            }
                            break;
                        case HPlanBeginDateCol:
                            // Date columns use a date picker that writes the cell, and the editor
                            // copies the result so it survives the end of the edit.
                            ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HPlanBeginDateCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HPlanBeginDateCol].Value);
                            break;
                        case HPlanEndDateCol:
                            ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HPlanEndDateCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HPlanEndDateCol].Value);
                            break;
                    }
                    break;
                case 117:
                    int huhu;
                    huhu=sCol;
                    break;
            }
        }

        private Boolean IsNullRow(int Row)
        {

            // A row counts as empty according to its material ID column, the same column
            // Sub_SaveBill tests.
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        /// <summary>
        /// BeginEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancels the edit when Xt_BaseBillFun.AllowEdit returns true for the current mode,
            // oSumGrid and column; which columns are open is decided inside that helper.
            Int32 NewCol = this.grdMain.CurrentCell.ColumnIndex;

            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, NewCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 滚动单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the totals grid and the current-row display in line with grdMain while it
            // scrolls.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// EndEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are recalculated after each edited cell.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // Removes the KeyDown handler and drops the stored editor. The grid reuses its editing
            // control, so without this each edit would add one more handler and one F7 press would
            // open the picker several times.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// Leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In read-only mode leaving a cell does nothing; in add and edit modes the totals are
            // recalculated.
            if (grdStatus == false)
            {
                return;
                
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
             
        }

        /// <summary>
        /// ColumnWidthChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column width changes realign the totals grid with grdMain.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// EditingControlShowing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Hooks KeyDown only on text box editors, pairing with the removal in
            // grdMain_CellEndEdit.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value and the current row and column; F7 arrives as 118.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        /// <summary>
        /// RowHeadersWidthChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // A change of row header width moves every column, so the totals grid is realigned.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #endregion

        #region 打印
        #region 预览打印报表
        /// <summary>
        /// yl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog identifies the bill by ModName and ModCaption. Only a confirmed
            // choice (OKTag SureOk) loads the chosen template path and opens the preview.
            BLL.Gy_OpenTmp tmpOpen = new BLL.Gy_OpenTmp();
            tmpOpen.sBillName = ModName;
            tmpOpen.sBillModel = ModCaption;
            tmpOpen.ShowDialog();
            if (tmpOpen.OKTag != Pub_Class.ClsPub.Enum_OKTag.SureOk)
            {
                return;
            }
            Sub_SetReport(tmpOpen.sOpenTmp);
            Report.PrintPreview(true);
        }
        private void ReportBeforePostRecord()
        {
            // Fills the report's header fields from the screen; the field names must match those
            // in the chosen template, and the date goes in as the full DateTime.ToString text.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        private void ReportFetchRecordByDataTable()
        {
            // Detail records come from grdMain, with grdPrint as a helper grid and the material ID
            // column passed as HMaterIDCol.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }
        #endregion
        #endregion

        #region 设置
        /// <summary>
        /// set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as print and preview and ignores its result.
            BLL.Gy_OpenTmp tmpOpen = new BLL.Gy_OpenTmp();
            tmpOpen.sBillName = ModName;
            tmpOpen.sBillModel = ModCaption;
            tmpOpen.ShowDialog();
        }
        #endregion
        #region 直接打印报表
        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as preview, but prints directly after a confirmed template choice.
            BLL.Gy_OpenTmp tmpOpen = new BLL.Gy_OpenTmp();
            tmpOpen.sBillName = ModName;
            tmpOpen.sBillModel = ModCaption;
            tmpOpen.ShowDialog();
            if (tmpOpen.OKTag != Pub_Class.ClsPub.Enum_OKTag.SureOk)
            {
                return;
            }
            Sub_SetReport(tmpOpen.sOpenTmp);
            Report.Print(true);
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // Each call builds a new report object and hooks both events on it, so handlers from
            // an earlier print are not carried over.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion


        #region 单据选择
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            // Replaces the grid with rows built from the chosen source document lines. Only
            // entries of type "1202" are read; each is fetched from the source view by its main
            // and sub IDs and written by Sub_WriteInForm.
            DataSet dstmp;
            SQLHelper.ClsCN mCn = new SQLHelper.ClsCN();
            // Changelock is raised before initGrid clears the rows, and it is cleared before the
            // single SetSumGrid at the end.
            oSumGrid.Changelock = true; 
            initGrid();
            int iRow = -1;
            foreach (DBUtility.BillSelect oSl in oList)
            {
                iRow += 1;
                if (oSl.BillType == "1202")
                {
                    this.grdMain.Rows.Add();
                    // DoEvents lets the window repaint and handle input between the database round
                    // trips, one per selected line.
                    Application.DoEvents();
                    dstmp = mCn.RunProcReturn("select * from h_v_K3_ProductInBill_Source where hmainid=" + oSl.BillMainID.ToString() + " and hsubid=" + oSl.BillSubID.ToString(), "h_v_K3_ProductInBill_Source");
                    Sub_WriteInForm(dstmp.Tables[0], iRow);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Reads only the first row of the returned table, so an empty result throws. The header
        /// department is overwritten for each source line, so after several lines it holds the
        /// department of the last one.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HRoutingInterIDCol].Value = oTable.Rows[0]["HRoutingID"].ToString();
            grdMain.Rows[i].Cells[HRoutingInterNumberCol].Value = oTable.Rows[0]["工艺路线代码"].ToString();
            grdMain.Rows[i].Cells[HRoutingInterNameCol].Value = oTable.Rows[0]["工艺路线"].ToString();
            // The routing bill number cell gets the same routing code as the routing code column.
            grdMain.Rows[i].Cells[HRoutingBillNoCol].Value = oTable.Rows[0]["工艺路线代码"].ToString();

            grdMain.Rows[i].Cells[HQtyCol].Value = oTable.Rows[0]["入库数量"].ToString();
            grdMain.Rows[i].Cells[HPlanQtyCol].Value = oTable.Rows[0]["生产数量"].ToString();
            grdMain.Rows[i].Cells[HPlanBeginDateCol].Value = oTable.Rows[0]["计划开工日期"].ToString();
            grdMain.Rows[i].Cells[HPlanEndDateCol].Value = oTable.Rows[0]["计划完工日期"].ToString();
            grdMain.Rows[i].Cells[HICMOInterIDCol].Value = oTable.Rows[0]["任务单内码"].ToString();
            grdMain.Rows[i].Cells[HICMOBillNoCol].Value = oTable.Rows[0]["任务单号"].ToString();
            grdMain.Rows[i].Cells[HICMOStatusCol].Value = oTable.Rows[0]["任务单状态"].ToString();
            // The source main and sub IDs, bill number and bill type go into the source columns,
            // which Sub_SaveBill stores with each entry.
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["HBillType"].ToString();
        }
        #endregion
        #region 班组选择
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            // A pick fills the name and the Tag ID. A cancel empties the text, and
            // txtHGroupID_TextChanged then resets the Tag to "0", so Sub_AllowSave refuses to
            // save.
            DAL.ClsGy_Group_View oView = new DAL.ClsGy_Group_View();
            if (oView.RefreshView() == true)
            {
                txtHGroupID.Text = oView.oModel.HName;
                txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Text = "";
            }
        }
        
        private void Sub_LoadEmployee()
        {
            if (ClsPub.isLong(grdMain.Rows[0].Cells[HMaterIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_WorkType_View oWT = new DAL.ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oCTP = new DAL.ClsGy_ClassTimePrj_View();

            initGrid();
            int j = 0;
            if (oEmp.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)) == true)
            {
                foreach (Model.ClsGy_Employee_Model i in oEmp.oEmpList)
                {
                    grdMain.Rows[j].Cells[HTagCol].Value = "*";
                    if (oCTP.GetInfoByID(i.HCTPrjID) == true)
                    {
                    }
                    if (oWT.GetInfoByID(i.HWorkTypeID) == true)
                    {
                    }
                    j++;
                }
            }
        }
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text also clears the picked ID, so an emptied group box cannot still
            // carry the previous group.
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }
        #endregion
        #region 部门选择
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same pick-or-clear pattern as the group button, for the department.
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
            if (oView.RefreshView() == true)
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
            // Clearing the department text resets its Tag to "0", which Sub_AllowSave rejects.
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }
        #endregion

        #region 其他
        #region 关闭单据
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu items call the same routines as the toolbar, with the same permission and
            // period checks.
            Sub_CloseBill();
        }
        #endregion

        #region 反关闭单据
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        #endregion

        #region 审核单据
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        #endregion

        #region 反审核单据
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #endregion

        #region 作废单据
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        #endregion

        #region 撤销作废单据
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        #endregion
        #endregion

        /// <summary>
        /// 隐藏列设置ToolStripMenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the dialog closes, HideGridView reapplies the hidden-column setting stored for
            // this form Name under AppPath.
            BLL.Gy_GridView_Hide oHide = new BLL.Gy_GridView_Hide();
            oHide.KeyItem = this.Name;
            oHide.oGrd = grdMain;
            oHide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }


        /// <summary>
        /// cmdSourceBillNo_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Refresh with an empty filter shows the source bill list; a true result means lines
            // were chosen in oBillSelectColl, and they replace the current grid rows.
            DAL.Cls_S_K3_ProdInBillList SList = new DAL.Cls_S_K3_ProdInBillList();
            if (SList.Refresh(""))
            {
                FillSelectData(SList.oBillSelectColl);
            }
        }

        /// <summary>
        /// 回车进入文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter, SetXY works out a screen point from the form, P1, gbUp and the text box,
            // and the department drop-down opens there to resolve the typed text.
            if (e.KeyCode == Keys.Return)
            {
                int px = 0;
                int py = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref px, ref py);
                ClsBaseDownSelect.SetTextByDept(txtHDeptID, px, py);
            }
        }

        /// <summary>
        /// txtHGroupID_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Enter handling as the department box, resolving the typed text against groups.
            if (e.KeyCode == Keys.Return)
            {
                int px = 0;
                int py = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref px, ref py);
                BLL.ClsBaseDownSelect.SetTextByGroup(txtHGroupID, px, py);
            }
        }

        #region 多一个回车键控制
        /// <summary>
        /// Catches Enter before the grid handles it. While a cell is being edited, the editor text
        /// is stored in the cell, and in the unit, secondary unit and property columns a drop-down
        /// near the cell resolves the text into ID, code and name. It then returns true, so in edit
        /// mode the grid never gets that Enter in any column; otherwise the key goes to the base
        /// handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            DAL.ClsGy_Material_View mview = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View Uview = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_Property_View Pview = new DAL.ClsGy_Property_View();

            Boolean mblnRet = false;
            if (keyData == (Keys.Return))
            {
                if (grdMain.IsCurrentCellInEditMode)
                {
                    mblnRet = true;
                    // gridWidth sums the heights of displayed rows and gridHeight the widths of
                    // displayed columns, from the current index down to 1. Example: form at (0,0),
                    // grid at (41,305), column 3 with columns 1 to 3 at 60 pixels, row 2 with rows
                    // 1 and 2 at 23: X1 = 41 + 220 = 261, Y1 = 305 + 86 + 35 = 426.
                    int gridWidth = 40;
                    int gridHeight = 40;
                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed)
                        {
                            gridWidth = gridWidth + grdMain.Rows[i].Height;
                        }
                    }
                    for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                    {
                        if (grdMain.Columns[i].Displayed)
                        {
                            gridHeight = gridHeight + grdMain.Columns[i].Width;
                        }
                    }

                    int X1 = this.Location.X + grdMain.Location.X + gridHeight;
                    int Y1 = this.Location.Y + grdMain.Location.Y + gridWidth + 35;

                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;//此行为了最后进行判断存储数据

                    // KeyStr is the text just stored, which the drop-down uses as its search key.
                    String KeyStr = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    switch (grdMain.CurrentCell.ColumnIndex)
                    {
                        case HUnitNumberCol:
                            ClsBaseDownSelect.SetGridByUnit(grdMain, KeyStr, grdMain.CurrentRow.Index, HUnitIDCol, X1, Y1);
                            // Only when the drop-down left a non-zero ID are the code and name
                            // read again from the unit table and copied into the editor, so the
                            // value written back when editing ends matches the resolved code.
                            if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value) != 0)
                            {
                                if (Uview.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNumberCol].Value = Uview.omodel.HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNameCol].Value = Uview.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                        case HSecUnitNumberCol:
                            ClsBaseDownSelect.SetGridByUnit(grdMain, KeyStr, grdMain.CurrentRow.Index, HSecUnitIDCol, X1, Y1);
                            if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSecUnitIDCol].Value) != 0)
                            {
                                if (Uview.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSecUnitIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSecUnitNumberCol].Value = Uview.omodel.HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HSecUnitNameCol].Value = Uview.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                        case HPropertyNumberCol:
                            // The property column uses the property drop-down and the property
                            // table but follows the same rule: refresh only on a non-zero ID.
                            ClsBaseDownSelect.SetGridByProperty(grdMain, KeyStr, grdMain.CurrentRow.Index, HPropertyIDCol, X1, Y1);
                            if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPropertyIDCol].Value) != 0)
                            {
                                if (Pview.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPropertyIDCol].Value)))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPropertyNumberCol].Value = Pview.omodel.HNumber;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HPropertyNameCol].Value = Pview.omodel.HName;
                                    EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                                }
                            }
                            break;
                    }
                    // Returning true marks the key as handled, so the grid's own Enter handling,
                    // such as moving to the next row, does not run.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion


    }
}
