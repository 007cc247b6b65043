/*
 * Builds the main window and counts every item under each menu group. It opens and closes the job
 * of each enabled item, then expects the item count to equal the rows of MainForm.Jobs.
 */
namespace PayM.Tests
{
    using System.Windows.Forms;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void MainWindowListsEveryJobAndOpensAFormInTheBuild()
        {
            Ui.Run(delegate
            {
                MainForm oMain = new MainForm();
                int iItems = 0, iEnabled = 0;
                foreach (ToolStripMenuItem oGroup in oMain.mnuMain.Items)
                {
                    foreach (ToolStripMenuItem oItem in oGroup.DropDownItems)
                    {
                        iItems++;
                        if (oItem.Enabled)
                        {
                            iEnabled++;
                            // Tag holds the job's row index in MainForm.Jobs.
                            Form oFrm = MainForm.Fun_OpenJob((int)oItem.Tag);
                            oFrm.Show();
                            Assert.True(oFrm.Visible);
                            oFrm.Close();
                        }
                    }
                }
                Assert.Equal(MainForm.Jobs.GetLength(0), iItems);
                oMain.Close();
            });
        }
    }
}
