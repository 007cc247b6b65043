/*
 * Drives a single-document editor for a payroll summary settlement bill: a header (group,
 * department, employee, pay type, date, notes) plus a 38-column detail grid of employee, material
 * and process rows with hours, quantity, price and amount. BillOld holds the bill on display and
 * is reloaded from storage before state changes, while BillNew is rebuilt from the controls on
 * every save. BillStatus (browse, init or edit) decides which buttons Sub_OperStatus enables and
 * whether Sub_SaveBill inserts or updates. Every lifecycle action runs the same gate sequence: a
 * right check, a pay period check on the on-screen date, a rule check, then the DAL call and a
 * Sub_ShowBill refresh. A one-shot timer tick after load picks between showing a bill and starting
 * a new one, and grid keys route F7 and Enter through lookup lists that fill id, number and name
 * cells together.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using DAL;
using Model;
using BLL;
using System.Collections.Generic;
using Pub_Class;

namespace PayM
{
    /// <summary>
    /// 类名：工资汇总结算表
    /// </summary>
    public partial class Pay_SumBalBill : Form
    {
        /// <summary>
        /// Fixed column positions in grdMain, used as indexes wherever cells are read or written.
        /// They run 0 to 37 without gaps, which is why initGrid sets ColumnCount to 38. Adding a
        /// column means adding a constant, raising that count, and updating Sub_ShowBill,
        /// Sub_SaveBill and initGrid together. HTagCol receives '*' on filled rows, and HEmpIDCol
        /// is the key column that decides whether a row counts as empty.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HProcIDCol = 5;
        public const short HProcNumberCol = 6;
        public const short HProcNameCol = 7;
        public const short HEmpIDCol = 8;
        public const short HEmpNumberCol = 9;
        public const short HEmpNameCol = 10;
        public const short HEmpRateCol = 11;
        public const short HQtyCol = 12;
        public const short HPriceCol = 13;
        public const short HMoneyCol = 14;
        public const short HReportQtyCol = 15;
        public const short HSumReportQtyCol = 16;
        public const short HSumStockQtyCol = 17;
        public const short HTimesCol = 18;
        public const short HICMOInterIDCol = 19;
        public const short HICMOBillNoCol = 20;
        public const short HProcReportInterIDCol = 21;
        public const short HProcReportEntryIDCol = 22;
        public const short HProcReportBillNoCol = 23;
        public const short HProcPlanInterIDCol = 24;
        public const short HProcPlanEntryIDCol = 25;
        public const short HProcPlanBillNoCol = 26;
        public const short HRemarkCol = 27;
        public const short HSourceInterIDCol = 28;
        public const short HSourceBillNoCol = 29;
        public const short HSourceEntryIDCol = 30;
        public const short HSourceBillTypeCol = 31;
        public const short HRelationQtyCol = 32;
        public const short HRelationMoneyCol = 33;
        public const short HCloseManCol = 34;
        public const short HEntryCloseDateCol = 35;
        public const short HCloseTypeCol = 36;
        public const short HEntryIDCol = 37;

        /// <summary>
        /// Module identity. ModName and ModCaption are handed to the print template dialog, and the
        /// ModRightName* strings are the right keys passed to ClsPub.Security_Log before guarded
        /// actions. The edit key gates add, edit and save. Close and reopen share one key, check
        /// and uncheck share another, and void and unvoid share a third.
        /// </summary>
        public const string ModName = "2210";
        public const string ModCaption = "工资汇总结算表";
        public const string ModRightName = "Pay_SumBalBill";//模块权限
        public const string ModRightNameEdit = "Pay_SumBalBill_Edit";
        public const string ModRightNameCheck = "Pay_SumBalBill_Check";
        public const string ModRightNameClose = "Pay_SumBalBill_Close";
        public const string ModRightNameDelete = "Pay_SumBalBill_Delete";
        public const string ModRightNameDrop = "Pay_SumBalBill_Drop";
        public const string ModRightNameMoney = "Pay_SumBalBill_Money";
        public const string ModRightNameQty = "Pay_SumBalBill_Qty";
        /// <summary>
        /// Set to true after any successful save, delete, check, close or void change; it is
        /// public, so code that opened this form can read it afterwards to learn whether stored
        /// data changed.
        /// </summary>
        public bool BillChange= false;
        /// <summary>
        /// Current editing mode. Sub_OperStatus maps it onto toolbar availability, and Sub_SaveBill
        /// uses it to choose between inserting (Bill_Init) and updating (any other value).
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// BillNew only carries the bill to AddBill or ModifyBill and is rebuilt at each save.
        /// BillOld is the persisted bill on display; its omodel.HInterID is the key used by show,
        /// edit, delete and every status change.
        /// </summary>
        public DAL.ClsPay_SumBalBill BillNew = new ClsPay_SumBalBill();
        public DAL.ClsPay_SumBalBill BillOld = new ClsPay_SumBalBill();
        public long KeyID;//用于不同窗体之间调用本窗体显示单据是传递单据ID
        /// <summary>
        /// Links grdMain to the totals grid grdSum; the two grids are wired in Load. Its Changelock
        /// is raised while rows are filled in bulk and dropped before Xt_BaseBillFun.SetSumGrid
        /// recomputes. Its EditStatus is set by Sub_GridKey and cleared by CheckGridCell.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();//声明一个求和类
        /// <summary>
        /// Sub_OperStatus makes this true in Bill_Init and Bill_Edit and false in browse.
        /// Sub_GridKey and grdMain_CellLeave return early when it is false, and it is passed to
        /// AllowEdit when a cell edit begins.
        /// </summary>
        public bool grdStatus;////表格编辑状态变量
        /// <summary>
        /// Text box the grid currently shows for editing. It is set in EditingControlShowing,
        /// cleared in CellEndEdit, and read by ProcessCmdKey and the F7 lookups to push looked-up
        /// numbers back into the editor.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Created anew by Sub_SetReport for each preview or print, with its record events bound to
        /// this form's header controls and grid.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private bool enterkey;

        /// <summary>
        /// Only builds the controls. The designer leaves timer1 enabled, so the first tick after
        /// the form appears does the actual loading.
        /// </summary>
        public Pay_SumBalBill()
        {
            InitializeComponent();
        }

       /// <summary>
       /// 清除窗体
       /// </summary>
        public void Sub_ClearBill()
        {
            // Resets the header controls through the shared helper, then resets the audit labels
            // in panel2 separately because they sit outside gbUp; the maker is pre-filled with the
            // current user. It ends with initGrid, so the detail grid is rebuilt empty too, which
            // is why Sub_ShowBill calls this before writing any values.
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
            initGrid();
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        private void Sub_EditBill()
        {
            // Editing is allowed only after these gates, in order: the edit right, the pay period
            // of the on-screen date, a fresh reload of BillOld so later checks see stored rather
            // than displayed state, an empty checker, and HBillStatus of at most 1. Any failure
            // shows a message and leaves the form in browse mode.
            if( !ClsPub.Security_Log(ModRightNameEdit, 1,true, ClsPub.CurUserName) )
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Sqlstr))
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
            // Shared rule check; on refusal it writes its reason into Sqlstr, which is shown
            // followed by the not-allowed suffix.
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr+"，不允许修改", "提示");
                return;
            }

                // Only a mode switch: the displayed values stay in the controls and Sub_OperStatus
                // unlocks the header and grid. The bill number is locked so the record keeps its
                // number while it is edited.
                BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;//在窗体上显示当前单据为"修改"状态
                Sub_OperStatus();//转换操作状态菜单
                txtHUpDater.Text = ClsPub.CurUserName;
                txtHBillNo.Enabled=false;

        }

        private void Sub_DeleteBill()
        {
            // Passes the same gates as editing, using the delete right and delete-specific
            // messages, then asks for confirmation before calling DeleteBill on the stored id.
            if( !ClsPub.Security_Log(ModRightNameDelete, 1,true, ClsPub.CurUserName) )
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Sqlstr))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)== DialogResult.OK)
            {
                // A failed delete leaves the form and BillOld as they were; the reason comes back
                // through ClsPub.sExeReturnInfo.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID,ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:"+Pub_Class.ClsPub.sExeReturnInfo, "提示"); 
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After deletion the form moves to a neighbour. BillOld is replaced by a fresh
                // object and Sub_Next searches from the bill number still shown in txtHBillNo. If
                // HInterID is still 0 afterwards, Sub_Prev tries the other direction, and if that
                // also finds nothing the form is cleared. Browse mode is forced in every case.
                BillOld =new ClsPay_SumBalBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                    Sub_Prev();
                if (BillOld.omodel.HInterID == 0)
                    Sub_ClearBill();
                BillStatus = ClsPub.Enum_BillStatus.Bill_Browse;
                Sub_OperStatus();
                return;
            }
        }

        /// <summary>
        /// Stores grdMain's current column layout under this form's name. mrlk restores the default
        /// under the same key, and FormClosing saves the layout again on exit.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            //列宽保存
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and removal are delegated to the shared helper through oSumGrid, which
            // ties grdMain to the totals grid.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
           DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            //恢复默认
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// 放弃单据
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Acts only while a bill is being created or edited. On confirmation the unsaved
            // changes are discarded by loading the first bill through Sub_First, or a new bill if
            // none exists, rather than by returning to the bill that was being edited.
            if( (BillStatus == ClsPub.Enum_BillStatus.Bill_Init) || (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit) )
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray line under each of the ten audit value labels in panel2, from
        /// each label's left edge across its width at its bottom. The pen and the graphics object
        /// from panel2.CreateGraphics are disposed after drawing.
        /// </summary>
        private void Pay_SumBalBill_Paint(object sender, PaintEventArgs e)
        {
            //在单据制单信息四周画线
            Graphics g = panel2.CreateGraphics();
            Pen p1 = new Pen(Color.Gray);
            p1.Width = 1;
            g.DrawLine(p1, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p1, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p1, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p1, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p1, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p1, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p1, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p1, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p1, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p1, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p1.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Loads the new stamp before disposing the previous one, so pic1 never refers to a
        /// disposed image. Image.FromFile keeps its file open until the image is disposed, which is
        /// why the old image is released here.
        /// </summary>
        private void Sub_SetPic(string sFile)
        {
            Image oOld = pic1.Image;
            pic1.Image = Image.FromFile(sFile);
            if (oOld != null)
                oOld.Dispose();
        }

        /// <summary>
        /// Points the sum helper at both grids and at HSnoCol as its serial-number column before
        /// the first timer tick uses it, then sets the window and caption text from ModCaption.
        /// </summary>
        private void Pay_SumBalBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption ;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 首张单据
        /// </summary>
        private void Sub_First()
        {
            // Starts from a fresh BillOld so nothing from the displayed bill affects the search.
            // If no first bill exists, the form switches to creating one, so opening the module on
            // an empty table lands in add mode.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Browse;
            BillOld = new DAL.ClsPay_SumBalBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                //此句，当前窗体打开，没有任何数据，而初始化一个新单据
                Sub_AddBill();
            }
        }

        /// <summary>
        /// 上一张单据
        /// </summary>
        private void Sub_Prev()
        {
            // Searches relative to the bill number in txtHBillNo, not BillOld's id. When nothing
            // earlier is found nothing is redisplayed; Sub_DeleteBill checks
            // BillOld.omodel.HInterID afterwards to tell whether a bill was found.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Browse;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }


        /// <summary>
        /// 下一张单据
        /// </summary>
        private void Sub_Next()
        {
            // Forward counterpart of Sub_Prev, also keyed on the bill number currently shown.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Browse;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }


        /// <summary>
        /// 最末一张单据
        /// </summary>
        private void Sub_Last()
        {
            // Like Sub_First but towards the end of the list; unlike Sub_First it does not fall
            // back to a new bill when nothing is found.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Browse;
            BillOld = new DAL.ClsPay_SumBalBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Approval path: check right, pay period of the on-screen date, then
            // Fun_AllowCheckBill on BillOld. After CheckBill succeeds, Sub_ShowBill reloads the
            // bill and fills txtHChecker, so Sub_OperStatus shows the checked stamp and disables
            // edit and delete.
            if( !ClsPub.Security_Log(ModRightNameCheck, 1,true, ClsPub.CurUserName) )
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr+"，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" +Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }


        }


        /// <summary>
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Reverse of Sub_CheckBill under the same right key. The reload empties txtHChecker,
            // which makes Sub_OperStatus re-enable check, edit and delete.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr+"，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:"+ Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

        }

        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closes the bill under the close right. The reload fills txtHCloseMan, and with a
            // checker also present Sub_OperStatus takes its last branch: it disables check and
            // uncheck and shows the closed stamp.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr+"，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" +Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }


        }

        /// <summary>
        /// 恢复单据
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopens a closed bill through CancelClose, sharing the close right with
            // Sub_CloseBill and following the same check, operate and reload sequence.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr+"，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" +Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }


        }

        /// <summary>
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voids the bill under the drop right. After the reload, a non-empty txtHDeleteMan
            // makes Sub_OperStatus replace any other stamp with the deleted one and disable
            // editing and approval actions.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr+"，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" +Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }


        }

        /// <summary>
        /// 反作废单据
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Undoes the void under the same drop right. After the reload, the stamp reverts to
            // whatever the check and close labels dictate.
            if (!ClsPub.Security_Log(ModRightNameDrop, 1, true, ClsPub.CurUserName))
                return;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return;
            }
            string Sqlstr = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld,ref Sqlstr))
            {
                MessageBox.Show(Sqlstr+"，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" +Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }


        }

        /// <summary>
        /// Toolbar handlers only forward to the matching Sub_ routines. The 其他 drop-down items call
        /// the same routines, so both entry points pass through identical checks.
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

        /// <summary>
        /// Close raises FormClosing, which saves the grid layout before the form goes away.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }



        /// <summary>
        /// Locks or unlocks the whole header group box at once and recolours the grid with the
        /// shared edit or view colour. Whether grid cells can be edited is decided separately,
        /// through grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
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

        private void Sub_CopyBill()
        {
            // Copies by keeping every header and grid value on screen, switching to Bill_Init,
            // generating a new number and clearing the audit labels. Save then takes the AddBill
            // path, so the copy is stored as a new record and the source bill is left as it was.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Init;//当前单据状态为单据制单状态４
            Sub_OperStatus();//转换操作状态菜单
            // CreateBillCode supplies the next number for this bill type. The box stays enabled
            // and focused so the user can change the number before saving.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType,ref Pub_Class.ClsPub.sExeReturnInfo,true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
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
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();

        }

        /// <summary>
        /// Disables itself first so it runs only once, after the form is shown. If BillStatus is
        /// Bill_Browse at that point, the bill whose id is in BillOld is displayed. Any other
        /// status starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();//登载一些界面无法定义的属性
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Browse)
            {//若单据状态为浏览则显示单据明细
                
                Sub_ShowBill();

            }
            else
            {
                //如果单据为制单或修改状态则初始化单据
                Sub_AddBill();
                // Recomputes totals for the empty grid created by Sub_AddBill; in the other branch
                // Sub_ShowBill already does this itself.
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        /// <summary>
        /// Saves grdMain's column layout under the form name on every close, whatever the editing
        /// state.
        /// </summary>
        private void Pay_SumBalBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Init;//当前单据状态为单据制单状态４
            //退出时保存表格布局
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

         /// <summary>
        /// 增加单据
        /// </summary>
        private void Sub_AddBill()
        {

            // Requires the edit right; without it nothing changes. Both bill objects are replaced
            // so no id from a previously shown bill reaches the insert. The toolbar is switched,
            // Sub_ClearBill rebuilds the grid, and then a new bill number is generated and
            // focused.
            if( !ClsPub.Security_Log(ModRightNameEdit, 1,true, ClsPub.CurUserName) )
                return;
            //创建一个新单据
            BillNew = new DAL.ClsPay_SumBalBill();
            BillOld = new DAL.ClsPay_SumBalBill();
            BillStatus = ClsPub.Enum_BillStatus.Bill_Init;//当前单据状态为单据制单状态４
            Sub_OperStatus();//转换操作状态菜单
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
           
        }

       /// <summary>
        /// 根据单据状态设置菜单可用状态
       /// </summary>
        public void Sub_OperStatus()
        {
            // Maps BillStatus onto the toolbar. Browse enables navigation, preview, copy and add
            // and locks input. Init and Edit do the reverse: they enable row editing, save and
            // abandon and unlock the header and grid. A status outside these three cases leaves
            // the toolbar as it was.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_Browse:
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


                    // In browse mode the audit labels decide the stamp. No checker means
                    // unchecked, with check allowed and no stamp. A checker without a closer means
                    // checked, with uncheck allowed. A checker and a closer means closed, with
                    // neither allowed. Because this reads label text, Sub_ShowBill fills the
                    // labels before calling here.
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
                        Sub_SetPic(ClsPub.AppPath + "/Pic/Checked.jpg"); 
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic(ClsPub.AppPath + "/Pic/Closed.jpg"); 
                    }

                    // Runs after the check and close stamp, so a voided bill ends with the deleted
                    // stamp and every editing and approval action disabled. For example, a bill
                    // that is both checked and voided shows Deleted.jpg, not Checked.jpg.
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
                        Sub_SetPic(ClsPub.AppPath + "/Pic/Deleted.jpg"); 
                    }
                    Sub_LrtextStatus(false);
                    grdStatus=false;
                    break;
                // A new bill locks out navigation, preview, copy, add, edit, delete, check and
                // uncheck, so the user has to save or abandon first. The stamp is hidden and its
                // image reference cleared.
                case ClsPub.Enum_BillStatus.Bill_Init:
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
                    grdStatus=true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                // Identical to Bill_Init; only Sub_SaveBill treats the two states differently.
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
                    grdStatus=true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }

        }




        /// <summary>
        /// 检查单据是否允许保存
        /// </summary>
        private bool Sub_AllowSave()
        {
            // Validates in order and stops at the first failure. The group and department Tags
            // must parse to non-zero ids; clearing the text resets a Tag to '0', so a blank field
            // fails. IsExistBillNo, given the status and current id, must not report the bill
            // number. At least one grid row must be non-empty.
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
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // Scans from the top and stops at the first row IsNullRow reports as filled. For
            // example, with rows 0 to 2 empty and an employee in row 3, the check passes after
            // four rows.
            bool HaveDate=false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    HaveDate = true;
                    break;
                }
            }
            if (HaveDate == false )
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        //显示单据
        public void Sub_ShowBill()
        {
            // Reloads BillOld from storage by its id before displaying, so callers that change the
            // stored record only need to call this to refresh. The view objects are created once
            // and reused for every lookup below, including those for each detail row.
            DAL.ClsGy_Group_View oGroup = new DAL.ClsGy_Group_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_WorkPayType_View oPayType = new DAL.ClsGy_WorkPayType_View();
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Sum recalculation is locked while Sub_ClearBill rebuilds the grid and rows are
            // written. The lock is released and totals are computed once at the end.
            oSumGrid.Changelock = true;
            Sub_ClearBill();
            //单据-->界面
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // The header stores references as ids. Each is resolved to a display name, with the id
            // kept in the box's Tag; if a lookup fails, that box is not written.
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
            if (oEmp.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oEmp.omodel.HName;
                txtHEmpID.Tag = oEmp.omodel.HItemID.ToString();
            }
            if (oPayType.GetInfoByID(BillOld.omodel.HPayType))
            {
                txtHPayType.Text = oPayType.omodel.HName;
                txtHPayType.Tag = oPayType.omodel.HItemID.ToString();
            }
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            // These labels feed Sub_OperStatus, which runs at the end and decides the stamp and
            // enabled actions from their text.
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
            foreach (Model.ClsPay_SumBalBillSub oSub in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewRow oRow = grdMain.Rows[i];
                // '*' tags the row as filled. Ids go into the hidden columns, and numbers and
                // names are read fresh from the employee, material and process views rather than
                // stored on the detail line.
                oRow.Cells[HTagCol].Value = "*";
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                oRow.Cells[HEmpIDCol].Value = oSub.HEmpID;
                if (oEmp.GetInfoByID(oSub.HEmpID))
                {
                    oRow.Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                    oRow.Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                }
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
                oRow.Cells[HEmpRateCol].Value = oSub.HEmpRate;
                oRow.Cells[HReportQtyCol].Value = oSub.HReportQty;
                oRow.Cells[HSumReportQtyCol].Value = oSub.HSumReportQty;
                oRow.Cells[HSumStockQtyCol].Value = oSub.HSumStockQty;
                oRow.Cells[HTimesCol].Value = oSub.HTimes;
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HMoneyCol].Value = oSub.HMoney;
                oRow.Cells[HICMOInterIDCol].Value = oSub.HICMOInterID;
                oRow.Cells[HICMOBillNoCol].Value = oSub.HICMOBillNo;
                oRow.Cells[HProcReportInterIDCol].Value = oSub.HProcReportInterID;
                oRow.Cells[HProcReportEntryIDCol].Value = oSub.HProcReportEntryID;
                oRow.Cells[HProcReportBillNoCol].Value = oSub.HProcReportBillNo;
                oRow.Cells[HProcPlanInterIDCol].Value = oSub.HProcPlanInterID;
                oRow.Cells[HProcPlanEntryIDCol].Value = oSub.HProcPlanEntryID;
                oRow.Cells[HProcPlanBillNoCol].Value = oSub.HProcPlanBillNo;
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
            // Totals are computed once after all rows are in. Sub_OperStatus then applies stamps
            // and button states from the freshly filled audit labels.
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //状态图章随审核、关闭、作废人显示
            Sub_OperStatus();
        }

        /// <summary>
        /// Save order: edit right; pay period of the on-screen date, which also yields the year and
        /// period stored on the bill; a focus move; Sub_AllowSave; then a new BillNew filled from
        /// the header and from every grid row with a non-zero employee id. Bill_Init inserts
        /// through AddBill; any other status updates through ModifyBill using BillOld's id.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsPay_SumBalBillSub oModelSub = new Model.ClsPay_SumBalBillSub();
            if( !ClsPub.Security_Log(ModRightNameEdit, 1,true, ClsPub.CurUserName) )
                return false;
            string sAllowYearPeriodErr="";
            int iLocYear=0;
            int iLocPeriod=0;
            if( !Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(dtpHDate.Value ,ref iLocYear,ref iLocPeriod,ref sAllowYearPeriodErr))
            {
                MessageBox.Show(sAllowYearPeriodErr, "提示");
                return false;
            }
            BillNew = new ClsPay_SumBalBill();
            //光标离开单号框时可能会激发一些事件如客户赋价
            lblCaption.Focus();
            // Validation runs only after focus has moved to the caption label, so leave and
            // end-edit handling on the input controls has already updated Tags and cells.
            if (Sub_AllowSave() == false)
                return false;
            // For Bill_Edit and Bill_Auditting the stored id is carried into BillNew, and
            // ModifyBill below targets that id. In Bill_Init it is not copied, because AddBill
            // creates the record.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit) BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Auditting)BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            BillNew.omodel.HYear = iLocYear;
            BillNew.omodel.HPeriod = iLocPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HPayType = ClsPub.isLong(txtHPayType.Tag);
            BillNew.omodel.HExplanation = txtHExplanation.Text.Trim();
            BillNew.omodel.HInnerBillNo = txtHInnerBillNo.Text.Trim();
            BillNew.omodel.HSaveFlag = false;
            BillNew.DetailColl = new List<ClsPay_SumBalBillSub>();

            // Rows without an employee id are skipped, but HEntryID still comes from the grid
            // position, so entry numbers can have gaps. For example, filled rows 0 and 2 around an
            // empty row 1 are saved as entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                //如果为空行则跳过
                if (ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HEmpIDCol].Value) == 0)
                {
                    continue;
                }
                Model.ClsPay_SumBalBillSub omodelSub = new Model.ClsPay_SumBalBillSub();
                omodelSub.HEntryID = i + 1;
                omodelSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_SumBalBill.HRemarkCol].Value);
                omodelSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HSourceInterIDCol].Value);
                omodelSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HSourceEntryIDCol].Value);
                omodelSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_SumBalBill.HSourceBillTypeCol].Value);
                omodelSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_SumBalBill.HSourceBillNoCol].Value);
                omodelSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HRelationQtyCol].Value);
                omodelSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HRelationMoneyCol].Value);
                omodelSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_SumBalBill.HCloseManCol].Value);
                omodelSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[Pay_SumBalBill.HEntryCloseDateCol].Value);
                omodelSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[Pay_SumBalBill.HCloseTypeCol].Value);
                omodelSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HMaterIDCol].Value);
                omodelSub.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HProcIDCol].Value);
                omodelSub.HEmpID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HEmpIDCol].Value);
                omodelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HQtyCol].Value);
                omodelSub.HTimes = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HTimesCol].Value);
                omodelSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HPriceCol].Value);
                omodelSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HMoneyCol].Value);
                omodelSub.HReportQty = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HReportQtyCol].Value);
                omodelSub.HSumReportQty = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HSumReportQtyCol].Value);
                omodelSub.HSumStockQty = ClsPub.isDoule(grdMain.Rows[i].Cells[Pay_SumBalBill.HSumStockQtyCol].Value);
                omodelSub.HEmpRate = ClsPub.isSingle(grdMain.Rows[i].Cells[Pay_SumBalBill.HEmpRateCol].Value);
                omodelSub.HICMOInterID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HICMOInterIDCol].Value);
                omodelSub.HProcReportInterID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HProcReportInterIDCol].Value);
                omodelSub.HProcReportEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HProcReportEntryIDCol].Value);
                omodelSub.HProcPlanEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HProcPlanEntryIDCol].Value);
                omodelSub.HProcPlanInterID = ClsPub.isLong(grdMain.Rows[i].Cells[Pay_SumBalBill.HProcPlanInterIDCol].Value);
                omodelSub.HICMOBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_SumBalBill.HICMOBillNoCol].Value);
                omodelSub.HProcReportBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_SumBalBill.HProcReportBillNoCol].Value);
                omodelSub.HProcPlanBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[Pay_SumBalBill.HProcPlanBillNoCol].Value);
                BillNew.DetailColl.Add(omodelSub);
            }
            // A successful insert switches to browse and copies BillNew's id into BillOld.
            // Sub_ShowBill then reloads the bill, so the form shows what was stored.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Init)
            {

                if (BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                    if (BillStatus == ClsPub.Enum_BillStatus.Bill_Init)
                    {
                        BillStatus = ClsPub.Enum_BillStatus.Bill_Browse;
                        BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                        Sub_ShowBill();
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
            else if (BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                // An update only switches back to browse without reloading, so the grid keeps the
                // values as typed rather than as read back from storage.
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_Browse;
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

        //初始化GRID
        void initGrid()
        {
            // The column count must equal HEntryIDCol + 1. initGridFst receives the form name, the
            // same key that SaveGrid and DefaultGridView use. The tag, id and entry-id columns are
            // hidden, leaving numbers and names visible.
            grdMain.ColumnCount = 38;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HProcIDCol].HeaderText = "工序ID";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcNameCol].HeaderText = "工序名称";
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HEmpRateCol].HeaderText = "职员系数";
            grdMain.Columns[HTimesCol].HeaderText = "工时";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "工价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HReportQtyCol].HeaderText = "原汇报数量";
            grdMain.Columns[HSumReportQtyCol].HeaderText = "总汇报数量";
            grdMain.Columns[HSumStockQtyCol].HeaderText = "总入库数量";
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
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            string NoColStr, NotEditColStr;
            // Builds a comma-separated list of column indexes for initGridLast in the order
            // listed; with the current constants it reads 9,3,6,18,11,12,13,14,15,16,17,27.
            // NotEditColStr is passed empty.
            NoColStr = Convert.ToString(Pay_SumBalBill.HEmpNumberCol) + ","
                + Convert.ToString(Pay_SumBalBill.HMaterNumberCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HProcNumberCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HTimesCol) + ","
                  + Convert.ToString(Pay_SumBalBill.HEmpRateCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HQtyCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HPriceCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HMoneyCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HReportQtyCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HSumReportQtyCol) + ","
                 + Convert.ToString(Pay_SumBalBill.HSumStockQtyCol) + ","
                + Convert.ToString(Pay_SumBalBill.HRemarkCol);

            NotEditColStr = "";
            Xt_BaseBillFun.initGridLast(NoColStr, NotEditColStr, oSumGrid);
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell c = new DataGridViewCheckBoxCell();
                c.ThreeState = false;
                c.Value = 0;
                c.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// 计算行合计
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sTag">0：单行，1：全部行</param>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {

            }
            else
            {
            }


        }

        /// <summary>
        /// check the Grid 's Cell 是否正确._gridcheckcell
        /// </summary>
        /// <returns></returns>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // Accepts every cell; its only effect is clearing oSumGrid.EditStatus, which
            // Sub_GridKey sets when a key is handled.
            int Row, Col;
            Row = oCell.Row;
            Col = oCell.Col;

            oSumGrid.EditStatus = false;
            return true;
        }

        //检查表格行是否正确
        bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int i = 0;

            return true;
        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Handles keys forwarded from the grid's editing text box, and does nothing unless
            // grdStatus is true. Key 118 (F7) on the employee, material or process number column
            // opens that master list. A confirmed pick writes id, number and name (plus the
            // employee rate) and echoes the number into the editor. Cancelling or a failed lookup
            // clears those cells and sets the id to 0. Apart from setting EditStatus, other
            // columns and keys change nothing here.
            DAL.ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            DAL.ClsGy_Shifts_View oShifts = new ClsGy_Shifts_View();
            DAL.ClsGy_WorkType_View oWorkType = new ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oClassTime = new ClsGy_ClassTimePrj_View();
            DAL.ClsGy_Process_View oProc = new ClsGy_Process_View();
            DAL.ClsGy_Material_View oMater = new ClsGy_Material_View();

            if (grdStatus == false) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118://F7
                    switch (sCol)
                    {
                    

                        //////////////职员ID/////////////////////////
                        case HEmpNumberCol:
                            // An empty WherePart applies no filter. The picked HItemID is re-read
                            // through GetInfoByID so the row gets the full record, including
                            // HEmpRate.
                            oEmp.WherePart = "";                            
                            if (oEmp.RefreshView())
                            {
                                if (oEmp.GetInfoByID(oEmp.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oEmp.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oEmp.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oEmp.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HEmpRateCol].Value = oEmp.omodel.HEmpRate.ToString();
                                    oEdit.Text = oEmp.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;                                   
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HEmpRateCol].Value = 0;                              
                            }
                            break;
                        //////////////物料ID/////////////////////////
                        case HMaterNumberCol:
                            oMater.WherePart = "";
                            if (oMater.RefreshView())
                            {
                                if (oMater.GetInfoByID(oMater.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oMater.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oMater.omodel.HName;
                                    oEdit.Text = oMater.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                            }
                            break;
                        //////////////工序ID/////////////////////////
                        case HProcNumberCol:
                            oProc.WherePart = "";
                            if (oProc.RefreshView())
                            {
                                if (oProc.GetInfoByID(oProc.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProc.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProc.omodel.HName;
                                    oEdit.Text = oProc.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }
                            break;
                    }
                    break;
                case 117: //F6
                    int intCol = sCol;
                    break;
            }


        }

       /// <summary>
       /// 判断单据明细中是否有一行单据数据为空
       /// </summary>
       /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // The shared helper decides emptiness from HEmpIDCol, the same column Sub_SaveBill
            // uses to skip rows and the print fill receives as its key.
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol,grdMain);
        }

        #region GRID事件
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // AllowEdit receives the edit flag, the sum helper and the column; when it returns
            // true the edit is cancelled before the editor opens.
            int CurCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, CurCol))
            {

                    e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Realigns the totals grid after scrolling and re-marks the current row.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // Recomputes totals after each edit, then unhooks the KeyDown handler. The grid reuses
            // its editing control and EditingControlShowing adds the handler again on the next
            // edit, so without this removal one key press would run Sub_GridKey several times.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped in browse mode; otherwise totals are refreshed each time the current cell is
            // left.
            if (grdStatus == false) return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
             
            }
        }

        /// <summary>
        /// Totals are recomputed whenever a column width changes, and likewise when the row header
        /// width changes below.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text box editors are hooked. The editor is kept in EditingControl so Enter
            // handling and F7 lookups can write into it.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = ((DataGridViewTextBoxEditingControl)(e.Control));
                    EditingControl.KeyDown += EditingControl_KeyDown;

                }
            }
        }

        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the raw key value with the current row and column; Sub_GridKey compares it
            // with 118 for F7.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }



        /// <summary>
        /// Opens the template dialog with this module's name and caption. Only when it returns OK
        /// is a report built from the chosen template file and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            //预览
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void ReportBeforePostRecord()
        {
            // Fills header fields by name from the controls as displayed, so the template needs
            // fields named 单据号, 日期, 部门 and 表头备注. The date is formatted with DateTime.ToString in
            // the current culture.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        /// <summary>
        /// Detail records come straight from grdMain through the shared helper, with grdPrint as a
        /// hidden work grid and HEmpIDCol as the key column, the same one IsNullRow uses.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            //传送表体记录
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Pay_SumBalBill.HEmpIDCol);
        }
        /// <summary>
        /// Opens the template dialog without building or printing a report.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
        }

        /// <summary>
        /// Same flow as preview, but calls Print instead of PrintPreview once a template is chosen.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object on each call means the two event handlers are bound once per
            // instance, so repeated prints do not stack handlers on one object.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }


        /// <summary>
        /// Replaces the grid with rows built from selected source entries. The sum grid is locked
        /// and the grid rebuilt; for each entry whose BillType equals the literal checked below, a
        /// row is added and filled from a view query on that entry's main and sub ids. The counter
        /// advances for every list entry and is used as the target row index.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {

            DataSet oDataSet;
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int i = -1;
            foreach (BillSelect oBill in oList)
            {
                i = i + 1;
                if (oBill.BillType == "3708")
                {
                    grdMain.Rows.Add();
                    // DoEvents lets the window repaint and process queued input between queries
                    // while the fill runs.
                    Application.DoEvents();
                    #region 记录填充
                    oDataSet = oCn.RunProcReturn(
                        "select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + oBill.BillMainID.ToString() + " and hsubid=" + oBill.BillSubID.ToString()
                        , "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(oDataSet.Tables[0], i);                    
                    Application.DoEvents();
                    #endregion
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Copies the first row of the query result into grid row i and also overwrites the header
        /// department on every call, so after a multi-entry fill the department shown is the last
        /// entry's. Hours, adjusted quantity and employee rate are converted to numbers; the other
        /// values are stored as text.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HEmpNumberCol].Value = oTable.Rows[0]["职员代码"].ToString();
            grdMain.Rows[i].Cells[HEmpNameCol].Value = oTable.Rows[0]["职员名称"].ToString();
            grdMain.Rows[i].Cells[HEmpIDCol].Value = oTable.Rows[0]["HEmpID"].ToString();
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["HProcID"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            grdMain.Rows[i].Cells[HTimesCol].Value = ClsPub.isDoule(oTable.Rows[0]["工时"]);
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["调整数量"]);
            grdMain.Rows[i].Cells[HEmpRateCol].Value = ClsPub.isSingle(oTable.Rows[0]["职员系数"]);
        }

        /// <summary>
        /// The picked name goes into the text and the id into Tag. On cancel only the text is
        /// cleared, and txtHGroupID_TextChanged then resets Tag to '0', so a cancelled pick leaves
        /// no group selected.
        /// </summary>
        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oGrp = new ClsGy_Group_View();
            if (oGrp.RefreshView())
            {
                txtHGroupID.Text = oGrp.oModel.HName;
                txtHGroupID.Tag = oGrp.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Text = ("");
            }
        }

        /// <summary>
        /// Fills the grid with every employee of the selected group, after confirming an overwrite
        /// if row 0 already has an employee. initGrid rebuilds the grid, and rows are written from
        /// index 0 upward with id, number, name and rate.
        /// </summary>
        private void Sub_LoadEmployee()
        {
            if (ClsPub.isLong(grdMain.Rows[0].Cells[Pay_SumBalBill.HEmpIDCol].Value) != 0)
            {
                if (MessageBox.Show("列表中已经存在职员,是否要覆盖？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            DAL.ClsGy_Employee_View oView = new ClsGy_Employee_View();
            DAL.ClsGy_WorkType_View oWT = new ClsGy_WorkType_View();
            DAL.ClsGy_ClassTimePrj_View oCTP = new ClsGy_ClassTimePrj_View();
            this.initGrid();
            int i = 0;
            if (oView.GetInfoByGroup(ClsPub.isLong(txtHGroupID.Tag)))
            {
                foreach (ClsGy_Employee_Model omodel in oView.oEmpList)
                {
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    grdMain.Rows[i].Cells[HEmpIDCol].Value = omodel.HItemID.ToString();
                    grdMain.Rows[i].Cells[HEmpNameCol].Value = omodel.HName;
                    grdMain.Rows[i].Cells[HEmpNumberCol].Value = omodel.HNumber;
                    grdMain.Rows[i].Cells[HEmpRateCol].Value = omodel.HEmpRate.ToString();

                    if (oCTP.GetInfoByID(omodel.HCTPrjID))
                    {
                    }
                    if (oWT.GetInfoByID(omodel.HWorkTypeID))
                    {
                    }
                    i++;
                }
            }

        }

        /// <summary>
        /// Clearing the text resets Tag to '0', so the save and Sub_AllowSave never read an id the
        /// user has removed. The department, pay type and employee boxes below follow the same
        /// rule.
        /// </summary>
        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        /// <summary>
        /// Same pick-or-clear flow as the group button, applied to the department box.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View oView = new ClsGy_Department_View();
            if (oView.RefreshView())
            {
                txtHDeptID.Text = oView.oModel.HName;
                txtHDeptID.Tag =oView.oModel.HItemID.ToString();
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

        /// <summary>
        /// Entries under 其他 forward to the same routines as the toolbar, so permissions and checks
        /// are identical from either place.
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
        /// The hide dialog receives grdMain and this form's name as key. HideGridView is then
        /// called with that key and the application path to apply the setting to grdMain.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide frmHide = new BLL.Gy_GridView_Hide();
            frmHide.KeyItem = this.Name;
            frmHide.oGrd = grdMain;
            frmHide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// Same pick-or-clear flow as the group button, applied to the pay type box.
        /// </summary>
        private void cmdHPayType_Click(object sender, EventArgs e)
        {
            ClsGy_WorkPayType_View oDept = new ClsGy_WorkPayType_View();
            if (oDept.RefreshView())
            {
                txtHPayType.Text = oDept.oModel.HName;
                txtHPayType.Tag = oDept.oModel.HItemID.ToString();

            }
            else
            {
                txtHPayType.Text = "";
            }
        }

        /// <summary>
        /// Same pick-or-clear flow, applied to the header employee box.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View oDept = new ClsGy_Employee_View();
            if (oDept.RefreshView())
            {
                txtHEmpID.Text = oDept.oModel.HName;
                txtHEmpID.Tag = oDept.oModel.HItemID.ToString();

            }
            else
            {
                txtHEmpID.Text = "";
            }
        }

        private void txtHPayType_TextChanged(object sender, EventArgs e)
        {
            if (txtHPayType.Text.Trim() == "")
            {
                txtHPayType.Tag = "0";
            }
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        /// <summary>
        /// Enter opens a type-ahead list. SetXY works out a screen position for the box through the
        /// form, P1 and gbUp nesting, and SetTextByDept receives the box and that position.
        /// </summary>
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref x, ref y);
                ClsBaseDownSelect.SetTextByDept(txtHDeptID, x, y);
            }
        }

        /// <summary>
        /// Same Enter handling for the group box; the employee and pay type boxes below do the same
        /// with their own list helpers.
        /// </summary>
        private void txtHGroupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHGroupID, ref x, ref y);
                ClsBaseDownSelect.SetTextByGroup(txtHGroupID, x, y);
            }
        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHEmpID, ref x, ref y);
                ClsBaseDownSelect.SetTextByEmployee(txtHEmpID, x, y);
            }
        }

        private void txtHPayType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int x = 0, y = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHPayType, ref x, ref y);
                ClsBaseDownSelect.SetTextByWorkPayType(txtHPayType, x, y);
            }
        }

        /// <summary>
        /// Intercepts Enter while a grid cell is being edited. On any column other than employee,
        /// material or process number, Enter is consumed by returning true, so the grid does not
        /// move to the next row. On those three columns the typed text becomes the search string
        /// for a list placed near the cell.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            enterkey = false;
            if (keyData == Keys.Enter)
            {
                if (grdMain.IsCurrentCellInEditMode)//判断表格是否为编辑状态
                {
                    enterkey = true;
                    ////////////////////注意更改列名/////////////////////

                    if (grdMain.CurrentCell.ColumnIndex != Pay_SumBalBill.HEmpNumberCol
                        && grdMain.CurrentCell.ColumnIndex != Pay_SumBalBill.HMaterNumberCol
                        && grdMain.CurrentCell.ColumnIndex != Pay_SumBalBill.HProcNumberCol)
                    {
                        return true;
                    }
                    // Position estimate: start at 40 and add the heights of displayed rows from
                    // the current row down to row 1; the loop stops before row 0. Column widths
                    // are added the same way. For example, current row 2 with 23-pixel rows gives
                    // 40 + 23 + 23 = 86. Form and grid locations are then added, and y gets 35
                    // more.
                    int intHigh = 40;
                    int intWidth = 40;
                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed == true)
                        {
                            intHigh = intHigh + grdMain.Rows[i].Height;
                        }
                    }
                    for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                    {
                        if (grdMain.Columns[i].Displayed == true)
                        {
                            intWidth = intWidth + grdMain.Columns[i].Width;
                        }
                    }
                    int x = this.Location.X + grdMain.Location.X + intWidth;
                    int y = this.Location.Y + grdMain.Location.Y + intHigh + 35;
                    // The editor text is committed to the cell first, because the search string is
                    // read from the cell value.
                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                    string FindStr = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    if (grdMain.CurrentCell.ColumnIndex == Pay_SumBalBill.HEmpNumberCol)
                    {
                        // After SetGridByEmp, a non-zero id in HEmpIDCol is re-read so number and
                        // name come from the employee record, and the editor shows the stored
                        // number instead of the typed text.
                        ClsBaseDownSelect.SetGridByEmp(grdMain, FindStr, grdMain.CurrentRow.Index, Pay_SumBalBill.HEmpIDCol, x, y);
                        if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HEmpIDCol].Value) != 0)
                        {
                            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
                            if (oEmp.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HEmpIDCol].Value)))
                            {
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HEmpNumberCol].Value = oEmp.omodel.HNumber;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HEmpNameCol].Value = oEmp.omodel.HName;
                                EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                            }
                        }
                    }
                    else if (grdMain.CurrentCell.ColumnIndex == Pay_SumBalBill.HProcNumberCol)
                    {
                        // Same re-read for the process column, filling number and name from the
                        // process record.
                        ClsBaseDownSelect.SetGridByProc(grdMain, FindStr, grdMain.CurrentRow.Index, Pay_SumBalBill.HProcIDCol, x, y);
                        if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HProcIDCol].Value) != 0)
                        {
                            ClsGy_Process_View oProc = new ClsGy_Process_View();
                            if (oProc.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HProcIDCol].Value)))
                            {
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HProcNumberCol].Value = oProc.omodel.HNumber;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Pay_SumBalBill.HProcNameCol].Value = oProc.omodel.HName;
                                EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                            }
                        }
                    }


                    // Enter is consumed in the lookup columns as well. For the material column
                    // neither branch runs, so the typed text is only committed to the cell.
                    return true;
                }
            }

            // Any other key, or Enter outside cell editing, takes the normal form processing path.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
