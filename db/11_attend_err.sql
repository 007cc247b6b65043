-- 考勤异常单据 (旷工单, 迟到早退记录单, 异常考勤记录单): 表与列表视图
-- 基础资料表 Gy_Department, Gy_Group, Gy_Employee 在 02_base.sql
-- 旷工单 表头
create table Pay_AbsentBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HDeptID bigint,
    HGroupID bigint,
    HEmpID bigint,
    HAbsentDays decimal(18,4)
)
GO
-- 迟到早退记录单 表头
create table Pay_EarlyLateErrBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HDeptID bigint,
    HGroupID bigint,
    HEmpID bigint,
    HLateTimes bigint,
    HEarlyTimes bigint
)
GO
-- 异常考勤记录单 表头
create table Pay_WorkErrTimesBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HDeptID bigint,
    HGroupID bigint,
    HEmpID bigint,
    HErrTimes bigint
)
GO
-- 旷工单列表
create view h_v_Pay_AbsentBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    m.HEmpID, e.HNumber 职员代码, e.HName 职员, m.HAbsentDays 旷工天数, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_AbsentBillMain m
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee e on m.HEmpID=e.HItemID
GO
-- 迟到早退记录单列表
create view h_v_Pay_EarlyLateErrBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    m.HEmpID, e.HNumber 职员代码, e.HName 职员, m.HLateTimes 迟到次数, m.HEarlyTimes 早退次数, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_EarlyLateErrBillMain m
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee e on m.HEmpID=e.HItemID
GO
-- 异常考勤记录单列表
create view h_v_Pay_WorkErrTimesBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    m.HEmpID, e.HNumber 职员代码, e.HName 职员, m.HErrTimes 异常次数, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_WorkErrTimesBillMain m
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee e on m.HEmpID=e.HItemID
GO
