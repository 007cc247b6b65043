/*
 * UI tests for the HR bills and the attendance exception bills. Each test runs inside Ui.Run and
 * either constructs a form or opens one through Bills.Fun_Open. It fills header boxes with
 * Bills.Pick and grid lines with Sub_Line, Sub_F7 or Sub_Type, then clicks toolbar buttons by
 * name. It asserts on control text, on popups collected in the shared Ui.Messages list, and on
 * database rows read back with Bills.Fun_Sql. Ui.Messages is cleared before each step whose
 * messages are checked, and Ui.OnDialog handlers are registered before the click that shows the
 * dialog.
 */
namespace PayM.Tests
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// 人事单据与考勤异常单：合同、异动、离职（离职、调整）、求职（录入）、晋升、家庭成员、保险、证照、奖惩、工伤、技能、旷工、迟到早退、异常考勤
    /// </summary>
    public class HRTests
    {
        /// <summary>
        /// Shared header step: picks 张三 with the argument "1" into txtHEmpID. The dimission test
        /// later expects the generated subsidy bill to carry E001 and 张三, so it depends on this
        /// exact choice.
        /// </summary>
        private static void Sub_Emp(Form f)
        {
            Bills.Pick(f, "txtHEmpID", "张三", "1");
        }

        /// <summary>没有列表的单据：按菜单打开，保存，首张/末张回到它，审核后不能修改</summary>
        private static void Sub_NoList(string sType, Action<Form> oFill, Action<Form> oShown)
        {
            // Opens the bill by type name with an empty second argument and no filter, the same
            // way the other menu-opened bills below are opened.
            Form oBill = Bills.Fun_Open(sType, "", null);
            oFill(oBill);
            // The bill number is captured before the bc click. After the navigation clicks the box
            // shows whichever bill is loaded, so comparing against this captured value proves the
            // form came back to the bill just saved.
            string sNo = Bills.F<TextBox>(oBill, "txtHBillNo").Text;
            Bills.Click(oBill, "bc");
            // A positive Fun_ID is the sign that the bill was stored. The failure text joins every
            // collected popup with "|", so a refused save reports the reason the form gave.
            Assert.True(Bills.Fun_ID(oBill) > 0, string.Join("|", Ui.Messages));
            // Clicking sz and then mz moves away and back. The next assertion only passes if the
            // bill reached by mz is the one saved above, so the checks in oShown read reloaded
            // values rather than what oFill typed.
            Bills.Click(oBill, "sz");
            Bills.Click(oBill, "mz");
            Assert.Equal(sNo, Bills.F<TextBox>(oBill, "txtHBillNo").Text);
            // The caller's checks run on the reloaded bill, before the sh click changes its state.
            oShown(oBill);
            Bills.Click(oBill, "sh");
            // After sh, the checker field must show admin and the xg button must be disabled. A
            // bill in this state can no longer be changed from the form.
            Assert.Equal("admin", Bills.F<Control>(oBill, "txtHChecker").Text);
            Assert.False(Bills.F<ToolStripButton>(oBill, "xg").Enabled);
            // Each bill form is closed here, so a later test that opens the same type starts from
            // a fresh window.
            oBill.Close();
        }

        /// <summary>
        /// Shows the form directly rather than through the menu. The first bc click happens before
        /// any employee is chosen and must be refused. The same open form is then filled and saved.
        /// </summary>
        [Fact]
        public void ContractBookRefusesNoEmployeeThenSavesTwoLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                HR_ContractBookBill oBill = new HR_ContractBookBill();
                oBill.Show();
                Bills.Pump(1500);
                // Cleared so the refusal check only sees popups raised by this first click.
                Ui.Messages.Clear();
                Bills.Click(oBill, "bc");
                Assert.Contains(Ui.Messages, m => m.Contains("职员没有选择"));
                string sNo = Bills.Fun_Save(oBill, delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Sub_Line(f, 0, HR_ContractBookBill.HContractNoCol, "HT-01", HR_ContractBookBill.HContractCompCol, "本公司");
                    Bills.Sub_Line(f, 1, HR_ContractBookBill.HContractNoCol, "HT-02", HR_ContractBookBill.HContractTypeCol, "固定期限");
                });
                Bills.Sub_ReopenCheck("HR_ContractBookBillList", "HR_ContractBookBill", sNo, delegate (Form d)
                {
                    Assert.Equal("张三", Bills.F<TextBox>(d, "txtHEmpID").Text);
                    Assert.Equal("HT-02", Bills.Cell(d, 1, HR_ContractBookBill.HContractNoCol));
                });
            });
        }

        /// <summary>
        /// Department is picked in the header, while employees and departments on the lines go
        /// through Sub_F7 and the reason is typed with Sub_Type.
        /// </summary>
        [Fact]
        public void EmpChangeSavesTwoLinesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new HR_EmpChangeBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Sub_F7(f, 0, HR_EmpChangeBill.HEmpNumberCol, "E002");
                    Bills.Sub_F7(f, 0, HR_EmpChangeBill.HDeptNumberCol, "D02");
                    Bills.Sub_F7(f, 1, HR_EmpChangeBill.HEmpNumberCol, "E003");
                    Bills.Sub_Type(f, 1, HR_EmpChangeBill.HReasonCol, "调岗");
                });
                Bills.Sub_ReopenCheck("HR_EmpChangeBillList", "HR_EmpChangeBill", sNo, delegate (Form d)
                {
                    Assert.Equal("李四", Bills.Cell(d, 0, HR_EmpChangeBill.HEmpNameCol));
                    Assert.Equal("调岗", Bills.Cell(d, 1, HR_EmpChangeBill.HReasonCol));
                });
            });
        }

        /// <summary>
        /// Covers the full round trip: save and reopen, then list columns, then the lz and tz
        /// actions from the list. It ends by reading the generated subsidy bill from the database.
        /// </summary>
        [Fact]
        public void EmpDimissionSavesReopensChecksThenLeavesAndAdjustsCard()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new HR_EmpDimissionBill(), delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHBlighty", "四川", null);
                    Bills.Pick(f, "txtHExplanation", "回乡", null);
                });
                Bills.Sub_ReopenCheck("HR_EmpDimissionBillList", "HR_EmpDimissionBill", sNo, delegate (Form d)
                {
                    Assert.Equal("四川", Bills.F<TextBox>(d, "txtHBlighty").Text);
                });
                Ui.Messages.Clear();
                // The third argument is a condition fragment that begins with " and ", built by
                // concatenating the saved bill number, so the list holds only this bill in row 0.
                Form oList = Bills.Fun_Open("HR_EmpDimissionBillList", "", " and 单据号='" + sNo + "'");
                DataGridView g = Bills.F<DataGridView>(oList, "grdMain");
                // Columns are located by their caption through Fun_GetCol rather than by index, so
                // the checks follow the list's column layout.
                Assert.Equal("回乡", g.Rows[0].Cells[DBUtility.Gy_BaseFun.Fun_GetCol("离职原因", g)].Value);
                Assert.Equal("四川", g.Rows[0].Cells[DBUtility.Gy_BaseFun.Fun_GetCol("籍贯", g)].Value);
                // The popups from both clicks are read only after the list closes, which is why
                // Ui.Messages was cleared before the list opened.
                Bills.Click(oList, "lz");
                Bills.Click(oList, "tz");
                oList.Close();
                Assert.Contains(Ui.Messages, m => m.Contains("离职成功"));
                // The message ends with the new bill number after "单据号:", which is four characters
                // long, hence the +4. For a message ending "单据号:B7" the substring is "B7", and
                // that value is passed as a parameter to the query.
                string sMsg = Ui.Messages.Find(m => m.Contains("生成补助调整单成功!单据号:"));
                Assert.NotNull(sMsg);
                DataTable t = Bills.Fun_Sql("select HEmpCode, HEmpName from Pay_SubsidyChangeBillMain where HBillNo=@no", new SqlParameter("@no", sMsg.Substring(sMsg.IndexOf("单据号:") + 4)));
                // E001 and 张三 are the employee picked by Sub_Emp, so these rows show that the
                // subsidy bill was built from the dimission bill's employee.
                Assert.Equal("E001", t.Rows[0]["HEmpCode"]);
                Assert.Equal("张三", t.Rows[0]["HEmpName"]);
            });
        }

        /// <summary>
        /// Same dimission flow, but the lz action is run from the bill window just saved and
        /// checked, instead of from the list.
        /// </summary>
        [Fact]
        public void EmpDimissionLeavesFromTheBillJustSavedAndChecked()
        {
            Ui.Run(delegate
            {
                HR_EmpDimissionBill oBill = new HR_EmpDimissionBill();
                oBill.Show();
                Bills.Pump(1500);
                Sub_Emp(oBill);
                Bills.Pick(oBill, "txtHDeptID", "生产部", "1");
                Bills.Click(oBill, "bc");
                // The failure text lists the collected popups so a refused save shows why.
                Assert.True(Bills.Fun_ID(oBill) > 0, string.Join("|", Ui.Messages));
                Bills.Click(oBill, "sh");
                // Cleared after sh so that only popups from the lz click are checked.
                Ui.Messages.Clear();
                //新增保存、审核后，同一窗口里就能办离职
                Assert.True(Bills.F<ToolStripButton>(oBill, "lz").Enabled, "离职按钮不可用");
                Bills.Click(oBill, "lz");
                oBill.Close();
                Assert.Contains(Ui.Messages, m => m.Contains("离职成功"));
            });
        }

        /// <summary>
        /// Saves two bills with the same fill so that one can be deleted from the list and the
        /// other from inside its bill window.
        /// </summary>
        [Fact]
        public void EmpDimissionListReloadsAfterCancelledQueryAndBillDelete()
        {
            Ui.Run(delegate
            {
                Action<Form> oFill = delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                };
                string sNo1 = Bills.Fun_Save(new HR_EmpDimissionBill(), oFill);
                string sNo2 = Bills.Fun_Save(new HR_EmpDimissionBill(), oFill);
                // Registered before the list opens: the query dialog the list shows on opening is
                // answered with cmdOK, so the list loads with that dialog's condition.
                Ui.OnDialog("frmBillQueryCondition_New", d => ((Button)d.Controls["cmdOK"]).PerformClick());
                Form oList = Bills.Fun_Open("HR_EmpDimissionBillList", "", null);
                DataGridView g = Bills.F<DataGridView>(oList, "grdMain");
                int iNoCol = DBUtility.Gy_BaseFun.Fun_GetCol("单据号", g);
                // Scans the grid by the bill-number column and returns the row index, or -1 when
                // the number is absent. It is called again after every reload because row
                // positions change when rows disappear.
                Func<string, int> oRow = delegate (string sNo)
                {
                    foreach (DataGridViewRow r in g.Rows)
                    {
                        if (Convert.ToString(r.Cells[iNoCol].Value) == sNo)
                        {
                            return r.Index;
                        }
                    }
                    return -1;
                };
                Assert.True(oRow(sNo1) >= 0);
                //再次查询时取消：列表仍按原条件，删除后重新载入
                Ui.OnDialog("frmBillQueryCondition_New", d => d.Close());
                Bills.Click(oList, "cx");
                // Sets the current cell because the row acted on is the selected one. Sub_Confirm
                // is arranged before sc so the confirmation raised by the delete is answered.
                g.CurrentCell = g.Rows[oRow(sNo1)].Cells[iNoCol];
                Bills.Sub_Confirm();
                Bills.Click(oList, "sc");
                // -1 means the row is gone from the grid, so the list was reloaded after the
                // delete even though the query was cancelled.
                Assert.Equal(-1, oRow(sNo1));
                //在打开的单据里删除，回到列表时提示刷新
                g.CurrentCell = g.Rows[oRow(sNo2)].Cells[iNoCol];
                // The second bill is selected first, then opened and deleted from its own window.
                Bills.Sub_DeleteInBill(oList, "HR_EmpDimissionBill", sNo2, false);
                oList.Close();
                // The database holds no main row for the second bill, so the delete inside the
                // bill was committed.
                Assert.Equal(0, Bills.Fun_Sql("select HInterID from HR_EmpDimissionBillMain where HBillNo=@no", new SqlParameter("@no", sNo2)).Rows.Count);
                // The list reports that it changed once the bill window that deleted the row hands
                // control back.
                Assert.Contains(Ui.Messages, m => m.Contains("单据列表已经发生变化"));
            });
        }

        /// <summary>
        /// Tests the OAM engage-request bill. The list is opened through MainForm's job table, the
        /// bill is opened from the list with dj, and the lr action is checked both from the list
        /// and from a bill just saved and checked.
        /// </summary>
        [Fact]
        public void EmpEngageRequestSavesReopensChecksAndEntersEmployee()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new OAM.HR_EmpEngageRequestBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHName", "赵六", null);
                    Bills.Pick(f, "txtHWantPay", "3500", null);
                });
                int i = 0;
                // Walks MainForm.Jobs until column 2 holds the list's type name; the index found
                // is then passed to Fun_OpenJob.
                while (MainForm.Jobs[i, 2] != "OAM.HR_EmpEngageRequestBillList")
                {
                    i++;
                }
                Form oList = MainForm.Fun_OpenJob(i);
                // sDlgWhere is set by reflection before Show, so the list loads with only the bill
                // just saved.
                oList.GetType().GetField("sDlgWhere").SetValue(oList, " and 单据号='" + sNo + "'");
                oList.Show();
                Bills.Pump(1500);
                Form oOpen = null;
                // The handler records the form that dj opens and checks it, checks the bill, and
                // closes it. oOpen stays null if no such form appears, which the next assertion
                // catches.
                Ui.OnDialog("HR_EmpEngageRequestBill", delegate (Form d)
                {
                    oOpen = d;
                    Bills.Pump(800);
                    Assert.Equal("赵六", Bills.F<TextBox>(d, "txtHName").Text);
                    Bills.Click(d, "sh");
                    Assert.Equal("admin", Bills.F<Control>(d, "txtHChecker").Text);
                    Assert.False(Bills.F<ToolStripButton>(d, "xg").Enabled);
                    d.Close();
                });
                Bills.Click(oList, "dj");
                Assert.NotNull(oOpen);
                Ui.Messages.Clear();
                // lr runs on the list's current bill, which the sh click inside the handler has
                // already checked.
                Bills.Click(oList, "lr");
                oList.Close();
                Assert.Contains(Ui.Messages, m => m.Contains("录入成功"));
                //新增、保存、审核后，在单据上录入
                Form oBill = new OAM.HR_EmpEngageRequestBill();
                oBill.Show();
                Bills.Pump(1500);
                Bills.Pick(oBill, "txtHName", "钱七", null);
                Bills.Click(oBill, "bc");
                Bills.Click(oBill, "sh");
                // The lr button must be enabled on the same window right after bc and sh.
                Assert.True(Bills.F<ToolStripButton>(oBill, "lr").Enabled);
                Ui.Messages.Clear();
                Bills.Click(oBill, "lr");
                oBill.Close();
                Assert.Contains(Ui.Messages, m => m.Contains("录入成功"));
            });
        }

        /// <summary>
        /// Promotion bill: department, employee 李四 (argument "2"), post and reason are all header
        /// fields. The reopen check reads back the employee and reason boxes.
        /// </summary>
        [Fact]
        public void EmpUpChangeSavesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new HR_EmpUpChangeBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHEmpID", "李四", "2");
                    Bills.Pick(f, "txtHPostID", "检验员", "2");
                    Bills.Pick(f, "txtHReason", "表现优秀", null);
                });
                Bills.Sub_ReopenCheck("HR_EmpUpChangeBillList", "HR_EmpUpChangeBill", sNo, delegate (Form d)
                {
                    Assert.Equal("李四", Bills.F<TextBox>(d, "txtHEmpID").Text);
                    Assert.Equal("表现优秀", Bills.F<TextBox>(d, "txtHReason").Text);
                });
            });
        }

        /// <summary>
        /// Family members use the no-list path. Both name and relation of each of the two lines are
        /// read back after navigation.
        /// </summary>
        [Fact]
        public void FamilyMemberSavesTwoLinesAndChecks()
        {
            Ui.Run(delegate
            {
                Sub_NoList("HR_FamilyMemberBill", delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Sub_Line(f, 0, HR_FamilyMemberBill.HEmpNameCol, "张父", HR_FamilyMemberBill.HRelationCol, "父亲");
                    Bills.Sub_Line(f, 1, HR_FamilyMemberBill.HEmpNameCol, "张母", HR_FamilyMemberBill.HRelationCol, "母亲");
                }, delegate (Form d)
                {
                    Assert.Equal("张父", Bills.Cell(d, 0, HR_FamilyMemberBill.HEmpNameCol));
                    Assert.Equal("父亲", Bills.Cell(d, 0, HR_FamilyMemberBill.HRelationCol));
                    Assert.Equal("张母", Bills.Cell(d, 1, HR_FamilyMemberBill.HEmpNameCol));
                    Assert.Equal("母亲", Bills.Cell(d, 1, HR_FamilyMemberBill.HRelationCol));
                });
            });
        }

        /// <summary>
        /// Both lines look up the same insurance number I01 with F7 and differ only in the typed
        /// book number.
        /// </summary>
        [Fact]
        public void InsuranceBookSavesTwoLinesAndChecks()
        {
            Ui.Run(delegate
            {
                Sub_NoList("HR_InsuranceBookBill", delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Sub_F7(f, 0, HR_InsuranceBookBill.HInsuranceNumberCol, "I01");
                    Bills.Sub_Type(f, 0, HR_InsuranceBookBill.HBookNoCol, "BX-1");
                    Bills.Sub_F7(f, 1, HR_InsuranceBookBill.HInsuranceNumberCol, "I01");
                    Bills.Sub_Type(f, 1, HR_InsuranceBookBill.HBookNoCol, "BX-2");
                }, delegate (Form d)
                {
                    // 养老保险 is never typed. It is the name that the F7 lookup of I01 filled in, and
                    // it is read back after reload.
                    Assert.Equal("养老保险", Bills.Cell(d, 1, HR_InsuranceBookBill.HInsuranceNameCol));
                    Assert.Equal("BX-2", Bills.Cell(d, 1, HR_InsuranceBookBill.HBookNoCol));
                });
            });
        }

        /// <summary>
        /// The same line content is typed without the lookup. The save must be refused with the
        /// "表体明细行不存在" message, and no id must be assigned.
        /// </summary>
        [Fact]
        public void InsuranceBookRefusesLineTypedWithoutLookup()
        {
            Ui.Run(delegate
            {
                Form oBill = Bills.Fun_Open("HR_InsuranceBookBill", "", null);
                Sub_Emp(oBill);
                //保险类型代码直接录入、没有按 F7 选择：这一行存不下，不能存成没有明细的单据
                Bills.Sub_Type(oBill, 0, HR_InsuranceBookBill.HInsuranceNumberCol, "I01");
                Bills.Sub_Type(oBill, 0, HR_InsuranceBookBill.HBookNoCol, "BX-9");
                Ui.Messages.Clear();
                Bills.Click(oBill, "bc");
                // Fun_ID stays 0, so the bill was not stored at all. A header without lines is not
                // kept.
                Assert.Equal(0, Bills.Fun_ID(oBill));
                Assert.Contains(Ui.Messages, m => m.Contains("表体明细行不存在"));
                oBill.Close();
            });
        }

        [Fact]
        public void PaperPhotoSavesTwoLinesAndChecks()
        {
            Ui.Run(delegate
            {
                Sub_NoList("HR_PaperPhotoBill", delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Sub_Line(f, 0, HR_PaperPhotoBill.HPaperNoCol, "ZZ-1", HR_PaperPhotoBill.HPaperNameCol, "电工证");
                    Bills.Sub_Line(f, 1, HR_PaperPhotoBill.HPaperNoCol, "ZZ-2", HR_PaperPhotoBill.HPaperNameCol, "焊工证");
                }, d => Assert.Equal("焊工证", Bills.Cell(d, 1, HR_PaperPhotoBill.HPaperNameCol)));
            });
        }

        /// <summary>
        /// Money cells are entered as text, one fractional and one negative. They are compared as
        /// numbers after ClsPub.isDoule, so the check is on value and not on the displayed format.
        /// </summary>
        [Fact]
        public void RewardsPunishSavesTwoLinesAndChecks()
        {
            Ui.Run(delegate
            {
                Sub_NoList("HR_RewardsPunishBill", delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Sub_Line(f, 0, HR_RewardsPunishBill.HItemNoCol, "全勤奖", HR_RewardsPunishBill.HMoneyCol, "100.5");
                    Bills.Sub_Line(f, 1, HR_RewardsPunishBill.HItemNoCol, "迟到", HR_RewardsPunishBill.HMoneyCol, "-20");
                }, delegate (Form d)
                {
                    Assert.Equal(100.5, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 0, HR_RewardsPunishBill.HMoneyCol)));
                    Assert.Equal(-20, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, HR_RewardsPunishBill.HMoneyCol)));
                });
            });
        }

        /// <summary>
        /// Work-injury bills use the no-list path. A second bill, GS-3, is then saved so that it is
        /// the last one, and it is deleted from a freshly opened window.
        /// </summary>
        [Fact]
        public void WorkInjurySavesTwoLinesAndChecks()
        {
            Ui.Run(delegate
            {
                Sub_NoList("HR_WorkInjuryBill", delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Sub_Line(f, 0, HR_WorkInjuryBill.HBookNoCol, "GS-1", HR_WorkInjuryBill.HInjuryPartCol, "手");
                    Bills.Sub_Line(f, 1, HR_WorkInjuryBill.HBookNoCol, "GS-2", HR_WorkInjuryBill.HInjuryPartCol, "脚");
                }, d => Assert.Equal("脚", Bills.Cell(d, 1, HR_WorkInjuryBill.HInjuryPartCol)));
                //另存一张，重新打开放弃新增、到末张删除：删除成功后 BillChange 告诉打开它的窗口数据变了
                Form oBill = Bills.Fun_Open("HR_WorkInjuryBill", "", null);
                Sub_Emp(oBill);
                Bills.Sub_Line(oBill, 0, HR_WorkInjuryBill.HBookNoCol, "GS-3", HR_WorkInjuryBill.HInjuryPartCol, "头");
                // The number is captured before saving; the later mz click must land on this same
                // bill.
                string sNo = Bills.F<TextBox>(oBill, "txtHBillNo").Text;
                Bills.Click(oBill, "bc");
                oBill.Close();
                oBill = Bills.Fun_Open("HR_WorkInjuryBill", "", null);
                // Sub_Confirm is arranged before fq so the confirmation that fq raises on the
                // new-bill form is answered.
                Bills.Sub_Confirm();
                Bills.Click(oBill, "fq");
                Bills.Click(oBill, "mz");
                Assert.Equal(sNo, Bills.F<TextBox>(oBill, "txtHBillNo").Text);
                Ui.Messages.Clear();
                // Cleared first so the success message comes only from this delete; the
                // confirmation is arranged before sc.
                Bills.Sub_Confirm();
                Bills.Click(oBill, "sc");
                Assert.Contains(Ui.Messages, m => m.Contains("删除成功"));
                // BillChange is read from the form after a successful delete. It must be true so
                // that a window which opened this bill knows to reload.
                Assert.True(Bills.F<bool>(oBill, "BillChange"));
                oBill.Close();
            });
        }

        [Fact]
        public void WorkSkillSavesTwoLinesAndChecks()
        {
            Ui.Run(delegate
            {
                Sub_NoList("HR_WorkSkillBill", delegate (Form f)
                {
                    Sub_Emp(f);
                    Bills.Sub_Line(f, 0, HR_WorkSkillBill.HSkillNameCol, "电焊", HR_WorkSkillBill.HLevCol, "中级");
                    Bills.Sub_Line(f, 1, HR_WorkSkillBill.HSkillNameCol, "叉车", HR_WorkSkillBill.HLevCol, "初级");
                }, d => Assert.Equal("叉车", Bills.Cell(d, 1, HR_WorkSkillBill.HSkillNameCol)));
            });
        }

        /// <summary>
        /// The first bc click happens with no department chosen and must be refused. The same form
        /// is then filled and saved.
        /// </summary>
        [Fact]
        public void AbsentBillRefusesNoDepartmentThenSavesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                Pay_AbsentBill oBill = new Pay_AbsentBill();
                oBill.Show();
                Bills.Pump(1500);
                Ui.Messages.Clear();
                Bills.Click(oBill, "bc");
                Assert.Contains(Ui.Messages, m => m.Contains("部门没有选择"));
                string sNo = Bills.Fun_Save(oBill, delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHEmpID", "王五", "3");
                    Bills.Pick(f, "txtHAbsentDays", "1.5", null);
                });
                // The stored days are compared as the text "1.5", so the box must show the value
                // without reformatting.
                Bills.Sub_ReopenCheck("Pay_AbsentBillList", "Pay_AbsentBill", sNo, d => Assert.Equal("1.5", Bills.F<TextBox>(d, "txtHAbsentDays").Text));
            });
        }

        /// <summary>
        /// Late and early bill: department, employee 王五 (argument "3") and times are picked in the
        /// header. The times box is read back as text.
        /// </summary>
        [Fact]
        public void EarlyLateErrBillSavesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_EarlyLateErrBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHEmpID", "王五", "3");
                    Bills.Pick(f, "txtHLateTimes", "2", null);
                });
                Bills.Sub_ReopenCheck("Pay_EarlyLateErrBillList", "Pay_EarlyLateErrBill", sNo, d => Assert.Equal("2", Bills.F<TextBox>(d, "txtHLateTimes").Text));
            });
        }

        /// <summary>
        /// After the normal save and reopen, the list's qsh, sh and sc actions are checked against
        /// the HChecker column in the database.
        /// </summary>
        [Fact]
        public void WorkErrTimesBillSavesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_WorkErrTimesBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHEmpID", "王五", "3");
                    Bills.Pick(f, "txtHErrTimes", "4", null);
                });
                Bills.Sub_ReopenCheck("Pay_WorkErrTimesBillList", "Pay_WorkErrTimesBill", sNo, d => Assert.Equal("4", Bills.F<TextBox>(d, "txtHErrTimes").Text));
                // Re-queries the database on each call, so each assertion sees the stored checker
                // rather than the grid text.
                Func<string> oChecker = () => Convert.ToString(Bills.Fun_Sql("select HChecker from Pay_WorkErrTimesBillMain where HBillNo=@no", new SqlParameter("@no", sNo)).Rows[0][0]);
                Form oList = Bills.Fun_Open("Pay_WorkErrTimesBillList", "", " and 单据号='" + sNo + "'");
                DataGridView g = Bills.F<DataGridView>(oList, "grdMain");
                // Row 0 is the only row under the bill-number filter. Making it current tells the
                // list actions which bill to act on.
                g.CurrentCell = g.Rows[0].Cells[DBUtility.Gy_BaseFun.Fun_GetCol("单据号", g)];
                Bills.Click(oList, "qsh");
                // After qsh the stored checker is empty, and after sh it is admin again.
                Assert.Equal("", oChecker());
                Bills.Click(oList, "sh");
                Assert.Equal("admin", oChecker());
                // qsh is clicked once more before the delete confirmation is arranged.
                Bills.Click(oList, "qsh");
                //删除要先确认：在确认框里点“确定”
                Bills.Sub_Confirm();
                Bills.Click(oList, "sc");
                oList.Close();
                // No main row remains under the bill number, so the delete reached the database.
                Assert.Equal(0, Bills.Fun_Sql("select HInterID from Pay_WorkErrTimesBillMain where HBillNo=@no", new SqlParameter("@no", sNo)).Rows.Count);
            });
        }
    }
}
