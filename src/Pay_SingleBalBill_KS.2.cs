/*
 * Edits a single-person wage settlement bill in a Windows form: a header with team, department,
 * supervisor, date and bill numbers, and a grid with one row per employee and one column per
 * process, whose cells hold quantities. Picking a source order through cmdSourceBillNo runs
 * FillSelectData and Sub_WriteInForm, which rebuild the process columns and fill the order and
 * product boxes, and picking a team runs Sub_LoadEmployee to fill the rows. Sub_SaveBill turns
 * each cell holding an employee and a nonzero quantity into one detail priced by Sub_LoadProcPrice
 * and stores BillNew, while Sub_ShowBill rebuilds the grid from BillOld's stored details.
 * Navigation, new, edit and save set the shared BillStatus, and Sub_OperStatus enables the buttons
 * from it and from the audit labels. Check, close and void each pass a right check and a rule
 * check before calling the bill object, then reload through Sub_ShowBill.
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pub_Class;
using System.Drawing;
using BLL;
using DBUtility;
using DAL;
using Model;
using SQLHelper;
using System.Data.SqlClient;

namespace PayM
{
    public partial class Pay_SingleBalBill_KS : Form
    {
        #region 列定义
        /// <summary>
        /// Fixed grid columns: 0 holds the "*" marker, 1 the serial number, 2 the hidden employee
        /// ID, 3 the employee number and 4 the name. Process columns are appended from index 5 at
        /// run time. Sub_SaveBill and Sub_ShowBill use the literal indexes 0, 2, 3 and 4 with the
        /// same meanings, so these values and those literals must change together.
        /// </summary>
        public const Int16 HTagCol = 0;
        public const Int16 HSnoCol = 1;
        public const Int16 HEmpIDCol = 2;
        public const Int16 HEmpNumberCol = 3;
        public const Int16 HEmpNameCol = 4;
        #endregion
        #region 界面变量定义

        /// <summary>
        /// 模块名
        /// </summary>
        public const string ModName = "2205";
        /// <summary>
        /// 模块标题
        /// </summary>
        public const string ModCaption = "工资结算单（单人）";
        /// <summary>
        /// 权限名
        /// </summary>
        public const string ModRightName = "Pay_SingleBalBill_KS";
        /// <summary>
        /// Of these right names, Security_Log receives ModRightNameCheck for both check and
        /// uncheck, ModRightNameClose for both close and reopen, and ModRightNameDelete for both
        /// void and restore.
        /// </summary>
        public const string ModRightNameEdit = "Pay_SingleBalBill_KS_Edit";
        public const string ModRightNameCheck = "Pay_SingleBalBill_KS_Check";
        public const string ModRightNameClose = "Pay_SingleBalBill_KS_Close";
        public const string ModRightNameDelete = "Pay_SingleBalBill_KS_Delete";
        public const string ModRightNameMoney = "Pay_SingleBalBill_KS_Money";
        public const string ModRightNameQty = "Pay_SingleBalBill_KS_Qty";

        /// <summary>
        /// BillOld is the stored bill on screen, and edit, delete and every workflow action pass
        /// its omodel.HInterID to the bill object. BillNew is rebuilt from the form on each save
        /// and sent to AddBill or ModifyBill. After a new save, its HInterID is copied into BillOld
        /// so that Sub_ShowBill reloads the stored record. BillNew.BillType also seeds the bill
        /// number in Sub_AddBill and Sub_CopyBill.
        /// </summary>
        public ClsPay_SingleBalBill BillNew = new ClsPay_SingleBalBill();
        public ClsPay_SingleBalBill BillOld = new ClsPay_SingleBalBill();

        /// <summary>
        /// 汇总对象
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new ClsGridViewSum();

        /// <summary>
        /// 对话框
        /// </summary>
        public Pay_SingleBalBillDlg oDlg = new Pay_SingleBalBillDlg();
        #endregion
        #region 变量定义
        /// <summary>
        /// 检查结果
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// 操作类型
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// 单据唯一标识
        /// </summary>
        public long KeyID;
        /// <summary>
        /// 表体Grid编辑是否可用
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// 源单类型（textBox2 所选源单，85 为生产任务单）
        /// </summary>
        private string sSourceBillType = "85";




        #endregion
        #region 编辑控制
        #region 界面控制
        /// <summary>
        /// Only builds the controls. The first bill is shown or started when timer1, which
        /// InitializeComponent enables, ticks.
        /// </summary>
        public Pay_SingleBalBill_KS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form for a new bill: the shared helper clears the header group, the maker
        /// label shows the current user, the other audit labels are blanked, and the grid returns
        /// to its five fixed columns. Sub_ShowBill calls this before filling, so anything it shows
        /// must be written after this call.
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
            // initGrid sets ColumnCount to 5, which drops every process column added by
            // Sub_WriteInForm or Sub_ShowBill.
            initGrid();
        }
        /// <summary>
        /// Puts the shown bill into edit state only if it passes four checks in order: the reload
        /// must succeed, no checker name may be on record, the stored status may not be above the
        /// new-unsaved value, and the shared edit rule must allow it, with its note put in front of
        /// the refusal message. Each refusal shows a message and leaves BillStatus unchanged.
        /// </summary>
        private void Sub_EditBill()
        {
            string nvStrNote = "";
            // Reloads BillOld from storage so the checks below see the current stored state rather
            // than what the screen last showed.
            bool bFlag = BillOld.ShowBill(BillOld.omodel.HInterID, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // HBillStatus is compared as an integer with the enum member converted by
            // Convert.ToInt32, so any stored status numerically above the new-unsaved member
            // blocks editing.
            if (BillOld.omodel.HBillStatus > Convert.ToInt32(ClsPub.Enum_BillStatus.新增单据_未保存状态))
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            bFlag = Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许修改", "提示");
                return;
            }


            // Sub_OperStatus must follow the state change, because it is what enables the header
            // group, the grid and the save and abandon buttons.
            BillStatus = ClsPub.Enum_BillStatus.修改_编辑状态;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;

            // The number stays locked while editing, whereas Sub_AddBill and Sub_CopyBill enable
            // it for new bills.
            txtHBillNo.Enabled = false;//单据号不允许修改

        }
        /// <summary>
        /// Applies the same four refusals as Sub_EditBill, asks for confirmation and deletes by
        /// HInterID. After a successful delete, the form moves to a neighbouring bill instead of
        /// showing an empty record.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string nvStrNote = "";
            bool bFlag = BillOld.ShowBill(BillOld.omodel.HInterID, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            if (BillOld.omodel.HBillStatus > Convert.ToInt32(ClsPub.Enum_BillStatus.新增单据_未保存状态))
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            bFlag = Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {

                // ClsPub.sExeReturnInfo is a shared static string passed by reference. The failure
                // message reads it at once, before any other call can overwrite it.
                bFlag = BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (bFlag == false)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // BillOld is replaced before moving on. txtHBillNo still shows the deleted
                    // number, so Sub_Next looks for the bill after it. If that leaves HInterID at
                    // 0, Sub_Prev tries the bill before it, and if that also finds none, the form
                    // is cleared. The state is then forced to browse and the buttons are reset.
                    BillOld = new ClsPay_SingleBalBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0) Sub_Prev();
                    if (BillOld.omodel.HInterID == 0) Sub_ClearBill();
                    BillStatus = ClsPub.Enum_BillStatus.浏览_完成状态;
                    Sub_OperStatus();
                }
            }
        }
        /// <summary>
        /// Saves the grid layout under the form Name, which InitializeComponent sets to
        /// ModRightName. mrlk_Click restores the default layout under the same key, and FormClosing
        /// saves it again.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion and removal go through oSumGrid, which Load binds to grdMain and grdSum so
        /// the sum row follows the change.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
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
        /// Acts only in new or edit state, and only after confirmation. Sub_First then reloads the
        /// first stored bill, which discards the unsaved input, or starts a new bill when none
        /// exists.
        /// </summary>
        private void Sub_AbandonBill()
        {
             
            if (BillStatus == ClsPub.Enum_BillStatus.新增单据_未保存状态 || BillStatus == ClsPub.Enum_BillStatus.修改_编辑状态)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// Underlines each audit label on panel2 with a one-pixel gray line along its bottom edge.
        /// The labels' Left and Top are relative to panel2, so the lines are drawn with panel2's
        /// graphics. Example: txtHMaker at (71, 13) with size 98 × 15 gets a line from (71, 28) to
        /// (169, 28). The pen and the graphics object are disposed at the end.
        /// </summary>
        private void Pay_SingleBalBill_KS_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            //制单人
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核人
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //修改信息
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Binds oSumGrid to the main and sum grids and sets NoCol to 1, the column that initGrid
        /// heads 序号. The later helper calls that take oSumGrid rely on this binding. The window and
        /// caption texts are then set from ModCaption.
        /// </summary>
        private void Pay_SingleBalBill_KS_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            // Fills cmbSourceBillType for module ModName. cmdSourceBillNo_Click compares the
            // chosen text with fixed names, so only entries whose text matches one of those names
            // open a selector.
            ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
        }
        #endregion

        #region 单据导航
        /// <summary>
        /// Starts from a fresh BillOld so the lookup does not depend on the previous bill. When no
        /// bill is stored, a new bill is started, which is also what Sub_AbandonBill ends in when
        /// the store is empty.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览_完成状态;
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

        /// <summary>
        /// Prev and Next keep the current BillOld and search from the bill number in txtHBillNo.
        /// When no neighbour exists, nothing is reloaded and the form keeps its content, although
        /// BillStatus is already set to browse.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览_完成状态;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览_完成状态;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, finding no bill here leaves the form as it is instead of starting a
        /// new one.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览_完成状态;
            BillOld = new ClsPay_SingleBalBill();

            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 单据操作
        /// <summary>
        /// Follows the same sequence as the other workflow actions: Security_Log with the check
        /// right, then the shared rule check, whose note is put in front of any refusal, then the
        /// call on BillOld's HInterID. Success sets BillChange and reloads through Sub_ShowBill.
        /// Its Sub_OperStatus sees the filled checker label, shows the Checked stamp and leaves
        /// only uncheck enabled.
        /// </summary>
        private void Sub_CheckBill()
        {
            //审核
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string nvStrNote = "";
            bool bFlag = Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许审核", "提示");
                return;
            }
            bFlag = BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == true)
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
        /// Uses the same right as checking. When the reloaded bill has no checker, Sub_OperStatus
        /// enables check, edit and delete again and removes the stamp.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //反审核

            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string nvStrNote = "";
            bool bFlag = Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许反审核", "提示");
                return;
            }
            bFlag = BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == true)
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
        /// Guarded by the close right. When the reloaded bill shows both a checker and a closer,
        /// Sub_OperStatus shows the Closed stamp and disables check and uncheck as well as edit and
        /// delete.
        /// </summary>
        private void Sub_CloseBill()
        {
            //关闭


            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string nvStrNote = "";
            bool bFlag = Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许关闭", "提示");
                return;
            }
            bFlag = BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == true)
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
        /// Reverses a close under the same close right. Its refusal and failure messages use the
        /// word 恢复.
        /// </summary>
        private void Sub_Cancel()
        {
            //反关闭
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            string nvStrNote = "";
            bool bFlag = Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许恢复", "提示");
                return;
            }
            bFlag = BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == true)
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
        /// Voiding is guarded by the delete right. After the reload, a name in txtHDeleteMan makes
        /// Sub_OperStatus show the Deleted stamp and disable the edit, delete, row, save, abandon,
        /// check and uncheck buttons, whatever the other labels say.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //作废


            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string nvStrNote = "";
            bool bFlag = Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许作废", "提示");
                return;
            }
            bFlag = BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == true)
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
        /// Restores a voided bill under the same delete right. It then reloads, so the Deleted
        /// stamp and the locked buttons clear once the stored void name is gone.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //反作废

            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string nvStrNote = "";
            bool bFlag = Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote + "，不允许恢复正常", "提示");
                return;
            }
            bFlag = BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == true)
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
        #endregion

        #region 按钮响应操作
        /// <summary>
        /// The toolbar handlers only forward to the Sub_ methods. Which of them can fire depends on
        /// the Enabled flags that Sub_OperStatus sets.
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

        /// <summary>
        /// Sub_OperStatus disables the navigation buttons in new and edit state, so leaving an
        /// unsaved bill goes through save or abandon.
        /// </summary>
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
        /// Closing raises FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 表头区域编辑状态设置
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enabling or disabling gbUp switches every header input at once, including the bill
            // number box and the source picker. The grid only changes colour here. Whether its
            // cells can be edited depends on grdStatus and grdMain_CellBeginEdit.
            if (TextEnabled == true)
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
        /// Turns the shown bill into a new unsaved one without clearing the header or the grid, so
        /// the copy keeps the source order, product, employees and quantities. Only a new bill
        /// number is generated, and the audit labels are reset to show the current maker. BillOld
        /// is kept, but Sub_SaveBill calls AddBill in new state, so saving creates a separate
        /// record.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.新增单据_未保存状态;
            Sub_OperStatus();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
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

        #endregion

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Runs once at start-up: the timer disables itself first so the display happens only once.
        /// If BillStatus is browse when it ticks, the bill in BillOld is shown; any other state
        /// starts a new bill and refreshes the sum row.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (this.BillStatus == ClsPub.Enum_BillStatus.浏览_完成状态)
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
        /// Runs on every close, whatever the state, and saves the grid layout under the form Name.
        /// The bill itself is not saved here.
        /// </summary>
        private void Pay_SingleBalBill_KS_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.新增单据_未保存状态;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }

        #region 通用操作
        /// <summary>
        /// Both bill objects are replaced so that no detail or ID from the previous bill carries
        /// over. The order matters: Sub_OperStatus opens the header, Sub_ClearBill empties gbUp and
        /// rebuilds the grid, and only after that clear of gbUp, the group that holds txtHBillNo,
        /// is the new number written.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsPay_SingleBalBill();
            BillOld = new ClsPay_SingleBalBill();
            BillStatus = ClsPub.Enum_BillStatus.新增单据_未保存状态;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus to button and stamp state. In browse state it starts from a base set and
        /// refines it from the audit labels. No checker allows check, edit and delete, with no
        /// stamp. A checker without a closer allows only uncheck and shows the Checked stamp. A
        /// checker with a closer allows neither and shows the Closed stamp. A void name then
        /// overrides all of these with the Deleted stamp. Because it reads the labels, callers must
        /// fill them first.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.浏览_完成状态:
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
                        SetPicImage(null);
                    }
                    else
                    {
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // Each pass loads a new Image from the Pic folder under AppPath, and
                            // SetPicImage disposes the image it replaces.
                            SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }

                    }

                    // The void check runs after the checker checks so that its disabled buttons
                    // and stamp take precedence over theirs.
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
                        SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Browse state locks the header and sets grdStatus to false, which stops
                    // Sub_GridKey and grdMain_CellLeave from acting.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                // New and edit states set the same flags. Preview, new, edit, delete, check,
                // uncheck, navigation and copy stay off until save or abandon, while the row
                // buttons, save, abandon and exit stay on.
                case ClsPub.Enum_BillStatus.新增单据_未保存状态:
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
                    SetPicImage(null);
                    break;

                case ClsPub.Enum_BillStatus.修改_编辑状态:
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
                    SetPicImage(null);
                    break;
            }
        }

        /// <summary>
        /// Swaps the stamp image and disposes the old one, unless the old one is the same object
        /// being set. Passing null clears the box, and a null old image is skipped.
        /// </summary>
        private void SetPicImage(Image oImage)
        {
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            if (oOld != null && oOld != oImage) oOld.Dispose();
        }
        #endregion
        #region 单据详细信息 显示

        /// <summary>
        /// Reloads BillOld by its HInterID and redraws the whole form from it. A failed reload
        /// shows the returned note and leaves the form unchanged. Otherwise the form is cleared,
        /// the team, department and supervisor IDs are resolved to names, the header and audit
        /// fields are copied, and the detail rows and process columns are rebuilt. The button state
        /// is set last.
        /// </summary>
        public void Sub_ShowBill()
        {

            ClsIF_Group_View oGroup = new ClsIF_Group_View();
            ClsIF_Department_View oDept = new ClsIF_Department_View();
            ClsIF_Employee_View oEmp = new ClsIF_Employee_View();
            ClsIF_Material_View oMater = new ClsIF_Material_View();
            ClsIF_Process_View oProc = new ClsIF_Process_View();
            ClsIF_Source_View oSource = new ClsIF_Source_View();


            bool bFlag = BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (bFlag == false)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();//先清空所有控件

            //显示班组
            bFlag = oGroup.GetInfoByID(BillOld.omodel.HGroupID);
            // A resolved item keeps its ID in Tag and its name in Text, the pair that
            // Sub_AllowSave and Sub_SaveBill read back. An unresolved item gets blank text, and
            // blank text makes the TextChanged handler reset the Tag to "0" whenever the text
            // actually changes.
            if (bFlag == true)
            {
                txtHGroupID.Tag = oGroup.omodel.HItemID.ToString().Trim();
                txtHGroupID.Text = oGroup.omodel.HName;
            }
            else
            {
                txtHGroupID.Text = "";
            }
            //显示部门
            bFlag = oDept.GetInfoByID(BillOld.omodel.HDeptID);
            if (bFlag == true)
            {
                txtHDeptID.Text = oDept.omodel.HName;
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHDeptID.Text = "";
            }
            //显示负责人
            bFlag = oEmp.GetInfoByID(BillOld.omodel.HEmpID);
            if (bFlag == true)
            {
                txtHEmpID.Text = oEmp.omodel.HName;
                txtHEmpID.Tag = oEmp.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHEmpID.Text = "";
            }


            //显示单据信息
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            txtHRemark.Text = BillOld.omodel.HRemark;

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

            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text =BillOld.omodel.HInnerBillNo;
            Int32 i = 0;

            //显示单据表体信息

            foreach (ClsPay_SingleBalBillSub oDetail in BillOld.DetailColl)
            {
                // Sub_SaveBill gives each grid row its own entry ID, one detail per process cell,
                // so the row is HEntryID - 1 with one spare row after it.
                i = (int)oDetail.HEntryID - 1;
                while (i >= grdMain.RowCount - 1) grdMain.Rows.Add();
                // Example: a detail with HEntryID 3 goes to row 2. If the grid has one row, the
                // loop adds rows until there are four, leaving row 3 as the spare. Column 0 gets
                // the "*" marker and column 2 the employee ID.
                grdMain.Rows[i].Cells[0].Value = Convert.ToString("*");
                grdMain.Rows[i].Cells[2].Value = oDetail.HEmpID.ToString();

                // Several details share an HEntryID when an employee has quantities in several
                // processes. Each one rewrites the same employee cells with the same values and
                // fills its own process column.
                if (oEmp.GetInfoByID(oDetail.HEmpID) == true)
                {
                    grdMain.Rows[i].Cells[3].Value = oEmp.omodel.HNumber;
                    grdMain.Rows[i].Cells[4].Value = oEmp.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[4].Value = "";
                    grdMain.Rows[i].Cells[3].Value = "";
                }
                // The process column is found by its ID, or added as Sub_WriteInForm does, with the
                // order and product put back in the boxes Sub_SaveBill reads them from.
                if (!grdMain.Columns.Contains(oDetail.HProcID.ToString()))
                {
                    oProc.GetInfoByID(oDetail.HProcID);
                    oMater.GetInfoByID(oDetail.HMaterID);
                    grdMain.Columns.Add(oDetail.HProcID.ToString(), oProc.omodel.HName);
                    // The column is named by the process ID string, so the next Contains check and
                    // the cell write below find it by name. Its Tag holds the ID that Sub_SaveBill
                    // and Sub_LoadProcPrice read back.
                    grdMain.Columns[grdMain.Columns.Count - 1].Tag = oDetail.HProcID;
                    // Only the detail that creates a column sets the order and product boxes.
                    // Later details for an existing column leave them unchanged.
                    textBox2.Tag = oDetail.HICMOInterID;
                    textBox2.Text = oDetail.HICMOBillNo;
                    txtHMaterID.Tag = oDetail.HMaterID;
                    txtHMaterID.Text = oMater.omodel.HName;
                }
                grdMain.Rows[i].Cells[oDetail.HProcID.ToString()].Value = oDetail.HQty;
            }
            // The quantity box holds the quantity of the order in textBox2, as Sub_WriteInForm fills it.
            DataSet dsQty = new ClsCN().RunProcReturn("select HQty from K3_ICMOBillList_HProcID where hmainid=@hmainid", "K3_ICMOBillList_HProcID", new SqlParameter("@hmainid", ClsPub.isLong(textBox2.Tag)));
            // Only the first returned row's HQty is used. If no row is returned, the box keeps
            // whatever it held after the clear.
            if (dsQty.Tables[0].Rows.Count > 0) txtHQty.Text = ClsPub.isDoule(dsQty.Tables[0].Rows[0]["HQty"]).ToString();
            // The sum refresh and Sub_OperStatus run last, because the status logic reads the
            // audit labels filled above.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }
        #endregion
        #region 单据操作 增加 修改 保存 显示  有修改过程  insert into 插入
        /// <summary>
        /// Runs the pre-save checks in order and stops at the first failure, showing its message. A
        /// team and a department must be chosen (nonzero Tag). The bill number must pass
        /// IsExistBillNo, which is given the current state and BillOld's ID. At least one grid row
        /// must be reported as filled. The supervisor is not required; Sub_SaveBill stores whatever
        /// its Tag converts to.
        /// </summary>
        private bool Sub_AllowSave()
        {
            bool bFlag;

            //b.检查单据必填项
            //表头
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
            
            //单据号
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }


            //检查是表体行是否有数据
            bFlag = false;

            // The loop stops at the first row that IsNullRow reports as filled. IsNullRow passes
            // column 2, the hidden employee ID, to the shared test.
            for (int i = 0; i < grdMain.RowCount; i++)
            {

                if (IsNullRow(i) == false)
                {
                    bFlag = true;
                    break;
                }
            }

            if (bFlag == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Builds BillNew from the form and stores it. After Sub_AllowSave and the year-period
        /// check pass, the header is copied, and then each grid cell holding an employee and a
        /// nonzero quantity becomes one detail with a looked-up price. Any refusal returns false
        /// before anything is stored and leaves the form in its edit state. On success the state
        /// becomes browse and the buttons are reset.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsPay_SingleBalBillSub oDetail = new ClsPay_SingleBalBillSub();
            BillNew = new ClsPay_SingleBalBill();//取默认值
            lblCaption.Focus();

            //表头默认值
            int i, k;
            bool bFlag;

            if (Sub_AllowSave() == false) return false;//返回

            // Edit and voided states keep BillOld's ID so that ModifyBill updates the same record.
            // In new state the ID is left as the fresh object has it.
            if (BillStatus == ClsPub.Enum_BillStatus.修改_编辑状态)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.作废单据_作废状态)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }


            string nvStrNote;
            int nvPeriod, nvYear;

            nvStrNote = "";
            nvPeriod = 0;
            nvYear = 0;
            // Fun_AllowYearPeriod derives the year and period from the bill date and may refuse
            // that date. A refusal cancels the save and shows the helper's note.
            bFlag = Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref nvYear, ref nvPeriod, ref nvStrNote);
            if (bFlag == false)
            {
                MessageBox.Show(nvStrNote, "提示");
                return false;
            }
            BillNew.omodel.HYear = nvYear;
            BillNew.omodel.HPeriod = nvPeriod;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            // The pay type is always stored as 0 here.
            BillNew.omodel.HPayType = 0;
            BillNew.omodel.HExplanation =Pub_Class.ClsPub.isStrNull( txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(txtHInnerBillNo.Text );
            //清除表身列表
            BillNew.DetailColl = new List<ClsPay_SingleBalBillSub>();
            // Columns come first and rows second, so details are ordered by process. Example: row
            // 0 has 10 in column 5 and 4 in column 7, and row 1 has 6 in column 6; the details are
            // (entry 1, column 5), (entry 2, column 6) and (entry 1, column 7). Cells with no
            // employee ID, or whose value isDoule turns into 0, are skipped, so clearing a
            // quantity removes that detail on the next save.
            for (k = 5; k < grdMain.Columns.Count; k++)
            {
                for (i = 0; i <= grdMain.RowCount - 1; i++)
                {
                    if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[2].Value) != 0 && Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[k].Value) != 0)
                    {
                        oDetail = new ClsPay_SingleBalBillSub();

                        // HEntryID is the grid row plus one, so all of one employee's details
                        // share it. Sub_ShowBill depends on this to put them back on one row.
                        oDetail.HEntryID = i + 1;
                        oDetail.HRemark = "";
                        // textBox2 carries the source: its Tag holds the source main ID and its
                        // Text the source bill number, both set in Sub_WriteInForm with the source
                        // type. The production order fields below reuse the same two values only
                        // when the source is a production order (85).
                        oDetail.HSourceInterID = Pub_Class.ClsPub.isLong(textBox2.Tag);
                        oDetail.HSourceEntryID = 1;
                        // Every detail records the picked source type and source entry 1.
                        oDetail.HSourceBillType = sSourceBillType;
                        oDetail.HSourceBillNo = Pub_Class.ClsPub.isStrNull(textBox2.Text);
                        oDetail.HRelationQty = 0;
                        oDetail.HRelationMoney = 0;
                        oDetail.HCloseMan = "";
                        oDetail.HEntryCloseDate = Pub_Class.ClsPub.isDate("1900-01-01");
                        oDetail.HCloseType = false;

                        oDetail.HMaterID = Pub_Class.ClsPub.isLong(txtHMaterID.Tag);//产品
                        oDetail.HProcID = Pub_Class.ClsPub.isLong(grdMain.Columns[k].Tag);//工序

                        oDetail.HSourceID = 0;//返工转入标识行ID
                        oDetail.HEmpID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[2].Value);
                        if (oDetail.HEmpID == 0)
                        {
                            MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，职员不能为空");
                            return false;
                        }

                        oDetail.HTimes = 0;
                        oDetail.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[k].Value);

                        // The price comes from the product in txtHMaterID.Tag and the process in
                        // the column Tag. A price of zero or less stops the whole save and reports
                        // the one-based row number; for example, grid row 2 reports 第3行. Nothing
                        // collected so far is stored.
                        oDetail.HPrice = Sub_LoadProcPrice(i, k);
                        if (oDetail.HPrice <= 0)
                        {
                            MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，工价不能为0");
                            return false;
                        }
                        oDetail.HPriceRate = 1;
                        oDetail.HSubsidyTotal = 0;
                        oDetail.HDeuctTotal = 0;
                        oDetail.HSubsidyID = 0;
                        oDetail.HDeuctID = 0;
                        // Money is quantity times price, with rate fixed at 1 and the subsidy and
                        // deduction fields at 0. For example, 120 pieces at 0.5 give 60.
                        oDetail.HMoney = oDetail.HQty * oDetail.HPrice;
                        oDetail.HICMOInterID = sSourceBillType == "85" ? Pub_Class.ClsPub.isLong(textBox2.Tag) : 0;
                        oDetail.HICMOBillNo = sSourceBillType == "85" ? Pub_Class.ClsPub.isStrNull(textBox2.Text) : "";
                        oDetail.HProcReportInterID = 0;
                        oDetail.HProcReportEntryID = 0;
                        oDetail.HProcReportBillNo = "";
                        oDetail.HProcPlanInterID = 0;
                        oDetail.HProcPlanEntryID = 0;
                        oDetail.HProcPlanBillNo = "";
                        oDetail.HPackQty = 0;
                        oDetail.HPackPrice = 0;
                        oDetail.HPackMoney = 0;
                        oDetail.HPackMaterID = 0;
                        oDetail.HSubsidyQty = 0;
                        oDetail.HSubsidyMoney = 0;
                        oDetail.HSqty = 0;
                        BillNew.DetailColl.Add(oDetail);
                    }
                }
            }


            // New state inserts; every other state updates by the HInterID set above.
            if (BillStatus == ClsPub.Enum_BillStatus.新增单据_未保存状态)
            {
                bFlag = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {

                bFlag = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bFlag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes the new ID and Sub_ShowBill reloads the stored
                // bill, rebuilding the grid from the saved details. After an edit, only the state
                // changes, and the screen keeps the values as typed. Any other state keeps its
                // BillStatus before Sub_OperStatus runs.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.新增单据_未保存状态)
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览_完成状态;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;

                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.修改_编辑状态)
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览_完成状态;
                }

                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion
        #region GridView显示 自定义函数

        /// <summary>
        /// Resets grdMain to the five fixed columns, calls the shared helpers before and after the
        /// header texts are set, and hides the marker and employee-ID columns, which stay filled so
        /// they can be saved.
        /// </summary>
        private void initGrid()
        {

            //清除数据界面
            grdMain.ColumnCount = 5;

            Xt_BaseBillFun.initGridFst(grdMain, this.Name);


            grdMain.Columns[1].HeaderText = "序号";
            grdMain.Columns[3].HeaderText = "职员代码";
            grdMain.Columns[4].HeaderText = "职员";

            grdMain.Columns[0].Visible = false;
            grdMain.Columns[2].Visible = false;

            Xt_BaseBillFun.initGridLast("3", "", oSumGrid);
        }

        /// <summary>
        /// Runs after each cell edit. The employee number in column 3 of the current row is looked
        /// up and the name written to column 4, or the name is blanked when no employee matches.
        /// Only the name changes, so the hidden ID in column 2 that Sub_SaveBill reads must come
        /// from the selection helpers, Sub_LoadEmployee or Sub_ShowBill.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            ClsIF_Employee_View oEmp = new ClsIF_Employee_View();
            int i = grdMain.CurrentCell.RowIndex;

            if (oEmp.GetInfoByNumber(ClsPub.isStrNull(grdMain.Rows[i].Cells[3].Value)))
            {
                grdMain.Rows[i].Cells[4].Value = oEmp.omodel.HName;
            }
            else
            {
                grdMain.Rows[i].Cells[4].Value = "";
            }
        }

        /// <summary>
        /// 检查单据是否结束
        /// </summary>
        /// <param name="oCell"></param>
        /// <returns></returns>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;

            // Clears the edit flag on oSumGrid that Sub_GridKey sets. The cell is always accepted.
            oSumGrid.EditStatus = false;

            return true;
        }
        private bool CheckGridRow(int Row)
        {
            return true;
        }

        /// <summary>
        /// Handles two key codes from the cell editor, and only while grdStatus is true, that is,
        /// in new or edit state. Both act only in column 3. One opens an employee selection limited
        /// to the team in txtHGroupID.Tag, and the other opens an unrestricted one. Each writes the
        /// ID, number and name into columns 2, 3 and 4 of the row.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsIF_Material_View oMater = new ClsIF_Material_View();
            ClsIF_Process_View oProc = new ClsIF_Process_View();
            ClsIF_Employee_View oEmp = new ClsIF_Employee_View();

            if (grdStatus == false)
            {
                return;
            }

            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 0x76:

                    switch (sCol)
                    {
                        
                        case 3:
                            BLL.ClsBaseSelect_InterFace.SetGridByEmp_Group(grdMain, sRow, 2, 3, 4,Pub_Class.ClsPub.isLong( txtHGroupID.Tag));
                            // The editor text is set to the chosen number because the grid commits
                            // the editor's text when the edit ends. Leaving the old text would
                            // overwrite the selection.
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[3].Value);
                            break;

                        default:
                            break;
                    }
                    break;


                case 0x75:
                    switch (sCol)
                    {
                        case 3:
                            BLL.ClsBaseSelect_InterFace.SetGridByEmp(grdMain, sRow, 2, 3, 4);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[3].Value);
                            break;

                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Decides whether a row is empty through the shared test on column 2, the employee ID.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, 2, grdMain);
        }
        #endregion

        #region GridView事件
        /// <summary>
        /// Allows editing in column 3 and in every column from 4 on, which covers the name and all
        /// process columns. It cancels editing in columns 0 to 2: the marker, the serial number and
        /// the ID. Example: a click in column 2 is cancelled, while one in column 6 proceeds.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex >= 4 || e.ColumnIndex == 3)
            {
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Keeps the sum row aligned with the scrolled grid, then calls DisplayCurRow.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// Refreshes the sums, looks up the employee name for the edited row and unhooks the
        /// KeyDown handler. The grid reuses its editing control, so without the unhook each new
        /// edit would add another handler and Sub_GridKey would run several times per key.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// Refreshes the sum row when a cell is left, but only in new or edit state.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
            {
                return;
            }

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
            }
            

        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Holds the text editor of the cell being edited between EditingControlShowing and
        /// CellEndEdit, so the handler is removed from the same object it was added to.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// Hooks KeyDown only for text editors and only when a current cell exists. Other editor
        /// types get no key handling.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the key value with the current row and column, so Sub_GridKey acts on the
            // cell being edited.
            Sub_GridKey
            (
            (int)e.KeyValue,
            grdMain.CurrentRow.Index,
            grdMain.CurrentCell.ColumnIndex,
            EditingControl
            );

        }

        void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion


        /// <summary>
        /// Preview: the template chooser opens for this module, and only an OK result builds the
        /// report from the chosen template and previews it. dy_Click follows the same path but
        /// prints, and set_Click only opens the chooser.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.Tag_OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.PrintPreview(true);
            }

        }
        /// <summary>
        /// Fills the report's header fields by name from the form, so the template must define
        /// fields named 单据号, 日期, 部门, 职员 and 表头备注. The date is written with DateTime.ToString(), so
        /// it follows the current culture's format.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        /// <summary>
        /// Feeds the detail records from grdMain into the report through the shared Utility helper,
        /// using the hidden grdPrint grid.
        /// </summary>
        void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }

        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.Tag_OK)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.Print(true);
            }

        }

        /// <summary>
        /// Creates a new report object for each preview or print, loads the chosen template and
        /// attaches the two fill handlers. The new object replaces the one held in Report.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// Loads the chosen source lines into the grid. Changelock is set during the fill and
        /// cleared before the final sum refresh. For each selection with a known BillType, one row
        /// is added and the matching view is queried by main and sub ID; types 2 and 551 read the
        /// same view. Sub_WriteInForm rebuilds the process columns on each call, so with several
        /// selections the columns and source come from the last selection that returned rows.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ods;//声明; 
            ClsCN nvOClsCN = new ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int m = -1;
            foreach (BillSelect oSel in oList)
            {
                m = m + 1;
                if (oSel.BillType == "41")
                {
                    grdMain.Rows.Add();      
                    // DoEvents lets the form repaint between queries.
                    Application.DoEvents();
                    // Both IDs pass through ClsPub.isLong before they are joined into the query
                    // text.
                    ods = nvOClsCN.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + ClsPub.isLong(oSel.BillMainID) + " and hsubid=" + ClsPub.isLong(oSel.BillSubID), "h_v_Kf_MoveStockBillList_K3");
                    Sub_WriteInForm(ods.Tables[0], m, oSel.BillType);
                    Application.DoEvents();
                }
                if (oSel.BillType == "2")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ods = nvOClsCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(oSel.BillMainID) + " and hsubid=" + ClsPub.isLong(oSel.BillSubID), "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(ods.Tables[0], m, oSel.BillType);
                    Application.DoEvents();
                }
                if (oSel.BillType == "85")//生产任务单
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ods = nvOClsCN.RunProcReturn("select * from K3_ICMOBillList_HProcID where hmainid=" + ClsPub.isLong(oSel.BillMainID) + " and hsubid=" + ClsPub.isLong(oSel.BillSubID), "K3_ICMOBillList_HProcID");
                    Sub_WriteInForm(ods.Tables[0], m, oSel.BillType);
                    Application.DoEvents();
                }
                if (oSel.BillType == "3714")//工序进度汇报单
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ods = nvOClsCN.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" + ClsPub.isLong(oSel.BillMainID) + " and hsubid=" + ClsPub.isLong(oSel.BillSubID), "h_v_Sc_ProcessReportList_Source");
                    Sub_WriteInForm(ods.Tables[0], m, oSel.BillType);
                    Application.DoEvents();
                }
                if (oSel.BillType == "551")//分包入库单
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ods = nvOClsCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + ClsPub.isLong(oSel.BillMainID) + " and hsubid=" + ClsPub.isLong(oSel.BillSubID), "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(ods.Tables[0], m, oSel.BillType);
                    Application.DoEvents();
                }
            }

            // Unlocks the sum helper and refreshes it once, after all rows are in.
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

         
        }
        private void Sub_WriteInForm(DataTable oTable, int i, string sBillType)
        {
            // An order without process rows fills nothing.
            if (oTable.Rows.Count == 0)
            {
                return;
            }
            // initGrid drops the process columns of any earlier source before the new ones are
            // added.
            initGrid();
            double nvQty = 0;
            int s = 4;
            // The header quantity, source bill number and ID, and product come from the first row
            // only. Every row adds one process column.
            nvQty = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["HQty"]);
            textBox2.Text = oTable.Rows[0]["HBillNO"].ToString();
            textBox2.Tag = Pub_Class.ClsPub.isLong(oTable.Rows[0]["hmainid"]);
            // Sub_SaveBill writes the type recorded here into every detail and uses it to decide
            // whether the production order fields are filled.
            sSourceBillType = sBillType;
            txtHMaterID.Tag= Pub_Class.ClsPub.isLong(oTable.Rows[0]["HMaterID"]);
            txtHMaterID.Text = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["HMaterName"]);
            txtHQty.Text = nvQty.ToString();

            for (int j = 0; j < oTable.Rows.Count; j++)
            {


                // s starts at 4 and is increased before each add, so the first process goes to
                // column 5. Example: three rows add columns 5, 6 and 7, each named by its process
                // ID and tagged with that ID as a long value.
                s = s + 1;
                grdMain.Columns.Add(oTable.Rows[j]["HProcID"].ToString(), oTable.Rows[j]["HProcName"].ToString());
                grdMain.Columns[s].Tag = Pub_Class.ClsPub.isLong(oTable.Rows[j]["HProcID"]);


            }
        }

        /// <summary>
        /// Opens the team picker, then refills the grid's employees from the chosen team.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByGroup(txtHGroupID);
            Sub_LoadEmployee();
        }

        /// <summary>
        /// A blank team box resets the Tag to "0", which Sub_AllowSave then reports as no team
        /// chosen. The department and supervisor boxes follow the same rule.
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
            BLL.ClsBaseSelect_InterFace.SetTextByDept(txtHDeptID);
        }
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
            
        }
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByEmp(txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }


        /// <summary>
        /// Chooses the selector by the exact text of the source type combo. Only a true result from
        /// Refresh passes that selector's oBillSelectColl to FillSelectData. Text that matches none
        /// of the five names does nothing.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            if (cmbSourceBillType.Text.Trim() == "调拨单")
            {
                Cls_S_K3_MoveStockBill oS1 = new Cls_S_K3_MoveStockBill();
                if (oS1.Refresh(""))
                {
                    FillSelectData(oS1.oBillSelectColl);
                }
                return;
            }

            if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                Cls_S_K3_ProdInBillList oS1 = new Cls_S_K3_ProdInBillList();
                if (oS1.Refresh(""))
                {
                    FillSelectData(oS1.oBillSelectColl);
                }
                return;
            }

            if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                Cls_S_K3_ProdInBillList2 oS1 = new Cls_S_K3_ProdInBillList2();
                if (oS1.Refresh(""))
                {
                    FillSelectData(oS1.oBillSelectColl);
                }
                return;
            }

            if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                Cls_S_Sc_ProcessReport oS1 = new Cls_S_Sc_ProcessReport();
                if (oS1.Refresh(""))
                {
                    FillSelectData(oS1.oBillSelectColl);
                }
                return;
            }

            if (cmbSourceBillType.Text.Trim() == "生产任务单")
            {
                Cls_S_K3_ICMOForProdInList oS1 = new Cls_S_K3_ICMOForProdInList();
                if (oS1.Refresh(""))
                {
                    FillSelectData(oS1.oBillSelectColl);
                }
                return;
            }
        }


        /// <summary>
        /// Returns 0 unless both the product Tag and the process column Tag are nonzero. Otherwise
        /// it asks the price service with the product, the process, 0 and true. Sub_SaveBill
        /// rejects any result of 0 or less.
        /// </summary>
        private double Sub_LoadProcPrice(int i, int j)
        {
            double nvPrice = 0;
            //取价格
            if (Pub_Class.ClsPub.isLong(txtHMaterID.Tag) != 0 && Pub_Class.ClsPub.isLong(grdMain.Columns[j].Tag) != 0)
            {
                ClsGy_ProcPrice_Ctl ocl = new ClsGy_ProcPrice_Ctl();
                        
                nvPrice = ocl.LoadProcPrice(Pub_Class.ClsPub.isLong(txtHMaterID.Tag),
                Pub_Class.ClsPub.isLong(grdMain.Columns[j].Tag),0,true);
            }
            return nvPrice;
        }

        /// <summary>
        /// Performs the same price lookup, with every argument supplied by the caller.
        /// </summary>
        private double FindProcPrice(long HMaterID, long HProcID, long HSourceID, bool b)
        {
            ClsGy_ProcPrice_Ctl oCl = new ClsGy_ProcPrice_Ctl();
            
            return oCl.LoadProcPrice(HMaterID, HProcID,HSourceID,b);
        }


        /// <summary>
        /// The 其他 drop-down items call the same workflow methods. Check and uncheck are also
        /// reachable from toolbar buttons, while close, reopen, void and restore are reachable only
        /// from this menu.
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
        /// Opens the hidden-column editor for grdMain, keyed by the form Name, then reapplies the
        /// saved hidden columns to the grid.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oGri = new BLL.Gy_GridView_Hide();
            oGri.KeyItem = this.Name;
            oGri.oGrd = grdMain;
            oGri.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                grdMainData_CF(Pub_Class.ClsPub.isInt(oDlg.txtHQ.Text));
            }
        }
        private void grdMainData_CF(int HQty)
        {
        }

        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            ClsIF_Group_View oGroup = new ClsIF_Group_View();
            // Typed text is treated as a team number and replaced by its name. An unknown number
            // clears the text, which also resets the Tag through TextChanged, unless the box still
            // shows the name of the team in the Tag (re-entered box). A found team also sets the
            // Tag to its ID.
            if (oGroup.GetInfoByNumber(ClsPub.isStrNull(txtHGroupID.Text)))
            {
                // Leaving the team box resolves it but does not reload the grid's employees; only
                // cmdHGroupID_Click does that.
                txtHGroupID.Tag = oGroup.omodel.HItemID.ToString().Trim();
                txtHGroupID.Text = oGroup.omodel.HName;
            }
            else if (!oGroup.GetInfoByID(ClsPub.isLong(txtHGroupID.Tag)) || oGroup.omodel.HName != txtHGroupID.Text)
            {
                txtHGroupID.Text = "";
            }
        }

        /// <summary>
        /// Applies the same resolve-or-clear rule as the team box, here to the department.
        /// </summary>
        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            ClsIF_Department_View oDept = new ClsIF_Department_View();
            if (oDept.GetInfoByNumber(ClsPub.isStrNull(txtHDeptID.Text)))
            {
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString().Trim();
                txtHDeptID.Text = oDept.omodel.HName;
            }
            else if (!oDept.GetInfoByID(ClsPub.isLong(txtHDeptID.Tag)) || oDept.omodel.HName != txtHDeptID.Text)
            {
                txtHDeptID.Text = "";
            }
        }

        /// <summary>
        /// Fills the grid rows with the chosen team's employees. If any row already holds an
        /// employee ID, the user is asked once, and Cancel leaves the grid untouched. Rows with an
        /// ID then lose their marker, ID, number and name, but their process quantities stay in
        /// place.
        /// </summary>
        private void Sub_LoadEmployee()
        {
            ClsK3_Employee_View oEmp;
            int i;
            int j = 0;

            for (i = 0; i < grdMain.Rows.Count; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    break;
                }
            }

            oEmp = new ClsK3_Employee_View();
            //清空
            for (i = 0; i < grdMain.Rows.Count; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value) != 0)
                {
                    grdMain.Rows[i].Cells[HTagCol].Value = "";
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = "";
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = "";
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = "";
                }
            }

            // Employees go into rows 0, 1, 2 and onward in list order, and no row is added here,
            // so the grid must already have at least as many rows as the team has employees.
            // Quantities already in a row stay with whichever employee is placed in it.
            if (oEmp.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (ClsK3_Employee_Model oModel in oEmp.oEmpList)
                {
                    grdMain.Rows[j].Cells[HTagCol].Value = "*";
                    grdMain.Rows[j].Cells[HEmpIDCol].Value = oModel.HItemID.ToString();
                    grdMain.Rows[j].Cells[HEmpNameCol].Value = oModel.HName.ToString();
                    grdMain.Rows[j].Cells[HEmpNumberCol].Value = oModel.HNumber.ToString();
                    j = j + 1;
                }
            }



        }

        #region 界面控件
        /// <summary>
        /// Created by Sub_SetReport for each preview or print; the fill handlers read from it.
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
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The audit labels in panel2 carry bill state as well as display it: Sub_OperStatus reads
        /// txtHChecker, txtHCloseMan and txtHDeleteMan to decide which buttons to enable.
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
        /// <summary>
        /// Enabled in InitializeComponent with the default interval; its handler disables it on the
        /// first tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ToolStripButton fz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHGroupID;
        private System.Windows.Forms.Button cmdHGroupID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// grdMain is the employee-by-process grid. grdSum shows its sums through oSumGrid, and the
        /// hidden grdPrint is passed to the report fill.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.TextBox txtHExplanation;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button cmdHEmpID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHEmpID;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
        /// <summary>
        /// txtHQty is filled from the source order's quantity; Sub_SaveBill does not read it.
        /// </summary>
        private System.Windows.Forms.TextBox txtHQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdSourceBillNo;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbSourceBillType;
        private System.Windows.Forms.Label label4;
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
        private System.Windows.Forms.ToolStripButton cx;
        /// <summary>
        /// txtHMaterID.Tag holds the product ID used to price every detail; the designer starts its
        /// Tag as "0".
        /// </summary>
        private System.Windows.Forms.TextBox txtHMaterID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdHMaterID;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, then the form itself.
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
        /// Builds all controls. The form Name is set to ModRightName, which is the key for saved
        /// grid layouts and hidden columns, and KeyPreview is turned on. timer1 is enabled here, so
        /// its first tick drives the initial display. grdMain does not allow user-added rows, so
        /// its rows come from code paths such as the AddRow button, Sub_ShowBill and
        /// FillSelectData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_SingleBalBill_KS));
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
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.txtHMaterID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdHMaterID = new System.Windows.Forms.Button();
            this.cmdSourceBillNo = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbSourceBillType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHQty = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHGroupID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHGroupID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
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
            this.cx,
            this.toolStripSeparator6,
            this.qt,
            this.toolStripSeparator9,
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
            this.xg.Visible = false;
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
            this.sc.Visible = false;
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
            this.fq.Visible = false;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator5.Visible = false;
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
            this.sh.Visible = false;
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
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator1.Visible = false;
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
            this.sz.Visible = false;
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
            this.syz.Visible = false;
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
            this.xyz.Visible = false;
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
            this.mz.Visible = false;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator3.Visible = false;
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
            this.fz.Visible = false;
            this.fz.Click += new System.EventHandler(this.fz_Click);
            // 
            // cx
            // 
            this.cx.AutoSize = false;
            this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
            this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cx.ImageTransparentColor = System.Drawing.Color.White;
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(35, 42);
            this.cx.Text = "拆分";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Visible = false;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator6.Visible = false;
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
            this.qt.Visible = false;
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
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 22);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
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
            this.P1.Size = new System.Drawing.Size(937, 209);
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
            this.gbUp.Controls.Add(this.txtHMaterID);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.cmdHMaterID);
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.cmbSourceBillType);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHQty);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHGroupID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHGroupID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 164);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // txtHMaterID
            // 
            this.txtHMaterID.BackColor = System.Drawing.Color.Beige;
            this.txtHMaterID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterID.Location = new System.Drawing.Point(665, 77);
            this.txtHMaterID.Name = "txtHMaterID";
            this.txtHMaterID.Size = new System.Drawing.Size(166, 21);
            this.txtHMaterID.TabIndex = 110;
            this.txtHMaterID.Tag = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(593, 81);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 109;
            this.label7.Text = "产    品";
            // 
            // cmdHMaterID
            // 
            this.cmdHMaterID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHMaterID.Image")));
            this.cmdHMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHMaterID.Location = new System.Drawing.Point(831, 76);
            this.cmdHMaterID.Name = "cmdHMaterID";
            this.cmdHMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHMaterID.TabIndex = 108;
            this.cmdHMaterID.UseVisualStyleBackColor = false;
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((System.Drawing.Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new System.Drawing.Point(540, 75);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new System.Drawing.Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 107;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new System.EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new System.Drawing.Point(375, 77);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(166, 21);
            this.textBox2.TabIndex = 106;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(314, 81);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 105;
            this.label14.Text = "选 单 号";
            // 
            // cmbSourceBillType
            // 
            this.cmbSourceBillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceBillType.FormattingEnabled = true;
            this.cmbSourceBillType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbSourceBillType.Items.AddRange(new object[] {
            "生产任务单"});
            this.cmbSourceBillType.Location = new System.Drawing.Point(90, 78);
            this.cmbSourceBillType.Name = "cmbSourceBillType";
            this.cmbSourceBillType.Size = new System.Drawing.Size(187, 20);
            this.cmbSourceBillType.TabIndex = 104;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(31, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 103;
            this.label4.Text = "源单类型";
            // 
            // txtHQty
            // 
            this.txtHQty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHQty.Location = new System.Drawing.Point(90, 104);
            this.txtHQty.Name = "txtHQty";
            this.txtHQty.Size = new System.Drawing.Size(188, 21);
            this.txtHQty.TabIndex = 102;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(31, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 101;
            this.label6.Text = "数    量";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(375, 104);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(478, 21);
            this.txtHExplanation.TabIndex = 95;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(314, 108);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new System.Drawing.Point(831, 49);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEmpID.TabIndex = 88;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new System.EventHandler(this.cmdHEmpID_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(593, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "主    管";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.BackColor = System.Drawing.Color.Beige;
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(665, 50);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(166, 21);
            this.txtHEmpID.TabIndex = 87;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new System.EventHandler(this.txtHEmpID_TextChanged);
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(375, 50);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 85;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            this.txtHDeptID.Leave += new System.EventHandler(this.txtHDeptID_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(314, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(665, 22);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHGroupID
            // 
            this.cmdHGroupID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHGroupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHGroupID.Image")));
            this.cmdHGroupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHGroupID.Location = new System.Drawing.Point(256, 52);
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
            this.cmdHDeptID.Location = new System.Drawing.Point(541, 49);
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
            this.label5.Location = new System.Drawing.Point(31, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "班    组";
            // 
            // txtHGroupID
            // 
            this.txtHGroupID.BackColor = System.Drawing.Color.Beige;
            this.txtHGroupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGroupID.Location = new System.Drawing.Point(90, 53);
            this.txtHGroupID.Name = "txtHGroupID";
            this.txtHGroupID.Size = new System.Drawing.Size(166, 21);
            this.txtHGroupID.TabIndex = 63;
            this.txtHGroupID.Tag = "0";
            this.txtHGroupID.TextChanged += new System.EventHandler(this.txtHGroupID_TextChanged);
            this.txtHGroupID.Leave += new System.EventHandler(this.txtHGroupID_Leave);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(90, 131);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 21);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(31, 134);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(593, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "内部单据号";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 22);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(314, 26);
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
            this.panel2.Location = new System.Drawing.Point(41, 668);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 74);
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
            this.grdMain.Location = new System.Drawing.Point(41, 259);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 390);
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
            this.grdSum.Location = new System.Drawing.Point(41, 649);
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
            // Pay_SingleBalBill_KS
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
            this.Name = ModRightName;
            this.Text = "工资结算单（单人）编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_SingleBalBill_KS_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Pay_SingleBalBill_KS_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pay_SingleBalBill_KS_FormClosing);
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
        #endregion
    }
}
