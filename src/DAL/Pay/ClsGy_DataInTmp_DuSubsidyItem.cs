namespace DAL
{
    /// <summary>
    /// 扣补项目费用导入：导入的行由界面直接存为扣补项目费用单（ClsPay_DuSubsidyItemBill）
    /// </summary>
    public class ClsGy_DataInTmp_DuSubsidyItem
    {
    }
}
