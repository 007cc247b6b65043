// Plain stand-in for the Grid++Report engine (a Windows COM renderer that can't be had here), shared by
// gregn6Lib and grproLib. It raises the engine's events in the engine's order: FetchRecord once per run,
// and BeforePostRecord inside each Recordset.Post(), before the record is kept (once for an empty record
// set, see Fun_Render). Print writes a plain-text rendering to the output folder's Print/; PrintPreview
// shows the same text in a plain window.
namespace GridppReportStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public abstract class ReportEngine
    {
        private string sTemplate = "";
        private readonly List<string> HeaderNames = new List<string>();
        private readonly List<string> DetailNames = new List<string>();
        private readonly List<Dictionary<string, string>> Records = new List<Dictionary<string, string>>();
        private readonly Dictionary<string, string> Header = new Dictionary<string, string>();
        private Dictionary<string, string> oEditing;
        private bool bPosting;

        public GRDetailGrid DetailGrid { get; private set; }

        protected ReportEngine()
        {
            DetailGrid = new GRDetailGrid(this);
        }

        protected abstract void OnFetchRecord();
        protected abstract void OnBeforePostRecord();

        /// <summary>
        /// The template is only named in the rendering: the placeholder .grf files hold no layout.
        /// </summary>
        public bool LoadFromFile(string FileName)
        {
            sTemplate = FileName ?? "";
            return File.Exists(sTemplate);
        }

        public GRField FieldByName(string Name)
        {
            return new GRField(this, Name);
        }

        public void Print(bool ShowPrintDialog)
        {
            string sText = Fun_Render();
            string sDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            Directory.CreateDirectory(sDir);
            string sFile = Path.GetFileNameWithoutExtension(sTemplate) + "-" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
            File.WriteAllText(Path.Combine(sDir, sFile), sText, Encoding.UTF8);
        }

        public void PrintPreview(bool ShowModal)
        {
            Form oFrm = new Form();
            oFrm.Text = "打印预览 - " + Path.GetFileName(sTemplate);
            oFrm.Size = new Size(800, 600);
            oFrm.StartPosition = FormStartPosition.CenterScreen;
            TextBox txtText = new TextBox();
            txtText.Multiline = true;
            txtText.ReadOnly = true;
            txtText.WordWrap = false;
            txtText.ScrollBars = ScrollBars.Both;
            txtText.Dock = DockStyle.Fill;
            txtText.Text = Fun_Render();
            oFrm.Controls.Add(txtText);
            if (ShowModal)
            {
                oFrm.ShowDialog();
                oFrm.Dispose();
            }
            else
            {
                oFrm.Show();
            }
        }

        /// <summary>
        /// Runs the report: FetchRecord fills the record set, then the text is laid out as the template
        /// name, one "name: value" line per field set in BeforePostRecord, and the fields the records were
        /// filled with as a tab-separated caption line and one line per record. A FetchRecord that posts
        /// nothing stands for a template that fetches its own data: one empty record is posted, so
        /// BeforePostRecord still sets the header.
        /// </summary>
        private string Fun_Render()
        {
            HeaderNames.Clear();
            DetailNames.Clear();
            Records.Clear();
            Header.Clear();
            oEditing = null;
            OnFetchRecord();
            if (Records.Count == 0)
            {
                Sub_Append();
                Sub_Post();
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("模板: ").Append(Path.GetFileName(sTemplate)).Append("\r\n");
            foreach (string sName in HeaderNames)
            {
                sb.Append(sName).Append(": ").Append(Header[sName]).Append("\r\n");
            }
            sb.Append("\r\n").Append(string.Join("\t", DetailNames)).Append("\r\n");
            foreach (Dictionary<string, string> oRecord in Records)
            {
                List<string> oValues = new List<string>();
                foreach (string sName in DetailNames)
                {
                    oValues.Add(Fun_Value(oRecord, sName));
                }
                sb.Append(string.Join("\t", oValues)).Append("\r\n");
            }
            return sb.ToString();
        }

        private static string Fun_Value(Dictionary<string, string> oRecord, string sName)
        {
            string sValue;
            return oRecord.TryGetValue(sName, out sValue) ? sValue : "";
        }

        internal void Sub_Append()
        {
            oEditing = new Dictionary<string, string>();
        }

        internal void Sub_Post()
        {
            if (oEditing == null) return;
            bPosting = true;
            OnBeforePostRecord();
            bPosting = false;
            Records.Add(oEditing);
            oEditing = null;
        }

        /// <summary>
        /// A field exists once it is set (the placeholder templates define none). A value set in
        /// BeforePostRecord goes to the header (the same for every record), so it leaves a record's own
        /// field of that name as filled.
        /// </summary>
        internal void Sub_SetValue(string sName, string sValue)
        {
            if (oEditing == null) return;
            List<string> oNames = bPosting ? HeaderNames : DetailNames;
            if (!oNames.Contains(sName)) oNames.Add(sName);
            if (bPosting) Header[sName] = sValue ?? "";
            else oEditing[sName] = sValue ?? "";
        }
    }

    public class GRField
    {
        private readonly ReportEngine oReport;
        private readonly string sName;

        internal GRField(ReportEngine oReport, string sName)
        {
            this.oReport = oReport;
            this.sName = sName;
        }

        public string AsString
        {
            set { oReport.Sub_SetValue(sName, value); }
        }
    }

    public class GRDetailGrid
    {
        public GRRecordset Recordset { get; private set; }

        internal GRDetailGrid(ReportEngine oReport)
        {
            Recordset = new GRRecordset(oReport);
        }
    }

    public class GRRecordset
    {
        private readonly ReportEngine oReport;

        internal GRRecordset(ReportEngine oReport)
        {
            this.oReport = oReport;
        }

        public void Append()
        {
            oReport.Sub_Append();
        }

        public void Post()
        {
            oReport.Sub_Post();
        }
    }
}
