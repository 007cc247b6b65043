namespace PayM
{
    partial class Pay_AbsentBill
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.labelHAbsentDays = new System.Windows.Forms.Label();
            this.txtHAbsentDays = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.labelHAbsentDays.Name = "labelHAbsentDays";
            this.labelHAbsentDays.Text = "旷工天数";
            this.labelHAbsentDays.Location = new System.Drawing.Point(350, 83);
            this.labelHAbsentDays.Size = new System.Drawing.Size(80, 20);
            this.txtHAbsentDays.Name = "txtHAbsentDays";
            this.txtHAbsentDays.Location = new System.Drawing.Point(435, 80);
            this.txtHAbsentDays.Size = new System.Drawing.Size(200, 21);
            this.gbUp.Controls.Add(this.labelHAbsentDays);
            this.gbUp.Controls.Add(this.txtHAbsentDays);
            this.gbUp.Controls.Add(this.labelHRemark);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.Name = "Pay_AbsentBill";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelHAbsentDays;
        private System.Windows.Forms.TextBox txtHAbsentDays;
    }
}
