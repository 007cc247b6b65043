-- 考勤与申请单据 (考勤汇报单, 请假申请单, 公出申请单, 加班申请单, 用车申请单, 异常工时申请单, 异常工时派工单): 表与列表视图
-- 基础资料表与 h_v_IF_* 视图在 02_base.sql

-- 考勤汇报单 表头
create table Pay_WorkTimesBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HDeptID bigint, HGroupID bigint, HSaveType bit
)
GO

-- 考勤汇报单 表体
create table Pay_WorkTimesBillSub (
    HInterID bigint, HEntryID int, HRemark nvarchar(255), HSourceInterID bigint, HSourceEntryID bigint,
    HSourceBillNo nvarchar(50), HSourceBillType nvarchar(50), HRelationQty decimal(18,4), HRelationMoney decimal(18,4),
    HCloseMan nvarchar(50), HEntryCloseDate datetime, HCloseType bit,
    HEmpID bigint, HEmpRate decimal(18,4), HPMTimes decimal(18,4), HAMTimes decimal(18,4), HBaseTimes decimal(18,4), HBaseDays decimal(18,4),
    HOverTimes decimal(18,4), HOverDays decimal(18,4), HLeaveTimes decimal(18,4), HLeaveDays decimal(18,4), HLateQty bigint, HLateTimes decimal(18,4),
    HEarlyQty bigint, HEarlyTimes decimal(18,4), HOutForEmpQty bigint, HOutForEmpTimes decimal(18,4), HOutForComQty bigint, HOutForComTimes decimal(18,4),
    HAbsentDays bigint, HRestFlag bit, HSchClassID bigint, HCTPrjID bigint, HWorkTypeID bigint, HPayMoney decimal(18,4),
    HMoney decimal(18,4)
)
GO

-- 考勤汇报单列表
create view h_v_Pay_WorkTimesBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HYear 年, m.HPeriod 月, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    s.HEmpID, e.HNumber 职员代码, e.HName 职员, s.HEmpRate 职员系数, s.HAMTimes 上午工时, s.HPMTimes 下午工时, s.HBaseTimes 基本工时, s.HBaseDays 基本天数,
    s.HOverTimes 加班工时, s.HOverDays 加班天数, s.HLeaveTimes 请假工时, s.HLeaveDays 请假天数, s.HLateQty 迟到次数, s.HLateTimes 迟到时间, s.HEarlyQty 早退次数, s.HEarlyTimes 早退时间,
    s.HOutForEmpQty 私出次数, s.HOutForEmpTimes 私出时间, s.HOutForComQty 公出次数, s.HOutForComTimes 公出时间, s.HAbsentDays 旷工天数, s.HRestFlag 厂休,
    sc.HName 班次, ct.HName 核算方案, w.HName 工种, s.HPayMoney 小时工资, s.HMoney 工资, isnull(s.HRemark,'') 表体备注,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_WorkTimesBillMain m
left join Pay_WorkTimesBillSub s on m.HInterID=s.HInterID
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
left join Gy_Shifts sc on s.HSchClassID=sc.HItemID
left join Gy_ClassTimePrj ct on s.HCTPrjID=ct.HItemID
left join Gy_WorkType w on s.HWorkTypeID=w.HItemID
GO

-- 请假申请单 表头
create table Pay_OutApplyBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HDeptID bigint, HGroupID bigint, HLeaveID bigint, HMangerID bigint, HBeginTime datetime, HEndTime datetime
)
GO

-- 请假申请单 表体
create table Pay_OutApplyBillSub (
    HInterID bigint, HEntryID int, HRemark nvarchar(255), HSourceInterID bigint, HSourceEntryID bigint,
    HSourceBillNo nvarchar(50), HSourceBillType nvarchar(50), HRelationQty decimal(18,4), HRelationMoney decimal(18,4),
    HCloseMan nvarchar(50), HEntryCloseDate datetime, HCloseType bit,
    HEmpID bigint, HBTimes datetime, HETimes datetime, HRestFlag bit, HRestTimes decimal(18,4), HTimes decimal(18,4),
    HRelTimes decimal(18,4)
)
GO

-- 请假申请单列表 (出司/回司改写 HBTimes、HETimes、HRelTimes)
create view h_v_Pay_OutApplyBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    l.HName 外出类型, mg.HName 主管, m.HBeginTime 申请开始时间, m.HEndTime 申请结束时间, isnull(m.HExplanation,'') 摘要,
    s.HEmpID, e.HNumber 职员代码, e.HName 职员, s.HBTimes 开始时间, s.HETimes 结束时间, s.HRestFlag 午休标记, s.HRestTimes 午休时间,
    s.HTimes 外出时间, s.HRelTimes 实际时间, isnull(s.HRemark,'') 表体备注,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_OutApplyBillMain m
left join Pay_OutApplyBillSub s on m.HInterID=s.HInterID
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Leave l on m.HLeaveID=l.HItemID
left join Gy_Employee mg on m.HMangerID=mg.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
GO

-- 公出申请单 表头
create table Pay_OutForComApplyBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HDeptID bigint, HGroupID bigint, HMangerID bigint, HAddress nvarchar(100), HLeaveName nvarchar(100), HTarget nvarchar(100)
)
GO

-- 公出申请单 表体
create table Pay_OutForComApplyBillSub (
    HInterID bigint, HEntryID int, HRemark nvarchar(255), HSourceInterID bigint, HSourceEntryID bigint,
    HSourceBillNo nvarchar(50), HSourceBillType nvarchar(50), HRelationQty decimal(18,4), HRelationMoney decimal(18,4),
    HCloseMan nvarchar(50), HEntryCloseDate datetime, HCloseType bit,
    HEmpID bigint, HBTimes datetime, HETimes datetime, HRestFlag bit, HRestTimes decimal(18,4), HTimes decimal(18,4),
    HRelTimes decimal(18,4), HWorkShop nvarchar(100)
)
GO

-- 公出申请单列表
create view h_v_Pay_OutForComApplyBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    mg.HName 主管, isnull(m.HLeaveName,'') 公出类型, isnull(m.HAddress,'') 公出地点, isnull(m.HTarget,'') 达成目标, isnull(m.HExplanation,'') 公出原因,
    s.HEmpID, e.HNumber 职员代码, e.HName 职员, s.HBTimes 开始时间, s.HETimes 结束时间, s.HRestFlag 午休标记, s.HRestTimes 午休时间,
    s.HTimes 外出时间, s.HRelTimes 实际时间, isnull(s.HWorkShop,'') 所属车间, isnull(s.HRemark,'') 表体备注,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_OutForComApplyBillMain m
left join Pay_OutForComApplyBillSub s on m.HInterID=s.HInterID
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee mg on m.HMangerID=mg.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
GO

-- 加班申请单 表头
create table Pay_OverApplyBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HDeptID bigint, HGroupID bigint, HMangerID bigint, HBeginTime datetime, HEndTime datetime
)
GO

-- 加班申请单 表体
create table Pay_OverApplyBillSub (
    HInterID bigint, HEntryID int, HRemark nvarchar(255), HSourceInterID bigint, HSourceEntryID bigint,
    HSourceBillNo nvarchar(50), HSourceBillType nvarchar(50), HRelationQty decimal(18,4), HRelationMoney decimal(18,4),
    HCloseMan nvarchar(50), HEntryCloseDate datetime, HCloseType bit,
    HEmpID bigint, HBTimes datetime, HETimes datetime, HRestFlag bit, HRestTimes decimal(18,4), HTimes decimal(18,4),
    HRelTimes decimal(18,4)
)
GO

-- 加班申请单列表
create view h_v_Pay_OverApplyBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    mg.HName 主管, m.HBeginTime 申请开始时间, m.HEndTime 申请结束时间,
    s.HEmpID, e.HNumber 职员代码, e.HName 职员, s.HBTimes 开始时间, s.HETimes 结束时间, s.HRestFlag 午休标记, s.HRestTimes 午休时间,
    s.HTimes 加班时间, s.HRelTimes 实际时间, isnull(s.HRemark,'') 表体备注,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_OverApplyBillMain m
left join Pay_OverApplyBillSub s on m.HInterID=s.HInterID
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee mg on m.HMangerID=mg.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
GO

-- 用车申请单 表头
create table Pay_CarOutApplyBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HDeptID bigint, HEmpID bigint, HAddress nvarchar(100), HOutTime datetime, HBackTime datetime, HOutMark bigint,
    HBackMark bigint, HUseMark bigint, HUseTimes bigint
)
GO

-- 异常工时申请单 表头
create table Pay_ErrWorkTimesRequestBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HCheckFlowID bigint, HDeptID bigint, HEmpID bigint, HMaterID bigint, HUnitID bigint, HWorkTypeID bigint,
    HPlanMan nvarchar(100), HPlanQty decimal(18,4), HTimes decimal(18,4), HBTimes datetime, HETimes datetime, HSourceInterID bigint,
    HSourceEntryID bigint, HSourceBillNo nvarchar(100), HSourceBillType nvarchar(100), HRelationQty decimal(18,4), HRelationMoney decimal(18,4)
)
GO

-- 异常工时申请单列表 (也是派工单的源单视图; 部门、职员、产品取 h_v_IF_*)
create view h_v_Pay_ErrWorkTimesRequestBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, '2231' HBillType, m.HDeptID, d.HName 部门, m.HEmpID, e.HName 申请人,
    m.HMaterID, mt.HNumber 产品代码, mt.HName 产品名称, mt.HModel 规格型号, m.HPlanQty 计划数量, u.HName 计量单位, w.HName 工种,
    m.HTimes 申请工时, m.HBTimes 开始时间, m.HETimes 结束时间, isnull(m.HPlanMan,'') 计划员, isnull(m.HSourceBillNo,'') 任务单号,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_ErrWorkTimesRequestBillMain m
left join h_v_IF_Department d on m.HDeptID=d.HItemID
left join h_v_IF_Employee e on m.HEmpID=e.HItemID
left join h_v_IF_Material mt on m.HMaterID=mt.HItemID
left join h_v_IF_Unit u on m.HUnitID=u.HItemID
left join Gy_ErrWorkPrice w on m.HWorkTypeID=w.HItemID
GO

-- 异常工时派工单 表头
create table Pay_ErrWorkTimesSendBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HCheckFlowID bigint, HDeptID bigint, HEmpID bigint, HGroupID bigint, HMangerID bigint, HMaterID bigint,
    HWorkShopID bigint, HWorkTypeID bigint, HNowStatus nvarchar(100), HPlanMan nvarchar(100), HType nvarchar(100), HWorkShopEmp nvarchar(100),
    HSumRelTimes decimal(18,4), HSumRequestTimes decimal(18,4), HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo nvarchar(100), HSourceBillType nvarchar(100)
)
GO

-- 异常工时派工单 表体
create table Pay_ErrWorkTimesSendBillSub (
    HInterID bigint, HEntryID int, HRemark nvarchar(255), HSourceInterID bigint, HSourceEntryID bigint,
    HSourceBillNo nvarchar(50), HSourceBillType nvarchar(50), HRelationQty decimal(18,4), HRelationMoney decimal(18,4),
    HCloseMan nvarchar(50), HEntryCloseDate datetime, HCloseType bit,
    HEmpID bigint, HWorkTypeID bigint, HBTimes datetime, HETimes datetime, HPayMoney decimal(18,4), HTimes decimal(18,4),
    HRelTimes decimal(18,4), HRelPay decimal(18,4)
)
GO

-- 异常工时派工单列表
create view h_v_Pay_ErrWorkTimesSendBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    isnull(m.HType,'') 类型, isnull(m.HNowStatus,'') 状态, isnull(m.HSourceBillNo,'') 申请单号, ap.HName 申请人,
    mt.HNumber 产品代码, mt.HName 产品名称, mt.HModel 规格型号, m.HSumRequestTimes 申请工时, m.HSumRelTimes 实际工时,
    isnull(m.HPlanMan,'') 计划员, isnull(m.HWorkShopEmp,'') 车间统计,
    s.HEmpID, e.HNumber 职员代码, e.HName 职员, w.HName 工种, s.HPayMoney 小时工资, s.HBTimes 开始时间, s.HETimes 结束时间,
    s.HTimes 加班时间, s.HRelTimes 实际时间, s.HRelPay 应发工资, isnull(s.HRemark,'') 表体备注,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_ErrWorkTimesSendBillMain m
left join Pay_ErrWorkTimesSendBillSub s on m.HInterID=s.HInterID
left join h_v_IF_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join h_v_IF_Employee ap on m.HEmpID=ap.HItemID
left join h_v_IF_Material mt on m.HMaterID=mt.HItemID
left join h_v_IF_Employee e on s.HEmpID=e.HItemID
left join Gy_ErrWorkPrice w on s.HWorkTypeID=w.HItemID
GO
