using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using DAL;
using Model;
using System.Data.SqlClient;
using SQLHelper;
using Pub_Class;
using Pub_Control;
using BLL;

namespace PayM
{
    public partial class Pay_InnerScrapDlg : Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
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




        public int IsOk;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_InnerScrapDlg));
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.cmdOK = new System.Windows.Forms.Button();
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
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox2
      // 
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
      this.groupBox2.Size = new System.Drawing.Size(428, 102);
      this.groupBox2.TabIndex = 40;
      this.groupBox2.TabStop = false;
      // 
      // cmdCancel
      // 
      this.cmdCancel.Location = new System.Drawing.Point(363, 120);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(62, 23);
      this.cmdCancel.TabIndex = 42;
      this.cmdCancel.Text = "取消";
      this.cmdCancel.UseVisualStyleBackColor = true;
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
      // 
      // cmdOK
      // 
      this.cmdOK.Location = new System.Drawing.Point(269, 120);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(68, 23);
      this.cmdOK.TabIndex = 41;
      this.cmdOK.Text = "确定";
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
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
      this.cmdHEMaterID.Location = new System.Drawing.Point(393, 62);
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
      this.cmdHBMaterID.Location = new System.Drawing.Point(186, 61);
      this.cmdHBMaterID.Name = "cmdHBMaterID";
      this.cmdHBMaterID.Size = new System.Drawing.Size(22, 22);
      this.cmdHBMaterID.TabIndex = 70;
      this.cmdHBMaterID.UseVisualStyleBackColor = true;
      this.cmdHBMaterID.Click += new System.EventHandler(this.cmdHBMaterID_Click);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(229, 65);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(17, 12);
      this.label5.TabIndex = 69;
      this.label5.Text = "至";
      // 
      // txtHEMaterID
      // 
      this.txtHEMaterID.Location = new System.Drawing.Point(277, 62);
      this.txtHEMaterID.Name = "txtHEMaterID";
      this.txtHEMaterID.Size = new System.Drawing.Size(115, 21);
      this.txtHEMaterID.TabIndex = 68;
      // 
      // txtHBMaterID
      // 
      this.txtHBMaterID.Location = new System.Drawing.Point(71, 63);
      this.txtHBMaterID.Name = "txtHBMaterID";
      this.txtHBMaterID.Size = new System.Drawing.Size(121, 21);
      this.txtHBMaterID.TabIndex = 67;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(15, 65);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(53, 12);
      this.label6.TabIndex = 66;
      this.label6.Text = "物    料";
      // 
      // Pay_InnerScrapDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(455, 155);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.groupBox2);
      this.Name = "Pay_InnerScrapDlg";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "过滤条件";
      this.Load += new System.EventHandler(this.Pay_InnerScrapDlg_Load);
      this.Activated += new System.EventHandler(this.Pay_InnerScrapDlg_Activated);
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);

        }
        #endregion

        public Pay_InnerScrapDlg()
        {
            InitializeComponent();
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            
            this.IsOk = 1;
            this.Visible = false;

        }

        private void Pay_InnerScrapDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }

        private void Pay_InnerScrapDlg_Load(object sender, EventArgs e)
        {
            Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void chkHSumFlag_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(txtHBMaterID);
            if (txtHEMaterID.Text.Trim() == "")
            {
                txtHEMaterID.Text = txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(txtHEMaterID);
        }
    }
}
