namespace PayM
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The main window: one menu item a job (../shared/jobs.md), grouped HR / attendance / pay / reports.
    /// An item creates the real form from its type name and shows it; a form not in the build is disabled.
    /// </summary>
    public class MainForm : Form
    {
        // group, caption, form type, sStatus handed to the form ("" for none)
        public static readonly string[,] Jobs = new string[,]
        {
            { "人事", "合同记录", "PayM.HR_ContractBookBillList", "" },
            { "人事", "人员异动", "PayM.HR_EmpChangeBillList", "" },
            { "人事", "离职申请", "PayM.HR_EmpDimissionBillList", "" },
            { "人事", "求职申请", "OAM.HR_EmpEngageRequestBillList", "" },
            { "人事", "晋升", "PayM.HR_EmpUpChangeBillList", "" },
            { "人事", "家庭成员", "PayM.HR_FamilyMemberBill", "" },
            { "人事", "保险登记", "PayM.HR_InsuranceBookBill", "" },
            { "人事", "证照记录", "PayM.HR_PaperPhotoBill", "" },
            { "人事", "奖惩记录", "PayM.HR_RewardsPunishBill", "" },
            { "人事", "工伤记录", "PayM.HR_WorkInjuryBill", "" },
            { "人事", "劳动技能", "PayM.HR_WorkSkillBill", "" },
            { "考勤", "异常打卡查询", "PayM.KQ_sourceReport", "" },
            { "考勤", "旷工", "PayM.Pay_AbsentBillList", "" },
            { "考勤", "迟到早退", "PayM.Pay_EarlyLateErrBillList", "" },
            { "考勤", "异常考勤", "PayM.Pay_WorkErrTimesBillList", "" },
            { "考勤", "考勤汇报", "PayM.Pay_WorkTimesBillList", "" },
            { "考勤", "考勤卡记录", "PayM.Pay_WorkTimesCardBillList", "" },
            { "考勤", "考勤汇总", "PayM.Pay_WorkTimesList", "" },
            { "考勤", "请假出司", "PayM.Pay_OutApplyBillList", "出司" },
            { "考勤", "请假回司", "PayM.Pay_OutApplyBillList", "回司" },
            { "考勤", "请假列表", "PayM.Pay_OutApplyBillList", "列表" },
            { "考勤", "公出申请", "PayM.Pay_OutForComApplyBillList", "" },
            { "考勤", "加班申请", "PayM.Pay_OverApplyBillList", "" },
            { "考勤", "用车申请", "PayM.Pay_CarOutApplyBill", "" },
            { "考勤", "异常工时申请", "PayM.Pay_ErrWorkTimesRequestBillList", "" },
            { "考勤", "异常工时派工", "PayM.Pay_ErrWorkTimesSendBillList", "" },
            { "工资", "工资单", "PayM.Pay_PayMentBillList", "" },
            { "工资", "工资成本", "CostM.Pay_PayMentBillAutoAddnew", "" },
            { "工资", "日工资单", "PayM.Pay_PayMentDayBillList", "" },
            { "工资", "日工资核算", "CostM.Pay_AccPayMentDayBillList", "" },
            { "工资", "工资结算（单人）", "PayM.Pay_SingleBalBillList", "" },
            { "工资", "工资结算（KS）", "PayM.Pay_SingleBalBillList_KS", "" },
            { "工资", "工资结算录入", "PayM.Pay_SingleBalBill_Enter", "" },
            { "工资", "工资结算（集体）", "PayM.Pay_GroupBalBill", "" },
            { "工资", "工资结算（其他）", "PayM.Pay_OtherBalBillList", "" },
            { "工资", "工资汇总结算", "PayM.Pay_SumBalBillList", "" },
            { "工资", "扣补项目费用", "PayM.Pay_DuSubsidyItemBillList", "" },
            { "工资", "扣补项目费用（班组）", "PayM.Pay_DuSubsidyItemBill_KS", "" },
            { "工资", "扣补项目费用导入", "BaseSet.Gy_DataInTmp_DuSubsidyItem", "" },
            { "工资", "补助调整", "PayM.Pay_SubsidyChangeBill", "" },
            { "工资", "期初结存调整", "PayM.Pay_EmpInitChangeBillList", "" },
            { "工资", "期初结存", "PayM.Pay_PayMent_QC", "" },
            { "工资", "定额申请", "PayM.Pay_ProcPriceRequestBillList", "" },
            { "工资", "月度任务单汇总", "PayM.Pay_MonthICMOStockSumBillList", "" },
            { "工资", "消费金额", "PayM.Pay_MonthExpenseEntryBillList", "" },
            { "报表", "补助统计", "PayM.Pay_MonthSubsidyEntryBillReport", "" },
            { "报表", "年度补助汇总", "PayM.Pay_MonthSubsidyYearReport", "" },
            { "报表", "充值统计", "PayM.Pay_MonthWriteBillReport", "" },
            { "报表", "年终提现统计", "PayM.Pay_YearToCashBillReport", "" },
            { "报表", "部门年度分析", "PayM.Pay_PayMentDeptYearReport", "" },
            { "报表", "年度工资表", "PayM.Pay_PayMentYearReport", "" },
            { "报表", "内圈报废汇总", "PayM.Pay_InnerScrap", "" },
            { "报表", "产品产量汇总", "PayM.Pay_ProdWorkQtySumReport", "" },
        };

        public MenuStrip mnuMain = new MenuStrip();

        public MainForm()
        {
            Text = "PayM - " + Pub_Class.ClsPub.CurUserName;
            Size = new System.Drawing.Size(1024, 700);
            WindowState = FormWindowState.Maximized;
            IsMdiContainer = false;
            for (int i = 0; i < Jobs.GetLength(0); i++)
            {
                ToolStripMenuItem oGroup = null;
                foreach (ToolStripMenuItem o in mnuMain.Items)
                {
                    if (o.Text == Jobs[i, 0])
                    {
                        oGroup = o;
                    }
                }
                if (oGroup == null)
                {
                    oGroup = new ToolStripMenuItem(Jobs[i, 0]);
                    mnuMain.Items.Add(oGroup);
                }
                ToolStripMenuItem oItem = new ToolStripMenuItem(Jobs[i, 1]);
                oItem.Name = Jobs[i, 2] + (Jobs[i, 3] == "" ? "" : "." + Jobs[i, 3]);
                oItem.Tag = i;
                oItem.Enabled = typeof(MainForm).Assembly.GetType(Jobs[i, 2]) != null;
                oItem.Click += new EventHandler(this.mnuJob_Click);
                oGroup.DropDownItems.Add(oItem);
            }
            Controls.Add(mnuMain);
            MainMenuStrip = mnuMain;
        }

        private void mnuJob_Click(object sender, EventArgs e)
        {
            Fun_OpenJob((int)((ToolStripMenuItem)sender).Tag).Show();
        }

        /// <summary>Creates the form of job i as its menu item does.</summary>
        public static Form Fun_OpenJob(int i)
        {
            Form oFrm = (Form)Activator.CreateInstance(typeof(MainForm).Assembly.GetType(Jobs[i, 2]));
            if (Jobs[i, 3] != "")
            {
                oFrm.GetType().GetField("sStatus").SetValue(oFrm, Jobs[i, 3]);
            }
            return oFrm;
        }
    }
}
