/*
 * Looks up approval flows in Xt_CheckFlow and copies the chosen row into the public HInterID and
 * HName fields. A flow is found either directly by its internal ID or through a modal picker that
 * is built in code. Both paths leave the fields untouched when they return false, so callers
 * should read the fields only after a true result.
 */
namespace DBUtility
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 审批流（Xt_CheckFlow）：按内码取或弹出选择
    /// </summary>
    public class ClsXt_CheckFlowHlp
    {
        /// <summary>
        /// Holds 0 and an empty name until a lookup or selection succeeds.
        /// </summary>
        public long HInterID;
        public string HName = "";

        public bool GetInfoByID(long lID)
        {
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HInterID,HName from Xt_CheckFlow where HInterID=@HInterID", "Xt_CheckFlow",
                new SqlParameter("@HInterID", lID));
            // A failed query, which gives a null DataSet, and a missing row both return false.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            HInterID = ClsPub.isLong(ds.Tables[0].Rows[0]["HInterID"]);
            HName = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HName"]);
            return true;
        }

        /// <summary>
        /// 弹出未禁用的审批流供选择；取消返回 false
        /// </summary>
        public bool Refresh()
        {
            // Only flows with HStopflag 0 are listed. The aliases 代码 and 名称 become the grid
            // headers, and 名称 is the column read back after selection.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HInterID,HNumber as 代码,HName as 名称 from Xt_CheckFlow where HStopflag=0 order by HNumber", "Xt_CheckFlow");
            if (ds == null)
            {
                MessageBox.Show("读取审批流失败！" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            Form frm = new Form();
            frm.Text = "选择审批流";
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ClientSize = new Size(400, 300);
            DataGridView grd = new DataGridView();
            grd.Dock = DockStyle.Fill;
            grd.ReadOnly = true;
            grd.AllowUserToAddRows = false;
            grd.MultiSelect = false;
            grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grd.DataSource = ds.Tables[0];
            // The ID column stays in the data source so the chosen row's HInterID can still be
            // read, but it is hidden once binding finishes.
            grd.DataBindingComplete += (s, e) => grd.Columns["HInterID"].Visible = false;
            // Setting DialogResult on a modal form closes it, so a double-click confirms the
            // current row just as the button does.
            grd.DoubleClick += (s, e) => { frm.DialogResult = DialogResult.OK; };
            Button cmdOK = new Button();
            cmdOK.Text = "确定";
            cmdOK.Dock = DockStyle.Bottom;
            cmdOK.DialogResult = DialogResult.OK;
            frm.Controls.Add(grd);
            frm.Controls.Add(cmdOK);
            // Closing the window any other way returns false, and an empty list leaves CurrentRow
            // null.
            if (frm.ShowDialog() != DialogResult.OK || grd.CurrentRow == null)
            {
                return false;
            }
            HInterID = ClsPub.isLong(grd.CurrentRow.Cells["HInterID"].Value);
            HName = ClsPub.isStrNull(grd.CurrentRow.Cells["名称"].Value);
            return true;
        }
    }
}
