/*
 * Edits the list of subsidy or deduction items for one bill, identified by HInterID, in grdMain,
 * with grdSum kept in step as a totals row through oSumGrid. Load wires oSumGrid to both grids,
 * builds the columns and sets the title; the first timer tick then tries to load the bill. If the
 * load fails, the form switches to Add mode and lists every item from the matching item table;
 * otherwise it switches to Edit mode and shows the saved rows. The confirm button saves the rows
 * that have an item ID, through AddBill or ModifyBill, and closes the form only when the save
 * succeeds.
 */
using System;
using System.Collections.Generic;

using System.Data;

using System.Windows.Forms;
using Pub_Class;

namespace PayM
{
    /// <summary>
    /// 功能：工资录入单据
    /// </summary>
    public partial class Pay_OtherMoney_Dlg : Form
    {        
        public bool BillChange;

        /// <summary>
        /// When false, Sub_GridKey and grdMain_CellLeave return at once. The value is also passed
        /// to Xt_BaseBillFun.AllowEdit.
        /// </summary>
        public bool grdStatus = true;

        /// <summary>
        /// Rebuilt from the grid on each save and sent to the data layer as a new or modified bill.
        /// </summary>
        private DAL.ClsPay_OtherMoney BillNew = new DAL.ClsPay_OtherMoney();

        /// <summary>
        /// Filled by ShowBill, both in the timer tick and again in Sub_ShowBill. Its DetailColl
        /// supplies the rows shown in Edit mode.
        /// </summary>
        public DAL.ClsPay_OtherMoney BillOld = new DAL.ClsPay_OtherMoney();

        /// <summary>
        /// Set by timer1_Tick. Sub_SaveBill calls AddBill only for Add; any other status goes to
        /// ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;

        /// <summary>
        /// Input that picks the bill to load. After a successful save it is overwritten with
        /// BillNew.omodel.HInterID, so the caller can read the saved bill's ID.
        /// </summary>
        public long HInterID;
        /// <summary>
        /// 实体类型
        /// </summary>
        public string HBillType;

        /// <summary>
        /// 总工资
        /// </summary>
        public double HMoney = 0;
        /// <summary>
        /// 当前号
        /// </summary>
        public long KeyID;
        /// <summary>
        /// 蓝字红字
        /// </summary>
        public bool BillRedblue;

        /// <summary>
        /// Helper for the totals grid. Its grids and number column are set in Load, so nothing that
        /// uses it may run before Load.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();

        public Pay_OtherMoney_Dlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column indexes into grdMain, used throughout this class. They must stay within the 6
        /// columns that initGrid creates.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HItemIDCol = 2;
        public const short HItemNameCol = 3;
        public const short HMoneyCol = 4;
        public const short HRemarkCol = 5;
        public const string ModName = "99999";
        public const string ModCaption = "其他补扣项目";
        public const string ModRightName = "Kf_ProductInBill";
        public const string ModRightNameEdit = "Kf_ProductInBill_Edit";
        public const string ModRightNameCheck = "Kf_ProductInBill_Check";
        public const string ModRightNameClose = "Kf_ProductInBill_Close";
        public const string ModRightNameDelete = "Kf_ProductInBill_Delete";
        public const string ModRightNameHide = "Kf_ProductInBill_Hide";


        private void Total()
        {
            oSumGrid.Total();
        }
        public void Sub_ClearBill()
        {
            initGrid();
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            RowCount(e.RowIndex, 0);
        }

        private void Pay_OtherMoney_Dlg_Load(object sender, EventArgs e)
        {
            // These must be set before initGrid, which passes oSumGrid to
            // Xt_BaseBillFun.initGridLast.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
            // Only the exact value "补贴" gets the subsidy title; any other value, including null,
            // gets the deduction title.
            if (HBillType == "补贴")
            {
                this.Text = "补贴明细";
                
            }
            else {

                this.Text = "扣款明细";
            }
            
        }
        private void tc_Click(object sender, EventArgs e)
        {

            this.Close();

        }

        public void Sub_ShowBill()
        {
            // Reloads the bill even though timer1_Tick has just loaded it. On failure the message
            // is shown and the grid is left as it was.
            if (BillOld.ShowBill(HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            DAL.ClsGy_DeductItem_View DeductView = new DAL.ClsGy_DeductItem_View();

            DAL.ClsGy_SubsidyItem_View SubsidyView = new DAL.ClsGy_SubsidyItem_View();

            int i = 0;
            foreach (Model.ClsPay_OtherMoneySub oRow in BillOld.DetailColl)
            {
                // Adds a row once the index reaches the grid's last row, so filled rows never run
                // past the grid. For example, with 3 rows, items 0 and 1 use existing rows, and
                // item 2 first adds a fourth row.
                if (i >= grdMain.RowCount - 1) 
                {
                    grdMain.Rows.Add();
                
                }
                grdMain.Rows[i].Cells[HSnoCol].Value = i+ 1;
                grdMain.Rows[i].Cells[HItemIDCol].Value = oRow.HItemID.ToString();

                // Names are looked up by item ID in the deduction view only when HBillType is
                // "扣款"; any other type uses the subsidy view. An ID not found there shows an empty
                // name.
                if (HBillType == "扣款")
                {
                    if (DeductView.GetInfoByID(oRow.HItemID))
                    {
                        grdMain.Rows[i].Cells[HItemNameCol].Value = DeductView.omodel.HName;
                    }
                    else {

                        grdMain.Rows[i].Cells[HItemNameCol].Value = "";

                    }

                }
                else
                {
                    if (SubsidyView.GetInfoByID(oRow.HItemID))
                    {
                        grdMain.Rows[i].Cells[HItemNameCol].Value = SubsidyView.omodel.HName;
                    }
                    else
                    {
                        grdMain.Rows[i].Cells[HItemNameCol].Value = "";
                    }

                }
                
                grdMain.Rows[i].Cells[HMoneyCol].Value = oRow.HMoney.ToString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = oRow.HRemark.ToString();


                i++;
            }
        }

        #region 单据保存

        /// <summary>
        /// Passes only if at least one row has a nonzero item ID. Rows with money but no item ID do
        /// not count, and an empty grid fails with a message.
        /// </summary>
        private bool Sub_AllowSave()
        {
            bool oCheck = false;
            for (int sRow = 0; sRow < grdMain.RowCount; sRow++)
            {
                if (IsNullRow(sRow) == false)
                {
                    oCheck = true;
                    break;
                }
            }

            if (oCheck == false)
            {
                MessageBox.Show("明细行不存在！", "提示");

                return false;
            }



            return true;
        }

        public bool Sub_SaveBill()
        {
            if (Sub_AllowSave() == false)
            {
                return false;
            }

            //最后重算金额 编辑那插入时改变有问题
            this.label1.Focus();

            // HMoney is reset and then summed only over the rows that are saved. For example, rows
            // of 100 and 50.5 with item IDs, plus one row of 20 with ID 0, give 150.5.
            HMoney = 0;


            BillNew.DetailColl = new List<Model.ClsPay_OtherMoneySub>();
            for (int sRow = 0; sRow <= grdMain.RowCount - 1; sRow++)
            {
                // A row with an item ID that is blank or converts to 0 is skipped, along with its
                // money and remark.
                if (ClsPub.isLong(grdMain.Rows[sRow].Cells[HItemIDCol].Value) != 0)
                {
                    Model.ClsPay_OtherMoneySub oRow = new Model.ClsPay_OtherMoneySub();
                    oRow.HItemID = ClsPub.isLong(grdMain.Rows[sRow].Cells[HItemIDCol].Value);
                    oRow.HMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value);
                    oRow.HRemark = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HRemarkCol].Value);

                    // Each detail row carries the form's bill type, so the saved rows record
                    // whether they are subsidies or deductions.
                    oRow.HType = HBillType;


                    HMoney += oRow.HMoney;

                    BillNew.DetailColl.Add(oRow);
                }
            }

            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                if (BillNew.AddBill(ref ClsPub.sExeReturnInfo))
                {
                    HInterID = BillNew.omodel.HInterID;
                    return true;
                }
                else
                {
                    // On failure the reason from ClsPub.sExeReturnInfo is shown and false is
                    // returned, which keeps the form open in qr_Click.
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            else
            {

                if (BillNew.ModifyBill(HInterID, ref ClsPub.sExeReturnInfo))
                {
                    HInterID = BillNew.omodel.HInterID;
                    return true;
                }
                else
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }


            }




        }

        #endregion

        #region 初始化表格

        private void initGrid()
        {

            // Six columns, one for each index constant from HTagCol to HRemarkCol. Each column
            // index used below must be below this count.
            grdMain.ColumnCount = 6;

            //初始化表格 顺序固定 
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, Name);
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HItemIDCol].HeaderText = "项目ID";
            grdMain.Columns[HItemNameCol].HeaderText = "补扣项目";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";

            // The tag and item ID columns are hidden, but the item ID column is still what save,
            // validation and the save-row check read.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HItemIDCol].Visible = false;


            // For these constants the strings are "4,5" and "4", built from the money and remark
            // column indexes.
            string SumCol = Pay_OtherMoney_Dlg.HMoneyCol + ","+Pay_OtherMoney_Dlg.HRemarkCol ;
            string No = Pay_OtherMoney_Dlg.HMoneyCol.ToString();
            
            DBUtility.Xt_BaseBillFun.initGridLast(SumCol, No, oSumGrid);
        }
        #endregion

        private void RowCount(int sRow, int sTag)
        {
        }

        #region 快捷键

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion goes through the sum-grid helper and not through grdMain directly.
            oSumGrid.Sub_AddRow();
        }
        private void DelRow_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A row counts as empty when its item ID cell is blank or converts to 0, whatever its
        /// money or remark hold.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            if (ClsPub.isLong(grdMain.Rows[Row].Cells[Pay_OtherMoney_Dlg.HItemIDCol].Value) == 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        private void qr_Click(object sender, EventArgs e)
        {

            // The form closes only when the save returns true; after a failed save the user can
            // correct the rows and confirm again.
            if (Sub_SaveBill() == false)
            {

                return;
            }
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the load runs only once, on the first tick after Load, when the
            // grid and oSumGrid are already set up.
            timer1.Enabled = false;
            // A bill that cannot be loaded, including a new one, is treated as a new bill.
            if (BillOld.ShowBill(HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                BillStatus = ClsPub.Enum_BillStatus.Add;
                Sub_AddBill();
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_ShowBill();
        }

        private void Sub_AddBill()
        {
            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();
            // Writes into existing rows by index without adding any, so the grid must already hold
            // a row for each item returned by the query.
            initGrid();
            DataSet Myds;

            if (HBillType == "扣款")
            {
                Myds = ocn.RunProcReturn("select * from Gy_DeductItem ", "Gy_DeductItem");
            }
            else {

                Myds = ocn.RunProcReturn("select * from Gy_SubsidyItem ", "Gy_SubsidyItem");
            }
            // With no dataset or no items, the grid stays as initGrid left it.
            if (Myds == null || Myds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            for (int i = 0; i <= Myds.Tables[0].Rows.Count - 1; i++)
            {
                grdMain.Rows[i].Cells[HItemIDCol].Value = ClsPub.isLong(Myds.Tables[0].Rows[i]["HItemID"]);
                grdMain.Rows[i].Cells[HItemNameCol].Value = ClsPub.isStrNull(Myds.Tables[0].Rows[i]["HName"]);
            }

            

        }

        #region 公用事件过程

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (grdStatus == false) return;
            // Any key pressed in the cell editor marks the sum grid as being edited while
            // grdStatus is true; F6 and F7 take no further action.
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F6:

                    break;
                case (int)Keys.F7:
                    break;
            }
        }

        #endregion

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled whenever AllowEdit returns true for the current column.
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            // The grid reuses its editing control, so the KeyDown handler is removed here. If it
            // stayed, each later edit would add another subscription and run Sub_GridKey once per
            // stacked handler.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }

        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false) return;

            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// After a scroll the totals grid is realigned, and the current row is redisplayed through
        /// the helper.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            oSumGrid.DisplayCurRow();
        }


        #region 编辑框按键事件

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked. The reference is kept so that
                // grdMain_CellEndEdit can unhook it.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += EditingControl_KeyDown;
                }
            }
        }

        DataGridViewTextBoxEditingControl EditingControl;
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key with the current row and column; CurrentRow and CurrentCell are set
            // here because a cell is being edited.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        #endregion

    }
}
