/*
 * Sets up and handles the detail grid grdMain. initGrid builds its columns, and the cell, scroll
 * and width events call Xt_BaseBillFun.SetSumGrid with oSumGrid. Each editing session attaches a
 * KeyDown handler to its text box and detaches it when the edit ends, routing keys to Sub_GridKey.
 * The row and cell checks here accept every input.
 */
using System;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using Model;
#region 说明
/*
日    期: 2014年05月09日
模块名称: 页面Grid事件处理
*/
#endregion
namespace PayM
{
    //grid事件处理
    public partial class HR_EmpDimissionBill : Form
    {
        #region 页面公共变量定义
        #region Grid使用变量

        /// <summary>
        /// Column indices in grdMain; initGrid and the helpers address columns by these numbers.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEntryIDCol = 2;
        public const short HRemarkCol = 3;
        public const short HSourceInterIDCol = 4;
        public const short HSourceEntryIDCol = 5;
        public const short HSourceBillNoCol = 6;
        public const short HSourceBillTypeCol = 7;
        public const short HRelationQtyCol = 8;
        public const short HRelationMoneyCol = 9;
        public const short HCloseManCol = 10;
        public const short HEntryCloseDateCol = 11;
        public const short HCloseTypeCol = 12;

        #endregion

        #endregion
        private DataGridViewTextBoxEditingControl EditingControl;
        private void initGrid()
        {
            // Sets sixteen columns, so indices 13 to 15 get no header here. initGridFst runs after
            // the count is set and before the headers below.
            grdMain.ColumnCount = 4 + 12;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
   

            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[4].HeaderText = "源单主内码";
            grdMain.Columns[6].HeaderText = "源单单号";
            grdMain.Columns[5].HeaderText = "源单子内码";
            grdMain.Columns[7].HeaderText = "源单类型";
            grdMain.Columns[8].HeaderText = "关联数量";
            grdMain.Columns[9].HeaderText = "关联金额";
            grdMain.Columns[10].HeaderText = "行关闭人";
            grdMain.Columns[11].HeaderText = "关闭时间";
            grdMain.Columns[12].HeaderText = "手工关闭";
            



            // Hides the tag column and the entry-ID column at index 2.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[2].Visible = false;
            string a, b;
            // The helper takes the remark and tag column indices as strings, here "3" and "0".
            a = HRemarkCol.ToString();
            b = HTagCol.ToString();
            Xt_BaseBillFun.initGridLast(a, b, oSumGrid);
    

        }

        private void RowCount(int sRow, int sTag)
        {
            

        }

        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            // Resets the helper's edit flag and accepts any cell.
            oSumGrid.EditStatus = false;
            
            return true;
        }
        /// <summary>
        /// 检测grid一行数据是否录入正确
        /// </summary>
        /// <param name="Row">Grid行数</param>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {
            
            Pub_Class.Cell oCell;
            oCell = new Pub_Class.Cell();

            return true;

        }
        //响应回车,和功能键 
        private void Sub_GridKey(int sKeyCode, int sRow,int sCol,DataGridViewTextBoxEditingControl oEdit)
        {

        }

        private bool IsNullRow(int Row)
        {
            return true;

        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

         int sCol = grdMain.CurrentCell.ColumnIndex;
            


            // The edit is cancelled whenever AllowEdit returns true for this column and the
            // current grdStatus.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, this.oSumGrid,sCol))
            {
                e.Cancel = true;
                return;
            }

        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();    
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
               
                     
            RowCount(e.RowIndex, 0);

            // Detaching with a new delegate still works, because delegates with the same method
            // and target compare equal. This keeps one KeyDown handler per editing session.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }

        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Outside add and edit states, grdStatus is false and nothing is checked.
            if (!grdStatus) { return; }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // CheckGridRow returns true for every row, so the empty branch never runs.
            if (!CheckGridRow(oSumGrid.OldCell.Row)) { }

        }

        

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the key code and the current row and column to Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex,EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
    }
}
