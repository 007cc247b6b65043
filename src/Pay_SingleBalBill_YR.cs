/*
 * Imports wage rows for a chosen year and period and saves each row as its own bill. On load, the
 * form reads the current cost accounting period and offers that year, the three years before it
 * and a blank entry. The import button first checks that the period is still open and asks before
 * replacing bills already saved for it. It then runs a stored procedure for the source rows and
 * rejects the whole batch if any row has a zero price. Each row is saved as a one-line bill
 * through the shared BillNew object, and any failed save removes every saved bill of the period.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using Pub_Class;

namespace PayM
{
    public class Pay_SingleBalBill_YR : Form
    {
        public ComboBox cmbHYear;
        public ComboBox cmbHPeriod;
        private Label label3;
        private Label label4;
        private Button button2;
        private Button button1;
        /// <summary>
        /// Reused for every imported row: each loop pass overwrites its header fields in omodel and
        /// replaces DetailColl before calling AddBill.
        /// </summary>
        public DAL.ClsPay_SingleBalBill BillNew = new DAL.ClsPay_SingleBalBill();
        private IContainer components = null;

        public Pay_SingleBalBill_YR()
        {
            this.InitializeComponent();
        }

        private void Pay_SingleBalBill_YR_Load(object sender, EventArgs e)
        {
            this.cmbHYear.Items.Clear();
            int H_Year = 0;
            int H_Period = 0;

            // If the period lookup fails, no year is added, so cmbHYear.Text stays empty and the
            // import button refuses to run.
            if (!ClsPub.Sub_GetCurPeriod(ref H_Year, ref H_Period))
            {
                MessageBox.Show("获取成本会计期间失败!");
            }
            else
            {
                cmbHYear.Items.Add(H_Year);
                cmbHYear.Items.Add(H_Year - 1);
                cmbHYear.Items.Add(H_Year - 2);
                cmbHYear.Items.Add(H_Year - 3);
                // The blank entry lets the user pick no year at all, which button1_Click rejects.
                cmbHYear.Items.Add("");
                cmbHYear.SelectedIndex = 0;
                // cmbHPeriod is a DropDownList holding "1" to "12", so setting Text selects the
                // matching item; for example, period 3 selects "3".
                cmbHPeriod.Text = H_Period.ToString();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
          
            if (cmbHYear.Text == "")
            {
                MessageBox.Show("请选择年份！");
                return;
            }
            ClsCN Cn = new ClsCN();
           
        

            DataSet _dsAccountPeriod;
            // The year and period texts are joined straight into the SQL. Only rows with
            // HEndFlag=0 are returned, and an empty result is reported as the period already being
            // closed.
            string s = "select * from xt_AccountPeriod where HYear=" +
                               cmbHYear.Text + " and HPeriod=" + cmbHPeriod.Text + " and HEndFlag=0";
            _dsAccountPeriod = Cn.RunProcReturn(s, "xt_AccountPeriod", ref Pub_Class.ClsPub.sErrInfo);
            if (_dsAccountPeriod == null)
            {
                MessageBox.Show("获取会计期间出错：" + Pub_Class.ClsPub.sErrInfo);
                return;
            }
            if (_dsAccountPeriod.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("本会计期间已结账，不允许引入！");
                return;
            }


          
            // Saved bills (HSaveFlag=1) for this year and period mark an earlier import; the
            // import loop below writes bills with HSaveFlag true, so they match this query.
            _dsAccountPeriod = Cn.RunProcReturn("select * from Pay_SingleBalBillMain  where HSaveFlag=1 and HYear=" +
                               cmbHYear.Text + " and HPeriod=" + cmbHPeriod.Text, "Pay_SingleBalBillMain", ref Pub_Class.ClsPub.sErrInfo);
            if (_dsAccountPeriod == null)
            {
                MessageBox.Show("判断是否已引入出错：" + Pub_Class.ClsPub.sErrInfo);
                return;
            }


            // Set only when the user confirms, so existing bills are deleted later and not here.
            bool bOverwrite = false;
            if (_dsAccountPeriod.Tables[0].Rows.Count != 0)
            {
                if (MessageBox.Show("本会计期间已引入，是否覆盖？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    bOverwrite = true;
                }
                else
                {
                    return;
                }
            }

            // This call passes no error-info argument, so a null result can only be reported with
            // a generic message.
            _dsAccountPeriod = Cn.RunProcReturn("exec h_p_Pay_SingleBalBill_YR " +
                                   cmbHYear.Text + "," + cmbHPeriod.Text, "h_p_Pay_SingleBalBill_YR");
            if (_dsAccountPeriod == null)
            {
                MessageBox.Show("获取引入数据出错！");
                return;
            }




            // Every row is checked before anything is deleted or written, so a zero price aborts
            // the import and leaves existing bills untouched.
            for (int i = 0; i < _dsAccountPeriod.Tables[0].Rows.Count; i++)
            {
                if (ClsPub.isDoule(_dsAccountPeriod.Tables[0].Rows[i]["HPrice"]) == 0)
                {
                    MessageBox.Show("物料代码：" + _dsAccountPeriod.Tables[0].Rows[i]["HMaterNumber"].ToString() + "，工序：" + _dsAccountPeriod.Tables[0].Rows[i]["HProcName"].ToString() + " 工价为0，不允许引入！");
                    return;
                }
            }

            // The old bills are removed only after the source data has been fetched and validated.
            if (bOverwrite)
            {
                Cn.RunProc("delete Pay_SingleBalBillMain  where HSaveFlag=1 and HYear=" +
                           cmbHYear.Text + " and HPeriod=" + cmbHPeriod.Text);
            }

            // Each source row becomes a separate bill with a single detail line, so n rows produce
            // n bills and n bill numbers.
            for (int i = 0; i < _dsAccountPeriod.Tables[0].Rows.Count; i++)
            {
                

                this.BillNew.omodel.HYear = ClsPub.isLong(cmbHYear.Text);
                this.BillNew.omodel.HPeriod = ClsPub.isLong(cmbHPeriod.Text);
                // A fresh bill number is generated for every row, because each pass saves a new
                // bill.
                this.BillNew.omodel.HBillNo = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo,true);
                // The bill date is the first day of the selected period; for example, year Y and
                // period 3 build the text "Y-3-01".
                this.BillNew.omodel.HDate = ClsPub.isDate((cmbHYear.Text + "-" + cmbHPeriod.Text + "-01"));
                this.BillNew.omodel.HRemark = "";
             

                // The group, department and employee are copied from the source row, so bills
                // split along the rows that the procedure returns.
                this.BillNew.omodel.HGroupID = ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HGroupID"]);
                this.BillNew.omodel.HDeptID = ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HDeptID"]);
                this.BillNew.omodel.HEmpID = ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HEmpID"]);
                this.BillNew.omodel.HPayType = 0;
                this.BillNew.omodel.HExplanation = "";
                this.BillNew.omodel.HInnerBillNo = "";
                this.BillNew.omodel.HSaveFlag = true;

                // A new list is needed on each pass; otherwise the lines from earlier rows would
                // be saved again with the next bill.
                this.BillNew.DetailColl = new List<Model.ClsPay_SingleBalBillSub>();

                Model.ClsPay_SingleBalBillSub sub = new Model.ClsPay_SingleBalBillSub();

                sub.HEntryID = 1;
                sub.HRemark = "";
                
                // The source interior ID, entry ID, bill type and bill number let the saved line
                // be traced back to the row it came from.
                sub.HSourceInterID = Pub_Class.ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HInterID"]);
                sub.HSourceEntryID = Pub_Class.ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HEntryID"]);
                sub.HSourceBillType = Pub_Class.ClsPub.isStrNull(_dsAccountPeriod.Tables[0].Rows[i]["HBillType"]);
               sub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(_dsAccountPeriod.Tables[0].Rows[i]["HBillNo"]);

                

                sub.HRelationQty = 0;
                sub.HRelationMoney = 0;
                sub.HCloseMan = "";
                sub.HEntryCloseDate = Pub_Class.ClsPub.isDate("1900-01-01");
                sub.HCloseType = false;
                sub.HMaterID = Pub_Class.ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HMaterID"]); ;
                sub.HProcID = Pub_Class.ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HProcID"]); ;

                sub.HSourceID = 0;
                sub.HEmpID = Pub_Class.ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HEmpID"]); ;
                sub.HTimes = 0;
                sub.HQty = Pub_Class.ClsPub.isDoule(_dsAccountPeriod.Tables[0].Rows[i]["HQty"]); 
                sub.HPrice = Pub_Class.ClsPub.isDoule(_dsAccountPeriod.Tables[0].Rows[i]["HPrice"]); 

                sub.HPriceRate = 1;
                sub.HSubsidyTotal = 0;
                sub.HDeuctTotal = 0;
                sub.HSubsidyID = 0;
                sub.HDeuctID = 0;
                // HMoney is taken from the source row as is, not computed here from HQty times
                // HPrice.
                sub.HMoney = Pub_Class.ClsPub.isDoule(_dsAccountPeriod.Tables[0].Rows[i]["HMoney"]); ;

               
                sub.HICMOInterID = Pub_Class.ClsPub.isLong(_dsAccountPeriod.Tables[0].Rows[i]["HICMOInterID"]); 
                sub.HICMOBillNo = Pub_Class.ClsPub.isStrNull(_dsAccountPeriod.Tables[0].Rows[i]["HICMOBillNo"]); ;

                sub.HProcReportInterID = 0;
                sub.HProcReportEntryID = 0;
                sub.HProcReportBillNo = "";
                sub.HProcPlanInterID = 0;
                sub.HProcPlanEntryID = 0;
                sub.HProcPlanBillNo = "";
                sub.HPackQty = 0;
                sub.HPackPrice = 0;
                sub.HPackMoney = 0;
                sub.HPackMaterID = 0;
                sub.HSubsidyQty = 0;
                sub.HSubsidyMoney = 0;
                sub.HSqty = 0;

                this.BillNew.DetailColl.Add(sub);


                // If this fails, ClsPub.sExeReturnInfo holds the reason shown to the user.
                bool b = this.BillNew.AddBill(ref ClsPub.sExeReturnInfo);

                if (!b)
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");

                    // Deletes every saved bill of the period, including those this loop already
                    // wrote, so a failed import leaves no partial set behind.
                    Cn.RunProc("delete Pay_SingleBalBillMain  where HSaveFlag=1 and HYear=" +
                               cmbHYear.Text + " and HPeriod=" + cmbHPeriod.Text);
                    return;
                }


            }




            MessageBox.Show("引入完毕！");
            this.Close();
            
        }

        /// <summary>
        /// Closes without importing anything.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources and may be null when the form has none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbHPeriod = new System.Windows.Forms.ComboBox();
            this.cmbHYear = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmbHYear
            // 
            this.cmbHYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHYear.FormattingEnabled = true;
            this.cmbHYear.Location = new System.Drawing.Point(88, 12);
            this.cmbHYear.Name = "cmbHYear";
            this.cmbHYear.Size = new System.Drawing.Size(122, 20);
            this.cmbHYear.TabIndex = 165;
            // 
            // cmbHPeriod
            // 
            this.cmbHPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHPeriod.FormattingEnabled = true;
            this.cmbHPeriod.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbHPeriod.Location = new System.Drawing.Point(88, 38);
            this.cmbHPeriod.Name = "cmbHPeriod";
            this.cmbHPeriod.Size = new System.Drawing.Size(122, 20);
            this.cmbHPeriod.TabIndex = 164;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(16, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 162;
            this.label3.Text = "年    份";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(16, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 163;
            this.label4.Text = "月    份";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(136, 80);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(76, 23);
            this.button2.TabIndex = 167;
            this.button2.Text = "取    消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(54, 80);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 23);
            this.button1.TabIndex = 166;
            this.button1.Text = "引    入";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Pay_SingleBalBill_YR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(245, 119);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmbHYear);
            this.Controls.Add(this.cmbHPeriod);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Name = "Pay_SingleBalBill_YR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工资汇报单引入";
            this.Load += new System.EventHandler(this.Pay_SingleBalBill_YR_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

















    }
}
