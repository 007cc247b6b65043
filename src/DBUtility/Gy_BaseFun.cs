/*
 * Helpers shared by forms. They list a DataSet's floating-point columns, export a grid's visible
 * columns to CSV, and save and restore the input controls of a group box per form and user in
 * Xt_ControlInfo. They also find a grid column by header text and fill year and period combo
 * boxes. Saving and restoring rely on Fun_Controls walking the group the same way both times, and
 * on controls keeping stable Names, which serve as the lookup keys.
 */
namespace DBUtility
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 基础公用功能
    /// </summary>
    public static class Gy_BaseFun
    {
        /// <summary>
        /// 结果集中需合计的列（小数列），以逗号连接
        /// </summary>
        public static string GetTotalCols(DataSet ds)
        {
            // Only decimal, double and float columns qualify. For columns HQty (decimal), HName
            // (string) and HPrice (double) the result is "HQty,HPrice", and a table with no such
            // column gives an empty string.
            List<string> oCols = new List<string>();
            foreach (DataColumn c in ds.Tables[0].Columns)
            {
                if (c.DataType == typeof(decimal) || c.DataType == typeof(double) || c.DataType == typeof(float))
                {
                    oCols.Add(c.ColumnName);
                }
            }
            return string.Join(",", oCols.ToArray());
        }

        private static string Fun_Csv(object v)
        {
            string s = ClsPub.isStrNull(v);
            // A value is quoted only if it contains a comma, a quote or a line break, and any
            // inner quotes are doubled. For example, a"b,c becomes "a""b,c", while plain text is
            // written unchanged.
            return s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        }

        /// <summary>
        /// 把表格可见列按显示导出为 CSV 文件（Excel 可打开）
        /// </summary>
        public static void DataToExcel(string sTitle, DataGridView grd)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "CSV 文件(*.csv)|*.csv";
            dlg.FileName = sTitle + ".csv";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<DataGridViewColumn> oCols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in grd.Columns)
            {
                if (c.Visible)
                {
                    oCols.Add(c);
                }
            }
            // Sorting by DisplayIndex makes the file follow the column order the user sees, not
            // the order in which the columns were added.
            oCols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            StringBuilder sb = new StringBuilder();
            // The file starts with the title on a line of its own, followed by the header line.
            // Each data row then uses FormattedValue, so numbers and dates appear as they are
            // displayed.
            sb.AppendLine(Fun_Csv(sTitle));
            sb.AppendLine(string.Join(",", oCols.ConvertAll(c => Fun_Csv(c.HeaderText)).ToArray()));
            foreach (DataGridViewRow r in grd.Rows)
            {
                if (!r.IsNewRow)
                {
                    sb.AppendLine(string.Join(",", oCols.ConvertAll(c => Fun_Csv(r.Cells[c.Index].FormattedValue)).ToArray()));
                }
            }
            // UTF8Encoding(true) writes a byte-order mark, which lets spreadsheet programs read
            // the Chinese text as UTF-8. An existing file at the chosen path is overwritten.
            File.WriteAllText(dlg.FileName, sb.ToString(), new UTF8Encoding(true));
            MessageBox.Show("导出完毕！", "提示");
        }

        //组内可保存的输入控件
        private static List<Control> Fun_Controls(Control gb)
        {
            List<Control> oList = new List<Control>();
            foreach (Control c in gb.Controls)
            {
                // Input controls are collected without looking inside them. Any other control that
                // has children, such as a panel, is searched recursively, so nested inputs are
                // included.
                if (c is TextBox || c is ComboBox || c is CheckBox || c is DateTimePicker)
                {
                    oList.Add(c);
                }
                else if (c.HasChildren)
                {
                    oList.AddRange(Fun_Controls(c));
                }
            }
            return oList;
        }

        /// <summary>
        /// 按窗体名、当前用户保存组内控件的值
        /// </summary>
        public static void SaveControlInfo(GroupBox gb, string sFormName)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            try
            {
                // The delete and all the inserts run in one transaction, so a failure rolls back
                // to the previously saved set. A null user name is stored as an empty string, and
                // GetControlInfo applies the same substitution when reading.
                oCn.BeginTran();
                oCn.RunProc("delete from Xt_ControlInfo where HFormName=@HFormName and HUserName=@HUserName",
                    new SqlParameter("@HFormName", sFormName), new SqlParameter("@HUserName", ClsPub.CurUserName ?? ""));
                foreach (Control c in Fun_Controls(gb))
                {
                    // Check boxes are stored as "1" or "0", date pickers in the fixed yyyy-MM-dd
                    // HH:mm:ss form, and everything else as its Text. GetControlInfo reverses
                    // exactly these encodings.
                    string sValue = c is CheckBox ? (((CheckBox)c).Checked ? "1" : "0") : c is DateTimePicker ? ((DateTimePicker)c).Value.ToString("yyyy-MM-dd HH:mm:ss") : c.Text;
                    oCn.RunProc("insert into Xt_ControlInfo (HFormName,HUserName,HControlName,HValue,HTag) values (@HFormName,@HUserName,@HControlName,@HValue,@HTag)",
                        new SqlParameter("@HFormName", sFormName), new SqlParameter("@HUserName", ClsPub.CurUserName ?? ""), new SqlParameter("@HControlName", c.Name),
                        new SqlParameter("@HValue", sValue), new SqlParameter("@HTag", ClsPub.isStrNull(c.Tag)));
                }
                oCn.Commit();
            }
            catch (Exception e)
            {
                oCn.RollBack();
                MessageBox.Show("保存条件失败！" + e.Message, "提示");
            }
        }

        /// <summary>
        /// 恢复 SaveControlInfo 保存的值
        /// </summary>
        public static void GetControlInfo(GroupBox gb, string sFormName)
        {
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HControlName,HValue,HTag from Xt_ControlInfo where HFormName=@HFormName and HUserName=@HUserName", "Xt_ControlInfo",
                new SqlParameter("@HFormName", sFormName), new SqlParameter("@HUserName", ClsPub.CurUserName ?? ""));
            if (ds == null)
            {
                return;
            }
            Dictionary<string, DataRow> oRows = new Dictionary<string, DataRow>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Rows are keyed by control name, and if a name occurs twice the later row wins.
                // Controls that have no saved row keep their current value.
                oRows[ClsPub.isStrNull(dr["HControlName"])] = dr;
            }
            foreach (Control c in Fun_Controls(gb))
            {
                DataRow dr;
                if (!oRows.TryGetValue(c.Name, out dr))
                {
                    continue;
                }
                string sValue = ClsPub.isStrNull(dr["HValue"]);
                DateTime d;
                if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = sValue == "1";
                }
                else if (c is DateTimePicker)
                {
                    // A value that does not parse as a date leaves the picker unchanged.
                    if (DateTime.TryParse(sValue, out d))
                    {
                        ((DateTimePicker)c).Value = d;
                    }
                }
                else
                {
                    c.Text = sValue;
                }
                // An empty saved tag does not clear a tag the control already has.
                if (ClsPub.isStrNull(dr["HTag"]) != "")
                {
                    c.Tag = ClsPub.isStrNull(dr["HTag"]);
                }
            }
        }

        /// <summary>
        /// 按列标题取列号，无此列返回 -1
        /// </summary>
        public static int Fun_GetCol(string sCaption, DataGridView grd)
        {
            foreach (DataGridViewColumn c in grd.Columns)
            {
                // Both sides are trimmed before an exact comparison, and the first matching column
                // wins.
                if (c.HeaderText.Trim() == sCaption.Trim())
                {
                    return c.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// 年份：今年前后若干年，选中今年
        /// </summary>
        public static void SetComboxYear(ComboBox cmb)
        {
            cmb.Items.Clear();
            // For current year Y the list runs from Y+1 down to Y-10, newest first, which makes
            // twelve entries. Setting Text then selects Y.
            for (int i = DateTime.Today.Year + 1; i >= DateTime.Today.Year - 10; i--)
            {
                cmb.Items.Add(i.ToString());
            }
            cmb.Text = DateTime.Today.Year.ToString();
        }

        /// <summary>
        /// 期间 1 至 12，选中本月
        /// </summary>
        public static void SetComboxPeriod(ComboBox cmb)
        {
            cmb.Items.Clear();
            for (int i = 1; i <= 12; i++)
            {
                cmb.Items.Add(i.ToString());
            }
            // Text is the month number without padding, such as "3", which matches the items added
            // above.
            cmb.Text = DateTime.Today.Month.ToString();
        }
    }
}
