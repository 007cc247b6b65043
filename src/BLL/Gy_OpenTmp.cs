/*
 * A print-template picker. On Load it lists the .grf files in the Report folder under
 * ClsPub.AppPath whose names start with sBillName, and selects the first. OK, by button, Enter or
 * double-click, stores the full path in sOpenTmp and sets OKTag to OK. Cancel closes without
 * changing either field.
 */
namespace BLL
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 选择打印模板：程序目录 Report 下以单据类型 sBillName 开头的 .grf 文件；确定时 sOpenTmp 为所选模板的完整路径
    /// </summary>
    public class Gy_OpenTmp : Form
    {
        public string sBillName = "";
        public string sBillModel = "";
        public string sOpenTmp = "";
        public ClsPub.Enum_OKTag OKTag;
        private ListBox lstTmp = new ListBox();

        public Gy_OpenTmp()
        {
            Text = "打印模板";
            Size = new Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
            lstTmp.Dock = DockStyle.Fill;
            lstTmp.DoubleClick += cmdOK_Click;
            FlowLayoutPanel P1 = new FlowLayoutPanel();
            P1.Dock = DockStyle.Bottom;
            P1.Height = 32;
            P1.FlowDirection = FlowDirection.RightToLeft;
            Button cmdCancel = new Button();
            cmdCancel.Text = "取消";
            cmdCancel.Click += delegate { Close(); };
            Button cmdOK = new Button();
            cmdOK.Text = "确定";
            cmdOK.Click += cmdOK_Click;
            P1.Controls.Add(cmdCancel);
            P1.Controls.Add(cmdOK);
            Controls.Add(lstTmp);
            Controls.Add(P1);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Load += delegate
            {
                Text = "打印模板 - " + sBillModel;
                if (Directory.Exists(Fun_Dir()))
                {
                    // Example: sBillName "Sc_X" matches both "Sc_X.grf" and "Sc_X_A4.grf".
                    foreach (string sFile in Directory.GetFiles(Fun_Dir(), sBillName + "*.grf"))
                    {
                        // Only the file name is listed, and the full path is rebuilt from Fun_Dir
                        // on OK.
                        lstTmp.Items.Add(Path.GetFileName(sFile));
                    }
                }
                if (lstTmp.Items.Count > 0)
                {
                    // With an empty folder nothing is selected, which cmdOK_Click checks for.
                    lstTmp.SelectedIndex = 0;
                }
            };
        }

        private static string Fun_Dir()
        {
            return Path.Combine(ClsPub.AppPath, "Report");
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // With no selection a message is shown and the dialog stays open, leaving OKTag
            // unchanged.
            if (lstTmp.SelectedIndex < 0)
            {
                MessageBox.Show("没有可选的打印模板！", "提示");
                return;
            }
            sOpenTmp = Path.Combine(Fun_Dir(), lstTmp.Text);
            OKTag = ClsPub.Enum_OKTag.OK;
            Close();
        }
    }
}
