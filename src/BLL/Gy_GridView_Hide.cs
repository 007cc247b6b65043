/*
 * A dialog where the user ticks which columns of oGrd to hide. On Load it lists each column
 * header, pre-ticked when the column is hidden, and stores the columns in oColList in the same
 * order, so list item i and oColList[i] are the same column. On OK it replaces the Gy_GridHide
 * rows for KeyItem and applies visibility to the grid. oGrd and KeyItem must be set before the
 * form is shown.
 */
namespace BLL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 隐藏列设置：勾选的列按窗体名 KeyItem 存入 Gy_GridHide，并在 oGrd 上隐藏
    /// </summary>
    public class Gy_GridView_Hide : Form
    {
        public string KeyItem = "";
        public DataGridView oGrd;
        private CheckedListBox lstCol = new CheckedListBox();
        private List<DataGridViewColumn> oColList = new List<DataGridViewColumn>();

        public Gy_GridView_Hide()
        {
            Text = "隐藏列设置";
            Size = new Size(300, 420);
            StartPosition = FormStartPosition.CenterParent;
            lstCol.Dock = DockStyle.Fill;
            lstCol.CheckOnClick = true;
            Button cmdOK = new Button();
            cmdOK.Text = "确定";
            cmdOK.Click += new EventHandler(cmdOK_Click);
            Button cmdCancel = new Button();
            cmdCancel.Text = "取消";
            cmdCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel P1 = new FlowLayoutPanel();
            P1.Dock = DockStyle.Bottom;
            P1.Height = 32;
            P1.FlowDirection = FlowDirection.RightToLeft;
            P1.Controls.Add(cmdCancel);
            P1.Controls.Add(cmdOK);
            Controls.Add(lstCol);
            Controls.Add(P1);
            CancelButton = cmdCancel;
            Load += delegate
            {
                foreach (DataGridViewColumn oCol in oGrd.Columns)
                {
                    // oColList runs parallel to lstCol's items, and cmdOK_Click depends on the
                    // indexes matching.
                    oColList.Add(oCol);
                    lstCol.Items.Add(oCol.HeaderText, !oCol.Visible);
                }
            };
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            try
            {
                // All saved rows for this form name are deleted first, then one row is inserted
                // per ticked column, so the stored set is replaced rather than merged.
                oCn.RunProc("delete from Gy_GridHide where HFormName=@f", new SqlParameter("@f", KeyItem));
                for (int i = 0; i < oColList.Count; i++)
                {
                    // Visibility changes as each item is processed. If a later insert throws,
                    // earlier columns are already changed, the error is shown, and the dialog
                    // stays open.
                    oColList[i].Visible = !lstCol.GetItemChecked(i);
                    if (lstCol.GetItemChecked(i))
                    {
                        // The column's Name is stored, not its header text.
                        oCn.RunProc("insert into Gy_GridHide (HFormName, HColName) values (@f, @c)", new SqlParameter("@f", KeyItem), new SqlParameter("@c", oColList[i].Name));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return;
            }
            // Setting DialogResult on a modal form closes it and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
