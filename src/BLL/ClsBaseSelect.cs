/*
 * Fills WinForms text boxes and grid cells from base-data lookup views. Each public helper builds
 * a view object, sometimes narrowing it with WherePart plus a matching SqlParameter, and hands it
 * to a shared writer. The pop-up writers call RefreshView and, only when it returns true, copy
 * HItemID, HNumber and HName from the view's model into the target. The drop-down class searches
 * by a typed key with RefreshViewDownMenu at screen point (x, y). On a match it writes the result,
 * on failure it clears the target, and either way it returns the outcome to the caller. WherePart
 * has to be set before a writer runs, because the query is executed inside the writer.
 */
namespace BLL
{
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using DAL;

    /// <summary>
    /// 基础资料选择（弹出窗口）：文本框 Text 为名称、Tag 为内码；表格写内码、代码、名称列
    /// </summary>
    public static class ClsBaseSelect
    {
        /// <summary>
        /// 选择后写文本框：先写 Text（其 TextChanged 会清 Tag），再写 Tag
        /// </summary>
        internal static bool Fun_SetText(ClsGy_Base_View oView, TextBox oText, bool bNumber, params SqlParameter[] oParas)
        {
            // The caller's parameters must match the placeholders in the view's WherePart, such as
            // @g. A false result writes nothing, so the text box and its Tag keep their old values
            // and the false is returned.
            if (!oView.RefreshView(oParas))
            {
                return false;
            }
            // Text is written before Tag because the box's TextChanged handler resets Tag
            // (Sub_ClearText sets "0"). Writing Tag second keeps the chosen id. With bNumber true
            // the box shows the code instead of the name.
            oText.Text = bNumber ? oView.oModel.HNumber : oView.oModel.HName;
            // The id is stored as a string, so readers of Tag must parse it back to a number.
            oText.Tag = oView.oModel.HItemID.ToString();
            return true;
        }

        /// <summary>
        /// Grid counterpart of Fun_SetText. It writes id, code and name into three caller-chosen
        /// columns of row iRow, and iRow and every column index must exist in grdMain or the
        /// indexer throws. The id is written as a string.
        /// </summary>
        internal static bool Fun_SetGrid(ClsGy_Base_View oView, DataGridView grdMain, int iRow, int HIDCol, int HNumberCol, int HNameCol, params SqlParameter[] oParas)
        {
            if (!oView.RefreshView(oParas))
            {
                return false;
            }
            grdMain.Rows[iRow].Cells[HIDCol].Value = oView.oModel.HItemID.ToString();
            grdMain.Rows[iRow].Cells[HNumberCol].Value = oView.oModel.HNumber;
            grdMain.Rows[iRow].Cells[HNameCol].Value = oView.oModel.HName;
            return true;
        }

        /// <summary>
        /// 物料写表格：列依次为 内码、代码、名称、规格、单位内码、单位代码、单位名称（可少传）；
        /// 规格先于名称写，名称列兼作规格列时保留名称
        /// </summary>
        internal static bool Fun_SetGridMater(ClsGy_Base_View<Model.ClsGy_Material_Model> oView, DataGridView grdMain, int iRow, params int[] iCols)
        {
            // RefreshView gets no parameters here, so a material view cannot be narrowed through
            // this path.
            if (!oView.RefreshView())
            {
                return false;
            }
            Model.ClsGy_Material_Model m = oView.omodel;
            // The value order is fixed: index 0 to 6 are id, code, name, spec, unit id, unit code
            // and unit name, matching the positions in iCols.
            object[] oValue = { m.HItemID.ToString(), m.HNumber, m.HName, m.HModel, m.HUnitID.ToString(), m.HUnitNumber, m.HUnitName };
            // Spec (index 3) is written before name (index 2), so when name and spec share a
            // column the name wins. Example: iCols = {0, 1, 2, 2} writes HModel into column 2,
            // then HName over it.
            foreach (int i in new int[] { 0, 1, 3, 2, 4, 5, 6 })
            {
                // Only as many values as columns were passed are written. Example: four columns
                // write id, code, name and spec and skip the three unit values.
                if (i < iCols.Length)
                {
                    grdMain.Rows[iRow].Cells[iCols[i]].Value = oValue[i];
                }
            }
            return true;
        }

        public static void SetTextByDept(TextBox oText, bool bNumber = false)
        {
            // The bool from Fun_SetText is dropped, so these void wrappers give the caller no sign
            // of whether anything was chosen.
            Fun_SetText(new ClsGy_Department_View(), oText, bNumber);
        }

        public static void SetTextByGroup(TextBox oText)
        {
            Fun_SetText(new ClsGy_Group_View(), oText, false);
        }

        public static void SetTextByEmp(TextBox oText)
        {
            Fun_SetText(new ClsGy_Employee_View(), oText, false);
        }

        public static void SetTextByDuSubsidyItem(TextBox oText)
        {
            Fun_SetText(new ClsGy_DuSubsidyItem_View(), oText, false);
        }

        public static void SetTextByErrWorkPirce(TextBox oText)
        {
            Fun_SetText(new ClsGy_ErrWorkPrice_View(), oText, false);
        }

        public static void SetTextByWorkPayType(TextBox oText)
        {
            Fun_SetText(new ClsGy_WorkPayType_View(), oText, false);
        }

        public static void SetGridByEmp(DataGridView grdMain, int iRow, int HEmpIDCol, int HEmpNumberCol, int HEmpNameCol)
        {
            Fun_SetGrid(new ClsGy_Employee_View(), grdMain, iRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
        }

        /// <summary>
        /// 只列班组 HGroupID 的职员
        /// </summary>
        public static void SetGridByEmp_Group(DataGridView grdMain, int iRow, int HEmpIDCol, int HEmpNumberCol, int HEmpNameCol, long HGroupID)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            // The fragment starts with " and " so it can join the view's existing condition. @g is
            // bound to HGroupID in the call below.
            oView.WherePart = " and HGroupID=@g";
            Fun_SetGrid(oView, grdMain, iRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol, new SqlParameter("@g", HGroupID));
        }

        public static void SetGridByProc(DataGridView grdMain, int iRow, int HProcIDCol, int HProcNumberCol, int HProcNameCol)
        {
            Fun_SetGrid(new ClsGy_Process_View(), grdMain, iRow, HProcIDCol, HProcNumberCol, HProcNameCol);
        }

        public static void SetGridBySource(DataGridView grdMain, int iRow, int HSourceIDCol, int HSourceNumberCol, int HSourceNameCol)
        {
            Fun_SetGrid(new ClsGy_Source_View(), grdMain, iRow, HSourceIDCol, HSourceNumberCol, HSourceNameCol);
        }

        public static void SetGridByUnit(DataGridView grdMain, int iRow, int HUnitIDCol, int HUnitNumberCol, int HUnitNameCol)
        {
            Fun_SetGrid(new ClsGy_Unit_View(), grdMain, iRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
        }

        public static void SetGridByMater(DataGridView grdMain, int iRow, int HMaterIDCol, int HMaterNumberCol, int HMaterNameCol, int HMaterModelCol, int HUnitIDCol, int HUnitNumberCol, int HUnitNameCol)
        {
            // All seven columns are passed, so unit id, code and name are filled along with the
            // material.
            Fun_SetGridMater(new ClsGy_Material_View(), grdMain, iRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
        }
    }

    /// <summary>
    /// 基础资料选择（接口数据）
    /// </summary>
    public static class ClsBaseSelect_InterFace
    {
        public static void SetTextByDept(TextBox oText)
        {
            // Same writers as ClsBaseSelect, but over the ClsIF_ views.
            ClsBaseSelect.Fun_SetText(new ClsIF_Department_View(), oText, false);
        }

        public static void SetTextByEmp(TextBox oText)
        {
            ClsBaseSelect.Fun_SetText(new ClsIF_Employee_View(), oText, false);
        }

        public static void SetTextByEmp_Group(TextBox oText, long HGroupID)
        {
            ClsIF_Employee_View oView = new ClsIF_Employee_View();
            oView.WherePart = " and HGroupID=@g";
            ClsBaseSelect.Fun_SetText(oView, oText, false, new SqlParameter("@g", HGroupID));
        }

        public static void SetTextByGroup(TextBox oText)
        {
            ClsBaseSelect.Fun_SetText(new ClsIF_Group_View(), oText, false);
        }

        public static void SetTextByUnit(TextBox oText)
        {
            ClsBaseSelect.Fun_SetText(new ClsIF_Unit_View(), oText, false);
        }

        public static void SetTextByProc(TextBox oText)
        {
            ClsBaseSelect.Fun_SetText(new ClsIF_Process_View(), oText, false);
        }

        /// <summary>
        /// 只列生产任务单 HICMOInterID 的工序
        /// </summary>
        public static void SetTextByProc_ICMO(TextBox oText, long HICMOInterID)
        {
            ClsIF_Process_View oView = new ClsIF_Process_View();
            // The subquery keeps only process ids listed in K3_ICMOBillList_HProcID for the given
            // header id, matched on hmainid.
            oView.WherePart = " and HItemID in (select HProcID from K3_ICMOBillList_HProcID where hmainid=@g)";
            ClsBaseSelect.Fun_SetText(oView, oText, false, new SqlParameter("@g", HICMOInterID));
        }

        /// <summary>
        /// 代码框 Text 为代码、Tag 为内码，另写名称、规格
        /// </summary>
        public static void SetTextByMater(TextBox txtNumber, TextBox txtName, TextBox txtModel)
        {
            ClsIF_Material_View oView = new ClsIF_Material_View();
            // txtNumber receives the code with the id in its Tag. Name and spec are copied only on
            // success, so after a failed selection all three boxes keep their previous contents.
            if (ClsBaseSelect.Fun_SetText(oView, txtNumber, true))
            {
                txtName.Text = oView.omodel.HName;
                txtModel.Text = oView.omodel.HModel;
            }
        }

        public static void SetGridByEmp(DataGridView grdMain, int iRow, int HEmpIDCol, int HEmpNumberCol, int HEmpNameCol)
        {
            ClsBaseSelect.Fun_SetGrid(new ClsIF_Employee_View(), grdMain, iRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
        }

        public static void SetGridByEmp_Group(DataGridView grdMain, int iRow, int HEmpIDCol, int HEmpNumberCol, int HEmpNameCol, long HGroupID)
        {
            ClsIF_Employee_View oView = new ClsIF_Employee_View();
            oView.WherePart = " and HGroupID=@g";
            ClsBaseSelect.Fun_SetGrid(oView, grdMain, iRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol, new SqlParameter("@g", HGroupID));
        }

        public static void SetGridByProc(DataGridView grdMain, int iRow, int HProcIDCol, int HProcNumberCol, int HProcNameCol)
        {
            ClsBaseSelect.Fun_SetGrid(new ClsIF_Process_View(), grdMain, iRow, HProcIDCol, HProcNumberCol, HProcNameCol);
        }

        public static void SetGridBySource(DataGridView grdMain, int iRow, int HSourceIDCol, int HSourceNumberCol, int HSourceNameCol)
        {
            ClsBaseSelect.Fun_SetGrid(new ClsIF_Source_View(), grdMain, iRow, HSourceIDCol, HSourceNumberCol, HSourceNameCol);
        }

        public static void SetGridByMater(DataGridView grdMain, int iRow, int HMaterIDCol, int HMaterNumberCol, int HMaterNameCol, int HMaterModelCol)
        {
            // Only four columns are passed, so the unit values of the material are not written.
            ClsBaseSelect.Fun_SetGridMater(new ClsIF_Material_View(), grdMain, iRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol);
        }
    }

    /// <summary>
    /// 基础资料选择（K3数据）
    /// </summary>
    public static class ClsBaseSelect_K3
    {
        /// <summary>
        /// 物料范围：Text 为物料代码
        /// </summary>
        public static void SetTextByMater_K3(TextBox oText)
        {
            // bNumber is true, so the box shows the material code, not its name.
            ClsBaseSelect.Fun_SetText(new ClsK3_Material_View(), oText, true);
        }
    }

    /// <summary>
    /// 基础资料下拉选择：按输入的代码或名称查找，唯一时直接取，多条时在 (x, y) 列出；
    /// 找不到时清空文本框（表格内码列写 0）并返回 false
    /// </summary>
    public static class ClsBaseDownSelect
    {
        private static bool Fun_Select(ClsGy_Base_View oView, string sKey, int x, int y)
        {
            // The key is trimmed and wrapped in %, so it matches anywhere in code or name.
            // Example: " 01 " becomes "%01%". The same @k serves both LIKE tests. sKey must not be
            // null, since Trim is called on it.
            return oView.RefreshViewDownMenu(" and (HNumber like @k or HName like @k)", x, y, new SqlParameter("@k", "%" + sKey.Trim() + "%"));
        }

        private static bool Fun_SetText(ClsGy_Base_View oView, TextBox oText, int x, int y)
        {
            if (Fun_Select(oView, oText.Text, x, y))
            {
                // On a match, the Text-then-Tag order of the pop-up writer is kept for the same
                // reason.
                oText.Text = oView.oModel.HName;
                oText.Tag = oView.oModel.HItemID.ToString();
                return true;
            }
            // On failure the box is emptied and Tag is set to "0", the same no-selection value
            // Sub_ClearText uses.
            oText.Text = "";
            oText.Tag = "0";
            return false;
        }

        private static bool Fun_SetGrid(ClsGy_Base_View oView, DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            bool bOK = Fun_Select(oView, sKey, x, y);
            // Only the id column is written here, as a long, or 0 when nothing matched. Code and
            // name cells are not touched by this method.
            grdMain.Rows[iRow].Cells[HIDCol].Value = bOK ? oView.oModel.HItemID : 0;
            return bOK;
        }

        /// <summary>
        /// Returns the outcome so the form can react, for example by keeping focus on an empty box.
        /// </summary>
        public static bool SetTextByDept(TextBox oText, int x, int y)
        {
            return Fun_SetText(new ClsGy_Department_View(), oText, x, y);
        }

        public static bool SetTextByGroup(TextBox oText, int x, int y)
        {
            return Fun_SetText(new ClsGy_Group_View(), oText, x, y);
        }

        public static bool SetTextByEmployee(TextBox oText, int x, int y)
        {
            return Fun_SetText(new ClsGy_Employee_View(), oText, x, y);
        }

        public static bool SetTextByLeave(TextBox oText, int x, int y)
        {
            return Fun_SetText(new ClsGy_Leave_View(), oText, x, y);
        }

        public static bool SetTextByWorkPayType(TextBox oText, int x, int y)
        {
            return Fun_SetText(new ClsGy_WorkPayType_View(), oText, x, y);
        }

        public static bool SetTextByPost(TextBox oText, int x, int y)
        {
            return Fun_SetText(new ClsGy_Post_View(), oText, x, y);
        }

        public static bool SetTextByDuSubsidyItem(TextBox oText, int x, int y)
        {
            return Fun_SetText(new ClsGy_DuSubsidyItem_View(), oText, x, y);
        }

        public static bool SetGridByEmp(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_Employee_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByProc(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_Process_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByUnit(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_Unit_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridBySource(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_Source_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByMater(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_Material_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByClassTimePrj(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_ClassTimePrj_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByDuSubsidyItem(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_DuSubsidyItem_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByProperty(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_Property_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByShifts(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_Shifts_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }

        public static bool SetGridByWorkType(DataGridView grdMain, string sKey, int iRow, int HIDCol, int x, int y)
        {
            return Fun_SetGrid(new ClsGy_WorkType_View(), grdMain, sKey, iRow, HIDCol, x, y);
        }
    }
}
