/*
 * Opens pay and attendance reports through their menu entries and checks the grid and sum-grid
 * values against rows the facts insert with SQL, mostly in last year's periods. Fun_Main writes a
 * bill header and returns its inner ID, and each fact or helper then inserts detail lines under
 * that ID. Fun_Open disposes of stale hidden filter dialogs, fills the new one on its own thread
 * and returns the report form. Fun_Rows and Fun_Total read the main grid's data and the sum grid.
 * Fun_Card and Sub_K3Stock use the second connection, ClsCNK32, for card balances and stock data.
 * Nothing inserted is deleted except the fixed-ID stock rows, so some checks use lower bounds.
 */
namespace PayM.Tests
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;
    using Pub_Class;
    using SQLHelper;
    using Xunit;

    /// <summary>
    /// 报表：按菜单打开，过滤条件填期间与部门范围，核对结果与合计；补助、充值、折现工具
    /// （去年 / 前年的期间，行由测试写入）
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Last calendar year. Its periods hold the facts' data, and Y - 3 is used as a year with
        /// no accounting periods.
        /// </summary>
        private static readonly int Y = DateTime.Today.Year - 1;

        /// <summary>
        /// Asserts that the query returned a DataSet, using ClsPub.sExeReturnInfo as the message.
        /// Returns the first cell, or null when there are no rows.
        /// </summary>
        private static object Fun_Value(ClsCN oCn, string sSql, params SqlParameter[] ps)
        {
            DataSet ds = oCn.RunProcReturn(sSql, "T", ps);
            Assert.True(ds != null, ClsPub.sExeReturnInfo);
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0][0];
        }

        /// <summary>
        /// Reads the employee's save_money from the second database. The facts expect it to move by
        /// 100 times the report amount.
        /// </summary>
        private static double Fun_Card(string sEmpCode)
        {
            return ClsPub.isDoule(Fun_Value(new ClsCNK32(), "select save_money from Card_Account where emp_code=@c", new SqlParameter("@c", sEmpCode)));
        }

        /// <summary>单据表头（年、期间、部门），返回内码</summary>
        private static long Fun_Main(string sTable, int iYear, int iPeriod, long lDeptID)
        {
            // The tick-based number both keeps headers distinct and serves as the key to read back
            // the identity HInterID after the insert.
            string sNo = "RPT" + DateTime.Now.Ticks;
            ClsCN oCn = new ClsCN();
            // HDate is the first day of the period, so iPeriod must be 1 to 12 or the DateTime
            // constructor throws.
            oCn.RunProc("insert into " + sTable + " (HBillNo,HDate,HYear,HPeriod,HDeptID) values (@no,@d,@y,@p,@dept)", new SqlParameter("@no", sNo),
                new SqlParameter("@d", new DateTime(iYear, iPeriod, 1)), new SqlParameter("@y", iYear), new SqlParameter("@p", iPeriod), new SqlParameter("@dept", lDeptID));
            return ClsPub.isLong(Fun_Value(oCn, "select HInterID from " + sTable + " where HBillNo=@no", new SqlParameter("@no", sNo)));
        }

        /// <summary>按菜单打开报表，过滤条件框填好后确定</summary>
        private static Form Fun_Open(string sType, string sDlg, Action<Form> oFill)
        {
            // 先前报表收起未关的同名过滤框会先被 Ui 匹配而吞掉应答，关掉它们
            foreach (Form o in new System.Collections.Generic.List<Form>(Application.OpenForms.OfType<Form>()))
            {
                if (o.GetType().Name == sDlg && !o.Visible)
                {
                    o.Dispose();
                }
            }
            // 在建窗口的线程上填写并确定（从别的线程隐藏窗口，Mono 会一直等待）
            Ui.OnDialog(sDlg, delegate (Form d)
            {
                d.BeginInvoke(new MethodInvoker(delegate
                {
                    oFill(d);
                    ((Button)d.Controls.Find("cmdOK", true)[0]).PerformClick();
                }));
            });
            Form oFrm = Bills.Fun_Open(sType, "", null);
            Bills.Pump(1500);
            // 测试线程与应答线程不同，Mono 收起模态框后不恢复报表窗体的 Enabled
            oFrm.Enabled = true;
            return oFrm;
        }

        /// <summary>
        /// Sets year and period, plus the department range D01 to D02. Rows from a department
        /// outside that range, such as D03, are expected to be left out.
        /// </summary>
        private static void Sub_Range(Pay_MonthSubsidyEntryBillReportDlg d, int iYear, int iPeriod)
        {
            d.cmbYear.Text = iYear.ToString();
            d.cmbPeriod.Text = iPeriod.ToString();
            d.txtHDeptID.Text = "D01";
            d.txtHEDeptID.Text = "D02";
        }

        private static DataRow[] Fun_Rows(Form f, string sFilter)
        {
            // Select runs on the DataView's underlying table, so it sees all rows regardless of
            // any view filter or sort.
            return ((DataView)Bills.F<DataGridView>(f, "grdMain").DataSource).Table.Select(sFilter);
        }

        private static double Fun_Total(Form f, string sCol)
        {
            // The column index is looked up in grdMain and applied to grdSum. This relies on both
            // grids having the same column order.
            int i = DBUtility.Gy_BaseFun.Fun_GetCol(sCol, Bills.F<DataGridView>(f, "grdMain"));
            return ClsPub.isDoule(Bills.F<DataGridView>(f, "grdSum").Rows[0].Cells[i].Value);
        }

        /// <summary>选中员工代码所在行</summary>
        private static void Sub_Select(Form f, string sEmpCode)
        {
            DataGridView g = Bills.F<DataGridView>(f, "grdMain");
            int iCol = DBUtility.Gy_BaseFun.Fun_GetCol("员工代码", g);
            // The loop does not stop at a match, so the last row with the code becomes current.
            foreach (DataGridViewRow r in g.Rows)
            {
                if (ClsPub.isStrNull(r.Cells[iCol].Value) == sEmpCode)
                {
                    g.CurrentCell = r.Cells[iCol];
                }
            }
        }

        private static void Sub_Attend(int iPeriod)
        {
            // The attendance header is put in department 1. Employee 1 gets 160 base hours and 2
            // late arrivals; employee 2 gets 150 hours and none.
            long lID = Fun_Main("Pay_WorkTimesBillMain", Y, iPeriod, 1);
            new ClsCN().RunProc("insert into Pay_WorkTimesBillSub (HInterID,HEntryID,HEmpID,HBaseTimes,HLateQty,HEarlyQty,HAbsentDays) values (@id,1,1,160,2,0,0),(@id,2,2,150,0,0,0)",
                new SqlParameter("@id", lID));
        }

        [Fact]
        public void KQSourceListsThePeriodsLatePunches()
        {
            Ui.Run(delegate
            {
                Sub_Attend(2);
                Form f = Fun_Open("KQ_sourceReport", "Pay_PayMentSendListDlg", delegate (Form d)
                {
                    ((Pay_PayMentSendListDlg)d).cmbYear.Text = Y.ToString();
                    ((Pay_PayMentSendListDlg)d).cmbPeriod.Text = "2";
                });
                // Employee 1 is listed as E001 with its 2 late arrivals. E002, with none, must not
                // appear.
                Assert.Equal(2, ClsPub.isInt(Fun_Rows(f, "员工代码='E001'")[0]["迟到次数"]));
                Assert.Empty(Fun_Rows(f, "员工代码='E002'"));
                f.Close();
            });
        }

        [Fact]
        public void WorkTimesListTotalsTheDepartmentsPeriod()
        {
            Ui.Run(delegate
            {
                Sub_Attend(3);
                Form f = Fun_Open("Pay_WorkTimesList", "Pay_WorkTimesListDlg", delegate (Form d)
                {
                    Pay_WorkTimesListDlg o = (Pay_WorkTimesListDlg)d;
                    o.cmbYear.Text = Y.ToString();
                    o.cmbPeriod.Text = "3";
                    o.txtHDeptID.Text = "生产部";
                    o.txtHDeptID.Tag = "1";
                    o.cmbHStatus.Text = "全部";
                    o.cmbHEmpType.Text = "全部";
                });
                Assert.Equal(160, ClsPub.isDoule(Fun_Rows(f, "员工代码='E001'")[0]["基本工时"]));
                // The total 310 is 160 + 150 from the two attendance lines.
                Assert.Equal(310, Fun_Total(f, "基本工时"));
                f.Close();
            });
        }

        [Fact]
        public void MonthSubsidyCalculatesTotalsByDepartmentThenRefusesAClosedPeriod()
        {
            Ui.Run(delegate
            {
                // 扣补单：E001 补贴 120、扣款 30，E005（品质部）补贴 80，E006（行政部）补贴 50
                long lID = Fun_Main("Pay_DuSubsidyItemBillMain", Y, 5, 1);
                // Lines: employee 1 with 120 and -30, employee 5 with 80, employee 6 with 50.
                new ClsCN().RunProc("insert into Pay_DuSubsidyItemBillSub (HInterID,HEntryID,HEmpID,HDuSubsidyItemID,HQty,HPrice,HMoney) values (@id,1,1,1,4,30,120),(@id,2,1,2,1,30,-30),(@id,3,5,1,2,40,80),(@id,4,6,1,1,50,50)",
                    new SqlParameter("@id", lID));
                Form f = Fun_Open("Pay_MonthSubsidyEntryBillReport", "Pay_MonthSubsidyEntryBillReportDlg", delegate (Form d)
                {
                    Sub_Range((Pay_MonthSubsidyEntryBillReportDlg)d, Y, 5);
                });
                // The report form has its own year and period boxes, separate from the filter
                // dialog's, and the calculation buttons use these.
                Bills.F<ComboBox>(f, "cmbYear").Text = Y.ToString();
                Bills.F<ComboBox>(f, "cmbPeriod").Text = "5";
                Ui.Messages.Clear();
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button2").PerformClick();
                Assert.Contains(Ui.Messages, m => m.Contains("月度补贴计算完毕"));
                // E001 must show 120, not 90, so the -30 deduction line does not reduce it.
                Assert.Equal(120, ClsPub.isDoule(Fun_Rows(f, "员工代码='E001'")[0]["金额"]));
                Assert.Empty(Fun_Rows(f, "员工代码='E006'"));
                // 200 = 120 (E001) + 80 (E005). E006's 50 is outside the department range.
                Assert.Equal(200, Fun_Total(f, "金额"));
                string sClose = "update Xt_AccountPeriod set HXFEndFlag=@f where HYear=@y and HPeriod=5";
                // Marks period 5 of Y as closed. The finally block clears the flag even if an
                // assertion fails, so later runs can calculate.
                new ClsCN().RunProc(sClose, new SqlParameter("@f", true), new SqlParameter("@y", Y));
                try
                {
                    Bills.Sub_Confirm();
                    Bills.F<Button>(f, "button2").PerformClick();
                    Assert.Contains(Ui.Messages, m => m.Contains("本月消费已结账，不能计算月度补贴"));
                    // 列表最早一年没有会计期间：提示，不计算
                    Bills.F<ComboBox>(f, "cmbYear").Text = (Y - 3).ToString();
                    Ui.Messages.Clear();
                    Bills.Sub_Confirm();
                    Bills.F<Button>(f, "button2").PerformClick();
                    Assert.Contains(Ui.Messages, m => m.Contains("不能计算月度补贴"));
                }
                finally
                {
                    new ClsCN().RunProc(sClose, new SqlParameter("@f", false), new SqlParameter("@y", Y));
                    f.Close();
                }
            });
        }

        [Fact]
        public void MonthSubsidyYearReportSpreadsTheYearByMonth()
        {
            Ui.Run(delegate
            {
                // Two rows for E004 in periods 1 and 2, with two different expense types.
                new ClsCN().RunProc("insert into Pay_MonthSubsidyEntryBill (HYear,HPeriod,HExpenseType,HEmpCode,HEmpName,HMoney) values (@y,1,'补助','E004','赵六',10),(@y,2,'手工补助','E004','赵六',15)",
                    new SqlParameter("@y", Y));
                Form f = Bills.Fun_Open("Pay_MonthSubsidyYearReport", "", null);
                Bills.F<ComboBox>(f, "cmbYear").Text = Y.ToString();
                Bills.F<ToolStripButton>(f, "sx").PerformClick();
                DataRow r = Fun_Rows(f, "员工代码='E004'")[0];
                Assert.Equal(10, ClsPub.isDoule(r["1月"]));
                // 25 = 10 in January + 15 in February, so both expense types count toward the year
                // total.
                Assert.Equal(25, ClsPub.isDoule(r["合计"]));
                f.Close();
            });
        }

        [Fact]
        public void MonthWriteCalculatesTopUpsAndASingleTopUpRaisesTheCardBalance()
        {
            Ui.Run(delegate
            {
                new ClsCN().RunProc("insert into Pay_MonthSubsidyEntryBill (HYear,HPeriod,HExpenseType,HEmpCode,HEmpName,HMoney) values (@y,6,'补助','E003','王五',50)",
                    new SqlParameter("@y", Y));
                Form f = Fun_Open("Pay_MonthWriteBillReport", "Pay_MonthSubsidyEntryBillReportDlg", delegate (Form d)
                {
                    Sub_Range((Pay_MonthSubsidyEntryBillReportDlg)d, Y, 6);
                });
                Bills.F<ComboBox>(f, "cmbYear").Text = Y.ToString();
                Bills.F<ComboBox>(f, "cmbPeriod").Text = "6";
                Ui.Messages.Clear();
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button1").PerformClick();
                Assert.Contains(Ui.Messages, m => m.Contains("月度充值完毕"));
                // E003 补助 50 元，月末卡余额不到 1000 元：充值补足到 1000 元
                DataRow r = Fun_Rows(f, "员工代码='E003'")[0];
                Assert.Equal(50, ClsPub.isDoule(r["补助"]));
                double dTopUp = ClsPub.isDoule(r["充值金额"]);
                // Example: a month-end balance of 930 requires a top-up of 70, so the two always
                // add up to 1000.
                Assert.Equal(1000, ClsPub.isDoule(r["月末余额"]) + dTopUp);
                // D03 lies outside the D01 to D02 range, so it has no rows.
                Assert.Empty(Fun_Rows(f, "部门代码='D03'"));
                double dBefore = Fun_Card("E003");
                Sub_Select(f, "E003");
                Bills.Sub_Confirm();
                Bills.F<ToolStripButton>(f, "czh").PerformClick();
                Assert.Contains(Ui.Messages, m => m.Contains("卡充值完毕"));
                // A top-up of 70 in the report raises save_money by 7000.
                Assert.Equal(dBefore + dTopUp * 100, Fun_Card("E003"));
                Assert.Equal("已充值", ClsPub.isStrNull(Fun_Rows(f, "员工代码='E003'")[0]["状态"]));
                // 充值后重算本月再整月充值：已充值的 E003 保留原记录，卡不再充第二次
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button1").PerformClick();
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button2").PerformClick();
                Assert.Equal(dBefore + dTopUp * 100, Fun_Card("E003"));
                // Single() fails if recalculating added a second E002 row. The status must still
                // be topped up.
                Assert.Equal("已充值", ClsPub.isStrNull(Fun_Rows(f, "员工代码='E003'").Single()["状态"]));
                f.Close();
            });
        }

        [Fact]
        public void YearToCashCashesOutTheBalanceAboveTheCapAndChargesTheCard()
        {
            Ui.Run(delegate
            {
                Form f = Fun_Open("Pay_YearToCashBillReport", "Pay_YearToCashBillReportDlg", delegate (Form d)
                {
                    Sub_Range((Pay_MonthSubsidyEntryBillReportDlg)d, Y, 1);
                });
                Bills.F<ComboBox>(f, "cmbYear").Text = Y.ToString();
                Ui.Messages.Clear();
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button1").PerformClick();
                Assert.Contains(Ui.Messages, m => m.Contains("年度折现完毕"));
                // E002 年末卡余额 1200 元：超出 1000 元的 200 元折现，现金 70%
                // 扣费前重算：未扣费的折现单换成新算的一张
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button1").PerformClick();
                DataRow r = Fun_Rows(f, "员工代码='E002'").Single();
                // 200 = 1200 year-end balance - 1000 cap; the cash of 140 is 70% of it.
                Assert.Equal(200, ClsPub.isDoule(r["折现金额"]));
                Assert.Equal(140, ClsPub.isDoule(r["现金"]));
                double dBefore = Fun_Card("E002");
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button2").PerformClick();
                Assert.Contains(Ui.Messages, m => m.Contains("卡扣费完毕"));
                // 20000 is the 200 cash-out times 100.
                Assert.Equal(dBefore - 20000, Fun_Card("E002"));
                // 扣费后重算再扣费：已扣费的折现单保留，卡不再扣第二次
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button1").PerformClick();
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button2").PerformClick();
                Assert.Equal(dBefore - 20000, Fun_Card("E002"));
                Assert.Equal("已扣费", ClsPub.isStrNull(Fun_Rows(f, "员工代码='E002'").Single()["状态"]));
                // 年份框最早一年没有会计期间：不许扣费，不出错
                Bills.F<ComboBox>(f, "cmbYear").Text = (Y - 3).ToString();
                Bills.Sub_Confirm();
                Bills.F<Button>(f, "button2").PerformClick();
                // With Y - 3 having no accounting period, the charge is refused with a message
                // instead of throwing.
                Assert.Contains(Ui.Messages, m => m.Contains("不能卡折现"));
                f.Close();
            });
        }

        [Fact]
        public void DuSubsidyItemBillSavesAFractionalPriceAndMoney()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_DuSubsidyItemBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHGroupID", "装配一组", "1");
                    Bills.Sub_F7(f, 0, Pay_DuSubsidyItemBill.HEmpNumberCol, "E001");
                    Bills.Sub_F7(f, 0, Pay_DuSubsidyItemBill.HDuSubsidyItemNameCol, "K01");
                    // Quantity 3 at price 12.5.
                    Bills.Sub_Line(f, 0, Pay_DuSubsidyItemBill.HQtyCol, "3", Pay_DuSubsidyItemBill.HPriceCol, "12.5");
                });
                DataRow r = Bills.Fun_Sql("select b.HPrice, b.HMoney from Pay_DuSubsidyItemBillMain a join Pay_DuSubsidyItemBillSub b on a.HInterID=b.HInterID where a.HBillNo=@no",
                    new SqlParameter("@no", sNo)).Rows[0];
                Assert.Equal(12.5, ClsPub.isDoule(r["HPrice"]));
                // 37.5 = 3 × 12.5, so both the fractional price and the money survive the save.
                Assert.Equal(37.5, ClsPub.isDoule(r["HMoney"]));
            });
        }

        [Fact]
        public void ProcPriceRequestBillF6CancelledOnANewLineLeavesItEmpty()
        {
            Ui.Run(delegate
            {
                Form f = new Pay_ProcPriceRequestBill();
                f.Show();
                Bills.Pump(1500);
                DataGridView g = Bills.F<DataGridView>(f, "grdMain");
                foreach (int iCol in new int[] { Pay_ProcPriceRequestBill.HMaterNumberCol, Pay_ProcPriceRequestBill.HProcNumberCol })
                {
                    // 按 F6 弹出选择窗口后取消
                    bool bShown = false;
                    // The handler cancels the selection dialog and records that it appeared.
                    Ui.OnDialog("Frm_BaseSelect", delegate (Form d)
                    {
                        bShown = true;
                        d.DialogResult = DialogResult.Cancel;
                    });
                    g.Focus();
                    g.CurrentCell = g.Rows[0].Cells[iCol];
                    Assert.True(g.BeginEdit(true));
                    // OnKeyDown is protected, so it is invoked through reflection on the editing
                    // control to deliver F6 as if pressed.
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(g.EditingControl, new object[] { new KeyEventArgs(Keys.F6) });
                    g.EndEdit();
                    Assert.True(bShown);
                    // After the cancelled pick, the cell on the new row must stay empty.
                    Assert.Equal("", ClsPub.isStrNull(g.Rows[0].Cells[iCol].Value));
                }
                f.Dispose();
            });
        }

        private static void Sub_PayMent()
        {
            // Headers fall in Y - 1. Period 3 of department 1 holds 3000 and 2500 should-pay;
            // period 4 holds employee 5 (2800) in department 2 and employee 6 (1000) in department
            // 3.
            long lID = Fun_Main("Pay_PayMentBillMain", Y - 1, 3, 1);
            new ClsCN().RunProc("insert into Pay_PayMentBillSub (HInterID,HEntryID,HEmpID,HShoudPay,HRelPay) values (@id,1,1,3000,2800),(@id,2,2,2500,2300)", new SqlParameter("@id", lID));
            lID = Fun_Main("Pay_PayMentBillMain", Y - 1, 4, 2);
            new ClsCN().RunProc("insert into Pay_PayMentBillSub (HInterID,HEntryID,HEmpID,HShoudPay,HRelPay) values (@id,1,5,2800,2600)", new SqlParameter("@id", lID));
            lID = Fun_Main("Pay_PayMentBillMain", Y - 1, 4, 3);
            new ClsCN().RunProc("insert into Pay_PayMentBillSub (HInterID,HEntryID,HEmpID,HShoudPay,HRelPay) values (@id,1,6,1000,900)", new SqlParameter("@id", lID));
        }

        [Fact]
        public void PayMentDeptYearReportTotalsTheDepartmentRange()
        {
            Ui.Run(delegate
            {
                Sub_PayMent();
                Form f = Fun_Open("Pay_PayMentDeptYearReport", "Pay_YearToCashBillReportDlg", delegate (Form d)
                {
                    Sub_Range((Pay_MonthSubsidyEntryBillReportDlg)d, Y - 1, 1);
                });
                // At least 5500 (3000 + 2500) rather than equal, because each run inserts these
                // bills again without deleting earlier ones.
                Assert.True(ClsPub.isDoule(Fun_Rows(f, "部门代码='D01'")[0]["3月"]) >= 5500);
                Assert.Empty(Fun_Rows(f, "部门代码='D03'"));
                // The sum-grid total must equal D01 plus D02, with D03 kept out by the range.
                Assert.Equal(ClsPub.isDoule(Fun_Rows(f, "部门代码='D01'")[0]["合计"]) + ClsPub.isDoule(Fun_Rows(f, "部门代码='D02'")[0]["合计"]), Fun_Total(f, "合计"));
                f.Close();
            });
        }

        [Fact]
        public void PayMentYearReportTotalsEachEmployeesYear()
        {
            Ui.Run(delegate
            {
                Sub_PayMent();
                Form f = Fun_Open("Pay_PayMentYearReport", "Pay_YearToCashBillReportDlg", delegate (Form d)
                {
                    Sub_Range((Pay_MonthSubsidyEntryBillReportDlg)d, Y - 1, 1);
                });
                // E005's 2800 should-pay, as a lower bound for the same repeated-insert reason.
                Assert.True(ClsPub.isDoule(Fun_Rows(f, "员工代码='E005'")[0]["应发工资"]) >= 2800);
                Assert.Empty(Fun_Rows(f, "员工代码='E006'"));
                f.Close();
            });
        }

        /// <summary>第二数据库：2001 年 2 月 M003 入库 40、报废（红单）6，工序汇报 30（5 小时）</summary>
        private static void Sub_K3Stock()
        {
            ClsCNK32 oCn = new ClsCNK32();
            // The fixed IDs are deleted first so the inserts below can run on every test run
            // without key clashes.
            oCn.RunProc("delete ICStockBill where FInterID in (9001,9002); delete ICStockBillEntry where FInterID in (9001,9002); delete ProcessReport where FInterID=9001; delete ProcessReportEntry where FInterID=9001");
            // Both are receipts of the same item. FROB 1 marks 9001 as a normal bill and -1 marks
            // 9002 as the red scrap bill.
            oCn.RunProc("insert into ICStockBill (FInterID,FBillNo,FTranType,FROB,FDate,FDeptID) values (9001,'IN9001',2,1,@d,1),(9002,'IN9002',2,-1,@d,1)", new SqlParameter("@d", new DateTime(2001, 2, 10)));
            oCn.RunProc("insert into ICStockBillEntry (FInterID,FEntryID,FItemID,FQty) values (9001,1,3,40),(9002,1,3,6)");
            oCn.RunProc("insert into ProcessReport (FInterID,FBillNo,FDate,FDeptID) values (9001,'RPT9001',@d,1)", new SqlParameter("@d", new DateTime(2001, 2, 11)));
            // Reports 30 pieces and 5 hours for the same item.
            oCn.RunProc("insert into ProcessReportEntry (FInterID,FEntryID,FItemID,FQty,FTimes) values (9001,1,3,30,5)");
        }

        private static void Sub_Dates(Form d)
        {
            // The whole of February 2001 and the single material M003, matching the dates and item
            // Sub_K3Stock writes.
            Bills.F<DateTimePicker>(d, "dtpHBDate").Value = new DateTime(2001, 2, 1);
            Bills.F<DateTimePicker>(d, "dtpHEDate").Value = new DateTime(2001, 2, 28);
            Bills.F<TextBox>(d, "txtHBMaterID").Text = "M003";
            Bills.F<TextBox>(d, "txtHEMaterID").Text = "M003";
        }

        [Fact]
        public void InnerScrapSumsTheScrapPerProduct()
        {
            Ui.Run(delegate
            {
                Sub_K3Stock();
                Form f = Fun_Open("Pay_InnerScrap", "Pay_InnerScrapDlg", Sub_Dates);
                DataRow r = Fun_Rows(f, "物料代码='M003'")[0];
                Assert.Equal(40, ClsPub.isDoule(r["入库数量"]));
                Assert.Equal(6, ClsPub.isDoule(r["报废数量"]));
                f.Close();
            });
        }

        [Fact]
        public void ProdWorkQtySumSumsReceiptsAndReportedWork()
        {
            Ui.Run(delegate
            {
                Sub_K3Stock();
                Form f = Fun_Open("Pay_ProdWorkQtySumReport", "Pay_ProdWorkQtySumReportDlg", Sub_Dates);
                DataRow r = Fun_Rows(f, "物料代码='M003'")[0];
                // 34 = 40 received - 6 on the red bill.
                Assert.Equal(34, ClsPub.isDoule(r["入库数量"]));
                Assert.Equal(30, ClsPub.isDoule(r["汇报数量"]));
                // Work hours total 5, from the single process report line.
                Assert.Equal(5, Fun_Total(f, "工时"));
                f.Close();
            });
        }
    }
}
