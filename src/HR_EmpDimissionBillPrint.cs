/*
 * Prints and previews the bill through a grproLib report built from a template chosen in the
 * shared template dialog, which is keyed by ModName and ModCaption. Preview and print each build a
 * fresh report from the chosen file only when the dialog returns OK; the settings button just
 * opens the dialog.
 */
using System;
using System.Windows.Forms;
using DBUtility;
using Model;
using Pub_Class;
#region 说明
/*
日    期: 2011年5月9日
模块名称: 离职申请打印
 */
#endregion
namespace PayM
{
    public partial class HR_EmpDimissionBill : Form
    {
        #region 页面公共方法

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oForm = new BLL.Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == Pub_Class.ClsPub.Enum_OKTag.Ok)
            {

                Sub_SetReport(oForm.sOpenTmp);

                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {

            // Fills the report's 单据号 and 日期 fields from the header; the date comes from
            // DateTime.ToString in the current culture's format.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();

        }
        /// <summary>
        /// Supplies no records, so this handler gives the report no detail rows.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {


        }

        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oForm = new BLL.Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();

        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oForm = new BLL.Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == Pub_Class.ClsPub.Enum_OKTag.Ok)
            {

                Sub_SetReport(oForm.sOpenTmp);

                Report.Print(true);
            }
        }

        /// <summary>
        /// 按所选模板建立报表，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // Creates a new report object per call, so the handlers hooked here never pile up on
            // an earlier instance.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
    }
}
