/*
 * Drives the bill's lifecycle from the toolbar. Each button handler calls one Sub_ method, and
 * those methods move BillStatus between 单据浏览态, 单据新增态 and 单据编辑态, then call Sub_OperStatus so the
 * buttons match. Status actions share one pattern: Security_Log on a right name, then an
 * Xt_BaseBillFun.Fun_Allow check, then a call on BillOld with BillOld.omodel.HInterID. Success
 * sets BillChange and redisplays; failure shows the reason left in ClsPub.sExeReturnInfo.
 * Navigation loads into BillOld, which holds the bill on screen, and a one-shot timer shows the
 * first screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Model;
using Pub_Class;
using DBUtility;

#region 说明
/*
日    期: 2014年5月9日
模块名称: 离职申请编辑
 */
#endregion
namespace PayM
{
    public partial class HR_EmpDimissionBill : Form
    {

        #region 页面方法

        public void Sub_ClearBill()
        {


            // Empties the header controls inside gbUp through the shared helper. The audit labels
            // in panel2 sit outside gbUp, so they are reset one by one below, with the maker set
            // to the current user.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";

            // Rebuilds the detail grid's columns and headers for the blank bill.
            initGrid(); 
        }

       
        /// <summary>
        /// Switches to edit state only after rereading the bill from the database by BillOld's
        /// HInterID. The checks below therefore see its stored state rather than what the form
        /// happens to show.
        /// </summary>
        private void Sub_EditBill()
        {

            string sReturn = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;

            }


            // A non-empty checker name means the bill is checked, and editing is refused.
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // HBillStatus above 1 blocks editing. For example, 2 is refused, while 0 or 1 pass on
            // to the shared rule check.
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
           
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许修改", "提示");
                return;
            }
            // Entering edit state here is what unlocks gbUp and the grid, through Sub_OperStatus.
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据编辑态;
            this.Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number cannot be changed during an edit; Sub_SaveBill still reads it from
            // this box.
            this.txtHBillNo.Enabled = false;


        }

        private void Sub_DeleteBill()
        {

            // Deletion is gated by the edit right name, not by ModRightNameDelete, which the void
            // actions use.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturn="";            
            // Same reread as in Sub_EditBill, so the checked and status tests use the stored
            // values.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;

            }

            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

           
            
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许删除", "提示");
                return;
            }

           
            // Nothing is deleted unless the user confirms with OK.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    // BillChange is set even when the delete fails, so it reads true after any
                    // attempted delete.
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // A fresh bill object drops the deleted bill. Sub_Next then looks for the bill
                // after the number still shown in txtHBillNo.
                BillOld = new DAL.ClsHR_EmpDimissionBill();
                Sub_Next();
                // An HInterID of 0 is taken to mean nothing was loaded. With no next bill the
                // previous one is tried, and if that also finds none the form is cleared. Example:
                // deleting the last of three bills moves to the second.
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();

                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }

                // Whichever branch ran, the form ends in browse state with the buttons reset.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据浏览态;
                Sub_OperStatus();

                
            }

        }

        /// <summary>
        /// Stores grdMain's current column layout under the form's name; mrlk_Click restores the
        /// default layout for the same name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }


        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and removal go through oSumGrid, which Load bound to grdMain and
            // grdSum.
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


        private void Sub_AbandonBill()
        {
            // Only the two unsaved states ask; in browse state the button does nothing. Confirming
            // discards the input by loading the first bill, or by starting a new one if none
            // exists.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据新增态 || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据编辑态)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
            

        }

        #endregion

        #region 页面事件

        #region 窗体事件

        /// <summary>
        /// Draws a gray one-pixel line under each audit label in panel2, from its left edge to its
        /// right edge along its bottom. Example: a label at (104, 14) sized 98x15 gets a line from
        /// (104, 29) to (202, 29).
        /// </summary>
        private void HR_EmpDimissionBill_Paint(object sender, PaintEventArgs e)
        {
            // The lines are drawn on panel2's own surface, so the labels' positions within panel2
            // serve directly as coordinates. The using blocks release the graphics object and the
            // pen after each paint.
            using (Graphics g = panel2.CreateGraphics())
            using (Pen ForestGreenPen = new Pen(Color.Gray))
            {
            ForestGreenPen.Width = 1;

            g.DrawLine(ForestGreenPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(ForestGreenPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            }

         }


        private void Sub_ControlLocation()
        {
           
        }

        /// <summary>
        /// Binds the sum helper to the main and sum grids, and shows ModCaption as both the window
        /// title and the header caption.
        /// </summary>
        private void HR_EmpDimissionBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;

            this.lblCaption.Text = ModCaption;
        }
        #endregion

        #region 公用菜单事件
        //首张
        private void Sub_First()
        {

            // Sets browse state first, so the loaded bill is shown read-only.
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据浏览态;

            // A new bill object starts the search from scratch. When no first bill exists, the
            // form drops into a new bill instead.
            BillOld = new DAL.ClsHR_EmpDimissionBill();

            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        //上张
        private void Sub_Prev()
        {

            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据浏览态;


            // Keeps the current BillOld and uses the bill number on screen as the anchor. If
            // nothing is found, the current bill stays on screen, though BillStatus is already
            // browse.
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }

        //下张
        private void Sub_Next()
        {

            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据浏览态;


            // Same anchor rule as Sub_Prev, searching forward from the number in txtHBillNo.
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        //末张
        private void Sub_Last()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据浏览态;


            // Unlike Sub_First, finding no bill here leaves the form unchanged rather than
            // starting a new one.
            this.BillOld = new DAL.ClsHR_EmpDimissionBill();

            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        //审核
        private void Sub_CheckBill()
        {
            // Unlike edit and delete, the status actions do not reread the bill first. They act on
            // BillOld's current HInterID and leave the state rules to the Fun_Allow check.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";
            
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许审核", "提示");
                return;
            }
            // On success Sub_ShowBill redisplays the bill; on failure the reason comes back
            // through ClsPub.sExeReturnInfo.
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return ;
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return ;
            }

        }

        //弃审
        private void Sub_AbandonCheck()
        {
            // Unchecking is guarded by the same check right as checking.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturn="";

            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许反审核", "提示");
                return;
            }
            if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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


        //关闭
        private void Sub_CloseBill()
        { 
            // Closing and restoring share ModRightNameClose.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }


            string sReturn="";

            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许关闭", "提示");
                return;
            }
            if (this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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

        //取消关闭
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn="";

            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许恢复", "提示");
                return;
            }
            if (this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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

        //作废
        private void Sub_Cancelltion()
        {

            // Voiding and restoring to normal share ModRightNameDelete.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturn = "";

            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许作废", "提示");
                return;
            }
            if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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

        //取消作废
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturn="";

            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许恢复正常", "提示");
                return;
            }
            if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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

        #region 操作菜单事件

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
        #endregion

        /// <summary>
        /// 主文本框可用状态
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enables or disables the whole header group at once, and colors the grid with the
            // shared edit or view color to match.
            if (TextEnabled)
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
        /// Copying keeps the header values of the bill on screen but enters 单据新增态, not 单据复制态, so
        /// the save inserts a new row. Only the bill number and the audit labels are replaced.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据新增态;
            this.Sub_OperStatus();
            // A new number is generated from the bill type, as in Sub_AddBill, and left editable
            // with focus on it.
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = ClsPub.CurUserName;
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
            Sub_CopyBill();
        }

        /// <summary>
        /// The timer is enabled at design time and turns itself off on the first tick, so this runs
        /// once. A browse status redisplays the bill, and any other status starts a new one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.单据浏览态)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void HR_EmpDimissionBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The status is forced to 单据新增态 before the column layout is saved on close.
            BillStatus = ClsPub.Enum_BillStatus.单据新增态;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        #endregion
    }
}
