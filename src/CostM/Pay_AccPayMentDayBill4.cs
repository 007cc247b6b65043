/*
 * Runs a calculation wizard step once the form is shown, with all work on the UI thread. The Load
 * handler starts a one-shot timer, and its tick picks a branch from HSetType. One branch runs a
 * stored procedure for each material in a number range. The other rebuilds one daily pay bill for
 * each employee row, for each day of the month given by HYear and HPeriod. The caller sets the
 * public fields before showing the form and reads HCode after a button hides it; the fields HDate,
 * HEmpID, HGroupID and HMoney are overwritten for every row processed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace CostM
{
    public class Pay_AccPayMentDayBill4 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used only for its BillType, which is passed to CreateBillCode when each new bill number
        /// is made.
        /// </summary>
        public DAL.ClsPay_PayMentDayBill BillNew = new DAL.ClsPay_PayMentDayBill();
        /// <summary>
        /// Stays 0 until a button is pressed; then it holds 1, 2 or 3 for the three buttons.
        /// </summary>
        public int HCode;
        public string HPathBakServer;
        public string HHardDisk;
        public int HDelDays;
        public string HBMaterNumber;
        public string HEMaterNumber;
        public int HMaterType;
        /// <summary>
        /// Selects the branch in SetMateStdPrice. 0 runs the per-material pass and 2 runs the daily
        /// pay pass. Any other value does no work and shows no message.
        /// </summary>
        public int HSetType;
        /// <summary>
        /// HYear and HPeriod build the first day of the processed month, and both are copied into
        /// every bill header.
        /// </summary>
        public int HYear;
        public int HPeriod;
        /// <summary>
        /// HBDate and HEDate are overwritten by SetMateStdPrice_ZuiXin, so values set by the caller
        /// are not used there. They form a half-open month range.
        /// </summary>
        public DateTime HBDate;
        public DateTime HEDate;
        public DateTime HDate;
        public long HGroupID;
        public long HEmpID;
        public double HMoney;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ProgressBar pb1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblHMaterName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblHCount;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;
        public Pay_AccPayMentDayBill4()
        {
            InitializeComponent();
           
        }
        /// <summary>
        /// Work starts on the first timer tick rather than here, so the form is shown and painted
        /// before the long loop runs.
        /// </summary>
        private void Pay_AccPayMentDayBill4_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Each button only records its code and hides the form. A click during a running loop
            // does not stop that loop.
            HCode = 1;
            this.Hide();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            HCode = 2;
            this.Hide();
        }
        private void button3_Click(object sender, EventArgs e)
        {
            HCode = 3;
            this.Hide();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first because Application.DoEvents in the loops dispatches
            // pending timer messages. While still enabled, the tick would re-enter the
            // calculation.
            timer1.Enabled = false;
            SetMateStdPrice();
        }
        //核算前的准备工作
        private bool AllowBegin()
        {  
            return true;
        }
        //核算开始
        private void SetMateStdPrice()
        {
            // When the preparation check fails, a message is shown before any database work and
            // nothing is changed.
            if (AllowBegin() == false)
            {
                MessageBox.Show("您设置核算信息有错误，不能进行核算！请与管理员联系");
                return;
            }
           
            // Dispatch on HSetType. Only 0 and 2 have cases.
            switch (HSetType)
            {
                case 0://月加权平均
                    {
                        SetMateStdPrice_JQ();
                        break;
                    }
                case 2:
                    {
                        SetMateStdPrice_ZuiXin();
                        break;
                    }

            }
        }

        #region 平均
        /// <summary>
        /// Fetches the materials of type HMaterType between HBMaterNumber and HEMaterNumber for the
        /// current costing period. It then calls h_p_K3_AccMateOutPrice once per material with the
        /// period year, period, dates and the material's HMaterID. Single quotes in the material
        /// numbers are doubled so the values stay inside their SQL string literals.
        /// </summary>
        private void SetMateStdPrice_JQ()
        {
            Pub_Class.ClsSqlHelper sqlhelp = new SQLHelper.ClsCN();
            DataSet ODS;
            ODS = sqlhelp.RunProcReturn("exec h_p_CB_getMaterialAToB  '" + Pub_Class.ClsPub.CBCurBDate.ToShortDateString() + "','" + Pub_Class.ClsPub.CBCurEDate.ToShortDateString() + "','" + HBMaterNumber.Trim().Replace("'", "''") + "','" + HEMaterNumber.Trim().Replace("'", "''") + "'," + HMaterType.ToString(), "gy_czygl");
            // A null or empty result stops here with a message, and the progress bar is left
            // untouched.
            if (ODS == null || ODS.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("错误的物料段！");
                return;
            }
            // The progress range equals the material count. For example, 40 materials give labels
            // 1/40 through 40/40.
            pb1.Maximum = ODS.Tables[0].Rows.Count;
            pb1.Value = 0;
            int i = 0;
            while (i < ODS.Tables[0].Rows.Count)
            {
                // DoEvents before and after each procedure call repaints the bar and label and
                // handles clicks between calls.
                Application.DoEvents();
                sqlhelp.RunProc("exec h_p_K3_AccMateOutPrice " + Pub_Class.ClsPub.CBCurYear.ToString() + "," + Pub_Class.ClsPub.CBCurPeriod.ToString() + ",'" + Pub_Class.ClsPub.CBCurBDate.ToShortDateString() + "','" + Pub_Class.ClsPub.CBCurEDate.ToShortDateString() + "'," + Pub_Class.ClsPub.isStrNull(ODS.Tables[0].Rows[i]["HMaterID"]));
                Application.DoEvents();
                pb1.Value = i + 1;
                lblHCount.Text = pb1.Value.ToString() + "/" + pb1.Maximum.ToString();
                Application.DoEvents();
                i = i + 1;
            }
        }
        #endregion
        #region 最新价
        /// <summary>
        /// Walks each day of the month, and for each day each active work group. For every row
        /// returned by the group procedure, it replaces that employee's bill for the day with a new
        /// one-line bill. After all groups, it does the same for rows from a second, date-only
        /// procedure. Any failed save ends the whole run.
        /// </summary>
        private void SetMateStdPrice_ZuiXin()
        {
            // Builds day 1 of month HPeriod in HYear. HEDate is day 1 of the next month; for
            // period 12, AddMonths rolls into January of the next year.
            HBDate = Pub_Class.ClsPub.isDate(HYear.ToString() + "-" + HPeriod + "-" + "01");
            HEDate = HBDate.AddMonths(1);
            Pub_Class.ClsSqlHelper sqlhelp = new SQLHelper.ClsCN();
            DataSet ODSDept;
            // Only groups with hstopflag 0 are processed. If there are none, the run stops before
            // any bill is deleted.
            ODSDept = sqlhelp.RunProcReturn("select * from Gy_ClassTimePrjGroup where hstopflag=0", "Gy_ClassTimePrjGroup");
            if (ODSDept == null || ODSDept.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("错误的工作组！");
                return;
            }
            DataSet ODS;
            // Adds the numbers 0, 1, 2 and so on as days to HBDate and keeps dates before HEDate,
            // giving one row per calendar day (28 to 31). Dates are sent as invariant yyyyMMdd, so
            // the server reads them the same way regardless of the client culture.
            ODS = sqlhelp.RunProcReturn("select dateadd(dd,number,'" + HBDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "') AS hdate from master..spt_values  where type='p' and dateadd(dd,number,'" + HBDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "')<'" + HEDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'", "gy_czygl");
            // Progress counts days only; groups and employees within a day do not advance the bar.
            pb1.Maximum = ODS.Tables[0].Rows.Count;
            pb1.Value = 0;
            int i = 0;
            while (i < ODS.Tables[0].Rows.Count)
            {
                // HDate is shared by every query and bill built for this day.
                HDate = Pub_Class.ClsPub.isDate(ODS.Tables[0].Rows[i][0]);
                Application.DoEvents();
                int j = 0;
                while (j < ODSDept.Tables[0].Rows.Count)
                {
                    Application.DoEvents();
                    DataSet JTTable;
                    // Each returned row supplies the HEmpID, HGroupID, HMoney, HPostID, HEmpType
                    // and HTimes columns read below.
                    JTTable = sqlhelp.RunProcReturn("exec h_p_Pay_AccPayMentDayBillJT '" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'," + Pub_Class.ClsPub.isLong(ODSDept.Tables[0].Rows[j]["HItemID"]), "Pay_PayMentDayBillMain");
                    if (JTTable.Tables[0].Rows.Count > 0)
                    {
                        int k = 0;
                        while (k < JTTable.Tables[0].Rows.Count)
                        {
                            Application.DoEvents();
                            HEmpID = Pub_Class.ClsPub.isLong(JTTable.Tables[0].Rows[k]["HEmpID"]);
                            HGroupID = Pub_Class.ClsPub.isLong(JTTable.Tables[0].Rows[k]["HGroupID"]);
                            HMoney = Pub_Class.ClsPub.isDoule(JTTable.Tables[0].Rows[k]["HMoney"]);
                            DataSet ODSHave;
                            // Looks up a bill already saved for this employee on this date. Only
                            // the first HInterID found is deleted, from both the main and sub
                            // tables, so rerunning a day replaces that bill rather than adding
                            // another.
                            ODSHave = sqlhelp.RunProcReturn("select a.HInterID from Pay_PayMentDayBillMain a inner join Pay_PayMentDayBillSub b on a.hinterid=b.hinterid where HDate='" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' and b.HEmpID=" + HEmpID, "Pay_PayMentDayBillMain");
                            if (ODSHave.Tables[0].Rows.Count > 0)
                            {
                                sqlhelp.RunProc("delete Pay_PayMentDayBillMain where HInterID=" + Pub_Class.ClsPub.isLong(ODSHave.Tables[0].Rows[0][0]));
                                sqlhelp.RunProc("delete Pay_PayMentDayBillSub where HInterID=" + Pub_Class.ClsPub.isLong(ODSHave.Tables[0].Rows[0][0]));
                            }
                            DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
                            // Each row gets its own bill number. Error text from CreateBillCode
                            // and AddBill goes into the shared sExeReturnInfo, which the failure
                            // message shows.
                            oBill.omodel.HBillNo = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                            oBill.omodel.HDate = HDate;
                            oBill.omodel.HDeptID = 0;
                            oBill.omodel.HDeptName = "";
                            oBill.omodel.HExplanation = "";
                            oBill.omodel.HGroupID = HGroupID;
                            oBill.omodel.HGroupName = "";
                            oBill.omodel.HInnerBillNo = "";
                            // The make date is stored as the string form of the current local
                            // time, and the maker is fixed.
                            oBill.omodel.HMakeDate = Pub_Class.ClsPub.isStrNull(DateTime.Now);
                            oBill.omodel.HMaker = "admin";
                            oBill.omodel.HPeriod = HPeriod;
                            oBill.omodel.HRemark = "";
                            oBill.omodel.HYear = HYear;
                            oBill.DetailColl = new List<Model.ClsPay_PayMentDayBillSub>();
                            Model.ClsPay_PayMentDayBillSub subline = new Model.ClsPay_PayMentDayBillSub();
                            subline.HEmpID = HEmpID;
                            subline.HEntryID = 1;
                            subline.HRemark = "";
                            subline.HSourceInterID = 0;
                            subline.HSourceEntryID = 0;
                            subline.HSourceBillType = "";
                            subline.HSourceBillNo = "";
                            subline.HRelationQty = 0;
                            subline.HRelationMoney = 0;
                            subline.HCloseMan = "";
                            subline.HEntryCloseDate = Pub_Class.ClsPub.isDate("");
                            subline.HCloseType = false;

                            subline.HPostID = Pub_Class.ClsPub.isLong(JTTable.Tables[0].Rows[k]["HPostID"]);
                            subline.HEmpName = "";
                            subline.HEmpType = Pub_Class.ClsPub.isStrNull(JTTable.Tables[0].Rows[k]["HEmpType"]);
                            // The whole row amount becomes both the piece pay and the pay total.
                            // Time pay is 0.
                            subline.HPiecePay = Pub_Class.ClsPub.isSingle(HMoney);
                            subline.HTimesPay = 0;
                            subline.HWorkTimes = Pub_Class.ClsPub.isSingle(JTTable.Tables[0].Rows[k]["HTimes"]);
                            subline.HPayTotal = Pub_Class.ClsPub.isSingle(HMoney);
                            // The zero check avoids dividing by zero hours. For example, a money
                            // value of 120 with 8 hours gives 15, and with 0 hours gives 0.
                            if (Pub_Class.ClsPub.isSingle(JTTable.Tables[0].Rows[k]["HTimes"]) == 0)
                            {
                                subline.HAvghourPay = 0;
                            }
                            else
                            {
                                subline.HAvghourPay = Pub_Class.ClsPub.isSingle(HMoney) / Pub_Class.ClsPub.isSingle(JTTable.Tables[0].Rows[k]["HTimes"]);
                            }
                            oBill.DetailColl.Add(subline);
                            // A failed save shows a message and ends the whole calculation.
                            // Deletions and bills already written for earlier rows and days stay,
                            // because each statement runs on its own.
                            if (oBill.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                            {
                                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                                return;
                            }
                            k = k + 1;
                        }

                    }
                    j = j + 1;
                }
                DataSet TempTable;
                // Runs once per date after all groups, and its rows go through the same
                // replace-and-save steps as the group rows.
                TempTable = sqlhelp.RunProcReturn("exec h_p_Pay_AccPayMentDayBillDR '" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'", "Pay_PayMentDayBillMain");
                if (TempTable.Tables[0].Rows.Count > 0)
                {
                    int k = 0;
                    while (k < TempTable.Tables[0].Rows.Count)
                    {
                        Application.DoEvents();
                        HEmpID = Pub_Class.ClsPub.isLong(TempTable.Tables[0].Rows[k]["HEmpID"]);
                        HGroupID = Pub_Class.ClsPub.isLong(TempTable.Tables[0].Rows[k]["HGroupID"]);
                        HMoney = Pub_Class.ClsPub.isDoule(TempTable.Tables[0].Rows[k]["HMoney"]);
                        DataSet ODSHave;
                        // Same lookup as in the group loop. A bill just written for this employee
                        // and date by a group row is found here and deleted.
                        ODSHave = sqlhelp.RunProcReturn("select a.HInterID from Pay_PayMentDayBillMain a inner join Pay_PayMentDayBillSub b on a.hinterid=b.hinterid where HDate='" + HDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' and b.HEmpID=" + HEmpID, "Pay_PayMentDayBillMain");
                        if (ODSHave.Tables[0].Rows.Count > 0)
                        {
                            sqlhelp.RunProc("delete Pay_PayMentDayBillMain where HInterID=" + Pub_Class.ClsPub.isLong(ODSHave.Tables[0].Rows[0][0]));
                            sqlhelp.RunProc("delete Pay_PayMentDayBillSub where HInterID=" + Pub_Class.ClsPub.isLong(ODSHave.Tables[0].Rows[0][0]));
                        }
                        DAL.ClsPay_PayMentDayBill oBill = new DAL.ClsPay_PayMentDayBill();
                        oBill.omodel.HBillNo = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                        oBill.omodel.HDate = HDate;
                        oBill.omodel.HDeptID = 0;
                        oBill.omodel.HDeptName = "";
                        oBill.omodel.HExplanation = "";
                        oBill.omodel.HGroupID = HGroupID;
                        oBill.omodel.HGroupName = "";
                        oBill.omodel.HInnerBillNo = "";
                        oBill.omodel.HMakeDate = Pub_Class.ClsPub.isStrNull(DateTime.Now);
                        oBill.omodel.HMaker = "admin";
                        oBill.omodel.HPeriod = HPeriod;
                        oBill.omodel.HRemark = "";
                        oBill.omodel.HYear = HYear;
                        oBill.DetailColl = new List<Model.ClsPay_PayMentDayBillSub>();
                        Model.ClsPay_PayMentDayBillSub subline = new Model.ClsPay_PayMentDayBillSub();
                        subline.HEmpID = HEmpID;
                        subline.HEntryID = 1;
                        subline.HRemark = "";
                        subline.HSourceInterID = 0;
                        subline.HSourceEntryID = 0;
                        subline.HSourceBillType = "";
                        subline.HSourceBillNo = "";
                        subline.HRelationQty = 0;
                        subline.HRelationMoney = 0;
                        subline.HCloseMan = "";
                        subline.HEntryCloseDate = Pub_Class.ClsPub.isDate("");
                        subline.HCloseType = false;

                        subline.HPostID = Pub_Class.ClsPub.isLong(TempTable.Tables[0].Rows[k]["HPostID"]);
                        subline.HEmpName = "";
                        subline.HEmpType = Pub_Class.ClsPub.isStrNull(TempTable.Tables[0].Rows[k]["HEmpType"]);
                        subline.HPiecePay = Pub_Class.ClsPub.isSingle(HMoney);
                        subline.HTimesPay = 0;
                        subline.HWorkTimes = Pub_Class.ClsPub.isSingle(TempTable.Tables[0].Rows[k]["HTimes"]);
                        subline.HPayTotal = Pub_Class.ClsPub.isSingle(HMoney);
                        if (Pub_Class.ClsPub.isSingle(TempTable.Tables[0].Rows[k]["HTimes"]) == 0)
                        {
                            subline.HAvghourPay = 0;
                        }
                        else
                        {
                            // Same hourly average as above. Both the money and the hours are
                            // converted to single before dividing.
                            subline.HAvghourPay = Pub_Class.ClsPub.isSingle(HMoney) / Pub_Class.ClsPub.isSingle(TempTable.Tables[0].Rows[k]["HTimes"]);
                        }
                        oBill.DetailColl.Add(subline);
                        // A failure here also ends the run partway through the day. That day's
                        // progress label is not updated.
                        if (oBill.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                        {
                            MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                            return;
                        }
                        k = k + 1;
                    }

                }

                Application.DoEvents();
                // The bar advances only after both the group rows and the date-only rows of the
                // day are saved.
                pb1.Value = i + 1;
                lblHCount.Text = pb1.Value.ToString() + "/" + pb1.Maximum.ToString();

                // lblHMaterName shows the date just finished, next to the caption label1.
                lblHMaterName.Text = HDate.ToString();
                Application.DoEvents();
                i = i + 1;
            }

        }
        #endregion
        /// <summary>
        /// Disposes the designer container, which owns timer1.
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
        /// Sets up the layout: a picture on the left, progress controls in the middle and the three
        /// buttons in a bottom panel. timer1 is created disabled with its default interval, and
        /// only the Load handler enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_AccPayMentDayBill4));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pb1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHMaterName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblHCount = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(201, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 25);
            this.button1.TabIndex = 5;
            this.button1.Text = "上一步";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(299, 14);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 25);
            this.button2.TabIndex = 6;
            this.button2.Text = "下一步";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(417, 14);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(70, 25);
            this.button3.TabIndex = 7;
            this.button3.Text = "退出";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 315);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 55);
            this.panel1.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(172, 315);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(180, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 12);
            this.label5.TabIndex = 11;
            // 
            // pb1
            // 
            this.pb1.Location = new System.Drawing.Point(208, 229);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(285, 25);
            this.pb1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(212, 198);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "当前核算日期：";
            // 
            // lblHMaterName
            // 
            this.lblHMaterName.AutoSize = true;
            this.lblHMaterName.Location = new System.Drawing.Point(305, 198);
            this.lblHMaterName.Name = "lblHMaterName";
            this.lblHMaterName.Size = new System.Drawing.Size(29, 12);
            this.lblHMaterName.TabIndex = 14;
            this.lblHMaterName.Text = "日期";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(206, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "正在核算日工资请稍候...";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(212, 267);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(179, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "正在读取当前日期的工资数据...";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(212, 161);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 17;
            this.label6.Text = "核算进度：";
            // 
            // lblHCount
            // 
            this.lblHCount.AutoSize = true;
            this.lblHCount.Location = new System.Drawing.Point(283, 161);
            this.lblHCount.Name = "lblHCount";
            this.lblHCount.Size = new System.Drawing.Size(47, 12);
            this.lblHCount.TabIndex = 18;
            this.lblHCount.Text = "100/100";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Pay_AccPayMentDayBill4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 370);
            this.Controls.Add(this.lblHCount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblHMaterName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pb1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Name = "Pay_AccPayMentDayBill4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "日工资核算向导";
            this.Load += new System.EventHandler(this.Pay_AccPayMentDayBill4_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
