/*
 * Binds each basic-data view or table name to its selection caption and record type through
 * ClsGy_Base_View<T>. Most classes only pass these two names; some use their own record type,
 * whose fields Fun_Model fills from columns of the same names. Three classes expose the protected
 * oList under a public name, and two add a lookup by group.
 */
namespace DAL
{
    using System.Collections.Generic;

    public class ClsGy_ClassTimePrj_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        /// <summary>
        /// The caption becomes the selection dialog title with 选择 appended, e.g. 核算方案选择.
        /// </summary>
        public ClsGy_ClassTimePrj_View() : base("Gy_ClassTimePrj", "核算方案")
        {
        }
    }

    public class ClsGy_DeductItem_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_DeductItem_View() : base("Gy_DeductItem", "扣款项目")
        {
        }
    }

    public class ClsGy_Department_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Department_View() : base("Gy_Department", "部门")
        {
        }
    }

    public class ClsGy_DuSubsidyItem_View : ClsGy_Base_View<Model.ClsGy_DuSubsidyItem_Model>
    {
        /// <summary>
        /// This is the list Fun_GetInfo fills; because each lookup creates a new list, a reference
        /// kept from an earlier call still holds the old results.
        /// </summary>
        public List<Model.ClsGy_DuSubsidyItem_Model> oModelList
        {
            get { return oList; }
        }

        public ClsGy_DuSubsidyItem_View() : base("Gy_DuSubsidyItem", "扣补项目")
        {
        }
    }

    public class ClsGy_Employee_View : ClsGy_Base_View<Model.ClsGy_Employee_Model>
    {
        public List<Model.ClsGy_Employee_Model> oEmpList
        {
            get { return oList; }
        }

        public ClsGy_Employee_View() : base("Gy_Employee", "职员")
        {
        }

        /// <summary>
        /// 取班组的职员到 oEmpList
        /// </summary>
        public bool GetInfoByGroup(long HGroupID)
        {
            // Gy_Employee must have an HGroupID column; all matching employees go into oEmpList,
            // and the one with the lowest number goes into omodel.
            return Fun_GetInfo(" and HGroupID=@p", HGroupID);
        }
    }

    public class ClsGy_ErrWorkPrice_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_ErrWorkPrice_View() : base("Gy_ErrWorkPrice", "异常工时工种")
        {
        }
    }

    public class ClsGy_Group_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Group_View() : base("Gy_Group", "班组")
        {
        }
    }

    public class ClsGy_InsuranceItem_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_InsuranceItem_View() : base("Gy_InsuranceItem", "保险项目")
        {
        }
    }

    public class ClsGy_Leave_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Leave_View() : base("Gy_Leave", "请假类型")
        {
        }
    }

    public class ClsGy_Material_View : ClsGy_Base_View<Model.ClsGy_Material_Model>
    {
        /// <summary>
        /// Maps into the material record type, so any of its fields that the view also has as
        /// columns are filled.
        /// </summary>
        public ClsGy_Material_View() : base("h_v_Gy_Material", "物料")
        {
        }
    }

    public class ClsGy_Post_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Post_View() : base("Gy_Post", "岗位")
        {
        }
    }

    public class ClsGy_Process_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Process_View() : base("Gy_Process", "工序")
        {
        }
    }

    public class ClsGy_Property_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Property_View() : base("Gy_Property", "属性")
        {
        }
    }

    public class ClsGy_Shifts_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Shifts_View() : base("Gy_Shifts", "班次")
        {
        }
    }

    public class ClsGy_Source_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Source_View() : base("Gy_Source", "生产资源")
        {
        }
    }

    public class ClsGy_SubsidyItem_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_SubsidyItem_View() : base("Gy_SubsidyItem", "补助项目")
        {
        }
    }

    public class ClsGy_Unit_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_Unit_View() : base("Gy_Unit", "计量单位")
        {
        }
    }

    public class ClsGy_WorkPayType_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsGy_WorkPayType_View() : base("Gy_WorkPayType", "工资类型")
        {
        }
    }

    public class ClsGy_WorkType_View : ClsGy_Base_View<Model.ClsGy_WorkType_Model>
    {
        public ClsGy_WorkType_View() : base("Gy_WorkType", "工种")
        {
        }
    }

    public class ClsIF_Department_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsIF_Department_View() : base("h_v_IF_Department", "部门")
        {
        }
    }

    public class ClsIF_Employee_View : ClsGy_Base_View<Model.ClsGy_Employee_Model>
    {
        /// <summary>
        /// Uses the employee record type but has no public list, so after a lookup outside code
        /// sees only omodel.
        /// </summary>
        public ClsIF_Employee_View() : base("h_v_IF_Employee", "职员")
        {
        }
    }

    public class ClsIF_Group_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsIF_Group_View() : base("h_v_IF_Group", "班组")
        {
        }
    }

    public class ClsIF_Material_View : ClsGy_Base_View<Model.ClsGy_Material_Model>
    {
        public ClsIF_Material_View() : base("h_v_IF_Material", "物料")
        {
        }
    }

    public class ClsIF_Process_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsIF_Process_View() : base("h_v_IF_Process", "工序")
        {
        }
    }

    public class ClsIF_Source_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsIF_Source_View() : base("h_v_IF_Source", "生产资源")
        {
        }
    }

    public class ClsIF_Unit_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        public ClsIF_Unit_View() : base("h_v_IF_Unit", "计量单位")
        {
        }
    }

    public class ClsK3_Employee_View : ClsGy_Base_View<Model.ClsK3_Employee_Model>
    {
        public List<Model.ClsK3_Employee_Model> oEmpList
        {
            get { return oList; }
        }

        public ClsK3_Employee_View() : base("h_v_K3_Employee", "职员")
        {
        }

        /// <summary>
        /// 取班组的职员到 oEmpList
        /// </summary>
        public bool GetInfoByGroup(long HGroupID)
        {
            // Same group lookup as ClsGy_Employee_View, run against h_v_K3_Employee.
            return Fun_GetInfo(" and HGroupID=@p", HGroupID);
        }
    }

    public class ClsK3_Material_View : ClsGy_Base_View<Model.ClsGy_Base_Model>
    {
        /// <summary>
        /// Unlike the other two material views, this one maps into the base model, so only the base
        /// model's fields are filled.
        /// </summary>
        public ClsK3_Material_View() : base("h_v_K3_Material", "物料")
        {
        }
    }
}
