/*
 * Runs a daily pay accounting pass once, shortly after the form is shown. The Load handler starts
 * timer1, and its first tick turns the timer off and calls SetMateStdPrice, which picks a routine
 * from HSetType. With value 0 it runs a stored procedure for each material in a range over the
 * current cost period. With value 2 it walks every day of the month given by HYear and HPeriod,
 * fetching pay rows per active work group and then for the whole day, and replaces each employee's
 * day bill with a new single-line bill. The three buttons store 1, 2 or 3 in HCode and hide the
 * form rather than closing it.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using Model;
using DAL;


namespace CostM
{
    public partial class Pay_AccPayMentDayBill4 : Form
    {
        /// <summary>
        /// Stays 0 until a button is pressed, then holds 1, 2 or 3 for button1, button2 or button3;
        /// the form is hidden, not disposed, so the value can still be read from the instance.
        /// </summary>
        public Int32 HCode = 0;
        //日工资核算使用成员 /
        public String HPathBakServer = "";
        public String HHardDisk = "";
        public Int32 HDelDays = 30;
        /// <summary>
        /// Lower and upper material numbers passed to h_p_CB_getMaterialAToB; both are trimmed and
        /// have single quotes doubled before being placed in the SQL text.
        /// </summary>
        public String HBMaterNumber = "";
        public String HEMaterNumber = "";
        /// <summary>
        /// Passed unquoted as the last argument of h_p_CB_getMaterialAToB.
        /// </summary>
        public Int32 HMaterType = 0;
        /// <summary>
        /// Chooses the routine in SetMateStdPrice; only 0 and 2 lead to any work, and every other
        /// value returns without doing anything.
        /// </summary>
        public Int32 HSetType = 0;
        //核算标识类型:0-结算核算，1-最新价格核算
        public Int32 HYear = 0;
        /// <summary>
        /// Combined with HYear to build the first day of the month that SetMateStdPrice_ZuiXin
        /// processes.
        /// </summary>
        public Int32 HPeriod = 0;
        /// <summary>
        /// Set by SetMateStdPrice_ZuiXin: HBDate is the first of the month and HEDate the first of
        /// the next month, used as an exclusive end.
        /// </summary>
        public DateTime HBDate;
        public DateTime HEDate;
        /// <summary>
        /// The day currently being processed; it is written into each saved bill and shown in
        /// lblHMaterName.
        /// </summary>
        public DateTime HDate;
        /// <summary>
        /// Scratch values overwritten for each pay row before being copied into a new bill.
        /// </summary>
        public Int64 HGroupID = 0;
        public Int64 HEmpID;
        public double HMoney;

        /// <summary>
        /// Only its BillType is read, to request a new bill number for each saved bill.
        /// </summary>
        public ClsPay_PayMentDayBill BillNew = new ClsPay_PayMentDayBill();

        public Pay_AccPayMentDayBill4()
        {
            InitializeComponent();

        }
        /// <summary>
        /// The work is started from a timer instead of from Load, so it runs from the message loop
        /// after the Load handler has returned.
        /// </summary>
        private void Pay_AccPayMentDayBill4_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;

        }

        /// <summary>
        /// The three buttons differ only in the code they store before hiding the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.HCode = 1;
            this.Hide();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.HCode = 2;
            this.Hide();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.HCode = 3;
            this.Hide();
        }
        /// <summary>
        /// The timer is turned off before the long run starts, so the Application.DoEvents calls
        /// inside it cannot deliver another tick and start the accounting a second time.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            SetMateStdPrice();
        }

        #region 所有核算执行过程

        /// <summary>
        /// Returns true unconditionally, so SetMateStdPrice always goes on to the switch.
        /// </summary>
        private  Boolean AllowBegin()
        {
            return true;
        }

        /// <summary>
        /// 设置物料最新价为当月标准价
        /// </summary>
        private void SetMateStdPrice()
        {
            if (!AllowBegin())
            {
                MessageBox.Show("您设置核算信息有错误，不能进行核算！请与管理员联系");
                return;
            }
            // Value 2 runs SetMateStdPrice_ZuiXin; cases 1, 3 and 4 are empty.
            switch (HSetType)
            {
                case 0://结算核算
                    SetMateStdPrice_JQ();
                    break;

                case 1://最新价格核算
                    break;

                case 2://移动平均核算
                  SetMateStdPrice_ZuiXin();
                    break;

                case 3://先进先出核算
                    break;

                case 4://计划成本核算
                    break;

                    
            }
        }

        /// <summary>
        /// Gets the materials in the HBMaterNumber to HEMaterNumber range for the current cost
        /// period dates in Pub_Class.ClsPub, then runs h_p_K3_AccMateOutPrice once per material
        /// with the year, period, both dates and the material's HMaterID.
        /// </summary>
        private void SetMateStdPrice_JQ()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            DataSet ds;
            Int32 i;
            // The dates are formatted with ToShortDateString, so their text follows the current
            // culture's short date format.
            ds = oCN.RunProcReturn("exec h_p_CB_getMaterialAToB  '" + Pub_Class.ClsPub.CBCurBDate.ToShortDateString() + "','" + Pub_Class.ClsPub.CBCurEDate.ToShortDateString() + "','" + HBMaterNumber.Trim().Replace("'", "''") + "','" + HEMaterNumber.Trim().Replace("'", "''") + "'," + HMaterType.ToString(), "gy_czygl");
            // The null test comes first, so a failed call shows the message instead of throwing on
            // Tables[0].
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("错误的物料段！");
                return;
            }

            // Progress counts materials; after the third of ten materials the label reads 3/10.
            pb1.Maximum = ds.Tables[0].Rows.Count;
            pb1.Value = 0;
            for (i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Application.DoEvents();
                oCN.RunProc("exec h_p_K3_AccMateOutPrice " + Pub_Class.ClsPub.CBCurYear.ToString() + "," + Pub_Class.ClsPub.CBCurPeriod.ToString() + ",'" + Pub_Class.ClsPub.CBCurBDate.ToShortDateString() + "','" + Pub_Class.ClsPub.CBCurEDate.ToShortDateString() + "'," + Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i]["HMaterID"]));
                Application.DoEvents();
                pb1.Value = i + 1;
                lblHCount.Text = pb1.Value.ToString() + "/" + pb1.Maximum.ToString();
                Application.DoEvents();
            }

        }

        /// <summary>
        /// Builds day pay bills for each day of the month in HYear and HPeriod, first from each
        /// active work group's pay rows, then from a day-wide procedure, and stops at the first
        /// bill that fails to save.
        /// </summary>
        private void SetMateStdPrice_ZuiXin()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            DataSet ds, ds1, ds2, ds3, ds4;
            Int32 i, j, k;
            ClsPay_PayMentDayBill PayMain = new ClsPay_PayMentDayBill();
            ClsPay_PayMentDayBillSub PaySub;

            // HPeriod 2 in a non-leap year gives the first of February as HBDate and the first of
            // March as HEDate, so the day query below returns 28 rows.
            HBDate = Pub_Class.ClsPub.isDate(HYear + "-" + HPeriod + "-01");
            HEDate = HBDate.AddMonths(1);

            // Only groups with hstopflag 0 are used; when there are none, the method returns
            // before touching any day.
            ds = oCN.RunProcReturn("select * from Gy_ClassTimePrjGroup where hstopflag=0", "Gy_ClassTimePrjGroup");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("错误的工作组！");
                return;
            }

            // Adds each type 'p' number from master..spt_values (0, 1, 2, ...) to HBDate and keeps
            // the results before HEDate, giving one row per calendar day of the month. Dates go in
            // as yyyyMMdd with the invariant culture, so SQL Server reads them the same way under
            // any locale.
            ds1 = oCN.RunProcReturn("select dateadd(dd,number,'" + HBDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "') AS hdate from master..spt_values  where type='p' and dateadd(dd,number,'" + HBDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "')<'" + HEDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'", "gy_czygl");
            // Progress counts days, not pay rows.
            pb1.Maximum = ds1.Tables[0].Rows.Count;
            pb1.Value = 0;
            for (i = 0; i < ds1.Tables[0].Rows.Count; i++)
            {
                HDate = Pub_Class.ClsPub.isDate(ds1.Tables[0].Rows[i][0]);

                Application.DoEvents();
                for (j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                     Application.DoEvents();
                    // The pay data comes from h_p_Pay_AccPayMentDayBillJT, called once for each
                    // date and group. The date is inserted in the yyyyMMdd form.
                    ds2 = oCN.RunProcReturn("exec h_p_Pay_AccPayMentDayBillJT '" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'," + Pub_Class.ClsPub.isLong(ds.Tables[0].Rows[j]["HItemID"]), "Pay_PayMentDayBillMain");

                    // Each row holds one employee's money, group, post, type and hours for this
                    // date and group.
                    if (ds2.Tables[0].Rows.Count > 0)
                    {
                        for (k = 0; k < ds2.Tables[0].Rows.Count; k++)
                        {
                            Application.DoEvents();
                            HEmpID = Pub_Class.ClsPub.isLong(ds2.Tables[0].Rows[k]["HEmpID"]);
                            HGroupID = Pub_Class.ClsPub.isLong(ds2.Tables[0].Rows[k]["HGroupID"]);
                            HMoney = Pub_Class.ClsPub.isDoule(ds2.Tables[0].Rows[k]["HMoney"]);
                            // Finds a bill dated HDate that has a detail line for this employee.
                            ds4 = oCN.RunProcReturn("select a.HInterID from Pay_PayMentDayBillMain a inner join Pay_PayMentDayBillSub b on a.hinterid=b.hinterid where HDate='" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' and b.HEmpID=" + HEmpID, "Pay_PayMentDayBillMain");
                            // Only the first HInterID returned is deleted, header then detail
                            // lines, so a rerun replaces the bill an earlier run saved for this
                            // employee and date instead of adding a second one.
                            if (ds4.Tables[0].Rows.Count > 0)
                            {
                                oCN.RunProc("delete Pay_PayMentDayBillMain where HInterID=" + Pub_Class.ClsPub.isLong(ds4.Tables[0].Rows[0][0]));
                                oCN.RunProc("delete Pay_PayMentDayBillSub where HInterID=" + Pub_Class.ClsPub.isLong(ds4.Tables[0].Rows[0][0]));
                            }

                            // A new bill object is made for every row, so each pay row becomes its
                            // own bill with exactly one detail line.
                            PayMain = new ClsPay_PayMentDayBill();
                            // The bill number comes from CreateBillCode using BillNew's type; any
                            // message it produces is written to the shared sExeReturnInfo.
                            PayMain.omodel.HBillNo = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                            PayMain.omodel.HDate = HDate;
                            PayMain.omodel.HDeptID = 0;
                            PayMain.omodel.HDeptName = "";
                            PayMain.omodel.HExplanation = "";
                            PayMain.omodel.HGroupID = HGroupID;
                            PayMain.omodel.HGroupName = "";
                            PayMain.omodel.HInnerBillNo = "";
                            PayMain.omodel.HMakeDate = Pub_Class.ClsPub.isStrNull(DateTime.Now);
                            PayMain.omodel.HMaker = "admin";
                            PayMain.omodel.HPeriod = HPeriod;
                            PayMain.omodel.HRemark = "";
                            PayMain.omodel.HYear = HYear;
                            PayMain.DetailColl = new System.Collections.Generic.List<ClsPay_PayMentDayBillSub>();
                            // The single detail line is entry 1, with all source and close fields
                            // left blank or zero.
                            PaySub = new ClsPay_PayMentDayBillSub();
                            PaySub.HEmpID = HEmpID;
                            PaySub.HEntryID = 1;
                            PaySub.HRemark = "";

                            PaySub.HSourceInterID = 0;
                            PaySub.HSourceEntryID = 0;
                            PaySub.HSourceBillType = "";
                            PaySub.HSourceBillNo = "";
                            PaySub.HRelationQty = 0;
                            PaySub.HRelationMoney = 0;
                            PaySub.HCloseMan = "";
                            PaySub.HEntryCloseDate = Pub_Class.ClsPub.isDate("");
                            PaySub.HCloseType = false;

                            PaySub.HPostID = Pub_Class.ClsPub.isLong(ds2.Tables[0].Rows[k]["HPostID"]);
                            PaySub.HEmpName = "";
                            PaySub.HEmpType = Pub_Class.ClsPub.isStrNull(ds2.Tables[0].Rows[k]["HEmpType"]);
                            // The whole amount is stored as piece pay and as the total, with time
                            // pay fixed at 0.
                            PaySub.HPiecePay = Pub_Class.ClsPub.isSingle(HMoney);
                            PaySub.HTimesPay = 0;
                            PaySub.HWorkTimes = Pub_Class.ClsPub.isSingle(ds2.Tables[0].Rows[k]["HTimes"]);
                            PaySub.HPayTotal = Pub_Class.ClsPub.isSingle(HMoney);
                            // Zero hours give an average hourly pay of 0 rather than a float
                            // division by zero; 240 money over 8 hours gives 30.
                            if (Pub_Class.ClsPub.isSingle(ds2.Tables[0].Rows[k]["HTimes"]) == 0)
                            {
                                PaySub.HAvghourPay = 0;
 
                            }
                            else
                            {
                                PaySub.HAvghourPay = Pub_Class.ClsPub.isSingle(HMoney) / Pub_Class.ClsPub.isSingle(ds2.Tables[0].Rows[k]["HTimes"]);
                            }

                            PayMain.DetailColl.Add(PaySub);
                            // On a failed save the message is shown and the method returns,
                            // leaving the remaining rows and days unprocessed; bills already saved
                            // stay, and this employee's earlier bill has already been deleted.
                            if (!PayMain.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                            {
                                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                                return;
                            }
                             
                        }
                    }

                }
                // Runs after every group for the day is done, with the date only; its rows go
                // through the same replace-and-save steps.
                ds3 = oCN.RunProcReturn("exec h_p_Pay_AccPayMentDayBillDR '" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'", "Pay_PayMentDayBillMain");
                if (ds3.Tables[0].Rows.Count > 0)
                {
                    for (k = 0; k < ds3.Tables[0].Rows.Count; k++)
                    {
                        Application.DoEvents();
                        HEmpID = Pub_Class.ClsPub.isLong(ds3.Tables[0].Rows[k]["HEmpID"]);
                        HGroupID = Pub_Class.ClsPub.isLong(ds3.Tables[0].Rows[k]["HGroupID"]);
                        HMoney = Pub_Class.ClsPub.isDoule(ds3.Tables[0].Rows[k]["HMoney"]);
                        // Because this lookup also matches bills saved earlier in the group pass,
                        // a row here for the same employee and date replaces that bill.
                        ds4 = oCN.RunProcReturn("select a.HInterID from Pay_PayMentDayBillMain a inner join Pay_PayMentDayBillSub b on a.hinterid=b.hinterid where HDate='" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' and b.HEmpID=" + HEmpID, "Pay_PayMentDayBillMain");
                        if (ds4.Tables[0].Rows.Count > 0)
                        {
                            oCN.RunProc("delete Pay_PayMentDayBillMain where HInterID=" + Pub_Class.ClsPub.isLong(ds4.Tables[0].Rows[0][0]));
                            oCN.RunProc("delete Pay_PayMentDayBillSub where HInterID=" + Pub_Class.ClsPub.isLong(ds4.Tables[0].Rows[0][0]));
                        }

                        // Same bill construction as the group pass, but fields are read from ds3.
                        PayMain = new ClsPay_PayMentDayBill();
                        PayMain.omodel.HBillNo = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                        PayMain.omodel.HDate = HDate;
                        PayMain.omodel.HDeptID = 0;
                        PayMain.omodel.HDeptName = "";
                        PayMain.omodel.HExplanation = "";
                        PayMain.omodel.HGroupID = HGroupID;
                        PayMain.omodel.HGroupName = "";
                        PayMain.omodel.HInnerBillNo = "";
                        PayMain.omodel.HMakeDate = Pub_Class.ClsPub.isStrNull(DateTime.Now);
                        PayMain.omodel.HMaker = "admin";
                        PayMain.omodel.HPeriod = HPeriod;
                        PayMain.omodel.HRemark = "";
                        PayMain.omodel.HYear = HYear;
                        PayMain.DetailColl = new System.Collections.Generic.List<ClsPay_PayMentDayBillSub>();
                        PaySub = new ClsPay_PayMentDayBillSub();
                        PaySub.HEmpID = HEmpID;
                        PaySub.HEntryID = 1;
                        PaySub.HRemark = "";

                        PaySub.HSourceInterID = 0;
                        PaySub.HSourceEntryID = 0;
                        PaySub.HSourceBillType = "";
                        PaySub.HSourceBillNo = "";
                        PaySub.HRelationQty = 0;
                        PaySub.HRelationMoney = 0;
                        PaySub.HCloseMan = "";
                        PaySub.HEntryCloseDate = Pub_Class.ClsPub.isDate("");
                        PaySub.HCloseType = false;

                        PaySub.HPostID = Pub_Class.ClsPub.isLong(ds3.Tables[0].Rows[k]["HPostID"]);
                        PaySub.HEmpName = "";
                        PaySub.HEmpType = Pub_Class.ClsPub.isStrNull(ds3.Tables[0].Rows[k]["HEmpType"]);
                        PaySub.HPiecePay = Pub_Class.ClsPub.isSingle(HMoney);
                        PaySub.HTimesPay = 0;
                        PaySub.HWorkTimes = Pub_Class.ClsPub.isSingle(ds3.Tables[0].Rows[k]["HTimes"]);
                        PaySub.HPayTotal = Pub_Class.ClsPub.isSingle(HMoney);
                        if (Pub_Class.ClsPub.isSingle(ds3.Tables[0].Rows[k]["HTimes"]) == 0)
                        {
                            PaySub.HAvghourPay = 0;

                        }
                        else
                        {
                            PaySub.HAvghourPay = Pub_Class.ClsPub.isSingle(HMoney) / Pub_Class.ClsPub.isSingle(ds3.Tables[0].Rows[k]["HTimes"]);
                        }

                        PayMain.DetailColl.Add(PaySub);

                        // A failure here also ends the whole run, including the remaining days.
                        if (!PayMain.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                        {
                            MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                            return;
                        }

                    }
                }
                Application.DoEvents();
                // Progress moves once per finished day; with 31 days, after the fifth it reads
                // 5/31.
                pb1.Value = i + 1;
                lblHCount.Text = pb1.Value.ToString() + "/" + pb1.Maximum.ToString();
                lblHMaterName.Text = HDate.ToString();
                Application.DoEvents();
            }


        }
        #endregion

    }
}
