/*
 * Builds one month's wage bills, one per active department that matches the range chosen earlier
 * in the wizard. For each department it looks up the bills already saved for that year and period
 * and, depending on HSetType, either skips the department or deletes those bills. It then lists
 * the department's active employees, asks h_p_Pay_GetPayMent for each one's wage figures and saves
 * a single bill with one line per employee. HYear, HPeriod, HSetType and the department filter
 * come from the base run step. Any failure shows a message and ends the run at once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using PayM;

namespace CostM
{
    /// <summary>
    /// 工资成本核算向导第4步：确认后为每个部门生成一张工资单，部门里每个在用的职员一行，
    /// 工资项目取 h_p_Pay_GetPayMent。HSetType 0 先删除该部门本月的工资单，1 跳过本月已有工资单的部门。
    /// </summary>
    public class Pay_PayMentBillAutoAddnew4 : Pay_WizardDeptRunStep
    {
        public Pay_PayMentBillAutoAddnew4() : base("工资成本核算向导", "生成工资单")
        {
        }

        protected override bool Fun_Next()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            // Fun_DeptWhere supplies the range condition and Fun_Paras its parameters; stopped
            // departments are left out, and the rest are processed in order of their numbers.
            DataSet dsDept = oCN.RunProcReturn("select HItemID from Gy_Department where HStopflag=0 and " + Fun_DeptWhere() + " order by HNumber", "Gy_Department", Fun_Paras());
            if (dsDept == null)
            {
                MessageBox.Show("读取部门失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            foreach (DataRow drDept in dsDept.Tables[0].Rows)
            {
                long HDeptID = Pub_Class.ClsPub.isLong(drDept["HItemID"]);
                DataSet dsHave = oCN.RunProcReturn("select HInterID from Pay_PayMentBillMain where HYear=@HYear and HPeriod=@HPeriod and HDeptID=@HDeptID", "Pay_PayMentBillMain",
                    new SqlParameter("@HYear", HYear), new SqlParameter("@HPeriod", HPeriod), new SqlParameter("@HDeptID", HDeptID));
                // With HSetType 1, a department that already has a bill this month is left
                // untouched; with any other value, the loop below deletes each such bill before a
                // new one is built.
                if (dsHave.Tables[0].Rows.Count > 0 && HSetType == 1)
                {
                    continue;
                }
                foreach (DataRow drHave in dsHave.Tables[0].Rows)
                {
                    // A failed delete stops the run; bills deleted or saved for earlier
                    // departments are not restored here.
                    if (new DAL.ClsPay_PayMentBill().DeleteBill(Pub_Class.ClsPub.isLong(drHave[0]), ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                    {
                        MessageBox.Show("删除原工资单失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return false;
                    }
                }
                DataSet dsEmp = oCN.RunProcReturn("select HItemID, HName, HPostID, HEmpType from Gy_Employee where HDeptID=@HDeptID and HStopflag=0 order by HNumber", "Gy_Employee",
                    new SqlParameter("@HDeptID", HDeptID));
                // A department without active employees gets no new bill, even though its old
                // bills were already deleted above when HSetType is not 1.
                if (dsEmp.Tables[0].Rows.Count == 0)
                {
                    continue;
                }
                DAL.ClsPay_PayMentBill oBill = new DAL.ClsPay_PayMentBill();
                // The bill number is drawn before any lines exist; HDate is the day the wizard
                // runs, not a date inside the chosen period.
                oBill.omodel.HBillNo = Pub_Class.ClsPub.CreateBillCode(oBill.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                oBill.omodel.HDate = DateTime.Today;
                oBill.omodel.HYear = HYear;
                oBill.omodel.HPeriod = HPeriod;
                oBill.omodel.HDeptID = HDeptID;
                foreach (DataRow drEmp in dsEmp.Tables[0].Rows)
                {
                    // Only the first row the procedure returns is used; its columns are read by
                    // their Chinese names below, so renaming a column in the procedure breaks this
                    // mapping.
                    DataRow drPay = oCN.RunProcReturn("exec h_p_Pay_GetPayMent @HYear,@HPeriod,@HEmpID", "h_p_Pay_GetPayMent", new SqlParameter("@HYear", HYear),
                        new SqlParameter("@HPeriod", HPeriod), new SqlParameter("@HEmpID", drEmp["HItemID"])).Tables[0].Rows[0];
                    Model.ClsPay_PayMentBillSub subline = new Model.ClsPay_PayMentBillSub();
                    // Entry numbers follow the lines already in DetailColl, e.g. the third
                    // employee added gets 3.
                    subline.HEntryID = oBill.DetailColl.Count + 1;
                    subline.HEmpID = Pub_Class.ClsPub.isLong(drEmp["HItemID"]);
                    subline.HEmpName = Pub_Class.ClsPub.isStrNull(drEmp["HName"]);
                    subline.HPostID = Pub_Class.ClsPub.isLong(drEmp["HPostID"]);
                    subline.HEmpType = Pub_Class.ClsPub.isStrNull(drEmp["HEmpType"]);
                    subline.HPiecePay = Pub_Class.ClsPub.isSingle(drPay["计件工资"]);
                    subline.HTimesPay = Pub_Class.ClsPub.isSingle(drPay["计时工资"]);
                    subline.HWorkTimes = Pub_Class.ClsPub.isSingle(drPay["工时"]);
                    subline.HPayTotal = Pub_Class.ClsPub.isSingle(drPay["工资合计"]);
                    subline.HSubsidyTotal = Pub_Class.ClsPub.isSingle(drPay["补贴合计"]);
                    subline.HDeuctTotal = Pub_Class.ClsPub.isSingle(drPay["扣款合计"]);
                    subline.HShoudPay = Pub_Class.ClsPub.isSingle(drPay["应发工资"]);
                    subline.HTaxBefore = Pub_Class.ClsPub.isSingle(drPay["税前工资"]);
                    subline.HRelPay = Pub_Class.ClsPub.isSingle(drPay["实发工资"]);
                    oBill.DetailColl.Add(subline);
                }
                // Each department's bill is saved on its own, so a failure here leaves the bills
                // saved for earlier departments in place.
                if (oBill.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            // Reached only after every department was skipped, left without employees or saved.
            return true;
        }
    }
}
