namespace PayM
{
    partial class HR_EmpUpChangeBill
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.labelHOldPostID = new System.Windows.Forms.Label();
            this.txtHOldPostID = new System.Windows.Forms.TextBox();
            this.cmdHOldPostID = new System.Windows.Forms.Button();
            this.labelHPostID = new System.Windows.Forms.Label();
            this.txtHPostID = new System.Windows.Forms.TextBox();
            this.cmdHPostID = new System.Windows.Forms.Button();
            this.labelHReason = new System.Windows.Forms.Label();
            this.txtHReason = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.labelHOldPostID.Name = "labelHOldPostID";
            this.labelHOldPostID.Text = "原岗位";
            this.labelHOldPostID.Location = new System.Drawing.Point(350, 83);
            this.labelHOldPostID.Size = new System.Drawing.Size(80, 20);
            this.txtHOldPostID.Name = "txtHOldPostID";
            this.txtHOldPostID.Location = new System.Drawing.Point(435, 80);
            this.txtHOldPostID.Size = new System.Drawing.Size(175, 21);
            this.txtHOldPostID.Tag = "0";
            this.txtHOldPostID.ReadOnly = true;
            this.cmdHOldPostID.Name = "cmdHOldPostID";
            this.cmdHOldPostID.Text = "...";
            this.cmdHOldPostID.Location = new System.Drawing.Point(612, 79);
            this.cmdHOldPostID.Size = new System.Drawing.Size(24, 23);
            this.cmdHOldPostID.Click += new System.EventHandler(this.cmdHOldPostID_Click);
            this.gbUp.Controls.Add(this.cmdHOldPostID);
            this.gbUp.Controls.Add(this.labelHOldPostID);
            this.gbUp.Controls.Add(this.txtHOldPostID);
            this.labelHPostID.Name = "labelHPostID";
            this.labelHPostID.Text = "晋升岗位";
            this.labelHPostID.Location = new System.Drawing.Point(10, 113);
            this.labelHPostID.Size = new System.Drawing.Size(80, 20);
            this.txtHPostID.Name = "txtHPostID";
            this.txtHPostID.Location = new System.Drawing.Point(95, 110);
            this.txtHPostID.Size = new System.Drawing.Size(175, 21);
            this.txtHPostID.Tag = "0";
            this.txtHPostID.ReadOnly = true;
            this.cmdHPostID.Name = "cmdHPostID";
            this.cmdHPostID.Text = "...";
            this.cmdHPostID.Location = new System.Drawing.Point(272, 109);
            this.cmdHPostID.Size = new System.Drawing.Size(24, 23);
            this.cmdHPostID.Click += new System.EventHandler(this.cmdHPostID_Click);
            this.gbUp.Controls.Add(this.cmdHPostID);
            this.gbUp.Controls.Add(this.labelHPostID);
            this.gbUp.Controls.Add(this.txtHPostID);
            this.labelHReason.Name = "labelHReason";
            this.labelHReason.Text = "晋升原因";
            this.labelHReason.Location = new System.Drawing.Point(350, 113);
            this.labelHReason.Size = new System.Drawing.Size(80, 20);
            this.txtHReason.Name = "txtHReason";
            this.txtHReason.Location = new System.Drawing.Point(435, 110);
            this.txtHReason.Size = new System.Drawing.Size(200, 21);
            this.gbUp.Controls.Add(this.labelHReason);
            this.gbUp.Controls.Add(this.txtHReason);
            this.labelHRemark.Location = new System.Drawing.Point(10, 143);
            this.txtHRemark.Location = new System.Drawing.Point(95, 140);
            this.gbUp.Controls.Add(this.labelHRemark);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Size = new System.Drawing.Size(680, 180);
            this.panel2.Location = new System.Drawing.Point(12, 265);
            this.ClientSize = new System.Drawing.Size(704, 340);
            this.Name = "HR_EmpUpChangeBill";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelHOldPostID;
        private System.Windows.Forms.TextBox txtHOldPostID;
        private System.Windows.Forms.Button cmdHOldPostID;
        private System.Windows.Forms.Label labelHPostID;
        private System.Windows.Forms.TextBox txtHPostID;
        private System.Windows.Forms.Button cmdHPostID;
        private System.Windows.Forms.Label labelHReason;
        private System.Windows.Forms.TextBox txtHReason;
    }
}
