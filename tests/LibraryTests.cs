/*
 * Tests the shared library rules that the bills run on, mostly by calling the DAL bill classes and
 * the ClsPub and Xt_BaseBillFun helpers directly. Ui.Run wraps the tests that raise popups or show
 * dialogs. Bill numbers and right names are built from the current tick count, so rows left behind
 * by an earlier run do not match. Fun_Add and Sub_Delete form a create and remove pair for
 * contract bills, and both assert success using the error text returned through their ref strings.
 */
namespace PayM.Tests
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Windows.Forms;
    using DBUtility;
    using Pub_Class;
    using SQLHelper;
    using Xunit;

    /// <summary>
    /// 单据赖以运行的公用库规则：权限、单据号、会计期间、SQL 出错、单据基类操作、过滤条件、表体编辑、基础资料选择、打印模板
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// "LIB" followed by DateTime.Now.Ticks gives a number that is unlikely to equal one
        /// written by an earlier run.
        /// </summary>
        private static string Fun_NewNo()
        {
            return "LIB" + DateTime.Now.Ticks;
        }

        /// <summary>
        /// Expects a query that returns a single value, such as count(*). A null DataSet fails with
        /// ClsPub.sExeReturnInfo as the message; otherwise the first cell of the first row is
        /// converted with isInt.
        /// </summary>
        private static int Fun_Count(string sSql, params SqlParameter[] ps)
        {
            DataSet ds = new ClsCN().RunProcReturn(sSql, "T", ps);
            Assert.True(ds != null, ClsPub.sExeReturnInfo);
            return ClsPub.isInt(ds.Tables[0].Rows[0][0]);
        }

        /// <summary>合同记录：表头与两行表体</summary>
        private static DAL.ClsHR_ContractBookBill Fun_Add(string sBillNo)
        {
            DAL.ClsHR_ContractBookBill oBill = new DAL.ClsHR_ContractBookBill();
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HEmpID = 1;
            oBill.DetailColl.Add(new Model.ClsHR_ContractBookBillSub { HContractNo = sBillNo + "-1" });
            oBill.DetailColl.Add(new Model.ClsHR_ContractBookBillSub { HContractNo = sBillNo + "-2", HContractType = "固定期限" });
            string s = "";
            Assert.True(oBill.AddBill(ref s), s);
            // AddBill writes the new HInterID back into omodel. Callers use that id to show, check
            // and delete the bill.
            Assert.True(oBill.omodel.HInterID > 0);
            return oBill;
        }

        private static void Sub_Delete(ClsXt_BaseBill oBill, long HInterID)
        {
            string s = "";
            Assert.True(oBill.DeleteBill(HInterID, ref s), s);
        }

        /// <summary>
        /// Depth-first search: each control is tested before its children, and a match found in a
        /// child's subtree is returned before later siblings are examined. Returns null when
        /// nothing matches.
        /// </summary>
        private static T Fun_Find<T>(Control o, Func<T, bool> oMatch) where T : Control
        {
            foreach (Control c in o.Controls)
            {
                T t = c as T;
                if (t != null && oMatch(t)) return t;
                t = Fun_Find(c, oMatch);
                if (t != null) return t;
            }
            return null;
        }

        [Fact]
        public void RightsRefuseUserWithMessageGrantAdminAndUserAfterRightRow()
        {
            Ui.Run(delegate
            {
                // The right name is new, so no Gy_UserRight row for it exists yet.
                string sRight = Fun_NewNo() + "_Check";
                Ui.Messages.Clear();
                // user1 is refused and the popup names the right in brackets.
                Assert.False(ClsPub.Security_Log(sRight, 1, true, "user1"));
                Assert.Contains(Ui.Messages, m => m.Contains("没有权限[" + sRight + "]"));
                Ui.Messages.Clear();
                // admin passes even with no right row. After the insert, user1 also passes, and
                // Ui.Messages stays empty for both calls because it was cleared before them.
                Assert.True(ClsPub.Security_Log(sRight, 1, true, "admin"));
                new ClsCN().RunProc("insert into Gy_UserRight (HUserName,HRightName) values ('user1',@r)", new SqlParameter("@r", sRight));
                Assert.True(ClsPub.Security_Log(sRight, 1, true, "user1"));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void BillCodesIncreasePerBillTypeAndShowingDoesNotTake()
        {
            string s = "";
            // A type prefix unique to this run. Codes are the prefix followed by a six-digit
            // counter kept for each type.
            string sType = "L" + (DateTime.Now.Ticks % 100000000);
            // Traced: false returns 000001 without taking it; true takes 000001, and true again
            // takes 000002. The type with the extra X starts its own count at 000001. A false call
            // then shows 000003, the next code to be taken. s stays empty throughout.
            Assert.Equal(sType + "000001", ClsPub.CreateBillCode(sType, ref s, false));
            Assert.Equal(sType + "000001", ClsPub.CreateBillCode(sType, ref s, true));
            Assert.Equal(sType + "000002", ClsPub.CreateBillCode(sType, ref s, true));
            Assert.Equal("X" + sType + "000001", ClsPub.CreateBillCode("X" + sType, ref s, true));
            Assert.Equal(sType + "000003", ClsPub.CreateBillCode(sType, ref s, false));
            Assert.Equal("", s);
        }

        [Fact]
        public void CurrentPeriodHoldsTodayAndBillPeriodCheckRefusesClosedOrMissingPeriod()
        {
            int iYear = 0, iPeriod = 0, HYear = 0, HPeriod = 0;
            string s = "";
            // The current period is expected to be today's year and month, and the CBCurBDate to
            // CBCurEDate range must contain today.
            Assert.True(ClsPub.Sub_GetCurPeriod(ref iYear, ref iPeriod));
            Assert.Equal(DateTime.Today.Year, iYear);
            Assert.Equal(DateTime.Today.Month, iPeriod);
            Assert.True(ClsPub.CBCurBDate <= DateTime.Today && DateTime.Today <= ClsPub.CBCurEDate);
            Assert.True(Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(DateTime.Today, ref HYear, ref HPeriod, ref s), s);
            Assert.Equal(iYear, HYear);
            Assert.Equal(iPeriod, HPeriod);
            // Uses period 1 of three years back and marks it as ended. The update is built by
            // concatenating the year, while the flag goes in as a parameter.
            int iOld = DateTime.Today.Year - 3;
            string sClose = "update Xt_AccountPeriod set HXFEndFlag=@f where HYear=" + iOld + " and HPeriod=1";
            new ClsCN().RunProc(sClose, new SqlParameter("@f", true));
            try
            {
                // A date inside the ended period is refused with the message
                // "<year>年1期已经结账，不允许操作！".
                Assert.False(Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(new DateTime(iOld, 1, 15), ref HYear, ref HPeriod, ref s));
                Assert.Equal(iOld + "年1期已经结账，不允许操作！", s);
            }
            finally
            {
                // Resetting the flag in finally leaves that period open even when an assertion
                // above fails, so later runs see the same data.
                new ClsCN().RunProc(sClose, new SqlParameter("@f", false));
            }
            // Eight years back is expected to fall in no period at all, which gives a different
            // refusal message.
            Assert.False(Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(new DateTime(iOld - 5, 6, 1), ref HYear, ref HPeriod, ref s));
            Assert.Contains("不在任何会计期间内", s);
        }

        [Fact]
        public void FailedSqlReportsItsMessageAndRollBackLeavesNoRow()
        {
            string s = "";
            // RunProcReturn returns null for a failing query and puts the server message in s. The
            // message is compared in lower case so the check does not depend on how the table name
            // is cased.
            Assert.Null(new ClsCN().RunProcReturn("select * from LibNoSuchTable", "T", ref s));
            Assert.Contains("libnosuchtable", s.ToLower());
            ClsCN oCn = new ClsCN();
            // The first insert succeeds inside the transaction. The second one throws, and after
            // RollBack the count of 0 proves the first insert was undone too.
            oCn.BeginTran();
            oCn.RunProc("insert into Gy_UserRight (HUserName,HRightName) values ('libtran','LIB_Tran')");
            Assert.ThrowsAny<SqlException>(() => oCn.RunProc("insert into LibNoSuchTable values (1)"));
            oCn.RollBack();
            Assert.Equal(0, Fun_Count("select count(*) from Gy_UserRight where HUserName='libtran'"));
        }

        [Fact]
        public void BillAddsWithLinesShowsAndNavigatesToTheEnds()
        {
            // The A and B bills share a prefix, so their numbers sort next to each other. The next
            // and previous checks rely on that ordering.
            string sNo = Fun_NewNo();
            DAL.ClsHR_ContractBookBill oA = Fun_Add(sNo + "A");
            DAL.ClsHR_ContractBookBill oB = Fun_Add(sNo + "B");
            DAL.ClsHR_ContractBookBill o = new DAL.ClsHR_ContractBookBill();
            string s = "";
            Assert.True(o.ShowBill(oA.omodel.HInterID, ref s), s);
            Assert.Equal(sNo + "A", o.omodel.HBillNo);
            Assert.Equal(1, o.omodel.HEmpID);
            // A bill just added is expected to be in status 1. Its two lines come back in order,
            // numbered 1 and 2.
            Assert.Equal(1, o.omodel.HBillStatus);
            Assert.Equal(2, o.DetailColl.Count);
            Assert.Equal(2, o.DetailColl[1].HEntryID);
            Assert.Equal("固定期限", o.DetailColl[1].HContractType);
            // Next from A reaches B and previous from B reaches A. At either end the move fails
            // with its own message.
            Assert.True(o.GetNextBill(ref s, sNo + "A"), s);
            Assert.Equal(oB.omodel.HInterID, o.omodel.HInterID);
            Assert.True(o.GetPrevousBill(ref s, sNo + "B"), s);
            Assert.Equal(oA.omodel.HInterID, o.omodel.HInterID);
            Assert.True(o.GetLastBill(ref s), s);
            Assert.False(o.GetNextBill(ref s, o.omodel.HBillNo));
            Assert.Equal("已经是最后一张单据！", s);
            Assert.True(o.GetFirstBill(ref s), s);
            Assert.False(o.GetPrevousBill(ref s, o.omodel.HBillNo));
            Assert.Equal("已经是第一张单据！", s);
            Sub_Delete(o, oA.omodel.HInterID);
            Sub_Delete(o, oB.omodel.HInterID);
        }

        [Fact]
        public void CheckedClosedOrVoidedBillRefusesEditAndDeleteRemovesLines()
        {
            Ui.Run(delegate
            {
                // Walks one bill through check, abandon check, close, cancel close and void. Each
                // state must refuse editing with its own message, and the final delete must remove
                // the bill and all of its lines.
                DAL.ClsHR_ContractBookBill o = Fun_Add(Fun_NewNo());
                long HInterID = o.omodel.HInterID;
                string s = "";
                Assert.True(Xt_BaseBillFun.Fun_AllowEditBill(o, ref s), s);
                Assert.True(o.CheckBill(HInterID, ref s), s);
                Assert.False(Xt_BaseBillFun.Fun_AllowEditBill(o, ref s));
                Assert.Equal("单据已审核", s);
                // ShowBill is called again so the checker and check date come from the stored
                // bill.
                Assert.True(o.ShowBill(HInterID, ref s), s);
                Assert.Equal("admin", o.omodel.HChecker);
                Assert.NotEqual("", o.omodel.HCheckDate);
                Assert.True(o.AbandonCheck(HInterID, ref s), s);
                Assert.True(o.CloseBill(HInterID, ref s), s);
                Assert.False(Xt_BaseBillFun.Fun_AllowEditBill(o, ref s));
                Assert.Equal("单据已关闭", s);
                Assert.True(o.CancelClose(HInterID, ref s), s);
                Assert.True(o.Cancelltion(HInterID, ref s), s);
                Assert.False(Xt_BaseBillFun.Fun_AllowEditBill(o, ref s));
                Assert.Equal("单据已作废", s);
                Assert.True(o.ShowBill(HInterID, ref s), s);
                // After Cancelltion the stored HDeleteMan is admin.
                Assert.Equal("admin", o.omodel.HDeleteMan);
                Sub_Delete(o, HInterID);
                Assert.False(o.ShowBill(HInterID, ref s));
                Assert.Equal("单据不存在！", s);
                // Counts the line table directly: deleting the bill must leave no lines under its
                // HInterID.
                Assert.Equal(0, Fun_Count("select count(*) from HR_ContractBookBillSub where HInterID=@id", new SqlParameter("@id", HInterID)));
            });
        }

        [Fact]
        public void QueryDialogOkBuildsTheConditionTheListRuns()
        {
            string sNo = Fun_NewNo();
            DAL.ClsHR_ContractBookBill o = Fun_Add(sNo);
            Ui.Run(delegate
            {
                frmBillQueryCondition_New frm = new frmBillQueryCondition_New();
                // Tag starts empty, and the dialog sets it to "OK" when cmdOK is clicked.
                frm.Tag = "";
                frm.ViewName = "h_v_HR_ContractBookBillList";
                frm.ModName = "HR_ContractBookBillList";
                Ui.OnDialog("frmBillQueryCondition_New", delegate (Form d)
                {
                    // The handler fills the bill number, sets the end date to today with its check
                    // box ticked, and clicks OK. This must produce a SqlStr that contains the
                    // number.
                    d.Controls.Find("txtHBillNo", true)[0].Text = sNo;
                    DateTimePicker dtp = (DateTimePicker)d.Controls.Find("dtpHEndDate", true)[0];
                    dtp.Value = DateTime.Today;
                    dtp.Checked = true;
                    ((Button)d.Controls.Find("cmdOK", true)[0]).PerformClick();
                });
                frm.ShowDialog();
                Assert.Equal("OK", frm.Tag.ToString());
                Assert.Contains(sNo, frm.SqlStr);
                DataSet ds = new ClsCN().RunProcReturn(frm.SqlStr + " order by 单据号 desc,hsubid ", "T", ref ClsPub.sExeReturnInfo);
                Assert.True(ds != null, ClsPub.sExeReturnInfo);
                Assert.Equal(2, ds.Tables[0].Rows.Count);
                Assert.Equal(sNo + "-1", ds.Tables[0].Rows[0]["合同编号"]);
                Assert.Equal(sNo, ds.Tables[0].Rows[1]["单据号"]);
            });
            Sub_Delete(o, o.omodel.HInterID);
        }

        [Fact]
        public void AllowEditTrueBlocksEditOutsideEditStatusOrEditableColumns()
        {
            Ui.Run(delegate
            {
                ClsGridViewSum oSumGrid = new ClsGridViewSum();
                oSumGrid.ogrdMain = new DataGridView();
                oSumGrid.oGridsum = new DataGridView();
                // A four-column grid. initGridLast receives "1,2" and an empty string.
                oSumGrid.ogrdMain.ColumnCount = 4;
                Xt_BaseBillFun.initGridLast("1,2", "", oSumGrid);
                // Traced: with the edit flag true, column 2 is refused and column 3 allowed; with
                // the flag false, column 2 is allowed.
                Assert.False(Xt_BaseBillFun.AllowEdit(true, oSumGrid, 2));
                Assert.True(Xt_BaseBillFun.AllowEdit(true, oSumGrid, 3));
                Assert.True(Xt_BaseBillFun.AllowEdit(false, oSumGrid, 2));
            });
        }

        [Fact]
        public void DeptPickerFillsTypedNumberAndRefusesUnknownOne()
        {
            Ui.Run(delegate
            {
                TextBox txt = new TextBox();
                // A known number is replaced by the department name with Tag "2". An unknown one
                // clears the text and sets Tag to "0", and the call returns false.
                txt.Text = "D02";
                Assert.True(BLL.ClsBaseDownSelect.SetTextByDept(txt, 0, 0));
                Assert.Equal("品质部", txt.Text);
                Assert.Equal("2", txt.Tag);
                txt.Text = "LIB-NO-DEPT";
                Assert.False(BLL.ClsBaseDownSelect.SetTextByDept(txt, 0, 0));
                Assert.Equal("", txt.Text);
                Assert.Equal("0", txt.Tag);
            });
        }

        [Fact]
        public void TemplatePickerReturnsTheChosenTemplateOfTheBill()
        {
            Ui.Run(delegate
            {
                string sDir = Path.Combine(ClsPub.AppPath, "Report");
                // Two empty template files are created for the bill name LIB9901, so the dialog's
                // list must hold exactly two entries.
                Directory.CreateDirectory(sDir);
                string sChosen = Path.Combine(sDir, "LIB9901_2.grf");
                File.WriteAllText(Path.Combine(sDir, "LIB9901.grf"), "");
                File.WriteAllText(sChosen, "");
                try
                {
                    BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
                    oFrm.sBillName = "LIB9901";
                    int iItems = 0;
                    Ui.OnDialog("Gy_OpenTmp", delegate (Form d)
                    {
                        ListBox lst = Fun_Find<ListBox>(d, c => true);
                        iItems = lst.Items.Count;
                        // Selecting the "_2" file and clicking 确定 must set OKTag to OKPrint and
                        // sOpenTmp to that file's full path.
                        lst.SelectedItem = "LIB9901_2.grf";
                        Fun_Find<Button>(d, c => c.Text == "确定").PerformClick();
                    });
                    oFrm.ShowDialog();
                    Assert.Equal(2, iItems);
                    Assert.Equal(ClsPub.Enum_OKTag.OKPrint, oFrm.OKTag);
                    Assert.Equal(sChosen, oFrm.sOpenTmp);
                }
                finally
                {
                    // The finally block removes both files even when an assertion fails, so the
                    // Report folder does not keep extra templates for later runs.
                    File.Delete(Path.Combine(sDir, "LIB9901.grf"));
                    File.Delete(sChosen);
                }
            });
        }
    }
}
