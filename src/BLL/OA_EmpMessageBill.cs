/*
 * A message thread for one bill. On Load, and after each successful send, Sub_Display reloads the
 * OA_EmpMessage rows for HBillType and HMainID into a read-only grid ordered by HItemID. Send
 * inserts a row with the current user name and the database time, then refreshes the list.
 * HBillType and HMainID must be set before the form is shown.
 */
namespace BLL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 单据消息：单据类型 HBillType、内码 HMainID 的消息列表，可发送新消息
    /// </summary>
    public class OA_EmpMessageBill : Form
    {
        public long HMainID;
        public string HBillType = "";
        private DataGridView grdMain = new DataGridView();
        private TextBox txtHMessage = new TextBox();

        public OA_EmpMessageBill()
        {
            Text = "消息";
            Size = new Size(520, 420);
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            Button cmdSend = new Button();
            cmdSend.Text = "发送";
            cmdSend.Dock = DockStyle.Right;
            cmdSend.Click += new EventHandler(cmdSend_Click);
            Panel P1 = new Panel();
            P1.Dock = DockStyle.Bottom;
            P1.Height = 60;
            txtHMessage.Multiline = true;
            txtHMessage.Dock = DockStyle.Fill;
            P1.Controls.Add(txtHMessage);
            P1.Controls.Add(cmdSend);
            Controls.Add(grdMain);
            Controls.Add(P1);
            Load += delegate
            {
                Sub_Display();
            };
        }

        private void Sub_Display()
        {
            // The column aliases become the grid headers for sender, time and content.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HSender 发送人, HSendDate 时间, HMessage 内容 from OA_EmpMessage where HBillType=@t and HMainID=@m order by HItemID", "OA_EmpMessage",
                new SqlParameter("@t", HBillType), new SqlParameter("@m", HMainID));
            // A null result leaves whatever the grid already shows.
            if (ds != null)
            {
                grdMain.DataSource = ds.Tables[0];
            }
        }

        private void cmdSend_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is ignored, but other text is stored untrimmed.
            if (txtHMessage.Text.Trim() == "")
            {
                return;
            }
            try
            {
                // getdate() stamps the message with the database server's clock, not the client's.
                new SQLHelper.ClsCN().RunProc("insert into OA_EmpMessage (HBillType, HMainID, HSender, HSendDate, HMessage) values (@t, @m, @s, getdate(), @x)",
                    new SqlParameter("@t", HBillType), new SqlParameter("@m", HMainID), new SqlParameter("@s", ClsPub.CurUserName), new SqlParameter("@x", txtHMessage.Text));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return;
            }
            // The box is cleared only after a successful insert, so a failed message stays for
            // another try.
            txtHMessage.Text = "";
            Sub_Display();
        }
    }
}
