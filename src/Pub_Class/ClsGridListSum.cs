namespace Pub_Class
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The one-row totals grid (oGridsum) under a list grid (ogrdMain).
    /// </summary>
    public class ClsGridListSum
    {
        public DataGridView ogrdMain;
        public DataGridView oGridsum;
        private List<string> HTotalCols = new List<string>();

        /// <summary>
        /// The columns to total, by name or index; empty entries are skipped.
        /// </summary>
        public void BuildTotalCols(string[] sCols)
        {
            HTotalCols = sCols.Select(s => s.Trim()).Where(s => s != "").ToList();
        }

        /// <summary>
        /// Gives oGridsum the columns of ogrdMain (widths, visibility, order, frozen) and one row.
        /// </summary>
        public void SetGridsum()
        {
            Sub_SetGridsum(ogrdMain, oGridsum);
        }

        public void Total()
        {
            Sub_Total(ogrdMain, oGridsum, HTotalCols);
        }

        internal static void Sub_SetGridsum(DataGridView oMain, DataGridView oSum)
        {
            if (oMain.ColumnCount == 0) return;
            oSum.ColumnHeadersVisible = false;
            if (oSum.ColumnCount != oMain.ColumnCount) oSum.ColumnCount = oMain.ColumnCount;
            foreach (DataGridViewColumn oCol in oMain.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                DataGridViewColumn oSumCol = oSum.Columns[oCol.Index];
                oSumCol.DisplayIndex = oCol.DisplayIndex;
                oSumCol.Width = oCol.Width;
                oSumCol.Visible = oCol.Visible;
                oSumCol.Frozen = oCol.Frozen;
            }
            oSum.RowHeadersVisible = oMain.RowHeadersVisible;
            oSum.RowHeadersWidth = oMain.RowHeadersWidth;
            if (oSum.Rows.Count == 0) oSum.Rows.Add();
            Sub_Scroll(oMain, oSum);
        }

        internal static void Sub_Scroll(DataGridView oMain, DataGridView oSum)
        {
            try
            {
                oSum.HorizontalScrollingOffset = oMain.HorizontalScrollingOffset;
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // the totals grid may be too narrow to scroll as far
            }
        }

        internal static void Sub_Total(DataGridView oMain, DataGridView oSum, List<string> sCols)
        {
            if (oSum.Rows.Count == 0) return;
            foreach (string s in sCols)
            {
                int iCol = oMain.Columns.Contains(s) ? oMain.Columns[s].Index : ClsPub.isInt(s);
                if (iCol < 0 || iCol >= oMain.ColumnCount || iCol >= oSum.ColumnCount) continue;
                double dSum = 0;
                foreach (DataGridViewRow oRow in oMain.Rows) dSum += ClsPub.isDoule(oRow.Cells[iCol].Value);
                oSum.Rows[0].Cells[iCol].Value = System.Math.Round(dSum, 4);
            }
        }
    }
}
