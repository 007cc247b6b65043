/*
 * Filter dialog that collects a date range and begin/end codes for employee, material and process,
 * exposing those controls publicly for the code that opened it. Load restores the group box's
 * control values saved under this form's Name, and OK saves them back before hiding. IsOk records
 * the outcome: Activated resets it to 0, OK sets 1, Cancel sets 2. Both buttons hide the form
 * rather than close it, so the instance and its entered values remain available afterwards.
 * Choosing a begin code also fills the matching end box when that box is empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PayM
{
	public class Pay_EmpWorkQtyEntryReportDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtpHEDate;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.DateTimePicker dtpHBDate;
        private System.Windows.Forms.Button cmdHEMaterID;
        private System.Windows.Forms.Button cmdHBMaterID;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtHEMaterID;
        public System.Windows.Forms.TextBox txtHBMaterID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdHEProcID;
        private System.Windows.Forms.Button cmdHBProcID;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox txtHEProcID;
        public System.Windows.Forms.TextBox txtHBProcID;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button cmdHEEmpID;
        private System.Windows.Forms.Button cmdHBEmpID;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtHEEmpID;
        public System.Windows.Forms.TextBox txtHBEmpID;
        private System.Windows.Forms.Label label3;
		/// <summary>
		/// Outcome code: 0 while the form is active, 1 after OK, 2 after Cancel; read it after the
		/// form is hidden.
		/// </summary>
		public int IsOk;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_EmpWorkQtyEntryReportDlg));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.cmdHEMaterID = new System.Windows.Forms.Button();
            this.cmdHBMaterID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHEMaterID = new System.Windows.Forms.TextBox();
            this.txtHBMaterID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdHEEmpID = new System.Windows.Forms.Button();
            this.cmdHBEmpID = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHEEmpID = new System.Windows.Forms.TextBox();
            this.txtHBEmpID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdHEProcID = new System.Windows.Forms.Button();
            this.cmdHBProcID = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHEProcID = new System.Windows.Forms.TextBox();
            this.txtHBProcID = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmdHEProcID);
            this.groupBox2.Controls.Add(this.cmdHBProcID);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtHEProcID);
            this.groupBox2.Controls.Add(this.txtHBProcID);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cmdHEEmpID);
            this.groupBox2.Controls.Add(this.cmdHBEmpID);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtHEEmpID);
            this.groupBox2.Controls.Add(this.txtHBEmpID);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dtpHEDate);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.dtpHBDate);
            this.groupBox2.Controls.Add(this.cmdHEMaterID);
            this.groupBox2.Controls.Add(this.cmdHBMaterID);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtHEMaterID);
            this.groupBox2.Controls.Add(this.txtHBMaterID);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(13, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(428, 147);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 72;
            this.label1.Text = "开始日期";
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(277, 21);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.Size = new System.Drawing.Size(135, 21);
            this.dtpHEDate.TabIndex = 75;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(218, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 73;
            this.label4.Text = "结束日期";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(71, 20);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.Size = new System.Drawing.Size(137, 21);
            this.dtpHBDate.TabIndex = 74;
            // 
            // cmdHEMaterID
            // 
            this.cmdHEMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEMaterID.Image")));
            this.cmdHEMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEMaterID.Location = new System.Drawing.Point(393, 80);
            this.cmdHEMaterID.Name = "cmdHEMaterID";
            this.cmdHEMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEMaterID.TabIndex = 71;
            this.cmdHEMaterID.UseVisualStyleBackColor = true;
            this.cmdHEMaterID.Click += new System.EventHandler(this.cmdHEMaterID_Click);
            // 
            // cmdHBMaterID
            // 
            this.cmdHBMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBMaterID.Image")));
            this.cmdHBMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBMaterID.Location = new System.Drawing.Point(186, 79);
            this.cmdHBMaterID.Name = "cmdHBMaterID";
            this.cmdHBMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBMaterID.TabIndex = 70;
            this.cmdHBMaterID.UseVisualStyleBackColor = true;
            this.cmdHBMaterID.Click += new System.EventHandler(this.cmdHBMaterID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(229, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 69;
            this.label5.Text = "至";
            // 
            // txtHEMaterID
            // 
            this.txtHEMaterID.Location = new System.Drawing.Point(277, 80);
            this.txtHEMaterID.Name = "txtHEMaterID";
            this.txtHEMaterID.Size = new System.Drawing.Size(115, 21);
            this.txtHEMaterID.TabIndex = 68;
            // 
            // txtHBMaterID
            // 
            this.txtHBMaterID.Location = new System.Drawing.Point(71, 81);
            this.txtHBMaterID.Name = "txtHBMaterID";
            this.txtHBMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHBMaterID.TabIndex = 67;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 66;
            this.label6.Text = "物   料";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(363, 165);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(62, 23);
            this.cmdCancel.TabIndex = 42;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(269, 165);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.TabIndex = 41;
            this.cmdOK.Text = "确定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdHEEmpID
            // 
            this.cmdHEEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEEmpID.Image")));
            this.cmdHEEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEEmpID.Location = new System.Drawing.Point(393, 50);
            this.cmdHEEmpID.Name = "cmdHEEmpID";
            this.cmdHEEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEEmpID.TabIndex = 81;
            this.cmdHEEmpID.UseVisualStyleBackColor = true;
            this.cmdHEEmpID.Click += new System.EventHandler(this.cmdHEEmpID_Click);
            // 
            // cmdHBEmpID
            // 
            this.cmdHBEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBEmpID.Image")));
            this.cmdHBEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBEmpID.Location = new System.Drawing.Point(186, 49);
            this.cmdHBEmpID.Name = "cmdHBEmpID";
            this.cmdHBEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBEmpID.TabIndex = 80;
            this.cmdHBEmpID.UseVisualStyleBackColor = true;
            this.cmdHBEmpID.Click += new System.EventHandler(this.cmdHBEmpID_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(229, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 79;
            this.label2.Text = "至";
            // 
            // txtHEEmpID
            // 
            this.txtHEEmpID.Location = new System.Drawing.Point(277, 50);
            this.txtHEEmpID.Name = "txtHEEmpID";
            this.txtHEEmpID.Size = new System.Drawing.Size(115, 21);
            this.txtHEEmpID.TabIndex = 78;
            // 
            // txtHBEmpID
            // 
            this.txtHBEmpID.Location = new System.Drawing.Point(71, 51);
            this.txtHBEmpID.Name = "txtHBEmpID";
            this.txtHBEmpID.Size = new System.Drawing.Size(121, 21);
            this.txtHBEmpID.TabIndex = 77;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 76;
            this.label3.Text = "职   员";
            // 
            // cmdHEProcID
            // 
            this.cmdHEProcID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEProcID.Image")));
            this.cmdHEProcID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEProcID.Location = new System.Drawing.Point(393, 111);
            this.cmdHEProcID.Name = "cmdHEProcID";
            this.cmdHEProcID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEProcID.TabIndex = 87;
            this.cmdHEProcID.UseVisualStyleBackColor = true;
            this.cmdHEProcID.Click += new System.EventHandler(this.cmdHEProcID_Click);
            // 
            // cmdHBProcID
            // 
            this.cmdHBProcID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBProcID.Image")));
            this.cmdHBProcID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBProcID.Location = new System.Drawing.Point(186, 110);
            this.cmdHBProcID.Name = "cmdHBProcID";
            this.cmdHBProcID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBProcID.TabIndex = 86;
            this.cmdHBProcID.UseVisualStyleBackColor = true;
            this.cmdHBProcID.Click += new System.EventHandler(this.cmdHBProcID_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(229, 114);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 85;
            this.label7.Text = "至";
            // 
            // txtHEProcID
            // 
            this.txtHEProcID.Location = new System.Drawing.Point(277, 111);
            this.txtHEProcID.Name = "txtHEProcID";
            this.txtHEProcID.Size = new System.Drawing.Size(115, 21);
            this.txtHEProcID.TabIndex = 84;
            // 
            // txtHBProcID
            // 
            this.txtHBProcID.Location = new System.Drawing.Point(71, 112);
            this.txtHBProcID.Name = "txtHBProcID";
            this.txtHBProcID.Size = new System.Drawing.Size(121, 21);
            this.txtHBProcID.TabIndex = 83;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 12);
            this.label8.TabIndex = 82;
            this.label8.Text = "工   序";
            // 
            // Pay_EmpWorkQtyEntryReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 198);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.groupBox2);
            this.Name = "Pay_EmpWorkQtyEntryReportDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Load += new System.EventHandler(this.Pay_EmpWorkQtyEntryReportDlg_Load);
            this.Activated += new System.EventHandler(this.Pay_EmpWorkQtyEntryReportDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		public Pay_EmpWorkQtyEntryReportDlg()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		



		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			IsOk=2;
			this.Visible=false;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            // Saving happens before the form is hidden, under the same key that Load passes to
            // GetControlInfo, so both calls must keep using this.Name.
            DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
			IsOk=1;
			this.Visible=false;
		}

		private void Pay_EmpWorkQtyEntryReportDlg_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation, so a result left over from an earlier OK or Cancel on this
			// reused instance is cleared back to 0.
			IsOk=0;
		}

        private void Pay_EmpWorkQtyEntryReportDlg_Load(object sender, System.EventArgs e)
        {
            DBUtility.Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void chkHSumFlag_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        //物料
        private void cmdHBMaterID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect_K3.SetTextByMater_K3(txtHBMaterID);
            // The end box is filled only when it is blank, so picking begin code A01 with an empty
            // end gives the range A01 to A01, while an end value already entered is kept.
            if (txtHEMaterID.Text.Trim() == "")
            {
                txtHEMaterID.Text = txtHBMaterID.Text;
            }
        }
        private void cmdHEMaterID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect_K3.SetTextByMater_K3(txtHEMaterID);
        }

        //职员
        private void cmdHBEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Employee_View o = new DAL.ClsK3_Employee_View();
            // When RefreshView returns true, oModel's HNumber goes into Text and its HItemID, as a
            // string, into Tag; when it returns false the box is emptied and Tag set to "0".
            if (o.RefreshView())
            {
                txtHBEmpID.Text = o.oModel.HNumber;
                txtHBEmpID.Tag = o.oModel.HItemID.ToString();
                if (txtHEEmpID.Text.Trim() == "")
                {
                    // Only Text is copied to the end box; its Tag is left unchanged.
                    txtHEEmpID.Text = o.oModel.HNumber;
                }
            }
            else
            {
                txtHBEmpID.Tag = "0";
                txtHBEmpID.Text = "";
            }

           
        }

        private void cmdHEEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Employee_View o = new DAL.ClsK3_Employee_View();
            // The end box takes the chosen record itself and never alters the begin box.
            if (o.RefreshView())
            {
                txtHEEmpID.Text = o.oModel.HNumber;
                txtHEEmpID.Tag = o.oModel.HItemID.ToString();
            }
            else
            {
                txtHEEmpID.Tag = "0";
                txtHEEmpID.Text = "";
            }
        }


        private void cmdHBProcID_Click(object sender, EventArgs e)
        { 
            DAL.ClsGy_Process_View o = new DAL.ClsGy_Process_View();
            // Same begin-box pattern as the employee pick, using the process view: Text and Tag
            // are set on success, an empty end box is filled, and on false the box is cleared with
            // Tag "0".
            if (o.RefreshView())
            {
                txtHBProcID.Text = o.oModel.HNumber;
                txtHBProcID.Tag = o.oModel.HItemID.ToString();
                if (txtHEProcID.Text.Trim() == "")
                {
                    txtHEProcID.Text = o.oModel.HNumber;
                }
            }
            else
            {
                txtHBProcID.Tag = "0";
                txtHBProcID.Text = "";
            }
        }


        private void cmdHEProcID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Process_View o = new DAL.ClsGy_Process_View();
            if (o.RefreshView())
            {
                txtHEProcID.Text = o.oModel.HNumber;
                txtHEProcID.Tag = o.oModel.HItemID.ToString();
            }
            else
            {
                txtHEProcID.Tag = "0";
                txtHEProcID.Text = "";
            }
        }
    }
}
