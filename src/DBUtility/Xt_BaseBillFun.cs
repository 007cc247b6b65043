/*
 * Static helpers shared by bill, list and report forms. Status checks reload the bill from the
 * database through a new instance of its runtime type, then test the stored checker, close and
 * void fields. The period check finds the accounting period that contains a date and rejects it if
 * that period is closed. Bill-body grids go through initGridFst, then the form's own column setup,
 * then initGridLast, which records the editable columns per ClsGridViewSum for AllowEdit to
 * consult. Column widths are saved per form and grid name in Xt_GridLayout, and list grids get
 * hidden ID columns, alternating bill shading and separator lines.
 */
namespace DBUtility
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Pub_Class;

    /// <summary>
    /// 单据、列表、报表的公用功能
    /// </summary>
    public static class Xt_BaseBillFun
    {
        public static string BillType = "";

        //表体的可编辑列（initGridLast 登记）
        private static readonly ConditionalWeakTable<ClsGridViewSum, List<int>> GridColsColl = new ConditionalWeakTable<ClsGridViewSum, List<int>>();
        /// <summary>
        /// The minimum row count a bill body gets in initGridLast. A grid that already has more
        /// rows keeps them.
        /// </summary>
        private const int BlankRows = 20;

        #region 单据状态控制
        //从库中重读单据的当前状态；单据不存在时返回 null
        private static ClsXt_BaseBillMain Fun_StoredMain(object oBill, ref string sReturn)
        {
            ClsXt_BaseBill oOld = oBill as ClsXt_BaseBill;
            if (oOld == null)
            {
                sReturn = "单据不存在";
                return null;
            }
            // A fresh instance of the same runtime type is loaded by HInterID, so the checks see
            // the state saved in the database rather than edits held in the caller's object. This
            // requires a public parameterless constructor, and any load error text is replaced by
            // one fixed message.
            ClsXt_BaseBill o = (ClsXt_BaseBill)Activator.CreateInstance(oOld.GetType());
            string sErr = "";
            if (!o.ShowBill(oOld.MainModel.HInterID, ref sErr))
            {
                sReturn = "单据不存在";
                return null;
            }
            return o.MainModel;
        }

        //按顺序检查：已审核、未审核、已关闭、未关闭、已作废、未作废、状态
        private static bool Fun_Allow(object oBill, ref string sReturn, int iChecked, int iClosed, int iDeleted, bool bStatus)
        {
            // Each int flag is three-way: 1 rejects when the condition already holds, -1 rejects
            // when it does not hold, and 0 skips the test. A field such as HChecker, HCloseMan or
            // HDeleteMan (voided) counts as set when its trimmed text is non-empty, and bStatus
            // also rejects an HBillStatus above 1.
            ClsXt_BaseBillMain m = Fun_StoredMain(oBill, ref sReturn);
            if (m == null)
            {
                return false;
            }
            bool bChecked = m.HChecker.Trim() != "";
            bool bClosed = m.HCloseMan.Trim() != "";
            bool bDeleted = m.HDeleteMan.Trim() != "";
            sReturn = "";
            // Only the first failing test is reported. Example: Fun_AllowAbandonCheckBill passes
            // (-1, 1, 1, false). On a bill with an empty HChecker the first branch passes, the
            // second sets 单据未审核, and the method returns false.
            if (iChecked == 1 && bChecked) sReturn = "单据已审核";
            else if (iChecked == -1 && !bChecked) sReturn = "单据未审核";
            else if (iClosed == 1 && bClosed) sReturn = "单据已关闭";
            else if (iClosed == -1 && !bClosed) sReturn = "单据未关闭";
            else if (iDeleted == 1 && bDeleted) sReturn = "单据已作废";
            else if (iDeleted == -1 && !bDeleted) sReturn = "单据未作废";
            else if (bStatus && m.HBillStatus > 1) sReturn = "单据处于不可编辑状态";
            return sReturn == "";
        }

        public static bool Fun_AllowEditBill(object oBill, ref string sReturn)
        {
            // Editing requires the bill to be unchecked, unclosed and not voided, with a status of
            // at most 1.
            return Fun_Allow(oBill, ref sReturn, 1, 1, 1, true);
        }

        public static bool Fun_AllowDeleteBill(object oBill, ref string sReturn)
        {
            // The same rule as editing, except that the void state is not tested.
            return Fun_Allow(oBill, ref sReturn, 1, 1, 0, true);
        }

        public static bool Fun_AllowCheckBill(object oBill, ref string sReturn)
        {
            // The same flags as editing but without the status test. Fun_AllowCancelltionBill
            // below uses the identical rule.
            return Fun_Allow(oBill, ref sReturn, 1, 1, 1, false);
        }

        public static bool Fun_AllowAbandonCheckBill(object oBill, ref string sReturn)
        {
            // The bill must already be checked, and must be neither closed nor voided.
            return Fun_Allow(oBill, ref sReturn, -1, 1, 1, false);
        }

        public static bool Fun_AllowCloseBill(object oBill, ref string sReturn)
        {
            // The check state is ignored, and only closed or voided bills are refused.
            return Fun_Allow(oBill, ref sReturn, 0, 1, 1, false);
        }

        public static bool Fun_AllowCancelBill(object oBill, ref string sReturn)
        {
            // The bill must be closed, and its check and void states are ignored.
            return Fun_Allow(oBill, ref sReturn, 0, -1, 0, false);
        }

        public static bool Fun_AllowCancelltionBill(object oBill, ref string sReturn)
        {
            return Fun_Allow(oBill, ref sReturn, 1, 1, 1, false);
        }

        public static bool Fun_AllowAbandonCancelltionBill(object oBill, ref string sReturn)
        {
            // Only the void state is tested, and the bill must already be voided.
            return Fun_Allow(oBill, ref sReturn, 0, 0, -1, false);
        }
        #endregion

        #region 会计期间
        /// <summary>
        /// 日期所在期间须存在且未结账（Xt_AccountPeriod.HXFEndFlag），返回其年、期
        /// </summary>
        public static bool Fun_AllowYearPeriod_Pay(DateTime HDate, ref int HYear, ref int HPeriod, ref string sReturn)
        {
            // The time of day is dropped and both bounds are inclusive, so a date equal to
            // HEndDate still falls in that period. If several periods match, the first returned
            // row is used.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HYear,HPeriod,HXFEndFlag from Xt_AccountPeriod where HBeginDate<=@HDate and HEndDate>=@HDate", "Xt_AccountPeriod",
                new SqlParameter("@HDate", SqlDbType.DateTime) { Value = HDate.Date });
            // A failed query passes on the database helper's last message.
            if (ds == null)
            {
                sReturn = ClsPub.sExeReturnInfo;
                return false;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                sReturn = "单据日期" + HDate.ToShortDateString() + "不在任何会计期间内！";
                return false;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            HYear = ClsPub.isInt(dr["HYear"]);
            HPeriod = ClsPub.isInt(dr["HPeriod"]);
            // HYear and HPeriod are assigned before this test, so after a closed-period refusal
            // they still hold the period found. When no period matches, they keep the values
            // passed in.
            if (ClsPub.isBool(dr["HXFEndFlag"]))
            {
                sReturn = HYear.ToString() + "年" + HPeriod.ToString() + "期已经结账，不允许操作！";
                return false;
            }
            sReturn = "";
            return true;
        }

        public static bool Fun_AllowYearPeriod(DateTime HDate, ref int HYear, ref int HPeriod, ref string sReturn)
        {
            // Applies exactly the same rule as Fun_AllowYearPeriod_Pay.
            return Fun_AllowYearPeriod_Pay(HDate, ref HYear, ref HPeriod, ref sReturn);
        }
        #endregion

        #region 单据表体
        private static List<int> Fun_ColList(string sCols)
        {
            List<int> oList = new List<int>();
            // Entries that are not integers are skipped, so "1, 3,x,,5" gives [1, 3, 5]. A null or
            // empty string gives an empty list.
            foreach (string s in (sCols ?? "").Split(','))
            {
                int i;
                if (int.TryParse(s.Trim(), out i))
                {
                    oList.Add(i);
                }
            }
            return oList;
        }

        /// <summary>
        /// 合计行与表体对齐，重排序号并重算合计列
        /// </summary>
        public static void SetSumGrid(ClsGridViewSum oSumGrid)
        {
            oSumGrid.Total();
        }

        public static void AddRow(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            if (grd.CurrentRow != null)
            {
                // The blank row is inserted at the current row's index, so it appears above the
                // current row. With no current row it is appended, and Total then reruns over the
                // new row set.
                grd.Rows.Insert(grd.CurrentRow.Index, 1);
            }
            else
            {
                grd.Rows.Add();
            }
            oSumGrid.Total();
        }

        public static void DelRow(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            // Nothing is removed when there is no current row or when the current row is the
            // placeholder new row.
            if (grd.CurrentRow == null || grd.CurrentRow.IsNewRow)
            {
                return;
            }
            grd.Rows.RemoveAt(grd.CurrentRow.Index);
            oSumGrid.Total();
        }

        /// <summary>
        /// 返回 true 时禁止编辑：非编辑状态，或该列不在可编辑列中
        /// </summary>
        public static bool AllowEdit(bool grdStatus, ClsGridViewSum oSumGrid, int iCol)
        {
            // A grid never passed to initGridLast gets an empty list here, so every column is
            // blocked. Example: with editable columns 2 and 5 in edit mode, column 5 returns false
            // (edit allowed) and column 3 returns true.
            return !grdStatus || !GridColsColl.GetOrCreateValue(oSumGrid).Contains(iCol);
        }

        /// <summary>
        /// 表体初始化第一步（列数已设）：清空行、基本属性、套用保存的列宽；哪些格子可录入由单据的 CellBeginEdit 决定
        /// </summary>
        public static void initGridFst(DataGridView grd, string sFormName)
        {
            grd.Rows.Clear();
            grd.ReadOnly = false;
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Every column is reset to visible, unfrozen and unsortable before saved widths are
            // applied, so a reused grid starts from the same state.
            foreach (DataGridViewColumn c in grd.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.Visible = true;
                c.Frozen = false;
            }
            GetGrid(grd, sFormName);
        }

        /// <summary>
        /// 表体初始化最后一步：登记可编辑列和合计列，生成空行并编号
        /// </summary>
        public static void initGridLast(string sEditCols, string sSumCols, ClsGridViewSum oSumGrid)
        {
            List<int> oEdit = Fun_ColList(sEditCols);
            // Remove comes first because ConditionalWeakTable.Add throws for a key that is already
            // present. Calling initGridLast again therefore replaces the earlier list.
            GridColsColl.Remove(oSumGrid);
            GridColsColl.Add(oSumGrid, oEdit);
            oSumGrid.BuildTotalCols((sSumCols ?? "").Split(','));
            DataGridView grd = oSumGrid.ogrdMain;
            foreach (DataGridViewColumn c in grd.Columns)
            {
                // Editable columns are drawn in black and the rest in dim gray, matching what
                // AllowEdit permits.
                c.DefaultCellStyle.ForeColor = oEdit.Contains(c.Index) ? Color.Black : Color.DimGray;
            }
            if (grd.RowCount < BlankRows)
            {
                grd.RowCount = BlankRows;
            }
            oSumGrid.Total();
        }

        /// <summary>
        /// 关键列为空或为 0 的行是空行
        /// </summary>
        public static bool IsNullRow(int iRow, int iKeyCol, DataGridView grd)
        {
            // The key cell is trimmed and compared as text, so empty, null and " 0 " count as
            // blank, but "0.00" does not.
            string s = ClsPub.isStrNull(grd.Rows[iRow].Cells[iKeyCol].Value).Trim();
            return s == "" || s == "0";
        }

        /// <summary>
        /// 清空表头控件
        /// </summary>
        public static void Sub_ClearBill(Control gbUp)
        {
            // Input controls are cleared directly. Other controls with children are searched
            // recursively, so fields inside nested panels are reached.
            foreach (Control c in gbUp.Controls)
            {
                if (c is TextBox)
                {
                    c.Text = "";
                    // Tag is reset along with Text so that no earlier value stays attached to the
                    // box.
                    c.Tag = "";
                }
                else if (c is ComboBox)
                {
                    ((ComboBox)c).SelectedIndex = -1;
                    // SelectedIndex -1 drops the selection, and clearing Text also removes any
                    // typed text in an editable combo box.
                    c.Text = "";
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = false;
                }
                else if (c is DateTimePicker)
                {
                    ((DateTimePicker)c).Value = DateTime.Today;
                }
                else if (c.HasChildren)
                {
                    Sub_ClearBill(c);
                }
            }
        }
        #endregion

        #region 列表、报表
        private static void Sub_ListGrid(DataGridView grd)
        {
            grd.ReadOnly = true;
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public static void initGridList(DataGridView grd, string sFormName)
        {
            Sub_ListGrid(grd);
        }

        public static void initGridRpt(DataGridView grd, string sFormName)
        {
            Sub_ListGrid(grd);
        }

        //列的保存键：列名，无列名时用序号
        private static string Fun_ColKey(DataGridViewColumn c)
        {
            // An unnamed column falls back to its index, such as "#3" for index 3, so its saved
            // width follows its position rather than its identity.
            return c.Name != "" ? c.Name : "#" + c.Index.ToString();
        }

        /// <summary>
        /// 按窗体名保存列宽
        /// </summary>
        public static void SaveGrid(DataGridView grd, string sFormName)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            try
            {
                // The delete and all the inserts share one transaction, so a failure keeps the
                // previous layout. Every column is written, including hidden ones.
                oCn.BeginTran();
                oCn.RunProc("delete from Xt_GridLayout where HFormName=@HFormName and HGridName=@HGridName",
                    new SqlParameter("@HFormName", sFormName), new SqlParameter("@HGridName", grd.Name));
                foreach (DataGridViewColumn c in grd.Columns)
                {
                    oCn.RunProc("insert into Xt_GridLayout (HFormName,HGridName,HColName,HWidth) values (@HFormName,@HGridName,@HColName,@HWidth)",
                        new SqlParameter("@HFormName", sFormName), new SqlParameter("@HGridName", grd.Name), new SqlParameter("@HColName", Fun_ColKey(c)),
                        new SqlParameter("@HWidth", c.Width));
                }
                oCn.Commit();
            }
            catch (Exception e)
            {
                oCn.RollBack();
                MessageBox.Show("保存列宽失败！" + e.Message, "提示");
            }
        }

        /// <summary>
        /// 删除保存的列宽，恢复默认
        /// </summary>
        public static void DefaultGridView(DataGridView grd, string sFormName)
        {
            // Deletes the saved rows without a transaction and immediately sets every column to
            // 100 pixels, rather than waiting for the next load.
            new SQLHelper.ClsCN().RunProc("delete from Xt_GridLayout where HFormName=@HFormName and HGridName=@HGridName",
                new SqlParameter("@HFormName", sFormName), new SqlParameter("@HGridName", grd.Name));
            foreach (DataGridViewColumn c in grd.Columns)
            {
                c.Width = 100;
            }
        }

        /// <summary>
        /// 套用按窗体名保存的列宽
        /// </summary>
        public static void GetGrid(DataGridView grd, string sFormName)
        {
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select HColName,HWidth from Xt_GridLayout where HFormName=@HFormName and HGridName=@HGridName", "Xt_GridLayout",
                new SqlParameter("@HFormName", sFormName), new SqlParameter("@HGridName", grd.Name));
            if (ds == null)
            {
                return;
            }
            Dictionary<string, DataRow> oRows = new Dictionary<string, DataRow>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Rows are indexed by the Fun_ColKey key, which is the same key SaveGrid writes.
                oRows[ClsPub.isStrNull(dr["HColName"])] = dr;
            }
            foreach (DataGridViewColumn c in grd.Columns)
            {
                DataRow dr;
                if (oRows.TryGetValue(Fun_ColKey(c), out dr))
                {
                    // Columns without a saved row keep their width, and a stored width below 2,
                    // such as 0, is raised to 2.
                    c.Width = Math.Max(ClsPub.isInt(dr["HWidth"]), 2);
                }
            }
        }

        public static void CancelFrozenCol(DataGridView grd)
        {
            foreach (DataGridViewColumn c in grd.Columns)
            {
                c.Frozen = false;
            }
        }

        /// <summary>
        /// 列表绑定后：隐藏内码列、套用保存的列宽、冻结前 iFrozenCol 列
        /// </summary>
        public static void DisplayGrid(DataGridView grd, string sFormName, string sComplete, int iFrozenCol)
        {
            foreach (DataGridViewColumn c in grd.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                string s = c.Name.ToLower();
                // Columns named hmainid or hsubid, in any letter case, are hidden.
                if (s == "hmainid" || s == "hsubid")
                {
                    c.Visible = false;
                }
            }
            GetGrid(grd, sFormName);
            // Freezing a column also freezes every column to its left, so iFrozenCol 3 freezes
            // Columns[2] and therefore the first three. A value of 0, or one above the column
            // count, freezes nothing.
            if (iFrozenCol > 0 && iFrozenCol <= grd.ColumnCount)
            {
                grd.Columns[iFrozenCol - 1].Frozen = true;
            }
        }

        /// <summary>
        /// 数值列右对齐
        /// </summary>
        public static void DisplayGridDuiQi(DataGridView grd, string sViewName)
        {
            foreach (DataGridViewColumn c in grd.Columns)
            {
                Type t = c.ValueType;
                // Integer and floating-point value types are right-aligned, while other columns
                // keep their alignment.
                if (t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long))
                {
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
        }

        /// <summary>
        /// 统计单据张数（按主内码）；sComplete 为“是”时相邻单据交替底色
        /// </summary>
        public static void GraphLine(DataGridView grd, int iMainCol, int iSubCol, string sComplete, ref long lBillCount)
        {
            HashSet<string> oBills = new HashSet<string>();
            string sLast = null;
            bool bAlt = false;
            for (int i = 0; i < grd.RowCount; i++)
            {
                // A negative iMainCol makes each row its own bill, keyed by its index.
                string s = iMainCol >= 0 ? ClsPub.isStrNull(grd.Rows[i].Cells[iMainCol].Value) : i.ToString();
                oBills.Add(s);
                // Shading flips whenever the key differs from the previous row, while the count
                // uses distinct keys. Example: keys 7, 7, 8, 8, 9 give a count of 3, and with
                // sComplete "是" the rows with key 8 are shaded and those with 7 and 9 are not.
                if (sLast != null && s != sLast)
                {
                    bAlt = !bAlt;
                }
                sLast = s;
                // Otherwise Color.Empty is set, which clears shading left by an earlier call.
                grd.Rows[i].DefaultCellStyle.BackColor = sComplete == "是" && bAlt ? Color.FromArgb(235, 242, 250) : Color.Empty;
            }
            lBillCount = oBills.Count;
        }

        /// <summary>
        /// 在可见行中不同单据之间画分隔线
        /// </summary>
        public static void GraphicsGrid(DataGridView grd)
        {
            // This calls the name-based lookup in this class, not the header-text one in
            // Gy_BaseFun, so it matches the column by Name or DataPropertyName.
            int iMainCol = Fun_GetCol("hmainid", grd);
            if (iMainCol < 0 || grd.RowCount == 0)
            {
                return;
            }
            int iTop = Math.Max(grd.FirstDisplayedScrollingRowIndex, 0);
            // DisplayedRowCount(true) includes a partly visible last row, so the boundary under
            // that row is also checked.
            GraphicsRowGrid(grd, iTop, iTop + grd.DisplayedRowCount(true), iMainCol);
        }

        public static void GraphicsRowGrid(DataGridView grd, int iFromRow, int iToRow, int iMainCol)
        {
            if (iMainCol < 0)
            {
                return;
            }
            // Lines are drawn straight onto the control through CreateGraphics rather than in a
            // paint handler, so the next repaint erases them.
            using (Graphics g = grd.CreateGraphics())
            {
                // The upper bound stops at RowCount - 1 so that row i + 1 always exists. A line
                // goes under row i only when the next row's key differs.
                for (int i = Math.Max(iFromRow, 0); i < Math.Min(iToRow, grd.RowCount - 1); i++)
                {
                    if (ClsPub.isStrNull(grd.Rows[i].Cells[iMainCol].Value) != ClsPub.isStrNull(grd.Rows[i + 1].Cells[iMainCol].Value))
                    {
                        Rectangle r = grd.GetRowDisplayRectangle(i, true);
                        // Rows scrolled out of view report a zero-height rectangle and are
                        // skipped.
                        if (r.Height > 0)
                        {
                            g.DrawLine(Pens.SteelBlue, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按列名取列号，无此列返回 -1
        /// </summary>
        public static int Fun_GetCol(string sColName, DataGridView grd)
        {
            foreach (DataGridViewColumn c in grd.Columns)
            {
                // Matches Name or DataPropertyName ignoring case, and the first matching column
                // wins.
                if (string.Equals(c.Name, sColName, StringComparison.OrdinalIgnoreCase) || string.Equals(c.DataPropertyName, sColName, StringComparison.OrdinalIgnoreCase))
                {
                    return c.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// 用户数据权限条件（以 " and " 开头）；本系统不做数据权限过滤，不追加条件
        /// </summary>
        public static void Sub_SQLWhere(ref string sWhere)
        {
        }
        #endregion
    }
}
