namespace Pub_Class
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using SQLHelper;

    /// <summary>
    /// Shared state of the session (user, folders, colours, periods), the null-safe converters, rights,
    /// bill numbers, the account period and the status enums every form uses.
    /// </summary>
    public static class ClsPub
    {
        public static string sExeReturnInfo = "";
        public static string sErrInfo = "";
        public static string CurUserName = "";
        public static string AppPath = "";
        public static Color EditColor = Color.White;
        public static Color ViewColor = SystemColors.Control;
        public static int CBCurYear;
        public static int CBCurPeriod;
        public static DateTime CBCurBDate;
        public static DateTime CBCurEDate;
        public const string Col_hmainid = "hmainid";
        /// <summary>
        /// HBillStatus of a saved bill: statuses above it (checked, closed...) are locked.
        /// </summary>
        public const int BillStatus_Temp = 1;
        public static int[] Security_Level = { 1 };
        public static long CurUserID;
        public static DateTime gLoginTime;
        public static long gCorpID;
        public static int Security_Log_Oper_Del = 3;

        public static long isLong(object v)
        {
            long l;
            if (v == null || v is DBNull) return 0;
            if (v is bool) return (bool)v ? 1 : 0;
            if (long.TryParse(v.ToString().Trim(), out l)) return l;
            return (long)isDoule(v);
        }

        public static int isInt(object v)
        {
            return (int)isLong(v);
        }

        public static double isDoule(object v)
        {
            double d;
            if (v == null || v is DBNull) return 0;
            if (v is bool) return (bool)v ? 1 : 0;
            return double.TryParse(v.ToString().Trim(), out d) ? d : 0;
        }

        /// <summary>
        /// The value rounded to iDigits decimals, as text: 1000 - 50 + 30 with 2 gives "980".
        /// </summary>
        public static string isDoule(object v, int iDigits)
        {
            return Math.Round(isDoule(v), iDigits, MidpointRounding.AwayFromZero).ToString();
        }

        public static float isSingle(object v)
        {
            return (float)isDoule(v);
        }

        public static string isStrNull(object v)
        {
            return v == null || v is DBNull ? "" : v.ToString();
        }

        /// <summary>
        /// Empty or unreadable values give 1900-01-01, which a datetime column accepts.
        /// </summary>
        public static DateTime isDate(object v)
        {
            DateTime t;
            if (v is DateTime) return (DateTime)v;
            return DateTime.TryParse(isStrNull(v).Trim(), out t) ? t : new DateTime(1900, 1, 1);
        }

        public static bool isBool(object v)
        {
            bool b;
            if (v is bool) return (bool)v;
            if (bool.TryParse(isStrNull(v).Trim(), out b)) return b;
            return isDoule(v) != 0;
        }

        /// <summary>
        /// An administrator (Gy_User.HAdmin) or a user holding the right (Gy_UserRight) passes;
        /// otherwise false, with a message when bShowMsg.
        /// </summary>
        public static bool Security_Log(string sRightName, int iLevel, bool bShowMsg, string sUserName)
        {
            ClsCN oCn = new ClsCN();
            DataSet ds = oCn.RunProcReturn("select HAdmin from Gy_User where HUserName=@HUserName", "Gy_User",
                new SqlParameter("@HUserName", isStrNull(sUserName)));
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                if (isBool(ds.Tables[0].Rows[0][0])) return true;
                ds = oCn.RunProcReturn("select HRightName from Gy_UserRight where HUserName=@HUserName and HRightName=@HRightName",
                    "Gy_UserRight", new SqlParameter("@HUserName", sUserName), new SqlParameter("@HRightName", sRightName));
                if (ds != null && ds.Tables[0].Rows.Count > 0) return true;
            }
            if (bShowMsg) MessageBox.Show("没有权限[" + sRightName + "]，请与系统管理员联系！", "提示");
            return false;
        }

        public static bool Security_Log(string sRightName, Enum oLevel, bool bShowMsg, string sUserName)
        {
            return Security_Log(sRightName, Convert.ToInt32(oLevel), bShowMsg, sUserName);
        }

        /// <summary>
        /// The next bill number of the bill type (Gy_BillNumber): prefix and six digits. bAdd takes it
        /// (the counter goes up); otherwise it is only shown.
        /// </summary>
        public static string CreateBillCode(string sBillType, ref string sReturn, bool bAdd)
        {
            DataRow dr = Fun_NextNo(sBillType, "HCurNo", bAdd, ref sReturn);
            return dr == null ? "" : isStrNull(dr["HPrefix"]) + (isLong(dr["HCurNo"]) + (bAdd ? 0 : 1)).ToString("000000");
        }

        /// <summary>
        /// The next id of the bill type (Gy_BillNumber.HCurID), taken.
        /// </summary>
        public static long CreateBillID(string sBillType, ref string sReturn)
        {
            DataRow dr = Fun_NextNo(sBillType, "HCurID", true, ref sReturn);
            return dr == null ? 0 : isLong(dr["HCurID"]);
        }

        private static DataRow Fun_NextNo(string sBillType, string sCol, bool bAdd, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            try
            {
                oCn.BeginTran();
                oCn.RunProc("insert into Gy_BillNumber (HBillType,HPrefix,HCurNo,HCurID) select @HBillType,@HBillType,0,0"
                    + " where not exists (select 1 from Gy_BillNumber where HBillType=@HBillType)", new SqlParameter("@HBillType", sBillType));
                if (bAdd)
                {
                    oCn.RunProc("update Gy_BillNumber set " + sCol + "=" + sCol + "+1 where HBillType=@HBillType", new SqlParameter("@HBillType", sBillType));
                }
                DataSet ds = oCn.RunProcReturn("select HPrefix,HCurNo,HCurID from Gy_BillNumber where HBillType=@HBillType", "Gy_BillNumber",
                    new SqlParameter("@HBillType", sBillType));
                if (ds == null) throw new Exception(sExeReturnInfo);
                oCn.Commit();
                return ds.Tables[0].Rows[0];
            }
            catch (Exception e)
            {
                oCn.RollBack();
                sReturn = e.Message;
                return null;
            }
        }

        /// <summary>
        /// The server's date and time, iDays days on.
        /// </summary>
        public static DateTime GetServerDate(int iDays)
        {
            DataSet ds = new ClsCN().RunProcReturn("select getdate()", "getdate");
            return (ds == null ? DateTime.Now : isDate(ds.Tables[0].Rows[0][0])).AddDays(iDays);
        }

        /// <summary>
        /// Hides the columns stored hidden for the form (Gy_GridHide, by column name).
        /// </summary>
        public static void HideGridView(DataGridView grd, string sFormName, string sAppPath)
        {
            DataSet ds = new ClsCN().RunProcReturn("select HColName from Gy_GridHide where HFormName=@HFormName", "Gy_GridHide",
                new SqlParameter("@HFormName", sFormName));
            if (ds == null) return;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string sCol = isStrNull(dr[0]);
                if (grd.Columns.Contains(sCol)) grd.Columns[sCol].Visible = false;
            }
        }

        /// <summary>
        /// The account period (Xt_AccountPeriod) that holds the server's date.
        /// </summary>
        public static bool Sub_GetCurPeriod(ref int iYear, ref int iPeriod)
        {
            if (!Sub_CBGetCurPeriod()) return false;
            iYear = CBCurYear;
            iPeriod = CBCurPeriod;
            return true;
        }

        /// <summary>
        /// Loads CBCurYear, CBCurPeriod, CBCurBDate and CBCurEDate from the period holding the server's date.
        /// </summary>
        public static bool Sub_CBGetCurPeriod()
        {
            DataSet ds = new ClsCN().RunProcReturn("select HYear,HPeriod,HBeginDate,HEndDate from Xt_AccountPeriod"
                + " where HBeginDate<=@HDate and HEndDate>=@HDate", "Xt_AccountPeriod", new SqlParameter("@HDate", GetServerDate(0).Date));
            if (ds == null || ds.Tables[0].Rows.Count == 0) return false;
            DataRow dr = ds.Tables[0].Rows[0];
            CBCurYear = isInt(dr["HYear"]);
            CBCurPeriod = isInt(dr["HPeriod"]);
            CBCurBDate = isDate(dr["HBeginDate"]);
            CBCurEDate = isDate(dr["HEndDate"]);
            return true;
        }

        /// <summary>
        /// One approval step of the bill's check flow (Xt_CheckFlowSub, in HEntryID order) by the current
        /// user. 1 when the flow is complete (or the bill has none), so the bill itself is checked.
        /// </summary>
        public static int Xt_BillCheckFlowStatus(long HInterID, string HBillNo, string sBillType, long HCheckFlowID, string sMainTable)
        {
            if (HCheckFlowID == 0) return 1;
            ClsCN oCn = new ClsCN();
            DataSet ds = oCn.RunProcReturn("select HEntryID,HCheckMan from Xt_CheckFlowSub where HInterID=@HCheckFlowID and HEntryID not in"
                + " (select HEntryID from Xt_BillCheckFlowRecord where HBillType=@HBillType and HBillInterID=@HInterID) order by HEntryID",
                "Xt_CheckFlowSub", new SqlParameter("@HCheckFlowID", HCheckFlowID), new SqlParameter("@HBillType", sBillType), new SqlParameter("@HInterID", HInterID));
            if (ds == null) { MessageBox.Show("审批失败!原因:" + sExeReturnInfo, "提示"); return 0; }
            if (ds.Tables[0].Rows.Count == 0) return 1;
            DataRow dr = ds.Tables[0].Rows[0];
            if (isStrNull(dr["HCheckMan"]) != CurUserName)
            {
                MessageBox.Show("单据" + HBillNo + "当前应由[" + isStrNull(dr["HCheckMan"]) + "]审批！", "提示");
                return 0;
            }
            try
            {
                oCn.RunProc("insert into Xt_BillCheckFlowRecord (HBillType,HBillInterID,HEntryID,HChecker,HCheckDate) values (@HBillType,@HInterID,@HEntryID,@HChecker,getdate())",
                    new SqlParameter("@HBillType", sBillType), new SqlParameter("@HInterID", HInterID), new SqlParameter("@HEntryID", isInt(dr["HEntryID"])), new SqlParameter("@HChecker", CurUserName));
            }
            catch (Exception e)
            {
                MessageBox.Show("审批失败!原因:" + e.Message, "提示");
                return 0;
            }
            if (ds.Tables[0].Rows.Count == 1) return 1;
            MessageBox.Show("审批成功，等待下一级审批！", "提示");
            return 0;
        }

        /// <summary>
        /// Undoes the bill's last approval step, which must be the current user's. 1 when it is undone
        /// (or there is nothing to undo), so the bill's check is undone too.
        /// </summary>
        public static int Xt_BillCheckFlowStatusback1(long HInterID, string HBillNo, string sBillType, long HCheckFlowID, string sMainTable)
        {
            if (HCheckFlowID == 0) return 1;
            ClsCN oCn = new ClsCN();
            DataSet ds = oCn.RunProcReturn("select HEntryID,HChecker from Xt_BillCheckFlowRecord where HBillType=@HBillType and HBillInterID=@HInterID order by HEntryID desc",
                "Xt_BillCheckFlowRecord", new SqlParameter("@HBillType", sBillType), new SqlParameter("@HInterID", HInterID));
            if (ds == null) { MessageBox.Show("反审批失败!原因:" + sExeReturnInfo, "提示"); return 0; }
            if (ds.Tables[0].Rows.Count == 0) return 1;
            DataRow dr = ds.Tables[0].Rows[0];
            if (isStrNull(dr["HChecker"]) != CurUserName)
            {
                MessageBox.Show("单据" + HBillNo + "的最后一级审批人为[" + isStrNull(dr["HChecker"]) + "]，您不能反审批！", "提示");
                return 0;
            }
            try
            {
                oCn.RunProc("delete from Xt_BillCheckFlowRecord where HBillType=@HBillType and HBillInterID=@HInterID and HEntryID=@HEntryID",
                    new SqlParameter("@HBillType", sBillType), new SqlParameter("@HInterID", HInterID), new SqlParameter("@HEntryID", isInt(dr["HEntryID"])));
            }
            catch (Exception e)
            {
                MessageBox.Show("反审批失败!原因:" + e.Message, "提示");
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Result of the print-template dialog (BLL.Gy_OpenTmp): every name is the OK value; 0 is cancel.
        /// </summary>
        public enum Enum_OKTag
        {
            OK = 1, OKPrint = OK, Enum_OK = OK, T = OK, OKTag_OK = OK, Ok = OK, OK1 = OK, enum_OK = OK,
            IsYES = OK, Yes = OK, SureOk = OK, bsOK = OK, Submit = OK, ok = OK, 是 = OK, OkView = OK,
            ModOK = OK, OK_Yes = OK, Enum_True = OK, ReturnOK = OK, Tag_OK = OK, oktYes = OK
        }

        /// <summary>
        /// Each form's own names for view/add/edit. A list hands its bill the target's view name, so those
        /// are equal (e.g. ModifyShow = Bill_Exist); the other names are distinct. 0 (bsBillNull, the
        /// status of a form opened from the menu) is no form's view name. bsBillStop, BillEdit, Normal and
        /// 新增单据_未保存状态 are 1, the HBillStatus of a saved bill: higher stored statuses are locked.
        /// </summary>
        public enum Enum_BillStatus
        {
            Bill_Exist = 2, Bill_Add = 3, Bill_Edit = 4, Bill_Update = 5, ModifyShow = 2, Enum_Edit = 6,
            Enum_Abandon = 7, Enum_Add = 8, Enum_Change = 9, EditBill = 7, 修改 = 10, 查询 = 11, 增加 = 12, 红字 = 13,
            CheckView = 11, ReadOnly = 14, bsEdit = 15, bsBrowse = 16, bsNew = 17, bsRedBill = 18,
            Bill_View = 19, Bill_Modify = 20, Modify = 14, Browsing = 21, Draft = 22, CopyDraft = 23,
            Bill_Copy = 24, Edit = 25, Browse = 26, Add = 27, Expand = 28, xiuGai = 29, xianShi = 30,
            xinZeng = 31, fuZhi = 32, bsEditing = 33, bsView = 34, bsAdd = 35, bsTrustEditing = 36, Show = 34,
            VIEW = 37, Bill_Show = 14, Bill_Check = 38, Modifyed = 39, Addnew = 40, Emend = 41, CheckBill = 26,
            bsBrow = 42, bsRedBack = 43, 查看 = 44, enum_BillsTatus_Edit = 45, enum_BillStatus_Save = 44,
            enum_BillsTatus_New = 46, enum_BillsTatus_Copy = 47, 单据修改 = 48, 单据查看 = 25, 单据新增 = 49, 单据复制 = 50,
            ebsEdit = 51, ebsBrowse = 52, ebsAdd = 53, ebsCopy = 54, BillView = 52, 新增单 = 55, 修改单 = 56,
            浏览态 = 57, 复核单 = 58, ShowBill = 59, AddBill = 60, EditBillNoSave = 61, BillStatus_View = 59,
            Normal = 1, bsVery = 62, readonly_ = 42, BillAdd = 63, BillModify = 64, BillStatus_OldBill = 65,
            BillStatus_Browse = 66, BillStatus_AddNew = 67, BillStatus_OldCopyBill = 68, View = 66,
            Status_View = 26, 编辑 = 69, 浏览 = 70, 新增 = 71, 新编 = 72, BillQuery = 70, bsBillNull = 0,
            bsBillStop = 1, bsBillEdit = 73, bsBillSave = 10, bsBillNew = 74, iBillEdit = 75, iBillView = 76,
            iBillAdd = 77, iBillAuter = 78, BillBrowse = 76, BillEdit = 1, i_Modify = 79, i_Browser = 26,
            i_Add = 80, i_SaveScheme = 81, Bill_New = 82, Bill_BCPlan = 83, Bill_None = 14, Scan = 84,
            GetMoreBill = 85, Bill_Browse = 86, Bill_Init = 87, Bill_Auditting = 88, bsShow = 86, 预览 = 89,
            enum_Editing = 90, enum_Browing = 91, enum_Adding = 92, enum_FromOtherSource = 93, Display = 91,
            单据编辑态 = 94, 单据浏览态 = 95, 单据新增态 = 96, 单据复制态 = 97, bsVerify = 98, bsCopy = 99, Absent = 100,
            Browing = 101, BillNew = 102, BillStatusClass = 103, New = 104, deleted = 105, BillModi = 106,
            Copy = 107, 修改状态 = 66, LinkAdd = 108, 复制 = 109, MOD = 110, TracMOD = 111, ModifyState = 112,
            ViewState = 113, AddNewState = 114, CopyState = 115, 新增单据_未保存状态 = 1, 修改_编辑状态 = 116, 浏览_完成状态 = 117,
            作废单据_作废状态 = 118, bsReadOnly = 119, bsScanTag = 120, bsChange = 121
        }

        public enum Security_Combin { Cancel, Cant_Null }
        public enum SecurityLog { Modify, Check }
        public enum Enum_EditRight { Edit_Info }
        public enum Enum_FunType { Check }
        public enum Security_Restrict { Logic }
        public enum enmSecurity_Log { OP_Select }
        public enum Enum_Security { Delete, Check, Close, Cancelltion }
        public enum enSecLvl { rView }
        public enum Enum_FunPara { FunOpen }
        public enum SecurityLogOII { FunLimit }
        public enum Security_Combi { Tnquiry }
        public enum Enum_HBillStatus { HHandInput = 1 }
        public enum enumExportCtrlEx { Str }
    }
}
