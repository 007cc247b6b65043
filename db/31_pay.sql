-- 扣补项目费用、补助调整、期初结存调整、定额申请、月度任务单汇总：单据表和列表视图
create table Pay_DuSubsidyItemBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50) default '',
    HDate datetime,
    HYear bigint default 0,
    HPeriod bigint default 0,
    HRemark nvarchar(255) default '',
    HBillStatus int default 0,
    HChecker nvarchar(50) default '',
    HCheckDate datetime,
    HCloseMan nvarchar(50) default '',
    HCloseDate datetime,
    HDeleteMan nvarchar(50) default '',
    HDeleteDate datetime,
    HMaker nvarchar(50) default '',
    HMakeDate datetime,
    HUpDater nvarchar(50) default '',
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50) default '',
    HExplanation nvarchar(255) default '',
    HAutoSaveFlag bit default 0,
    HDeptID bigint default 0,
    HDuSubsidyItemID bigint default 0,
    HGroupID bigint default 0
)
GO

create table Pay_DuSubsidyItemBillSub (
    HInterID bigint,
    HEntryID int,
    HSourceInterID bigint default 0,
    HSourceEntryID bigint default 0,
    HRemark nvarchar(100) default '',
    HSourceBillNo nvarchar(100) default '',
    HSourceBillType nvarchar(100) default '',
    HCloseMan nvarchar(100) default '',
    HRelationQty decimal(18,4) default 0,
    HRelationMoney decimal(18,4) default 0,
    HEntryCloseDate datetime,
    HCloseType bit default 0,
    HDuSubsidyItemID bigint default 0,
    HEmpID bigint default 0,
    HMoney decimal(18,4) default 0,
    HPrice decimal(18,4) default 0,
    HQty decimal(18,4) default 0
)
GO

create table Pay_SubsidyChangeBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50) default '',
    HDate datetime,
    HYear bigint default 0,
    HPeriod bigint default 0,
    HRemark nvarchar(255) default '',
    HBillStatus int default 0,
    HChecker nvarchar(50) default '',
    HCheckDate datetime,
    HCloseMan nvarchar(50) default '',
    HCloseDate datetime,
    HDeleteMan nvarchar(50) default '',
    HDeleteDate datetime,
    HMaker nvarchar(50) default '',
    HMakeDate datetime,
    HUpDater nvarchar(50) default '',
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50) default '',
    HExplanation nvarchar(255) default '',
    HAddFlag nvarchar(100) default '',
    HChangeReason nvarchar(100) default '',
    HEmpCode nvarchar(100) default '',
    HEmpName nvarchar(100) default '',
    HSourceBillNo nvarchar(100) default '',
    HSourceBillType nvarchar(100) default '',
    HCash decimal(18,4) default 0,
    HDiscount decimal(18,4) default 0,
    HMoney decimal(18,4) default 0,
    HSourceEntryID bigint default 0,
    HSourceInterID bigint default 0,
    HWriteFlag bit default 0
)
GO

create table Pay_EmpInitChangeBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50) default '',
    HDate datetime,
    HYear bigint default 0,
    HPeriod bigint default 0,
    HRemark nvarchar(255) default '',
    HBillStatus int default 0,
    HChecker nvarchar(50) default '',
    HCheckDate datetime,
    HCloseMan nvarchar(50) default '',
    HCloseDate datetime,
    HDeleteMan nvarchar(50) default '',
    HDeleteDate datetime,
    HMaker nvarchar(50) default '',
    HMakeDate datetime,
    HUpDater nvarchar(50) default '',
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50) default '',
    HExplanation nvarchar(255) default '',
    HDeptID bigint default 0,
    HGroupID bigint default 0
)
GO

create table Pay_EmpInitChangeBillSub (
    HInterID bigint,
    HEntryID int,
    HSourceInterID bigint default 0,
    HSourceEntryID bigint default 0,
    HRemark nvarchar(100) default '',
    HSourceBillNo nvarchar(100) default '',
    HSourceBillType nvarchar(100) default '',
    HCloseMan nvarchar(100) default '',
    HRelationQty decimal(18,4) default 0,
    HRelationMoney decimal(18,4) default 0,
    HEntryCloseDate datetime,
    HCloseType bit default 0,
    HEmpID bigint default 0,
    HMaterID bigint default 0,
    HProcID bigint default 0,
    HEmpRate decimal(18,4) default 0,
    HQty decimal(18,4) default 0,
    HTimes decimal(18,4) default 0
)
GO

create table Pay_ProcPriceRequestBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50) default '',
    HDate datetime,
    HYear bigint default 0,
    HPeriod bigint default 0,
    HRemark nvarchar(255) default '',
    HBillStatus int default 0,
    HChecker nvarchar(50) default '',
    HCheckDate datetime,
    HCloseMan nvarchar(50) default '',
    HCloseDate datetime,
    HDeleteMan nvarchar(50) default '',
    HDeleteDate datetime,
    HMaker nvarchar(50) default '',
    HMakeDate datetime,
    HUpDater nvarchar(50) default '',
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50) default '',
    HExplanation nvarchar(255) default '',
    HDeptID bigint default 0
)
GO

create table Pay_ProcPriceRequestBillSub (
    HInterID bigint,
    HEntryID int,
    HSourceInterID bigint default 0,
    HSourceEntryID bigint default 0,
    HRemark nvarchar(100) default '',
    HSourceBillNo nvarchar(100) default '',
    HSourceBillType nvarchar(100) default '',
    HCloseMan nvarchar(100) default '',
    HRelationQty decimal(18,4) default 0,
    HRelationMoney decimal(18,4) default 0,
    HEntryCloseDate datetime,
    HCloseType bit default 0,
    HBeginDate datetime,
    HEndDate datetime,
    HCostFlag bit default 0,
    HFixPrice decimal(18,4) default 0,
    HOldFixPrice decimal(18,4) default 0,
    HOldPrice decimal(18,4) default 0,
    HPrice decimal(18,4) default 0,
    HMaterID bigint default 0,
    HProcID bigint default 0,
    HSourceID bigint default 0
)
GO

create table Pay_MonthICMOStockSumBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50) default '',
    HDate datetime,
    HYear bigint default 0,
    HPeriod bigint default 0,
    HRemark nvarchar(255) default '',
    HBillStatus int default 0,
    HChecker nvarchar(50) default '',
    HCheckDate datetime,
    HCloseMan nvarchar(50) default '',
    HCloseDate datetime,
    HDeleteMan nvarchar(50) default '',
    HDeleteDate datetime,
    HMaker nvarchar(50) default '',
    HMakeDate datetime,
    HUpDater nvarchar(50) default '',
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50) default '',
    HExplanation nvarchar(255) default '',
    HDeptID bigint default 0,
    HGroupID bigint default 0
)
GO

create table Pay_MonthICMOStockSumBillSub (
    HInterID bigint,
    HEntryID int,
    HSourceInterID bigint default 0,
    HSourceEntryID bigint default 0,
    HRemark nvarchar(100) default '',
    HSourceBillNo nvarchar(100) default '',
    HSourceBillType nvarchar(100) default '',
    HCloseMan nvarchar(100) default '',
    HRelationQty decimal(18,4) default 0,
    HRelationMoney decimal(18,4) default 0,
    HEntryCloseDate datetime,
    HCloseType bit default 0,
    HBackQty decimal(18,4) default 0,
    HPlanQty decimal(18,4) default 0,
    HQty decimal(18,4) default 0,
    HICMOBillNo nvarchar(100) default '',
    HICMOStatus nvarchar(100) default '',
    HRoutingBillNo nvarchar(100) default '',
    HICMOInterID bigint default 0,
    HMaterID bigint default 0,
    HPropertyID bigint default 0,
    HRoutingInterID bigint default 0,
    HSecUnitID bigint default 0,
    HUnitID bigint default 0,
    HPlanBeginDate datetime,
    HPlanEndDate datetime,
    HSecUnitRate decimal(18,4) default 0
)
GO

create view h_v_Pay_DuSubsidyItemBillList as
select a.HInterID hmainid, b.HEntryID hsubid, a.HBillNo 单据号, a.HDate 日期, a.HYear 年, a.HPeriod 月,
    d.HName 部门名称, g.HName 班组名称, e.HNumber 职员代码, e.HName 职员名称, i.HName 扣补项目,
    b.HQty 数量, b.HPrice 单价, b.HMoney 金额, b.HRemark 备注, a.HExplanation 摘要,
    a.HMaker 制单人, a.HChecker 审核人, a.HCheckDate 审核日期, a.HCloseMan 关闭人, a.HDeleteMan 作废人
from Pay_DuSubsidyItemBillMain a left join Pay_DuSubsidyItemBillSub b on a.HInterID = b.HInterID
    left join Gy_Department d on a.HDeptID = d.HItemID
    left join Gy_Group g on a.HGroupID = g.HItemID
    left join Gy_Employee e on b.HEmpID = e.HItemID
    left join Gy_DuSubsidyItem i on b.HDuSubsidyItemID = i.HItemID
GO
create view h_v_Pay_EmpInitChangeBillList as
select a.HInterID hmainid, b.HEntryID hsubid, a.HBillNo 单据号, a.HDate 日期, a.HYear 年, a.HPeriod 月,
    d.HName 部门, g.HName 班组, e.HNumber 职员代码, e.HName 职员,
    m.HNumber 物料代码, m.HName 物料名称, p.HNumber 工序代码, p.HName 工序名称,
    b.HTimes 工时, b.HQty 调整数量, b.HEmpRate 职员系数, b.HRemark 备注,
    a.HMaker 制单人, a.HChecker 审核人, a.HCheckDate 审核日期, a.HCloseMan 关闭人, a.HDeleteMan 作废人
from Pay_EmpInitChangeBillMain a left join Pay_EmpInitChangeBillSub b on a.HInterID = b.HInterID
    left join Gy_Department d on a.HDeptID = d.HItemID
    left join Gy_Group g on a.HGroupID = g.HItemID
    left join Gy_Employee e on b.HEmpID = e.HItemID
    left join Gy_Material m on b.HMaterID = m.HItemID
    left join Gy_Process p on b.HProcID = p.HItemID
GO
create view h_v_Pay_ProcPriceRequestBillList as
select a.HInterID hmainid, b.HEntryID hsubid, a.HBillNo 单据号, a.HDate 日期, d.HName 部门名称,
    m.HNumber 物料代码, m.HName 物料名称, m.HModel 规格型号, p.HNumber 工序代码, p.HName 工序名称, s.HName 生产资源,
    b.HOldPrice 原单价, b.HPrice 单价, b.HOldFixPrice 原小时定额, b.HFixPrice 小时定额, b.HBeginDate 开始日期, b.HEndDate 结束日期,
    b.HCostFlag 成本默认标记, b.HRemark 备注,
    a.HMaker 制单人, a.HChecker 审核人, a.HCheckDate 审核日期, a.HCloseMan 关闭人, a.HDeleteMan 作废人
from Pay_ProcPriceRequestBillMain a left join Pay_ProcPriceRequestBillSub b on a.HInterID = b.HInterID
    left join Gy_Department d on a.HDeptID = d.HItemID
    left join Gy_Material m on b.HMaterID = m.HItemID
    left join Gy_Process p on b.HProcID = p.HItemID
    left join Gy_Source s on b.HSourceID = s.HItemID
GO
create view h_v_Pay_MonthICMOStockSumBillList as
select a.HInterID hmainid, b.HEntryID hsubid, a.HBillNo 单据号, a.HDate 日期, a.HYear 年, a.HPeriod 月,
    d.HName 部门, g.HName 班组, m.HNumber 物料代码, m.HName 物料名称, u.HName 计量单位,
    b.HICMOBillNo 任务单号, b.HICMOStatus 任务单状态, b.HPlanQty 生产数量, b.HQty 入库数量, b.HBackQty 退货领料数量,
    b.HPlanBeginDate 计划开工日期, b.HPlanEndDate 计划完工日期, b.HSourceBillNo 源单单号, b.HRemark 备注,
    a.HMaker 制单人, a.HChecker 审核人, a.HCheckDate 审核日期, a.HCloseMan 关闭人, a.HDeleteMan 作废人
from Pay_MonthICMOStockSumBillMain a left join Pay_MonthICMOStockSumBillSub b on a.HInterID = b.HInterID
    left join Gy_Department d on a.HDeptID = d.HItemID
    left join Gy_Group g on a.HGroupID = g.HItemID
    left join Gy_Material m on b.HMaterID = m.HItemID
    left join Gy_Unit u on b.HUnitID = u.HItemID
GO
