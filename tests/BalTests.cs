/*
 * Drives the single settlement bill forms end to end through their real WinForms controls and the
 * database, inside Ui.Run. Private controls are reached by reflection through F, and pauses are
 * made by pumping the message loop instead of sleeping. Each handler passed to Ui.OnDialog is set
 * up before the click that should show that dialog, because a modal form blocks the click until it
 * closes. Results are checked against SQL queries and the text collected in Ui.Messages. Several
 * tests clear or count Ui.Messages so that an assertion only sees what one step produced.
 */
namespace PayM.Tests
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// 工资结算：单人结算单从选单取两行源单（数量、工价库的工价、源单类型），保存，从列表重新打开，修改、拆分一行后保存，审核后拒绝修改；
    /// 漏选主管时拒绝保存；从列表打开后删除，列表问是否刷新；KS 单输入另一班组、部门代码后存成该班组、部门；KS 列表取消查询后刷新仍按原条件；YR 覆盖引入遇零工价时保留原引入的单据。
    /// </summary>
    public class BalTests
    {
        /// <summary>
        /// Reads an instance field of any visibility by name and casts it to T. A missing name
        /// gives a NullReferenceException and a wrong T gives an InvalidCastException. Private
        /// fields declared on a base class are not found, because GetField without DeclaredOnly
        /// only walks base classes for public and protected members.
        /// </summary>
        private static T F<T>(object o, string sName)
        {
            return (T)o.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Busy-waits on the wall clock while calling DoEvents, so timers, BeginInvoke callbacks
        /// and grid loads run during the wait. A zero or negative iMs returns at once.
        /// </summary>
        private static void Pump(int iMs)
        {
            DateTime t = DateTime.Now.AddMilliseconds(iMs);
            while (DateTime.Now < t)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Shows a new bill and waits 500 ms so its load can finish before any controls are set.
        /// The source type is then set, and the selection dialog is made to pick its first two rows
        /// before the button that opens it is clicked. The dialog grid needs at least two rows, or
        /// Rows[1] throws.
        /// </summary>
        private static Pay_SingleBalBill Fun_NewBillWithTwoSourceLines()
        {
            Pay_SingleBalBill oBill = new Pay_SingleBalBill();
            oBill.Show();
            Pump(500);
            F<ComboBox>(oBill, "cmbSourceBillType").Text = "调拨单";
            Ui.OnDialog("frmBillSelect", delegate (Form d)
            {
                DataGridView g = ((DAL.frmBillSelect)d).grd;
                g.ClearSelection();
                g.Rows[0].Selected = true;
                g.Rows[1].Selected = true;
                d.DialogResult = DialogResult.OK;
            });
            F<Button>(oBill, "cmdSourceBillNo").PerformClick();
            return oBill;
        }

        [Fact]
        public void SingleBalBillPicksTwoSourceLinesSavesReopensSplitsChecksAndRefusesEdit()
        {
            Ui.Run(delegate
            {
                Pay_SingleBalBill oBill = Fun_NewBillWithTwoSourceLines();
                // The source rows fill quantity and rate from the selected lines, so the expected
                // values below come straight from that source data.
                DataGridView grd = F<DataGridView>(oBill, "grdMain");
                //调拨单 MOVE0001：物料 1 工序 1 资源 1 数量 100（工价 1.6），物料 2 工序 2 数量 40（工价 2）
                Assert.Equal(100, Pub_Class.ClsPub.isDoule(grd.Rows[0].Cells[Pay_SingleBalBill.HQtyCol].Value));
                Assert.Equal(1.6, Pub_Class.ClsPub.isDoule(grd.Rows[0].Cells[Pay_SingleBalBill.HPriceCol].Value));
                Assert.Equal(40, Pub_Class.ClsPub.isDoule(grd.Rows[1].Cells[Pay_SingleBalBill.HQtyCol].Value));
                Assert.Equal(2, Pub_Class.ClsPub.isDoule(grd.Rows[1].Cells[Pay_SingleBalBill.HPriceCol].Value));
                //第三行手输物料 M002、工序 R02、职员 E002 的代码（不按 F7、回车），数量、工价手输
                Bills.Sub_Type(oBill, 2, Pay_SingleBalBill.HMaterNumberCol, "M002");
                Bills.Sub_Type(oBill, 2, Pay_SingleBalBill.HProcNumberCol, "R02");
                Bills.Sub_Type(oBill, 2, Pay_SingleBalBill.HEmpNumberCol, "E002");
                Bills.Sub_Line(oBill, 2, Pay_SingleBalBill.HQtyCol, "5", Pay_SingleBalBill.HPriceCol, "3");
                string sBillNo = Fun_SaveWithSupervisor(oBill);
                // The interior ID read after the save ties the SQL checks and the final reopen
                // check to this exact bill.
                long HInterID = oBill.BillOld.omodel.HInterID;
                System.Data.DataRow oLine = Bills.Fun_Sql("select HMaterID, HProcID, HEmpID from Pay_SingleBalBillSub where HInterID=@id and HEntryID=3",
                    new System.Data.SqlClient.SqlParameter("@id", HInterID)).Rows[0];
                // Each typed code must resolve to an internal ID, so the joined string is "2/2/2"
                // only if all three codes were looked up on leaving their cells.
                Assert.Equal("2/2/2", oLine[0] + "/" + oLine[1] + "/" + oLine[2]);
                //调拨单取来的行存成调拨单的源单类型
                Assert.Equal("1243", Bills.Fun_Sql("select HSourceBillType from Pay_SingleBalBillSub where HInterID=@id and HEntryID=1",
                    new System.Data.SqlClient.SqlParameter("@id", HInterID)).Rows[0][0]);
                oBill.Close();

                //从列表重新打开
                Pay_SingleBalBillList oList = new Pay_SingleBalBillList();
                // The filter is appended to the list query as a raw string, so the bill number
                // goes in quoted.
                oList.sDlgWhere = " and 单据号='" + sBillNo + "'";
                oList.Show();
                Pump(1500);
                DataGridView grdList = F<DataGridView>(oList, "grdMain");
                // When AllowUserToAddRows is on, the grid shows an empty new row, and it is
                // subtracted before counting data rows; the same pattern recurs below.
                Assert.Equal(3, grdList.Rows.Count - (grdList.AllowUserToAddRows ? 1 : 0));
                //单据窗口是模态的：在它自己的消息循环里（计时器）修改、选第一行拆分成两行，拆分框隐藏后单据须重新可用，保存；再审核、点修改
                Pay_SingleBalBill oOpen = null;
                string sShownNo = "", sChecker = "";
                double dQty2 = 0;
                int iMessages = 0;
                bool bSaveEnabled = true;
                // The reopened bill runs its own modal loop, so work is scheduled on a timer
                // inside it. The variables captured here are only read after the dj click at 147
                // returns, which happens when the bill closes.
                Ui.OnDialog("Pay_SingleBalBill", delegate (Form d)
                {
                    oOpen = (Pay_SingleBalBill)d;
                    DataGridView g = F<DataGridView>(d, "grdMain");
                    Timer oStep = new Timer();
                    oStep.Interval = 800;
                    oStep.Tick += delegate
                    {
                        // The timer is stopped first so the tick body runs exactly once.
                        oStep.Stop();
                        try
                        {
                            sShownNo = F<TextBox>(d, "txtHBillNo").Text;
                            dQty2 = Pub_Class.ClsPub.isDoule(g.Rows[1].Cells[Pay_SingleBalBill.HQtyCol].Value);
                            F<ToolStripButton>(d, "xg").PerformClick();
                            // The split works on the current cell, so row 0 (quantity 100) is
                            // selected before the split dialog opens. Entering 2 there is expected
                            // to give two rows of 50.
                            g.CurrentCell = g.Rows[0].Cells[Pay_SingleBalBill.HQtyCol];
                            Ui.OnDialog("Pay_SingleBalBillDlg", delegate (Form oDlg)
                            {
                                F<TextBox>(oDlg, "txtHQ").Text = "2";
                                F<Button>(oDlg, "cmdOK").PerformClick();
                            });
                            F<ToolStripButton>(d, "cx").PerformClick();
                            //拆分框隐藏之后，至多等 3 秒单据窗口重新可用
                            Timer oAfter = new Timer();
                            oAfter.Interval = 200;
                            int iWait = 0;
                            oAfter.Tick += delegate
                            {
                                // Polls every 200 ms. While the form stays disabled, ticks 1 to 14
                                // return early, and the 15th goes on regardless, so the wait is at
                                // most about 3 seconds before the assertion reports the failure.
                                if (!d.Enabled && ++iWait < 15)
                                {
                                    return;
                                }
                                oAfter.Stop();
                                try
                                {
                                    Assert.True(d.Enabled && F<ToolStripButton>(d, "bc").Enabled, "拆分后单据窗口仍不可用");
                                    F<ToolStripButton>(d, "bc").PerformClick();
                                    F<ToolStripButton>(d, "sh").PerformClick();
                                    sChecker = F<Label>(d, "txtHChecker").Text;
                                    // The message count is taken before and after the attempted
                                    // edit on the checked bill, so only messages raised by that
                                    // click are counted.
                                    iMessages = Ui.Messages.Count;
                                    F<ToolStripButton>(d, "xg").PerformClick();
                                    iMessages = Ui.Messages.Count - iMessages;
                                    bSaveEnabled = F<ToolStripButton>(d, "bc").Enabled;
                                }
                                finally
                                {
                                    //Mono 关不掉不可用的窗口：失败时也要关上，免得测试挂住
                                    d.Enabled = true;
                                    d.Close();
                                }
                            };
                            oAfter.Start();
                        }
                        catch
                        {
                            d.Close();
                            throw;
                        }
                    };
                    oStep.Start();
                });
                F<ToolStripButton>(oList, "dj").PerformClick();
                Assert.NotNull(oOpen);
                Assert.Equal(sBillNo, sShownNo);
                Assert.Equal(40, dQty2);
                Assert.Equal("admin", sChecker);
                //审核后修改被拒绝：有提示，保存按钮仍不可用
                Assert.True(iMessages > 0);
                Assert.False(bSaveEnabled);
                //刷新列表：一行明细一行，拆分的 100 存成两行 50
                F<ToolStripButton>(oList, "sx").PerformClick();
                Pump(1500);
                // Four rows result from the split 100 as 50 and 50, plus the 40 line and the typed
                // 5 line, one list row per detail line.
                Assert.Equal(4, grdList.Rows.Count - (grdList.AllowUserToAddRows ? 1 : 0));
                Assert.Equal(50, Pub_Class.ClsPub.isDoule(grdList.Rows[0].Cells["数量"].Value));
                Assert.Equal(50, Pub_Class.ClsPub.isDoule(grdList.Rows[1].Cells["数量"].Value));
                Assert.Equal(40, Pub_Class.ClsPub.isDoule(grdList.Rows[2].Cells["数量"].Value));
                Assert.Equal(grdList.Rows[0].Cells["物料代码"].Value, grdList.Rows[1].Cells["物料代码"].Value);
                oList.Close();
                // Saving after the split must update the same bill and not create another one.
                Assert.Equal(HInterID, oOpen.BillOld.omodel.HInterID);
            });
        }

        /// <summary>选主管（张三）后保存，返回单据号</summary>
        private static string Fun_SaveWithSupervisor(Pay_SingleBalBill oBill)
        {
            // Tag is set to "1" together with the display text, as picking from a lookup would.
            // Without it the save is refused, as the test at the end checks.
            TextBox txtHEmpID = F<TextBox>(oBill, "txtHEmpID");
            txtHEmpID.Text = "张三";
            txtHEmpID.Tag = "1";
            // The bill number is read before bc so the value returned is the one shown while the
            // bill was filled.
            string sBillNo = F<TextBox>(oBill, "txtHBillNo").Text;
            F<ToolStripButton>(oBill, "bc").PerformClick();
            // On failure the collected messages are joined into the assertion text, which shows
            // why the save was refused.
            Assert.True(oBill.BillOld.omodel.HInterID > 0, string.Join("|", Ui.Messages));
            return sBillNo;
        }

        [Fact]
        public void SingleBalBillDeletedFromItsListOffersRefresh()
        {
            Ui.Run(delegate
            {
                Pay_SingleBalBill oBill = Fun_NewBillWithTwoSourceLines();
                string sBillNo = Fun_SaveWithSupervisor(oBill);
                oBill.Close();
                Form oList = Bills.Fun_Open("Pay_SingleBalBillList", "", " and 单据号='" + sBillNo + "'");
                Bills.Sub_DeleteInBill(oList, "Pay_SingleBalBill", sBillNo, false);
                oList.Close();
                Assert.Contains(Ui.Messages, m => m.Contains("删除成功"));
                // The bill must be gone from the main table, not just from the list grid.
                Assert.Equal(0, Bills.Fun_Sql("select HInterID from Pay_SingleBalBillMain where HBillNo=@no", new System.Data.SqlClient.SqlParameter("@no", sBillNo)).Rows.Count);
                //删除成功后列表要问是否刷新
                Assert.Contains(Ui.Messages, m => m.Contains("是否刷新"));
            });
        }

        /// <summary>KS 单：表头部门、班组（装配一组）、主管，选任务单一行，第一行职员 E001 装配 10</summary>
        private static void Sub_FillKS(Form d)
        {
            // Each Pick gives a display name and the internal ID "1", so the later leave steps can
            // be checked against a different ID.
            Bills.Pick(d, "txtHDeptID", "生产部", "1");
            Bills.Pick(d, "txtHGroupID", "装配一组", "1");
            Bills.Pick(d, "txtHEmpID", "张三", "1");
            Ui.OnDialog("frmBillSelect", delegate (Form oSel)
            {
                DataGridView g = ((DAL.frmBillSelect)oSel).grd;
                g.ClearSelection();
                g.Rows[0].Selected = true;
                oSel.DialogResult = DialogResult.OK;
            });
            // The selection dialog picks only the first row of the source list.
            Bills.F<Button>(d, "cmdSourceBillNo").PerformClick();
            Bills.Sub_F7(d, 0, Pay_SingleBalBill_KS.HEmpNumberCol, "E001");
            // Column 5 is addressed by index here, not by a named constant.
            Bills.Sub_Type(d, 0, 5, "10");
        }

        [Fact]
        public void SingleBalBillKSSavesTheTeamAndDepartmentWhoseNumbersAreTyped()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_SingleBalBill_KS(), delegate (Form d)
                {
                    Sub_FillKS(d);
                    //班组框里改输另一个班组的代码 G02（装配二组），离开
                    Bills.Sub_Leave(d, "txtHGroupID", "G02");
                    // Leaving the box after typing a code must replace the text with that team's
                    // name.
                    Assert.Equal("装配二组", F<TextBox>(d, "txtHGroupID").Text);
                    //部门框同样改输 D02（品质部），离开
                    Bills.Sub_Leave(d, "txtHDeptID", "D02");
                    //两个框再进出一次不改字，名称和所选的内码都留着
                    Bills.Sub_Leave(d, "txtHGroupID", null);
                    Bills.Sub_Leave(d, "txtHDeptID", null);
                });
                System.Data.DataRow oRow = Bills.Fun_Sql("select HGroupID, HDeptID from Pay_SingleBalBillMain where HBillNo=@no",
                    new System.Data.SqlClient.SqlParameter("@no", sNo)).Rows[0];
                Assert.Equal("2/2", oRow[0] + "/" + oRow[1]);
                //从列表打开：数量框是所选任务单 MO0001 的数量
                Bills.Sub_ReopenCheck("Pay_SingleBalBillList_KS", "Pay_SingleBalBill_KS", sNo, d => Assert.Equal("500", F<TextBox>(d, "txtHQty").Text));
            });
        }

        [Fact]
        public void SingleBalBillListKSRefreshesAfterACancelledQuery()
        {
            Ui.Run(delegate
            {
                // The first filter dialog sets the bill number, so the list starts with exactly
                // one row.
                string sNo = Bills.Fun_Save(new Pay_SingleBalBill_KS(), Sub_FillKS);
                //打开列表时的过滤框按单据号查询
                Ui.OnDialog("frmBillQueryCondition_New", delegate (Form d)
                {
                    d.Controls.Find("txtHBillNo", true)[0].Text = sNo;
                    ((Button)d.Controls.Find("cmdOK", true)[0]).PerformClick();
                });
                Form oList = Bills.Fun_Open("Pay_SingleBalBillList_KS", "", null);
                try
                {
                    DataGridView grd = F<DataGridView>(oList, "grdMain");
                    Assert.Equal(1, grd.Rows.Count - (grd.AllowUserToAddRows ? 1 : 0));
                    //再点查询，过滤框不确定就关掉
                    Ui.OnDialog("frmBillQueryCondition_New", d => d.Close());
                    Bills.Click(oList, "cx");
                    //单据删掉后刷新，列表要按原来的条件重新查询
                    new SQLHelper.ClsCN().RunProc("delete Pay_SingleBalBillSub where HInterID in (select HInterID from Pay_SingleBalBillMain where HBillNo=@no);"
                        + " delete Pay_SingleBalBillMain where HBillNo=@no", new System.Data.SqlClient.SqlParameter("@no", sNo));
                    Bills.Click(oList, "sx");
                    Bills.Pump(1500);
                    // Zero rows after refresh proves the list re-ran the first, bill-number filter
                    // and not an empty or cancelled one.
                    Assert.Equal(0, grd.Rows.Count - (grd.AllowUserToAddRows ? 1 : 0));
                }
                finally
                {
                    oList.Close();
                }
            });
        }

        [Fact]
        public void SingleBalBillYRKeepsTheEarlierImportWhenARateIsZero()
        {
            Ui.Run(delegate
            {
                // Last year, period 4 is used, and prior imports for it are deleted so only this
                // test's import is counted. Report 91 is rebuilt with one entry of quantity 10.
                int iYear = DateTime.Today.Year - 1;
                System.Data.SqlClient.SqlParameter[] ps = {
                    new System.Data.SqlClient.SqlParameter("@y", iYear), new System.Data.SqlClient.SqlParameter("@d", new DateTime(iYear, 4, 10)) };
                new SQLHelper.ClsCN().RunProc("delete Pay_SingleBalBillMain where HSaveFlag=1 and HYear=@y and HPeriod=4;"
                    + " delete k3..ProcessReportEntry where FInterID=91; delete k3..ProcessReport where FInterID=91;"
                    + " insert into k3..ProcessReport (FInterID, FBillNo, FDate, FDeptID, FGroupID) values (91, 'RPT0091', @d, 1, 1);"
                    + " insert into k3..ProcessReportEntry (FInterID, FEntryID, FItemID, FUnitID, FProcID, FSourceID, FWorkerID, FQty, FTimes, FICMOInterID, FICMOBillNo)"
                    + " values (91, 1, 1, 1, 1, 0, 1, 10, 1, 1, 'MO0001')", ps);
                // The filter 1=0 keeps the list empty, so only the import under yr matters.
                Form oList = Bills.Fun_Open("Pay_SingleBalBillList_KS", "", " and 1=0");
                try
                {
                    // Pass 0 imports the single reported line. Pass 1 adds an entry with no rate
                    // and imports again over the same period.
                    for (int iPass = 0; iPass < 2; iPass++)
                    {
                        if (iPass == 1)
                        {
                            //第二次引入前多出一行没有工价的汇报（齿轮箱 检验），确认覆盖
                            new SQLHelper.ClsCN().RunProc("insert into k3..ProcessReportEntry (FInterID, FEntryID, FItemID, FUnitID, FProcID, FSourceID, FWorkerID, FQty, FTimes, FICMOInterID, FICMOBillNo)"
                                + " values (91, 2, 3, 2, 3, 0, 2, 5, 1, 1, 'MO0001')");
                        }
                        Ui.OnDialog("Pay_SingleBalBill_YR", delegate (Form d)
                        {
                            // BeginInvoke delays the steps until the dialog's own loop is running,
                            // so the year and period are set on a live form.
                            d.BeginInvoke(new MethodInvoker(delegate
                            {
                                Bills.F<ComboBox>(d, "cmbHYear").Text = iYear.ToString();
                                Bills.F<ComboBox>(d, "cmbHPeriod").Text = "4";
                                // Sub_Confirm is set up before button1 so the confirmation raised
                                // by the overwrite is answered.
                                Bills.Sub_Confirm();
                                Bills.F<Button>(d, "button1").PerformClick();
                                d.Close();
                            }));
                        });
                        // Messages are cleared before each pass, so after the loop only messages
                        // from the second import remain for the check below.
                        Ui.Messages.Clear();
                        Bills.Click(oList, "yr");
                    }
                }
                finally
                {
                    oList.Close();
                }
                Assert.Contains(Ui.Messages, m => m.Contains("工价为0"));
                //第一次引入的单据还在
                Assert.Equal(1, Bills.Fun_Sql("select HInterID from Pay_SingleBalBillMain where HSaveFlag=1 and HYear=@y and HPeriod=4",
                    new System.Data.SqlClient.SqlParameter("@y", iYear)).Rows.Count);
            });
        }

        [Fact]
        public void SingleBalBillRefusesSaveWithoutSupervisor()
        {
            Ui.Run(delegate
            {
                Pay_SingleBalBill oBill = Fun_NewBillWithTwoSourceLines();
                try
                {
                    // Cleared so any message found afterwards comes from this save attempt.
                    Ui.Messages.Clear();
                    F<ToolStripButton>(oBill, "bc").PerformClick();
                    Assert.NotEmpty(Ui.Messages);
                    // HInterID stays 0 because no bill row was written, and bc stays enabled so
                    // the user can correct the header and retry.
                    Assert.Equal(0, oBill.BillOld.omodel.HInterID);
                    Assert.True(F<ToolStripButton>(oBill, "bc").Enabled);
                }
                finally
                {
                    oBill.Close();
                }
            });
        }
    }
}
