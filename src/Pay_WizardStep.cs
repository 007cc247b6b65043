/*
 * Provides a base form for one wizard step, with an info label on top and a bottom panel holding
 * previous, next and exit buttons. Each button records its code 1, 2 or 3 in HCode and hides the
 * step, and the caller picks the next step from HCode. Next first calls the overridable Fun_Next,
 * and Sub_Showing runs each time the step becomes visible. Subclasses lay out controls in rows
 * through Fun_Add, which advances the shared HTop counter, so the order of calls fixes the layout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace PayM
{
    /// <summary>
    /// 向导的一步。上一步、下一步、退出把 HCode 设为 1、2、3 并隐藏本步，调用的列表按 HCode 走到上一步、
    /// 下一步或结束；窗体只隐藏不释放，再次显示时保留已输入的内容。
    /// </summary>
    public class Pay_WizardStep : Form
    {
        public int HCode;
        protected Label lblHInfo = new Label();
        protected Button button1 = new Button();
        protected Button button2 = new Button();
        protected Button button3 = new Button();
        /// <summary>
        /// Bottom edge of the current row; rows start below the info label, which ends at 64.
        /// </summary>
        private int HTop = 70;

        public Pay_WizardStep(string sCaption, string sInfo)
        {
            this.Text = sCaption;
            this.ClientSize = new Size(480, 320);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            lblHInfo.Location = new Point(20, 16);
            lblHInfo.Size = new Size(440, 48);
            lblHInfo.Text = sInfo;
            this.Controls.Add(lblHInfo);
            Panel panel1 = new Panel();
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Dock = DockStyle.Bottom;
            panel1.Height = 55;
            Sub_AddButton(panel1, button1, "上一步", 160, 1);
            Sub_AddButton(panel1, button2, "下一步", 260, 2);
            Sub_AddButton(panel1, button3, "退出", 380, 3);
            this.Controls.Add(panel1);
        }

        private void Sub_AddButton(Panel panel1, Button oButton, string sText, int iLeft, int iCode)
        {
            oButton.Text = sText;
            oButton.Location = new Point(iLeft, 14);
            oButton.Size = new Size(70, 25);
            // The lambda captures iCode, so each button keeps its own code.
            oButton.Click += delegate
            {
                // 下一步先做本步的事，做不成就留在本步
                if (iCode == 2 && Fun_Next() == false)
                {
                    return;
                }
                // A refused next step never reaches here, so HCode keeps its earlier value and the
                // form stays visible.
                HCode = iCode;
                this.Hide();
            };
            panel1.Controls.Add(oButton);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // 用窗口的关闭按钮关掉本步时结束向导
            if (this.Visible)
            {
                // Set before Sub_Showing and the base call, so VisibleChanged handlers already see
                // 3 and the updated text.
                HCode = 3;
                Sub_Showing();
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// 每次显示前调用（第4步在这里列出要做的事）
        /// </summary>
        protected virtual void Sub_Showing()
        {
        }

        /// <summary>
        /// 点下一步时调用，返回 false 留在本步
        /// </summary>
        protected virtual bool Fun_Next()
        {
            return true;
        }

        /// <summary>
        /// 在下一行加一个控件，iLeft 为 0 时另起一行
        /// </summary>
        protected T Fun_Add<T>(T oControl, string sText, int iLeft, int iWidth) where T : Control
        {
            // A zero left edge starts a row: HTop 70 becomes 100 and the control goes at (40, 70).
            // A following call with left 90 stays on that row at y 70.
            if (iLeft == 0)
            {
                HTop = HTop + 30;
                iLeft = 40;
            }
            oControl.Text = sText;
            oControl.Location = new Point(iLeft, HTop - 30);
            oControl.Size = new Size(iWidth, 22);
            this.Controls.Add(oControl);
            return oControl;
        }

        /// <summary>
        /// 范围页：全部、从 A 到 B、单个
        /// </summary>
        protected void Sub_AddRange(string sWhat, out RadioButton rbAll, out RadioButton rbAToB, out TextBox txtB, out TextBox txtE, out TextBox txtOne)
        {
            rbAll = Fun_Add(new RadioButton(), "全部" + sWhat, 0, 200);
            rbAll.Checked = true;
            rbAToB = Fun_Add(new RadioButton(), sWhat + "范围（代码）", 0, 200);
            // Moving HTop on without a zero left edge puts the next controls on a new row,
            // indented at 60 instead of 40.
            HTop = HTop + 30;
            txtB = Fun_Add(new TextBox(), "", 60, 120);
            Fun_Add(new Label(), "至", 190, 24);
            txtE = Fun_Add(new TextBox(), "", 220, 120);
            // This radio button is not returned, so choosing it shows up as neither rbAll nor
            // rbAToB being checked. All three sit in the form itself, which makes them one
            // exclusive group.
            Fun_Add(new RadioButton(), "单个" + sWhat + "（代码）", 0, 200);
            HTop = HTop + 30;
            txtOne = Fun_Add(new TextBox(), "", 60, 120);
        }

        /// <summary>
        /// 年、月两个下拉框（年份由调用的列表加入）
        /// </summary>
        protected void Sub_AddPeriod(out ComboBox cmbHYear, out ComboBox cmbHPeriod)
        {
            Fun_Add(new Label(), "年份", 0, 40);
            // Year items are not added here, so the list stays empty until the caller fills it.
            cmbHYear = Fun_Add(new ComboBox(), "", 90, 80);
            Fun_Add(new Label(), "月份", 200, 40);
            cmbHPeriod = Fun_Add(new ComboBox(), "", 250, 60);
            for (int i = 1; i <= 12; i++)
            {
                cmbHPeriod.Items.Add(i.ToString());
            }
        }
    }

    /// <summary>
    /// 选部门范围的一步
    /// </summary>
    public class Pay_WizardDeptStep : Pay_WizardStep
    {
        public RadioButton rbHDeptAll;
        public RadioButton rbHDeptAToB;
        public TextBox txtHBDeptID;
        public TextBox txtHEDeptID;
        public TextBox txtHDeptID;

        public Pay_WizardDeptStep(string sCaption) : base(sCaption, "请选择部门：")
        {
            // Creates the three range choices in order, with "all departments" checked first.
            Sub_AddRange("部门", out rbHDeptAll, out rbHDeptAToB, out txtHBDeptID, out txtHEDeptID, out txtHDeptID);
        }
    }

    /// <summary>
    /// 确认并执行的一步：按年月、部门范围（HDeptType 0 全部、1 从 HBDeptNumber 到 HEDeptNumber、2 HBDeptNumber 一个）
    /// 和方式 HSetType 做本向导的事
    /// </summary>
    public class Pay_WizardDeptRunStep : Pay_WizardStep
    {
        public int HYear;
        public int HPeriod;
        public string HBDeptNumber = "";
        public string HEDeptNumber = "";
        public int HDeptType;
        public int HSetType;
        private string HWhat;

        public Pay_WizardDeptRunStep(string sCaption, string sWhat) : base(sCaption, "")
        {
            HWhat = sWhat;
            // Makes the label taller so the blank lines of the summary fit.
            lblHInfo.Height = 200;
        }

        protected override void Sub_Showing()
        {
            string sDept = "全部部门";
            // Any type other than 1 or 2 is shown as all departments, which matches what
            // Fun_DeptWhere does.
            if (HDeptType == 1)
            {
                sDept = "部门 " + HBDeptNumber + " 至 " + HEDeptNumber;
            }
            else if (HDeptType == 2)
            {
                sDept = "部门 " + HBDeptNumber;
            }
            lblHInfo.Text = "将" + HWhat + "：\r\n\r\n" + HYear.ToString() + " 年 " + HPeriod.ToString() + " 月，" + sDept + "。\r\n\r\n点【下一步】开始。";
        }

        /// <summary>
        /// 部门表 Gy_Department 的条件，值在 Fun_Paras 里
        /// </summary>
        protected string Fun_DeptWhere()
        {
            if (HDeptType == 1)
            {
                return "HNumber>=@HBDeptNumber and HNumber<=@HEDeptNumber";
            }
            if (HDeptType == 2)
            {
                return "HNumber=@HBDeptNumber";
            }
            // Any other type, 0 included, matches every row.
            return "1=1";
        }

        protected SqlParameter[] Fun_Paras()
        {
            // A new array is built on each call with all seven values, even those the current
            // department type does not use.
            return new SqlParameter[] { new SqlParameter("@HYear", HYear), new SqlParameter("@HPeriod", HPeriod),
                new SqlParameter("@HBDeptNumber", HBDeptNumber), new SqlParameter("@HEDeptNumber", HEDeptNumber),
                new SqlParameter("@HDeptType", HDeptType), new SqlParameter("@HSetType", HSetType),
                new SqlParameter("@HMaker", Pub_Class.ClsPub.CurUserName) };
        }

        /// <summary>
        /// 执行做这件事的过程
        /// </summary>
        protected bool Fun_RunProc(string sProc)
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            // The procedure receives the seven values by position, in the order written here.
            DataSet ds = oCN.RunProcReturn("exec " + sProc + " @HYear,@HPeriod,@HBDeptNumber,@HEDeptNumber,@HDeptType,@HSetType,@HMaker", sProc, Fun_Paras());
            if (ds == null)
            {
                MessageBox.Show("执行失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                // Returning false makes the next step refuse, so the wizard stays on the
                // confirmation step.
                return false;
            }
            return true;
        }
    }
}
