/*
 * Shows and saves the subsidy or deduction detail lines of one record identified by HInterID, with
 * HBillType choosing the item table, the name lookup and the title. Load links the shared sum
 * helper oSumGrid to grdMain and grdSum and builds the columns. The first timer tick then picks
 * the mode: if BillOld can load HInterID, the dialog edits those lines; otherwise it starts a new
 * record listing every item from the matching item table. Confirming rebuilds BillNew from rows
 * with a non-zero item ID, then adds or modifies it according to BillStatus. The saved HInterID
 * and the summed HMoney are left in public fields for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows;
using DBUtility;
using Pub_Class;
using Model;
using DAL;
using Pub_Control;
using SQLHelper;

namespace PayM
{
    public partial class Pay_OtherMoney_Dlg : Form
    {
        /// <summary>
        /// Column indexes of grdMain. Sub_ShowBill writes cells by the literal numbers 1 to 5, so
        /// changing these values without changing those literals would put loaded values in the
        /// wrong columns.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HItemIDCol = 2;
        public const short HItemNameCol = 3;
        public const short HMoneyCol = 4;
        public const short HRemarkCol = 5;

        #region "权限定义"
        public const string ModName = "99999";
        public const string ModCaption = "其他补扣项目";
        public bool grdStatus = true;
        public bool BillRedblue = false;
        public const string ModRightName = "Kf_ProductInBill";
        public const string ModRightNameEdit = "Kf_ProductInBill_Edit";
        public const string ModRightNameCheck = "Kf_ProductInBill_Check";
        public const string ModRightNameClose = "Kf_ProductInBill_Close";
        public const string ModRightNameDelete = "Kf_ProductInBill_Delete";
        public const string ModRightNameHide = "Kf_ProductInBill_Hide";
        #endregion

        #region "全局变量"
        /// <summary>
        /// BillNew gets a fresh DetailColl on every save and is what gets written, while BillOld
        /// only receives the record loaded by ShowBill.
        /// </summary>
        private DAL.ClsPay_OtherMoney BillNew = new DAL.ClsPay_OtherMoney();
        public DAL.ClsPay_OtherMoney BillOld = new DAL.ClsPay_OtherMoney();
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        #endregion "全局变量"
        private void Total()
        {
            oSumGrid.Total();
        }
        public Pay_OtherMoney_Dlg()
        {
            InitializeComponent();
        }
        public bool BillChange;
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        #region "开放变量"
        /// <summary>
        /// The caller sets HInterID and HBillType before showing the form. After a successful save,
        /// HInterID holds the ID returned by AddBill or ModifyBill and HMoney the sum of the saved
        /// amounts.
        /// </summary>
        public long HInterID;
        public string HBillType;
        public double HMoney;
        public long KeyID;
        #endregion "开放变量"

        #region  "公共子程序"
        public void Sub_ClearBill()
        {
            initGrid();
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            RowCount(e.RowIndex, 0);
        }

        /// <summary>
        /// oSumGrid is pointed at both grids before initGrid passes it to initGridLast. NoCol 1 is
        /// the HSnoCol index.
        /// </summary>
        private void Pay_OtherMoney_Dlg_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
            // Only the exact text "补贴" gives the subsidy title; any other value, null included,
            // gives the deduction title.
            if (HBillType == "补贴")
            {
                Text = "补贴明细";
            }
            else
            {
                Text = "扣款明细";
            }
        }
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //显示单据对应的值
        public void Sub_ShowBill()
        {
            ClsGy_DeductItem_View odedautview = new ClsGy_DeductItem_View();
            ClsGy_SubsidyItem_View osubview = new ClsGy_SubsidyItem_View();
            // Reloads the record even though timer1_Tick has just loaded it. On failure, the
            // message from sExeReturnInfo is shown and the grid is left untouched.
            bool B = BillOld.ShowBill(HInterID, ref ClsPub.sExeReturnInfo);
            if (!B)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            int i = 0;
            foreach (ClsPay_OtherMoneySub oDetail in BillOld.DetailColl)
            {
                // A row is appended whenever the index reaches the last existing row. With
                // RowCount 1 and i 0, 0 >= 0 adds a row, so RowCount becomes 2 and row 0 is
                // filled.
                if (i >= grdMain.RowCount - 1) grdMain.Rows.Add();
                grdMain.Rows[i].Cells[1].Value = i + 1;
                grdMain.Rows[i].Cells[2].Value = oDetail.HItemID.ToString();
                // Here only "扣款" selects the deduction item view; every other HBillType looks the
                // name up in the subsidy view. An ID not found leaves the name blank.
                if (HBillType == "扣款")
                {
                    if (odedautview.GetInfoByID(oDetail.HItemID))
                    {
                        grdMain.Rows[i].Cells[3].Value = odedautview.omodel.HName;
                    }
                    else
                    {
                        grdMain.Rows[i].Cells[3].Value = "";
                    }
                }
                else
                {
                    if (osubview.GetInfoByID(oDetail.HItemID))
                    {
                        grdMain.Rows[i].Cells[3].Value = osubview.omodel.HName;
                    }
                    else
                    {
                        grdMain.Rows[i].Cells[3].Value = "";
                    }
                }
                grdMain.Rows[i].Cells[4].Value = oDetail.HMoney.ToString();
                grdMain.Rows[i].Cells[5].Value = oDetail.HRemark.ToString();
                i = i + 1;
            }
        }
        /// <summary>
        /// 允许保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            bool AllowSave = false;
            int i;
            // Stops at the first row whose item ID is non-zero; a grid where every ID parses to 0
            // blocks the save with a message.
            for (i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    AllowSave = true;
                    break;
                }
            }
            if (!AllowSave)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 保存单据
        /// </summary>
        public bool Sub_SaveBill()
        {
            if (!Sub_AllowSave()) return false;
            // Moving focus from grdMain onto the label makes a cell still being edited finish its
            // edit, so the values read below include the last typed entry.
            label1.Focus();
            HMoney = 0;
            #region  "填充表头"
            this.BillNew.DetailColl = new List<ClsPay_OtherMoneySub>();
            int i;
            // Rows whose item ID parses to 0 are skipped. For example, rows (ID 3, 50), (ID 0, 20)
            // and (ID 5, 30) give two details and HMoney 80.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[2].Value) != 0)
                {
                    ClsPay_OtherMoneySub odetail = new ClsPay_OtherMoneySub();
                    odetail.HItemID = ClsPub.isLong(grdMain.Rows[i].Cells[2].Value);
                    odetail.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[4].Value);
                    odetail.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[5].Value);
                    odetail.HType = HBillType;
                    HMoney = HMoney + odetail.HMoney;
                    this.BillNew.DetailColl.Add(odetail);
                }
            }
            // BillAdd, set by timer1_Tick when nothing could be loaded, inserts a new record. Any
            // other status updates the record at HInterID. On failure, the message is shown and
            // false keeps the dialog open.
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillAdd)
            {
                if (BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    HInterID = this.BillNew.omodel.HInterID;
                    return true;
                }
                else
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            else
            {
                if (this.BillNew.ModifyBill(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    HInterID = BillNew.omodel.HInterID;
                    return true;
                }
                else
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            #endregion
        }
        private void initGrid()
        {
            // Setting six columns first means the HTagCol..HRemarkCol indexes below exist before
            // they are captioned and hidden.
            grdMain.ColumnCount = 6;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[ HSnoCol].HeaderText = "序号";
            grdMain.Columns[HItemIDCol].HeaderText = "项目ID";
            grdMain.Columns[HItemNameCol].HeaderText = "补扣项目";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";

            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HItemIDCol].Visible = false;

            string sTotalCol, sReadOnlyCol;
            // With the constants these strings are "4,5" for the total columns and "4" for the
            // read-only columns.
            sTotalCol = HMoneyCol.ToString() + "," + HRemarkCol.ToString();
            sReadOnlyCol = HMoneyCol.ToString();
            Xt_BaseBillFun.initGridLast(sTotalCol, sReadOnlyCol, oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {

        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            oSumGrid.Sub_AddRow();
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            
        }

        private bool IsNullRow(int Row)
        {
            if (ClsPub.isLong(grdMain.Rows[Row].Cells[HItemIDCol].Value) == 0) { return true; }
            return false;
        }

        private void qr_Click(object sender, EventArgs e)
        {
            if (!Sub_SaveBill()) return;
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes this body run only once. It runs after Load has built the
            // columns, and the loaded result decides between add and modify mode.
            timer1.Enabled = false;
            if (!this.BillOld.ShowBill(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillAdd;
                Sub_AddBill();
            }
            else
            {
                this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillModify;
                Sub_ShowBill();
            }
        }

        private void Sub_AddBill()
        {
            DataSet Ds;
            ClsCN oCN = new ClsCN();
            // Rebuilds the columns before the item rows are written. If the query returns null or
            // no rows, the grid stays empty.
            initGrid();
            if (HBillType == "扣款")
            {
                Ds = oCN.RunProcReturn("select * from Gy_DeductItem ","Gy_DeductItem");
            }
            else
            {
                Ds = oCN.RunProcReturn("select * from Gy_SubsidyItem ", "Gy_SubsidyItem");
            }

            if (Ds == null || Ds.Tables[0].Rows.Count == 0)
            {

                return;
            }
            else
            {
                for (int i = 0; i <= Ds.Tables[0].Rows.Count - 1; i++)
                {
                    // Each item table row fills the grid row with the same index with its HItemID
                    // and HName, leaving the amount and remark for the user.
                    grdMain.Rows[i].Cells[HItemIDCol].Value = ClsPub.isLong(Ds.Tables[0].Rows[i]["HItemID"]); 
                    grdMain.Rows[i].Cells[HItemNameCol].Value = ClsPub.isStrNull(Ds.Tables[0].Rows[i]["HName"]);
                }
            }
        }
    
        #region 输入框事件

        #region "网格事件"
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Does nothing while grdStatus is false. Otherwise it marks the sum helper as editing;
            // the two listed key codes have empty cases and add nothing further.
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
               
                case 118:
                    break;
                case 117:
                    break;
            }
        }
        #endregion
        #endregion

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled when AllowEdit returns true for the current column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // The grid reuses its text box editor across cells. Detaching the KeyDown handler here
            // stops a new handler from stacking up on every edit, which would run Sub_GridKey
            // several times per key.
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // Only text box editors are hooked, and only while a current cell exists. The
                    // control is kept in EditingControl so CellEndEdit can detach the same
                    // handler.
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        DataGridViewTextBoxEditingControl EditingControl;//声明在类里面
        /// <summary>
        /// Forwards every key pressed in the cell editor, with the current row and column, to
        /// Sub_GridKey.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }
        #endregion
    }
}
