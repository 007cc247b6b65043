namespace PayM
{
    partial class Pay_EarlyLateErrBill
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.labelHLateTimes = new System.Windows.Forms.Label();
            this.txtHLateTimes = new System.Windows.Forms.TextBox();
            this.labelHEarlyTimes = new System.Windows.Forms.Label();
            this.txtHEarlyTimes = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.labelHLateTimes.Name = "labelHLateTimes";
            this.labelHLateTimes.Text = "迟到次数";
            this.labelHLateTimes.Location = new System.Drawing.Point(350, 83);
            this.labelHLateTimes.Size = new System.Drawing.Size(80, 20);
            this.txtHLateTimes.Name = "txtHLateTimes";
            this.txtHLateTimes.Location = new System.Drawing.Point(435, 80);
            this.txtHLateTimes.Size = new System.Drawing.Size(200, 21);
            this.gbUp.Controls.Add(this.labelHLateTimes);
            this.gbUp.Controls.Add(this.txtHLateTimes);
            this.labelHEarlyTimes.Name = "labelHEarlyTimes";
            this.labelHEarlyTimes.Text = "早退次数";
            this.labelHEarlyTimes.Location = new System.Drawing.Point(10, 113);
            this.labelHEarlyTimes.Size = new System.Drawing.Size(80, 20);
            this.txtHEarlyTimes.Name = "txtHEarlyTimes";
            this.txtHEarlyTimes.Location = new System.Drawing.Point(95, 110);
            this.txtHEarlyTimes.Size = new System.Drawing.Size(200, 21);
            this.gbUp.Controls.Add(this.labelHEarlyTimes);
            this.gbUp.Controls.Add(this.txtHEarlyTimes);
            this.labelHRemark.Location = new System.Drawing.Point(350, 113);
            this.txtHRemark.Location = new System.Drawing.Point(435, 110);
            this.gbUp.Controls.Add(this.labelHRemark);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.Name = "Pay_EarlyLateErrBill";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelHLateTimes;
        private System.Windows.Forms.TextBox txtHLateTimes;
        private System.Windows.Forms.Label labelHEarlyTimes;
        private System.Windows.Forms.TextBox txtHEarlyTimes;
    }
}
