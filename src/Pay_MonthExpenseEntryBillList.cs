/*
 * A WinForms list window that queries a database view of monthly expense entries into grdMain,
 * sums chosen columns into grdSum and prints one report per document. timer1 is enabled by the
 * designer, so its first tick after the window opens runs initGrid and Display. Display builds the
 * SQL from the condition form's SqlStr or from sDlgWhere, binds the result, and then refreshes the
 * counters and totals. For printing, Sub_SetReport loads a template, yl_Click walks the rows and
 * previews once per document id, and ReportBeforePostRecord fills the report fields from the rows
 * whose HMainID equals HMainID_New. The import button steps through five wizard dialogs.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SQLHelper;
using Pub_Class;
using DBUtility;
using DAL;
using BLL;
using gregn6Lib;
using ClsPub = Pub_Class.ClsPub;
namespace PayM
{
    public partial class Pay_MonthExpenseEntryBillList : System.Windows.Forms.Form
    {
        /// <summary>
        /// This view is both the query source in Display and the view name passed to the condition
        /// dialog.
        /// </summary>
        const string ViewName = "h_v_Pay_MonthExpenseEntryBillList";
        const string ModCaption = "消费金额列表";
        /// <summary>
        /// Passed to Gy_OpenTmp as sBillName when a print template is chosen.
        /// </summary>
        public const string ModName = "1814";
        public const string ModRightName = "CB_ItemMoneyBill";
        public const string ModRightNameEdit = "CB_ItemMoneyBill_Edit";
        public const string ModRightNameCheck = "CB_ItemMoneyBill_Check";
        public const string ModRightNameClose = "CB_ItemMoneyBill_Close";
        public const string ModRightNameDelete = "CB_ItemMoneyBill_Delete";
        public const string ModRightNameMoney = "CB_ItemMoneyBill_Money";
        public const string ModRightNameQty = "CB_ItemMoneyBill_Qty";
        #region 窗体组件
    public  frmBillQueryCondition_New frmCondition;
        private GridppReport Report;
        /// <summary>
        /// When non-empty, Display queries the view directly and appends this text after "Where
        /// 1=1", so it has to start with its own " and ".
        /// </summary>
        public string sDlgWhere="";
        private DAL.ClsCB_ItemMoneyBill oBill = new DAL.ClsCB_ItemMoneyBill();
        private Panel pPic;
        private Label lblCaption;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton cx;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        public Timer timer1;
        private ToolStripButton sx;
        private ToolStripButton dj;
        private ToolStripButton xz;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        private Timer timer2;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private DataGridView grdMain;
        private Panel panel1;
        private Label lbljl;
        private Label lbldj;
        private DataGridView grdPrint;
        /// <summary>
        /// Linked to grdMain and grdSum in the Load handler; Total depends on that link being made
        /// first.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        private DataGridView grdSum;
        private ToolStripButton dc;
        private ToolStripButton shc;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton set;
        private ToolStripButton dy;
        private ToolStripButton xc;
        private ToolStripButton toolStripButton1;
        /// <summary>
        /// HMainID and HMainID_New are shared between yl_Click and ReportBeforePostRecord;
        /// HMainID_New selects the document whose rows fill the report fields.
        /// </summary>
        public long HMainID = 0;
        public long HMainID_New = 0;
        private System.ComponentModel.IContainer components = null;
        #endregion
        public Pay_MonthExpenseEntryBillList()
        {
            InitializeComponent();
        }
        #region 综合处理程序
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        private void Display()
        {
            ClsCN oCn = new ClsCN();
            DataSet oDataSet;
            string strSql = "";
            string strSqlTemp = "";
            // Sub_SQLWhere fills strSqlTemp by ref with a shared filter fragment, which is then
            // concatenated into both query branches below.
            Xt_BaseBillFun.Sub_SQLWhere(ref strSqlTemp);
            // An empty sDlgWhere means the condition dialog's SQL drives the query, and a blank
            // SqlStr returns without touching the grid.
            if (this.sDlgWhere == "")
            //去掉空条件时 灰色查询界面
            {
            if (this.frmCondition.SqlStr.Trim().Length == 0)
                return;
                // The ORDER BY needs the result set to contain 年 and 月 columns.
                strSql = this.frmCondition.SqlStr + strSqlTemp + " order by 年,月 ";
            }
            else
            {
                // "Where 1=1" lets strSqlTemp and sDlgWhere each be appended as " and ..."
                // clauses, or be empty, without breaking the syntax.
                strSql = "Select * from " + ViewName + " Where 1=1 " + strSqlTemp + sDlgWhere + " order by  年,月";
            }
            // A null DataSet means the query failed, and the text left in ClsPub.sExeReturnInfo is
            // added to the message below.
            oDataSet = oCn.RunProcReturn(strSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are cleared before rebinding; DisplayGrid refreezes iFrozen
                // columns afterwards.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = oDataSet.Tables[0].DefaultView;
                //防止冻结列后 小计计算不正确 2015-8-20
                string strSql2 = "";
                // GetTotalCols returns column names joined by commas, for example "数量,金额", which
                // splits into two names that oSumGrid will total.
                strSql2 = Gy_BaseFun.GetTotalCols(oDataSet);
                string[] sTotalCols;
                sTotalCols = strSql2.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(sTotalCols);
                // Frozen-column count and completion filter come from frmCondition even in the
                // sDlgWhere branch, so the form must exist, as the Load handler ensures.
                int iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                string sHComplete = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sHComplete, iFrozen);
                // Runs after DisplayGrid so the document count, row count and sums reflect the
                // final grid.
                GraphLine();
                Total();
            }
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Disabling first makes each enabling produce exactly one reload; sx_Click re-enables
            // it to refresh.
            timer1.Enabled = false;
            initGrid();
            Display();
        }
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void sx_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = true;
        }
        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        private void Sub_ShowBill()
        {
        }
        /// <summary>
        /// 功能:返回指定列的列位置
        /// </summary>
        /// <param name="sCol">列名</param>
        /// <returns>列位置</returns>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Pay_MonthExpenseEntryBillList_Load(object sender, System.EventArgs e)
        {
            // Created here so Display and GraphLine can read its controls on the first timer tick,
            // before any query dialog has been shown.
            frmCondition=new frmBillQueryCondition_New();
            //--变更界面标题
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            //--设置小计表格关联
            //--创建小记对象并关联
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }
        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        private void cx_Click(object sender, System.EventArgs e)
        {
            // A fresh dialog each time replaces the previous one, so later refreshes read the
            // settings of the latest query.
            frmCondition=new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // SetCondition resets Tag to "", so only a dialog that set it to "OK" leads to a
            // reload.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
            return;
        }
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
            return;
        }

        #endregion
        private void xz_Click(object sender, System.EventArgs e)
        {
        }
        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
        }
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            timer2.Enabled = false;
        }
        private void bclk_Click(object sender, System.EventArgs e)
        {
            // Saves the current column layout under this form's name; mrlk_Click restores the
            // default layout under the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        private void GraphLine()
        {
            // GraphLine needs the positions of the hmainid and hsubid columns.
            int icHMainID = Fun_GetCol("hmainid");
            int icHSubID = Fun_GetCol("hsubid");
            string sHComplete = frmCondition.cmbHComplete.Text;
            long lMainID = 0;
            // lMainID comes back by ref and is shown as the number of documents; lbljl shows the
            // raw row count.
            Xt_BaseBillFun.GraphLine(grdMain, icHMainID, icHSubID, sHComplete, ref lMainID);
            this.lbldj.Text = "查询出 " + lMainID.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + grdMain.RowCount + " 条记录";
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
        }
        private void Sub_CheckBill()
        {
        }
        private void Sub_AbandonCheck()
        {
        }

        private void qsh_Click(object sender, System.EventArgs e)
        {
        }
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }


        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        private void Total()
        {
            // Skips totalling when the grid has no rows or no columns, such as before the first
            // query.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }

        }

        /// <summary>
        /// Sums are recomputed after each column resize and each mouse-up in a cell, so grdSum
        /// follows the main grid.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // Exports grdMain to Excel, using the window caption as the title.
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog; the chosen template is not used here.
            Gy_OpenTmp cgyTmp = new Gy_OpenTmp();
            cgyTmp.sBillName = ModName;
            cgyTmp.sBillModel = ModCaption;
            cgyTmp.ShowDialog();
        }
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp cgyTmp = new Gy_OpenTmp();
            cgyTmp.sBillName = ModName;
            cgyTmp.sBillModel = ModCaption;
            cgyTmp.ShowDialog();
            // Prints only when the user confirms a template; the fields are filled for rows
            // matching the current HMainID_New, which is 0 until a preview has run.
            if (cgyTmp.OKTag == ClsPub.Enum_OKTag.Yes)
            {
                Sub_SetReport(cgyTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            //获取打印格式
            Gy_OpenTmp cgyTmp = new Gy_OpenTmp();
            cgyTmp.sBillName = ModName;
            cgyTmp.sBillModel = ModCaption;
            cgyTmp.ShowDialog();
            //--设置报表gregn格式
            if (cgyTmp.OKTag == ClsPub.Enum_OKTag.Yes)
            {
                Sub_SetReport(cgyTmp.sOpenTmp);
                 // Both ids start at 0 so that the first row with a non-zero id triggers a
                 // preview.
                 HMainID = 0;
                HMainID_New = 0;
                for (int i = 0; i <= this.grdMain.Rows.Count - 1; i++)
                {
                    // Ids are read row by row, so one preview per document needs that document's
                    // rows to be adjacent; ids 5,5,7,5 give previews for 5, 7 and 5 again.
                    HMainID_New = ClsPub.isLong(this.grdMain.Rows[i].Cells[Fun_GetCol("HMainID")].Value);
                    // Rows whose id is 0 are skipped and never start a preview.
                    if ((HMainID_New != HMainID) && HMainID_New != 0)
                    {
                        HMainID = HMainID_New;
                        // The preview runs while HMainID_New still holds this id, which is how
                        // ReportBeforePostRecord knows which rows to read.
                        Report.PrintPreview(true);
                    }
                }
            }

        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object on each call, so the two handlers are attached once to this
            // instance only.
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        private void ReportBeforePostRecord()
        {//gregn生成表格
            // Column positions are looked up once by header name and reused for every row.
            int ic会计月 = Fun_GetCol("会计月");//2015-12-29
            int ic日期 = Fun_GetCol("日期");
            int ic业户编号 = Fun_GetCol("业户代码");
            int ic业户 = Fun_GetCol("业户");
            int ic费用项目 = Fun_GetCol("费用项目");
            int ic数量 = Fun_GetCol("数量");
            int ic单价 = Fun_GetCol("单价");
            int ic金额 = Fun_GetCol("金额");
            int ic损耗 = Fun_GetCol("损耗");
            int ic开始数值 = Fun_GetCol("开始数值");
            int ic结束数值 = Fun_GetCol("结束数值");
            // Totaldx accumulates 金额 only from the 冷水, 热水 and 空调 rows of the selected document;
            // other expense items add nothing.
            double Totaldx = 0.0;
            for (int i = 0; i <= this.grdMain.Rows.Count - 1; i++)
            {
                // Only rows belonging to the document currently being previewed are read.
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[Fun_GetCol("HMainID")].Value) == HMainID_New)
                {


                    // Each of the three items writes its own six fields; if a document has two
                    // rows of the same item, the later row overwrites the earlier one.
                    if (ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic费用项目].Value) == "冷水")
                    {
                        Report.FieldByName("冷水开始数值").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic开始数值].Value);
                        Report.FieldByName("冷水结束数值").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic结束数值].Value);
                        Report.FieldByName("冷水用量").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic数量].Value);
                        Report.FieldByName("冷水损耗").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic损耗].Value);
                        Report.FieldByName("冷水单价").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic单价].Value);
                        Report.FieldByName("冷水金额").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic金额].Value);
                        Totaldx += ClsPub.isDoule(this.grdMain.Rows[i].Cells[ic金额].Value);
                    }
                    else if (ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic费用项目].Value) == "热水")
                    {
                        Report.FieldByName("热水开始数值").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic开始数值].Value);
                        Report.FieldByName("热水结束数值").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic结束数值].Value);
                        Report.FieldByName("热水用量").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic数量].Value);
                        Report.FieldByName("热水损耗").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic损耗].Value);
                        Report.FieldByName("热水单价").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic单价].Value);
                        Report.FieldByName("热水金额").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic金额].Value);
                        Totaldx += ClsPub.isDoule(this.grdMain.Rows[i].Cells[ic金额].Value);
                    }
                    else if (ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic费用项目].Value) == "空调")
                    {
                        Report.FieldByName("空调开始数值").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic开始数值].Value);
                        Report.FieldByName("空调结束数值").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic结束数值].Value);
                        Report.FieldByName("空调用量").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic数量].Value);
                        Report.FieldByName("空调损耗").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic损耗].Value);
                        Report.FieldByName("空调单价").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic单价].Value);
                        Report.FieldByName("空调金额").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic金额].Value);
                        Totaldx += ClsPub.isDoule(this.grdMain.Rows[i].Cells[ic金额].Value);
                    }

                    // The header fields are rewritten for every matching row, so the last matching
                    // row's month, tenant code, tenant and date remain. Because Totaldx is a
                    // running sum, the two amount fields hold the full total after that row, for
                    // example 12.5 for 冷水 plus 30 for 热水 gives 42.5.
                    string Totalxx = Totaldx.ToString();
                    //表头
                    Report.FieldByName("月").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic会计月].Value);//2015-12-29
                    Report.FieldByName("业户编号").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic业户编号].Value);
                    Report.FieldByName("业户").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic业户].Value);
                    Report.FieldByName("日期").AsString = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[ic日期].Value);
                    // Both amount fields receive the same plain ToString text of the total.
                    Report.FieldByName("大写金额").AsString = (Totaldx).ToString();
                    Report.FieldByName("小写金额").AsString = (Totalxx);
                }
            }
        }
        private void ReportFetchRecordByDataTable()
        {
            // Report records are filled from grdMain by way of the hidden grdPrint grid.
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }
        private void shc_Click(object sender, EventArgs e)
        {
        }

        private void xc_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            // All five dialogs are created once, so their inputs survive when the user steps back
            // and forward.
            Pay_MonthExpenseEntryBill1 frm1 = new Pay_MonthExpenseEntryBill1();
            Pay_MonthExpenseEntryBill2 frm2 = new Pay_MonthExpenseEntryBill2();
            Pay_MonthExpenseEntryBill3 frm3 = new Pay_MonthExpenseEntryBill3();
            Pay_MonthExpenseEntryBill4 frm4 = new Pay_MonthExpenseEntryBill4();
            Pay_MonthExpenseEntryBill5 frm5 = new Pay_MonthExpenseEntryBill5();

            // The period defaults to the current month; the years run from two years back to one
            // year ahead, and index 2 selects the current year, so 2024 gives 2022, 2023, 2024,
            // 2025.
            frm3.cmbHPeriod.Text = DateTime.Today.Month.ToString();
            frm3.cmbHYear.Items.Add(DateTime.Today.AddYears(-2).Year);
            frm3.cmbHYear.Items.Add(DateTime.Today.AddYears(-1).Year);
            frm3.cmbHYear.Items.Add(DateTime.Today.Year);
            frm3.cmbHYear.Items.Add(DateTime.Today.AddYears(1).Year);
            frm3.cmbHYear.SelectedIndex = 2;
            // Each dialog reports through HCode: 2 moves forward, 1 breaks out to reshow the
            // previous dialog, and any other value ends the wizard; frm1 only continues on 2.
            while (true)
            {
                frm1.ShowDialog();
                if (frm1.HCode != 2)
                {
                    return;
                }
                while (true)
                {
                    frm2.ShowDialog();
                    if (frm2.HCode == 1)
                    {
                        break;
                    }
                    if (frm2.HCode != 2)
                    {
                        return;
                    }
                    while (true)
                    {
                        frm3.ShowDialog();
                        if (frm3.HCode == 1)
                        {
                            break;
                        }
                        if (frm3.HCode != 2)
                        {
                            return;
                        }
                        while (true)
                        {
                            // frm4's parameters are refilled from frm2 and frm3 on every pass, so
                            // changes made after stepping back take effect.
                            frm4.HYear = ClsPub.isInt(frm3.cmbHYear.Text);
                            frm4.HPeriod = ClsPub.isInt(frm3.cmbHPeriod.Text);
                            frm4.HBDeptNumber = frm2.txtHBDeptID.Text;
                            frm4.HEDeptNumber = frm2.txtHEDeptID.Text;
                            // "All" sends an empty lower bound and "ZZZZZZZZZZZZZZ" as the upper
                            // bound; the single-department choice sends the same code as both
                            // bounds.
                            if (frm2.rbHDeptAll.Checked)
                            {
                                frm4.HDeptType = 0;
                                frm4.HBDeptNumber = "";
                                frm4.HEDeptNumber = "ZZZZZZZZZZZZZZ";
                            }
                            else if (frm2.rbHDeptAToB.Checked)
                            {
                                frm4.HDeptType = 1;
                            }
                            else
                            {
                                frm4.HDeptType = 2;
                                frm4.HBDeptNumber = frm2.txtHDeptID.Text;
                                frm4.HEDeptNumber = frm2.txtHDeptID.Text;
                            }
                            // HSetType is set to 0 only when rbHSetType_CZ is checked; otherwise
                            // frm4 keeps whatever value it already has.
                            if (frm3.rbHSetType_CZ.Checked)
                            {
                                frm4.HSetType = 0;
                            }
                            frm4.ShowDialog();
                            if (frm4.HCode == 1)
                            {
                                break;
                            }
                            if (frm4.HCode != 2)
                            {
                                return;
                            }
                            // A result of 1 from frm5 loops back to frm4 with refreshed
                            // parameters, and any other result ends the wizard.
                            frm5.ShowDialog();
                            if (frm5.HCode == 1)
                            {
                                continue;
                            }
                            return;
                        }
                    }
                }
            }
        }

        #region 窗体代码
        protected override void Dispose(bool disposing)
        {
            // Releases the timers held in components before the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


       
        /// <summary>
        /// Layout is set here; timer1 starts enabled, which drives the first load, most toolbar
        /// buttons are hidden, and grdPrint is a tiny hidden grid used only when filling report
        /// records.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pay_MonthExpenseEntryBillList));
            this.pPic = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbljl = new System.Windows.Forms.Label();
            this.lbldj = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.dc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.sx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.shc = new System.Windows.Forms.ToolStripButton();
            this.xc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.dj = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.SuspendLayout();
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.panel1);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 50);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(906, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(692, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 53);
            this.panel1.TabIndex = 7;
            // 
            // lbljl
            // 
            this.lbljl.AutoSize = true;
            this.lbljl.Location = new System.Drawing.Point(24, 30);
            this.lbljl.Name = "lbljl";
            this.lbljl.Size = new System.Drawing.Size(11, 12);
            this.lbljl.TabIndex = 1;
            this.lbljl.Text = " ";
            // 
            // lbldj
            // 
            this.lbldj.AutoSize = true;
            this.lbldj.Location = new System.Drawing.Point(24, 12);
            this.lbldj.Name = "lbldj";
            this.lbldj.Size = new System.Drawing.Size(0, 12);
            this.lbldj.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 15);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(98, 21);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "单据列表";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dc,
            this.toolStripSeparator10,
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.cx,
            this.sx,
            this.toolStripSeparator1,
            this.shc,
            this.xc,
            this.toolStripSeparator6,
            this.xz,
            this.dj,
            this.sc,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripButton1,
            this.toolStripSeparator4,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator9,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(906, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 16;
            this.Tool.Text = "toolStrip1";
            // 
            // dc
            // 
            this.dc.AutoSize = false;
            this.dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
            this.dc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dc.ImageTransparentColor = System.Drawing.Color.White;
            this.dc.Name = "dc";
            this.dc.Size = new System.Drawing.Size(36, 47);
            this.dc.Text = "引出";
            this.dc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dc.Visible = false;
            this.dc.Click += new System.EventHandler(this.dc_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(36, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Visible = false;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(36, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Visible = false;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(36, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Visible = false;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator2.Visible = false;
            // 
            // cx
            // 
            this.cx.AutoSize = false;
            this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
            this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cx.ImageTransparentColor = System.Drawing.Color.White;
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(36, 47);
            this.cx.Text = "查询";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // sx
            // 
            this.sx.AutoSize = false;
            this.sx.Image = ((System.Drawing.Image)(resources.GetObject("sx.Image")));
            this.sx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sx.Name = "sx";
            this.sx.Size = new System.Drawing.Size(36, 47);
            this.sx.Text = "刷新";
            this.sx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sx.Click += new System.EventHandler(this.sx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator1.Visible = false;
            // 
            // shc
            // 
            this.shc.AutoSize = false;
            this.shc.Image = ((System.Drawing.Image)(resources.GetObject("shc.Image")));
            this.shc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.shc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.shc.ImageTransparentColor = System.Drawing.Color.White;
            this.shc.Name = "shc";
            this.shc.Size = new System.Drawing.Size(36, 47);
            this.shc.Text = "上查";
            this.shc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.shc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.shc.Visible = false;
            this.shc.Click += new System.EventHandler(this.shc_Click);
            // 
            // xc
            // 
            this.xc.AutoSize = false;
            this.xc.Image = ((System.Drawing.Image)(resources.GetObject("xc.Image")));
            this.xc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xc.ImageTransparentColor = System.Drawing.Color.White;
            this.xc.Name = "xc";
            this.xc.Size = new System.Drawing.Size(36, 47);
            this.xc.Text = "下查";
            this.xc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xc.ToolTipText = "下查";
            this.xc.Visible = false;
            this.xc.Click += new System.EventHandler(this.xc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator6.Visible = false;
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(36, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Visible = false;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // dj
            // 
            this.dj.AutoSize = false;
            this.dj.Image = ((System.Drawing.Image)(resources.GetObject("dj.Image")));
            this.dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dj.ImageTransparentColor = System.Drawing.Color.White;
            this.dj.Name = "dj";
            this.dj.Size = new System.Drawing.Size(36, 47);
            this.dj.Text = "单据";
            this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dj.Visible = false;
            this.dj.Click += new System.EventHandler(this.dj_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(36, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Visible = false;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(36, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Visible = false;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(36, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.AutoSize = false;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 47);
            this.toolStripButton1.Text = "导入";
            this.toolStripButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(36, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 103);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(906, 409);
            this.grdMain.TabIndex = 19;
            this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
            this.grdMain.DoubleClick += new System.EventHandler(this.grdMain_DblClick);
            this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(772, 146);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 8;
            this.grdPrint.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(0, 512);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(906, 19);
            this.grdSum.TabIndex = 47;
            // 
            // Pay_MonthExpenseEntryBillList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 531);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "Pay_MonthExpenseEntryBillList";
            this.Text = "单据列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Pay_MonthExpenseEntryBillList_Load);
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
