/*
 * Loads the first sheet of a chosen Excel workbook into the grid, then turns each grid row into
 * one bill with one detail line and saves it. The user must load a file through the folder button
 * first, then press import, because WriteClass reads only what is in grdmain. Each row is mapped
 * by Mater_WriteClass, which looks up names through the view objects and fills the shared BillNew
 * before WriteClass saves it. After a run the grid is emptied, so the same rows cannot be imported
 * twice without reloading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using DBUtility;
using SQLHelper;
using Pub_Class;
using DAL;
using Model;

namespace BaseSet
{
    public partial class Gy_DataInTmp_DuSubsidyItem : Form
    {
        public Gy_DataInTmp_DuSubsidyItem()
        {
            InitializeComponent();
        }

        ClsGy_DataInTmp_DuSubsidyItem oTmp = new ClsGy_DataInTmp_DuSubsidyItem();
        /// <summary>
        /// One bill object is shared by all rows: each accepted row overwrites its header fields
        /// and replaces its detail list before AddBill runs.
        /// </summary>
        ClsPay_DuSubsidyItemBill BillNew = new ClsPay_DuSubsidyItemBill();
        /// <summary>
        /// Holds the last file picked in the dialog, or an empty string when the dialog returned no
        /// file.
        /// </summary>
        public string ExcelPath;
        ClsGy_DuSubsidyItem_View oDuHlp = new ClsGy_DuSubsidyItem_View();
        ClsGy_Department_View oDept = new ClsGy_Department_View();
        ClsGy_Group_View oGroup = new ClsGy_Group_View();
        ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
        private   void   initHeadCaption()
        {
        }
        private void yl_Click(object sender, EventArgs e)
        {
            // The import path is chosen by the combo's text; with no item selected the text is
            // empty, so nothing is written but the completion message still appears.
            WriteClass(cmbHDataInTmp.Text);
        }
        public   void   WriteClass(string sName)
        {
            ClsCN oCN = new ClsCN();

            if (sName == "扣补项目费用导入")
            {
                for (int i = 0; i <= grdmain.Rows.Count - 1; i++)
                {
                    // Rows whose first grid column is empty are treated as blank and skipped,
                    // whatever that column's header is.
                    if (ClsPub.isStrNull(grdmain.Rows[i].Cells[0].Value) != "" )
                    {
                        // A bill is saved only when today is in an open pay period and the item,
                        // department, team and employee names all match. Other rows are skipped
                        // silently, and the completion message gives no count.
                        if( Mater_WriteClass(i))
                        {
                            BillNew.AddBill(ref ClsPub.sExeReturnInfo);

                        }
                    }
                }
            }
            MessageBox.Show("导入完毕");
            // Clearing the data source after the loop stops a second click from saving the same
            // rows again.
            grdmain.DataSource = null;
        }
        /// <summary>
        /// Fills the shared BillNew for one grid row and returns false when today is in no open
        /// pay period or at the first name that cannot be matched. Lookups run in this order:
        /// department, team, deduction item, employee. On false, BillNew may be partly filled,
        /// but the caller never saves it.
        /// </summary>
        private bool Mater_WriteClass(int row)
        {
            string sBill;
            // A bill code is requested for every row before any check, including rows that are
            // later rejected.
            sBill = ClsPub.CreateBillCode("2233", ref  ClsPub.sExeReturnInfo, true);
            int i;
            int j;
            int k;
            int l;
            // Columns are found by header text, so the sheet's first row must carry these exact
            // headings.
            i = Gy_BaseFun.Fun_GetCol("扣补项目", grdmain);
            j = Gy_BaseFun.Fun_GetCol("部门", grdmain);
            k = Gy_BaseFun.Fun_GetCol("班组", grdmain);
            l = Gy_BaseFun.Fun_GetCol("职员", grdmain);

            string strDuSubsidy;
            string strDept;
            string strGroup;
            string strEmp;
            strDuSubsidy = ClsPub.isStrNull(grdmain.Rows[row].Cells[i].Value);
            strDept = ClsPub.isStrNull(grdmain.Rows[row].Cells[j].Value);
            strGroup = ClsPub.isStrNull(grdmain.Rows[row].Cells[k].Value);
            strEmp = ClsPub.isStrNull(grdmain.Rows[row].Cells[l].Value);

               // The year and period are those of the bill date; a date outside an open period
               // saves nothing.
               int iHYear = 0, iHPeriod = 0;
               string sMessage = "";
               if (!Xt_BaseBillFun.Fun_AllowYearPeriod_Pay(DateTime.Today, ref iHYear, ref iHPeriod, ref sMessage))
               {
                   return false;
               }
               BillNew.omodel.HYear = iHYear;
               BillNew.omodel.HPeriod = iHPeriod;
               BillNew.omodel.HBillNo = sBill;
               BillNew.omodel.HDate = DateTime.Today;
               BillNew.omodel.HRemark = "系统导入";
               if (oDept.GetInfoByName(strDept))
               {
                   BillNew.omodel.HDeptID = oDept.omodel.HItemID;
               }
               else
               {
                   BillNew.omodel.HDeptID = 0;
                   //继续导入
                   return false;
               }

               if (oGroup.GetInfoByName(strGroup))
               {
                   BillNew.omodel.HGroupID = oGroup.omodel.HItemID;
               }
               else
               {
                   BillNew.omodel.HGroupID = 0;
                   //继续导入
                   return false;
               }

               BillNew.omodel.HExplanation = ClsPub.isStrNull(grdmain.Rows[row].Cells[Gy_BaseFun.Fun_GetCol("摘要", grdmain)].Value);
               BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(grdmain.Rows[row].Cells[Gy_BaseFun.Fun_GetCol("内部单据号", grdmain)].Value);
         
// 默认自动保存为false
                  BillNew.omodel.HAutoSaveFlag = false ;


               // A new list per row means every saved bill holds exactly one detail, numbered 1.
               BillNew.DetailColl = new List<ClsPay_DuSubsidyItemBillSub>();
               ClsPay_DuSubsidyItemBillSub oDetail = new ClsPay_DuSubsidyItemBillSub();
               oDetail.HEntryID = 1;

               // 如果没有找到对应的扣补项目则返回错误
               if (oDuHlp.GetInfoByName(strDuSubsidy))
               {
                   oDetail.HDuSubsidyItemID = oDuHlp.omodel.HItemID;
               }
               else
               {
                   oDetail.HDuSubsidyItemID = 0;
                   return false;
               }

               // 如果没有找到对应的职员则返回错误
               if (oEmp.GetInfoByName(strEmp))
               {
                   oDetail.HEmpID = oEmp.omodel.HItemID;
               }
               else
               {
                   oDetail.HEmpID = 0;
                   return false;
               }

               // Quantity, price and amount are read separately and the amount is not recomputed;
               // for example, quantity 2, price 3 and amount 5 are saved as 2, 3 and 5.
               oDetail.HQty = ClsPub.isDoule(grdmain.Rows[row].Cells[Gy_BaseFun.Fun_GetCol("数量", grdmain)].Value);
               oDetail.HPrice = ClsPub.isDoule(grdmain.Rows[row].Cells[Gy_BaseFun.Fun_GetCol("单价", grdmain)].Value);
               oDetail.HMoney = ClsPub.isDoule(grdmain.Rows[row].Cells[Gy_BaseFun.Fun_GetCol("金额", grdmain)].Value);


                   BillNew.DetailColl.Add(oDetail);


            return true;
                   
        }
        
        
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void K3_OutMachFeeDataIn_Load(object sender, EventArgs e)
        {
            initHeadCaption();

        }
        private void OpenExcelData(string sPath)
        {
            string sTableName = "Sheet1";
            // Jet 4.0 with Excel 8.0 reads the older .xls format; IMEX=1 makes columns with mixed
            // types come back as text.
            string sCon = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + sPath + ";" + "Extended Properties='Excel 8.0;IMEX=1'";
            DataSet myData = new DataSet();
            OleDbConnection myConn = new OleDbConnection(sCon);

            try
            {
                myConn.Open();
                // Only the sheet named Sheet1 is read; with Jet's default header setting its first
                // row becomes the column names used by Fun_GetCol.
                OleDbDataAdapter myCommand = new OleDbDataAdapter("select * from [" + sTableName + "$]", myConn);
                myCommand.Fill(myData);
                grdmain.DataSource = myData.Tables[0];

            }
            catch (System.Exception ex)
            {
                // On failure the grid keeps whatever data source it already had.
                MessageBox.Show("引入EXCEL数据失败！请与管理员联系！" + ex.Message);
            }
            finally
            {
                // The connection is closed in finally so a failed read does not leave the file
                // open.
                myConn.Close();
            }
        }

        private void button1_Click_1(object sender, EventArgs  e)
        {
            OpenExcelFile.Title = "Open Excel File  ";
            // FileName is reset first so that cancelling the dialog leaves it empty and sends
            // control to the else branch.
            OpenExcelFile.FileName = "";
            OpenExcelFile.Filter = "Microsoft Office Excel Files(*.xls)|*.xls|(*.csv)|*.csv";
            OpenExcelFile.ShowDialog();
            if (OpenExcelFile.FileName != "")
            {
                ExcelPath = OpenExcelFile.FileName;
                OpenExcelData(ExcelPath);
            }
            else
                ExcelPath = "";
        }
  }
}
