-- 工资单, 日工资单, 期初员工结存: 表, 列表视图与工资计算过程
-- 基础资料表在 02_base.sql; 计算所取的结算单、扣补单表由各自的 db 文件建立

-- 工资单 表头
create table Pay_PayMentBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HDeptID bigint, HGroupID bigint
)
GO

-- 工资单 表体
create table Pay_PayMentBillSub (
    HInterID bigint, HEntryID int, HRemark nvarchar(255), HSourceInterID bigint, HSourceEntryID bigint,
    HSourceBillNo nvarchar(50), HSourceBillType nvarchar(50), HRelationQty decimal(18,4), HRelationMoney decimal(18,4),
    HCloseMan nvarchar(50), HEntryCloseDate datetime, HCloseType bit,
    HEmpID bigint, HEmpName nvarchar(100), HEmpType nvarchar(100), HPostID bigint, HPiecePay decimal(18,4), HTimesPay decimal(18,4),
    HFixPay decimal(18,4), HBasePay decimal(18,4), HWorkTimes decimal(18,4), HPayTotal decimal(18,4), HSubsidyTotal decimal(18,4), HDeuctTotal decimal(18,4),
    HShoudPay decimal(18,4), HInsurance decimal(18,4), HTaxBefore decimal(18,4), HTax decimal(18,4), HRelPay decimal(18,4), HPayStatus bit,
    HPayRemark nvarchar(255), HUnPayRemark nvarchar(255)
)
GO

-- 工资单列表 (支付/未付按 hmainid + hsubid 改写一行)
create view h_v_Pay_PayMentBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HYear 年, m.HPeriod 月, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    s.HEmpID, e.HNumber 职员代码, isnull(s.HEmpName,'') 姓名, isnull(s.HEmpType,'') 职员工资类型, p.HName 岗位,
    s.HPiecePay 计件工资, s.HTimesPay 计时工资, s.HFixPay 固定工资, s.HBasePay 基本工资, s.HWorkTimes 工时, s.HPayTotal 工资合计,
    s.HSubsidyTotal 补贴合计, s.HDeuctTotal 扣款合计, s.HShoudPay 应发工资, s.HInsurance 保险, s.HTaxBefore 税前工资, s.HTax 个人所得税, s.HRelPay 实发工资,
    s.HPayStatus 支付状态, isnull(s.HPayRemark,'') 支付备注, isnull(s.HUnPayRemark,'') 未付原因, isnull(s.HRemark,'') 表体备注,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_PayMentBillMain m
left join Pay_PayMentBillSub s on m.HInterID=s.HInterID
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
left join Gy_Post p on s.HPostID=p.HItemID
GO

-- 日工资单 表头
create table Pay_PayMentDayBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50), HDate datetime, HYear bigint, HPeriod bigint, HRemark nvarchar(255), HBillStatus int,
    HChecker nvarchar(50), HCheckDate datetime, HCloseMan nvarchar(50), HCloseDate datetime, HDeleteMan nvarchar(50), HDeleteDate datetime,
    HMaker nvarchar(50), HMakeDate datetime, HUpDater nvarchar(50), HUpDateDate datetime, HInnerBillNo nvarchar(50), HExplanation nvarchar(255),
    HDeptID bigint, HGroupID bigint, HDeptName nvarchar(100), HGroupName nvarchar(100)
)
GO

-- 日工资单 表体
create table Pay_PayMentDayBillSub (
    HInterID bigint, HEntryID int, HRemark nvarchar(255), HSourceInterID bigint, HSourceEntryID bigint,
    HSourceBillNo nvarchar(50), HSourceBillType nvarchar(50), HRelationQty decimal(18,4), HRelationMoney decimal(18,4),
    HCloseMan nvarchar(50), HEntryCloseDate datetime, HCloseType bit,
    HEmpID bigint, HEmpName nvarchar(100), HEmpType nvarchar(100), HPostID bigint, HPiecePay decimal(18,4), HTimesPay decimal(18,4),
    HWorkTimes decimal(18,4), HPayTotal decimal(18,4), HAvghourPay decimal(18,4)
)
GO

-- 日工资单列表
create view h_v_Pay_PayMentDayBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, isnull(m.HDeptName,'') 部门, m.HGroupID, isnull(m.HGroupName,'') 班组,
    s.HEmpID, e.HNumber 职员代码, isnull(s.HEmpName,'') 职员, isnull(s.HEmpType,'') 职员工资类型, p.HName 岗位,
    s.HPiecePay 计件工资, s.HTimesPay 计时工资, s.HWorkTimes 上班时间, s.HPayTotal 日工资小计, s.HAvghourPay 平均小时工资, isnull(s.HRemark,'') 表体备注,
    isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from Pay_PayMentDayBillMain m
left join Pay_PayMentDayBillSub s on m.HInterID=s.HInterID
left join Gy_Employee e on s.HEmpID=e.HItemID
left join Gy_Post p on s.HPostID=p.HItemID
GO

-- 期初员工结存 (成本项目期初, 单据类型 2213)
create table Pay_InitReportBalBill (
    HInterID bigint identity(1,1) primary key,
    HYear int, HPeriod int, HBillType nvarchar(20), HDate datetime, HDeptID bigint, HGroupID bigint,
    HEmpID bigint, HMaterID bigint, HProcID bigint, HUnitID bigint, HBeginQty decimal(18,4), HReceiveQty decimal(18,4),
    HSendQty decimal(18,4), HEndQty decimal(18,4), HBeginBal decimal(18,4), HReceiveBal decimal(18,4), HSendBal decimal(18,4), HEndBal decimal(18,4),
    HICMOInterID bigint, HICMOBillNo nvarchar(50), HRemark nvarchar(255), HMaker nvarchar(50), HMakeDate datetime,
    HBillStatus int default 0, HChecker nvarchar(50) default '', HCheckDate datetime
)
GO
-- 期初员工结存的审核：按 HItemID 改写结存行的审核人
create view Pay_PayMent as
select HInterID HItemID, HChecker, HCheckDate from Pay_InitReportBalBill
GO
-- 期初员工结存表
create view h_v_Pay_PayMent_QC as
select b.HInterID hmainid, 0 hsubid, b.HInterID, b.HInterID hitemid, isnull(b.HICMOBillNo,'') 单据号, b.HYear 年, b.HPeriod 月, b.HDate 日期,
    b.HDeptID, d.HName 部门, b.HGroupID, g.HName 班组, b.HEmpID, e.HNumber 职员代码, e.HName 职员,
    b.HMaterID, mt.HNumber 物料代码, mt.HName 物料名称, b.HProcID, pr.HName 工序, b.HUnitID, u.HName 计量单位,
    b.HBeginQty 期初数量, isnull(b.HRemark,'') 备注, isnull(b.HMaker,'') 制单人, b.HMakeDate 制单日期, isnull(b.HChecker,'') 审核人, b.HCheckDate 审核日期
from Pay_InitReportBalBill b
left join Gy_Department d on b.HDeptID=d.HItemID
left join Gy_Group g on b.HGroupID=g.HItemID
left join Gy_Employee e on b.HEmpID=e.HItemID
left join h_v_IF_Material mt on b.HMaterID=mt.HItemID
left join Gy_Process pr on b.HProcID=pr.HItemID
left join h_v_IF_Unit u on b.HUnitID=u.HItemID
GO
-- 工资计算: 一个职员某年某月的工资项目, 列名与工资单表体列头相同
--   计件工资: 当月未作废的单人、集体(人员分配)、其他工资结算单; 计时工资、工时: 当月考勤汇报单;
--   补贴合计/扣款合计: 当月扣补项目费用单(金额为正是补贴, 为负是扣款)及集体结算单的其他补贴/扣款
create procedure h_p_Pay_GetPayMent @HYear int, @HPeriod int, @HEmpID bigint
as
select p.计件工资, p.计时工资, p.工时, p.计件工资 + p.计时工资 工资合计, p.补贴合计, p.扣款合计,
    p.计件工资 + p.计时工资 + p.补贴合计 - p.扣款合计 应发工资,
    p.计件工资 + p.计时工资 + p.补贴合计 - p.扣款合计 税前工资,
    p.计件工资 + p.计时工资 + p.补贴合计 - p.扣款合计 实发工资
from (select
    (select isnull(sum(s.HMoney),0) from Pay_SingleBalBillMain m inner join Pay_SingleBalBillSub s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and isnull(m.HDeleteMan,'')='')
    + (select isnull(sum(s.HMoney),0) from Pay_GroupBalBillMain m inner join Pay_GroupBalBillEmp s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and isnull(m.HDeleteMan,'')='')
    + (select isnull(sum(s.HMoney),0) from Pay_OtherBalBillMain m inner join Pay_OtherBalBillSub s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and isnull(m.HDeleteMan,'')='') 计件工资,
    (select isnull(sum(s.HMoney),0) from Pay_WorkTimesBillMain m inner join Pay_WorkTimesBillSub s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and isnull(m.HDeleteMan,'')='') 计时工资,
    (select isnull(sum(s.HBaseTimes),0) from Pay_WorkTimesBillMain m inner join Pay_WorkTimesBillSub s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and isnull(m.HDeleteMan,'')='') 工时,
    (select isnull(sum(s.HMoney),0) from Pay_DuSubsidyItemBillMain m inner join Pay_DuSubsidyItemBillSub s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and s.HMoney>0 and isnull(m.HDeleteMan,'')='')
    + (select isnull(sum(s.HOtherSubsidy),0) from Pay_GroupBalBillMain m inner join Pay_GroupBalBillEmp s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and isnull(m.HDeleteMan,'')='') 补贴合计,
    (select isnull(sum(-s.HMoney),0) from Pay_DuSubsidyItemBillMain m inner join Pay_DuSubsidyItemBillSub s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and s.HMoney<0 and isnull(m.HDeleteMan,'')='')
    + (select isnull(sum(s.HOtherDeduct),0) from Pay_GroupBalBillMain m inner join Pay_GroupBalBillEmp s on m.HInterID=s.HInterID
        where m.HYear=@HYear and m.HPeriod=@HPeriod and s.HEmpID=@HEmpID and isnull(m.HDeleteMan,'')='') 扣款合计
) p
GO
