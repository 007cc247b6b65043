/*
 * Asks for the reason a pay item is left unpaid; the caller reads cmbHUnPayRemark.Text once IsOK
 * is 1. Each button sets IsOK and DialogResult, which closes a modal form. Enter and Escape act as
 * OK and Cancel, and activation resets IsOK to 0.
 */
using System;
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 工资单列表的未付对话框：输入未付原因，确定时 IsOK = 1，取消时 IsOK = 2
    /// </summary>
    public class Pay_PayMentBillListUnPayDlg : Form
    {
        public int IsOK = 0;
        public ComboBox cmbHUnPayRemark;
        private Label label1;
        private Button cmdOK;
        private Button cmdCancel;

        public Pay_PayMentBillListUnPayDlg()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cmbHUnPayRemark = new ComboBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "未付原因";
            this.cmbHUnPayRemark.Location = new System.Drawing.Point(85, 15);
            this.cmbHUnPayRemark.Size = new System.Drawing.Size(260, 21);
            this.cmdOK.Location = new System.Drawing.Point(189, 50);
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.Text = "确定";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(270, 50);
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.Text = "取消";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.ClientSize = new System.Drawing.Size(360, 88);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbHUnPayRemark);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.Name = "Pay_PayMentBillListUnPayDlg";
            this.Text = "未付";
            this.Activated += new EventHandler(this.Pay_PayMentBillListUnPayDlg_Activated);
        }

        private void Pay_PayMentBillListUnPayDlg_Activated(object sender, EventArgs e)
        {
            IsOK = 0;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            IsOK = 1;
            this.DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOK = 2;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
