/*
 * Builds summary balance bills for a chosen year and month from the rows of a calculation stored
 * procedure. Load fills the year list from the current cost period. The calculate button checks
 * that the period is open, runs a check procedure whose rows are error messages, offers to delete
 * the period's saved bills, then runs the calculation. Rows are turned into bills in order: each
 * run of equal HGroupID values becomes one bill, built in the shared BillNew and saved when the
 * group changes and after the last row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PayM
{
    public partial class Pay_SumBalBill_JS : Form
    {
        /// <summary>
        /// BillNew is reused for every bill in one calculation; its header fields and DetailColl
        /// are replaced at each group change, so it only ever holds the bill being built.
        /// </summary>
        public DAL.ClsPay_SumBalBill BillNew = new DAL.ClsPay_SumBalBill();

        public Pay_SumBalBill_JS()
        {
            InitializeComponent();
        }

        private void Pay_SumBalBill_JS_Load(object sender, EventArgs e)
        {
            cmbHYear.Items.Clear();
            int Year = 0; int Period = 0;
            // Sub_GetCurPeriod fills Year and Period through ref; if it fails, the year list stays
            // empty after the Clear above.
            if (!Pub_Class.ClsPub.Sub_GetCurPeriod(ref Year, ref Period))
                MessageBox.Show("获取成本会计期间失败!");
            else
            {
                //计算前3个会计年度+1年
                cmbHYear.Items.Add(Year);
                // With a current year Y the list becomes Y, Y-1, Y-2, Y-3 and then an empty entry.
                cmbHYear.Items.Add(Year - 1);
                cmbHYear.Items.Add(Year - 2);
                cmbHYear.Items.Add(Year - 3);
                cmbHYear.Items.Add("");
                cmbHYear.SelectedIndex = 0;
                // On a DropDownList combo, setting Text selects the item whose text matches, here
                // one of the design-time items "1" to "12".
                cmbHPeriod.Text = Period.ToString();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            //会计期间是否已经关闭，如果关闭返回提示
            int Year = 0; int Period = 0; string InfoStr = "";
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            // The first day of the chosen month is passed to Fun_AllowYearPeriod; when it refuses,
            // InfoStr holds the reason shown to the user.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(Pub_Class.ClsPub.isDate(cmbHYear.Text + "-" + cmbHPeriod.Text + "-" + "01"), ref Year, ref Period, ref InfoStr))
            {
                MessageBox.Show(InfoStr + "，不允许计算！", "提示");
                return;
            }

            // The combo texts go through isLong before being concatenated into the SQL text of the
            // queries below.
            string HYearStr = Pub_Class.ClsPub.isLong(cmbHYear.Text).ToString();
            string HPeriodStr = Pub_Class.ClsPub.isLong(cmbHPeriod.Text).ToString();

            DataSet ds = cn.RunProcReturn("exec h_p_Pay_SumBalBill_JSCheck " + HYearStr + "," + HPeriodStr, "h_p_Pay_SumBalBill_JSCheck", ref Pub_Class.ClsPub.sErrInfo);
            if (ds == null)
            {
                MessageBox.Show("判断所有单据是否已经审核出错：" + Pub_Class.ClsPub.sErrInfo);
                return;
            }

            // Any row returned by the check blocks the calculation; all first-column values are
            // shown together, one per line.
            if (ds.Tables[0].Rows.Count > 0)
            {
                string Ret = "";
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    Ret = Ret + ds.Tables[0].Rows[i][0].ToString() + "\r\n";
                }
                Ret = Ret + "存在错误信息，不允许计算！";
                MessageBox.Show(Ret);
                return;
            }
            else
            {
                // Finds bills already saved for this year and month; the user either lets them be
                // deleted or cancels the whole calculation.
                ds = cn.RunProcReturn("select * from Pay_SumBalBillMain " +
                    " where HSaveFlag=1 and HYear=" + HYearStr + " and HPeriod=" + HPeriodStr,
                    "Pay_SumBalBillMain", ref Pub_Class.ClsPub.sErrInfo);
                if (ds == null)
                {
                    MessageBox.Show("判断是否已生成出错：" + Pub_Class.ClsPub.sErrInfo);
                    return;
                }

                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (MessageBox.Show("本会计期间已生成，是否覆盖？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        cn.RunProc("delete Pay_SumBalBillMain " +
                            " where HSaveFlag=1 and HYear=" + HYearStr + " and HPeriod=" + HPeriodStr);
                    else
                        return;
                }
            }

            // An empty result ends the click with no message and leaves the dialog open.
            ds = cn.RunProcReturn("exec h_p_Pay_SumBalBill_JS " + HYearStr + "," + HPeriodStr, "h_p_Pay_SumBalBill_JS", ref Pub_Class.ClsPub.sErrInfo);
            if (ds == null)
            {
                MessageBox.Show("计算出错：" + Pub_Class.ClsPub.sErrInfo);
                return;
            }
            else if (ds.Tables[0].Rows.Count == 0)
                return;

            // The value -1 marks that no bill has been started, so the first row opens a bill
            // without saving anything.
            long sHGroupID = -1;
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                // Only a change from the previous row's HGroupID starts a new bill, so a group ID
                // that reappears after another one produces a second bill.
                if (sHGroupID != Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HGroupID"]))
                {
                    // The previous group's bill is saved before BillNew's header and lines are
                    // overwritten for the next group. A failed save stops the calculation.
                    if (sHGroupID != -1 && !BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return;
                    }

                    BillNew.omodel.HYear = Pub_Class.ClsPub.isLong(cmbHYear.Text);
                    BillNew.omodel.HPeriod = Pub_Class.ClsPub.isLong(cmbHPeriod.Text);
                    // A fresh bill number is requested for every bill, not once per calculation.
                    BillNew.omodel.HBillNo = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                    // Every bill is dated the first day of the selected month.
                    BillNew.omodel.HDate = Pub_Class.ClsPub.isDate(cmbHYear.Text + "-" + cmbHPeriod.Text + "-" + "01");
                    BillNew.omodel.HRemark = "";
                    BillNew.omodel.HGroupID = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HGroupID"]);
                    BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HDeptID"]);
                    BillNew.omodel.HEmpID = 0;
                    BillNew.omodel.HPayType = 0;
                    BillNew.omodel.HExplanation = "";
                    BillNew.omodel.HInnerBillNo = "";
                    BillNew.omodel.HSaveFlag = true;
                    BillNew.DetailColl = new List<Model.ClsPay_SumBalBillSub>();
                    sHGroupID = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HGroupID"]);
                }


                Model.ClsPay_SumBalBillSub omodelSub = new Model.ClsPay_SumBalBillSub();
                // This is the line's position within the current bill, so numbering restarts at
                // 1 for each bill.
                omodelSub.HEntryID = BillNew.DetailColl.Count + 1;
                omodelSub.HRemark = "";
                omodelSub.HSourceInterID = 0;
                omodelSub.HSourceEntryID = 0;
                omodelSub.HSourceBillType = "";
                omodelSub.HSourceBillNo = "";
                omodelSub.HRelationQty = 0;
                omodelSub.HRelationMoney = 0;
                omodelSub.HCloseMan = "";
                // 1900-01-01 serves as the close date of a line that is not closed.
                omodelSub.HEntryCloseDate = Pub_Class.ClsPub.isDate("1900-01-01");
                omodelSub.HCloseType = false;

                omodelSub.HMaterID = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HMaterID"]);
                omodelSub.HProcID = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HProcID"]);
                omodelSub.HEmpID = Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[i]["HEmpID"]);
                omodelSub.HQty = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HQty"]);
                omodelSub.HTimes = 0;
                omodelSub.HPrice = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HPrice"]);
                omodelSub.HMoney = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HMoney"]);
                omodelSub.HReportQty = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HReportQty"]);
                omodelSub.HSumReportQty = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HSumReportQty"]);
                omodelSub.HSumStockQty = Pub_Class.ClsPub.isDoule(ds.Tables[0].Rows[i]["HSumStockQty"]);
                omodelSub.HEmpRate = Pub_Class.ClsPub.isSingle(ds.Tables[0].Rows[i]["HEmpRate"]);

                omodelSub.HICMOInterID = 0;
                omodelSub.HProcReportInterID = 0;
                omodelSub.HProcReportEntryID = 0;
                omodelSub.HProcPlanEntryID = 0;
                omodelSub.HProcPlanInterID = 0;
                omodelSub.HICMOBillNo = "";
                omodelSub.HProcReportBillNo = "";
                omodelSub.HProcPlanBillNo = "";
                BillNew.DetailColl.Add(omodelSub);

                // The final bill is saved here because no later group change will trigger its
                // save. With groups 5, 5, 7, the bill for 5 is saved when row 3 is reached and the
                // bill for 7 after row 3. If a save fails, bills saved before it stay saved.
                if (i == ds.Tables[0].Rows.Count - 1 && !BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }
            }

            // The dialog closes only after every bill has been saved.
            MessageBox.Show("计算完毕！");

            Close();
        }
    }
}
