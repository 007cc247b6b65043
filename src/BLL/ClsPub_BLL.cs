/*
 * Shared helpers for bill forms. They place a drop-down under a text box, reset a text box's id,
 * pick a date into a grid cell, copy header times into grid rows, and load a module's source-bill
 * names into a combo box. The date and source helpers work through FrmMonthCalendar and
 * SQLHelper.ClsCN respectively.
 */
namespace BLL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 单据界面公用方法
    /// </summary>
    public static class ClsPub_BLL
    {
        /// <summary>
        /// 文本框下方的屏幕坐标（下拉选择的位置）
        /// </summary>
        public static void SetXY(Form oForm, Panel P1, GroupBox gbUp, TextBox oText, ref int x, ref int y)
        {
            // Only oText affects the result. Point (0, Height) is the box's bottom-left corner in
            // its own coordinates, converted here to screen coordinates.
            Point oPoint = oText.PointToScreen(new Point(0, oText.Height));
            x = oPoint.X;
            y = oPoint.Y;
        }

        /// <summary>
        /// 文本改变时清除内码（Tag），选择后再写入
        /// </summary>
        public static void Sub_ClearText(TextBox oText)
        {
            oText.Tag = "0";
        }

        /// <summary>
        /// 选择日期写入单元格
        /// </summary>
        public static void Sub_SelectDate(DataGridView grdMain, int iRow, int iCol)
        {
            FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
            // The cell's current value, read through ClsPub.isDate, becomes the calendar's
            // starting date.
            oSelectDate.sDate = ClsPub.isDate(grdMain.Rows[iRow].Cells[iCol].Value);
            oSelectDate.ShowDialog();
            if (oSelectDate.isSelected)
            {
                // The cell changes only when the user confirms, and is written as a short date
                // string in the current culture.
                grdMain.Rows[iRow].Cells[iCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
            }
        }

        /// <summary>
        /// 表头开始、结束时间写入所有有职员的行
        /// </summary>
        public static void SetGridDateTime(DateTime HBeginTime, DateTime HEndTime, DataGridView grdMain, short HEmpIDCol, short HBTimesCol, short HETimesCol)
        {
            // Each row index is handed to the per-row overload, which skips rows whose employee
            // cell ClsPub.isLong reads as 0.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                SetGridDateTime(HBeginTime, HEndTime, grdMain, HEmpIDCol, i, HBTimesCol, HETimesCol);
            }
        }

        /// <summary>
        /// 表头开始、结束时间写入第 iRow 行（该行有职员时）
        /// </summary>
        public static void SetGridDateTime(DateTime HBeginTime, DateTime HEndTime, DataGridView grdMain, short HEmpIDCol, int iRow, short HBTimesCol, short HETimesCol)
        {
            if (ClsPub.isLong(grdMain.Rows[iRow].Cells[HEmpIDCol].Value) != 0)
            {
                grdMain.Rows[iRow].Cells[HBTimesCol].Value = HBeginTime;
                grdMain.Rows[iRow].Cells[HETimesCol].Value = HEndTime;
            }
        }

        /// <summary>
        /// 本模块的源单类型列表（Gy_BillSource）
        /// </summary>
        public static void GetBillSource(string sModName, bool b, ComboBox cmbSource)
        {
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HSourceName from Gy_BillSource where HModName=@p order by HOrder", "Gy_BillSource", new SqlParameter("@p", sModName));
            // When the query gives no rows, the combo box keeps its existing items instead of
            // being emptied.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            cmbSource.Items.Clear();
            foreach (DataRow oRow in ds.Tables[0].Rows)
            {
                cmbSource.Items.Add(oRow[0].ToString());
            }
        }
    }
}
