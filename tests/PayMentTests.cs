/*
 * Drives the payroll bill, daily payroll bill and opening-balance forms through their UI as xUnit
 * facts, each wrapped in Ui.Run. Most facts fill a form through Bills helpers and save it to get a
 * bill number. They then reopen that number from its list to check the saved cells, and some go on
 * to a list action: pay, close or delete. The payroll fact writes a settlement bill through the
 * data layer between two calculations and compares piece pay before and after. The opening-balance
 * fact inserts its row with SQL and reads it back through the department-filtered list.
 */
namespace PayM.Tests
{
    using System;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// 工资单（含计算、支付）、日工资单、期初员工结存
    /// </summary>
    public class PayMentTests
    {
        /// <summary>
        /// Picks department 1 and group 1 into the header boxes, by name and ID, so the payroll
        /// facts and the daily-bill delete fact all save under the same header.
        /// </summary>
        private static void Sub_Head(Form f)
        {
            Bills.Pick(f, "txtHDeptID", "生产部", "1");
            Bills.Pick(f, "txtHGroupID", "装配一组", "1");
        }

        [Fact]
        public void PayMentBillCalculatesPiecePayFromSettlementSavesReopensChecksAndPays()
        {
            Ui.Run(delegate
            {
                // Fun_Save takes the filling delegate and returns the saved bill number, which
                // every later step uses to find this exact bill in its list.
                string sNo = Bills.Fun_Save(new Pay_PayMentBill(), delegate (Form f)
                {
                    Pay_PayMentBill b = (Pay_PayMentBill)f;
                    Sub_Head(f);
                    //职员代码列输入代码回车，名称随之带出；或按 F7 选职员
                    Bills.Sub_Enter(f, 0, b.HEmpNumberCol, "E006");
                    Assert.Equal("孙八", Bills.Cell(f, 0, b.HEmpNameCol));
                    Bills.Sub_F7(f, 1, b.HEmpNumberCol, "E005");
                    Bills.Sub_Type(f, 1, b.HFixPayCol, "300");
                    //计算：本月一张单人结算单（主管 5，表体职员 6，金额 123）使职员 6 的计件工资增加 123，主管的不变
                    Bills.Click(f, "js");
                    // The baseline is read after a first calculation, so it already includes any
                    // settlements the period held before. The second calculation can then differ
                    // from it only by the bill added below.
                    double dBefore = Pub_Class.ClsPub.isDoule(Bills.Cell(f, 0, b.HPiecePayCol));
                    double dBoss = Pub_Class.ClsPub.isDoule(Bills.Cell(f, 1, b.HPiecePayCol));
                    // Year and period come from the form's own date picker, so the settlement bill
                    // falls in the month the form calculates.
                    DateTime d = Bills.F<DateTimePicker>(f, "dtpHDate").Value;
                    DAL.ClsPay_SingleBalBill oBal = new DAL.ClsPay_SingleBalBill();
                    // The tick count keeps each run's settlement bill number distinct.
                    oBal.omodel.HBillNo = "JS" + DateTime.Now.Ticks;
                    oBal.omodel.HYear = d.Year;
                    oBal.omodel.HPeriod = d.Month;
                    oBal.omodel.HEmpID = 5;
                    oBal.DetailColl.Add(new Model.ClsPay_SingleBalBillSub { HEmpID = 6, HMoney = 123 });
                    string sErr = "";
                    // AddBill reports failure through the ref string, which becomes the assertion
                    // message.
                    Assert.True(oBal.AddBill(ref sErr), sErr);
                    Bills.Click(f, "js");
                    // Example: if row 0 (E006) showed 500 before, it must show 623 after. Row 1
                    // (E005) must show exactly what it showed before.
                    Assert.Equal(dBefore + 123, Pub_Class.ClsPub.isDoule(Bills.Cell(f, 0, b.HPiecePayCol)));
                    Assert.Equal(dBoss, Pub_Class.ClsPub.isDoule(Bills.Cell(f, 1, b.HPiecePayCol)));
                });
                // Reopens the saved bill from its list by number and checks the code, the name and
                // the 300 fixed pay that were entered above.
                Bills.Sub_ReopenCheck("Pay_PayMentBillList", "Pay_PayMentBill", sNo, delegate (Form d)
                {
                    Pay_PayMentBill b = (Pay_PayMentBill)d;
                    Assert.Equal("E006", Bills.Cell(d, 0, b.HEmpNumberCol));
                    Assert.Equal("孙八", Bills.Cell(d, 0, b.HEmpNameCol));
                    Assert.Equal(300, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, b.HFixPayCol)));
                });
                //支付：列表中选第一行，支付备注“现金”
                Form oList = Bills.Fun_Open("Pay_PayMentBillList", "", " and 单据号='" + sNo + "'");
                // The handler is registered before zf is clicked, so the dialog that the click
                // opens gets its remark and is accepted.
                Ui.OnDialog("Pay_PayMentBillListDlg", delegate (Form d)
                {
                    ((Pay_PayMentBillListDlg)d).txtHPayRemark.Text = "现金";
                    d.AcceptButton.PerformClick();
                });
                Bills.F<DataGridView>(oList, "grdMain").Rows[0].Selected = true;
                Bills.Click(oList, "zf");
                Assert.Contains(Ui.Messages, m => m.Contains("支付成功"));
                oList.Close();
            });
        }

        [Fact]
        public void PayMentBillDeletedFromTheListOffersToRefreshIt()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_PayMentBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Sub_F7(f, 0, ((Pay_PayMentBill)f).HEmpNumberCol, "E005");
                });
                //从列表打开工资单删除，关掉单据后列表问是否刷新
                Bills.Sub_DeleteFromList("Pay_PayMentBillList", "", "Pay_PayMentBill", sNo);
            });
        }

        [Fact]
        public void PayMentDayBillRefusesMissingTeamThenSavesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                Pay_PayMentDayBill oBill = new Pay_PayMentDayBill();
                oBill.Show();
                Bills.Pump(1500);
                // Messages are cleared so the next assertion sees only what this save attempt,
                // with no group chosen, raised.
                Ui.Messages.Clear();
                Bills.Click(oBill, "bc");
                Assert.Contains(Ui.Messages, m => m.Contains("班组没有选择"));
                // The same form instance, still open after the refused save, is filled and then
                // saved.
                string sNo = Bills.Fun_Save(oBill, delegate (Form f)
                {
                    //部门、班组框输代码离开，显示名称；再进出一次，名称和所选的内码都留着
                    Bills.Sub_Leave(f, "txtHDeptID", "D01");
                    Bills.Sub_Leave(f, "txtHGroupID", "G01");
                    // Passing null leaves each box a second time with no new input. The asserts
                    // below check that the names survive that pass.
                    Bills.Sub_Leave(f, "txtHDeptID", null);
                    Bills.Sub_Leave(f, "txtHGroupID", null);
                    Assert.Equal("生产部", Bills.F<TextBox>(f, "txtHDeptID").Text);
                    Assert.Equal("装配一组", Bills.F<TextBox>(f, "txtHGroupID").Text);
                    Bills.Sub_F7(f, 0, Pay_PayMentDayBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 0, Pay_PayMentDayBill.HPiecePayCol, "80");
                    //岗位代码列按 F7 选岗位，代码列留下岗位代码
                    Bills.Sub_F7(f, 0, Pay_PayMentDayBill.HPostNumberCol, "P01");
                    // After the F7 pick, the code column must hold the post code P01.
                    Assert.Equal("P01", Bills.Cell(f, 0, Pay_PayMentDayBill.HPostNumberCol));
                    Bills.Sub_F7(f, 1, Pay_PayMentDayBill.HEmpNumberCol, "E003");
                    Bills.Sub_Type(f, 1, Pay_PayMentDayBill.HTimesPayCol, "60");
                });
                Bills.Sub_ReopenCheck("Pay_PayMentDayBillList", "Pay_PayMentDayBill", sNo, delegate (Form d)
                {
                    Assert.Equal("装配一组", Bills.F<TextBox>(d, "txtHGroupID").Text);
                    Assert.Equal("王五", Bills.Cell(d, 1, Pay_PayMentDayBill.HEmpNameCol));
                    Assert.Equal(60, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_PayMentDayBill.HTimesPayCol)));
                });
                //列表“其他”菜单的关闭关的是选中的这张日工资单
                Form oList = Bills.Fun_Open("Pay_PayMentDayBillList", "", " and 单据号='" + sNo + "'");
                // The close item acts on the selected row. The list is filtered to sNo alone, so
                // that row is this bill.
                Bills.F<ToolStripMenuItem>(oList, "关闭ToolStripMenuItem").PerformClick();
                oList.Close();
                // The result is read from the database rather than the grid: the bill's HCloseMan
                // must be admin.
                Assert.Equal("admin", Bills.Fun_Sql("select HCloseMan from Pay_PayMentDayBillMain where HBillNo=@HBillNo",
                    new System.Data.SqlClient.SqlParameter("@HBillNo", sNo)).Rows[0][0]);
            });
        }

        [Fact]
        public void PayMentDayBillDeletedFromTheListOffersToRefreshIt()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_PayMentDayBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Sub_F7(f, 0, Pay_PayMentDayBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 0, Pay_PayMentDayBill.HPiecePayCol, "80");
                });
                //从列表打开单据删除，关掉单据后列表问是否刷新
                Bills.Sub_DeleteFromList("Pay_PayMentDayBillList", "", "Pay_PayMentDayBill", sNo);
            });
        }

        [Fact]
        public void PayMentQCListsOpeningQuantityByDepartment()
        {
            Ui.Run(delegate
            {
                //新增、审核按钮在这张表上隐藏：期初行直接写入，表按部门和当前期间快速过滤列出
                int iYear = 0, iPeriod = 0;
                Pub_Class.ClsPub.Sub_GetCurPeriod(ref iYear, ref iPeriod);
                // Year and period are parameters. The remaining values are fixed test data:
                // department 2, employee 2 and an opening quantity of 7.
                new SQLHelper.ClsCN().RunProc("insert into Pay_InitReportBalBill (HYear, HPeriod, HBillType, HDate, HDeptID, HGroupID, HEmpID, HMaterID, HProcID, HUnitID, HBeginQty, HICMOInterID, HICMOBillNo, HRemark)"
                    + " values (@HYear, @HPeriod, '2213', getdate(), 2, 0, 2, 1, 1, 1, 7, 0, '', 'QC')",
                    new System.Data.SqlClient.SqlParameter("@HYear", iYear), new System.Data.SqlClient.SqlParameter("@HPeriod", iPeriod));
                Form oList = Bills.Fun_Open("Pay_PayMent_QC", "", " and 1=1");
                // Department ID 2 matches the HDeptID of the inserted row.
                Bills.Pick(oList, "txtHDeptID", "品质部", "2");
                Bills.F<Button>(oList, "btnOK").PerformClick();
                Bills.Pump(1000);
                DataGridView g = Bills.F<DataGridView>(oList, "grdMain");
                // The grid's new-row placeholder is subtracted when it is shown, so exactly one
                // real row is required.
                Assert.Equal(1, g.Rows.Count - (g.AllowUserToAddRows ? 1 : 0));
                Assert.Equal("李四", g.Rows[0].Cells["职员"].Value);
                // The 7 is the HBeginQty written above.
                Assert.Equal(7, Pub_Class.ClsPub.isDoule(g.Rows[0].Cells["期初数量"].Value));
                oList.Close();
            });
        }
    }
}
