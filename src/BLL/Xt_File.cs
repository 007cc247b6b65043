/*
 * Manages attachments for one bill, identified by HBillType and HBillNo. Sub_Display lists the
 * bill's Xt_File rows with HItemID kept but hidden. The Add, Save As and Delete buttons act on
 * those rows, finding the current row's id through Fun_CurID. Each file is stored whole as bytes
 * in HFileData on add, and read back only when saved, so the list query never fetches file
 * contents. Add and delete refresh the list after success, while errors appear in a message box
 * and leave the list as it was.
 */
namespace BLL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 单据附件：单据类型 HBillType、单据号 HBillNo 的文件，存于 Xt_File
    /// </summary>
    public class Xt_File : Form
    {
        public string HBillType = "";
        public string HBillNo = "";
        private DataGridView grdMain = new DataGridView();

        public Xt_File()
        {
            Text = "附件";
            Size = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.MultiSelect = false;
            FlowLayoutPanel P1 = new FlowLayoutPanel();
            P1.Dock = DockStyle.Top;
            P1.Height = 32;
            // Buttons are laid out left to right in the order they are added.
            Sub_AddButton(P1, "添加", cmdAdd_Click);
            Sub_AddButton(P1, "另存", cmdSave_Click);
            Sub_AddButton(P1, "删除", cmdDelete_Click);
            // The grid is added first so the Fill-docked grid takes the space left after the top
            // panel is docked.
            Controls.Add(grdMain);
            Controls.Add(P1);
            Load += delegate
            {
                Sub_Display();
            };
        }

        private static void Sub_AddButton(FlowLayoutPanel P1, string sText, EventHandler oClick)
        {
            Button cmd = new Button();
            cmd.Text = sText;
            cmd.Click += oClick;
            P1.Controls.Add(cmd);
        }

        private void Sub_Display()
        {
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HItemID, HFileName 文件名, HMaker 上传人, HMakeDate 上传时间 from Xt_File where HBillType=@t and HBillNo=@n order by HItemID", "Xt_File",
                new SqlParameter("@t", HBillType), new SqlParameter("@n", HBillNo));
            if (ds != null)
            {
                grdMain.DataSource = ds.Tables[0];
                // HItemID stays in the grid's data but is hidden, and Fun_CurID reads it by column
                // name.
                grdMain.Columns["HItemID"].Visible = false;
            }
        }

        private long Fun_CurID()
        {
            // Returns 0 when the grid has no current row.
            return grdMain.CurrentRow == null ? 0 : ClsPub.isLong(grdMain.CurrentRow.Cells["HItemID"].Value);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog oDlg = new OpenFileDialog();
            // Cancelling the file dialog stores nothing.
            if (oDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The whole file is read into memory and sent as one parameter, and only the file
                // name, without its folder, is saved.
                new SQLHelper.ClsCN().RunProc("insert into Xt_File (HBillType, HBillNo, HFileName, HFileData, HMaker, HMakeDate) values (@t, @n, @f, @d, @m, getdate())",
                    new SqlParameter("@t", HBillType), new SqlParameter("@n", HBillNo), new SqlParameter("@f", Path.GetFileName(oDlg.FileName)),
                    new SqlParameter("@d", File.ReadAllBytes(oDlg.FileName)), new SqlParameter("@m", ClsPub.CurUserName));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return;
            }
            Sub_Display();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HFileName, HFileData from Xt_File where HItemID=@i", "Xt_File", new SqlParameter("@i", Fun_CurID()));
            // When the lookup finds no row, for example with no current row, nothing is offered
            // for saving.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            SaveFileDialog oDlg = new SaveFileDialog();
            oDlg.FileName = ds.Tables[0].Rows[0]["HFileName"].ToString();
            if (oDlg.ShowDialog() == DialogResult.OK)
            {
                // HFileData must hold bytes, because the cast fails on a database null.
                File.WriteAllBytes(oDlg.FileName, (byte[])ds.Tables[0].Rows[0]["HFileData"]);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // The check short-circuits, so with no current row no confirmation is asked.
            if (Fun_CurID() == 0 || MessageBox.Show("确定要删除当前附件？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // Fun_CurID is read again here, and the current row cannot change while the modal
                // prompt is open.
                new SQLHelper.ClsCN().RunProc("delete from Xt_File where HItemID=@i", new SqlParameter("@i", Fun_CurID()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return;
            }
            Sub_Display();
        }
    }
}
