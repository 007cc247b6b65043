namespace Pub_Class
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Links an editable bill grid (ogrdMain) to its one-row totals grid (oGridsum): numbers the rows
    /// in column NoCol, totals the columns given to BuildTotalCols and keeps OldCell on the current cell.
    /// </summary>
    public class ClsGridViewSum
    {
        public DataGridView oGridsum;
        public int NoCol;
        public bool EditStatus;
        /// <summary>
        /// Held during bulk fills: Total does nothing until it is released.
        /// </summary>
        public bool Changelock;
        public Cell OldCell = new Cell();
        private DataGridView HGrdMain;
        private List<string> HTotalCols = new List<string>();

        public DataGridView ogrdMain
        {
            get { return HGrdMain; }
            set
            {
                if (HGrdMain != null) HGrdMain.CurrentCellChanged -= grdMain_CurrentCellChanged;
                HGrdMain = value;
                if (HGrdMain != null) HGrdMain.CurrentCellChanged += grdMain_CurrentCellChanged;
            }
        }

        private void grdMain_CurrentCellChanged(object sender, System.EventArgs e)
        {
            if (HGrdMain.CurrentCell == null) return;
            OldCell = new Cell { Row = HGrdMain.CurrentCell.RowIndex + 1, Col = HGrdMain.CurrentCell.ColumnIndex };
        }

        /// <summary>
        /// The columns to total, by name or index; empty entries are skipped.
        /// </summary>
        public void BuildTotalCols(string[] sCols)
        {
            HTotalCols = sCols.Select(s => s.Trim()).Where(s => s != "").ToList();
        }

        /// <summary>
        /// Lays oGridsum out like ogrdMain, numbers the rows and fills the totals.
        /// </summary>
        public void Total()
        {
            if (Changelock || HGrdMain == null || oGridsum == null) return;
            ClsGridListSum.Sub_SetGridsum(HGrdMain, oGridsum);
            if (NoCol >= 0 && NoCol < HGrdMain.ColumnCount)
            {
                foreach (DataGridViewRow oRow in HGrdMain.Rows)
                {
                    if (!oRow.IsNewRow && ClsPub.isInt(oRow.Cells[NoCol].Value) != oRow.Index + 1) oRow.Cells[NoCol].Value = oRow.Index + 1;
                }
                oGridsum.Rows[0].Cells[NoCol].Value = "合计";
            }
            ClsGridListSum.Sub_Total(HGrdMain, oGridsum, HTotalCols);
        }

        /// <summary>
        /// Keeps oGridsum scrolled with ogrdMain.
        /// </summary>
        public void DisplayCurRow()
        {
            if (HGrdMain != null && oGridsum != null) ClsGridListSum.Sub_Scroll(HGrdMain, oGridsum);
        }

        public void LeaveCell()
        {
            Total();
        }

        public void Sub_AddRow()
        {
            HGrdMain.Rows.Add();
            Total();
        }
    }
}
