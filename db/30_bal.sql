-- 工资结算（单人、集体、其他、汇总）：单据表、列表视图、工价库、选单视图和过程
-- 单据表：<单据>Main 表头（HInterID 自增）、<单据>Sub 表体（HInterID、HEntryID）；集体结算的人员分配在 Pay_GroupBalBillEmp
create table Pay_SingleBalBillMain (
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
    HEmpID bigint default 0,
    HGroupID bigint default 0,
    HPayType bigint default 0,
    HSaveFlag bit default 0
)
GO

create table Pay_SingleBalBillSub (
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
    HDeuctID bigint default 0,
    HEmpID bigint default 0,
    HICMOInterID bigint default 0,
    HMaterID bigint default 0,
    HPackMaterID bigint default 0,
    HProcID bigint default 0,
    HProcPlanEntryID bigint default 0,
    HProcPlanInterID bigint default 0,
    HProcReportEntryID bigint default 0,
    HProcReportInterID bigint default 0,
    HSourceID bigint default 0,
    HSubsidyID bigint default 0,
    HDeuctTotal decimal(18,4) default 0,
    HPriceRate decimal(18,4) default 0,
    HSubsidyTotal decimal(18,4) default 0,
    HICMOBillNo nvarchar(100) default '',
    HProcPlanBillNo nvarchar(100) default '',
    HProcReportBillNo nvarchar(100) default '',
    HMoney decimal(18,4) default 0,
    HPackMoney decimal(18,4) default 0,
    HPackPrice decimal(18,4) default 0,
    HPackQty decimal(18,4) default 0,
    HPrice decimal(18,4) default 0,
    HQty decimal(18,4) default 0,
    HSqty decimal(18,4) default 0,
    HSubsidyMoney decimal(18,4) default 0,
    HSubsidyQty decimal(18,4) default 0,
    HTimes decimal(18,4) default 0
)
GO

create table Pay_GroupBalBillMain (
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
    HGroupID bigint default 0,
    HPayType bigint default 0,
    HOtherDeduct decimal(18,4) default 0,
    HOtherSubsidy decimal(18,4) default 0,
    HPayMoney decimal(18,4) default 0,
    HSumMoney decimal(18,4) default 0
)
GO

create table Pay_GroupBalBillSub (
    HInterID bigint,
    HEntryID int,
    HSourceInterID bigint default 0,
    HSourceEntryID bigint default 0,
    HRemark nvarchar(100) default '',
    HSourceBillNo nvarchar(100) default '',
    HSourceBillType nvarchar(100) default '',
    HRelationQty decimal(18,4) default 0,
    HRelationMoney decimal(18,4) default 0,
    HICMOBillNo nvarchar(100) default '',
    HProcPlanBillNo nvarchar(100) default '',
    HProcReportBillNo nvarchar(100) default '',
    HICMOInterID bigint default 0,
    HMaterID bigint default 0,
    HProcID bigint default 0,
    HProcPlanEntryID bigint default 0,
    HProcPlanInterID bigint default 0,
    HProcReportEntryID bigint default 0,
    HProcReportInterID bigint default 0,
    HSourceID bigint default 0,
    HUnitID bigint default 0,
    HMoney decimal(18,4) default 0,
    HPrice decimal(18,4) default 0,
    HQty decimal(18,4) default 0,
    HSqty decimal(18,4) default 0,
    HTimes decimal(18,4) default 0
)
GO

create table Pay_GroupBalBillEmp (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(100) default '',
    HAvgFlag bit default 0,
    HIsPay bit default 0,
    HBaseDays decimal(18,4) default 0,
    HBaseTimes decimal(18,4) default 0,
    HEmpRate decimal(18,4) default 0,
    HLeaveDays decimal(18,4) default 0,
    HLeaveTimes decimal(18,4) default 0,
    HMoney decimal(18,4) default 0,
    HOtherDeduct decimal(18,4) default 0,
    HOtherSubsidy decimal(18,4) default 0,
    HOverDays decimal(18,4) default 0,
    HOverTimes decimal(18,4) default 0,
    HYf decimal(18,4) default 0,
    HCTPrjID bigint default 0,
    HEmpID bigint default 0
)
GO

create table Pay_OtherBalBillMain (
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
    HEmpID bigint default 0,
    HGroupID bigint default 0,
    HPayType bigint default 0
)
GO

create table Pay_OtherBalBillSub (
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
    HICMOInterID bigint default 0,
    HMaterID bigint default 0,
    HProcID bigint default 0,
    HProcPlanEntryID bigint default 0,
    HProcPlanInterID bigint default 0,
    HProcReportEntryID bigint default 0,
    HProcReportInterID bigint default 0,
    HICMOBillNo nvarchar(100) default '',
    HProcPlanBillNo nvarchar(100) default '',
    HProcReportBillNo nvarchar(100) default '',
    HMoney decimal(18,4) default 0,
    HPrice decimal(18,4) default 0,
    HQty decimal(18,4) default 0,
    HTimes decimal(18,4) default 0
)
GO

create table Pay_OtherMoneyMain (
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
    HExplanation nvarchar(255) default ''
)
GO

create table Pay_OtherMoneySub (
    HInterID bigint,
    HEntryID int,
    HItemID bigint default 0,
    HMoney decimal(18,4) default 0,
    HType nvarchar(100) default '',
    HRemark nvarchar(100) default ''
)
GO

create table Pay_SumBalBillMain (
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
    HEmpID bigint default 0,
    HGroupID bigint default 0,
    HPayType bigint default 0,
    HSaveFlag bit default 0
)
GO

create table Pay_SumBalBillSub (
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
    HICMOInterID bigint default 0,
    HMaterID bigint default 0,
    HProcID bigint default 0,
    HProcPlanEntryID bigint default 0,
    HProcPlanInterID bigint default 0,
    HProcReportEntryID bigint default 0,
    HProcReportInterID bigint default 0,
    HEmpRate decimal(18,4) default 0,
    HICMOBillNo nvarchar(100) default '',
    HProcPlanBillNo nvarchar(100) default '',
    HProcReportBillNo nvarchar(100) default '',
    HMoney decimal(18,4) default 0,
    HPrice decimal(18,4) default 0,
    HQty decimal(18,4) default 0,
    HReportQty decimal(18,4) default 0,
    HSumReportQty decimal(18,4) default 0,
    HSumStockQty decimal(18,4) default 0,
    HTimes decimal(18,4) default 0
)
GO

-- 工价库：按物料、工序、资源（0 = 不分资源）的单价和小时定额（DAL.ClsGy_ProcPrice_Ctl）
create table Gy_ProcPrice (
    HItemID bigint identity(1,1) primary key,
    HMaterID bigint default 0,
    HProcID bigint default 0,
    HSourceID bigint default 0,
    HPrice decimal(18,4) default 0,
    HFixPrice decimal(18,4) default 0,
    HBeginDate datetime,
    HEndDate datetime
)
GO
-- 示例工价（db/example.sql 的物料、工序、资源）
insert into Gy_ProcPrice (HMaterID, HProcID, HSourceID, HPrice, HFixPrice) values (1, 1, 0, 1.5, 20),
    (1, 1, 1, 1.6, 22),
    (2, 2, 0, 2, 10),
    (1, 3, 0, 0.5, 40)
GO
-- 工资结算单（单人、集体）的选单类型
insert into Gy_BillSource (HModName, HSourceName, HOrder) values ('2205', '调拨单', 2),
    ('2205', '产品入库单', 3),
    ('2205', '产品入库单(红单)', 4),
    ('2205', '工序汇报单', 5),
    ('2202', '调拨单', 1),
    ('2202', '产品入库单', 2),
    ('2202', '产品入库单(红单)', 3),
    ('2202', '工序汇报单', 4)
GO
create view h_v_Pay_SingleBalBillList as
select a.HInterID hmainid, b.HEntryID hsubid, a.HBillNo 单据号, a.HDate 日期, a.HYear 年, a.HPeriod 月,
    d.HName 部门, g.HName 班组, me.HName 主管, e.HNumber 职员代码, e.HName 职员,
    m.HNumber 物料代码, m.HName 物料名称, m.HModel 规格型号, p.HNumber 工序代码, p.HName 工序名称,
    b.HTimes 工时, b.HQty 数量, b.HPrice 工价, b.HSubsidyTotal 补贴合计, b.HDeuctTotal 扣款小计, b.HMoney 金额,
    b.HSourceInterID 源单主内码, b.HSourceBillNo 源单单号, b.HRemark 备注, a.HRemark 表头备注,
    a.HMaker 制单人, a.HMakeDate 制单日期, a.HChecker 审核人, a.HCheckDate 审核日期, a.HCloseMan 关闭人, a.HDeleteMan 作废人,
    a.HSaveFlag HSaveFlag
from Pay_SingleBalBillMain a left join Pay_SingleBalBillSub b on a.HInterID = b.HInterID
    left join Gy_Department d on a.HDeptID = d.HItemID
    left join Gy_Group g on a.HGroupID = g.HItemID
    left join Gy_Employee me on a.HEmpID = me.HItemID
    left join Gy_Employee e on b.HEmpID = e.HItemID
    left join Gy_Material m on b.HMaterID = m.HItemID
    left join Gy_Process p on b.HProcID = p.HItemID
GO
create view h_v_Pay_OtherBalBillList as
select a.HInterID hmainid, b.HEntryID hsubid, a.HBillNo 单据号, a.HDate 日期, a.HYear 年, a.HPeriod 月,
    d.HName 部门, g.HName 班组, t.HName 工资类型, e.HNumber 职员代码, e.HName 职员,
    m.HNumber 物料代码, m.HName 物料名称, p.HNumber 工序代码, p.HName 工序名称,
    b.HTimes 工时, b.HQty 数量, b.HPrice 工价, b.HMoney 金额, b.HRemark 备注,
    a.HMaker 制单人, a.HChecker 审核人, a.HCheckDate 审核日期, a.HCloseMan 关闭人, a.HDeleteMan 作废人
from Pay_OtherBalBillMain a left join Pay_OtherBalBillSub b on a.HInterID = b.HInterID
    left join Gy_Department d on a.HDeptID = d.HItemID
    left join Gy_Group g on a.HGroupID = g.HItemID
    left join Gy_WorkPayType t on a.HPayType = t.HItemID
    left join Gy_Employee e on b.HEmpID = e.HItemID
    left join Gy_Material m on b.HMaterID = m.HItemID
    left join Gy_Process p on b.HProcID = p.HItemID
GO
create view h_v_Pay_SumBalBillList as
select a.HInterID hmainid, b.HEntryID hsubid, a.HBillNo 单据号, a.HDate 日期, a.HYear 年, a.HPeriod 月,
    d.HName 部门, g.HName 班组, e.HNumber 职员代码, e.HName 职员, b.HEmpRate 职员系数,
    m.HNumber 物料代码, m.HName 物料名称, p.HNumber 工序代码, p.HName 工序名称,
    b.HQty 数量, b.HPrice 工价, b.HMoney 金额, b.HReportQty 汇报数量, b.HSumReportQty 汇报合计, b.HSumStockQty 入库合计, b.HRemark 备注,
    a.HMaker 制单人, a.HChecker 审核人, a.HCheckDate 审核日期, a.HCloseMan 关闭人, a.HDeleteMan 作废人, a.HSaveFlag HSaveFlag
from Pay_SumBalBillMain a left join Pay_SumBalBillSub b on a.HInterID = b.HInterID
    left join Gy_Department d on a.HDeptID = d.HItemID
    left join Gy_Group g on a.HGroupID = g.HItemID
    left join Gy_Employee e on b.HEmpID = e.HItemID
    left join Gy_Material m on b.HMaterID = m.HItemID
    left join Gy_Process p on b.HProcID = p.HItemID
GO
-- 选单视图：第二个数据库的源单（k3..表），名称取本模块的基础资料（两边内码相同）
create view h_v_Kf_MoveStockBillList_K3 as
select a.FInterID hmainid, b.FEntryID hsubid, a.FBillNo 单据号, a.FBillNo HBillNO, a.FDate 日期, '1243' HBillType, a.FROB HROB,
    a.FDeptID HDeptID, isnull(d.HName, '') 部门名称, a.FGroupID HGroupID, isnull(g.HName, '') 班组名称,
    b.FItemID HMaterID, m.HNumber 物料代码, m.HName 物料名称, m.HName HMaterName, m.HModel 规格型号,
    b.FProcID HProcID, isnull(p.HNumber, '') 工序代码, isnull(p.HName, '') 工序名称, isnull(p.HName, '') HProcName,
    b.FSourceID HSourceID, isnull(s.HNumber, '') 资源代码, isnull(s.HName, '') 资源名称,
    b.FWorkerID HWorkerID, isnull(e.HNumber, '') 操作员代码, isnull(e.HName, '') 操作员名称,
    b.FUnitID HUnitID, isnull(u.HName, '') 计量单位, b.FTimes 工时, b.FQty 数量, b.FQty HQty
from k3..ICStockBill a join k3..ICStockBillEntry b on a.FInterID = b.FInterID
    left join Gy_Department d on a.FDeptID = d.HItemID
    left join Gy_Group g on a.FGroupID = g.HItemID
    left join Gy_Material m on b.FItemID = m.HItemID
    left join Gy_Process p on b.FProcID = p.HItemID
    left join Gy_Source s on b.FSourceID = s.HItemID
    left join Gy_Employee e on b.FWorkerID = e.HItemID
    left join Gy_Unit u on b.FUnitID = u.HItemID
where a.FTranType = 41
GO
create view h_v_Kf_ProductInBillList_K3 as
select a.FInterID hmainid, b.FEntryID hsubid, a.FBillNo 单据号, a.FBillNo HBillNO, a.FDate 日期, '1202' HBillType, a.FROB HROB,
    a.FDeptID HDeptID, isnull(d.HName, '') 部门名称, a.FGroupID HGroupID, isnull(g.HName, '') 班组名称,
    b.FItemID HMaterID, m.HNumber 物料代码, m.HName 物料名称, m.HName HMaterName, m.HModel 规格型号,
    b.FProcID HProcID, isnull(p.HNumber, '') 工序代码, isnull(p.HName, '') 工序名称, isnull(p.HName, '') HProcName,
    b.FSourceID HSourceID, isnull(s.HNumber, '') 资源代码, isnull(s.HName, '') 资源名称,
    b.FWorkerID HWorkerID, isnull(e.HNumber, '') 操作员代码, isnull(e.HName, '') 操作员名称,
    b.FUnitID HUnitID, isnull(u.HName, '') 计量单位, b.FTimes 工时, b.FQty * a.FROB 数量, b.FQty * a.FROB HQty
from k3..ICStockBill a join k3..ICStockBillEntry b on a.FInterID = b.FInterID
    left join Gy_Department d on a.FDeptID = d.HItemID
    left join Gy_Group g on a.FGroupID = g.HItemID
    left join Gy_Material m on b.FItemID = m.HItemID
    left join Gy_Process p on b.FProcID = p.HItemID
    left join Gy_Source s on b.FSourceID = s.HItemID
    left join Gy_Employee e on b.FWorkerID = e.HItemID
    left join Gy_Unit u on b.FUnitID = u.HItemID
where a.FTranType = 2
GO
-- 产品入库单（月度任务单汇总的源单）：入库行连同其生产任务单
create view h_v_K3_ProductInBill_Source as
select a.FInterID hmainid, b.FEntryID hsubid, a.FBillNo 单据号, '1202' HBillType, a.FROB HROB,
    a.FDeptID HDeptID, isnull(d.HName, '') 部门名称, b.FItemID HMaterID, m.HNumber 物料代码, m.HName 物料名称,
    b.FUnitID HUnitID, isnull(u.HNumber, '') 计量单位代码, isnull(u.HName, '') 计量单位,
    isnull(t.FRoutingID, 0) HRoutingID, isnull(t.FRoutingNumber, '') 工艺路线代码, isnull(t.FRoutingName, '') 工艺路线,
    b.FQty * a.FROB 入库数量, isnull(t.FQty, 0) 生产数量, t.FPlanBeginDate 计划开工日期, t.FPlanEndDate 计划完工日期,
    b.FICMOInterID 任务单内码, b.FICMOBillNo 任务单号, isnull(t.FStatus, '') 任务单状态
from k3..ICStockBill a join k3..ICStockBillEntry b on a.FInterID = b.FInterID
    left join k3..ICMO t on b.FICMOInterID = t.FInterID
    left join Gy_Department d on a.FDeptID = d.HItemID
    left join Gy_Material m on b.FItemID = m.HItemID
    left join Gy_Unit u on b.FUnitID = u.HItemID
where a.FTranType = 2
GO
-- 生产任务单：一张任务单一行（hsubid = 0）
create view h_v_Sc_ICMOBillList_K3 as
select t.FInterID hmainid, 0 hsubid, t.FBillNo 单据号, t.FBillNo HBillNO, t.FType HType, t.FStatus 状态, t.FPlanBeginDate 计划开工日期, t.FPlanEndDate 计划完工日期,
    t.FDeptID HDeptID, isnull(d.HName, '') 部门名称, t.FGroupID HGroupID, isnull(g.HName, '') 班组名称,
    t.FItemID HMaterID, m.HNumber 物料代码, m.HName 物料名称, m.HName HMaterName, m.HModel 规格型号,
    0 HProcID, '' 工序代码, '' 工序名称, 0 HSourceID, '' 资源代码, '' 资源名称, 0 HWorkerID, '' 操作员代码, '' 操作员名称,
    t.FUnitID HUnitID, isnull(u.HName, '') 计量单位, 0 工时, t.FQty 数量, t.FQty HQty
from k3..ICMO t
    left join Gy_Department d on t.FDeptID = d.HItemID
    left join Gy_Group g on t.FGroupID = g.HItemID
    left join Gy_Material m on t.FItemID = m.HItemID
    left join Gy_Unit u on t.FUnitID = u.HItemID
GO
-- 生产任务单的工序：一道工序一行
create view K3_ICMOBillList_HProcID as
select t.FInterID hmainid, 0 hsubid, t.FBillNo HBillNO, t.FItemID HMaterID, m.HName HMaterName, t.FQty HQty,
    c.FProcID HProcID, isnull(p.HName, '') HProcName
from k3..ICMO t join k3..ICMOProcess c on t.FInterID = c.FInterID
    left join Gy_Material m on t.FItemID = m.HItemID
    left join Gy_Process p on c.FProcID = p.HItemID
GO
create view h_v_Sc_ProcessReportList_Source as
select a.FInterID hmainid, b.FEntryID hsubid, a.FBillNo 单据号, a.FBillNo HBillNO, a.FDate 日期, '3714' HBillType,
    a.FDeptID HDeptID, isnull(d.HName, '') 部门名称, a.FGroupID HGroupID, isnull(g.HName, '') 班组名称,
    b.FItemID HMaterID, m.HNumber 物料代码, m.HName 物料名称, m.HName HMaterName, m.HModel 规格型号,
    b.FProcID HProcID, isnull(p.HNumber, '') 工序代码, isnull(p.HName, '') 工序名称, isnull(p.HName, '') HProcName,
    b.FSourceID HSourceID, isnull(s.HNumber, '') 资源代码, isnull(s.HName, '') 资源名称,
    b.FWorkerID HWorkerID, isnull(e.HNumber, '') 操作员代码, isnull(e.HName, '') 操作员名称,
    b.FUnitID HUnitID, isnull(u.HName, '') 计量单位, b.FTimes 工时, b.FQty 数量, b.FQty HQty,
    b.FICMOInterID HICMOInterID, b.FICMOBillNo HICMOBillNo
from k3..ProcessReport a join k3..ProcessReportEntry b on a.FInterID = b.FInterID
    left join Gy_Department d on a.FDeptID = d.HItemID
    left join Gy_Group g on a.FGroupID = g.HItemID
    left join Gy_Material m on b.FItemID = m.HItemID
    left join Gy_Process p on b.FProcID = p.HItemID
    left join Gy_Source s on b.FSourceID = s.HItemID
    left join Gy_Employee e on b.FWorkerID = e.HItemID
    left join Gy_Unit u on b.FUnitID = u.HItemID
GO
-- 工资汇报单引入：期间内工序汇报单的每一行（有操作员）按工价库计价
create procedure h_p_Pay_SingleBalBill_YR @HYear int, @HPeriod int
as
select b.FInterID HInterID, b.FEntryID HEntryID, '3714' HBillType, a.FBillNo HBillNo,
    a.FGroupID HGroupID, a.FDeptID HDeptID, b.FWorkerID HEmpID, b.FItemID HMaterID, m.HNumber HMaterNumber,
    b.FProcID HProcID, isnull(p.HName, '') HProcName, b.FQty HQty, isnull(pp.HPrice, 0) HPrice, b.FQty * isnull(pp.HPrice, 0) HMoney,
    b.FICMOInterID HICMOInterID, b.FICMOBillNo HICMOBillNo
from k3..ProcessReport a join k3..ProcessReportEntry b on a.FInterID = b.FInterID
    join Xt_AccountPeriod ap on ap.HYear = @HYear and ap.HPeriod = @HPeriod and a.FDate >= ap.HBeginDate and a.FDate < dateadd(dd, 1, ap.HEndDate)
    left join Gy_Material m on b.FItemID = m.HItemID
    left join Gy_Process p on b.FProcID = p.HItemID
    left join Gy_ProcPrice pp on pp.HMaterID = b.FItemID and pp.HProcID = b.FProcID and pp.HSourceID = 0
where b.FWorkerID <> 0
order by a.FBillNo, b.FEntryID
GO
-- 系数计算前的检查：期间内未审核的工资结算单（单人）
create procedure h_p_Pay_SumBalBill_JSCheck @HYear int, @HPeriod int
as
select '工资结算单（单人）' + HBillNo + '未审核' 错误信息 from Pay_SingleBalBillMain
where HYear = @HYear and HPeriod = @HPeriod and isnull(HChecker, '') = '' and isnull(HDeleteMan, '') = ''
order by HBillNo
GO
-- 系数计算：期间内各班组按物料、工序把产品入库数量按职员的结算数量分摊，金额 = 分摊数量 × 工价 × 职员系数
create procedure h_p_Pay_SumBalBill_JS @HYear int, @HPeriod int
as
select r.HGroupID, r.HDeptID, r.HMaterID, r.HProcID, r.HEmpID, r.HReportQty, t.HSumReportQty,
    isnull(s.HSumStockQty, 0) HSumStockQty, isnull(e.HEmpRate, 1) HEmpRate, r.HPrice,
    case when t.HSumReportQty = 0 then 0 else isnull(s.HSumStockQty, 0) * r.HReportQty / t.HSumReportQty end HQty,
    case when t.HSumReportQty = 0 then 0 else isnull(s.HSumStockQty, 0) * r.HReportQty / t.HSumReportQty end * r.HPrice * isnull(e.HEmpRate, 1) HMoney
from (select a.HGroupID, max(a.HDeptID) HDeptID, b.HMaterID, b.HProcID, b.HEmpID, sum(b.HQty) HReportQty, max(b.HPrice) HPrice
        from Pay_SingleBalBillMain a join Pay_SingleBalBillSub b on a.HInterID = b.HInterID
        where a.HYear = @HYear and a.HPeriod = @HPeriod and isnull(a.HDeleteMan, '') = ''
        group by a.HGroupID, b.HMaterID, b.HProcID, b.HEmpID) r
    join (select a.HGroupID, b.HMaterID, b.HProcID, sum(b.HQty) HSumReportQty
        from Pay_SingleBalBillMain a join Pay_SingleBalBillSub b on a.HInterID = b.HInterID
        where a.HYear = @HYear and a.HPeriod = @HPeriod and isnull(a.HDeleteMan, '') = ''
        group by a.HGroupID, b.HMaterID, b.HProcID) t on r.HGroupID = t.HGroupID and r.HMaterID = t.HMaterID and r.HProcID = t.HProcID
    left join (select a.FGroupID, b.FItemID, sum(b.FQty * a.FROB) HSumStockQty
        from k3..ICStockBill a join k3..ICStockBillEntry b on a.FInterID = b.FInterID
            join Xt_AccountPeriod ap on ap.HYear = @HYear and ap.HPeriod = @HPeriod and a.FDate >= ap.HBeginDate and a.FDate < dateadd(dd, 1, ap.HEndDate)
        where a.FTranType = 2
        group by a.FGroupID, b.FItemID) s on r.HGroupID = s.FGroupID and r.HMaterID = s.FItemID
    left join Gy_Employee e on r.HEmpID = e.HItemID
order by r.HGroupID, r.HMaterID, r.HProcID, r.HEmpID
GO
