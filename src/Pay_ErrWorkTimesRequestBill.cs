/*
 * Drives an edit form for one kind of bill: a header of lookup boxes plus a detail grid of
 * employee time rows, moved between view, new and edit states. A one-shot timer finishes start-up
 * by showing BillOld or starting a new bill. After that, toolbar handlers call Sub_ methods that
 * check a right name, ask Xt_BaseBillFun whether the period allows the action, call the
 * ClsPay_ErrWorkTimesRequestBill data object, then redisplay through Sub_ShowBill. BillOld,
 * BillNew, BillStatus and grdStatus are the shared state. Sub_OperStatus reads the audit labels,
 * so it must run after they are filled.
 */
#region 引用命名空间

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;    //公用数据层
using DAL;          //业务逻辑层
using Pub_Class;    //引用公共内容类

using grproLib;     //这是Grid++Report的控件，作用是用于处理单据打印
using BLL;          // 公共业务类

#endregion

namespace PayM
{
    public partial class Pay_ErrWorkTimesRequestBill : Form
    {
        #region 参数定义

        #region GRID常用列
        //必须先进行常用列定义，不然有些单据操作没法定制
        //设置常用列序
        public const short HTagCol = 0;
        /// <summary>
        /// Column positions in grdMain. initGrid creates exactly 25 columns (0 to 24) and sets
        /// headers and visibility by raw index, so moving a constant here means changing those
        /// index lines too. HSnoCol becomes oSumGrid.NoCol in Load.
        /// </summary>
        public const short HSnoCol = 1;
        /// <summary>
        /// The employee ID column is the row's key column: IsNullRow, the report row filler and
        /// ClsPub_BLL.SetGridDateTime are all given it. F7 lookup writes the employee ID here, or 0
        /// when the lookup fails.
        /// </summary>
        public const short HEmpIDCol = 2;
        public const short HEmpNumberCol = 3;
        public const short HEmpNameCol = 4;
        public const short HWorkTypeID = 5;
        /// <summary>
        /// Begin and end cells of a row; RowCount reads both through ClsPub.isDate and subtracts
        /// them to get minutes.
        /// </summary>
        public const short HBTimesCol = 6;
        public const short HETimesCol = 7;
        /// <summary>
        /// initGrid replaces each existing cell in this column with a two-state check box starting
        /// at 0; the column itself is hidden.
        /// </summary>
        public const short HRestFlagCol = 8;
        public const short HRestTimesCol = 9;
        /// <summary>
        /// RowCount writes the raw span in minutes here and the span minus the rest column into
        /// HRelTimesCol. These two columns and the rest column are the three summed columns.
        /// </summary>
        public const short HTimesCol = 10;
        public const short HRelTimesCol = 11;
        public const short HPayMoney = 12;
        public const short HRelPay = 13;
        public const short HRemarkCol = 14;
        public const short HSourceInterIDCol = 15;
        public const short HSourceEntryIDCol = 16;
        public const short HSourceBillNoCol = 17;
        public const short HSourceBillTypeCol = 18;
        public const short HRelationQtyCol = 19;
        public const short HRelationMoneyCol = 20;
        public const short HCloseManCol = 21;
        public const short HEntryCloseDateCol = 22;
        public const short HCloseTypeCol = 23;
        /// <summary>
        /// Hidden in the grid, as are columns 0, 2, 8 and 9.
        /// </summary>
        public const short HEntryIDCol = 24;
        #endregion

        #endregion


        #region 全局参数
        //放在此处的参数是本窗体所在事物执行过程中存留数据的地方
        //一旦销毁，就释放内存

        //记录单据的模块参数

        public const string ModName = "2231";                                    //模块代码(必须修改)

        /// <summary>
        /// Load uses ModCaption as the window title and as lblCaption's text, and the template
        /// dialog gets it as the model name. ModName above is the bill type passed to the template,
        /// attachment and message forms.
        /// </summary>
        public const string ModCaption = "异常工时申请单";  //窗体标题(必须修改)

        public const string ModRightName = "Pay_ErrWorkTimesRequestBill";  //权限名称(必须修改)
        /// <summary>
        /// Each right name goes to ClsPub.Security_Log before its action. Edit guards modify; Check
        /// guards both audit and reverse audit; Close guards close and restore; Delete guards
        /// delete, cancellation and undoing a cancellation.
        /// </summary>
        public const string ModRightNameEdit = "Pay_ErrWorkTimesRequestBill_Edit";  //权限名称(必须修改)
        public const string ModRightNameCheck = "Pay_ErrWorkTimesRequestBill_Check";   //权限名称(必须修改)
        public const string ModRightNameClose = "Pay_ErrWorkTimesRequestBill_Close";   //权限名称(必须修改)
        public const string ModRightNameDelete = "Pay_ErrWorkTimesRequestBill_Delete";//权限名称(必须修改)
        public const string ModRightNameMoney = "Pay_ErrWorkTimesRequestBill_Money";   //权限名称(必须修改)
        public const string ModRightNameQty = "Pay_ErrWorkTimesRequestBill_Qty";        //权限名称(必须修改)


        //记录单据的数据包
        public ClsPay_ErrWorkTimesRequestBill BillNew = new ClsPay_ErrWorkTimesRequestBill();       //要修改或者新增的bill类
        /// <summary>
        /// BillOld holds the stored bill currently shown, and its omodel.HInterID is the key that
        /// every show, edit, delete and state action uses. BillNew above is rebuilt from the form
        /// on each save and carries the new ID back only after an add.
        /// </summary>
        public ClsPay_ErrWorkTimesRequestBill BillOld = new ClsPay_ErrWorkTimesRequestBill();       //原有的bill类
        /// <summary>
        /// Set to true after saves, deletes and state actions; nothing in this form sets it back to
        /// false.
        /// </summary>
        public bool BillChange = false;                                                                    //bill有没有发生变化，用于刷新前一窗体

        /// <summary>
        /// Load sets its NoCol, ogrdMain and oGridsum. Xt_BaseBillFun then uses it to add and
        /// delete rows and to refresh totals. Its EditStatus flag is toggled by the key and cell
        /// handlers, and FillSelectData toggles its Changelock flag.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();                                            //数据框计算类
        /// <summary>
        /// Chooses the button layout in Sub_OperStatus and the save path in Sub_SaveBill. At the
        /// first timer tick it also decides between showing BillOld and starting a new bill, so a
        /// caller opening a stored bill sets it to 单据查看 first.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus = new ClsPub.Enum_BillStatus();                           //记录单据状态
        public long KeyID = 0;                                                                              //记录单据内码
        /// <summary>
        /// True only in the new and edit states. While false, F7 lookups and cell-leave handling do
        /// nothing. Its value is also passed to Xt_BaseBillFun.AllowEdit whenever a cell edit
        /// begins.
        /// </summary>
        public bool grdStatus = false;                                                                      //记录明细数据框状态

        /// <summary>
        /// Recreated by Sub_SetReport each time preview or print is confirmed, so its event hooks
        /// always belong to the template just loaded.
        /// </summary>
        private GridppReport Report;                                                                        //报表对象

        #endregion

        public Pay_ErrWorkTimesRequestBill()
        {
            // Also starts timer1, which the designer marks Enabled. The first tick does the
            // initial display, not the constructor.
            InitializeComponent();
        }

        #region 公共函数
        //初始化单据
        public void Sub_ClearBill()
        {
            // Resets the header controls inside gbUp through Xt_BaseBillFun. The audit labels live
            // in panel2, outside gbUp, so they are reset one by one below.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);//清除属性表，执行初始化数值
            // A blank bill shows the current user as maker. Sub_ShowBill calls this method first
            // and then overwrites the maker with the stored one.
            txtHMaker.Text = ClsPub.CurUserName;      //制单人用本系统的用户名
            txtHMakeDate.Text = "";                 //制单日期为空，这两个自动产生
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";

            // Rebuilds the grid layout: column count, headers, hidden columns, editable and summed
            // columns, and rest-flag check boxes.
            initGrid();                             //初始化明细
        }

        //修改单据
        private void Sub_EditBill()
        {
            // Returns without any change when the edit right check fails.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            // Reloads BillOld from storage so the checks below see the latest checker and status,
            // not what was on screen. The form's fields are not redisplayed by this reload.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))     //根据单据ID显示单据
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (BillOld.omodel.HChecker != "") { MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return; } //已审单据不能修改

            // Status values of 0 or 1 pass; 2 or more stop the edit here.
            if (BillOld.omodel.HBillStatus > 1) { MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return; }

            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示"); return;
            }

            BillStatus = ClsPub.Enum_BillStatus.单据修改;
            Sub_OperStatus();           //控制按钮显示
            txtHUpDater.Text = ClsPub.CurUserName;//修改人
            // Locks the number that identifies the bill being modified. Sub_AddBill and
            // Sub_CopyBill turn it back on.
            txtHBillNo.Enabled = false;
        }

        //删除单据
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            // Runs the same fresh reload and audit and status checks as Sub_EditBill, using the
            // delete right and the delete period check instead.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))     //根据单据ID显示单据
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }

            if (BillOld.omodel.HChecker != "") { MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return; } //已审单据不能删除

            if (BillOld.omodel.HBillStatus > 1) { MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return; }

            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示"); return;
            }

            //删除询问确认
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示"); return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");

                    //删除完成后，自动切换到相邻单据查看
                    BillOld = new ClsPay_ErrWorkTimesRequestBill(); //这里指向一个空对象
                    // BillOld is now an empty object, so Sub_Next navigates from the deleted
                    // bill's number still shown in txtHBillNo. A found bill gives BillOld a
                    // non-zero ID through Sub_ShowBill.
                    Sub_Next();                   //显示后一张单据，如果没有，那就查看前一张
                    // An ID of 0 means no later bill exists, so the previous one is tried. If that
                    // also fails, the form is cleared to a blank bill and left in view state.
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }

                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }

                    BillStatus = ClsPub.Enum_BillStatus.单据查看;//这里主要用于后面放弃按钮时候使用
                    Sub_OperStatus();
                }
            }
        }

        //保存数据框
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores grdMain's current column widths under this form's Name. FormClosing does the
            // same on every close.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //数据框新增行
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete go through oSumGrid, which Load tied to grdMain and grdSum.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        //数据框删除行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        //默认数据框列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column widths kept for this form's Name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        //放弃单据
        private void Sub_AbandonBill()
        {
            // Only a new or edited bill can be abandoned. Confirming reloads the first stored
            // bill, which itself starts a new bill when none exist; in view state nothing happens.
            if ((BillStatus == ClsPub.Enum_BillStatus.单据新增) || (BillStatus == ClsPub.Enum_BillStatus.单据修改))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //第一张单据显示
                    Sub_First();                    //显示首张，如果没有单据，那就新增一张(Sub_AddBill)
                }
            }
        }

        //画窗体画线
        private void Pay_ErrWorkTimesRequestBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray underline beneath each of the ten audit labels in panel2, along the
            // label's bottom edge. For example, txtHMaker at (71,13), size 98×15, gets a line from
            // (71,28) to (169,28). The pen and graphics are disposed at the end.
            Graphics g = panel2.CreateGraphics();
            Pen dashPen = new Pen(Color.Gray, 1);
            g.DrawLine(dashPen, txtHMaker.Left, txtHMaker.Top + txtHMaker.Height, txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height);
            g.DrawLine(dashPen, txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height, txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height);
            g.DrawLine(dashPen, txtHChecker.Left, txtHChecker.Top + txtHChecker.Height, txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height);
            g.DrawLine(dashPen, txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height, txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height);
            g.DrawLine(dashPen, txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height, txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height);
            g.DrawLine(dashPen, txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height, txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height);
            g.DrawLine(dashPen, txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height, txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height);
            g.DrawLine(dashPen, txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height, txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height);
            g.DrawLine(dashPen, txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height, txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height);
            g.DrawLine(dashPen, txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height, txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height);
            dashPen.Dispose();
            g.Dispose();

        }

        //控制单据显示状态
        //主要用于分辨率进行切换
        private void Sub_ControlLocation()
        {
        }

        //窗体加载
        private void Pay_ErrWorkTimesRequestBill_Load(object sender, EventArgs e)
        {
            // Gives oSumGrid its row-number column and both grids. Every later SetSumGrid, AddRow
            // and DelRow call works through these links.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

        }

        //显示首张单据
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.单据查看;  //置单据状态
            // Starts from a fresh object so nothing from the previous bill steers the lookup. With
            // no stored bills at all, the form falls back to a new bill.
            BillOld = new ClsPay_ErrWorkTimesRequestBill();

            //这里显示为原来的单据
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {//没有发现首张单据，新增一张
                Sub_AddBill();
            }
        }

        //显示前张单据
        private void Sub_Prev()
        {
            // The bill number on screen is the anchor. If no earlier bill exists, nothing is
            // redisplayed, but the state has already been set to view.
            BillStatus = ClsPub.Enum_BillStatus.单据查看;  //置单据状态

            //这里显示为原来的单据
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //显示后张单据
        private void Sub_Next()
        {
            // Mirrors Sub_Prev with GetNextBill. Sub_DeleteBill relies on BillOld keeping ID 0
            // when no later bill is found.
            BillStatus = ClsPub.Enum_BillStatus.单据查看;  //置单据状态

            //这里显示为原来的单据
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //显示末张单据
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.单据查看;  //置单据状态

            // Unlike Sub_First, no new bill is started when there are no stored bills.
            BillOld = new ClsPay_ErrWorkTimesRequestBill();

            //这里显示为原来的单据
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        //审核单据
        private void Sub_CheckBill()
        {
            // Every state action follows the same pattern: right check, period check by
            // Xt_BaseBillFun, the action on BillOld's ID, then Sub_ShowBill. On failure, the
            // reason left in ClsPub.sExeReturnInfo is shown.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示"); return;
            }

            //执行审核
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // Reloads so txtHChecker holds the stored checker; Sub_OperStatus reads it to
                // switch to the audited buttons and icon.
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反审核单据
        private void Sub_AbandonCheck()
        {
            // Reverse audit needs the same right as audit.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示"); return;
            }

            //执行反审核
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

        //关闭单据
        private void Sub_CloseBill()
        {
            // Closing and restoring share the close right.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示"); return;
            }

            //执行关闭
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

        //恢复单据
        private void Sub_Cancel()
        {
            // Restore undoes a close through CancelClose, then redisplays so the close labels
            // empty again.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示"); return;
            }

            //执行恢复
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

        //作废单据
        private void Sub_Cancelltion()
        {
            // Cancelling and undoing a cancellation share the delete right.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示"); return;
            }

            //执行作废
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

        //作废单据恢复
        private void Sub_AbandonCancelltion()
        {
            // Undoes a cancellation through AbandonCancelltion. Afterwards, Sub_OperStatus sees an
            // empty delete-man label and re-enables the cancel button.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;

            string sReturnInfo = "";
            //检测单据所在会计期间是否已经关账
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示"); return;
            }

            //执行恢复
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

        //反审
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

        //正常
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
            // Closing raises FormClosing, which saves the grid's column widths.
            Close();
        }

        //单据修改和新增时候，将属性框开启
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                // Enabling or disabling gbUp switches every header control inside it at once. The
                // grid only changes background color here; whether cells can be edited follows
                // grdStatus.
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        //复制单据
        private void Sub_CopyBill()
        {
            // Keeps the header fields and grid rows on screen and changes only the identity. The
            // state becomes new, so a save goes through AddBill, and a fresh number is generated.
            // BillOld still refers to the source bill.
            BillStatus = ClsPub.Enum_BillStatus.单据新增; //变更单据状态到新增状态
            Sub_OperStatus();            //控制按钮显示

            //过账的，审核的，还原为未过账的，未审核的
            //编号自动产生
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true); //自动获得编码，是否新增单据？
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();  //让单据编号获取光标

            // The copy starts without the source bill's audit history: unaudited, unclosed, not
            // cancelled, with the current user as maker.
            txtHMaker.Text = ClsPub.CurUserName;      //制单人用本系统的用户名
            txtHMakeDate.Text = "";                 //制单日期为空，这两个自动产生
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
            // Turned off first so start-up runs only once. The tick comes through the message
            // loop, so values the caller sets on the form right after constructing it are already
            // in place.
            timer1.Enabled = false;
            Sub_ControlLocation(); //控制窗体摆放的尺寸和显示位置
            //-----初始化窗体-------------
            if (BillStatus == ClsPub.Enum_BillStatus.单据查看) //如果是主框架调用
            {
                // View mode shows the bill whose ID the caller put into BillOld.omodel.HInterID.
                Sub_ShowBill();    //单据查看状态
            }
            else
            {
                Sub_AddBill();  //新增状态
                // Refreshes the totals row after the grid has been rebuilt for the blank bill.
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        //窗体关闭
        private void Pay_ErrWorkTimesRequestBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.单据新增;
            // Column widths are saved on every close, whatever state the bill is in.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //新增一张
        private void Sub_AddBill()
        {
            //需要初始化的单据
            BillNew = new ClsPay_ErrWorkTimesRequestBill();       //单据新增状态
            // Both objects start empty, so nothing from the previously shown bill is carried into
            // the next save.
            BillOld = new ClsPay_ErrWorkTimesRequestBill();       //单据新增状态

            BillStatus = ClsPub.Enum_BillStatus.单据新增; //变更单据状态到新增状态
            Sub_OperStatus();            //控制按钮显示
            Sub_ClearBill();             //清空属性框数据


            //编号自动产生
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true); //是否新增单据？
            // The generated number is only a proposal and stays editable. Sub_AllowSave rejects it
            // if that number already exists.
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();  //让单据编号获取光标
        }

        //控制按钮显示
        public void Sub_OperStatus()
        {
            // In view state the audit stage comes from the label text. No checker means unaudited;
            // a checker without a close man means audited; anything else counts as closed. A
            // non-empty delete man then overrides all of this and leaves only the
            // undo-cancellation button among the state actions.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.单据查看: //浏览状态 ---------------------------------
                    //工具栏
                    yl.Enabled = true; //预览
                    xz.Enabled = true; //新增
                    xg.Enabled = true; //修改
                    sc.Enabled = true; //删除
                    AddRow.Enabled = false;  //增行
                    DelRow.Enabled = false;  //删行
                    bc.Enabled = false;  //保存
                    fq.Enabled = false;  //放弃
                    sz.Enabled = true; //首张
                    syz.Enabled = true;  //上张
                    xyz.Enabled = true;  //下张
                    mz.Enabled = true;  //末张
                    tc.Enabled = true;  //退出
                    fz.Enabled = true; //复制

                    //---------------审核
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;  //审核
                        qsh.Enabled = false; //反审
                        gb.Enabled = false;  //关闭
                        hf.Enabled = false;  //恢复
                        xg.Enabled = true;
                        sc.Enabled = true;

                        //审核图标
                        pic1.Visible = false;
                        Sub_SetPicImage(null);
                    }
                    else if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))
                    {
                        sh.Enabled = false;  //审核
                        qsh.Enabled = true;  //反审
                        gb.Enabled = true;  //关闭
                        hf.Enabled = false;  //恢复
                        xg.Enabled = false;
                        sc.Enabled = false;

                        //审核图标
                        pic1.Visible = true;
                        // Status icons are read from the Pic folder under ClsPub.AppPath on every
                        // call. Sub_SetPicImage disposes the icon being replaced.
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;  //审核
                        qsh.Enabled = false;  //反审
                        gb.Enabled = false;  //关闭
                        hf.Enabled = true;  //恢复
                        xg.Enabled = false;
                        sc.Enabled = false;

                        //审核图标
                        pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    //---------------作废
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;  //作废
                        zc.Enabled = false;  //正常
                    }
                    else
                    {
                        zf.Enabled = false;  //作废
                        zc.Enabled = true;  //正常
                        // A cancelled bill has editing and every state action disabled except 正常,
                        // whatever its audit stage.
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;  //增行
                        DelRow.Enabled = false;  //删行
                        bc.Enabled = false;  //保存
                        fq.Enabled = false;  //放弃
                        sh.Enabled = false;  //审核
                        qsh.Enabled = false;  //反审
                        gb.Enabled = false;  //关闭
                        hf.Enabled = false;  //恢复

                        //作废图标
                        pic1.Visible = true;
                        Sub_SetPicImage(Image.FromFile(ClsPub.AppPath + @"/Pic/Deleted.jpg"));
                    }

                    //属性
                    Sub_LrtextStatus(false);//这里是窗体属性框的显示方式
                    // View state locks the header and the grid together.
                    grdStatus = false;
                    break;

                case ClsPub.Enum_BillStatus.单据新增: //新增状态 ---------------------------------
                    //工具栏
                    yl.Enabled = false;  //预览
                    xz.Enabled = false;  //新增
                    xg.Enabled = false;  //修改
                    sc.Enabled = false;  //删除
                    AddRow.Enabled = true;  //增行
                    DelRow.Enabled = true;  //删行
                    bc.Enabled = true;  //保存
                    fq.Enabled = true;  //放弃
                    sh.Enabled = false;  //审核
                    qsh.Enabled = false;  //反审
                    gb.Enabled = false;  //关闭
                    hf.Enabled = false;  //恢复
                    zf.Enabled = false;  //作废
                    zc.Enabled = false;  //正常
                    sz.Enabled = false;  //首张
                    syz.Enabled = false;  //上张
                    xyz.Enabled = false;  //下张
                    mz.Enabled = false;  //末张
                    tc.Enabled = true;  //退出

                    //属性
                    Sub_LrtextStatus(true);//这里是窗体属性框的显示方式
                    grdStatus = true;  //明细表格可以修改状态
                    fz.Enabled = false; //复制

                    //作废图标
                    pic1.Visible = false;
                    Sub_SetPicImage(null);

                    break;

                // Same button layout as the new state. The two differ only in Sub_SaveBill, which
                // calls ModifyBill here instead of AddBill.
                case ClsPub.Enum_BillStatus.单据修改://修改状态 ---------------------------------
                    //工具栏
                    yl.Enabled = false;  //预览
                    xz.Enabled = false;  //新增
                    xg.Enabled = false;  //修改
                    sc.Enabled = false;  //删除
                    AddRow.Enabled = true;  //增行
                    DelRow.Enabled = true;  //删行
                    bc.Enabled = true;  //保存
                    fq.Enabled = true;  //放弃
                    sh.Enabled = false;  //审核
                    qsh.Enabled = false;  //反审
                    gb.Enabled = false;  //关闭
                    hf.Enabled = false;  //恢复
                    zf.Enabled = false;  //作废
                    zc.Enabled = false;  //正常
                    sz.Enabled = false;  //首张
                    syz.Enabled = false;  //上张
                    xyz.Enabled = false;  //下张
                    mz.Enabled = false;  //末张
                    tc.Enabled = true;//退出
                    //属性
                    Sub_LrtextStatus(true);//这里是窗体属性框的显示方式
                    grdStatus = true;  //明细表格可以修改状态
                    fz.Enabled = false; //复制

                    pic1.Visible = false;
                    Sub_SetPicImage(null);
                    break;
            }
        }

        //设置状态图标，并释放原图标
        private void Sub_SetPicImage(Image oImage)
        {
            Image oOld = pic1.Image;
            pic1.Image = oImage;
            // The old image is disposed only when a different object replaces it, so setting the
            // same image twice keeps it usable; passing null just empties the box.
            if (oOld != null && oOld != oImage) oOld.Dispose();
        }

        //显示单据
        public void Sub_ShowBill()
        {
            // Reloads BillOld by its ID and clears the form. Each stored ID is then turned back
            // into display text through its view object; an ID that no longer resolves leaves its
            // box empty.
            ClsXt_CheckFlowHlp oCheckFlowHlp = new ClsXt_CheckFlowHlp();
            ClsIF_Group_View oGroup_View = new ClsIF_Group_View();
            ClsIF_Material_View oMaterial_View = new ClsIF_Material_View();
            ClsIF_Unit_View oUnit_View = new ClsIF_Unit_View();
            ClsIF_Department_View oDepartment_View = new ClsIF_Department_View();
            ClsIF_Employee_View oEmployee_View = new ClsIF_Employee_View();
            ClsGy_ErrWorkPrice_View oErrWorkPrice_View = new ClsGy_ErrWorkPrice_View();
            //取单据数据
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示"); return;
            }

            //初始化数据
            Sub_ClearBill(); //清空属性表格中的数据

            #region 表头
            //绑定对应数据
            if (oErrWorkPrice_View.GetInfoByID(BillOld.omodel.HWorkTypeID))
            {
                // Each lookup box keeps the ID in Tag and the name or number in Text. Sub_SaveBill
                // stores the Tag, not the Text.
                txtHWorkTypeID.Tag = oErrWorkPrice_View.omodel.HItemID.ToString().Trim();
                txtHWorkTypeID.Text = oErrWorkPrice_View.omodel.HName;
            }
            else
            {
                txtHWorkTypeID.Text = "";
            }
            if (oDepartment_View.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oDepartment_View.omodel.HName;
                txtHDeptID.Tag = oDepartment_View.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHDeptID.Text = "";
            }
            if (oEmployee_View.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oEmployee_View.omodel.HName;
                txtHEmpID.Tag = oEmployee_View.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHEmpID.Text = "";
            }

            if (oCheckFlowHlp.GetInfoByID(BillOld.omodel.HCheckFlowID))
            {
                txtHCheckFlow.Text = oCheckFlowHlp.HName;
                txtHCheckFlow.Tag = oCheckFlowHlp.HInterID.ToString();
            }
            else
            {
                txtHCheckFlow.Text = "";
            }

            if (oMaterial_View.GetInfoByID(BillOld.omodel.HMaterID))
            {
                txtHMaterNumber.Text = oMaterial_View.omodel.HNumber;
                txtHMaterNumber.Tag = oMaterial_View.omodel.HItemID.ToString();
                txtHMaterName.Text = oMaterial_View.omodel.HName;
                txtHMaterModel.Text = oMaterial_View.omodel.HModel;
            }
            else
            {
                // A missing product resets Tag to "0" as well as emptying the three boxes, so a
                // later save stores no product ID. The unit below does the same.
                txtHMaterNumber.Text = "";
                txtHMaterNumber.Tag = "0";
                txtHMaterName.Text = "";
                txtHMaterModel.Text = "";
            }
            if (oUnit_View.GetInfoByID(BillOld.omodel.HUnitID))
            {
                txtHUnitID.Text = oUnit_View.omodel.HName;
                txtHUnitID.Tag = oUnit_View.omodel.HItemID.ToString();
            }
            else
            {
                txtHUnitID.Tag = "0";
                txtHUnitID.Text = "";
            }

            //----
            dtpHDate.Value = BillOld.omodel.HDate;//日期
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            txtHRemark.Text = BillOld.omodel.HRemark;

            txtHMaker.Text = BillOld.omodel.HMaker;   //制单人
            txtHMakeDate.Text = BillOld.omodel.HMakeDate; //制单日期
            txtHChecker.Text = BillOld.omodel.HChecker;     //审核人
            txtHCheckDate.Text = BillOld.omodel.HCheckDate; //审核日期
            txtHCloseMan.Text = BillOld.omodel.HCloseMan;    //关闭人
            txtHCloseDate.Text = BillOld.omodel.HCloseDate;  //关闭日期
            txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;    //作废人
            txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;  //作废日期
            txtHUpDater.Text = BillOld.omodel.HUpDater;    //修改人
            txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;  //修改日期
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            // Changing these picker values raises their ValueChanged handlers, which pass the
            // header begin and end times to ClsPub_BLL.SetGridDateTime for the grid.
            dtpBeginTime.Value = BillOld.omodel.HBTimes;
            dtpEndTime.Value = BillOld.omodel.HETimes;
            // Hours are shown as text; Sub_AllowSave refuses to save while this box reads as 0.
            txtHTime.Text = BillOld.omodel.HTimes.ToString();
            txtHPlanMan.Text = BillOld.omodel.HPlanMan;
            txtHPlanQty.Text = BillOld.omodel.HPlanQty.ToString();
            //OA-----
            txtHSourceInterID.Text = BillOld.omodel.HSourceInterID.ToString(); ;
            // These hidden boxes carry the link to a source bill between loading, Sub_WriteInForm
            // and saving.
            txtHSourceEntryID.Text = BillOld.omodel.HSourceEntryID.ToString();
            txtHSourceBillNo.Text = BillOld.omodel.HSourceBillNo;
            txtHSourceBillType.Text = BillOld.omodel.HSourceBillType;
            txtHRelationQty.Text = BillOld.omodel.HRelationQty.ToString();
            txtHRelationMoney.Text = BillOld.omodel.HRelationMoney.ToString();

            #endregion

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Buttons are set last because Sub_OperStatus reads the checker, close-man and
            // delete-man labels filled above.
            Sub_OperStatus();  //按钮控制状态

        }

        //是否允许保存
        private bool Sub_AllowSave()
        {
            //检测不能为空，如果为空，则不允许保存
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            { MessageBox.Show("部门没有选择！", "提示"); return false; }
            // Department and applicant count as chosen only when their Tag parses to a non-zero
            // ID. The designer's initial Tag of "0" fails here until a picker or Enter lookup
            // fills it.
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            { MessageBox.Show("申请人没有选择！", "提示"); return false; }
            // Any value that ClsPub.isDoule reads as 0, such as "0" or "0.00", blocks the save.
            if (ClsPub.isDoule(txtHTime.Text) == 0)
            { MessageBox.Show("申请工时不能为空！", "提示"); return false; }
            //检测重复保存
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示"); return false;
            }

            return true;
        }

        //保存单据
        private bool Sub_SaveBill()
        {
            Model.ClsPay_ErrWorkTimesRequestBillSub omodelSub = new Model.ClsPay_ErrWorkTimesRequestBillSub();
            // A fresh BillNew is built each time, so fields from an earlier failed attempt are
            // gone.
            BillNew = new ClsPay_ErrWorkTimesRequestBill();

            //如果保存前数据框没有焦点，并且数据修改了，数据集不会同步变化。
            lblCaption.Focus();

            //第 1 步 //===============================================
            //是否能够保存
            if (!Sub_AllowSave())
            {
                return false;
            }

            //第 1.1 步 //===============================================
            //保存时填充model表
            if (BillStatus == ClsPub.Enum_BillStatus.单据修改)
            {
                // In edit state the stored ID is carried over so ModifyBill updates that bill. In
                // new state AddBill supplies the ID, which is read back after success.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.单据复制)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }


            //第 2 步 //===============================================
            //给表头实体赋值
            string sReturnInfo = "";
            int intYear = 0;
            int intPeriod = 0;
            // The bill date decides the accounting year and period. If Xt_BaseBillFun rejects the
            // date, its reason is shown and nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref intYear, ref intPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示"); return false;
            }
            BillNew.omodel.HYear = intYear;
            BillNew.omodel.HPeriod = intPeriod;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();    //单据编号
            BillNew.omodel.HDate = dtpHDate.Value;

            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // IDs come from each lookup box's Tag; the names shown in Text are not stored.
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);  //部门
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);    //职员
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.omodel.HWorkTypeID = ClsPub.isLong(txtHWorkTypeID.Tag);

            BillNew.omodel.HCheckFlowID = ClsPub.isLong(txtHCheckFlow.Tag);
            BillNew.omodel.HMaterID = ClsPub.isLong(txtHMaterNumber.Tag);
            BillNew.omodel.HUnitID = ClsPub.isLong(txtHUnitID.Tag);
            BillNew.omodel.HPlanQty = ClsPub.isDoule(txtHPlanQty.Text);

            BillNew.omodel.HTimes = ClsPub.isDoule(txtHTime.Text);

            BillNew.omodel.HBTimes = dtpBeginTime.Value;
            BillNew.omodel.HETimes = dtpEndTime.Value;
            BillNew.omodel.HPlanMan = ClsPub.isStrNull(txtHPlanMan.Text);


            //OA--
            BillNew.omodel.HSourceInterID = ClsPub.isLong(txtHSourceInterID.Text);
            // Source-link values come from the hidden boxes filled by Sub_WriteInForm or
            // Sub_ShowBill.
            BillNew.omodel.HSourceEntryID = ClsPub.isLong(txtHSourceEntryID.Text);
            BillNew.omodel.HSourceBillNo = ClsPub.isStrNull(txtHSourceBillNo.Text);
            BillNew.omodel.HSourceBillType = ClsPub.isStrNull(txtHSourceBillType.Text);
            BillNew.omodel.HRelationQty = ClsPub.isDoule(txtHRelationQty.Text);
            BillNew.omodel.HRelationMoney = ClsPub.isDoule(txtHRelationMoney.Text);


            //第 4 步 //===============================================
            //保存模式选择
            bool bReturn;
            // Only the new state inserts; every other state updates by ID.
            if (BillStatus == ClsPub.Enum_BillStatus.单据新增)
            {
                bReturn = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bReturn = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }


            //第 5 步 //===============================================
            //成功的话，提示
            //保存后，模块要做两件事
            //1，修改原有的单据为新的单据内容(比如新增的时候是这样)
            //2，转变窗体状态为显示状态。(这个好办，就是把代表数据处理状态变量的处理一下)

            if (bReturn)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                // After an add, the form reloads the bill by the ID the insert produced. After an
                // edit, it keeps the entered values on screen and only switches to view.
                if (BillStatus == ClsPub.Enum_BillStatus.单据新增)
                {
                    BillStatus = ClsPub.Enum_BillStatus.单据查看;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.单据修改)
                {
                    BillStatus = ClsPub.Enum_BillStatus.单据查看;
                }
                Sub_OperStatus();//控制按钮显示
                return true;
            }
            else
            {
                //失败的话，提示
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        //设置数据集
        private void initGrid()
        {
            // Fixes the grid at 25 columns so indices 0 to 24 match the column constants. Headers
            // and hidden columns below are set by raw index, not through the constants.
            grdMain.ColumnCount = 25;

            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[2].HeaderText = "职员ID";
            grdMain.Columns[3].HeaderText = "职员代码";
            grdMain.Columns[4].HeaderText = "职员名称";
            grdMain.Columns[5].HeaderText = "工种内码";
            grdMain.Columns[12].HeaderText = "小时工资";
            grdMain.Columns[13].HeaderText = "应发工资";
            grdMain.Columns[6].HeaderText = "开始时间";
            grdMain.Columns[7].HeaderText = "结束时间";
            grdMain.Columns[8].HeaderText = "午休标记";
            grdMain.Columns[9].HeaderText = "午休时间";
            grdMain.Columns[10].HeaderText = "加班时间";
            grdMain.Columns[11].HeaderText = "实际时间";
            grdMain.Columns[1].HeaderText = "序号";
            grdMain.Columns[14].HeaderText = "备注";
            grdMain.Columns[15].HeaderText = "源单主内码";
            grdMain.Columns[17].HeaderText = "源单单号";
            grdMain.Columns[16].HeaderText = "源单子内码";
            grdMain.Columns[18].HeaderText = "源单类型";
            grdMain.Columns[19].HeaderText = "关联数量";
            grdMain.Columns[20].HeaderText = "关联金额";
            grdMain.Columns[21].HeaderText = "行关闭人";
            grdMain.Columns[22].HeaderText = "关闭时间";
            grdMain.Columns[23].HeaderText = "手工关闭";
            //hide col
            grdMain.Columns[0].Visible = false;
            grdMain.Columns[24].Visible = false;
            grdMain.Columns[2].Visible = false;
            grdMain.Columns[8].Visible = false;
            grdMain.Columns[9].Visible = false;

            //可以输入的列
            string sInput = HEmpNumberCol.ToString() + "," + HBTimesCol.ToString() + "," + HETimesCol.ToString() + "," + HRestFlagCol.ToString() + ","
                 + HRestTimesCol.ToString() + "," + HTimesCol.ToString() + ","
                 + HRelTimesCol.ToString() + "," + HRemarkCol.ToString();

            // With the constants, the editable list is "3,6,7,8,9,10,11,14" and the summed list is
            // "9,10,11". Both go to Xt_BaseBillFun.initGridLast as comma-separated column numbers.
            string sSum = HRestTimesCol.ToString() + "," + HTimesCol.ToString() + "," + HRelTimesCol.ToString();         //定义需要合计的列
            Xt_BaseBillFun.initGridLast(sInput, sSum, oSumGrid);

            //增加CheckBox
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                // Each existing row gets a new two-state check box cell in the rest-flag column,
                // centered, with value 0.
                DataGridViewCheckBoxCell ck = new DataGridViewCheckBoxCell();
                ck.ThreeState = false;
                ck.Value = 0;
                ck.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[HRestFlagCol] = ck;
            }
        }

        //计算工时
        private void RowCount(int sRow, int sTag)
        {
            // Example: begin 08:00 and end 10:30 give a 150-minute span, written to HTimesCol.
            // With 30 in HRestTimesCol, 120 goes to HRelTimesCol. An end before the begin gives a
            // negative span. Both results are stored as strings.
            double dblCount = 0;
            DateTime dBeginTime = ClsPub.isDate(grdMain.Rows[sRow].Cells[HBTimesCol].Value);
            DateTime dEndTime = ClsPub.isDate(grdMain.Rows[sRow].Cells[HETimesCol].Value);
            TimeSpan tSpan =  dEndTime.Subtract(dBeginTime);
            grdMain.Rows[sRow].Cells[HTimesCol].Value = tSpan.TotalMinutes.ToString();
            dblCount = tSpan.TotalMinutes - ClsPub.isDoule(grdMain.Rows[sRow].Cells[HRestTimesCol].Value);
            grdMain.Rows[sRow].Cells[HRelTimesCol].Value = dblCount.ToString();
        }

        //检测数据框数据范围
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;

            // Clears the edit flag that Sub_GridKey sets on every key typed in the cell editor,
            // then returns true.
            oSumGrid.EditStatus = false;

            return true;
        }

        //检测整行数据
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();

            return true;
        }

        //跳转或者显示数据
        void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsIF_Employee_View oEmployee_View = new ClsIF_Employee_View();

            //如果数据框没有修改权限，则直接返回到空方法
            if (!grdStatus)
            {
                // In view state the grid ignores keys entirely.
                return;
            }

            //置状态为可编辑状态
            oSumGrid.EditStatus = true;
            // Every key in edit mode marks oSumGrid as being edited; only F7 on the
            // employee-number column does more.
            switch (sKeyCode)
            {
                case (System.Int32)Keys.F7: //选择相应栏目
                    switch (sCol)
                    {
                        case HEmpNumberCol:
                            oEmployee_View.WherePart = "";
                            // When RefreshView succeeds, the employee held in oModel.HItemID is
                            // fetched again by ID, and that record fills the row's ID, number and
                            // name.
                            if (oEmployee_View.RefreshView())
                            {
                                if (oEmployee_View.GetInfoByID(oEmployee_View.oModel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = oEmployee_View.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HEmpNumberCol].Value = oEmployee_View.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HEmpNameCol].Value = oEmployee_View.omodel.HName;

                                    //默认如果日期选择为同一天，则设置明细行各日期为日框内容
                                    ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, HEmpIDCol, sRow, HBTimesCol, HETimesCol);

                                    // The editing box gets the number as well, so ending the edit
                                    // commits the looked-up number instead of the typed text.
                                    oEdit.Text = oEmployee_View.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HEmpIDCol].Value = 0;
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
                    }
                    break;
            }
        }

        //刷新新行
        private bool IsNullRow(int Row)
        {
            // Whether a row is empty is decided by Xt_BaseBillFun from the employee ID column.
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }


        //数据框进入编辑前事件
        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the current
            // column, given grdStatus and oSumGrid.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                //不允许编辑
                e.Cancel = true;
            }
        }

        //数据框上下滑动事件
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // After each scroll, refreshes the totals grid and calls DisplayCurRow.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        //数据框行编辑结束事件
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //计算时间

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Every finished cell edit recomputes that row's minutes, whichever column changed.
            RowCount(e.RowIndex, 0);
            //结束一个访问资源的对象
            if (EditingControl != null)
            {
                // The grid reuses its editing text box, so the KeyDown hook is removed at the end
                // of every edit. Without this, the next edit would add a second handler and
                // Sub_GridKey would run twice per key.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        //数据框单元格离开事件
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are refreshed on leaving a cell only in the new or edit state.
            if (!grdStatus)
            {
                return;
            }

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        //数据框列长度改变事件
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Keeps the totals grid in step with column width changes.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        //数据框具体数据访问对象初始化
        DataGridViewTextBoxEditingControl EditingControl;

        //数据框数据对象初始化
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors get the key hook; check-box cells such as the rest flag
                // have no editing control of this type.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {


                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    //绑定到明细栏
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        //数据框数据对象具体内容改变事件
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the grid's current row and column, which are the cell under edit while the
            // editor has focus.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        //数据框行宽改变事件
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #region 打印预览控制

        //预览
        private void yl_Click(object sender, EventArgs e)
        {
            // The template is chosen anew on each preview; cancelling the dialog skips the
            // preview.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                // Builds a fresh report from the chosen template file before previewing it.
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        //报表预览前准备好报表数据 将单据数据绑定到报表文件上
        private void ReportBeforePostRecord()
        {
            //绑定表头数据
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            // Header fields are looked up by name, so the template must define 单据号, 日期, 部门, 职员 and
            // 表头备注. Department and employee print their display names, and the date uses
            // DateTime.ToString's current-culture format.
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("职员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        //报表预览  将单据明细绑定到报表文件上
        private void ReportFetchRecordByDataTable()
        {
            //绑定表体数据
            Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpIDCol);
        }
        #endregion

        #region 打印控制

        //预览前调整展示参数
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print, but its result is not used
            // here.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
        }

        //打印
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();

            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                // Prints after the same template set-up as preview.
                Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report is built on each call. Its two event hooks supply the header fields
            // before posting and fill detail records from grdMain through grdPrint, keyed on the
            // employee ID column.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        //部门选择
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
                BLL.ClsBaseSelect_InterFace.SetTextByDept(txtHDeptID);
        }

        //部门文本框内容改变事件
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including those made by Sub_ShowBill, Sub_ClearBill and
            // the Enter lookups. The same handling is wired for the employee, work type, product
            // and unit boxes.
            ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        //职员选择
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByEmp(txtHEmpID);
        }

        //职员文本框内容改变事件
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHEmpID);
        }

        //工种文本框改变事件
        private void txtHWorkTypeID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHWorkTypeID);
        }

        //工种选择
        private void cmdHWorkTypeID_Click(object sender, EventArgs e)
        {
            // Work type uses BLL.ClsBaseSelect, while the other header pickers use
            // ClsBaseSelect_InterFace.
            BLL.ClsBaseSelect.SetTextByErrWorkPirce(txtHWorkTypeID);
        }

        //审批流选择
        private void cmdHCheckFlow_Click(object sender, EventArgs e)
        {
            //使用审批流规则自动选择审批流内码
            ClsXt_CheckFlowHlp oCheckFlow = new ClsXt_CheckFlowHlp();
            // A successful Refresh fills both name and ID. Otherwise both are cleared, so
            // cancelling removes an earlier choice.
            if (oCheckFlow.Refresh())
            {
                txtHCheckFlow.Text = oCheckFlow.HName;
                txtHCheckFlow.Tag = oCheckFlow.HInterID;
            }
            else
            {
                txtHCheckFlow.Tag = "0";
                txtHCheckFlow.Text = "";
            }
        }

        //===========================
        //开始时间
        private void dtpBeginTime_ValueChanged(object sender, EventArgs e)
        {
            //默认如果日期选择为同一天，则设置明细行各日期为日框内容
            ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, HEmpIDCol, HBTimesCol, HETimesCol);
        }

        //结束时间
        private void dtpEndTime_ValueChanged(object sender, EventArgs e)
        {
            //默认如果日期选择为同一天，则设置明细行各日期为日框内容
            ClsPub_BLL.SetGridDateTime(dtpBeginTime.Value, dtpEndTime.Value, grdMain, HEmpIDCol, HBTimesCol, HETimesCol);
        }
        
        //选源单
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Only the first source-type option opens a list; for manual entry the button does
            // nothing.
            if (cmbHSourceBillType.Text.Trim() == "KD生产任务单")
            {
                //调用基础 生产任务单入库单列表(视图)	
                DAL.Cls_S_K3_ICMOForProdInList oICMOForProdInList_View = new Cls_S_K3_ICMOForProdInList();
                // This extra condition is appended to the list query; the selection is applied
                // only when Refresh succeeds.
                string strSql = " and HType='1055' ";
                if (oICMOForProdInList_View.Refresh(strSql)) //构造单据列表对象    
                {
                    //显示单据
                    FillSelectData(oICMOForProdInList_View.oBillSelectColl);
                }
            }
        }

        private void FillSelectData(List<BillSelect> oList)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            DataSet oDataSet;

            // Changelock is held true while rows are filled and released just before the totals
            // refresh at the end.
            oSumGrid.Changelock = true;
            initGrid();
            int row = -1;
            foreach (BillSelect oSel in oList)
            {
                row++;
                if (oSel.BillType == "85")
                {
                    grdMain.Rows.Add();
                    // DoEvents lets the form repaint and handle input between the per-row queries.
                    Application.DoEvents();
                    // One query per selected entry against the source list view, matched on its
                    // main and sub IDs, each read through ClsPub.isLong.
                    oDataSet = oCn.RunProcReturn("select * from h_v_K3_ICMOBillList_Source where hmainid=" + ClsPub.isLong(oSel.BillMainID) + " and hsubid=" + ClsPub.isLong(oSel.BillSubID) + "", "h_v_K3_ICMOBillList_Source");
                    // Each result's first row is copied into the header. With several selections,
                    // the header ends up showing the last one processed.
                    Sub_WriteInForm(oDataSet.Tables[0], row);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//刷新合计数据框内容
        }

        //回写 入库Form   
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Fills product, unit, planned quantity and the hidden source-link boxes from the
            // first result row by column name. IDs go into Tag as text so Sub_SaveBill can read
            // them back.
            txtHMaterNumber.Tag = oTable.Rows[0]["hmaterid"].ToString();
            txtHMaterNumber.Text = oTable.Rows[0]["产品代码"].ToString();
            txtHMaterName.Text = oTable.Rows[0]["产品名称"].ToString();
            txtHMaterModel.Text = oTable.Rows[0]["规格型号"].ToString();
            txtHUnitID.Tag = oTable.Rows[0]["hunitid"].ToString();
            txtHUnitID.Text = oTable.Rows[0]["单位名称"].ToString();
            txtHPlanQty.Text = ClsPub.isDoule(oTable.Rows[0]["数量"], 2);

            txtHSourceInterID.Text = oTable.Rows[0]["hmainid"].ToString();
            txtHSourceEntryID.Text = oTable.Rows[0]["hsubid"].ToString();
            txtHSourceBillNo.Text = oTable.Rows[0]["单据号"].ToString();
            txtHSourceBillType.Text = oTable.Rows[0]["单据类型"].ToString();
            txtHRelationQty.Text = oTable.Rows[0]["关联数量"].ToString();
            txtHRelationMoney.Text = oTable.Rows[0]["关联金额"].ToString();
        }

        //产品选择
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            // One picker fills the number, name and model boxes together.
            BLL.ClsBaseSelect_InterFace.SetTextByMater(txtHMaterNumber, txtHMaterName, txtHMaterModel);
        }

        //单位选择
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByUnit(txtHUnitID);
        }

        //产品文本框内容改变
        private void txtHMaterNumber_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHMaterNumber);
        }

        //单位文本框内容改变
        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHUnitID);
        }

        //===========================
        //附件
        private void fj_Click(object sender, EventArgs e)
        {
            BLL.Xt_File frmFile = new Xt_File();
            // Attachments are keyed by bill type and the bill number on screen, not by the
            // internal ID.
            frmFile.HBillType = Pay_ErrWorkTimesRequestBill.ModName;
            frmFile.HBillNo = txtHBillNo.Text;
            frmFile.ShowDialog();
        }

        //消息
        private void msg_Click(object sender, EventArgs e)
        {
            long HInterID = 0;
            HInterID = ClsPub.isLong(BillOld.omodel.HInterID);
            // Messages need a stored bill, so nothing opens while BillOld has ID 0, as on a new
            // unsaved bill.
            if (HInterID == 0) return;
            //打开OA消息中心窗体
            BLL.OA_EmpMessageBill frmOA_EmpMessageBill = new BLL.OA_EmpMessageBill();
            frmOA_EmpMessageBill.HMainID = HInterID;
            frmOA_EmpMessageBill.HBillType = Pay_ErrWorkTimesRequestBill.ModName;
            // Opened modeless, so the bill form stays usable alongside it.
            frmOA_EmpMessageBill.Show();
        }

        private void cmdHPlanMan_Click(object sender, EventArgs e)
        {
            Gy_UserSelect frmUserSelect = new Gy_UserSelect();
            // Only one user can be picked, and the returned text goes straight into the planner
            // box.
            frmUserSelect.bSingle = true;
            frmUserSelect.ShowDialog();
            // An IsOk of 1 means a user was chosen. Any other outcome clears the planner, so
            // cancelling removes the earlier value.
            if (frmUserSelect.IsOk == 1)
            {
                txtHPlanMan.Text = frmUserSelect.sReturn;
            }
            else
            {
                txtHPlanMan.Text = "";
            }
        }
        //编号模糊定位
        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter resolves the typed text as an employee number. On a match the box switches to
            // the name and Tag gets the ID; on a miss, text and Tag stay as they were.
            if (e.KeyCode == Keys.Enter)
            {
                ClsIF_Employee_View oEmployee_View = new ClsIF_Employee_View();
                if (oEmployee_View.GetInfoByNumber(txtHEmpID.Text.Trim()))
                {
                    txtHEmpID.Text = oEmployee_View.omodel.HName;
                    txtHEmpID.Tag = oEmployee_View.omodel.HItemID.ToString();
                }
            }
        }

        //编号模糊定位
        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Enter lookup for departments: the name replaces the typed number and Tag gets
            // the ID.
            if (e.KeyCode == Keys.Enter)
            {
                ClsIF_Department_View oDepartment_View = new ClsIF_Department_View();
                if (oDepartment_View.GetInfoByNumber(txtHDeptID.Text.Trim()))
                {
                    txtHDeptID.Text = oDepartment_View.omodel.HName;
                    txtHDeptID.Tag = oDepartment_View.omodel.HItemID.ToString();
                }
            }
        }

        //编号模糊定位
        private void txtHMaterNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Product lookup keeps the number in Text and also fills the name and model boxes.
            if (e.KeyCode == Keys.Enter)
            {
                ClsIF_Material_View oMaterial_View = new ClsIF_Material_View();
                if (oMaterial_View.GetInfoByNumber(txtHMaterNumber.Text.Trim()))
                {
                    txtHMaterNumber.Tag = oMaterial_View.omodel.HItemID.ToString();
                    txtHMaterNumber.Text = oMaterial_View.omodel.HNumber;
                    txtHMaterName.Text = oMaterial_View.omodel.HName;
                    txtHMaterModel.Text = oMaterial_View.omodel.HModel;
                }
            }
        }

        //编号模糊定位
        private void txtHUnitID_KeyDown(object sender, KeyEventArgs e)
        {
            // Unit lookup replaces the typed number with the unit name and stores the ID in Tag.
            if (e.KeyCode == Keys.Enter)
            {
                ClsIF_Unit_View oUnit_View = new ClsIF_Unit_View();
                if (oUnit_View.GetInfoByNumber(txtHUnitID.Text.Trim()))
                {
                    txtHUnitID.Text = oUnit_View.omodel.HName;
                    txtHUnitID.Tag = oUnit_View.omodel.HItemID.ToString();
                }
            }
        }

        #endregion

    }
}
