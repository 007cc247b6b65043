/*
 * Copies the rows of a DataGridView into the detail recordset of a Grid++Report, for either
 * gregn6Lib or grproLib. Every overload ends in Sub_FillRecord, which appends one record per
 * filled row, sets the report fields named after visible column headers to the cell's displayed
 * text, and posts the record. The key column decides which rows count as filled.
 */
namespace BLL
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 报表（Grid++Report）填充
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 在 FetchRecord 中把表格行填入报表明细记录：关键列不为空的行，可见列按列标题对应报表字段
        /// </summary>
        public static void FillRecordToReport(gregn6Lib.GridppReport Report, DataGridView grdSource, DataGridView grdTmp, int iKeyCol)
        {
            Sub_FillRecord(grdSource, iKeyCol, Report.DetailGrid.Recordset.Append, Report.DetailGrid.Recordset.Post, delegate(string sName, string sValue)
            {
                var oField = Report.FieldByName(sName);
                // Column headers without a matching report field get no value, because a null
                // field is skipped.
                if (oField != null) oField.AsString = sValue;
            });
        }

        /// <summary>
        /// 按字符串输出：不为空的行全部填入
        /// </summary>
        public static void FillRecordToReport(gregn6Lib.GridppReport Report, DataGridView grdSource, DataGridView grdTmp, ClsPub.enumExportCtrlEx oExportType)
        {
            // -1 as the key column means a row counts when any visible cell has text.
            FillRecordToReport(Report, grdSource, grdTmp, -1);
        }

        public static void FillRecordToReport(grproLib.GridppReport Report, DataGridView grdSource, DataGridView grdTmp, int iKeyCol)
        {
            Sub_FillRecord(grdSource, iKeyCol, Report.DetailGrid.Recordset.Append, Report.DetailGrid.Recordset.Post, delegate(string sName, string sValue)
            {
                var oField = Report.FieldByName(sName);
                if (oField != null) oField.AsString = sValue;
            });
        }

        public static void FillRecordToReport(grproLib.GridppReport Report, DataGridView grdSource, DataTable tTmp, int iKeyCol)
        {
            // The null is cast to DataGridView so the call resolves to the grid overload instead
            // of back to this one.
            FillRecordToReport(Report, grdSource, (DataGridView)null, iKeyCol);
        }

        private static void Sub_FillRecord(DataGridView grdSource, int iKeyCol, Action Append, Action Post, Action<string, string> SetField)
        {
            foreach (DataGridViewRow oRow in grdSource.Rows)
            {
                // The new-row placeholder and rows that fail the filled test produce no record.
                if (oRow.IsNewRow || !Fun_IsFilled(oRow, iKeyCol)) continue;
                Append();
                foreach (DataGridViewColumn oCol in grdSource.Columns)
                {
                    // FormattedValue gives the text as the grid displays it, and Convert.ToString
                    // turns a null into "".
                    if (oCol.Visible) SetField(oCol.HeaderText, Convert.ToString(oRow.Cells[oCol.Index].FormattedValue));
                }
                Post();
            }
        }

        /// <summary>
        /// 关键列有值；iKeyCol 为 -1 时任一可见列有值
        /// </summary>
        private static bool Fun_IsFilled(DataGridViewRow oRow, int iKeyCol)
        {
            // The key check uses the raw Value. Null and whitespace both count as empty: "  "
            // trims to "" and the row is skipped.
            if (iKeyCol >= 0) return Convert.ToString(oRow.Cells[iKeyCol].Value).Trim() != "";
            foreach (DataGridViewCell oCell in oRow.Cells)
            {
                if (oCell.Visible && Convert.ToString(oCell.Value).Trim() != "") return true;
            }
            return false;
        }
    }
}
