using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 异常工时派工单变更：改写派工单 iHInterID 各行的开始、结束时间
    /// </summary>
    public class FrmChangeDate : Form
    {
        public long iHInterID = 0;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpHBTimes;
        private DateTimePicker dtpHETimes;
        private Button cmdOK;
        private Button cmdCancel;

        public FrmChangeDate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpHBTimes = new DateTimePicker();
            this.dtpHETimes = new DateTimePicker();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "开始时间";
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "结束时间";
            this.dtpHBTimes.Location = new System.Drawing.Point(85, 15);
            this.dtpHBTimes.Size = new System.Drawing.Size(180, 21);
            this.dtpHBTimes.Format = DateTimePickerFormat.Custom;
            this.dtpHBTimes.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpHETimes.Location = new System.Drawing.Point(85, 45);
            this.dtpHETimes.Size = new System.Drawing.Size(180, 21);
            this.dtpHETimes.Format = DateTimePickerFormat.Custom;
            this.dtpHETimes.CustomFormat = "yyyy-MM-dd HH:mm";
            this.cmdOK.Location = new System.Drawing.Point(109, 80);
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.Text = "确定";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(190, 80);
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.Text = "取消";
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(280, 118);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpHBTimes);
            this.Controls.Add(this.dtpHETimes);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.CancelButton = this.cmdCancel;
            this.Name = "FrmChangeDate";
            this.Text = "变更";
            this.Load += new EventHandler(this.FrmChangeDate_Load);
        }

        private void FrmChangeDate_Load(object sender, EventArgs e)
        {
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select min(HBTimes) HBTimes, max(HETimes) HETimes from Pay_ErrWorkTimesSendBillSub where HInterID=@HInterID",
                "Pay_ErrWorkTimesSendBillSub", new SqlParameter("@HInterID", iHInterID));
            if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["HBTimes"] != DBNull.Value)
            {
                dtpHBTimes.Value = Pub_Class.ClsPub.isDate(ds.Tables[0].Rows[0]["HBTimes"]);
                dtpHETimes.Value = Pub_Class.ClsPub.isDate(ds.Tables[0].Rows[0]["HETimes"]);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                new SQLHelper.ClsCN().RunProc("update Pay_ErrWorkTimesSendBillSub set HBTimes=@HBTimes,HETimes=@HETimes where HInterID=@HInterID",
                    new SqlParameter("@HBTimes", dtpHBTimes.Value), new SqlParameter("@HETimes", dtpHETimes.Value), new SqlParameter("@HInterID", iHInterID));
            }
            catch (Exception ex)
            {
                MessageBox.Show("变更失败!原因:" + ex.Message, "提示");
                return;
            }
            MessageBox.Show("变更完毕!", "提示");
            this.Close();
        }
    }
}
