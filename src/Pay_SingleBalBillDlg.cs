/*
 * Asks how many rows to split into; txtHQ starts at 2. Both buttons only hide the form, and the
 * caller reads txtHQ once IsOk is 1. Activation resets IsOk to 0.
 */
using System;
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 拆分：输入把当前行拆成几行
    /// </summary>
    public partial class Pay_SingleBalBillDlg : Form
    {
        public Int32 IsOk = 0;     //0表示没操作，1表示确定，2表示取消

        public Pay_SingleBalBillDlg()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Any value ClsPub.isInt returns below 1 keeps the dialog open, with IsOk still 0.
            if (Pub_Class.ClsPub.isInt(txtHQ.Text) < 1)
            {
                MessageBox.Show("拆分行数必须大于0！", "提示");
                return;
            }
            IsOk = 1;
            this.Visible = false;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }

        private void Pay_SingleBalBillDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }
    }
}
