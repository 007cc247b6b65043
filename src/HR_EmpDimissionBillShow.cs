/*
 * Puts the form into a bill state and sets the toolbar to match. Sub_AddBill starts a blank bill
 * in 单据新增态. Sub_OperStatus sets the buttons, the header group, grdStatus and the stamp picture
 * from BillStatus. In browse state it also reads the checker, closer and voider labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
#region 说明
/*
日    期: 2014年5月9日
模块名称: 编辑界面使用
说    明: 页面设置、显示单据
 */
#endregion
namespace PayM
{
    public partial class HR_EmpDimissionBill : Form
    {
        private void Sub_AddBill()
        {
            // Replaces both bill objects, so nothing of the previous bill stays in BillOld or
            // BillNew.
            BillNew = new DAL.ClsHR_EmpDimissionBill();
            BillOld = new DAL.ClsHR_EmpDimissionBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.单据新增态;
            this.Sub_OperStatus();
            Sub_ClearBill();

            // The number is generated after Sub_ClearBill, which empties gbUp where txtHBillNo
            // sits.
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.单据浏览态:
                    #region
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;

                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;

                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    fz.Enabled = true;
                   
                    // Browse state reads the bill's stage from the labels. A blank checker means
                    // unchecked; a checker with no closer means checked; a checker with a closer
                    // means closed. Example: checker set and closer blank enables uncheck and
                    // close and disables edit and delete.
                    if (txtHChecker.Text.Trim() == "")//未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;

                    }
                    else
                    {
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")//已经审核还没有关闭
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            gb.Enabled = true;
                            hf.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // The old image is disposed before loading a new one, since
                            // Image.FromFile keeps the file open until the image is disposed.
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image =System.Drawing.Image.FromFile((Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));

                        }
                        else//已关闭
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            gb.Enabled = false;
                            hf.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = System.Drawing.Image.FromFile((Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }
                    }


                    // A voider name overrides the stage above. Every edit, row, save, check and
                    // close button is turned off, zc is enabled for restoring, and the stamp
                    // switches.
                    if (txtHDeleteMan.Text.Trim() == "")//未作废
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        zf.Enabled = false;
                        zc.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile((Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }

                    // Browse state locks the header group and sets grdStatus false, which blocks
                    // the grid's cell checks.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                    #endregion
                
                // Add and edit states set the same flags. Navigation, check, close, void, print
                // preview and copy are off; save, abandon and the row buttons are on. The header
                // unlocks and grdStatus turns true.
                case ClsPub.Enum_BillStatus.单据新增态://新增态
                    #region

                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;


                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;


                    sh.Enabled = false;
                    qsh.Enabled = false;
                    gb.Enabled = false;
                    hf.Enabled = false;

                    zf.Enabled = false;
                    zc.Enabled = false;

                    sz.Enabled=false; 
                    syz.Enabled=false;
                    xyz.Enabled=false;
                    mz.Enabled=false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    this.pic1.Visible = false;
              
                    this.pic1.Image =null;

                    break;
                    #endregion

                case ClsPub.Enum_BillStatus.单据编辑态://编辑态
                    #region
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;


                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;


                    sh.Enabled = false;
                    qsh.Enabled = false;
                    gb.Enabled = false;
                    hf.Enabled = false;

                    zf.Enabled = false;
                    zc.Enabled = false;

                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    this.pic1.Visible = false;
                  
                    this.pic1.Image = null;
                    break;

                    #endregion
                // Any other status, including 单据复制态, leaves the toolbar as it was.
                default:
                    break;
            }
        }

    }
}
