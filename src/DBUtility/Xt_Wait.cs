namespace DBUtility
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 正在处理的提示窗
    /// </summary>
    public class Xt_Wait : Form
    {
        public Xt_Wait()
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 60);
            Label lbl = new Label();
            lbl.Text = "正在处理，请稍候……";
            lbl.Dock = DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lbl);
        }
    }
}
