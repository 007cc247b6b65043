/*
 * Runs four payroll wizards end to end by driving their forms. Each test first inserts its own
 * department, employee and source rows under a code that includes a tick count, so repeated runs
 * do not collide. It then registers one handler per wizard step, by step name, before any step
 * appears. Fun_RunWizard opens the list form and starts the wizard, and the queued handlers fill
 * fields and click through to 完成. The list is then refreshed with a filter on that code, and the
 * test asserts on the rows it returns.
 */
namespace PayM.Tests
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// 四个向导：考勤记录导入、消费金额导入、工资成本核算、日工资核算。每个在测试插入的数据上从列表走到完成，
    /// 再在列表里找到做成的记录（年份取向导年份表的第一项，即两年前）
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Every test date uses this year, so the rows fall in the year that Sub_Period picks with
        /// SelectedIndex = 0.
        /// </summary>
        private static readonly int HYear = DateTime.Today.Year - 2;

        /// <summary>新部门和它的一个职员，返回职员内码；部门代码、职员代码为 sCode</summary>
        private static long Fun_Emp(string sCode)
        {
            // The department's new identity from scope_identity becomes the employee's HDeptID, so
            // a code range over sCode covers exactly this one employee.
            long HDeptID = Convert.ToInt64(Bills.Fun_Sql("insert into Gy_Department (HNumber, HName) values (@c, @c); select scope_identity()", new SqlParameter("@c", sCode)).Rows[0][0]);
            return Convert.ToInt64(Bills.Fun_Sql("insert into Gy_Employee (HNumber, HName, HDeptID, HEmpType) values (@c, @c, @d, '计件'); select scope_identity()",
                new SqlParameter("@c", sCode), new SqlParameter("@d", HDeptID)).Rows[0][0]);
        }

        /// <summary>
        /// Searches the control tree depth first and returns the first button whose caption equals
        /// sText, or null. Callers call PerformClick on the result directly, so a missing caption
        /// fails the test with a NullReferenceException.
        /// </summary>
        private static Button Fun_Button(Control c, string sText)
        {
            foreach (Control o in c.Controls)
            {
                Button b = o as Button;
                if (b != null && b.Text == sText)
                {
                    return b;
                }
                b = Fun_Button(o, sText);
                if (b != null)
                {
                    return b;
                }
            }
            return null;
        }

        /// <summary>
        /// 在向导这一步自己的线程上做 oAction（各步点按钮时 Hide，在别的线程上 Hide 会等不到窗口关掉）
        /// </summary>
        private static void Sub_On(string sStep, Action<Form> oAction)
        {
            // BeginInvoke only queues the action on the form's thread, so the dialog callback
            // returns before oAction runs.
            Ui.OnDialog(sStep, delegate (Form f) { f.BeginInvoke(new MethodInvoker(delegate { oAction(f); })); });
        }

        private static void Sub_Next(string sStep)
        {
            Sub_On(sStep, delegate (Form f) { Fun_Button(f, "下一步").PerformClick(); });
        }

        /// <summary>部门范围步：代码从 sCode 到 sCode</summary>
        private static void Sub_Dept(string sStep, string sCode)
        {
            Sub_On(sStep, delegate (Form f)
            {
                // The A-to-B radio has to be checked, or the two code boxes are not used as the
                // range.
                Bills.F<RadioButton>(f, "rbHDeptAToB").Checked = true;
                Bills.F<TextBox>(f, "txtHBDeptID").Text = sCode;
                Bills.F<TextBox>(f, "txtHEDeptID").Text = sCode;
                Fun_Button(f, "下一步").PerformClick();
            });
        }

        private static void Sub_Period(string sStep, string sPeriod)
        {
            Sub_On(sStep, delegate (Form f)
            {
                Bills.F<ComboBox>(f, "cmbHYear").SelectedIndex = 0;
                // The period is set through Text rather than by index, so "3" has to match an
                // item's text.
                Bills.F<ComboBox>(f, "cmbHPeriod").Text = sPeriod;
                Fun_Button(f, "下一步").PerformClick();
            });
        }

        /// <summary>按菜单打开列表，点向导按钮走完，再按 sDlgWhere 刷新，返回列表的行</summary>
        private static DataView Fun_RunWizard(string sList, string sDlgWhere)
        {
            Form oList = null;
            // The loop does not break, so the last row of Jobs whose column 2 equals sList wins.
            // If no row matches, oList stays null and Show throws.
            for (int i = 0; i < MainForm.Jobs.GetLength(0); i++)
            {
                if (MainForm.Jobs[i, 2] == sList)
                {
                    oList = MainForm.Fun_OpenJob(i);
                }
            }
            oList.Show();
            Bills.Pump(1000);
            // Messages are cleared before the wizard button is clicked, so the Assert.Empty that
            // follows checks that no message was raised while the wizard ran.
            Ui.Messages.Clear();
            Bills.Click(oList, "toolStripButton1");
            Assert.Empty(Ui.Messages);
            // sDlgWhere is a public field set by reflection, and the click on "sx" then reloads
            // the grid with it appended, for example " and 业户代码='WK123'".
            oList.GetType().GetField("sDlgWhere").SetValue(oList, sDlgWhere);
            Bills.Click(oList, "sx");
            Bills.Pump(1500);
            // The DataView is read before Close and kept after it; the asserts use it once the
            // form is gone.
            DataView dv = (DataView)Bills.F<DataGridView>(oList, "grdMain").DataSource;
            oList.Close();
            return dv;
        }

        [Fact]
        public void WorkTimesCardWizardImportsFirstAndLastPunchOfEachDay()
        {
            Ui.Run(delegate
            {
                string sCode = "WK" + DateTime.Now.Ticks % 100000000;
                Fun_Emp(sCode);
                DateTime d = new DateTime(HYear, 3, 5);
                // Punches are at 8:00, 12:00 and 17:30. The first and last give 17.5 − 8 = 9.5 in
                // 数量, while all three count toward 刷卡次数.
                new SQLHelper.ClsCNK32().RunProc("insert into Card_Punch (emp_code, punch_time) values (@c, @t1), (@c, @t2), (@c, @t3)", new SqlParameter("@c", sCode),
                    new SqlParameter("@t1", d.AddHours(8)), new SqlParameter("@t2", d.AddHours(12)), new SqlParameter("@t3", d.AddHours(17.5)));
                Sub_Next("Pay_WorkTimesCardBill1");
                Sub_Dept("Pay_WorkTimesCardBill2", sCode);
                Sub_Period("Pay_WorkTimesCardBill3", "3");
                Sub_Next("Pay_WorkTimesCardBill4");
                Sub_On("Pay_WorkTimesCardBill5", delegate (Form f) { Fun_Button(f, "完成").PerformClick(); });
                DataView dv = Fun_RunWizard("PayM.Pay_WorkTimesCardBillList", " and 业户代码='" + sCode + "'");
                Assert.Equal(1, dv.Count);
                Assert.Equal(9.5, Pub_Class.ClsPub.isDoule(dv[0]["数量"]));
                Assert.Equal(3, Pub_Class.ClsPub.isInt(dv[0]["刷卡次数"]));
            });
        }

        [Fact]
        public void MonthExpenseWizardKeepsEntriesGoingBackAndImportsTheMonthsSpending()
        {
            Ui.Run(delegate
            {
                string sCode = "XF" + DateTime.Now.Ticks % 100000000;
                Fun_Emp(sCode);
                DateTime d = new DateTime(HYear, 4, 10);
                // The two 消费 amounts total 2000 in magnitude and the test expects 20 in 金额, a
                // hundredth of that. The 充值 row is not counted, which leaves 数量 = 2.
                new SQLHelper.ClsCNK32().RunProc("insert into Card_Record (emp_code, rec_date, rec_type, money) values (@c, @t, '消费', -1250), (@c, @t, '消费', -750), (@c, @t, '充值', 5000)",
                    new SqlParameter("@c", sCode), new SqlParameter("@t", d.AddHours(12)));
                Sub_Next("Pay_MonthExpenseEntryBill1");
                Sub_Dept("Pay_MonthExpenseEntryBill2", sCode);
                //第3步先点上一步：第2步还是刚才输入的部门，再往下走
                string sBack = "";
                // The inner handlers are registered before 上一步 is clicked, so both the revisited
                // step 2 and the second showing of step 3 are handled.
                Sub_On("Pay_MonthExpenseEntryBill3", delegate (Form f)
                {
                    Sub_On("Pay_MonthExpenseEntryBill2", delegate (Form f2)
                    {
                        // A bool concatenated with a string gives "True…", matching true + sCode
                        // in the assert.
                        sBack = Bills.F<RadioButton>(f2, "rbHDeptAToB").Checked + Bills.F<TextBox>(f2, "txtHBDeptID").Text;
                        Fun_Button(f2, "下一步").PerformClick();
                    });
                    // Step 3 needs a new handler for its second showing, because the handler for
                    // the first showing only clicks 上一步.
                    Sub_Period("Pay_MonthExpenseEntryBill3", "4");
                    Fun_Button(f, "上一步").PerformClick();
                });
                Sub_Next("Pay_MonthExpenseEntryBill4");
                Sub_On("Pay_MonthExpenseEntryBill5", delegate (Form f) { Fun_Button(f, "完成").PerformClick(); });
                DataView dv = Fun_RunWizard("PayM.Pay_MonthExpenseEntryBillList", " and 业户代码='" + sCode + "'");
                Assert.Equal(true + sCode, sBack);
                Assert.Equal(1, dv.Count);
                Assert.Equal(20, Pub_Class.ClsPub.isDoule(dv[0]["金额"]));
                Assert.Equal(2, Pub_Class.ClsPub.isDoule(dv[0]["数量"]));
            });
        }

        [Fact]
        public void PayMentCostWizardMakesOnePayrollBillPerDepartmentWithPiecePay()
        {
            Ui.Run(delegate
            {
                string sCode = "GZ" + DateTime.Now.Ticks % 100000000;
                long HEmpID = Fun_Emp(sCode);
                // AddBill returns false with the reason in sErr, which Assert.True reports as its
                // message.
                DAL.ClsPay_SingleBalBill oBal = new DAL.ClsPay_SingleBalBill();
                oBal.omodel.HBillNo = sCode;
                oBal.omodel.HYear = HYear;
                oBal.omodel.HPeriod = 5;
                oBal.omodel.HEmpID = 1;
                // Only this detail line carries money, so the payroll bill for sCode's department
                // should show 321 as both 计件工资 and 金额.
                oBal.DetailColl.Add(new Model.ClsPay_SingleBalBillSub { HEmpID = HEmpID, HMoney = 321 });
                string sErr = "";
                Assert.True(oBal.AddBill(ref sErr), sErr);
                Sub_Next("Pay_PayMentBillAutoAddnew1");
                Sub_Dept("Pay_PayMentBillAutoAddnew2", sCode);
                Sub_Period("Pay_PayMentBillAutoAddnew3", "5");
                Sub_Next("Pay_PayMentBillAutoAddnew4");
                Sub_On("Pay_PayMentBillAutoAddnew5", delegate (Form f) { Fun_Button(f, "完成").PerformClick(); });
                DataView dv = Fun_RunWizard("CostM.Pay_PayMentBillAutoAddnew", " and 业户代码='" + sCode + "'");
                Assert.Equal(1, dv.Count);
                Assert.Equal(321, Pub_Class.ClsPub.isDoule(dv[0]["计件工资"]));
                Assert.Equal(321, Pub_Class.ClsPub.isDoule(dv[0]["金额"]));
            });
        }

        [Fact]
        public void DayWageWizardMakesOneDayBillPerEmployeeAndDayFromSettlements()
        {
            Ui.Run(delegate
            {
                string sCode = "RG" + DateTime.Now.Ticks % 100000000;
                long HEmpID = Fun_Emp(sCode);
                DateTime d = new DateTime(HYear, 6, 12);
                DAL.ClsPay_SingleBalBill oBal = new DAL.ClsPay_SingleBalBill();
                oBal.omodel.HBillNo = sCode;
                oBal.omodel.HDate = d;
                oBal.omodel.HYear = HYear;
                oBal.omodel.HPeriod = 6;
                //主管不在表体上，日工资单只给表体职员
                oBal.omodel.HEmpID = Fun_Emp(sCode + "Z");
                // 单价 is expected to be 160 / 8 = 20.
                oBal.DetailColl.Add(new Model.ClsPay_SingleBalBillSub { HEmpID = HEmpID, HMoney = 160, HTimes = 8 });
                string sErr = "";
                Assert.True(oBal.AddBill(ref sErr), sErr);
                //集体结算：装配一组 (1)、装配二组 (2) 各一人，停用班组一人（不出日工资单）
                long HStopGroupID = Convert.ToInt64(Bills.Fun_Sql("insert into Gy_Group (HNumber, HName, HStopflag) values (@c, @c, 1); select scope_identity()", new SqlParameter("@c", sCode)).Rows[0][0]);
                long[] HGroupIDs = { 1, 2, HStopGroupID };
                for (int i = 0; i < 3; i++)
                {
                    DAL.ClsPay_GroupBalBill oGroup = new DAL.ClsPay_GroupBalBill();
                    oGroup.omodel.HBillNo = sCode + i;
                    oGroup.omodel.HDate = d;
                    oGroup.omodel.HGroupID = HGroupIDs[i];
                    // For i = 0, 1, 2 this gives employees sCode0, sCode1 and sCode2, with amounts
                    // 100/90/80 and times 8/6/4. Only the first two should produce rows.
                    oGroup.DetailEmpColl.Add(new Model.ClsPay_GroupBalBillEmp { HEmpID = Fun_Emp(sCode + i), HMoney = 100 - 10 * i, HBaseTimes = 8 - 2 * i });
                    Assert.True(oGroup.AddBill(ref sErr), sErr);
                }
                Sub_Next("Pay_AccPayMentDayBill");
                // This wizard has no department step, so nothing narrows it to sCode. The LIKE
                // filter on the list does that instead.
                Sub_Next("Pay_AccPayMentDayBill2");
                Sub_Period("Pay_AccPayMentDayBill3", "6");
                //第4步一显示就核算，核算完才点下一步
                Sub_On("Pay_AccPayMentDayBill4", delegate (Form f)
                {
                    // Pump keeps the step's messages flowing for two seconds, so the calculation
                    // can finish before the click.
                    Bills.Pump(2000);
                    Fun_Button(f, "下一步").PerformClick();
                });
                Sub_On("Pay_AccPayMentDayBill5", delegate (Form f) { Fun_Button(f, "完成").PerformClick(); });
                DataView dv = Fun_RunWizard("CostM.Pay_AccPayMentDayBillList", " and 业户代码 like '" + sCode + "%'");
                // Ordinal sorting puts sCode before sCode0 and sCode1, so dv[0] is the settlement
                // employee, dv[1] the 装配一组 employee and dv[2] the 装配二组 employee.
                dv.Sort = "业户代码";
                // Three rows means one per employee and day: the settlement employee plus the two
                // active groups, with the stopped group left out.
                Assert.Equal(3, dv.Count);
                Assert.Equal(d, Pub_Class.ClsPub.isDate(dv[0]["日期"]));
                Assert.Equal(160, Pub_Class.ClsPub.isDoule(dv[0]["金额"]));
                Assert.Equal(20, Pub_Class.ClsPub.isDoule(dv[0]["单价"]));
                // The doubles format without decimals, so 100 and 8 print as "100/8".
                Assert.Equal("装配一组100/8", dv[1]["班组"] + "" + Pub_Class.ClsPub.isDoule(dv[1]["金额"]) + "/" + Pub_Class.ClsPub.isDoule(dv[1]["数量"]));
                Assert.Equal("装配二组90/6", dv[2]["班组"] + "" + Pub_Class.ClsPub.isDoule(dv[2]["金额"]) + "/" + Pub_Class.ClsPub.isDoule(dv[2]["数量"]));
            });
        }
    }
}
