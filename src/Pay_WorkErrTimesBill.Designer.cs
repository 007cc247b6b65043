namespace PayM
{
    partial class Pay_WorkErrTimesBill
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.labelHErrTimes = new System.Windows.Forms.Label();
            this.txtHErrTimes = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.labelHErrTimes.Name = "labelHErrTimes";
            this.labelHErrTimes.Text = "异常次数";
            this.labelHErrTimes.Location = new System.Drawing.Point(350, 83);
            this.labelHErrTimes.Size = new System.Drawing.Size(80, 20);
            this.txtHErrTimes.Name = "txtHErrTimes";
            this.txtHErrTimes.Location = new System.Drawing.Point(435, 80);
            this.txtHErrTimes.Size = new System.Drawing.Size(200, 21);
            this.gbUp.Controls.Add(this.labelHErrTimes);
            this.gbUp.Controls.Add(this.txtHErrTimes);
            this.gbUp.Controls.Add(this.labelHRemark);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.Name = "Pay_WorkErrTimesBill";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelHErrTimes;
        private System.Windows.Forms.TextBox txtHErrTimes;
    }
}
