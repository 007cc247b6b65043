/*
 * Drives the wage-settlement and deduction/subsidy bill forms end to end through their UI. Each
 * test runs inside Ui.Run on the UI thread and fills a bill through the Bills helpers. It then
 * saves the bill and either reads the stored rows back with SQL or reopens the bill from its list
 * to check it and assert on grid cells. A dialog that a click opens modally is answered by a
 * handler registered with Ui.OnDialog before the click, because the click only returns once that
 * dialog closes. Imports and calculations are seeded by inserting k3 and Pay rows for a period of
 * last year, after deleting earlier results for that period.
 */
namespace PayM.Tests
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// 结算与扣补：KS 结算、结算录入、集体、其他、汇总结算，扣补项目费用（含班组、导入），补助调整、期初结存调整、
    /// 定额申请、月度任务单汇总；引入（YR）与系数计算（JS）
    /// </summary>
    public class SettleTests
    {
        /// <summary>
        /// Sets the header department to 生产部 and the group to 装配一组. Most bill tests call it first,
        /// so every bill they save carries the same department and group.
        /// </summary>
        private static void Sub_Head(Form f)
        {
            Bills.Pick(f, "txtHDeptID", "生产部", "1");
            Bills.Pick(f, "txtHGroupID", "装配一组", "1");
        }

        /// <summary>选单对话框里选前 iRows 行</summary>
        private static void Sub_PickSource(Form f, string sType, int iRows)
        {
            // The handler is registered before the click because cmdSourceBillNo opens
            // frmBillSelect modally, and PerformClick returns only after Ui's timer has run the
            // handler and the OK result has closed the dialog. Rows 0 to iRows - 1 are selected,
            // so the source list must hold at least iRows rows.
            Ui.OnDialog("frmBillSelect", delegate (Form d)
            {
                DataGridView g = ((DAL.frmBillSelect)d).grd;
                g.ClearSelection();
                for (int i = 0; i < iRows; i++)
                {
                    g.Rows[i].Selected = true;
                }
                d.DialogResult = DialogResult.OK;
            });
            // A null sType keeps whatever source bill type the form already shows.
            if (sType != null)
            {
                Bills.F<ComboBox>(f, "cmbSourceBillType").Text = sType;
            }
            Bills.F<Button>(f, "cmdSourceBillNo").PerformClick();
        }

        /// <summary>从首张起逐张下一张，回到刚存的单据，审核，再试修改</summary>
        private static void Sub_LastCheck(Form f, string sNo)
        {
            // sz moves to the first bill and xyz steps forward. The walk stops at sNo or after 100
            // steps, and the assertion after it fails if sNo was not reached by then.
            Bills.Click(f, "sz");
            for (int i = 0; i < 100 && Bills.F<TextBox>(f, "txtHBillNo").Text != sNo; i++)
            {
                Bills.Click(f, "xyz");
            }
            Assert.Equal(sNo, Bills.F<TextBox>(f, "txtHBillNo").Text);
            // Checking stamps the login name into txtHChecker; that name is admin, as Ui logs in
            // at start.
            Bills.Click(f, "sh");
            Assert.Equal("admin", Bills.F<Control>(f, "txtHChecker").Text);
            // Messages is cleared so that the NotEmpty assertion only sees what the edit attempt
            // on the checked bill raised.
            Ui.Messages.Clear();
            Bills.Click(f, "xg");
            Assert.NotEmpty(Ui.Messages);
        }

        /// <summary>
        /// The KS bill keeps one grid row per employee. The order without process is picked first
        /// and must leave the order box empty, then MO0001 is picked. E001 gets 10 in column 5 and
        /// E002 gets 20 in column 6. On reopening, the rows show 张三 and 李四 with each quantity only
        /// in its own column, so row 1 column 5 stays empty.
        /// </summary>
        [Fact]
        public void SingleBalBillKSPicksOrderSavesTwoEmployeesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_SingleBalBill_KS(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHEmpID", "张三", "1");
                    Sub_PickOrderWithoutProcess(f, null);
                    //任务单 MO0001：工序 装配、检验 两列
                    Sub_PickSource(f, null, 1);
                    //职员：F7 在表头班组的职员里选，或输入职员代码
                    Bills.Sub_F7(f, 0, Pay_SingleBalBill_KS.HEmpNumberCol, "E001");
                    Bills.Sub_Type(f, 0, 5, "10");
                    Bills.Sub_Line(f, 1, Pay_SingleBalBill_KS.HEmpNumberCol, "E002", 6, "20");
                });
                Bills.Sub_ReopenCheck("Pay_SingleBalBillList_KS", "Pay_SingleBalBill_KS", sNo, delegate (Form d)
                {
                    //每个职员一行，数量回到各自工序列
                    Assert.Equal("张三", Bills.Cell(d, 0, Pay_SingleBalBill_KS.HEmpNameCol));
                    Assert.Equal("李四", Bills.Cell(d, 1, Pay_SingleBalBill_KS.HEmpNameCol));
                    Assert.Equal(10, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 0, 5)));
                    Assert.Equal(20, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, 6)));
                    Assert.Equal("", Pub_Class.ClsPub.isStrNull(Bills.Cell(d, 1, 5)));
                });
            });
        }

        /// <summary>选单里选没有工序的任务单 MO0090（最后一行）：什么也不填</summary>
        private static void Sub_PickOrderWithoutProcess(Form f, string sType)
        {
            // MO0090 is inserted just for this pick and deleted as soon as the click returns, so
            // it appears only in this one selection list.
            new SQLHelper.ClsCN().RunProc("insert into k3..ICMO (FInterID, FBillNo, FDeptID, FGroupID, FItemID, FUnitID, FQty) values (90, 'MO0090', 1, 1, 1, 1, 30)");
            Ui.OnDialog("frmBillSelect", delegate (Form d)
            {
                DataGridView g = ((DAL.frmBillSelect)d).grd;
                g.ClearSelection();
                // Selecting the last row relies on MO0090 being listed last in frmBillSelect.
                g.Rows[g.Rows.Count - 1].Selected = true;
                d.DialogResult = DialogResult.OK;
            });
            if (sType != null)
            {
                Bills.F<ComboBox>(f, "cmbSourceBillType").Text = sType;
            }
            Bills.F<Button>(f, "cmdSourceBillNo").PerformClick();
            new SQLHelper.ClsCN().RunProc("delete k3..ICMO where FInterID=90");
            // textBox2 is the box the Enter test later fills with MO0001 by hand; it must still be
            // empty after this pick.
            Assert.Equal("", Bills.F<TextBox>(f, "textBox2").Text);
        }

        /// <summary>
        /// Seeds process report RPT0090, dated 10 March of last year, with two entries: MO0001
        /// quantity 10 on process 1 for worker 1, and MO0002 quantity 5 on process 2 for worker 2.
        /// It then runs the YR import for that year and period 3 from an empty KS list.
        /// </summary>
        [Fact]
        public void SingleBalBillYRImportsLastYearsReportsPriced()
        {
            Ui.Run(delegate
            {
                int iYear = DateTime.Today.Year - 1;
                // Saved bills of that period and any earlier RPT0090 rows are deleted first, so a
                // rerun imports the same two entries and the count check below still expects
                // exactly two rows.
                new SQLHelper.ClsCN().RunProc("delete Pay_SingleBalBillMain where HSaveFlag=1 and HYear=@y and HPeriod=3;"
                    + " delete k3..ProcessReportEntry where FInterID=90; delete k3..ProcessReport where FInterID=90;"
                    + " insert into k3..ProcessReport (FInterID, FBillNo, FDate, FDeptID, FGroupID) values (90, 'RPT0090', @d, 1, 1);"
                    + " insert into k3..ProcessReportEntry (FInterID, FEntryID, FItemID, FUnitID, FProcID, FSourceID, FWorkerID, FQty, FTimes, FICMOInterID, FICMOBillNo)"
                    + " values (90, 1, 1, 1, 1, 0, 1, 10, 1, 1, 'MO0001'), (90, 2, 2, 1, 2, 0, 2, 5, 1, 2, 'MO0002')",
                    new SqlParameter("@y", iYear), new SqlParameter("@d", new DateTime(iYear, 3, 10)));
                // The extra condition " and 1=0" opens the list with no rows; the test only needs
                // its yr button.
                Form oList = Bills.Fun_Open("Pay_SingleBalBillList_KS", "", " and 1=0");
                Ui.OnDialog("Pay_SingleBalBill_YR", delegate (Form d)
                {
                    // BeginInvoke queues the filling so that the dialog's own modal loop runs it.
                    // Closing the dialog there ends the modal call, which lets the yr click
                    // return.
                    d.BeginInvoke(new MethodInvoker(delegate
                    {
                        Bills.F<ComboBox>(d, "cmbHYear").Text = iYear.ToString();
                        Bills.F<ComboBox>(d, "cmbHPeriod").Text = "3";
                        Bills.F<Button>(d, "button1").PerformClick();
                        d.Close();
                    }));
                });
                // Cleared so that the 引入完毕 check only matches messages from this import.
                Ui.Messages.Clear();
                Bills.Click(oList, "yr");
                oList.Close();
                Assert.Contains(Ui.Messages, m => m.Contains("引入完毕"));
                //装配 10 × 1.5，焊接 5 × 2
                DataTable t = Bills.Fun_Sql("select b.HEmpID, b.HQty, b.HPrice, b.HMoney from Pay_SingleBalBillMain a join Pay_SingleBalBillSub b on a.HInterID=b.HInterID"
                    + " where a.HSaveFlag=1 and a.HYear=@y and a.HPeriod=3 order by b.HEmpID", new SqlParameter("@y", iYear));
                // The rows are ordered by HEmpID, so row 0 is worker 1's 装配 entry and row 1 is
                // worker 2's 焊接 entry, hence 15 and then 10.
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal(15, Pub_Class.ClsPub.isDoule(t.Rows[0]["HMoney"]));
                Assert.Equal(10, Pub_Class.ClsPub.isDoule(t.Rows[1]["HMoney"]));
            });
        }

        /// <summary>
        /// The entry form saves a priced single-person line. The header, employee, material,
        /// process and quantity 12 are filled first. MO0001 is typed into textBox2 after the
        /// no-process pick has left it empty. The group and department are then switched by code
        /// before saving.
        /// </summary>
        [Fact]
        public void SingleBalBillEnterSavesPricedEntryAndListsIt()
        {
            Ui.Run(delegate
            {
                Form f = Bills.Fun_Open("Pay_SingleBalBill_Enter", "", null);
                Sub_Head(f);
                Bills.Pick(f, "txtHSubEmpID", "张三", "1");
                Bills.Pick(f, "txtHMaterID", "轴承", "1");
                Bills.Pick(f, "txtHProcID", "装配", "1");
                Bills.Pick(f, "txtHQty", "12", null);
                Sub_PickOrderWithoutProcess(f, "生产任务单");
                Bills.Pick(f, "textBox2", "MO0001", "1");
                //班组、部门框里改输另一个的代码（G02 装配二组、D02 品质部），离开
                Bills.Sub_Leave(f, "txtHGroupID", "G02");
                Bills.Sub_Leave(f, "txtHDeptID", "D02");
                //两个框再进出一次不改字，名称和所选的内码都留着
                Bills.Sub_Leave(f, "txtHGroupID", null);
                Bills.Sub_Leave(f, "txtHDeptID", null);
                string sNo = Bills.F<TextBox>(f, "txtHBillNo").Text;
                Bills.Click(f, "bc");
                // The save message carries the bill number read before saving, so the number shown
                // on the form is the one that was stored.
                Assert.Contains(Ui.Messages, m => m.Contains("单据存盘完毕!单据号:" + sNo));
                DataRow oRow = Bills.Fun_Sql("select b.HMoney, a.HGroupID, a.HDeptID from Pay_SingleBalBillMain a join Pay_SingleBalBillSub b on a.HInterID=b.HInterID where a.HBillNo=@no", new SqlParameter("@no", sNo)).Rows[0];
                // 18 is quantity 12 at 1.5, the same 装配 price the YR test relies on. "2/2" shows
                // that the codes G02 and D02 replaced the picked IDs and were kept through the
                // second leave without changes.
                Assert.Equal(18, Pub_Class.ClsPub.isDoule(oRow[0]));
                Assert.Equal("2/2", oRow[1] + "/" + oRow[2]);
                //存盘后表格列出该任务单已存的录入
                Assert.Equal(sNo, Bills.Cell(f, 0, Bills.F<DataGridView>(f, "grdMain").Columns["单据号"].Index));
                f.Close();
                //录入窗口只录入（翻页、审核按钮隐藏）：这张录入在工资结算（单人）列表里打开、审核
                Bills.Sub_ReopenCheck("Pay_SingleBalBillList", "Pay_SingleBalBill", sNo, delegate (Form d)
                {
                    Assert.Equal("张三", Bills.Cell(d, 0, Pay_SingleBalBill.HEmpNameCol));
                    Assert.Equal(12, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 0, Pay_SingleBalBill.HQtyCol)));
                });
            });
        }

        /// <summary>
        /// Picks two 调拨单 lines and shares their amounts over the employee tab, then saves. It
        /// checks that every employee row stores HYf equal to piece wage plus other subsidy minus
        /// other deduction, then walks to the bill and checks it.
        /// </summary>
        [Fact]
        public void GroupBalBillPicksTwoMoveLinesSavesAndChecksByNext()
        {
            Ui.Run(delegate
            {
                Form f = Bills.Fun_Open("Pay_GroupBalBill", "", null);
                Sub_Head(f);
                Sub_PickSource(f, "调拨单", 2);
                // The second picked line brings quantity 40 from the transfer bill.
                Assert.Equal(40, Pub_Class.ClsPub.isDoule(Bills.Cell(f, 1, Pay_GroupBalBill.HQtyCol)));
                //选单加出的表体末行（职员表没有这一行）也能录入
                Bills.Sub_Type(f, Bills.F<DataGridView>(f, "grdMain").RowCount - 1, Pay_GroupBalBill.HQtyCol, "1");
                //第二页职员表：选班组（第一行 G01）带出张三、李四（两框勾上），录入工时 8、12，张三其他补贴 10
                Bills.F<TabControl>(f, "tabControl1").SelectedIndex = 1;
                // The base select dialog is accepted as shown, so its default choice, the first
                // group, is taken.
                Ui.OnDialog("Frm_BaseSelect", d => d.DialogResult = DialogResult.OK);
                Bills.F<Button>(f, "cmdHGroupID").PerformClick();
                Bills.Sub_Type(f, "grdMainSec", 0, Pay_GroupBalBill.SecHBaseTimesCol, "8");
                Bills.Sub_Type(f, "grdMainSec", 1, Pay_GroupBalBill.SecHBaseTimesCol, "12");
                Bills.Sub_Type(f, "grdMainSec", 0, Pay_GroupBalBill.SecHOtherSubsidyCol, "10");
                //第三行输入职员代码（两框未勾，不分计件工资）
                Bills.Sub_Type(f, "grdMainSec", 2, Pay_GroupBalBill.SecHEmpNumberCol, "E005");
                //“是否支付”勾选格在编辑中按回车
                DataGridView grdMainSec = Bills.F<DataGridView>(f, "grdMainSec");
                // The cell is made current and put in edit mode first, so the Return key reaches a
                // checkbox cell while it is being edited.
                grdMainSec.CurrentCell = grdMainSec.Rows[0].Cells[Pay_GroupBalBill.SecHIsPayCol];
                Assert.True(grdMainSec.BeginEdit(true));
                // ProcessCmdKey is protected on Form, so it is reached by reflection. Invoke
                // dispatches to the bill's own override, as a real Return key press would.
                typeof(Form).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f, new object[] { new Message(), Keys.Return });
                grdMainSec.EndEdit();
                string sNo = Bills.F<TextBox>(f, "txtHBillNo").Text;
                Bills.Click(f, "bc");
                // Fun_ID above zero means the save produced an internal ID; the joined messages
                // explain a failed save.
                Assert.True(Bills.Fun_ID(f) > 0, string.Join("|", Ui.Messages));
                //存下的应付工资 = 计件工资（260 按 8:12 分成 104、156）+ 其他补贴 - 其他扣款
                DataTable t = Bills.Fun_Sql("select HMoney + HOtherSubsidy - HOtherDeduct as HSum, HYf from Pay_GroupBalBillEmp where HInterID=@id order by HEntryID", new SqlParameter("@id", Bills.Fun_ID(f)));
                // Three rows, including E005's. For 张三, the share of 104 plus the subsidy of 10
                // gives 114, and HYf must equal that, since no deduction was typed.
                Assert.Equal(3, t.Rows.Count);
                foreach (DataRow r in t.Rows)
                {
                    Assert.Equal(Pub_Class.ClsPub.isDoule(r["HSum"]), Pub_Class.ClsPub.isDoule(r["HYf"]));
                }
                Sub_LastCheck(f, sNo);
                Assert.Equal(2, Pub_Class.ClsPub.isDoule(Bills.Cell(f, 1, Pay_GroupBalBill.HPriceCol)));
                Assert.Equal("张三", Bills.F<DataGridView>(f, "grdMainSec").Rows[0].Cells[Pay_GroupBalBill.SecHEmpNameCol].Value);
                f.Close();
            });
        }

        /// <summary>
        /// Saves two lines for E002 and E003 with quantities 3 and 4, then reopens and checks the
        /// bill; row 1 comes back as 王五. A second one-line bill is saved only to be deleted from
        /// the list.
        /// </summary>
        [Fact]
        public void OtherBalBillSavesTwoLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_OtherBalBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHEmpID", "张三", "1");
                    Bills.Sub_F7(f, 0, Pay_OtherBalBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 0, Pay_OtherBalBill.HQtyCol, "3");
                    Bills.Sub_F7(f, 1, Pay_OtherBalBill.HEmpNumberCol, "E003");
                    Bills.Sub_Type(f, 1, Pay_OtherBalBill.HQtyCol, "4");
                });
                Bills.Sub_ReopenCheck("Pay_OtherBalBillList", "Pay_OtherBalBill", sNo, delegate (Form d)
                {
                    Assert.Equal("王五", Bills.Cell(d, 1, Pay_OtherBalBill.HEmpNameCol));
                    Assert.Equal(4, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_OtherBalBill.HQtyCol)));
                });
                //从列表打开另一张删除，关掉单据后列表问是否刷新
                string sNo2 = Bills.Fun_Save(new Pay_OtherBalBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHEmpID", "张三", "1");
                    Bills.Sub_F7(f, 0, Pay_OtherBalBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 0, Pay_OtherBalBill.HQtyCol, "2");
                });
                Bills.Sub_DeleteFromList("Pay_OtherBalBillList", "", "Pay_OtherBalBill", sNo2);
            });
        }

        /// <summary>
        /// Runs the same save, reopen and check cycle on the summary bill, with E001 and E002 at
        /// quantities 6 and 7.
        /// </summary>
        [Fact]
        public void SumBalBillSavesTwoLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_SumBalBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Sub_F7(f, 0, Pay_SumBalBill.HEmpNumberCol, "E001");
                    Bills.Sub_Type(f, 0, Pay_SumBalBill.HQtyCol, "6");
                    Bills.Sub_F7(f, 1, Pay_SumBalBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 1, Pay_SumBalBill.HQtyCol, "7");
                });
                Bills.Sub_ReopenCheck("Pay_SumBalBillList", "Pay_SumBalBill", sNo, delegate (Form d)
                {
                    Assert.Equal("李四", Bills.Cell(d, 1, Pay_SumBalBill.HEmpNameCol));
                    Assert.Equal(7, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_SumBalBill.HQtyCol)));
                });
            });
        }

        /// <summary>
        /// The calculation shares a group's stocked-in quantity over what its members reported on
        /// checked single bills. Group 9 reports 30 and 10 of material 1 on process 1, so stock of
        /// 80 gives 80 × 30 / 40 = 60 and 80 × 10 / 40 = 20. The 60 at price 1.5 is 90.
        /// </summary>
        [Fact]
        public void SumBalBillJSSharesStockQtyByReportedQty()
        {
            Ui.Run(delegate
            {
                //去年 4 期：班组 9 两人报 30、10（物料 1 工序 1 工价 1.5），入库 80 → 60、20
                int iYear = DateTime.Today.Year - 1;
                // Clears period 4 results and the seed tables, then inserts stock bill IN0091 for
                // group 9 and the checked header JS0091. Its lines are inserted with the HInterID
                // looked up by bill number, since the header insert does not set it.
                new SQLHelper.ClsCN().RunProc("delete Pay_SumBalBillMain where HYear=@y and HPeriod=4;"
                    + " delete Pay_SingleBalBillMain where HYear=@y and HPeriod=4;"
                    + " delete k3..ICStockBillEntry where FInterID=91; delete k3..ICStockBill where FInterID=91;"
                    + " insert into k3..ICStockBill (FInterID, FBillNo, FTranType, FROB, FDate, FDeptID, FGroupID) values (91, 'IN0091', 2, 1, @d, 1, 9);"
                    + " insert into k3..ICStockBillEntry (FInterID, FEntryID, FItemID, FUnitID, FProcID, FSourceID, FWorkerID, FQty, FTimes, FICMOInterID, FICMOBillNo) values (91, 1, 1, 1, 1, 0, 1, 80, 0, 1, 'MO0001');"
                    + " insert into Pay_SingleBalBillMain (HBillNo, HDate, HYear, HPeriod, HGroupID, HDeptID, HChecker) values ('JS0091', @d, @y, 4, 9, 1, 'admin')",
                    new SqlParameter("@y", iYear), new SqlParameter("@d", new DateTime(iYear, 4, 10)));
                new SQLHelper.ClsCN().RunProc("insert into Pay_SingleBalBillSub (HInterID, HEntryID, HMaterID, HProcID, HEmpID, HQty, HPrice)"
                    + " select HInterID, 1, 1, 1, 1, 30, 1.5 from Pay_SingleBalBillMain where HBillNo='JS0091' union all"
                    + " select HInterID, 2, 1, 1, 2, 10, 1.5 from Pay_SingleBalBillMain where HBillNo='JS0091'");
                //班组 10 另有一张，计算出第二张单据
                new SQLHelper.ClsCN().RunProc("insert into Pay_SingleBalBillMain (HBillNo, HDate, HYear, HPeriod, HGroupID, HDeptID, HChecker) values ('JS0092', @d, @y, 4, 10, 1, 'admin')",
                    new SqlParameter("@y", iYear), new SqlParameter("@d", new DateTime(iYear, 4, 10)));
                new SQLHelper.ClsCN().RunProc("insert into Pay_SingleBalBillSub (HInterID, HEntryID, HMaterID, HProcID, HEmpID, HQty, HPrice)"
                    + " select HInterID, 1, 1, 1, 3, 5, 1.5 from Pay_SingleBalBillMain where HBillNo='JS0092'");
                Form oList = Bills.Fun_Open("Pay_SumBalBillList", "", " and 1=0");
                Ui.OnDialog("Pay_SumBalBill_JS", delegate (Form d)
                {
                    d.BeginInvoke(new MethodInvoker(delegate
                    {
                        Bills.F<ComboBox>(d, "cmbHYear").Text = iYear.ToString();
                        Bills.F<ComboBox>(d, "cmbHPeriod").Text = "4";
                        Bills.F<Button>(d, "button1").PerformClick();
                        d.Close();
                    }));
                });
                Bills.Click(oList, "js");
                oList.Close();
                DataTable t = Bills.Fun_Sql("select b.HEmpID, b.HQty, b.HMoney from Pay_SumBalBillMain a join Pay_SumBalBillSub b on a.HInterID=b.HInterID"
                    + " where a.HSaveFlag=1 and a.HYear=@y and a.HPeriod=4 and a.HGroupID=9 order by b.HEmpID", new SqlParameter("@y", iYear));
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal(60, Pub_Class.ClsPub.isDoule(t.Rows[0]["HQty"]));
                Assert.Equal(90, Pub_Class.ClsPub.isDoule(t.Rows[0]["HMoney"]));
                Assert.Equal(20, Pub_Class.ClsPub.isDoule(t.Rows[1]["HQty"]));
                //第二张单据的行号从 1 起
                t = Bills.Fun_Sql("select b.HEntryID from Pay_SumBalBillMain a join Pay_SumBalBillSub b on a.HInterID=b.HInterID"
                    + " where a.HSaveFlag=1 and a.HYear=@y and a.HPeriod=4 and a.HGroupID=10", new SqlParameter("@y", iYear));
                // Group 10's bill has one line and its HEntryID is 1, so numbering restarts for
                // each bill rather than following group 9's two lines.
                Assert.Equal(1, t.Rows.Count);
                Assert.Equal(1, Pub_Class.ClsPub.isInt(t.Rows[0]["HEntryID"]));
            });
        }

        /// <summary>
        /// Row 0 takes item K01's default price at quantity 1 and reopens with money 30. Row 1
        /// picks 住宿扣款 by name and gets 2 × 25 = 50.
        /// </summary>
        [Fact]
        public void DuSubsidyItemBillSavesTwoLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_DuSubsidyItemBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    //F7 选项目带出默认单价、数量 1；改数量、单价后金额重算
                    Bills.Sub_F7(f, 0, Pay_DuSubsidyItemBill.HEmpNumberCol, "E001");
                    Bills.Sub_F7(f, 0, Pay_DuSubsidyItemBill.HDuSubsidyItemNameCol, "K01");
                    Bills.Sub_F7(f, 1, Pay_DuSubsidyItemBill.HEmpNumberCol, "E002");
                    Bills.Sub_F7(f, 1, Pay_DuSubsidyItemBill.HDuSubsidyItemNameCol, "住宿扣款");
                    Bills.Sub_Line(f, 1, Pay_DuSubsidyItemBill.HQtyCol, "2", Pay_DuSubsidyItemBill.HPriceCol, "25");
                });
                Bills.Sub_ReopenCheck("Pay_DuSubsidyItemBillList", "Pay_DuSubsidyItemBill", sNo, delegate (Form d)
                {
                    Assert.Equal(30, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 0, Pay_DuSubsidyItemBill.HMoneyCol)));
                    Assert.Equal("住宿扣款", Bills.Cell(d, 1, Pay_DuSubsidyItemBill.HDuSubsidyItemNameCol));
                    Assert.Equal(50, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_DuSubsidyItemBill.HMoneyCol)));
                });
            });
        }

        /// <summary>
        /// The KS grid lays items out as columns, with one row per employee. Saving splits each
        /// non-zero cell into its own line, so E001's 30 and 50 and E002's 40 become three stored
        /// lines, and E002's empty first cell stores nothing.
        /// </summary>
        [Fact]
        public void DuSubsidyItemBillKSSavesOneLinePerAmountAndChecksInItsList()
        {
            Ui.Run(delegate
            {
                Form f = Bills.Fun_Open("Pay_DuSubsidyItemBill_KS", "", null);
                Sub_Head(f);
                // iCol is the column after sFixCol, and iCol and iCol + 1 are used as the first
                // two item columns. sItem, the header of the second, is compared later with the
                // item name on the reopened bill.
                int iCol = Bills.F<int>(f, "sFixCol") + 1;
                //一人两项、一人只第二项：每个非零金额存一行
                Bills.Sub_F7(f, 0, Pay_DuSubsidyItemBill_KS.HEmpNumberCol, "E001");
                Bills.Sub_Line(f, 0, iCol, "30", iCol + 1, "50");
                Bills.Sub_F7(f, 1, Pay_DuSubsidyItemBill_KS.HEmpNumberCol, "E002");
                Bills.Sub_Type(f, 1, iCol + 1, "40");
                string sNo = Bills.F<TextBox>(f, "txtHBillNo").Text;
                string sItem = Bills.F<DataGridView>(f, "grdMain").Columns[iCol + 1].HeaderText;
                Bills.Click(f, "bc");
                Assert.True(Bills.Fun_ID(f) > 0, string.Join("|", Ui.Messages));
                // Lists stored lines as employee ID:item ID:money in entry order, so an identical
                // string before and after the edit proves the lines are unchanged.
                Func<string> oStored = delegate
                {
                    string s = "";
                    foreach (DataRow r in Bills.Fun_Sql("select b.HEmpID, b.HDuSubsidyItemID, b.HMoney from Pay_DuSubsidyItemBillMain a join Pay_DuSubsidyItemBillSub b on a.HInterID=b.HInterID where a.HBillNo=@no order by b.HEntryID, b.HMoney", new SqlParameter("@no", sNo)).Rows)
                    {
                        s += r["HEmpID"] + ":" + r["HDuSubsidyItemID"] + ":" + Pub_Class.ClsPub.isDoule(r["HMoney"]) + " ";
                    }
                    return s;
                };
                Assert.Equal("1:1:30 1:2:50 2:2:40 ", oStored());
                //再存一张单号紧排在它前面的单据并删掉：窗口显示下一张，即刚存的那张，金额回到各自的行和项目列
                Bills.Click(f, "xz");
                Sub_Head(f);
                // The new number is sNo - 1 followed by "9". For example, "1005" gives "10049",
                // which as text falls between "1004" and "1005". Deleting that bill then leaves
                // the form on the next one, sNo.
                Bills.F<TextBox>(f, "txtHBillNo").Text = (Pub_Class.ClsPub.isLong(sNo) - 1) + "9";
                Bills.Click(f, "bc");
                Bills.Sub_Confirm();
                Bills.Click(f, "sc");
                Assert.Equal(sNo, Bills.F<TextBox>(f, "txtHBillNo").Text);
                string sGrid = "";
                // Three rows are read: the two saved employees and the empty row after them, which
                // comes back as "::".
                for (int i = 0; i < 3; i++)
                {
                    sGrid += Bills.Cell(f, i, Pay_DuSubsidyItemBill_KS.HEmpNumberCol) + ":" + Bills.Cell(f, i, iCol) + ":" + Bills.Cell(f, i, iCol + 1) + " ";
                }
                Assert.Equal("E001:30:50 E002::40 :: ", sGrid);
                //修改后原样保存，存下的行不变
                Bills.Click(f, "xg");
                Bills.Click(f, "bc");
                f.Close();
                Assert.Equal("1:1:30 1:2:50 2:2:40 ", oStored());
                //这张窗口只录入（翻页、审核按钮隐藏）：存下的单据在扣补项目费用列表里打开、审核，每个非零金额一行
                Bills.Sub_ReopenCheck("Pay_DuSubsidyItemBillList", "Pay_DuSubsidyItemBill", sNo, delegate (Form d)
                {
                    // Row 2 is the third stored line, E002's 40 under the second item.
                    Assert.Equal("李四", Bills.Cell(d, 2, Pay_DuSubsidyItemBill.HEmpNameCol));
                    Assert.Equal(sItem, Bills.Cell(d, 2, Pay_DuSubsidyItemBill.HDuSubsidyItemNameCol));
                    Assert.Equal(40, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 2, Pay_DuSubsidyItemBill.HMoneyCol)));
                });
            });
        }

        /// <summary>
        /// Loads an import table into the Gy_DataInTmp_DuSubsidyItem job and checks the bill it
        /// writes. The job is found in MainForm.Jobs by the type name in column 2, then shown and
        /// given a second of message pumping before its grid is filled.
        /// </summary>
        [Fact]
        public void DataInTmpDuSubsidyItemSavesItsGrid()
        {
            Ui.Run(delegate
            {
                Form f = null;
                for (int i = 0; i < MainForm.Jobs.GetLength(0); i++)
                {
                    if (MainForm.Jobs[i, 2] == "BaseSet.Gy_DataInTmp_DuSubsidyItem")
                    {
                        f = MainForm.Fun_OpenJob(i);
                    }
                }
                f.Show();
                Bills.Pump(1000);
                //表格如同从表读入：按列标题找列
                string sNo = "IMP" + DateTime.Now.Ticks;
                DataTable t = new DataTable();
                foreach (string c in new string[] { "扣补项目", "部门", "班组", "职员", "摘要", "内部单据号", "数量", "单价", "金额" })
                {
                    t.Columns.Add(c);
                }
                // 李四 is stored as employee ID 2, and the money 50.25 (1.5 × 33.5) is stored as
                // given.
                t.Rows.Add("住宿扣款", "生产部", "装配一组", "李四", "", sNo, "1.5", "33.5", "50.25");
                Bills.F<DataGridView>(f, "grdmain").DataSource = t;
                // The import template is chosen before yl runs the import.
                Bills.F<ComboBox>(f, "cmbHDataInTmp").Text = "扣补项目费用导入";
                Bills.Click(f, "yl");
                f.Close();
                DataTable r = Bills.Fun_Sql("select a.HYear, a.HPeriod, b.HEmpID, b.HDuSubsidyItemID, b.HMoney from Pay_DuSubsidyItemBillMain a join Pay_DuSubsidyItemBillSub b on a.HInterID=b.HInterID where a.HInnerBillNo=@no", new SqlParameter("@no", sNo));
                Assert.Equal(1, r.Rows.Count);
                Assert.Equal(2, Pub_Class.ClsPub.isLong(r.Rows[0]["HEmpID"]));
                Assert.Equal(50.25, Pub_Class.ClsPub.isDoule(r.Rows[0]["HMoney"]));
                //单据记在今天所在的期间
                Assert.Equal(DateTime.Today.Year, Pub_Class.ClsPub.isInt(r.Rows[0]["HYear"]));
                Assert.Equal(DateTime.Today.Month, Pub_Class.ClsPub.isInt(r.Rows[0]["HPeriod"]));
            });
        }

        /// <summary>
        /// Saves a subsidy change with money 200, discount 50 and reason 补发. Sub_LastCheck then
        /// walks to it, checks it and confirms that an edit is refused, after which txtHCash must
        /// show 100.
        /// </summary>
        [Fact]
        public void SubsidyChangeBillSavesChecksByNextAndRefusesEdit()
        {
            Ui.Run(delegate
            {
                Form f = Bills.Fun_Open("Pay_SubsidyChangeBill", "", null);
                Bills.Pick(f, "txtHMoney", "200", null);
                Bills.Pick(f, "txtHDiscount", "50", null);
                Bills.F<ComboBox>(f, "cmbHChangeReason").Text = "补发";
                string sNo = Bills.F<TextBox>(f, "txtHBillNo").Text;
                Bills.Click(f, "bc");
                Assert.True(Bills.Fun_ID(f) > 0, string.Join("|", Ui.Messages));
                Sub_LastCheck(f, sNo);
                Assert.Equal("100", Bills.F<TextBox>(f, "txtHCash").Text);
                f.Close();
            });
        }

        [Fact]
        public void EmpInitChangeBillSavesTwoLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_EmpInitChangeBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Sub_F7(f, 0, Pay_EmpInitChangeBill.HEmpNumberCol, "E001");
                    Bills.Sub_F7(f, 0, Pay_EmpInitChangeBill.HMaterNumberCol, "M001");
                    Bills.Sub_Type(f, 0, Pay_EmpInitChangeBill.HQtyCol, "8");
                    Bills.Sub_F7(f, 1, Pay_EmpInitChangeBill.HEmpNumberCol, "E002");
                    Bills.Sub_F7(f, 1, Pay_EmpInitChangeBill.HProcNumberCol, "R02");
                    Bills.Sub_Type(f, 1, Pay_EmpInitChangeBill.HQtyCol, "9");
                });
                Bills.Sub_ReopenCheck("Pay_EmpInitChangeBillList", "Pay_EmpInitChangeBill", sNo, delegate (Form d)
                {
                    Assert.Equal("轴承", Bills.Cell(d, 0, Pay_EmpInitChangeBill.HMaterNameCol));
                    Assert.Equal("李四", Bills.Cell(d, 1, Pay_EmpInitChangeBill.HEmpNameCol));
                    Assert.Equal("焊接", Bills.Cell(d, 1, Pay_EmpInitChangeBill.HProcNameCol));
                    Assert.Equal(9, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_EmpInitChangeBill.HQtyCol)));
                });
                //从列表打开另一张删除，关掉单据后列表问是否刷新
                string sNo2 = Bills.Fun_Save(new Pay_EmpInitChangeBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Sub_F7(f, 0, Pay_EmpInitChangeBill.HEmpNumberCol, "E001");
                    Bills.Sub_F7(f, 0, Pay_EmpInitChangeBill.HMaterNumberCol, "M001");
                    Bills.Sub_Type(f, 0, Pay_EmpInitChangeBill.HQtyCol, "8");
                });
                Bills.Sub_DeleteFromList("Pay_EmpInitChangeBillList", "", "Pay_EmpInitChangeBill", sNo2);
            });
        }

        /// <summary>
        /// Only the department is set in the header. The loop fills row 0 with M001/R01 at 1.8 and
        /// row 1 with M002/R02 at 2.5, and the reopened row 1 shows 电机 and 焊接.
        /// </summary>
        [Fact]
        public void ProcPriceRequestBillSavesTwoLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_ProcPriceRequestBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    //这张单据的选择键是 F6
                    for (int i = 0; i < 2; i++)
                    {
                        Bills.Sub_Key(f, Keys.F6, i, Pay_ProcPriceRequestBill.HMaterNumberCol, "M00" + (i + 1));
                        Bills.Sub_Key(f, Keys.F6, i, Pay_ProcPriceRequestBill.HProcNumberCol, "R0" + (i + 1));
                        Bills.Sub_Type(f, i, Pay_ProcPriceRequestBill.HPriceCol, i == 0 ? "1.8" : "2.5");
                    }
                });
                Bills.Sub_ReopenCheck("Pay_ProcPriceRequestBillList", "Pay_ProcPriceRequestBill", sNo, delegate (Form d)
                {
                    Assert.Equal("电机", Bills.Cell(d, 1, Pay_ProcPriceRequestBill.HMaterNameCol));
                    Assert.Equal("焊接", Bills.Cell(d, 1, Pay_ProcPriceRequestBill.HProcNameCol));
                    Assert.Equal(2.5, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_ProcPriceRequestBill.HPriceCol)));
                });
                //从列表打开另一张删除，关掉单据后列表问是否刷新
                string sNo2 = Bills.Fun_Save(new Pay_ProcPriceRequestBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Sub_Key(f, Keys.F6, 0, Pay_ProcPriceRequestBill.HMaterNumberCol, "M001");
                    Bills.Sub_Key(f, Keys.F6, 0, Pay_ProcPriceRequestBill.HProcNumberCol, "R01");
                    Bills.Sub_Type(f, 0, Pay_ProcPriceRequestBill.HPriceCol, "1.8");
                });
                Bills.Sub_DeleteFromList("Pay_ProcPriceRequestBillList", "", "Pay_ProcPriceRequestBill", sNo2);
            });
        }

        /// <summary>
        /// Picks the first two source lines into the monthly order stock summary; when reopened,
        /// row 1 holds 50.
        /// </summary>
        [Fact]
        public void MonthICMOStockSumBillPicksTwoInLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_MonthICMOStockSumBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Sub_PickSource(f, null, 2);
                });
                Bills.Sub_ReopenCheck("Pay_MonthICMOStockSumBillList", "Pay_MonthICMOStockSumBill", sNo, delegate (Form d)
                {
                    //入库单 IN0001：轴承 120、电机 50
                    Assert.Equal(50, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_MonthICMOStockSumBill.HQtyCol)));
                });
            });
        }
    }
}
