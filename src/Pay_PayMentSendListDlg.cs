/*
 * Dialog that collects an accounting year, month and department as filter conditions, and reports
 * the user's choice through the public IsOk field and the public controls. Activation resets IsOk
 * to 0, OK sets it to 1 and Cancel sets it to 2. Both buttons only hide the form, so a caller can
 * still read cmbYear, cmbPeriod and txtHDeptID afterward. Load fills in defaults and then calls
 * GetControlInfo on groupBox2, and OK calls SaveControlInfo on the same group box under the same
 * form name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using SQLHelper;
using BLL;
using DBUtility;

namespace PayM
{
    public class Pay_PayMentSendListDlg : Form
    {
        private IContainer components = null;

        private Button cmdHDeptID;
        private Label label3;
        private GroupBox groupBox2;
        private Button cmdCancel;
        private Button cmdOK;
        public TextBox txtHDeptID;        
        public ComboBox cmbPeriod;
        public ComboBox cmbYear;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Holds 0 while the dialog is shown, 1 after OK and 2 after Cancel.
        /// </summary>
        public int IsOk = 0;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Pay_PayMentSendListDlg));
            this.cmdHDeptID = new Button();
            this.txtHDeptID = new TextBox();
            this.label3 = new Label();
            this.groupBox2 = new GroupBox();
            this.cmdCancel = new Button();
            this.cmdOK = new Button();
            this.cmbPeriod = new ComboBox();
            this.cmbYear = new ComboBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            cmdHDeptID.Image = (System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image"));
            cmdHDeptID.ImageAlign = ContentAlignment.TopRight;
            cmdHDeptID.Location = new Point(0x16b, 0x38);
            cmdHDeptID.Name = "cmdHDeptID";
            cmdHDeptID.Size = new Size(0x16, 0x16);
            cmdHDeptID.TabIndex = 0x20;
            cmdHDeptID.UseVisualStyleBackColor = true;
            cmdHDeptID.Click += new EventHandler(this.cmdHBSupID_Click);
            this.txtHDeptID.Location = new Point(60, 56);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new Size(0x131, 0x15);
            this.txtHDeptID.TabIndex = 0x1d;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 61);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x29, 12);
            this.label3.TabIndex = 0x1c;
            this.label3.Text = "部  门";
            this.groupBox2.Controls.Add(this.cmbPeriod);
            this.groupBox2.Controls.Add(this.cmbYear);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cmdHDeptID);
            this.groupBox2.Controls.Add(this.txtHDeptID);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new Point(13, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x192, 90);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.cmdCancel.Location = new Point(0x161, 0x6c);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x3e, 0x17);
            this.cmdCancel.TabIndex = 0x2a;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.cmdOK.Location = new Point(0x103, 0x6c);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(0x44, 0x17);
            this.cmdOK.TabIndex = 0x29;
            this.cmdOK.Text = "确定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.cmbPeriod.Location = new Point(0xfc, 0x13);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new Size(0x85, 20);
            this.cmbPeriod.TabIndex = 60;
            this.cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new Point(60, 0x13);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new Size(0x89, 20);
            this.cmbYear.TabIndex = 0x3b;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 0x16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 12);
            this.label1.TabIndex = 0x39;
            this.label1.Text = "会计年";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0xcd, 0x16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x29, 12);
            this.label2.TabIndex = 0x3a;
            this.label2.Text = "会计月";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1b7, 0x8e);
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.cmdOK);
            base.Controls.Add(this.groupBox2);
            base.Name = "Pay_PayMentSendListDlg";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            base.Load += new EventHandler(this.Pay_PayMentSendListDlg_Load);
            base.Activated += new EventHandler(this.Pay_PayMentSendListDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
        }

        public Pay_PayMentSendListDlg()
        {
            this.InitializeComponent();
        }

        private void cmdHBSupID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByDept(this.txtHDeptID);
        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.IsOk = 2;
            this.Visible = false; 
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.SaveControlInfo(this.groupBox2, this.Name);
            this.IsOk = 1;
            this.Visible = false; 
        }


 
        private void Pay_PayMentSendListDlg_Activated(object sender, EventArgs e)
        {
            this.IsOk = 0; 
        }

        private void Pay_PayMentSendListDlg_Load(object sender, EventArgs e)
        {
            this.cmbYear.Items.Clear();
            // Offers five years ending at the current one: for current year Y the list is Y-4 to
            // Y, so index 4 selects Y.
            this.cmbYear.Items.Add((System.DateTime.Today.Year - 4));
            this.cmbYear.Items.Add((System.DateTime.Today.Year - 3));
            this.cmbYear.Items.Add((System.DateTime.Today.Year - 2));
            this.cmbYear.Items.Add((System.DateTime.Today.Year - 1));
            this.cmbYear.Items.Add((System.DateTime.Today.Year));
            this.cmbYear.SelectedIndex = 4;
            this.cmbPeriod.Text = System.DateTime.Today.Month.ToString();
            // Runs after the defaults are set, so anything it writes into the group box takes
            // precedence over them.
            DBUtility.Gy_BaseFun.GetControlInfo(this.groupBox2, this.Name);

        }

        private void chkHSumFlag_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
