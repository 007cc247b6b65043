/*
 * Collects report filter criteria: a begin/end date, a department range and an employee range. The
 * caller reads the public pickers and text boxes, and reads IsOk to learn whether the user
 * confirmed. Field values are restored on load and persisted on OK through Gy_BaseFun, keyed by
 * the group box and the form's Name. Both buttons hide the form rather than close it, so the same
 * instance and its values stay available after the dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using System.Data.SqlClient;
using Gy_BaseFun = DBUtility.Gy_BaseFun;
using Pub_Class;
using Model;
using BLL;
using DAL;

namespace PayM
{
	public class Pay_SingleBalBillSumReportDlg : Form
	{
        /// <summary>
        /// Also reset to 0 whenever the form is activated, so 0 means no button has been pressed
        /// since it was last shown.
        /// </summary>
        public int IsOk; //输出 1：确定  2：取消
        private GroupBox groupBox2;
        private Button cmdCancel;
        private Button cmdOK;
        private Label label1;
        public DateTimePicker dtpHEDate;
        private Label label4;
        public DateTimePicker dtpHBDate;
        private Button cmdHEDeptID;
        private Button cmdHBDeptID;
        private Label label7;
        public TextBox txtHEDeptID;
        public TextBox txtHBDeptID;
        private Label label8;
        private Button cmdHEEmpID;
        private Button cmdHBEmpID;
        private Label label2;
        public TextBox txtHEEmpID;
        public TextBox txtHBEmpID;
        private Label label3;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Pay_SingleBalBillSumReportDlg()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_SingleBalBillSumReportDlg));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmdHEDeptID = new System.Windows.Forms.Button();
            this.cmdHBDeptID = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHEDeptID = new System.Windows.Forms.TextBox();
            this.txtHBDeptID = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdHEEmpID = new System.Windows.Forms.Button();
            this.cmdHBEmpID = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHEEmpID = new System.Windows.Forms.TextBox();
            this.txtHBEmpID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmdHEDeptID);
            this.groupBox2.Controls.Add(this.cmdHBDeptID);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtHEDeptID);
            this.groupBox2.Controls.Add(this.txtHBDeptID);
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
            this.groupBox2.Location = new System.Drawing.Point(13, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(428, 147);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            // 
            // cmdHEDeptID
            // 
            this.cmdHEDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEDeptID.Image")));
            this.cmdHEDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEDeptID.Location = new System.Drawing.Point(392, 66);
            this.cmdHEDeptID.Name = "cmdHEDeptID";
            this.cmdHEDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEDeptID.TabIndex = 87;
            this.cmdHEDeptID.UseVisualStyleBackColor = true;
            this.cmdHEDeptID.Click += new System.EventHandler(this.cmdHEDeptID_Click);
            // 
            // cmdHBDeptID
            // 
            this.cmdHBDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBDeptID.Image")));
            this.cmdHBDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBDeptID.Location = new System.Drawing.Point(186, 66);
            this.cmdHBDeptID.Name = "cmdHBDeptID";
            this.cmdHBDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBDeptID.TabIndex = 86;
            this.cmdHBDeptID.UseVisualStyleBackColor = true;
            this.cmdHBDeptID.Click += new System.EventHandler(this.cmdHBDeptID_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(236, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 85;
            this.label7.Text = "至";
            // 
            // txtHEDeptID
            // 
            this.txtHEDeptID.Location = new System.Drawing.Point(277, 67);
            this.txtHEDeptID.Name = "txtHEDeptID";
            this.txtHEDeptID.Size = new System.Drawing.Size(115, 21);
            this.txtHEDeptID.TabIndex = 84;
            // 
            // txtHBDeptID
            // 
            this.txtHBDeptID.Location = new System.Drawing.Point(71, 67);
            this.txtHBDeptID.Name = "txtHBDeptID";
            this.txtHBDeptID.Size = new System.Drawing.Size(115, 21);
            this.txtHBDeptID.TabIndex = 83;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 71);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 12);
            this.label8.TabIndex = 82;
            this.label8.Text = "部   门";
            // 
            // cmdHEEmpID
            // 
            this.cmdHEEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEEmpID.Image")));
            this.cmdHEEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEEmpID.Location = new System.Drawing.Point(392, 108);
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
            this.cmdHBEmpID.Location = new System.Drawing.Point(186, 108);
            this.cmdHBEmpID.Name = "cmdHBEmpID";
            this.cmdHBEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBEmpID.TabIndex = 80;
            this.cmdHBEmpID.UseVisualStyleBackColor = true;
            this.cmdHBEmpID.Click += new System.EventHandler(this.cmdHBEmpID_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(236, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 79;
            this.label2.Text = "至";
            // 
            // txtHEEmpID
            // 
            this.txtHEEmpID.Location = new System.Drawing.Point(277, 109);
            this.txtHEEmpID.Name = "txtHEEmpID";
            this.txtHEEmpID.Size = new System.Drawing.Size(115, 21);
            this.txtHEEmpID.TabIndex = 78;
            // 
            // txtHBEmpID
            // 
            this.txtHBEmpID.Location = new System.Drawing.Point(71, 109);
            this.txtHBEmpID.Name = "txtHBEmpID";
            this.txtHBEmpID.Size = new System.Drawing.Size(115, 21);
            this.txtHBEmpID.TabIndex = 77;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 76;
            this.label3.Text = "职   员";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 72;
            this.label1.Text = "开始日期";
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(277, 25);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.Size = new System.Drawing.Size(137, 21);
            this.dtpHEDate.TabIndex = 75;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(218, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 73;
            this.label4.Text = "结束日期";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(71, 25);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.Size = new System.Drawing.Size(137, 21);
            this.dtpHBDate.TabIndex = 74;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(363, 166);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(68, 23);
            this.cmdCancel.TabIndex = 42;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(269, 166);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.TabIndex = 41;
            this.cmdOK.Text = "确定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // Pay_SingleBalBillSumReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 198);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.groupBox2);
            this.Name = "Pay_SingleBalBillSumReportDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Load += new System.EventHandler(this.Pay_SingleBalBillSumReportDlg_Load);
            this.Activated += new System.EventHandler(this.Pay_SingleBalBillSumReportDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            // Hiding keeps the form and its public controls alive, so the caller can still read
            // the filter after the dialog returns.
            Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            
            // Saving happens only on OK, so edits made before Cancel are not persisted by this
            // form; Load reads them back under the same Name.
            Gy_BaseFun.SaveControlInfo(groupBox2, Name);
            
            IsOk = 1;
            Visible = false;
        }

        private void Pay_SingleBalBillSumReportDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }

        private void Pay_SingleBalBillSumReportDlg_Load(object sender, EventArgs e)
        {
            Gy_BaseFun.GetControlInfo(groupBox2, Name);
        }

        private void chkHSumFlag_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cmdHBDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHBDeptID, true);
            // Fills the end department only when it is blank. For example, picking begin D01 with
            // the end empty gives the range D01 to D01, while an end already entered is kept.
            if (txtHEDeptID.Text.Trim() == "")
            {
                txtHEDeptID.Text = txtHBDeptID.Text;
            }
        }

        private void cmdHEDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHEDeptID, true);
        }



        private void cmdHBEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            // When RefreshView returns false, the begin employee's Tag becomes "0" and its text is
            // cleared, rather than keeping an earlier pick.
            if (oView.RefreshView())
            {
                txtHBEmpID.Text = oView.oModel.HNumber;
                txtHBEmpID.Tag = oView.oModel.HItemID.ToString();
                if (txtHEEmpID.Text.Trim()=="")
                {
                    // Only the text is copied to the end employee; its Tag is left as it was.
                    txtHEEmpID.Text = oView.oModel.HNumber;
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
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                txtHEEmpID.Text = oView.oModel.HNumber;
                txtHEEmpID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHEEmpID.Tag = "0";
                txtHEEmpID.Text = "";
            }
        }

        
    }
}
