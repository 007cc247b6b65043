/*
 * Modal user picker over Gy_User. The caller sets bSingle before showing the form, then reads IsOk
 * and sReturn after it closes. Cancel, or closing the window, leaves IsOk at 0.
 */
namespace DBUtility
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 选择用户：IsOk 为 1 时 sReturn 为所选用户名（多选以逗号分隔）
    /// </summary>
    public class Gy_UserSelect : Form
    {
        /// <summary>
        /// Read in the Load handler to switch multi-select off, so it must be set before the form
        /// is shown. Changing it afterwards has no effect.
        /// </summary>
        public bool bSingle;
        public int IsOk;
        public string sReturn = "";
        private DataGridView grdMain = new DataGridView();

        public Gy_UserSelect()
        {
            Text = "选择用户";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 360);
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.DoubleClick += (s, e) => Sub_OK();
            Panel p = new Panel();
            p.Dock = DockStyle.Bottom;
            p.Height = 36;
            Button cmdOK = new Button();
            cmdOK.Text = "确定";
            cmdOK.Location = new Point(180, 6);
            cmdOK.Click += (s, e) => Sub_OK();
            Button cmdCancel = new Button();
            cmdCancel.Text = "取消";
            cmdCancel.Location = new Point(270, 6);
            cmdCancel.Click += (s, e) => Close();
            p.Controls.Add(cmdOK);
            p.Controls.Add(cmdCancel);
            Controls.Add(grdMain);
            Controls.Add(p);
            Load += Gy_UserSelect_Load;
        }

        private void Gy_UserSelect_Load(object sender, EventArgs e)
        {
            grdMain.MultiSelect = !bSingle;
            // Only one column is selected, so Sub_OK reads the user name from cell 0.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HUserName as 用户名 from Gy_User order by HUserName", "Gy_User");
            if (ds == null)
            {
                MessageBox.Show("读取用户失败！" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            grdMain.DataSource = ds.Tables[0];
        }

        private void Sub_OK()
        {
            List<string> oNames = new List<string>();
            foreach (DataGridViewRow r in grdMain.SelectedRows)
            {
                // Each name is inserted at the front, so sReturn lists names in the reverse of the
                // order SelectedRows enumerates them, joined by commas. A single selected row
                // gives just that name.
                oNames.Insert(0, ClsPub.isStrNull(r.Cells[0].Value));
            }
            // With nothing selected, the form stays open and IsOk remains unset.
            if (oNames.Count == 0)
            {
                MessageBox.Show("没有选择用户！", "提示");
                return;
            }
            sReturn = string.Join(",", oNames.ToArray());
            IsOk = 1;
            Close();
        }
    }
}
