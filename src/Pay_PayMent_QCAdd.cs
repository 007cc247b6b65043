/*
 * Records one opening-balance row in Pay_InitReportBalBill for a chosen year and period,
 * department, group, employee, product, process, unit and task bill. Each lookup button opens a
 * picker and stores the picked record's id in the text box's Tag and its display text in Text;
 * clearing a box's text resets most Tags to "0". The caller sets HYear and HPeriod before showing
 * the form, and Load copies them into the year and month combos. Save reads every Tag and text
 * back, deletes a matching row if the user agrees to overwrite, and then inserts the new row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DAL;
using Pub_Class;
using SQLHelper;
using DBUtility;
using BLL;
namespace PayM
{
    public partial class Pay_PayMent_QCAdd : Form
    {
        /// <summary>
        /// Set by the caller before the form loads and shown in the disabled year and month combos;
        /// button1_Click overwrites both from the combos.
        /// </summary>
        public int HYear;
        public int HPeriod;
        /// <summary>
        /// These fields hold the values button1_Click reads from the controls just before building
        /// its SQL, and nothing else in this class reads them.
        /// </summary>
        private long HMaterID;
        private long HDeptID;
        private long HGroupID;
        private long HEmpID;
        private long HProcID;
        private long HUnitID;
        private double HMoney;
        private long HICMOInterID;
        private string HICMOBillNo;
        private string HRemark;

        public Pay_PayMent_QCAdd()
        {
            InitializeComponent();
        }
        //产品
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            // When the picker returns a product, its unit is filled in as well, so a later
            // cmdHUnitID_Click can replace that unit. Cancelling clears the product and the unit
            // together.
            DAL.ClsGy_Material_View osetting = new ClsGy_Material_View();
            if (osetting.RefreshView())
            {
                txtHMaterID.Tag = osetting.omodel.HItemID;
                txtHMaterID.Text = osetting.omodel.HNumber;
                txtHMaterName.Text = osetting.omodel.HName;
                //符加计量单位

                txtHUnitID.Tag = osetting.omodel.HUnitID;
                txtHUnitID.Text = osetting.omodel.HUnitName;
            }
            else
            {
                txtHMaterID.Tag = 0;
                txtHMaterID.Text = "";
                txtHMaterName.Text = "";
                txtHUnitID.Tag = 0;
                txtHUnitID.Text = "";
            }

        }
        //产品
        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            // Only the Tag and the product name are reset; the unit picked with the product keeps
            // its id and text.
            if (txtHMaterID.Text.Trim() == "")
            {
                txtHMaterID.Tag = "0";
                txtHMaterName.Text = "";
            }
        }

        /// <summary>
        /// Fills the department box, although the handler's name says CostItem; the designer wires
        /// cmdHDeptID to it.
        /// </summary>
        private void cmdHCostItemID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View osetting = new ClsGy_Department_View();
            if (osetting.RefreshView())
            {
                txtHDeptID.Text = osetting.oModel.HName;
                txtHDeptID.Tag = osetting.oModel.HItemID;

            }
            else
            {
                txtHDeptID.Text = "";
                txtHDeptID.Tag = 0;
            }
        }

        /// <summary>
        /// Tag "0" becomes id 0 when ClsPub.isLong reads it on save.
        /// </summary>
        private void txtHCostItemID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
                txtHDeptID.Tag = "0";
        }

        /// <summary>
        /// If the cost period cannot be read, the method returns before any years are added, so the
        /// year combo stays empty.
        /// </summary>
        private void Pay_PayMent_QCAdd_Load(object sender, EventArgs e)
        {
           
            //获取系统年月
            if (!ClsPub.Sub_CBGetCurPeriod()) { MessageBox.Show("获取成本会计期间失败!"); return; };
            //加入可供选择年份
            cmbHYear.Items.Add(ClsPub.CBCurYear);
            // The list offers the current cost year and the three years before it: for a current
            // year Y, the items are Y, Y-1, Y-2 and Y-3.
            cmbHYear.Items.Add(ClsPub.CBCurYear-1);
            cmbHYear.Items.Add(ClsPub.CBCurYear-2);
            cmbHYear.Items.Add(ClsPub.CBCurYear-3);


            //打开的是修改时
            cmbHYear.Text = ClsPub.isStrNull(HYear);
            // Both combos are disabled drop-down lists, so the year and month passed in by the
            // caller are what gets saved.
            cmbHPeriod.Text = ClsPub.isStrNull(HPeriod);
           
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void button1_Click(object sender, EventArgs e)
        {

            ClsCN oclscn = new ClsCN();
          
            // Ids come from the Tags rather than the Text, so text typed by hand without using a
            // picker saves as the previous Tag or as 0.
            HYear = ClsPub.isInt(cmbHYear.Text);
            HPeriod = ClsPub.isInt(cmbHPeriod.Text);
            HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            HGroupID = ClsPub.isLong(txtHGroupID.Tag);
            HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            HMaterID = ClsPub.isLong(txtHMaterID.Tag);
            HProcID = ClsPub.isLong(txtHProcID.Tag);
            HUnitID = ClsPub.isLong(txtHUnitID.Tag);

            HMoney = ClsPub.isDoule(txtHMoney.Text);
            // The task bill box has no TextChanged handler, so its Tag keeps whatever
            // FillSelectData last stored there, even when its text is cleared.
            HICMOInterID = ClsPub.isLong(txtHICMOBillNo.Tag);
            HICMOBillNo = ClsPub.isStrNull(txtHICMOBillNo.Text);
            HRemark = ClsPub.isStrNull(txtHRemark.Text);

            // The WHERE clause matches the same ten fields the insert writes. String values have
            // their quotes doubled, so a'b becomes 'a''b' in the SQL.
            DataSet odsexist = oclscn.RunProcReturn("select * from Pay_InitReportBalBill where HYear=" + HYear.ToString() + " and HPeriod=" + HPeriod.ToString() + " and HDeptID=" + HDeptID.ToString() + " and HGroupID=" + HGroupID.ToString() + " and HEmpID=" + HEmpID.ToString() + " and HMaterID=" + HMaterID.ToString() + " and HProcID=" + HProcID.ToString() + " and HICMOBillNo='" + HICMOBillNo.Replace("'", "''") + "' and HICMOInterID=" + HICMOInterID.ToString() + " and HUnitID=" + HUnitID.ToString() + "", "Pay_InitReportBalBill");
            if (odsexist.Tables[0].Rows.Count > 0)
            {
                // Cancel returns without inserting, so the old row stays. OK deletes every
                // matching row and then falls through to the insert below.
                if (MessageBox.Show("该员工对应工序已存在期初，是否覆盖？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Delete and insert are two separate RunProc calls with nothing shown tying
                    // them together.
                    oclscn.RunProc("delete Pay_InitReportBalBill  where HYear=" + HYear.ToString() + " and HPeriod=" + HPeriod.ToString() + " and HDeptID=" + HDeptID.ToString() + " and HGroupID=" + HGroupID.ToString() + " and HEmpID=" + HEmpID.ToString() + " and HMaterID=" + HMaterID.ToString() + " and HProcID=" + HProcID.ToString() + " and HICMOBillNo='" + HICMOBillNo.Replace("'", "''") + "' and HICMOInterID=" + HICMOInterID.ToString() + " and HUnitID=" + HUnitID.ToString() + "");
                }
                else
                    return;
            }

            ///////插入
            oclscn.RunProc("insert into  Pay_InitReportBalBill (HYear,HPeriod,HBillType,HDate  ,HDeptID,HGroupID,HEmpID,HMaterID,HProcID,HUnitID,HBeginQty ,HReceiveQty,HSendQty,HEndQty,HBeginBal,HReceiveBal,HSendBal,HEndBal ,HICMOInterID,HICMOBillNo,HRemark,HMaker,HMakeDate) values (" + HYear.ToString() + "," + HPeriod.ToString() + ",2213,getdate()," + HDeptID.ToString() + "," + HGroupID.ToString() + "," + HEmpID.ToString() + "," + HMaterID.ToString() + "," + HProcID.ToString() + "," + HUnitID.ToString() + "," + HMoney.ToString() + ",0,0,0,0,0,0,0," + HICMOInterID.ToString() + ",'" + HICMOBillNo.Replace("'", "''") + "','" + HRemark.Replace("'", "''") + "','" + ClsPub.isStrNull(ClsPub.CurUserName).Replace("'", "''") + "',getdate())");

            // The form stays open after saving, so pressing Save again finds the row it just wrote
            // and asks to overwrite it.
            MessageBox.Show("保存完毕！");
        }




        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View osetting = new ClsGy_Group_View();
            if (osetting.RefreshView())
            {
                txtHGroupID.Text = osetting.oModel.HName;
                txtHGroupID.Tag = osetting.oModel.HItemID;

            }
            else
            {
                txtHGroupID.Text = "";
                txtHGroupID.Tag = 0;
            }
        }


        //选择工序
        private void cmdHProcID_Click(object sender, EventArgs e)
        {
            //按任务单选工序
            if (ClsPub.isLong(txtHICMOBillNo.Tag) == 0)
            {
                // With no task bill chosen (Tag 0), any process can be picked. Otherwise the
                // choice is limited to that task bill's processes, so pick the task bill before
                // the process.
                ClsBaseSelect_InterFace.SetTextByProc(txtHProcID);
            }
            else
            {
                ClsBaseSelect_InterFace.SetTextByProc_ICMO(txtHProcID, ClsPub.isLong(txtHICMOBillNo.Tag));
            }

           
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View osetting = new ClsGy_Employee_View();
            if (osetting.RefreshView())
            {
                txtHEmpID.Text = osetting.oModel.HName;
                txtHEmpID.Tag = osetting.oModel.HItemID;

            }
            else
            {
                txtHEmpID.Text = "";
                txtHEmpID.Tag = 0;
            }
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
                txtHGroupID.Tag = "0";
        }

        private void txtHProcID_TextChanged(object sender, EventArgs e)
        {
            if (txtHProcID.Text.Trim() == "")
                txtHProcID.Tag = "0";
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
                txtHEmpID.Tag = "0";
        }

        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Unit_View osetting = new ClsGy_Unit_View();
            if (osetting.RefreshView())
            {
                txtHUnitID.Text = osetting.oModel.HName;
                txtHUnitID.Tag = osetting.oModel.HItemID;

            }
            else
            {
                txtHUnitID.Text = "";
                txtHUnitID.Tag = 0;
            }
        }

        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            if (txtHUnitID.Text.Trim() == "")
                txtHUnitID.Tag = "0";

        }

        private void cmdHICMOBillNo_Click(object sender, EventArgs e)
        {
            // Refresh("") opens the task-bill list; only a confirmed selection reaches
            // FillSelectData.
            Cls_S_K3_ICMOForProdInList _Client = new Cls_S_K3_ICMOForProdInList();
            if (_Client.Refresh(""))
            {
                //为界面赋值
                FillSelectData(_Client.oBillSelectColl);

            }
        }

        /// <summary>
        /// For each selected bill of type "85", reads its header row (hsubid=0) and overwrites the
        /// department, product, unit and task bill fields. With several bills selected, the last
        /// such bill in the list decides the values.
        /// </summary>
        private void FillSelectData(System.Collections.Generic.List<DBUtility.BillSelect> oList)
        {
            DataSet odsICMO;
            ClsCN SQLHelper = new ClsCN();
            int iRow = -1;
            foreach (BillSelect Item in oList)
            {
                iRow = iRow + 1;

                if (Item.BillType == "85")//任务单
                {
                    Application.DoEvents();

                    // Reads Rows[0] without checking the row count.
                    odsICMO = SQLHelper.RunProcReturn("select * from h_v_K3_ICMOBillList where hmainid=" + Item.BillMainID.ToString() + " and hsubid=0", "h_v_K3_ICMOBillList");
                    //部门
                    txtHDeptID.Tag = ClsPub.isLong(odsICMO.Tables[0].Rows[0]["HDeptID"]);
                    txtHDeptID.Text = ClsPub.isStrNull(odsICMO.Tables[0].Rows[0]["部门"]);
                    //物料
                    txtHMaterID.Tag = ClsPub.isLong(odsICMO.Tables[0].Rows[0]["HMaterID"]);
                    txtHMaterID.Text = ClsPub.isStrNull(odsICMO.Tables[0].Rows[0]["物料代码"]);
                    txtHMaterName.Text = ClsPub.isStrNull(odsICMO.Tables[0].Rows[0]["物料名称"]);

                    //计量单位
                    txtHUnitID.Tag = ClsPub.isLong(odsICMO.Tables[0].Rows[0]["HUnitID"]);
                    txtHUnitID.Text = ClsPub.isStrNull(odsICMO.Tables[0].Rows[0]["计量单位"]);

                    //生产任务单
                    txtHICMOBillNo.Tag = ClsPub.isLong(odsICMO.Tables[0].Rows[0]["HMainID"]);
                    txtHICMOBillNo.Text = ClsPub.isStrNull(odsICMO.Tables[0].Rows[0]["单据号"]);
                    
                    Application.DoEvents();

                }
            }
        }
      


       
    }
}
