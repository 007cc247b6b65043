namespace Pub_Control
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the query-condition dialogs: SqlStr is the query the dialog builds ("" = nothing chosen),
    /// txtFrozenCol the number of frozen columns, cmbHComplete the completion state chosen. The derived
    /// dialog lays the two controls out.
    /// </summary>
    public class frmBillQueryCondition_Base : Form
    {
        public string SqlStr = "";
        public TextBox txtFrozenCol = new TextBox();
        public ComboBox cmbHComplete = new ComboBox();

        public frmBillQueryCondition_Base()
        {
            Controls.Add(txtFrozenCol);
            Controls.Add(cmbHComplete);
        }
    }
}
