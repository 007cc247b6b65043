/*
 * Prints a contract book bill with two lines, then its list, and checks the text each print writes
 * under the application's Print folder.
 */
namespace PayM.Tests
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class PrintTests
    {
        /// <summary>打印：模板选择框确定后，取 Print/ 下新写出的文本</summary>
        private static string Fun_Print(Form f)
        {
            // BeginInvoke defers the OK click until the template dialog's own message loop runs
            // it.
            Ui.OnDialog("Gy_OpenTmp", d => d.BeginInvoke(new MethodInvoker(delegate { ((Button)d.AcceptButton).PerformClick(); })));
            // The cutoff is set one second before the click, so a file stamped in the same second
            // as the print still counts as new.
            DateTime t = DateTime.Now.AddSeconds(-1);
            Bills.Click(f, "dy");
            Bills.Pump(500);
            // The first file in the folder whose write time is at or after the cutoff is returned
            // as the print output.
            foreach (FileInfo o in new DirectoryInfo(Path.Combine(Pub_Class.ClsPub.AppPath, "Print")).GetFiles())
            {
                if (o.LastWriteTime >= t)
                {
                    return File.ReadAllText(o.FullName);
                }
            }
            // Thrown when no file in Print was written since the cutoff.
            throw new Exception("没有打印输出");
        }

        [Fact]
        public void BillPrintsItsHeaderAndLinesInOrderAndItsListPrintsItsRows()
        {
            Ui.Run(delegate
            {
                HR_ContractBookBill oBill = new HR_ContractBookBill();
                oBill.Show();
                Bills.Pump(1500);
                Bills.Pick(oBill, "txtHEmpID", "张三", "1");
                Bills.Sub_Line(oBill, 0, HR_ContractBookBill.HContractNoCol, "PR-01", HR_ContractBookBill.HContractCompCol, "本公司");
                Bills.Sub_Line(oBill, 1, HR_ContractBookBill.HContractNoCol, "PR-02", HR_ContractBookBill.HContractCompCol, "本公司");
                string sNo = Bills.F<TextBox>(oBill, "txtHBillNo").Text;
                Bills.Click(oBill, "bc");
                string sText = Fun_Print(oBill);
                // The header must carry the bill number.
                Assert.Contains(sNo, sText);
                // Requires PR-01 to appear after the first character and before PR-02. For
                // example, if PR-02 is at index 80, PR-01 must lie between 1 and 79, so the lines
                // print in entry order.
                Assert.InRange(sText.IndexOf("PR-01"), 1, sText.IndexOf("PR-02") - 1);
                oBill.Close();
                Form oList = Bills.Fun_Open("HR_ContractBookBillList", "", " and 单据号='" + sNo + "'");
                sText = Fun_Print(oList);
                // Splitting on the bill number gives one more piece than there are occurrences. A
                // result of 2 means the number appears twice in the list printout.
                Assert.Equal(2, sText.Split(new string[] { sNo }, StringSplitOptions.None).Length - 1);
            });
        }
    }
}
