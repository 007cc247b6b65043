/*
 * Drives the attendance and request bill forms through their WinForms controls as a user would,
 * with each test body running inside Ui.Run, and reads the forms' fields by reflection to check
 * results. Bills gathers the shared steps: open a menu job from MainForm.Jobs, fill header boxes
 * and grid cells, click toolbar buttons, save, reopen a bill from its list filtered by bill
 * number, audit it and check that editing is then refused, or delete it. A modal window is handled
 * by registering an Ui.OnDialog callback before the action that shows it. Messages shown to the
 * user collect in Ui.Messages, which steps clear before an action and then search.
 */
namespace PayM.Tests
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// 单据测试的共用步骤：新增、保存、从列表重新打开、审核、审核后拒绝修改
    /// </summary>
    internal static class Bills
    {
        /// <summary>
        /// Reads an instance field by name, public or not, so tests can reach the forms' private
        /// controls and models. An unknown name makes GetField return null, and GetValue then
        /// throws NullReferenceException; a field of another type fails the cast with
        /// InvalidCastException.
        /// </summary>
        public static T F<T>(object o, string sName)
        {
            return (T)o.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Spins on Application.DoEvents until iMs milliseconds of wall-clock time have passed, so
        /// queued window messages, Load handlers and BeginInvoke posts are processed while the test
        /// thread waits. It keeps the CPU busy instead of sleeping, and the steps rely on these
        /// fixed waits (1500 ms after opening, 800 and 300 ms inside dialogs) rather than on any
        /// signal from the form.
        /// </summary>
        public static void Pump(int iMs)
        {
            DateTime t = DateTime.Now.AddMilliseconds(iMs);
            while (DateTime.Now < t)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Fills a lookup box without opening a selection window: the shown text goes into Text and
        /// the key into Tag. For example, Pick(f, "txtHDeptID", ..., "1") gives department key 1,
        /// and plain values such as hours or an address pass a null tag.
        /// </summary>
        public static void Pick(Form oForm, string sBox, string sText, string sTag)
        {
            TextBox t = F<TextBox>(oForm, sBox);
            t.Text = sText;
            t.Tag = sTag;
        }

        /// <summary>
        /// Fails the test when the button is not Available, so a step never presses a button the
        /// user could not see. PerformClick runs the Click handler on the calling thread, so a
        /// modal window opened by that handler keeps this call from returning until the window is
        /// closed.
        /// </summary>
        public static void Click(Form oForm, string sButton)
        {
            ToolStripButton b = F<ToolStripButton>(oForm, sButton);
            //用户只能点到看得见的按钮
            Assert.True(b.Available, sButton + " 按钮隐藏");
            b.PerformClick();
        }

        /// <summary>
        /// Goes from the bill form's BillOld field to its omodel field and returns HInterID.
        /// Fun_Save and the car test treat a value above 0 as proof that the save went through.
        /// </summary>
        public static long Fun_ID(Form oBill)
        {
            return F<DBUtility.ClsXt_BaseBillMain>(F<object>(oBill, "BillOld"), "omodel").HInterID;
        }

        /// <summary>按菜单打开一个作业；列表先给 sDlgWhere（按单据号过滤），不再弹查询条件</summary>
        public static Form Fun_Open(string sType, string sStatus, string sDlgWhere)
        {
            // Each row of MainForm.Jobs is one menu job. Column 2 must equal "PayM." plus the form
            // type and column 3 must equal the status, so the same list form under different
            // statuses is a different row; the first matching row is opened.
            for (int i = 0; i < MainForm.Jobs.GetLength(0); i++)
            {
                if (MainForm.Jobs[i, 2] == "PayM." + sType && MainForm.Jobs[i, 3] == sStatus)
                {
                    Form oFrm = MainForm.Fun_OpenJob(i);
                    if (sDlgWhere != null)
                    {
                        // The filter must be stored before Show, because loading starts when the
                        // form is shown. A form without a public sDlgWhere field makes GetField
                        // return null, and the SetValue call then throws.
                        oFrm.GetType().GetField("sDlgWhere").SetValue(oFrm, sDlgWhere);
                    }
                    oFrm.Show();
                    // Gives the form's Load and first query 1500 ms to finish before the caller
                    // touches its controls.
                    Pump(1500);
                    return oFrm;
                }
            }
            throw new Exception(sType + " 不在菜单中");
        }

        /// <summary>新增一张单据，oFill 填写后保存，返回单据号</summary>
        public static string Fun_Save(Form oBill, Action<Form> oFill)
        {
            // The bill is shown and pumped before oFill so that its load has run. The bill number
            // is read before the save click, and the form is closed before returning, so the
            // caller keeps only the number.
            oBill.Show();
            Pump(1500);
            oFill(oBill);
            string sBillNo = F<TextBox>(oBill, "txtHBillNo").Text;
            Click(oBill, "bc");
            // A save counts as done only when the model id is above 0; otherwise every collected
            // message becomes the failure text.
            Assert.True(Fun_ID(oBill) > 0, string.Join("|", Ui.Messages));
            oBill.Close();
            return sBillNo;
        }

        /// <summary>从列表按单据号打开单据，oShown 检查显示的内容，然后审核，再试修改</summary>
        public static void Sub_ReopenCheck(string sList, string sBill, string sBillNo, Action<Form> oShown)
        {
            // Only the out-apply list job is opened under the status "列表", and every other list
            // job here has an empty status. The filter leaves just this bill in the list before
            // "dj" is clicked.
            Form oList = Fun_Open(sList, sList == "Pay_OutApplyBillList" ? "列表" : "", " and 单据号='" + sBillNo + "'");
            Form oOpen = null;
            Exception oErr = null;
            // The handler is registered before "dj" is clicked, because Click returns only after
            // the modal bill dialog closes. A failure inside the dialog is caught into oErr and
            // rethrown after Click returns, and d.Close runs after both success and failure, so
            // the dialog never stays open.
            Ui.OnDialog(sBill, delegate (Form d)
            {
                oOpen = d;
                //在对话框自己的消息循环里操作，其中弹出的消息框才能被关掉
                d.BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        Pump(800);
                        Assert.Equal(sBillNo, F<TextBox>(d, "txtHBillNo").Text);
                        oShown(d);
                        // "sh" audits the bill, and the checker box must then read admin. Messages
                        // are cleared and the private Sub_EditBill is invoked by reflection; a
                        // non-empty Ui.Messages shows that editing an audited bill was refused
                        // with a message.
                        Click(d, "sh");
                        Pump(300);
                        Assert.Equal("admin", F<Control>(d, "txtHChecker").Text);
                        Ui.Messages.Clear();
                        d.GetType().GetMethod("Sub_EditBill", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, null);
                        Assert.NotEmpty(Ui.Messages);
                    }
                    catch (Exception e)
                    {
                        oErr = e;
                    }
                    d.Close();
                }));
            });
            Click(oList, "dj");
            // oOpen is set only when the dialog handler ran, so a null here means "dj" opened no
            // bill dialog.
            Assert.NotNull(oOpen);
            oList.Close();
            if (oErr != null)
            {
                throw oErr;
            }
        }

        /// <summary>从列表打开选中的单据，确认删除后关掉单据回到列表；bRefresh 时列表问是否刷新也点“确定”</summary>
        public static void Sub_DeleteInBill(Form oList, string sBill, string sBillNo, bool bRefresh)
        {
            // As in Sub_ReopenCheck, the checks run in the bill dialog's loop and any failure is
            // rethrown after "dj" returns. Sub_Confirm is registered before "sc" so that the
            // delete confirmation is answered OK. With bRefresh, a second Sub_Confirm is
            // registered before the dialog closes, so the list's refresh question that follows is
            // also answered OK.
            Exception oErr = null;
            Ui.OnDialog(sBill, delegate (Form d)
            {
                d.BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        Pump(800);
                        Assert.Equal(sBillNo, F<TextBox>(d, "txtHBillNo").Text);
                        Sub_Confirm();
                        Click(d, "sc");
                        Pump(300);
                        if (bRefresh)
                        {
                            Sub_Confirm();
                        }
                    }
                    catch (Exception e)
                    {
                        oErr = e;
                    }
                    d.Close();
                }));
            });
            // Cleared before opening, so the caller sees only the messages from this delete.
            Ui.Messages.Clear();
            Click(oList, "dj");
            if (oErr != null)
            {
                throw oErr;
            }
        }

        /// <summary>从列表 sList（状态 sStatus）打开单据 sBillNo 删除；关掉单据后列表要问是否刷新</summary>
        public static void Sub_DeleteFromList(string sList, string sStatus, string sBill, string sBillNo)
        {
            Form oList = Fun_Open(sList, sStatus, " and 单据号='" + sBillNo + "'");
            Sub_DeleteInBill(oList, sBill, sBillNo, false);
            oList.Close();
            // Sub_DeleteInBill ran with bRefresh false, so no OK is arranged for the list's
            // question and only its text is checked, next to the delete success text.
            Assert.Contains(Ui.Messages, m => m.Contains("删除成功"));
            Assert.Contains(Ui.Messages, m => m.Contains("单据列表已经发生变化"));
        }

        /// <summary>像用户一样录入表体一格：点到格子，进入编辑，在编辑框里输入，结束编辑；格子不让录入时失败</summary>
        public static void Sub_Type(Form oBill, int iRow, int iCol, string sText)
        {
            // Always targets the main grid "grdMain".
            Sub_Type(oBill, "grdMain", iRow, iCol, sText);
        }

        /// <summary>同上，录入窗体上名为 sGrid 的表格</summary>
        public static void Sub_Type(Form oBill, string sGrid, int iRow, int iCol, string sText)
        {
            // The text goes straight into the editing control, as typing would put it. EndEdit
            // returns false when the cell refuses the value, for example when validation cancels
            // it, and the failure then names the row, the column and the text.
            DataGridView g = Fun_Edit(oBill, sGrid, iRow, iCol);
            g.EditingControl.Text = sText;
            Assert.True(g.EndEdit(), oBill.Name + " 第" + iRow + "行第" + iCol + "列没有收下“" + sText + "”");
        }

        /// <summary>一行录入两格</summary>
        public static void Sub_Line(Form oBill, int iRow, int iCol1, string sText1, int iCol2, string sText2)
        {
            Sub_Type(oBill, iRow, iCol1, sText1);
            Sub_Type(oBill, iRow, iCol2, sText2);
        }

        /// <summary>在格子里输入文字后按回车（单据的 ProcessCmdKey 按输入的代码带出资料）</summary>
        public static void Sub_Enter(Form oBill, int iRow, int iCol, string sText)
        {
            DataGridView g = Fun_Edit(oBill, "grdMain", iRow, iCol);
            g.EditingControl.Text = sText;
            // ProcessCmdKey is looked up on Form, but because it is virtual, Invoke runs the
            // bill's own override. It gets an empty Message and Keys.Return while the cell is
            // still in edit mode with the typed text, and only then is the edit ended.
            typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oBill, new object[] { new Message(), Keys.Return });
            g.EndEdit();
        }

        /// <summary>在表头框 sBox 里输入 sText（null 时不改字）后离开，像用户按 Tab 一样</summary>
        public static void Sub_Leave(Form oBill, string sBox, string sText)
        {
            TextBox t = F<TextBox>(oBill, sBox);
            if (sText != null)
            {
                t.Text = sText;
            }
            // Invoking the protected OnLeave raises the box's Leave event without moving focus, so
            // the bill's leave handling runs as it would after a Tab. When sText is null, the box
            // keeps its current text.
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t, new object[] { EventArgs.Empty });
        }

        /// <summary>在格子里按 F7，在弹出的选择窗口里输入 sKey 过滤，确定第一行</summary>
        public static void Sub_F7(Form oBill, int iRow, int iCol, string sKey)
        {
            Sub_Key(oBill, Keys.F7, iRow, iCol, sKey);
        }

        /// <summary>在格子里按 k 键打开选择窗口，输入 sKey 过滤，确定第一行</summary>
        public static void Sub_Key(Form oBill, Keys k, int iRow, int iCol, string sKey)
        {
            // When the selection window opens, the handler writes sKey into every TextBox placed
            // directly on it (nested boxes are not reached) and sets DialogResult to OK, which
            // closes a modal form. Unlike the other handlers, it does this without BeginInvoke.
            bool bShown = false;
            Ui.OnDialog("Frm_BaseSelect", delegate (Form d)
            {
                bShown = true;
                foreach (Control c in d.Controls)
                {
                    if (c is TextBox)
                    {
                        c.Text = sKey;
                    }
                }
                d.DialogResult = DialogResult.OK;
            });
            DataGridView g = Fun_Edit(oBill, "grdMain", iRow, iCol);
            // Raising KeyDown on the editing control stands in for the key press. bShown stays
            // false if the bill opened no selection window, and the assert then reports the column
            // and the key.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g.EditingControl, new object[] { new KeyEventArgs(k) });
            g.EndEdit();
            Assert.True(bShown, oBill.Name + " 第" + iCol + "列按 " + k + " 没有弹出选择窗口");
        }

        /// <summary>
        /// Shared start of every cell entry: the column must be visible, the grid takes focus and
        /// the cell becomes current. BeginEdit(true), which selects all text, must then succeed; it
        /// fails for a read-only cell. The grid is returned with its EditingControl live.
        /// </summary>
        private static DataGridView Fun_Edit(Form oBill, string sGrid, int iRow, int iCol)
        {
            DataGridView g = F<DataGridView>(oBill, sGrid);
            Assert.True(g.Columns[iCol].Visible, oBill.Name + " 第" + iCol + "列隐藏");
            g.Focus();
            g.CurrentCell = g.Rows[iRow].Cells[iCol];
            Assert.True(g.BeginEdit(true), oBill.Name + " 第" + iRow + "行第" + iCol + "列不能录入");
            return g;
        }

        /// <summary>下一个确认框点“确定”</summary>
        public static void Sub_Confirm()
        {
            // The click is posted with BeginInvoke, so it runs once the message box's own loop is
            // running and its buttons exist. Every Button whose text is "OK" or "确定" is clicked,
            // so either language works; a box with neither text is left open.
            Ui.OnDialog("MessageBoxForm", delegate (Form d)
            {
                d.BeginInvoke(new MethodInvoker(delegate
                {
                    foreach (Control c in d.Controls)
                    {
                        if (c is Button && (c.Text == "OK" || c.Text == "确定"))
                        {
                            ((Button)c).PerformClick();
                        }
                    }
                }));
            });
        }

        /// <summary>按参数查询，返回第一张表；语句出错时报出它的错误信息</summary>
        public static DataTable Fun_Sql(string sSql, params SqlParameter[] ps)
        {
            // A null DataSet fails the test with ClsPub.sExeReturnInfo as the failure text;
            // otherwise the first table is returned, whatever its name.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn(sSql, "t", ps);
            Assert.True(ds != null, Pub_Class.ClsPub.sExeReturnInfo);
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns the raw cell value from grdMain; the tests compare numbers through
        /// ClsPub.isDoule and compare text directly.
        /// </summary>
        public static object Cell(Form oBill, int iRow, int iCol)
        {
            return F<DataGridView>(oBill, "grdMain").Rows[iRow].Cells[iCol].Value;
        }
    }

    /// <summary>
    /// 考勤与申请：考勤汇报、请假（出司/回司/列表）、公出、加班、用车、异常工时申请与派工
    /// </summary>
    public class AttendTests
    {
        /// <summary>
        /// Header shared by the bills with grid lines: the department and the group are each picked
        /// with key 1.
        /// </summary>
        private static void Sub_Head(Form f)
        {
            Bills.Pick(f, "txtHDeptID", "生产部", "1");
            Bills.Pick(f, "txtHGroupID", "装配一组", "1");
        }

        /// <summary>点到第一行的勾选格，进入编辑后按回车</summary>
        private static void Sub_EnterOnCheckBox(Form oBill, int iCol)
        {
            // Repeats Fun_Edit's checks for row 0, then sends Enter through the bill's
            // ProcessCmdKey override while the check-box cell is in edit mode.
            DataGridView g = Bills.F<DataGridView>(oBill, "grdMain");
            Assert.True(g.Columns[iCol].Visible, oBill.Name + " 第" + iCol + "列隐藏");
            g.Focus();
            g.CurrentCell = g.Rows[0].Cells[iCol];
            Assert.True(g.BeginEdit(true), oBill.Name + " 第" + iCol + "列不能录入");
            typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oBill, new object[] { new Message(), Keys.Return });
            g.EndEdit();
        }

        [Fact]
        public void WorkTimesBillSavesTwoEmployeesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                // Row 0 gets morning hours only, row 1 gets morning and afternoon hours, and then
                // the rest flag of row 0 is toggled with Enter.
                string sNo = Bills.Fun_Save(new Pay_WorkTimesBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Sub_F7(f, 0, Pay_WorkTimesBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 0, Pay_WorkTimesBill.HAMTimesCol, "4");
                    //王五的工种“计时”带出小时工资 12.5，工资 = (4 + 4) × 12.5
                    Bills.Sub_F7(f, 1, Pay_WorkTimesBill.HEmpNumberCol, "E003");
                    Bills.Sub_Line(f, 1, Pay_WorkTimesBill.HAMTimesCol, "4", Pay_WorkTimesBill.HPMTimesCol, "4");
                    Sub_EnterOnCheckBox(f, Pay_WorkTimesBill.HRestFlagCol);
                });
                Bills.Sub_ReopenCheck("Pay_WorkTimesBillList", "Pay_WorkTimesBill", sNo, delegate (Form d)
                {
                    // Reopening must show the name looked up for E002 on row 0 and the computed
                    // wage 100 on row 1.
                    Assert.Equal("李四", Bills.Cell(d, 0, Pay_WorkTimesBill.HEmpNameCol));
                    Assert.Equal(100, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_WorkTimesBill.HMoneyCol)));
                });
                //从列表打开另一张删除，关掉单据后列表问是否刷新
                string sNo2 = Bills.Fun_Save(new Pay_WorkTimesBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Sub_F7(f, 0, Pay_WorkTimesBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 0, Pay_WorkTimesBill.HAMTimesCol, "4");
                });
                // The second one-row bill, not the audited first bill, is deleted through a list
                // job whose status is empty.
                Bills.Sub_DeleteFromList("Pay_WorkTimesBillList", "", "Pay_WorkTimesBill", sNo2);
            });
        }

        [Fact]
        public void OutApplyBillRefusesMissingSupervisorThenSavesStampsOutAndIn()
        {
            Ui.Run(delegate
            {
                Pay_OutApplyBill oBill = new Pay_OutApplyBill();
                oBill.Show();
                Bills.Pump(1500);
                Ui.Messages.Clear();
                // Saving the empty form must be refused with a message about a missing choice. The
                // same form is then filled and passed to Fun_Save, whose Show on an already shown
                // form opens nothing new.
                Bills.Click(oBill, "bc");
                Assert.Contains(Ui.Messages, m => m.Contains("没有选择"));
                string sNo = Bills.Fun_Save(oBill, delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHMangerID", "张三", "1");
                    Bills.Sub_F7(f, 0, Pay_OutApplyBill.HEmpNumberCol, "E002");
                    Bills.Sub_F7(f, 1, Pay_OutApplyBill.HEmpNumberCol, "E003");
                    Bills.Sub_Line(f, 1, Pay_OutApplyBill.HBTimesCol, "08:00", Pay_OutApplyBill.HETimesCol, "11:00");
                    Sub_EnterOnCheckBox(f, Pay_OutApplyBill.HRestFlagCol);
                });
                //出司、回司：在列表中给第一行盖出门、进门时间
                Ui.Messages.Clear();
                // The same list job opened under two statuses offers different buttons: "cm"
                // stamps the out time and "jm" stamps the in time on the filtered row, and each is
                // confirmed by its success message below.
                Form oOut = Bills.Fun_Open("Pay_OutApplyBillList", "出司", " and 单据号='" + sNo + "'");
                Bills.Click(oOut, "cm");
                oOut.Close();
                Form oIn = Bills.Fun_Open("Pay_OutApplyBillList", "回司", " and 单据号='" + sNo + "'");
                Bills.Click(oIn, "jm");
                oIn.Close();
                Assert.Contains(Ui.Messages, m => m.Contains("修改出门时间成功"));
                Assert.Contains(Ui.Messages, m => m.Contains("修改进门时间成功"));
                Bills.Sub_ReopenCheck("Pay_OutApplyBillList", "Pay_OutApplyBill", sNo, delegate (Form d)
                {
                    Assert.Equal("王五", Bills.Cell(d, 1, Pay_OutApplyBill.HEmpNameCol));
                    // Row 1 ran from 08:00 to 11:00, so its time column holds 180 minutes.
                    Assert.Equal(180, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_OutApplyBill.HTimesCol)));
                });
                //从列表打开另一张删除，关掉单据后列表问是否刷新
                string sNo2 = Bills.Fun_Save(new Pay_OutApplyBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHMangerID", "张三", "1");
                    Bills.Sub_F7(f, 0, Pay_OutApplyBill.HEmpNumberCol, "E002");
                });
                Bills.Sub_DeleteFromList("Pay_OutApplyBillList", "列表", "Pay_OutApplyBill", sNo2);
            });
        }

        [Fact]
        public void OutForComApplyBillSavesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_OutForComApplyBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHMangerID", "张三", "1");
                    // The address is plain text, so it takes a null tag.
                    Bills.Pick(f, "txtHAddress", "客户厂", null);
                    Bills.Sub_F7(f, 0, Pay_OutForComApplyBill.HEmpNumberCol, "E002");
                    Bills.Sub_Type(f, 0, Pay_OutForComApplyBill.HRelTimesCol, "4");
                    Bills.Sub_F7(f, 1, Pay_OutForComApplyBill.HEmpNumberCol, "E003");
                    Bills.Sub_Type(f, 1, Pay_OutForComApplyBill.HRelTimesCol, "5");
                });
                Bills.Sub_ReopenCheck("Pay_OutForComApplyBillList", "Pay_OutForComApplyBill", sNo, delegate (Form d)
                {
                    Assert.Equal("客户厂", Bills.F<TextBox>(d, "txtHAddress").Text);
                    Assert.Equal("王五", Bills.Cell(d, 1, Pay_OutForComApplyBill.HEmpNameCol));
                    // The reopened bill must keep the typed address, row 1's employee and its 5
                    // hours.
                    Assert.Equal(5, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_OutForComApplyBill.HRelTimesCol)));
                });
            });
        }

        [Fact]
        public void OverApplyBillSavesReopensAndChecks()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_OverApplyBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHMangerID", "张三", "1");
                    Bills.Sub_F7(f, 0, Pay_OverApplyBill.HEmpNumberCol, "E002");
                    //18:00 到 20:30 加班 150 分钟，减午休 30 分钟实际 120 分钟
                    Bills.Sub_Line(f, 0, Pay_OverApplyBill.HBTimesCol, "18:00", Pay_OverApplyBill.HETimesCol, "20:30");
                    Bills.Sub_Type(f, 0, Pay_OverApplyBill.HRestTimesCol, "30");
                    Assert.Equal(150, Pub_Class.ClsPub.isDoule(Bills.Cell(f, 0, Pay_OverApplyBill.HTimesCol)));
                    Assert.Equal(120, Pub_Class.ClsPub.isDoule(Bills.Cell(f, 0, Pay_OverApplyBill.HRelTimesCol)));
                    Bills.Sub_F7(f, 1, Pay_OverApplyBill.HEmpNumberCol, "E003");
                    Bills.Sub_Line(f, 1, Pay_OverApplyBill.HBTimesCol, "18:00", Pay_OverApplyBill.HETimesCol, "21:00");
                    Sub_EnterOnCheckBox(f, Pay_OverApplyBill.HRestFlagCol);
                });
                Bills.Sub_ReopenCheck("Pay_OverApplyBillList", "Pay_OverApplyBill", sNo, delegate (Form d)
                {
                    // After reopening, the supervisor and both rows' minutes must survive; row 1
                    // ran from 18:00 to 21:00 with no rest entered, which gives 180.
                    Assert.Equal("张三", Bills.F<TextBox>(d, "txtHMangerID").Text);
                    Assert.Equal(150, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 0, Pay_OverApplyBill.HTimesCol)));
                    Assert.Equal(120, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 0, Pay_OverApplyBill.HRelTimesCol)));
                    Assert.Equal(180, Pub_Class.ClsPub.isDoule(Bills.Cell(d, 1, Pay_OverApplyBill.HTimesCol)));
                });
                //从列表打开另一张删除，关掉单据后列表问是否刷新
                string sNo2 = Bills.Fun_Save(new Pay_OverApplyBill(), delegate (Form f)
                {
                    Sub_Head(f);
                    Bills.Pick(f, "txtHMangerID", "张三", "1");
                    Bills.Sub_F7(f, 0, Pay_OverApplyBill.HEmpNumberCol, "E002");
                    Bills.Sub_Line(f, 0, Pay_OverApplyBill.HBTimesCol, "18:00", Pay_OverApplyBill.HETimesCol, "20:30");
                });
                Bills.Sub_DeleteFromList("Pay_OverApplyBillList", "", "Pay_OverApplyBill", sNo2);
            });
        }

        [Fact]
        public void CarOutApplyBillSavesReopensByLastAndChecks()
        {
            Ui.Run(delegate
            {
                // The car bill is opened as a menu job instead of being constructed, and it is
                // filled only through header boxes.
                Form oBill = Bills.Fun_Open("Pay_CarOutApplyBill", "", null);
                Bills.Pick(oBill, "txtHEmpID", "张三", "1");
                Bills.Pick(oBill, "txtHDeptID", "生产部", "1");
                Bills.Pick(oBill, "txtHUseTimes", "3", null);
                string sNo = Bills.F<TextBox>(oBill, "txtHBillNo").Text;
                Bills.Click(oBill, "bc");
                Assert.True(Bills.Fun_ID(oBill) > 0, string.Join("|", Ui.Messages));
                // Clicking "sz" then "mz" must show the bill just saved again, identified by the
                // same number and a use-times of 3. After "sh" audits it, the "xg" button must be
                // disabled.
                Bills.Click(oBill, "sz");
                Bills.Click(oBill, "mz");
                Assert.Equal(sNo, Bills.F<TextBox>(oBill, "txtHBillNo").Text);
                Assert.Equal("3", Bills.F<TextBox>(oBill, "txtHUseTimes").Text);
                Bills.Click(oBill, "sh");
                Assert.Equal("admin", Bills.F<Control>(oBill, "txtHChecker").Text);
                Assert.False(Bills.F<ToolStripButton>(oBill, "xg").Enabled);
                oBill.Close();
            });
        }

        [Fact]
        public void EarlyLateErrListFastQueriesByDateOnADayFirstMachine()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_EarlyLateErrBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHEmpID", "王五", "3");
                    Bills.Pick(f, "txtHLateTimes", "1", null);
                });
                Form oList = Bills.Fun_Open("Pay_EarlyLateErrBillList", "", " and 单据号='" + sNo + "'");
                // The thread culture is saved here and restored in finally, which also closes the
                // list even when an assertion throws.
                System.Globalization.CultureInfo oCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                //日在前的短日期格式（13/01/2020）
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                try
                {
                    // Each query sets the bill number and a checked begin date, clears messages
                    // and presses OK. No message may appear, and the row count of the grid's
                    // DataView is returned.
                    Func<DateTime, int> oQuery = delegate (DateTime dBegin)
                    {
                        Bills.F<TextBox>(oList, "txtHBillNo").Text = sNo;
                        DateTimePicker d = Bills.F<DateTimePicker>(oList, "dtpHBDate");
                        d.Checked = true;
                        d.Value = dBegin;
                        Ui.Messages.Clear();
                        Bills.F<Button>(oList, "btnOK").PerformClick();
                        Assert.Empty(Ui.Messages);
                        return ((DataView)Bills.F<DataGridView>(oList, "grdMain").DataSource).Count;
                    };
                    // Under en-GB the begin date is written 13/01/…, and 13 can only be read as a
                    // day. So 1 row for a begin date last year, 0 for next year, and no message in
                    // either case show that the date reached the query day first.
                    Assert.Equal(1, oQuery(new DateTime(DateTime.Today.Year - 1, 1, 13)));
                    Assert.Equal(0, oQuery(new DateTime(DateTime.Today.Year + 1, 1, 13)));
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = oCulture;
                    oList.Close();
                }
            });
        }

        [Fact]
        public void ErrWorkTimesRequestDeletedInItsBillLeavesTheRefreshedList()
        {
            Ui.Run(delegate
            {
                string sNo = Bills.Fun_Save(new Pay_ErrWorkTimesRequestBill(), delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHEmpID", "张三", "1");
                    Bills.Pick(f, "txtHTime", "2", null);
                });
                // The list filtered to this bill must show exactly one row before the delete.
                Form oList = Bills.Fun_Open("Pay_ErrWorkTimesRequestBillList", "", " and 单据号='" + sNo + "'");
                DataGridView g = Bills.F<DataGridView>(oList, "grdMain");
                Assert.Equal(1, g.Rows.Count);
                // With bRefresh true, the list's refresh question is answered OK. The row count is
                // taken after a pump and before Close, and then the database must hold no header
                // row with that bill number.
                Bills.Sub_DeleteInBill(oList, "Pay_ErrWorkTimesRequestBill", sNo, true);
                Bills.Pump(1500);
                int iRows = g.Rows.Count;
                oList.Close();
                Assert.Equal(0, Bills.Fun_Sql("select HInterID from Pay_ErrWorkTimesRequestBillMain where HBillNo=@no", new SqlParameter("@no", sNo)).Rows.Count);
                Assert.Equal(0, iRows);
            });
        }

        [Fact]
        public void ErrWorkTimesRequestIsDispatchedAndDispatchReopensChecks()
        {
            Ui.Run(delegate
            {
                // Every request uses the same department, employee and 6 hours.
                Action<Form> oReq = delegate (Form f)
                {
                    Bills.Pick(f, "txtHDeptID", "生产部", "1");
                    Bills.Pick(f, "txtHEmpID", "张三", "1");
                    Bills.Pick(f, "txtHTime", "6", null);
                };
                //选单选两张申请：表头取最后一张（sReq）
                string sReq0 = Bills.Fun_Save(new Pay_ErrWorkTimesRequestBill(), oReq);
                string sReq = Bills.Fun_Save(new Pay_ErrWorkTimesRequestBill(), oReq);
                Bills.Sub_ReopenCheck("Pay_ErrWorkTimesRequestBillList", "Pay_ErrWorkTimesRequestBill", sReq, delegate (Form d)
                {
                    Assert.Equal("6", Bills.F<TextBox>(d, "txtHTime").Text);
                });
                //选单选中单据号在 aReq 里的申请，填表头，第一行派 E002
                Action<Form, string[]> oSend = delegate (Form f, string[] aReq)
                {
                    // The handler selects only the rows whose bill-number cell is in aReq and
                    // returns OK. It is registered before cmdSourceBillNo is clicked, because that
                    // click shows frmBillSelect.
                    Ui.OnDialog("frmBillSelect", delegate (Form d)
                    {
                        DataGridView g = ((DAL.frmBillSelect)d).grd;
                        g.ClearSelection();
                        foreach (DataGridViewRow r in g.Rows)
                        {
                            r.Selected = Array.IndexOf(aReq, r.Cells["单据号"].Value.ToString()) >= 0;
                        }
                        d.DialogResult = DialogResult.OK;
                    });
                    // The source bill type is set before the button is clicked. Afterwards the
                    // remaining header boxes are picked, and row 0 gets E002 and work type X01
                    // through F7.
                    Bills.F<ComboBox>(f, "cmbHSourceBillType").Text = "异常工时申请单";
                    Bills.F<Button>(f, "cmdSourceBillNo").PerformClick();
                    Bills.Pick(f, "txtHGroupID", "装配一组", "1");
                    Bills.Pick(f, "txtHWorkShopEmp", "admin", null);
                    Bills.Pick(f, "txtHPlanMan", "admin", null);
                    Bills.Pick(f, "txtHWorkTypeID", "返工", "1");
                    Bills.Sub_F7(f, 0, Pay_ErrWorkTimesSendBill.HEmpNumberCol, "E002");
                    Bills.Sub_F7(f, 0, Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol, "X01");
                };
                string sNo = Bills.Fun_Save(new Pay_ErrWorkTimesSendBill(), delegate (Form f)
                {
                    oSend(f, new[] { sReq0, sReq });
                    Assert.Equal(sReq, Bills.F<TextBox>(f, "txtHSourceBillNo").Text);
                    //主管框输入职员代码后回车，带出职员
                    TextBox oMan = Bills.F<TextBox>(f, "txtHMangerID");
                    // Typing the code E005 and raising KeyDown with Enter makes the bill fill the
                    // supervisor box; the reopen check below expects a name in place of the code.
                    oMan.Text = "E005";
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oMan, new object[] { new KeyEventArgs(Keys.Enter) });
                    Bills.Sub_F7(f, 1, Pay_ErrWorkTimesSendBill.HEmpNumberCol, "E003");
                    Bills.Sub_F7(f, 1, Pay_ErrWorkTimesSendBill.HWorkTypeNumberCol, "X01");
                });
                Bills.Sub_ReopenCheck("Pay_ErrWorkTimesSendBillList", "Pay_ErrWorkTimesSendBill", sNo, delegate (Form d)
                {
                    // The reopened dispatch must keep the last selected request as its source, the
                    // supervisor's name, and row 1's employee code with the work-type name looked
                    // up for X01.
                    Assert.Equal(sReq, Bills.F<TextBox>(d, "txtHSourceBillNo").Text);
                    Assert.Equal("钱七", Bills.F<TextBox>(d, "txtHMangerID").Text);
                    Assert.Equal("E003", Bills.Cell(d, 1, Pay_ErrWorkTimesSendBill.HEmpNumberCol));
                    Assert.Equal("返工", Bills.Cell(d, 1, Pay_ErrWorkTimesSendBill.HWorkTypeNameCol));
                });
                //从列表打开另一张删除，关掉单据后列表问是否刷新
                string sReq2 = Bills.Fun_Save(new Pay_ErrWorkTimesRequestBill(), oReq);
                // A fresh request, sReq2, feeds a second dispatch bill, and that second dispatch
                // is the one deleted through its list.
                string sNo2 = Bills.Fun_Save(new Pay_ErrWorkTimesSendBill(), f => oSend(f, new[] { sReq2 }));
                Bills.Sub_DeleteFromList("Pay_ErrWorkTimesSendBillList", "", "Pay_ErrWorkTimesSendBill", sNo2);
            });
        }
    }
}
