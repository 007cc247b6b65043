/*
 * Lists outing application bills from a database view and lets the user act on the bill in the
 * current row. When the form opens, timer2 fires once and shows the query condition dialog, or
 * skips it when the caller preset sDlgWhere. It then enables timer1, whose tick rebuilds the grid
 * and calls Display. Display builds the SQL, binds grdMain, and redraws bill separators and the
 * sum row in grdSum through oSumGrid. Row actions read hmainid from the current row and reload the
 * bill through ClsPay_OutApplyBill. They report errors through the shared ClsPub.sExeReturnInfo;
 * the 出门/进门 buttons update time fields with direct SQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using DBUtility;
using DAL;

namespace PayM
{
    public partial class Pay_OutApplyBillList : Form
    {
        ClsPay_OutApplyBill oBill = new ClsPay_OutApplyBill();
        /// <summary>
        /// Sum-row helper; Load binds it to grdMain and grdSum, Display sets its columns with
        /// BuildTotalCols, and Total recomputes it.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Passed to the query dialog and used as the result table name; the sDlgWhere branch of
        /// Display writes the same view name literally, so both must change together.
        /// </summary>
        private const string ViewName = "h_v_Pay_OutApplyBillList";
        /// <summary>
        /// Set by the caller before Load: "出司" hides the 进门 button, "回司" hides the 出门 button, "列表"
        /// hides both, and any other value leaves both visible.
        /// </summary>
        public string sStatus = "";
        /// <summary>
        /// Extra WHERE fragment that must start with " and"; while non-empty, Display queries the
        /// view directly instead of using the dialog's SQL, and timer2 skips the dialog.
        /// </summary>
        public string sDlgWhere = "";
        private const string ModCaption = "外出申请单";
        public const string ModName = "2220";
        public const string ModRightName = "Pay_OutApplyBill";
        public const string ModRightNameEdit = "Pay_OutApplyBill_Edit";
        public const string ModRightNameCheck = "Pay_OutApplyBill_Check";
        public const string ModRightNameClose = "Pay_OutApplyBill_Close";
        public const string ModRightNameDelete = "Pay_OutApplyBill_Delete";
        public const string ModRightNameMoney = "Pay_OutApplyBill_Money";
        public const string ModRightNameQty = "Pay_OutApplyBill_Qty";
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it
        /// must exist before any Display call; Load creates the first instance and each query
        /// replaces it.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        public Pay_OutApplyBill oFrm;
        /// <summary>
        /// Rebuilt by Sub_SetReport before every print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;
   

        public Pay_OutApplyBillList()
        {
            InitializeComponent();
        }
        private void initGrid()
        {

            //初始化列表
            Xt_BaseBillFun.initGridList(grdMain,this.Name);
        }

        private void Display()
        {
            ClsCN oCN = new ClsCN();
            //显示单据
            DataSet oDataSet;

            string strSQL = "";
            string strSQL1 = "";
            // Fills strSQL1 with a filter fragment that is appended to both query forms below.
            Xt_BaseBillFun.Sub_SQLWhere(ref strSQL1);

            //查询
            if (sDlgWhere== "")
            {
                // An empty dialog SQL means no query has been confirmed yet, so the grid keeps its
                // current contents.
                if (frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                // The dialog SQL is used as a whole statement; sorting by bill number descending,
                // then hsubid, keeps all entry rows of one bill next to each other.
                strSQL = frmCondition.SqlStr + strSQL1 + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets every appended fragment begin with " and"; e.g. sDlgWhere " and
                // 审核人='' " yields "...Where 1=1 <strSQL1> and 审核人=''  order by 单据号 desc,hsubid ".
                strSQL = "Select * from h_v_Pay_OutApplyBillList Where 1=1 " + strSQL1 + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // On a null result the failure text is left in ClsPub.sExeReturnInfo and is appended
            // to the message below.
            oDataSet = oCN.RunProcReturn(strSQL, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);

                return;
            }
            // Frozen columns are released before rebinding; DisplayGrid freezes them again using
            // the count from the dialog.
            Xt_BaseBillFun.CancelFrozenCol (grdMain);


            grdMain.DataSource = oDataSet.Tables[0].DefaultView;


            //计算求和列及画表格线
            string sTotalCol = "";
            sTotalCol = Gy_BaseFun.GetTotalCols(oDataSet);
            // GetTotalCols returns a comma-separated list, e.g. "1,2,3" splits into three entries;
            // an empty string splits into a single empty entry.
            string[] arrSumCol = sTotalCol.Split(Convert.ToChar(","));			//字符串转数组	1，2，3
            oSumGrid.BuildTotalCols(arrSumCol);

            int i = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);


            //冻结列
            string strComplete = frmCondition.cmbHComplete.Text;
            // Applies saved layout, the completion filter text and the frozen-column count i to
            // the freshly bound grid.
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, strComplete,i);

            //画线
            GraphLine();

            //求和
            Total();

        }
        /// <summary>
        /// The timer is switched off first so each enabling causes exactly one reload; other code
        /// asks for a refresh by setting timer1.Enabled, which defers the reload to the next timer
        /// tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the current row's bill in the editor in edit state, loading it fresh from the
        /// database by its main ID; an ID of 0 means the row has none and nothing happens.
        /// </summary>
        private void Sub_ShowBill()
        {
            Int64 lngID = 0;
            ClsPay_OutApplyBill ofrmBill;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }
            ofrmBill = new ClsPay_OutApplyBill();
            if (ofrmBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Pay_OutApplyBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.修改状态;
                oFrm.BillOld = ofrmBill;
                oFrm.ShowDialog();
                // Only when the editor reports a change is the user offered a refresh, which is
                // scheduled through timer1 rather than run here.
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            ofrmBill = null;
        }

        /// <summary>
        /// 查找列列号
        /// </summary>
        /// <param name="sCol"></param>
        /// <returns></returns>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol,grdMain);
        }

        private void Pay_OutApplyBillList_Load(object sender, EventArgs e)
        {
            //初始化
            frmCondition = new frmBillQueryCondition_New();

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // Must be bound before any Total call, since Total works through these two grid
            // references.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            if (sStatus == "出司")
            {
                jm.Visible = false;
            }
            if (sStatus == "回司")
            {
                cm.Visible = false;
            }
            if (sStatus == "列表")
            {
                jm.Visible = false;
                cm.Visible = false;
            }
            initGrid();
            
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Shows a fresh condition dialog; only a Tag of "OK" after it closes reloads the list, and
        /// the reload runs Display directly without initGrid.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            //查询
            frmCondition.ShowDialog();
            //刷新数据
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// 设置查询界面
        /// </summary>
        /// <param name="frmCondition"></param>
        /// <param name="ViewName"></param>
        /// <param name="Name"></param>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Tag starts as empty text, so callers can read Tag.ToString() after ShowDialog and
            // act only if the dialog set it to "OK".
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
            
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // Opens a blank bill editor; the list is not reloaded afterwards.
            oFrm = new Pay_OutApplyBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the current row's bill after reloading it from the database: a status above 1
        /// (e.g. 2) or a non-empty checker blocks deletion, and the user must confirm before
        /// DeleteBill runs.
        /// </summary>
        private void Sub_DeleteBill()
        {
            Int64 lngID = 0;
            ClsPay_OutApplyBill ofrmBill;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }
            ofrmBill = new ClsPay_OutApplyBill();
            if (ofrmBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                if (ofrmBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (ofrmBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }

                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    //删除单据
                    if (!ofrmBill.DeleteBill(ofrmBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    else
                    {
                        // Reloads the list at once after a successful delete so the removed rows
                        // disappear.
                        Display();
                    }
                }

            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

        }



        /// <summary>
        /// Runs once when the form opens because timer2 starts enabled; with a preset sDlgWhere it
        /// goes straight to the timer1 load, otherwise the load waits for the dialog to return
        /// "OK".
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;

            if (sDlgWhere == "")
            {
                
                frmCondition = new frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name);
                //查询
                frmCondition.ShowDialog();
                //刷新数据
                if (frmCondition.Tag.ToString() == "OK")
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                timer1.Enabled = true;
            }

        

        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Column layout is saved under this form's Name and restored under the same key by
            // DefaultGridView and initGrid.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
        }

        /// <summary>
        /// Draws separators between bills using the main and entry ID columns; GraphLine counts
        /// distinct bills into lngDJCount, while the record label uses the grid's raw row count.
        /// </summary>
        private void GraphLine()
        {           
            //画线
            int ColMainID = Fun_GetCol("hmainid");
            int ColSubID = Fun_GetCol("hsubid");
            string strComplete = frmCondition.cmbHComplete.Text;
            Int64 lngDJCount = 0;
            Xt_BaseBillFun.GraphLine(grdMain, ColMainID, ColSubID,strComplete, ref lngDJCount);

            lbldj.Text = "查询出 " + lngDJCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Checks the current bill after a permission test logged as a check action. The bill is
        /// reloaded and refused if it already has a checker, closer or voider (trimmed values). The
        /// grid is not reloaded afterwards, so the row shows its old state until the next refresh.
        /// </summary>
        private void Sub_CheckBill()
        {
            Int64 lngID;
            ClsPay_OutApplyBill oDoc;

            if (!ClsPub.Security_Log(ModRightNameCheck, (Int32)ClsPub.Enum_Log.审核单据, true, ClsPub.CurUserName))
            {
                return;
            }


            lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }


            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }


            oDoc = new ClsPay_OutApplyBill();

            if (oDoc.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                if (oDoc.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oDoc.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oDoc.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }


            
            if (oDoc.CheckBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Reverses a check under the same permission as checking; the bill must already have a
        /// checker, and closed or voided bills are refused. Results only reach the grid on the next
        /// refresh.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            Int64 lngID;
            ClsPay_OutApplyBill oDoc;
            if (!ClsPub.Security_Log(ModRightNameCheck, (Int32)ClsPub.Enum_Log.审核单据, true, ClsPub.CurUserName))
            {
                return;
            }

            lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }

            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }

            oDoc = new ClsPay_OutApplyBill();

            if (oDoc.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                if (oDoc.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oDoc.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oDoc.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

           
            if (oDoc.AbandonCheck(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }


        private void GraphicsGrid()
        {
            // Called from every Paint of grdMain, so the custom drawing is repeated on each
            // repaint.
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();    
        }

       

        /// <summary>
        /// 求和
        /// </summary>
        private void Total()
        {

            // Totals are only computed when the grid has both rows and columns; the sum grid is
            // laid out against grdMain first, then filled.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Recomputed on column resize so the sum grid keeps matching grdMain's column widths.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // Exports the visible grid, titled with the window caption.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Lets the user manage print templates for this module without printing.
            BLL.Gy_OpenTmp ofrm = new BLL.Gy_OpenTmp();
            ofrm.sBillName = ModName;
            ofrm.sBillModel = ModCaption;
            ofrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp ofrm = new BLL.Gy_OpenTmp();
            ofrm.sBillName = ModName;
            ofrm.sBillModel = ModCaption;
            ofrm.ShowDialog();
            //是否送模板
            Int32 j = Convert.ToInt32(ofrm.OKTag);
            if (j == (int)ClsPub.Enum_OKTag.OK)
            {
                //初始化报表变量
                Sub_SetReport(ofrm.sOpenTmp);

                // The selected template file path in sOpenTmp has already been loaded into Report
                // by Sub_SetReport.
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp ofrm = new BLL.Gy_OpenTmp();
            ofrm.sBillName = ModName;
            ofrm.sBillModel = ModCaption;
            ofrm.ShowDialog();
            //是否送模板
            Int32 j = Convert.ToInt32(ofrm.OKTag);
            if (j == (int)ClsPub.Enum_OKTag.OK)
            {
                //初始化报表变量
                Sub_SetReport(ofrm.sOpenTmp);

                // Same flow as printing, but shows a preview instead.
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made per call, so the FetchRecord handler is attached once to
            // each report and never stacked on an old one.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void ReportFetchRecordByDataTable()
        {
            // Supplies report rows from grdMain through the hidden grdPrint grid when the report
            // asks for records.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Closes the current bill under the close permission, logged with the check-action code;
        /// unlike checking, the bill is not reloaded first, so CloseBill alone decides whether
        /// closing is allowed.
        /// </summary>
        private void Sub_CloseBill()
        {
            Int64 lngID;
            ClsPay_OutApplyBill odoc;
            if (!ClsPub.Security_Log(ModRightNameClose, (Int32)ClsPub.Enum_Log.审核单据, true, ClsPub.CurUserName))
            {
                return;
            }

            lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }

            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }

            odoc = new ClsPay_OutApplyBill();
            if (odoc.CloseBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill under the same permission and log code as closing; CancelClose
        /// decides whether it is allowed.
        /// </summary>
        private void Sub_Cancel()
        {
            Int64 lngID;
            ClsPay_OutApplyBill odoc;
            if (!ClsPub.Security_Log(ModRightNameClose, (Int32)ClsPub.Enum_Log.审核单据, true, ClsPub.CurUserName))
            {
                return;
            }

            lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }

            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }

            odoc = new ClsPay_OutApplyBill();
            if (odoc.CancelClose(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 作废与撤销作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            Int64 lngID;
            ClsPay_OutApplyBill odoc;
            // Voiding uses the delete permission; Cancelltion alone decides whether the bill may
            // be voided.
            if (!ClsPub.Security_Log(ModRightNameDelete, (Int32)ClsPub.Enum_Log.审核单据, true, ClsPub.CurUserName))
            {
                return;
            }

            lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }

            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }

            odoc = new ClsPay_OutApplyBill();
            if (odoc.Cancelltion(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a void under the delete permission; AbandonCancelltion alone decides whether it
        /// is allowed.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            Int64 lngID;
            ClsPay_OutApplyBill odoc;
            if (!ClsPub.Security_Log(ModRightNameDelete, (Int32)ClsPub.Enum_Log.审核单据, true, ClsPub.CurUserName))
            {
                return;
            }

            lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }

            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }

            odoc = new ClsPay_OutApplyBill();
            if (odoc.AbandonCancelltion(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {
        }

        private void xc_Click(object sender, EventArgs e)
        {
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// Stamps the current entry row's out time with the database server's clock, not the
        /// client's.
        /// </summary>
        private void cm_Click(object sender, EventArgs e)
        {
            ClsCN oCN = new ClsCN();
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录!");
                return;
            }
            // The row comes from the current cell, and both the main ID and the entry ID are read,
            // so only that one entry line of the bill is updated.
            Int64 m = ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("HMainID")].Value);
            Int64 s = ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("HSubID")].Value);
            try
            {
                oCN.BeginTran();
                // Convert style 20 stores the time as text in the form yyyy-mm-dd hh:mi:ss.
                oCN.RunProc("update Pay_OutApplyBillSub set HBTimes=convert(varchar(30),getdate(),20)  where HInterID=" + m.ToString() + " and HEntryID=" + s.ToString() + "");

                oCN.Commit();

                MessageBox.Show("修改出门时间成功!");
                Display();
            }
            catch (Exception ex)
            {
                 // Any failure rolls back the transaction and shows the exception text; the grid
                 // is not reloaded.
                 oCN.RollBack();
                 MessageBox.Show("修改出门时间失败!原因:" + ex.Message, "提示");
            }
        }

        /// <summary>
        /// Stamps the current entry row's return time and derives the elapsed minutes, both inside
        /// one transaction.
        /// </summary>
        private void jm_Click(object sender, EventArgs e)
        {
            ClsCN oCN = new ClsCN();
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录!");
                return;
            }
            Int64 m = ClsPub .isLong( grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("HMainID")].Value);
            Int64 s = ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("HSubID")].Value);
            try
            {
                oCN.BeginTran();
                // The end time must be written before the next statement, which reads HETimes to
                // compute the duration.
                oCN.RunProc("update Pay_OutApplyBillSub set HETimes=convert(varchar(30),getdate(),20)  where HInterID=" + m.ToString () + " and HEntryID="+s.ToString ()+""); 
                // datediff in minutes counts minute boundaries crossed, e.g. out at 08:59:50 and
                // back at 09:00:10 gives 1.
                oCN.RunProc("update Pay_OutApplyBillSub set HRelTimes=datediff(mi,HBTimes,HETimes)  where HInterID=" + m.ToString () + " and HEntryID="+s.ToString ()+"");

                oCN.Commit();

                MessageBox.Show("修改进门时间成功!");
                Display();
            }
            catch (Exception ex)
            {
                oCN.RollBack();
                MessageBox.Show("修改进门时间失败!原因:" + ex.Message, "提示");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        /// <summary>
        /// Builds a quick filter from the status, date and employee boxes and runs it once through
        /// Display without the dialog's SQL.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            // The combo holds one value, so at most one status clause is added; "全部" or no
            // selection adds none.
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sWhere += " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    sWhere += " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sWhere += " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sWhere += " and 关闭人<>'' ";
                }
            }
            if (dtpHBDate.Checked)
            {
                // Dates are compared only when their checkbox is ticked, and they are formatted as
                // short date text in the current culture.
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                // Quotes are doubled inside the LIKE pattern, e.g. status 已审核 plus code A'1 gives
                // " and 审核人<>''  and 职员代码 like '%A''1%'".
                sWhere = sWhere + " and 职员代码 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }

            if (txtHEmpName.Text.Trim() != "")
            {
                sWhere = sWhere + " and 职员 like '%" + txtHEmpName.Text.Replace("'", "''") + "%'";
            }
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                // sDlgWhere is set only for this Display call.
                sDlgWhere = sWhere;
              
               Display();
               // Cleared again so later refreshes through timer1 go back to the condition dialog's
               // SQL.
               sDlgWhere = "";
            }
        }
    }
}
