using System.Collections.Generic;
using Pub_Class;
using System.Data;
using System;
using System.Windows.Forms;
using BLL;
using DBUtility;

namespace PayM
{
    public partial class Pay_PayMentDayBill : System.Windows.Forms.Form
    {
        public bool BillChange;
        public DAL.ClsPay_PayMentDayBill BillNew = new DAL.ClsPay_PayMentDayBill();
        public DAL.ClsPay_PayMentDayBill BillOld = new DAL.ClsPay_PayMentDayBill();
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private string sSourceBillType = "";

        public const short HTagCol = 0; //'选择列
        public const short HSnoCol = 1; //'序号
        public const short HEmpIDCol = 2; //'职员ID
        public const short HEmpNumberCol = 3; //'职员代码
        public const short HEmpNameCol = 4; //'职员名称
        public const short HEmpTypeCol = 5; //'职员工资类型
        public const short HPostIDCol = 6; //'岗位ID
        public const short HPostNumberCol = 7; //'岗位代码
        public const short HPostNameCol = 8; //'岗位
        public const short HPiecePayCol = 9; //'计件工资
        public const short HTimesPayCol = 10; //'计时工资
        public const short HWorkTimesCol = 11; //'上班时间
        public const short HPayTotalCol = 12; //'日工资小计
        public const short HAvghourPayCol = 13; //'平均小时工资
        public const short HRemarkCol = 14; //'备注
        public const short HSourceInterIDCol = 15; //'源单主内码
        public const short HSourceEntryIDCol = 16; //'源单子内码
        public const short HSourceBillNoCol = 17; //'源单单号
        public const short HSourceBillTypeCol = 18; //'源单类型
        public const short HRelationQtyCol = 19; //'关联数量
        public const short HRelationMoneyCol = 20; //'关联金额
        public const short HCloseManCol = 21; //'行关闭人
        public const short HEntryCloseDateCol = 22; //'关闭时间
        public const short HCloseTypeCol = 23; //'手工关闭
        public const short HEntryIDCol = 24; //'分录内码
        //'权限名称
        public const string ModName = "2236";
        public const string ModCaption = "日工资单";
        public const string ModRightName = "Pay_PayMentDayBill";
        public const string ModRightNameEdit = "Pay_PayMentDayBill_Edit";
        public const string ModRightNameCheck = "Pay_PayMentDayBill_Check";
        public const string ModRightNameClose = "Pay_PayMentDayBill_Close";
        public const string ModRightNameDelete = "Pay_PayMentDayBill_Delete";
        public const string ModRightNameMoney = "Pay_PayMentDayBill_Money";
        public const string ModRightNameQty = "Pay_PayMentDayBill_Qty";
        public Boolean grdStatus = false;

        private System.Windows.Forms.DataGridViewTextBoxEditingControl EditingControl;
        private grproLib.GridppReport Report;
        private System.ComponentModel.IContainer components;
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
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.TextBox txtHExplanation;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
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
        private System.Windows.Forms.Button cmdSourceBillNo;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbSourceBillType;
        private System.Windows.Forms.Label label4;


        public Pay_PayMentDayBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// '初始化单据
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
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
            this.initGrid();
        }

        /// <summary>
        /// '编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            string x = "";
            if (this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (this.BillOld.omodel.HChecker != "")
            {
                System.Windows.Forms.MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            if (this.BillOld.omodel.HBillStatus > 1)
            {
                System.Windows.Forms.MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许修改", "提示");
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            this.Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            this.txtHBillNo.Enabled = false;

        }

        /// <summary>
        /// '删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            string x = "";
            if (this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (this.BillOld.omodel.HChecker != "")
            {
                System.Windows.Forms.MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            if (this.BillOld.omodel.HBillStatus > 1)
            {
                System.Windows.Forms.MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许删除", "提示");
                return;
            }
            if (System.Windows.Forms.MessageBox.Show("确定要删除当前单据？", "提示",
                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) ==
                System.Windows.Forms.DialogResult.OK)
            {
                if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    System.Windows.Forms.MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                System.Windows.Forms.MessageBox.Show("删除成功", "提示");
                BillOld = new DAL.ClsPay_PayMentDayBill();
                Sub_Next();
                if (this.BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (this.BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = ClsPub.Enum_BillStatus.bsScanTag;
                Sub_OperStatus();
            }

        }


        private void bclk_Click(System.Object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(System.Object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(System.Object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        private void mrlk_Click(System.Object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }


        /// <summary>
        /// '放弃单据
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd || BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (System.Windows.Forms.MessageBox.Show("单据尚未保存,是否放弃？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    Sub_First();
                }
                                
            }
           
        }

        /// <summary>
        /// '画表头控制线
        /// </summary>

        private void Pay_PayMentDayBill_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g;
            System.Drawing.Pen myPen;
            g = this.panel2.CreateGraphics();
            myPen = new System.Drawing.Pen(System.Drawing.Color.Gray);
            myPen.Width = 1;
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height),
                new System.Drawing.Point(this.txtHMaker.Left + this.txtHMaker.Width,
                    this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height),
                new System.Drawing.Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width,
                    this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(myPen,
                new System.Drawing.Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height),
                new System.Drawing.Point(this.txtHChecker.Left + this.txtHChecker.Width,
                    this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height),
                new System.Drawing.Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width,
                    this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height),
                new System.Drawing.Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width,
                    this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height),
                new System.Drawing.Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width,
                    this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height),
                new System.Drawing.Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width,
                    this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height),
                new System.Drawing.Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width,
                    this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(myPen,
                new System.Drawing.Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height),
                new System.Drawing.Point(this.txtHUpDater.Left + this.txtHUpDater.Width,
                    this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(myPen, new System.Drawing.Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height),
                new System.Drawing.Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width,
                    this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            myPen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// '容器移动对齐鼠标位置
        /// </summary>
        private void Sub_ControlLocation()
        {
        }


        private void Pay_PayMentDayBill_Load(System.Object sender, System.EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            ClsPub_BLL.GetBillSource(ModName, false, this.cmbSourceBillType);
        }

        /// <summary>
        /// '首张
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsScanTag;
            BillOld = new DAL.ClsPay_PayMentDayBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// '上张
        /// </summary>

        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsScanTag;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// '下张
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsScanTag;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// '末张
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsScanTag;
            BillOld = new DAL.ClsPay_PayMentDayBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }


        /// <summary>
        /// '审核
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string x = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string x = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string x = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 反关闭
        /// </summary>
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string x = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string x = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// 撤销作废
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string x = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref x) == false)
            {
                System.Windows.Forms.MessageBox.Show(x + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }


        private void xz_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_AddBill();
        }

        private void xg_Click(System.Object sender, System.EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(System.Object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_SaveBill();
        }

        private void fq_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_AbandonBill();
        }

        private void sh_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void qsh_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void gb_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void hf_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void zf_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void zc_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void sz_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_First();
        }

        private void syz_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_Prev();
        }

        private void xyz_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_Next();
        }

        private void mz_Click(System.Object sender, System.EventArgs e)
        {
            this.Sub_Last();
        }

        private void tc_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// 'true锁定，false解锁
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
               
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// '复制当前单据
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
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
        private void fz_Click(System.Object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(System.Object sender, System.EventArgs e)
        {
            this.timer1.Enabled = false;
            this.Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsScanTag)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void Pay_PayMentDayBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void Sub_AddBill()
        {
            this.BillNew = new DAL.ClsPay_PayMentDayBill();
            this.BillOld = new DAL.ClsPay_PayMentDayBill();
            this.BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        private void Sub_SetPicImage(string sPath)
        {
            System.Drawing.Image oOldImage = this.pic1.Image;
            this.pic1.Image = sPath == "" ? null : System.Drawing.Image.FromFile(sPath);
            if (oOldImage != null)
            {
                oOldImage.Dispose();
            }
        }

        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.bsScanTag:                                        //'浏览状态
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;

                    //'编辑单据明细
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
                        Sub_SetPicImage("");
                    }
                    else
                    {
                        if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                              this.pic1.Visible = true;
                            Sub_SetPicImage(ClsPub.AppPath + @"/Pic/Checked.jpg");
                        }
                        else
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true ;
                            Sub_SetPicImage(ClsPub.AppPath + @"/Pic/Closed.jpg");
                        }
                    }
                    if(this.txtHDeleteMan.Text.Trim() != "")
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
                        Sub_SetPicImage(ClsPub.AppPath + @"/Pic/Deleted.jpg");
                    }

                    this.Sub_LrtextStatus(false);							//'文本框锁
                    grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.bsAdd:                                        //'新增状态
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
                    this.Sub_LrtextStatus(true);						//'文本框可编辑
                    grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                case ClsPub.Enum_BillStatus.bsEdit:                                        //'编辑状态
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;

                    //'编辑单据明细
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
                    this.Sub_LrtextStatus(true);						//'文本框可编辑
                    grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// '保存前预处理
        /// </summary>

        private bool Sub_AllowSave()
        {
            if (ClsPub.isLong(this.txtHGroupID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("班组没有选择！", "提示");
                return false;
            }
            if(ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID))
            {
                System.Windows.Forms.MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            bool IsDetailed = false;
            int i;
            for (i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (!IsNullRow(i))
                {
                    IsDetailed = true;
                    break;
                }
            }
            if (!IsDetailed)
            {
                System.Windows.Forms.MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }


            return true;
        }


        /// <summary>
        /// '保存当前单据
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsPay_PayMentDayBillSub oModelSub = new Model.ClsPay_PayMentDayBillSub();
            this.BillNew = new DAL.ClsPay_PayMentDayBill();
            this.lblCaption.Focus();
            if (this.Sub_AllowSave() == false)
            {
                return false;
            }
          
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            else if (this.BillStatus == ClsPub.Enum_BillStatus.bsChange)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            int x;
            bool blnAsAdd;
            string strSql = "";
            int HYear = 0, HPeriod = 0;
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref HYear, ref HPeriod, ref strSql) == false)
            {
                MessageBox.Show(strSql, "提示");
                return false;
            }
            this.BillNew.omodel.HYear = HYear;
            this.BillNew.omodel.HPeriod = HPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;

            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            this.BillNew.omodel.HGroupID = ClsPub.isLong(this.txtHGroupID.Tag);        //'班组ID
            this.BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);			//'部门ID
            this.BillNew.omodel.HDeptName = ClsPub.isStrNull(this.txtHDeptID.Text);//部门名称
            this.BillNew.omodel.HGroupName = ClsPub.isStrNull(this.txtHGroupID.Text);//班组名称
            this.BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);//摘要
            this.BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);


            this.BillNew.DetailColl = new List<Model.ClsPay_PayMentDayBillSub>();
            for (x = 0; x <= this.grdMain.RowCount - 1; x++)
            {
                if (ClsPub.isLong(grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HEmpIDCol].Value) != 0)
                {
                    Model.ClsPay_PayMentDayBillSub oSub = new Model.ClsPay_PayMentDayBillSub();
                    oSub.HEntryID = x + 1;
                    oSub.HRemark = ClsPub.isStrNull(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HRemarkCol].Value);//备注
                    oSub.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HSourceInterIDCol].Value);	//'源单主内码
                    oSub.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HSourceEntryIDCol].Value);	//'源单子内码
                    oSub.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HSourceBillTypeCol].Value);//'源单类型
                    oSub.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HSourceBillNoCol].Value); //'源单单号

                    oSub.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HRelationQtyCol].Value);	//'关联数量
                    oSub.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HRelationMoneyCol].Value); //'关联金额

                    oSub.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HCloseManCol].Value);	//'行关闭人
                    oSub.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HEntryCloseDateCol].Value);	//'关闭时间
                    oSub.HCloseType = ClsPub.isBool(grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HCloseTypeCol].Value); 				//'手工关闭

                    //'明细区域
                    oSub.HEmpID = ClsPub.isLong(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HEmpIDCol].Value);       						//'职员ID
                    if (oSub.HEmpID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(x + 1) + "行，职员不能为空");
                        return false;
                    }
                    oSub.HPostID = ClsPub.isLong(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HPostIDCol].Value);     //'岗位ID
                    oSub.HEmpName = ClsPub.isStrNull(grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HEmpNameCol].Value);
                    oSub.HEmpType = ClsPub.isStrNull(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HEmpTypeCol].Value);	//'职员类型
                    oSub.HPiecePay = ClsPub.isSingle(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HPiecePayCol].Value);	//'计件工资
                    oSub.HTimesPay = ClsPub.isSingle(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HTimesPayCol].Value); 	//'计时工资
                    oSub.HWorkTimes = ClsPub.isSingle(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HWorkTimesCol].Value); 	//'上班时间
                    oSub.HPayTotal = ClsPub.isSingle(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HPayTotalCol].Value); 	//'日工资小计
                    oSub.HAvghourPay = ClsPub.isSingle(this.grdMain.Rows[x].Cells[PayM.Pay_PayMentDayBill.HAvghourPayCol].Value); 	//'平均小时工资

                    this.BillNew.DetailColl.Add(oSub);
                }
            }

            if (this.BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                blnAsAdd = this.BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                blnAsAdd = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (blnAsAdd == true)
            {
                BillChange = true;
                System.Windows.Forms.MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                if (this.BillStatus == ClsPub.Enum_BillStatus.bsAdd)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.bsScanTag;
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.bsScanTag;
                }
                this.Sub_OperStatus();
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }

        }


        private void initGrid()
        {
            this.grdMain.ColumnCount = 25;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HEmpIDCol].HeaderText = "职员ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "职员代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "职员名称";
            grdMain.Columns[HEmpTypeCol].HeaderText = "职员工资类型";
            grdMain.Columns[HPostIDCol].HeaderText = "岗位ID";
            grdMain.Columns[HPostNumberCol].HeaderText = "岗位代码";
            grdMain.Columns[HPostNameCol].HeaderText = "岗位";
            grdMain.Columns[HPiecePayCol].HeaderText = "计件工资";
            grdMain.Columns[HTimesPayCol].HeaderText = "计时工资";
            grdMain.Columns[HWorkTimesCol].HeaderText = "上班时间";
            grdMain.Columns[HPayTotalCol].HeaderText = "日工资小计";
            grdMain.Columns[HAvghourPayCol].HeaderText = "平均小时工资";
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

            grdMain.Columns[0].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[6].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            string styleSum1, styleSum2;
            string[] style = new string[17];
            style[0] = HEmpNumberCol.ToString();
            style[1] = ",";
            style[2] = HEmpTypeCol.ToString();
            style[3] = ",";
            style[4] = HPostNumberCol.ToString();
            style[5] = ",";
            style[6] = HPiecePayCol.ToString();
            style[7] = ",";
            style[8] = HTimesPayCol.ToString();
            style[9] = ",";
            style[10] = HWorkTimesCol.ToString();
            style[11] = ",";
            style[12] = HPayTotalCol.ToString();
            style[13] = ",";
            style[14] = HAvghourPayCol.ToString();
            style[15] = ",";
            style[16] = HRemarkCol.ToString();
            styleSum1 = string.Concat(style);
            string[] styleSum = new string[5];
            styleSum[0] = HPiecePayCol.ToString();
            styleSum[1] = ",";
            styleSum[2] = HTimesPayCol.ToString();
            styleSum[3] = ",";
            styleSum[4] = HPayTotalCol.ToString();
            styleSum2 = string.Concat(styleSum);
            DBUtility.Xt_BaseBillFun.initGridLast(styleSum1, styleSum2, oSumGrid);

        }

        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                
            }
        }

        public bool CheckGridCell(Cell oCell)
        {
            int RowIndex = oCell.Row;
            int ColIndex = oCell.Col;

            //'要限制输入的列
            if (ColIndex == HEmpNumberCol)
            {
                return false;
            }

            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();

            return true;
        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, System.Windows.Forms.DataGridViewTextBoxEditingControl oEdit)
        {
           
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Process_View inView = new DAL.ClsIF_Process_View();
            DAL.ClsIF_Employee_View EmployeeV = new DAL.ClsIF_Employee_View();
            DAL.ClsGy_Post_View post = new DAL.ClsGy_Post_View();
            if (grdStatus == false)
            {
                return;
            }

            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)System.Windows.Forms.Keys.F7:                                        //'F7键选择
                    switch (sCol)
                    {
                        //职员代码
                        case HEmpNumberCol:
                            ClsBaseSelect_InterFace.SetGridByEmp(grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
                            oEdit.Text = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HPostNumberCol:
                            post.WherePart = "";
                            if (post.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HPostIDCol].Value = post.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HPostNumberCol].Value = post.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HPostNameCol].Value = post.oModel.HName;
                                oEdit.Text = post.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HPostIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HPostNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HPostNameCol].Value = "";
                            }
                            break;
                    }
                    break;
            }
        }

        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HEmpIDCol, grdMain);
        }

        private void grdMain_CellBeginEdit(System.Object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            var ColIndex = this.grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, ColIndex))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }

        }


        private void grdMain_CellLeave(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);	//'设置表格合计
                                                      //'整行结束编辑
            CheckGridRow(oSumGrid.OldCell.Row);
        }

        private void grdMain_ColumnWidthChanged(System.Object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(System.Object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                if (e.Control is System.Windows.Forms.DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (System.Windows.Forms.DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(System.Object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void yl_Click(System.Object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            this.Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            this.Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            this.Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            this.Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        private void set_Click(System.Object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
        }

        private void dy_Click(System.Object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                this.Report.Print(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet ds;
            SQLHelper.ClsCN myCN = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            this.initGrid();
            int inumber = -1;
            foreach(DBUtility.BillSelect model in oList)
            {
                inumber = inumber + 1;
                sSourceBillType = model.BillType;
                if (model.BillType == "41")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = myCN.RunProcReturn("select * from h_v_Kf_MoveStockBillList_K3 where hmainid=" + model.BillMainID +
                                             " and hsubid=" + model.BillSubID, "h_v_Kf_MoveStockBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], inumber);
                    Application.DoEvents();
                }
                else if (model.BillType == "2")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();

                    ds = myCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + model.BillMainID +
                                             " and hsubid=" + model.BillSubID, "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], inumber);
                    Application.DoEvents();
                }

                else if (model.BillType == "85")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();

                    ds = myCN.RunProcReturn("select * from h_v_Sc_ICMOBillList_K3 where hmainid=" + model.BillMainID +
                                             " and hsubid=" + model.BillSubID, "h_v_Sc_ICMOBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], inumber);
                    Application.DoEvents();
                }
                else if (model.BillType == "3714")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    ds = myCN.RunProcReturn("select * from h_v_Sc_ProcessReportList_Source where hmainid=" +
                                             model.BillMainID + " and hsubid=" + model.BillSubID, "h_v_Sc_ProcessReportList_Source");
                    Sub_WriteInForm(ds.Tables[0], inumber);
                    Application.DoEvents();
                }
                else if (model.BillType == "551")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();

                    ds = myCN.RunProcReturn("select * from h_v_Kf_ProductInBillList_K3 where hmainid=" + model.BillMainID +
                                             " and hsubid=" + model.BillSubID, "h_v_Kf_ProductInBillList_K3");
                    Sub_WriteInForm(ds.Tables[0], inumber);
                    Application.DoEvents();
                }

            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hmainID"]);		//'源单主内码
            this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = ClsPub.isLong(oTable.Rows[0]["hsubid"]);	//'源单子内码
            this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value = ClsPub.isStrNull(oTable.Rows[0]["单据号"]);//'源单单号
            this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = sSourceBillType;	//'源单类型
        }

        private void cmdHGroupID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByGroup(this.txtHGroupID);
        }

        private void txtHGroupID_TextChanged(object sender, System.EventArgs e)
        {
            if (this.txtHGroupID.Text.Trim() == "")
            {
                this.txtHGroupID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, System.EventArgs e)
        {
            if (this.txtHDeptID.Text.Trim() == "")
            {
                this.txtHDeptID.Tag = "0";
            }
        }

        private void cmdHEmpID_Click(object sender, System.EventArgs e)
        {
        }

        private void txtHEmpID_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            if (cmbSourceBillType.Text.Trim() == "调拨单") 
            {
                DAL.Cls_S_K3_MoveStockBill oR = new DAL.Cls_S_K3_MoveStockBill();
                if (oR.Refresh(""))
                {
                    FillSelectData(oR.oBillSelectColl);

                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单")
            {
                DAL.Cls_S_K3_ProdInBillList oR = new DAL.Cls_S_K3_ProdInBillList();
                if (oR.Refresh(""))
                {
                    FillSelectData(oR.oBillSelectColl);

                }
            }
            else if (cmbSourceBillType.Text.Trim() == "产品入库单(红单)")
            {
                DAL.Cls_S_K3_ProdInBillList2 oR = new DAL.Cls_S_K3_ProdInBillList2();
                if (oR.Refresh(""))
                {
                    FillSelectData(oR.oBillSelectColl);

                }
            }
            else if (cmbSourceBillType.Text.Trim() == "工序汇报单")
            {
                DAL.Cls_S_Sc_ProcessReport oR = new DAL.Cls_S_Sc_ProcessReport();
                if (oR.Refresh(""))
                {
                    FillSelectData(oR.oBillSelectColl);
                }
            }
        }

        private void Sub_LoadProcPrice(int i)
        {
        }

        private double FindProcPrice(long HMaterID, long HProcID, long HSourceID ,bool b)
        {
            DAL.ClsGy_ProcPrice_Ctl oCtl = new DAL.ClsGy_ProcPrice_Ctl();
            return oCtl.LoadProcPrice(HMaterID, HProcID, HSourceID, b);
        }
        #region "菜单"
        /// <summary>
        /// 关闭
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        /// <summary>
        /// 反关闭
        /// </summary>
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        /// <summary>
        /// 撤销作废
        /// </summary>
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// 隐藏列设置
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide oFrm = new Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = this.grdMain;
            oFrm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(this.grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
        #endregion

        private void cx_Click(object sender, EventArgs e)
        {

        }



        //'数据填充至Form
        private void grdMainData_CF(int HQty)
        {
        }

        private void txtHGroupID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Group_View gView = new DAL.ClsIF_Group_View();
            if (gView.GetInfoByNumber(ClsPub.isStrNull(this.txtHGroupID.Text)))
            {
                this.txtHGroupID.Text = gView.omodel.HName;
                this.txtHGroupID.Tag = gView.omodel.HItemID.ToString();
            }
            else if (!gView.GetInfoByID(ClsPub.isLong(this.txtHGroupID.Tag)) || gView.omodel.HName != this.txtHGroupID.Text)
            {
                this.txtHGroupID.Text = "";
            }
        }

        private void txtHDeptID_Leave(object sender, EventArgs e)
        {
            DAL.ClsIF_Department_View dView = new DAL.ClsIF_Department_View();
            if (dView.GetInfoByNumber(ClsPub.isStrNull(this.txtHDeptID.Text)))
            {
                this.txtHDeptID.Text = dView.omodel.HName;
                this.txtHDeptID.Tag = dView.omodel.HItemID.ToString();
            }
            else if (!dView.GetInfoByID(ClsPub.isLong(this.txtHDeptID.Tag)) || dView.omodel.HName != this.txtHDeptID.Text)
            {
                this.txtHDeptID.Text = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_PayMentDayBill));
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
            this.cmdSourceBillNo = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbSourceBillType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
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
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.cmbSourceBillType);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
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
            this.textBox2.Location = new System.Drawing.Point(373, 77);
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
            "调拨单",
            "产品入库单",
            "产品入库单(红单)",
            "生产任务单",
            "工序汇报单",
            "生产汇报单",
            "手工录入"});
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
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(92, 102);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(761, 21);
            this.txtHExplanation.TabIndex = 95;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(31, 106);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(92, 50);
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
            this.label3.Location = new System.Drawing.Point(31, 54);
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
            this.cmdHGroupID.Location = new System.Drawing.Point(540, 50);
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
            this.cmdHDeptID.Location = new System.Drawing.Point(258, 49);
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
            this.label5.Location = new System.Drawing.Point(314, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "班    组";
            // 
            // txtHGroupID
            // 
            this.txtHGroupID.BackColor = System.Drawing.Color.Beige;
            this.txtHGroupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGroupID.Location = new System.Drawing.Point(373, 49);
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
            this.grdMain.Location = new System.Drawing.Point(41, 259);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 371);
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
            // Pay_PayMentDayBill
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
            this.Load += new System.EventHandler(this.Pay_PayMentDayBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Pay_PayMentDayBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pay_PayMentDayBill_FormClosing);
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
    }
}
