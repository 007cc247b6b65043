/*
 * Drives a Windows Forms editor for one employee's skill-and-certificate record: a header with
 * bill number, date, employee and remark, and a grid of skill rows. Every action moves the form
 * through the mode held in BillStatus (xianShi for browsing, xinZeng for a new or copied record,
 * xiuGai for editing) and then calls Sub_OperStatus, which enables buttons and locks or unlocks
 * the header and grid to match. BillOld holds the record on screen and supplies its HInterID to
 * navigation, approval, close, void and delete calls, while BillNew is rebuilt from the controls
 * on every save. Status-changing actions pass the same gates in the same order: a right checked
 * through Security_Log, an open pay period for the date in dtpHDate, a rule check in
 * Xt_BaseBillFun, then the database call and a redisplay. A one-shot timer finishes start-up after
 * Load, and printing fills a GridppReport from the header controls and the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using DAL;
using Model;

namespace PayM
{
    /// <summary>
    /// 劳动技能
    /// </summary>
    public partial class HR_WorkSkillBill : System.Windows.Forms.Form
    {
        #region ========加载========

        /// <summary>
        /// Column indices of grdMain, 0 through 19. initGrid creates exactly 20 columns, and both
        /// the save loop and Sub_WriteInForm address cells by these numbers, so changing one means
        /// changing the grid's column order as well. HTagCol, HEntryIDCol and the source and close
        /// columns are hidden by initGrid.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HSkillNameCol = 2;
        public const short HSpecialCol = 3;
        public const short HCardCol = 4;
        public const short HLevCol = 5;
        public const short HCardDateCol = 6;
        public const short HCardEndDateCol = 7;
        public const short HSendCardCol = 8;
        public const short HRemarkCol = 9;
        public const short HSourceInterIDCol = 10;
        public const short HSourceEntryIDCol = 11;
        public const short HSourceBillNoCol = 12;
        public const short HSourceBillTypeCol = 13;
        public const short HRelationQtyCol = 14;
        public const short HRelationMoneyCol = 15;
        public const short HCloseManCol = 16;
        public const short HEntryCloseDateCol = 17;
        public const short HCloseTypeCol = 18;
        public const short HEntryIDCol = 19;
        public string ModCaption = "劳动技能";
        /// <summary>
        /// Passed as sBillName to the template dialog used for preview, print and print setup,
        /// together with ModCaption as sBillModel.
        /// </summary>
        public const string ModName = "2326";
        /// <summary>
        /// Right names handed to ClsPub.Security_Log: the edit right covers add, modify and save;
        /// the check right covers both approve and unapprove; the close right covers close and
        /// reopen; the drop right covers void and undo void.
        /// </summary>
        public const string ModRightName = "HR_WorkSkillBill";             //修改单据权限
        public const string ModRightNameEdit = "HR_WorkSkillBill_Edit";         //新增修改权限
        public const string ModRightNameCheck = "HR_WorkSkillBill_Check";           //审核反审权限
        public const string ModRightNameClose = "HR_WorkSkillBill_Close";           //关闭反关权限
        public const string ModRightNameDelete = "HR_WorkSkillBill_Delete";         //删除权限
        public const string ModRightNameDrop = "HR_WorkSkillBill_Drop";         //作废撤销权限
        public const string ModRightNameMoney = "HR_WorkSkillBill_Money";         //是否查看金额
        public const string ModRightNameQty = "HR_WorkSkillBill_Qty";

        /// <summary>
        /// Set to true after a successful save, delete, approve, unapprove, close, reopen, void or
        /// undo void.
        /// </summary>
        public bool BillChange;                                 //判断单据中信息是否被改变
        /// <summary>
        /// Current form mode. Sub_OperStatus reads it to set buttons and edit locks, Sub_SaveBill
        /// reads it to choose AddBill or ModifyBill, and timer1_Tick reads it at start-up to choose
        /// between showing BillOld and opening a new record.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;                       //单据状态
        public long KeyID;
        /// <summary>
        /// True only in the xinZeng and xiuGai modes, as set in Sub_OperStatus; grdMain_CellLeave
        /// returns at once while it is false, and grdMain_CellBeginEdit passes it to
        /// Xt_BaseBillFun.AllowEdit.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Replaced with an empty instance in Sub_AddBill and again at the start of each
        /// Sub_SaveBill, then filled from the header controls and grid rows before AddBill or
        /// ModifyBill runs; it also supplies the BillType for new bill numbers and the
        /// duplicate-number check.
        /// </summary>
        public ClsHR_WorkSkillBill BillNew = new ClsHR_WorkSkillBill();

        /// <summary>
        /// The record currently on screen; its omodel.HInterID identifies the row for navigation,
        /// approval, close, void, edit and delete. A fresh instance has HInterID 0, which
        /// Sub_DeleteBill reads as "no record loaded".
        /// </summary>
        public ClsHR_WorkSkillBill BillOld = new ClsHR_WorkSkillBill();

        /// <summary>
        /// Ties grdMain to the totals grid grdSum once Load has run; AddRow, DelRow, SetSumGrid and
        /// initGridLast all work through it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        /// <summary>
        /// Only builds the controls; the oSumGrid links are made in Load, and the first record is
        /// loaded later from timer1_Tick.
        /// </summary>
        public HR_WorkSkillBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清空数据
        /// </summary>  
        public void Sub_ClearBill()
        {
            // Clears the header inputs inside gbUp through the shared helper; the audit labels sit
            // in panel2, outside gbUp, so they are reset one by one below, with the current user
            // shown as maker.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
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
            // Rebuilds grdMain, so no rows from the previous record remain after this call.
            initGrid();
        }

        /// <summary>
        /// 编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            //权限判断
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            // The pay period is judged from the date in dtpHDate; on refusal v_PrompStr carries
            // the message shown, and v_Year and v_Period are not used further in this method.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //读取单据
            string v_Str = "";
            // Re-reads the record from the database by HInterID so the approval, status and
            // reference checks below test its stored state, not what the screen showed when it was
            // loaded.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref v_Str))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            //是否已经审核
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            //单据状态是否允许修改
            if (BillOld.omodel.HBillStatus > 1)
            {
                // Reached when HBillStatus is above 1, for example 2; only values 0 and 1 let
                // editing continue.
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            //原始单据是否被下游单据关联引用
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref v_Str))
            {
                MessageBox.Show(v_Str + "，不允许修改", "提示");
                return;
            }

            //修改单据
            BillStatus = ClsPub.Enum_BillStatus.xiuGai;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            //权限判断
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //读取单据
            string v_Str = "";
            // Same reload-then-check order as Sub_EditBill: approval, HBillStatus above 1 and
            // downstream references are judged on stored data before the user is asked to confirm.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref v_Str))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            //单据状态是否允许删除
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            //原始单据是否被下游单据关联引用
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref v_Str))
            {
                MessageBox.Show(v_Str + "，不允许删除", "提示");
                return;
            }

            // Nothing is deleted unless the user answers OK; Cancel leaves the form as it was.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The failure reason comes back in ClsPub.sExeReturnInfo, the shared string passed
                // by reference to every bill call in this form.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // BillOld is reset to HInterID 0 and navigation starts from the bill number
                    // still shown in txtHBillNo: first the next record, then the previous one; if
                    // HInterID is still 0 after both, no neighbour was loaded and the form is
                    // cleared. Example: when GetNextBill finds nothing after the deleted number,
                    // Sub_Prev loads the one before it.
                    BillOld = new ClsHR_WorkSkillBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }//当前单据之后没有下一单据，指针后退
                    // Browsing mode is restored in every outcome, including a cleared form when no
                    // record is left.
                    BillStatus = ClsPub.Enum_BillStatus.xianShi;
                    Sub_OperStatus();
                }
            }
        }
        #endregion

        /// <summary>
        /// Saves grdMain's column layout under this form's Name; FormClosing saves it as well.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        /// <summary>
        /// Rows are added and removed through oSumGrid, which holds both grdMain and grdSum, so the
        /// totals grid is handled with the same call.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Resets grdMain to the default column layout kept under this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        /// <summary>
        /// 放弃单据编辑
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Acts only while a new or edited record is unsaved; in browsing mode the click does
            // nothing.
            if (BillStatus == ClsPub.Enum_BillStatus.xinZeng || BillStatus == ClsPub.Enum_BillStatus.xiuGai)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Discarding reloads the first record rather than the one being edited, and
                    // when GetFirstBill returns false Sub_First opens a new record instead.
                    Sub_First();
                }
            }
        }

        #region ========控件事件========

        /// <summary>
        /// Draws a one-pixel gray underline beneath each of the ten audit labels in panel2. The
        /// labels are children of panel2, so their Left, Top and Height are already in panel2's
        /// coordinates, and the Graphics is taken from panel2 rather than from the form's
        /// e.Graphics. Example: txtHMaker at (71, 13), 98 by 15, gets a line from (71, 28) to (169,
        /// 28).
        /// </summary>
        private void HR_WorkSkillBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = (float)1;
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

        /// <summary>
        /// 控制件的位置
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        private void SetPic1Image(Image img)
        {
            Image old = pic1.Image;
            pic1.Image = img;
            if (old != null && old != img)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Links oSumGrid to grdMain and grdSum before any grid call; NoCol is set to 1, the same
        /// index as HSnoCol. The first record is not loaded here but in timer1_Tick, which fires
        /// after Load.
        /// </summary>
        private void HR_WorkSkillBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 第一页
        /// </summary>
        private void Sub_First()
        {
            // Navigation always leaves edit mode; BillOld is replaced so the first record is
            // fetched fresh, and if GetFirstBill returns false the form switches to a new record
            // through Sub_AddBill, which itself stops when the user lacks the edit right.
            BillStatus = ClsPub.Enum_BillStatus.xianShi;
            BillOld = new ClsHR_WorkSkillBill();
            //第一张单据
            if ((BillOld).GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// 向前翻页
        /// </summary>
        private void Sub_Prev()
        {
            // The bill number in txtHBillNo is the anchor for the step and BillOld is kept; when
            // GetPrevousBill returns false Sub_ShowBill is not called and the current record stays
            // on screen.
            BillStatus = ClsPub.Enum_BillStatus.xianShi;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 向后翻页
        /// </summary>
        private void Sub_Next()
        {
            // Same as Sub_Prev in the other direction, anchored on the bill number shown.
            BillStatus = ClsPub.Enum_BillStatus.xianShi;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 最后一页
        /// </summary>
        private void Sub_Last()
        {
            // Unlike Sub_First there is no fallback: when GetLastBill returns false, BillOld stays
            // a fresh instance and Sub_ShowBill is not called.
            BillStatus = ClsPub.Enum_BillStatus.xianShi;
            BillOld = new ClsHR_WorkSkillBill();
            //最后一张单据
            if ((BillOld).GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //单据状态是否允许
            string v_Str = "";
            // Approval uses BillOld as held, without the reload that edit and delete perform;
            // Fun_AllowCheckBill judges from that object and fills v_Str with the refusal reason.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref v_Str))
            {
                MessageBox.Show(v_Str + "，不允许审核", "提示");
                return;
            }

            // On success Sub_ShowBill is called to redraw the record; on failure the screen stays
            // as it was and the reason from sExeReturnInfo is shown.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //单据状态是否允许
            string v_Str = "";
            // Unapproving uses the same right as approving, ModRightNameCheck, and the same gate
            // order; Fun_AllowAbandonCheckBill supplies the refusal reason.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref v_Str))
            {
                MessageBox.Show(v_Str + "，不允许反审核", "提示");
                return;
            }

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //判断单据是否能关闭
            string v_str = "";
            // Closing and reopening share ModRightNameClose; the close rule is checked on BillOld
            // as held and the close itself is made by its HInterID.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref v_str))
            {
                MessageBox.Show(v_str + "，不允许关闭", "提示");
                return;
            }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 恢复
        /// </summary>
        private void Sub_Cancel()
        {
            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //判断单据是否能恢复
            string v_str = "";
            // Reopens a closed record: the rule comes from Fun_AllowCancelBill and the database
            // step is CancelClose, both on BillOld's HInterID.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref v_str))
            {
                MessageBox.Show(v_str + "，不允许恢复", "提示");
                return;
            }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //判断单据是否能作废
            string v_str = "";
            // Voiding and undoing a void share ModRightNameDrop; once txtHDeleteMan is filled,
            // Sub_OperStatus turns off editing, deleting, row, save and approval buttons.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref v_str))
            {
                MessageBox.Show(v_str + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 撤销作废
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return;
            }

            //判断单据是否能撤销作废
            string v_str = "";
            // Undoes a void through Fun_AllowAbandonCancelltionBill and AbandonCancelltion, with
            // the same permission, period and redisplay steps as Sub_Cancelltion.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref v_str))
            {
                MessageBox.Show(v_str + "，不允许恢复正常", "提示");
                return;
            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            // The toolbar handlers only forward to the Sub_ methods, so all rules live in those
            // methods; the menu items near the end of the class call the same methods.
            Sub_AddBill();
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        /// <summary>
        /// 放弃
        /// </summary>
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 反审
        /// </summary>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        /// <summary>
        /// 恢复
        /// </summary>
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        /// <summary>
        /// 撤销
        /// </summary>
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// 首张
        /// </summary>
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        /// <summary>
        /// 上张
        /// </summary>
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        /// <summary>
        /// 下一张
        /// </summary>
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        /// <summary>
        /// 末张
        /// </summary>
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves the grid layout.
            this.Close();
        }
        #endregion

        #region ========表头========

        /// <summary>
        /// 设置表头文本框的可用状态
        /// true 可用状态
        /// false 不可用状态
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // One switch for both edit modes and browsing: gbUp is enabled or disabled as a whole
            // and the grid background colour marks the mode. Cell editing in the grid is not set
            // here; grdMain_CellBeginEdit governs it through grdStatus.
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


        /// <summary>
        /// 复制
        /// </summary>
        private void Sub_CopyBill()
        {
            // Copying keeps the header fields and grid rows of the record on screen and only
            // changes mode, bill number and audit labels; since the mode becomes xinZeng, saving
            // goes through AddBill and creates a separate record. No right or period check runs
            // here; those in Sub_SaveBill apply when the copy is saved.
            BillStatus = ClsPub.Enum_BillStatus.xinZeng;
            Sub_OperStatus();

            // A fresh number is drawn for BillNew.BillType; the box stays editable and takes focus
            // so the user can change it before saving.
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
        /// One-shot: the timer turns itself off on its first tick, which comes after Load, so
        /// start-up runs once with the controls ready. If BillStatus is xianShi, the record held in
        /// BillOld is shown; any other mode opens a new record and then calls SetSumGrid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.xianShi)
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
        /// On every close, however triggered, grdMain's column layout is saved under this form's
        /// Name, after BillStatus is set to xinZeng; no prompt about unsaved changes is shown here.
        /// </summary>
        private void HR_WorkSkillBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region
            BillStatus = ClsPub.Enum_BillStatus.xinZeng;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            #endregion
        }


        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }


            // Both objects are replaced so no HInterID from the previous record survives: save
            // will call AddBill, and BillOld's HInterID of 0 goes to the duplicate-number check.
            BillNew = new ClsHR_WorkSkillBill();

            BillOld = new ClsHR_WorkSkillBill();
            // Mode and buttons are set before Sub_ClearBill, so the grid is rebuilt with the form
            // already in new-record mode.
            BillStatus = ClsPub.Enum_BillStatus.xinZeng;
            Sub_OperStatus();
            Sub_ClearBill();

            // CreateBillCode draws the next number for BillNew.BillType; the user may overwrite
            // it, and Sub_AllowSave refuses a duplicate at save time.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);

            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();



        }

        /// <summary>
        /// 设置各按钮状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Sets every toolbar button from BillStatus. In xianShi the approval, close and void
            // state is read from the audit labels, so they must already hold the record's values
            // when this runs; header and grid are locked. xinZeng and xiuGai set the same controls
            // the same way: navigation, approval, copy and preview off, row, save and abandon
            // buttons on, header unlocked and grdStatus true.
            switch (BillStatus)
            {
                #region 现时状态
                case ClsPub.Enum_BillStatus.xianShi:                      //显示状态，窗体处于浏览状态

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
                    // Status is tested in three tiers: no approver means open and editable; an
                    // approver without a closer shows Checked.jpg and leaves unapproval as the
                    // only approval action; approver plus closer shows Closed.jpg with both
                    // approval buttons off.
                    if (txtHChecker.Text.Trim() == "")//尚未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")//审核完毕
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // The picture is loaded with Image.FromFile from the Pic folder under
                        // ClsPub.AppPath each time this runs, so the file must exist there or the
                        // call throws.
                        SetPic1Image(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else //已关闭或关闭审核
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        SetPic1Image(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));

                    }
                    // The void test runs after the three tiers and overrides them: with
                    // txtHDeleteMan filled, edit, delete, row, save, abandon and approval buttons
                    // are all off and Deleted.jpg replaces whichever picture was chosen.
                    if (txtHDeleteMan.Text.Trim() != "")//已作废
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
                        SetPic1Image(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }

                    // Browsing always locks header and grid, whatever the approval state.
                    Sub_LrtextStatus(false);
                    grdStatus = false;

                    break;


                #endregion

                #region 新增状态
                case ClsPub.Enum_BillStatus.xinZeng:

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

                    // Unlocks gbUp with the edit colour; grdStatus true lets the grid handlers
                    // treat the form as editable.
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;

                    pic1.Visible = false;
                    pic1.Image = null;

                    break;

                #endregion

                #region 修改状态
                case ClsPub.Enum_BillStatus.xiuGai:                      //修改状态，窗体处于编辑状态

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

                #endregion

            }
        }

        #region ========保存========

        /// <summary>
        /// 保存判断
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            //判断职员是否选择
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                // The employee is taken from txtHEmpID.Tag, not from its text. cmdHEmpID_Click
                // sets the tag to the chosen HItemID and cmdHEmpID_TextChanged sets it back to "0"
                // when the box is emptied; typing a name by hand does not change the tag.
                MessageBox.Show("职员没有选择！", "提示");
                return false;
            }

            //判断单据号是否重复
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                // The trimmed number is checked together with the current BillStatus and BillOld's
                // HInterID, which is 0 for a new record.
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }


            
            //判断明细是否录入
            bool isSaveDetail = false;
            // At least one row must have a skill name; the loop stops at the first. Example: rows
            // "", "", "Welding" set isSaveDetail at i = 2, while a grid where only level or dates
            // are filled counts as having no detail.
            for (int i = 0; i < grdMain.RowCount; i++)
            {                
               if (!IsNullRow(i))
                    {
                        isSaveDetail = true;
                        break;
                    }
            }
            if (isSaveDetail == false)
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
            foreach (Model.ClsHR_WorkSkillBillSub model in this.BillOld.DetailColl)
            {
                if (i >= (this.grdMain.RowCount - 1))
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[HSkillNameCol].Value = model.HSkillName;
                this.grdMain.Rows[i].Cells[HSpecialCol].Value = model.HSpecial;
                this.grdMain.Rows[i].Cells[HCardCol].Value = model.HCard;
                this.grdMain.Rows[i].Cells[HLevCol].Value = model.HLev;
                this.grdMain.Rows[i].Cells[HCardDateCol].Value = model.HCardDate;
                this.grdMain.Rows[i].Cells[HCardEndDateCol].Value = model.HCardEndDate;
                this.grdMain.Rows[i].Cells[HSendCardCol].Value = model.HSendCard;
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
        /// 保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {
            // Reused for each row added to BillNew.DetailColl.
            ClsHR_WorkSkillBillSub SubModel;

            //判断操作权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return false;
            }

            //年度期间是否结账
            string v_PrompStr = "";
            int v_Year = 0;
            int v_Period = 0;
            // Besides checking the period, this call fills v_Year and v_Period, which become HYear
            // and HPeriod below, so it must run before the header is copied.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value, ref v_Year, ref v_Period, ref v_PrompStr))
            {
                MessageBox.Show(v_PrompStr, "提示");
                return false;
            }

            // Started afresh on every save so no detail rows or ids from an earlier attempt carry
            // over; for xiuGai the id is copied from BillOld just below.
            BillNew = new ClsHR_WorkSkillBill();

            // Moving focus to the caption label takes it off the grid, ending any open cell edit
            // so the last typed value is in the grid before the rows are read.
            lblCaption.Focus();

            if (!Sub_AllowSave()) return false;

            //修改
            if (BillStatus == ClsPub.Enum_BillStatus.xiuGai)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            //复制
            else if (BillStatus == ClsPub.Enum_BillStatus.fuZhi)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            #region  =============表单各项赋值=============
            BillNew.omodel.HYear = v_Year;
            BillNew.omodel.HPeriod = v_Period;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // The employee id comes from the Tag, which Sub_AllowSave has already required to be
            // nonzero.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            #endregion



            #region  =============表体数据赋值=============
            //清空现有明细表数据
            BillNew.DetailColl = new List<ClsHR_WorkSkillBillSub>();
               //读取Grid列 数据构成List 保存单据
               for (int i = 0; i <= grdMain.RowCount - 1; i++)
               {
                   //判断技能名称为空跳过程序
                   if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HSkillNameCol].Value) != "")
                   {
                       // Rows with an empty skill name are skipped, but HEntryID is the grid
                       // position plus one, so skipped rows leave gaps. Example: rows 0 and 2
                       // filled, row 1 blank, gives entries with HEntryID 1 and 3.
                       SubModel = new ClsHR_WorkSkillBillSub();
                       SubModel.HEntryID = i + 1;
                       SubModel.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                       SubModel.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                       SubModel.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                       SubModel.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                       SubModel.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                       SubModel.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                       SubModel.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                       SubModel.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                       SubModel.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                       SubModel.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                       SubModel.HSkillName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSkillNameCol].Value);
                       SubModel.HSpecial = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSpecialCol].Value);
                       SubModel.HCard = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCardCol].Value);
                       SubModel.HLev = ClsPub.isStrNull(grdMain.Rows[i].Cells[HLevCol].Value);
                       // Issue and expiry dates are stored as the text in the cell, without the
                       // date conversion used for the hidden row close date.
                       SubModel.HCardDate = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCardDateCol].Value);
                       SubModel.HCardEndDate = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCardEndDateCol].Value);
                       SubModel.HSendCard = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSendCardCol].Value);
                       //添加
                       BillNew.DetailColl.Add(SubModel);
                   }
               }
            #endregion                       

            bool v_return;
            // xinZeng, which a copy also uses, inserts through AddBill; every other mode updates
            // the record whose HInterID was copied from BillOld.
            if (BillStatus == ClsPub.Enum_BillStatus.xinZeng)
            {
                v_return = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                v_return = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (v_return)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.xinZeng)
                {
                    BillStatus = ClsPub.Enum_BillStatus.xianShi;
                    // BillNew's HInterID, as left by AddBill, is moved into BillOld before
                    // Sub_ShowBill so the record just saved becomes the current one for navigation
                    // and status actions.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.xiuGai)
                {
                    // After an update the screen is not reloaded; it keeps the values as typed and
                    // only the mode returns to browsing.
                    BillStatus = ClsPub.Enum_BillStatus.xianShi;
                }
                Sub_OperStatus();

                return true;
            }
            else
            {
                // On failure the mode stays xinZeng or xiuGai, so the user can correct the input
                // and save again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion


        #region ========表体========

        /// <summary>
        /// 初始化Grid
        /// </summary>
        private void initGrid()
        {
            // One column per index constant, 0 to 19; initGridFst runs before the headers are
            // named and initGridLast after the columns are hidden.
            grdMain.ColumnCount = 20;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);


            //为Grid设置表头的名称
            grdMain.Columns[HSkillNameCol].HeaderText = "技能名称";
            grdMain.Columns[HSpecialCol].HeaderText = "特种作业";
            grdMain.Columns[HCardCol].HeaderText = "有技能证";
            grdMain.Columns[HLevCol].HeaderText = "级别";
            grdMain.Columns[HCardDateCol].HeaderText = "发证日期";
            grdMain.Columns[HCardEndDateCol].HeaderText = "到期日期";
            grdMain.Columns[HSendCardCol].HeaderText = "发证机关/单位";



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

            // The source-bill, relation, row-close, tag and entry id columns stay in the grid but
            // hidden, so the save loop can still read them by index. After this, initGridLast gets
            // the editable list built by concatenating short indices with ",", which yields
            // "2,3,4,5,6,7,8,9", and HRelationQtyCol as "14".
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

            //初始化Grid信息
            DBUtility.Xt_BaseBillFun.initGridLast(HSkillNameCol + ","
                                                          + HSpecialCol + ","
                                                          + HCardCol + ","
                                                          + HLevCol + ","
                                                          + HCardDateCol + ","
                                                          + HCardEndDateCol + ","
                                                          + HSendCardCol + ","
                                                          + HRemarkCol
                                                           , HRelationQtyCol.ToString(), oSumGrid);

            //设置Grid下拉内容
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                // Only rows that exist when initGrid runs get these combo cells offering 是 and 否
                // for special work and certificate; a new cell instance is made per row because a
                // DataGridView cell can belong to one row only.
                DataGridViewComboBoxCell cbc1 = new DataGridViewComboBoxCell();
                cbc1.Items.Add("是");
                cbc1.Items.Add("否");
                grdMain.Rows[i].Cells[HSpecialCol] = cbc1;

                //内容支持
                DataGridViewComboBoxCell cbc = new DataGridViewComboBoxCell();
                cbc.Items.Add("是");
                cbc.Items.Add("否");
                grdMain.Rows[i].Cells[HCardCol] = cbc;

            }


        }

        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// 判断Grid单元格数据是否合法
        /// </summary>
        /// <param name="oCell">当前单元格</param>
        /// <returns>合法:true,反之false</returns>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            // Returns false for any cell in the skill name column whatever its content; for every
            // other column it clears oSumGrid.EditStatus and returns true.
            if (sCol == HSkillNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }


        /// <summary>
        /// 判断明细表行数据是否合法
        /// </summary>
        /// <param name="Row">所在行索引</param>
        /// <returns>合法:true,反之false</returns>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();

            int sRow = 0;

            return true;

        }

        /// <summary>
        /// 判断Grid行数据是否为空
        /// </summary>
        /// <param name="Row">当前行索引</param>
        /// <returns>空:true,反之false</returns>
        private bool IsNullRow(int Row)
        {

            // A row counts as empty when its skill name is empty, the same test the save loop uses
            // to skip rows, so the two agree on which rows are saved.
            if (ClsPub.isStrNull(grdMain.Rows[Row].Cells[HSkillNameCol].Value) == "")
            {
                return true;
            }

            return false;

        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The column comes from grdMain.CurrentCell rather than from e; the edit is cancelled
            // whenever AllowEdit returns true for grdStatus, oSumGrid and that column.
            int iCol = grdMain.CurrentCell.ColumnIndex;

            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
                return;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // SetSumGrid runs after every scroll, column width change and row header width change
            // of grdMain; DisplayCurRow is called only on scroll.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooks the KeyDown handler added in grdMain_EditingControlShowing and drops the
            // reference; DataGridView reuses its editing control, so without this each new edit
            // would add another subscription to the same control.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            //结束输入时触发
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }

        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            #region ===========
            // Does nothing while browsing; in edit modes it calls SetSumGrid and runs CheckGridRow
            // on the row of oSumGrid.OldCell, whose result only ends the handler early.
            if (! grdStatus)
            {
                return;
            }

            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);


            //校验行数据
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
            #endregion
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }


        /// <summary>
        /// The text editor of the cell being edited, held between EditingControlShowing and
        /// CellEndEdit; null when no text cell is in edit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            if (grdMain.CurrentCell == null)
            {
                return;
            }
            // Combo box cells, such as special work and certificate, show a different editing
            // control type, so they get no KeyDown hook.
            if (!(e.Control is DataGridViewTextBoxEditingControl))
            {
                return;
            }
            //开始输入时触发
            EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
            EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);

        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {

        }


        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion

        #region ========打印========
        /// <summary>
        /// Set up by Sub_SetReport with the template chosen in the dialog before PrintPreview or
        /// Print is called on it.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog is keyed by ModName and ModCaption; only when it returns OKTag
            // OK is Report set up from the chosen template and previewed.
            BLL.Gy_OpenTmp oOpen = new BLL.Gy_OpenTmp();
            oOpen.sBillName = ModName;
            oOpen.sBillModel = ModCaption;
            oOpen.ShowDialog();
            if (oOpen.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpen.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// 报表行前触发
        /// </summary>
        private void ReportBeforePostRecord()
        {
            //表头赋值
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            // Header values come straight from the controls on screen, not from BillOld, so
            // unsaved edits print as shown; the date uses DateTime.ToString, which includes the
            // time of day in the current culture format.
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("职员").AsString = txtHEmpID.Text;

        }

        /// <summary>
        /// 报表取数据行事件触发 Grid到数据集Grid
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            // Detail records are filled from grdMain with grdPrint, the hidden grid on the form,
            // passed alongside.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print, without acting on its result.
            BLL.Gy_OpenTmp oOpen = new BLL.Gy_OpenTmp();
            oOpen.sBillName = ModName;
            oOpen.sBillModel = ModCaption;
            oOpen.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same path as yl_Click, ending in Report.Print(true) instead of a preview.
            BLL.Gy_OpenTmp oOpen = new BLL.Gy_OpenTmp();
            oOpen.sBillName = ModName;
            oOpen.sBillModel = ModCaption;
            oOpen.ShowDialog();
            if (oOpen.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpen.sOpenTmp);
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
        #endregion

        private void FillSelectData(List<BillSelect> oList)
        {
        }

        /// <summary>
        /// Grid载入选择字段 
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable,int i)
        {

            #region ========写入表头文本框========
                // Always reads row 0 of oTable, whatever i is; the employee header and detail row
                // i are both filled from it, and each named column, such as 技能名称, must exist in
                // the table or the DataRow indexer throws.
                txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
                txtHEmpID.Text = oTable.Rows[0]["职员"].ToString();
            #endregion

            #region ========明细信息========
            // Marks row i's hidden tag column with "*".
            grdMain.Rows[i].Cells[HTagCol].Value = "*";//表格left标题
            grdMain.Rows[i].Cells[HSkillNameCol].Value = oTable.Rows[0]["技能名称"].ToString();
            grdMain.Rows[i].Cells[HSpecialCol].Value = oTable.Rows[0]["特种作业"].ToString();
            grdMain.Rows[i].Cells[HCardCol].Value = oTable.Rows[0]["有技能证"].ToString();
            grdMain.Rows[i].Cells[HLevCol].Value = oTable.Rows[0]["级别"].ToString();
            grdMain.Rows[i].Cells[HCardDateCol].Value = oTable.Rows[0]["发证日期"].ToString();
            grdMain.Rows[i].Cells[HCardEndDateCol].Value = oTable.Rows[0]["到期日期"].ToString();
            grdMain.Rows[i].Cells[HSendCardCol].Value = oTable.Rows[0]["发证机关/单位"].ToString();
            #endregion
        }

        //职员
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // On a choice, the name goes to the text and HItemID to the Tag that Sub_AllowSave and
            // Sub_SaveBill read. When RefreshView returns false the text is cleared, which, if the
            // box held text, raises TextChanged and resets the Tag to "0".
            ClsGy_Employee_View Bill = new ClsGy_Employee_View();
            if (Bill.RefreshView())
            {
                txtHEmpID.Text = Bill.oModel.HName;
                txtHEmpID.Tag = Bill.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }

        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Keeps the Tag in step with an emptied box: clearing the text resets the id to "0",
            // so the employee check in Sub_AllowSave fails until a lookup choice is made.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        /// <summary>
        /// The menu items call the same methods as the toolbar buttons, so permission, period and
        /// rule checks are identical either way.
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
            // The dialog edits which grdMain columns are hidden for this form's Name; HideGridView
            // then applies the stored setting from ClsPub.AppPath once the dialog has closed.
            BLL.Gy_GridView_Hide oGV_Hide = new BLL.Gy_GridView_Hide();
            oGV_Hide.KeyItem = this.Name;
            oGV_Hide.oGrd = this.grdMain;
            oGV_Hide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
    }
}
