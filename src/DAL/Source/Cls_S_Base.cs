/*
 * Lets the user pick source-bill lines. A subclass sets the view, bill type, caption and fixed
 * filter. Refresh queries that view, shows the rows in a modal multi-select grid, and copies each
 * selected row's hmainid and hsubid, tagged with the bill type, into oBillSelectColl. The dialog
 * confirms with the OK button, Enter, or a double-click on a cell.
 */
namespace DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// 选单：列出源单视图的行，选中的行（hmainid、hsubid）连同源单类型放入 oBillSelectColl
    /// </summary>
    public class Cls_S_Base
    {
        /// <summary>
        /// Rebuilt at the start of every Refresh, so it is empty after a failed or cancelled call;
        /// read it only when Refresh returned true.
        /// </summary>
        public List<DBUtility.BillSelect> oBillSelectColl = new List<DBUtility.BillSelect>();
        protected string ViewName = "";
        protected string BillType = "";
        protected string Caption = "";
        /// <summary>
        /// Appended straight after "where 1=1", so it must be empty or begin with " and ", as in "
        /// and HROB=1".
        /// </summary>
        protected string WherePart = "";

        public bool Refresh(string sWhere)
        {
            oBillSelectColl = new List<DBUtility.BillSelect>();
            // sWhere follows WherePart the same way and must also be empty or start with " and ".
            // Sorting by hmainid then hsubid keeps the lines of one source bill together.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select * from " + ViewName + " where 1=1 " + WherePart + sWhere + " order by hmainid,hsubid", ViewName);
            if (ds == null)
            {
                // A null result means the query failed; ClsPub.sExeReturnInfo is shown so the user
                // sees the reason.
                MessageBox.Show("源单读取失败！" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            frmBillSelect frm = new frmBillSelect(Caption, ds.Tables[0]);
            // Cancel, Esc or closing the window returns false with the collection still empty.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            //按表格顺序取选中的行
            foreach (DataGridViewRow oRow in frm.grd.Rows)
            {
                if (oRow.Selected)
                {
                    // The grid is bound to a DataTable, so each bound item is a DataRowView; the
                    // view must expose hmainid and hsubid columns or the indexer throws.
                    DataRowView dr = (DataRowView)oRow.DataBoundItem;
                    DBUtility.BillSelect oSelect = new DBUtility.BillSelect();
                    oSelect.BillType = BillType;
                    oSelect.BillMainID = Pub_Class.ClsPub.isLong(dr["hmainid"]);
                    oSelect.BillSubID = Pub_Class.ClsPub.isLong(dr["hsubid"]);
                    oBillSelectColl.Add(oSelect);
                }
            }
            // Confirming with no row selected also returns false.
            return oBillSelectColl.Count > 0;
        }
    }

    /// <summary>
    /// 选单窗口：选中若干行后确定（双击一行即确定）
    /// </summary>
    public class frmBillSelect : Form
    {
        /// <summary>
        /// Public so Refresh can walk its rows and read the selection after the dialog closes.
        /// </summary>
        public DataGridView grd = new DataGridView();

        public frmBillSelect(string sCaption, DataTable oTable)
        {
            Text = sCaption;
            Width = 800;
            Height = 450;
            StartPosition = FormStartPosition.CenterScreen;
            grd.Dock = DockStyle.Fill;
            grd.ReadOnly = true;
            grd.AllowUserToAddRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grd.MultiSelect = true;
            grd.DataSource = oTable;
            // Setting DialogResult on a modal form closes it, so a double-click confirms whatever
            // rows are selected at that moment.
            grd.CellDoubleClick += delegate { DialogResult = DialogResult.OK; };
            FlowLayoutPanel pnl = new FlowLayoutPanel();
            pnl.Dock = DockStyle.Bottom;
            pnl.Height = 34;
            pnl.FlowDirection = FlowDirection.RightToLeft;
            Button cmdCancel = new Button();
            cmdCancel.Text = "取消";
            cmdCancel.DialogResult = DialogResult.Cancel;
            Button cmdOK = new Button();
            cmdOK.Text = "确定";
            cmdOK.DialogResult = DialogResult.OK;
            // With right-to-left flow the first button added sits rightmost, so Cancel is on the
            // right and OK is to its left.
            pnl.Controls.Add(cmdCancel);
            pnl.Controls.Add(cmdOK);
            // The panel is added after the grid and is docked first, taking the bottom strip, so
            // the filling grid gets the space above it.
            Controls.Add(grd);
            Controls.Add(pnl);
            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
        }
    }

    //调拨单
    public class Cls_S_K3_MoveStockBill : Cls_S_Base
    {
        public Cls_S_K3_MoveStockBill()
        {
            ViewName = "h_v_Kf_MoveStockBillList_K3"; BillType = "1243"; Caption = "调拨单";
        }
    }

    //产品入库单
    public class Cls_S_K3_ProdInBillList : Cls_S_Base
    {
        public Cls_S_K3_ProdInBillList()
        {
            // Shares its view and bill type 1202 with the red-bill variant; only the HROB filter,
            // 1 here and -1 there, splits the list.
            ViewName = "h_v_Kf_ProductInBillList_K3"; BillType = "1202"; Caption = "产品入库单"; WherePart = " and HROB=1";
        }
    }

    //产品入库单(红单)
    public class Cls_S_K3_ProdInBillList2 : Cls_S_Base
    {
        public Cls_S_K3_ProdInBillList2()
        {
            ViewName = "h_v_Kf_ProductInBillList_K3"; BillType = "1202"; Caption = "产品入库单(红单)"; WherePart = " and HROB=-1";
        }
    }

    //生产任务单
    public class Cls_S_K3_ICMOForProdInList : Cls_S_Base
    {
        public Cls_S_K3_ICMOForProdInList()
        {
            ViewName = "h_v_Sc_ICMOBillList_K3"; BillType = "85"; Caption = "生产任务单";
        }
    }

    //工序汇报单
    public class Cls_S_Sc_ProcessReport : Cls_S_Base
    {
        public Cls_S_Sc_ProcessReport()
        {
            ViewName = "h_v_Sc_ProcessReportList_Source"; BillType = "3714"; Caption = "工序汇报单";
        }
    }
}
