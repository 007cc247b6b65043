/*
 * Field-only records for base data. Every type shares the internal ID, code and name from the base
 * class and adds its own columns: an employee's department, group, post and rate, a
 * deduction/subsidy item's default value, a material's model and unit, or a work type's pay
 * amount. String fields start as empty strings rather than null, so callers can read them without
 * a null check.
 */
namespace Model
{
    /// <summary>
    /// 基础资料记录：内码、代码、名称
    /// </summary>
    public class ClsGy_Base_Model
    {
        /// <summary>
        /// Numeric internal ID; it stays 0 until assigned.
        /// </summary>
        public long HItemID;
        public string HNumber = "";
        public string HName = "";
    }

    /// <summary>
    /// 职员
    /// </summary>
    public class ClsGy_Employee_Model : ClsGy_Base_Model
    {
        public long HDeptID;
        public long HGroupID;
        public long HPostID;
        public long HCTPrjID;
        public long HWorkTypeID;
        public double HEmpRate;
        public string HEmpType = "";
    }

    /// <summary>
    /// K3职员
    /// </summary>
    public class ClsK3_Employee_Model : ClsGy_Base_Model
    {
    }

    /// <summary>
    /// 扣补项目
    /// </summary>
    public class ClsGy_DuSubsidyItem_Model : ClsGy_Base_Model
    {
        public double HDefaultValue;
    }

    /// <summary>
    /// 物料
    /// </summary>
    public class ClsGy_Material_Model : ClsGy_Base_Model
    {
        public string HModel = "";
        public long HUnitID;
        public string HUnitNumber = "";
        public string HUnitName = "";
    }

    /// <summary>
    /// 工种
    /// </summary>
    public class ClsGy_WorkType_Model : ClsGy_Base_Model
    {
        public double HPayMoney;
    }
}
