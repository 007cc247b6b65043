/*
 * Head class that adds nothing to the inherited bill-head columns.
 */
namespace Model
{
    public class ClsCB_ItemMoneyBillMain : DBUtility.ClsXt_BaseBillMain
    {
    }
}
