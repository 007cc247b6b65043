/*
 * Picks and looks up basic-data records from a database view. The untyped class runs "select *
 * from view where 1=1 ... order by HNumber". It then either opens the Frm_BaseSelect dialog or, in
 * drop-down mode, takes a single hit directly, and the picked row fills oModel through Sub_Fill.
 * The generic subclass binds a view name and caption and maps rows into its own record type by
 * matching public field names to column names. It offers lookups by ID, number, name or any
 * condition, keeping all hits in oList and the first hit in omodel.
 */
namespace DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// 基础资料视图基类：按视图名查询、选择（oModel）
    /// </summary>
    public class ClsGy_Base_View
    {
        /// <summary>
        /// Extra condition for RefreshView; it is appended after "where 1=1", so it must be empty
        /// or start with " and".
        /// </summary>
        public string WherePart = "";
        public Model.ClsGy_Base_Model oModel = new Model.ClsGy_Base_Model();
        protected string MvarViewName = "";
        protected string MvarCaption = "";

        protected DataTable Fun_GetTable(string sWhere, SqlParameter[] oParas)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // sWhere is pasted into the SQL text while values travel in oParas, e.g.
            // GetInfoByNumber on Gy_Unit runs "select * from Gy_Unit where 1=1  and HNumber=@p
            // order by HNumber"; a null DataSet becomes a null table.
            DataSet ds = oCn.RunProcReturn("select * from " + MvarViewName + " where 1=1 " + sWhere + " order by HNumber", MvarViewName, oParas);
            return ds == null ? null : ds.Tables[0];
        }

        /// <summary>
        /// 弹出选择窗口（WherePart 为过滤条件），确定后填 oModel
        /// </summary>
        public bool RefreshView(params SqlParameter[] oParas)
        {
            return Fun_Select(WherePart, oParas, null);
        }

        /// <summary>
        /// 下拉选择：只有一行时直接选中，多行时在 (x, y) 处列出，没有时返回 false
        /// </summary>
        public bool RefreshViewDownMenu(string sWhere, int x, int y, params SqlParameter[] oParas)
        {
            return Fun_Select(sWhere, oParas, new Point(x, y));
        }

        private bool Fun_Select(string sWhere, SqlParameter[] oParas, Point? oPos)
        {
            DataTable oTable = Fun_GetTable(sWhere, oParas);
            // A failed query always returns false; an empty result returns false only in drop-down
            // mode, while RefreshView still opens the dialog with an empty grid.
            if (oTable == null || (oPos != null && oTable.Rows.Count == 0))
            {
                return false;
            }
            // In drop-down mode a single hit skips the dialog; otherwise the dialog opens,
            // centered on its parent when there is no position and at (x, y) when there is one.
            DataRow oRow = oTable.Rows.Count == 1 && oPos != null ? oTable.Rows[0] : Frm_BaseSelect.Fun_Select(oTable, MvarCaption, oPos);
            if (oRow == null)
            {
                // Cancel, or no current row, ends here and leaves oModel as it was.
                return false;
            }
            Sub_Fill(oRow);
            return true;
        }

        protected virtual void Sub_Fill(DataRow oRow)
        {
            // oModel is replaced, not updated; the row must have HItemID, HNumber and HName
            // columns, and HItemID must be convertible to a long.
            oModel = new Model.ClsGy_Base_Model();
            oModel.HItemID = Convert.ToInt64(oRow["HItemID"]);
            oModel.HNumber = oRow["HNumber"].ToString();
            oModel.HName = oRow["HName"].ToString();
        }
    }

    /// <summary>
    /// 基础资料视图：omodel 为视图的记录类型，按内码、代码、名称取记录
    /// </summary>
    public class ClsGy_Base_View<T> : ClsGy_Base_View where T : Model.ClsGy_Base_Model, new()
    {
        public T omodel = new T();
        protected List<T> oList = new List<T>();

        public ClsGy_Base_View(string sViewName, string sCaption)
        {
            MvarViewName = sViewName;
            MvarCaption = sCaption;
        }

        public bool GetInfoByID(long HItemID)
        {
            return Fun_GetInfo(" and HItemID=@p", HItemID);
        }

        public bool GetInfoByNumber(string HNumber)
        {
            return Fun_GetInfo(" and HNumber=@p", HNumber);
        }

        public bool GetInfoByName(string HName)
        {
            return Fun_GetInfo(" and HName=@p", HName);
        }

        /// <summary>
        /// 按条件取记录到 oList，第一条到 omodel
        /// </summary>
        protected bool Fun_GetInfo(string sWhere, object oValue)
        {
            DataTable oTable = Fun_GetTable(sWhere, new SqlParameter[] { new SqlParameter("@p", oValue) });
            // oList is reset before the checks, so after a failed lookup it is empty while omodel
            // still holds the previous record.
            oList = new List<T>();
            if (oTable == null || oTable.Rows.Count == 0)
            {
                return false;
            }
            foreach (DataRow oRow in oTable.Rows)
            {
                oList.Add(Fun_Model(oRow));
            }
            // Rows come ordered by HNumber, so when several rows match, e.g. two employees with
            // the same name, omodel is the one with the lowest number.
            omodel = oList[0];
            return true;
        }

        protected override void Sub_Fill(DataRow oRow)
        {
            // The untyped oModel and the typed omodel are both set from the same row.
            base.Sub_Fill(oRow);
            omodel = Fun_Model(oRow);
        }

        private static T Fun_Model(DataRow oRow)
        {
            T o = new T();
            // Only public fields are mapped, by name; properties, and columns without a matching
            // field, are ignored.
            foreach (FieldInfo f in typeof(T).GetFields())
            {
                // A NULL column keeps the field's default from new T().
                if (oRow.Table.Columns.Contains(f.Name) && oRow[f.Name] != DBNull.Value)
                {
                    // Convert.ChangeType needs a value convertible to the field type, such as an
                    // int column into a long field; otherwise it throws.
                    f.SetValue(o, Convert.ChangeType(oRow[f.Name], f.FieldType));
                }
            }
            return o;
        }
    }

    /// <summary>
    /// 基础资料选择窗口：按代码或名称过滤，双击或回车确定
    /// </summary>
    internal class Frm_BaseSelect : Form
    {
        private TextBox txtKey = new TextBox();
        private DataGridView grdMain = new DataGridView();
        private DataView oView;

        public static DataRow Fun_Select(DataTable oTable, string sCaption, Point? oPos)
        {
            Frm_BaseSelect oFrm = new Frm_BaseSelect(oTable, sCaption, oPos);
            // Returns null when the dialog is not closed with OK or the grid has no current row.
            if (oFrm.ShowDialog() != DialogResult.OK || oFrm.grdMain.CurrentRow == null)
            {
                return null;
            }
            // The grid is bound to a DataView, so each bound item is a DataRowView whose Row is a
            // row of the original table.
            return ((DataRowView)oFrm.grdMain.CurrentRow.DataBoundItem).Row;
        }

        private Frm_BaseSelect(DataTable oTable, string sCaption, Point? oPos)
        {
            Text = sCaption + "选择";
            Size = new Size(420, 360);
            // The Manual start position lets Location take effect; without a position, Location
            // keeps its old value and the form centers on its parent.
            StartPosition = oPos == null ? FormStartPosition.CenterParent : FormStartPosition.Manual;
            Location = oPos ?? Location;
            Button cmdOK = new Button();
            cmdOK.Text = "确定";
            cmdOK.DialogResult = DialogResult.OK;
            Button cmdCancel = new Button();
            cmdCancel.Text = "取消";
            cmdCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel P1 = new FlowLayoutPanel();
            P1.Dock = DockStyle.Bottom;
            P1.Height = 32;
            P1.FlowDirection = FlowDirection.RightToLeft;
            P1.Controls.Add(cmdCancel);
            P1.Controls.Add(cmdOK);
            txtKey.Dock = DockStyle.Top;
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.MultiSelect = false;
            // The Fill-docked grid is added before the top and bottom controls, so it takes only
            // the space they leave.
            Controls.Add(grdMain);
            Controls.Add(txtKey);
            Controls.Add(P1);
            // Escape triggers the cancel button, which closes the dialog with DialogResult.Cancel.
            CancelButton = cmdCancel;
            // Focus starts in the filter box, so typing filters the list right away.
            ActiveControl = txtKey;
            oView = oTable.DefaultView;
            grdMain.DataSource = oView;
            grdMain.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn oCol in grdMain.Columns)
                {
                    // Only the number and name columns stay visible; the table must have both,
                    // because the header lines below index them by name.
                    oCol.Visible = oCol.Name == "HNumber" || oCol.Name == "HName";
                }
                grdMain.Columns["HNumber"].HeaderText = "代码";
                grdMain.Columns["HName"].HeaderText = "名称";
            };
            grdMain.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // A double-click on the header row, index -1, does not accept.
                if (e.RowIndex >= 0)
                {
                    DialogResult = DialogResult.OK;
                }
            };
            txtKey.TextChanged += delegate
            {
                // Quotes are doubled and [, * and % are bracketed so the typed text matches
                // literally in the LIKE pattern; e.g. typing 10% gives "HNumber like '%10[%]%' or
                // HName like '%10[%]%'", and empty text gives '%%', which matches any non-null
                // number or name.
                string sKey = txtKey.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
                oView.RowFilter = "HNumber like '%" + sKey + "%' or HName like '%" + sKey + "%'";
            };
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter accepts the current row even while the filter box has focus, and returning
            // true stops the key from reaching that box.
            if (keyData == Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
