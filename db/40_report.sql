-- Reports: the tables of the subsidy / card top-up / year-end cash-out tools and the report procedures.
-- Card balances are in the second database (k3, stubs/K3/40_card.sql), in cents; so are the money
-- columns of Pay_MonthWriteBill and Pay_YearToCashBill. Department ranges are department codes,
-- '' = open end.

-- 月度补助: one row per employee and kind; '补助' rows are rebuilt by 本月补贴 (h_p_Pay_MonthSubsidyEntryBill)
create table Pay_MonthSubsidyEntryBill (
    HItemID bigint identity(1,1) primary key,
    HYear int, HPeriod int, HExpenseType nvarchar(50) default '',
    HEmpCode nvarchar(50) default '', HEmpName nvarchar(100) default '', HMoney decimal(18,2) default 0
)
GO
-- 月度充值: the month's top-up per card (HWriteFlag 1 once written to the card)
create table Pay_MonthWriteBill (
    HItemID bigint identity(1,1) primary key,
    HYear int, HPeriod int, HDeptCode nvarchar(50) default '', HDate datetime, HMaker nvarchar(50) default '', HMakeDate datetime,
    HRemark nvarchar(255) default '', HEmpCode nvarchar(50) default '', HExpenseType nvarchar(50) default '', HQty decimal(18,4) default 0,
    HPrice decimal(18,2) default 0, HMoney decimal(18,2) default 0, HLeftMoney decimal(18,2) default 0, HSubsidy decimal(18,2) default 0,
    HDeuct decimal(18,2) default 0, HPreLeftMoney decimal(18,2) default 0, HWriteFlag int default 0
)
GO
-- 年度折现 (recalculated per employee): same columns, HPeriod 0
create table Pay_YearToCashBill (
    HItemID bigint identity(1,1) primary key,
    HYear int, HPeriod int, HDeptCode nvarchar(50) default '', HDate datetime, HMaker nvarchar(50) default '', HMakeDate datetime,
    HRemark nvarchar(255) default '', HEmpCode nvarchar(50) default '', HExpenseType nvarchar(50) default '', HQty decimal(18,4) default 0,
    HPrice decimal(18,2) default 0, HMoney decimal(18,2) default 0, HLeftMoney decimal(18,2) default 0, HSubsidy decimal(18,2) default 0,
    HDeuct decimal(18,2) default 0, HPreLeftMoney decimal(18,2) default 0, HWriteFlag int default 0
)
GO
-- 本月补贴 of one employee: the month's subsidy lines (amount > 0) of the deduction / subsidy
-- charge bills, not voided, as one '补助' row
create procedure h_p_Pay_MonthSubsidyEntryBill @HYear int, @HPeriod int, @HEmpID bigint
as
insert into Pay_MonthSubsidyEntryBill (HYear, HPeriod, HExpenseType, HEmpCode, HEmpName, HMoney)
select @HYear, @HPeriod, '补助', e.HNumber, e.HName, sum(s.HMoney)
from Pay_DuSubsidyItemBillMain m join Pay_DuSubsidyItemBillSub s on m.HInterID = s.HInterID
    join Gy_Employee e on s.HEmpID = e.HItemID
where m.HYear = @HYear and m.HPeriod = @HPeriod and s.HEmpID = @HEmpID and s.HMoney > 0 and isnull(m.HDeleteMan, '') = ''
group by e.HNumber, e.HName
GO
-- 补助统计表: the month's subsidy rows (hitemid = the row, for 删除)
create procedure h_p_Pay_MonthSubsidyEntryBillReport @HYear int, @HPeriod int, @HDept nvarchar(50), @HEDept nvarchar(50)
as
select a.HItemID hitemid, a.HYear 年, a.HPeriod 月, isnull(d.HNumber, '') 部门代码, isnull(d.HName, '') 部门,
    a.HEmpCode 员工代码, a.HEmpName 员工姓名, a.HExpenseType 类型, a.HMoney 金额
from Pay_MonthSubsidyEntryBill a left join Gy_Employee e on a.HEmpCode = e.HNumber
    left join Gy_Department d on e.HDeptID = d.HItemID
where a.HYear = @HYear and a.HPeriod = @HPeriod and (@HDept = '' or d.HNumber >= @HDept) and (@HEDept = '' or d.HNumber <= @HEDept)
order by d.HNumber, a.HEmpCode, a.HItemID
GO
-- 补助明细 of one employee and month: the subsidy lines behind '补助' and the rows added by hand
create procedure h_p_Pay_MonthSubsidyEntryBillReportMX @HYear int, @HPeriod int, @HEmpCode nvarchar(50)
as
select m.HBillNo 单据号, m.HDate 日期, isnull(i.HName, '') 补助项目, s.HQty 数量, s.HPrice 单价, s.HMoney 金额
from Pay_DuSubsidyItemBillMain m join Pay_DuSubsidyItemBillSub s on m.HInterID = s.HInterID
    join Gy_Employee e on s.HEmpID = e.HItemID
    left join Gy_DuSubsidyItem i on i.HItemID = case when s.HDuSubsidyItemID > 0 then s.HDuSubsidyItemID else m.HDuSubsidyItemID end
where m.HYear = @HYear and m.HPeriod = @HPeriod and e.HNumber = @HEmpCode and s.HMoney > 0 and isnull(m.HDeleteMan, '') = ''
union all
select '', null, a.HExpenseType, 1, a.HMoney, a.HMoney
from Pay_MonthSubsidyEntryBill a
where a.HYear = @HYear and a.HPeriod = @HPeriod and a.HEmpCode = @HEmpCode and a.HExpenseType <> '补助'
GO
-- 年度补助统计汇总表: each employee's subsidy per month of the year
create procedure h_p_Pay_MonthSubsidyYearReport @HYear int
as
select a.HYear 年, isnull(d.HName, '') 部门, a.HEmpCode 员工代码, max(a.HEmpName) 员工姓名,
    sum(case when a.HPeriod = 1 then a.HMoney else 0 end) [1月], sum(case when a.HPeriod = 2 then a.HMoney else 0 end) [2月],
    sum(case when a.HPeriod = 3 then a.HMoney else 0 end) [3月], sum(case when a.HPeriod = 4 then a.HMoney else 0 end) [4月],
    sum(case when a.HPeriod = 5 then a.HMoney else 0 end) [5月], sum(case when a.HPeriod = 6 then a.HMoney else 0 end) [6月],
    sum(case when a.HPeriod = 7 then a.HMoney else 0 end) [7月], sum(case when a.HPeriod = 8 then a.HMoney else 0 end) [8月],
    sum(case when a.HPeriod = 9 then a.HMoney else 0 end) [9月], sum(case when a.HPeriod = 10 then a.HMoney else 0 end) [10月],
    sum(case when a.HPeriod = 11 then a.HMoney else 0 end) [11月], sum(case when a.HPeriod = 12 then a.HMoney else 0 end) [12月],
    sum(a.HMoney) 合计
from Pay_MonthSubsidyEntryBill a left join Gy_Employee e on a.HEmpCode = e.HNumber
    left join Gy_Department d on e.HDeptID = d.HItemID
where a.HYear = @HYear
group by a.HYear, d.HNumber, d.HName, a.HEmpCode
order by d.HNumber, a.HEmpCode
GO
-- 充值统计表: the month's top-ups, in yuan
create procedure h_p_Pay_MonthWriteBillReport @HYear int, @HPeriod int, @HDept nvarchar(50), @HEDept nvarchar(50)
as
select a.HItemID hitemid, a.HYear 年, a.HPeriod 月, isnull(d.HNumber, '') 部门代码, isnull(d.HName, '') 部门,
    a.HEmpCode 员工代码, isnull(e.HName, '') 员工姓名, a.HPreLeftMoney / 100 月初余额, a.HLeftMoney / 100 月末余额,
    a.HSubsidy / 100 补助, a.HDeuct / 100 补足, a.HMoney / 100 充值金额, case when a.HWriteFlag = 0 then '未充值' else '已充值' end 状态
from Pay_MonthWriteBill a left join h_v_K3_Employee e on a.HEmpCode = e.HNumber
    left join h_v_IF_Department d on e.HDeptID = d.HItemID
where a.HYear = @HYear and a.HPeriod = @HPeriod and (@HDept = '' or d.HNumber >= @HDept) and (@HEDept = '' or d.HNumber <= @HEDept)
order by d.HNumber, a.HEmpCode
GO
-- 折现统计表: the year's 年底折现 adjustments (the part of the year-end card balance above 1000)
create procedure h_p_Pay_YearToCashBillReport @HYear int, @HDept nvarchar(50), @HEDept nvarchar(50)
as
select a.HInterID hmainid, a.HYear 年, a.HBillNo 单据号, isnull(d.HNumber, '') 部门代码, isnull(d.HName, '') 部门,
    a.HEmpCode 员工代码, a.HEmpName 员工姓名, a.HMoney 折现金额, convert(int, a.HDiscount) 折现比例, a.HCash 现金,
    case when a.HWriteFlag = 0 then '未扣费' else '已扣费' end 状态
from Pay_SubsidyChangeBillMain a left join Gy_Employee e on a.HEmpCode = e.HNumber
    left join Gy_Department d on e.HDeptID = d.HItemID
where a.HYear = @HYear and a.HChangeReason = '年底折现' and (@HDept = '' or d.HNumber >= @HDept) and (@HEDept = '' or d.HNumber <= @HEDept)
order by d.HNumber, a.HEmpCode
GO
-- 部门年度分析: each department's gross pay (应发工资 of the payroll slips, not voided) per month
create procedure h_p_PayMentDeptYearReport @HDept nvarchar(50), @HEDept nvarchar(50), @HYear int
as
select d.HNumber 部门代码, d.HName 部门, count(distinct s.HEmpID) 人数,
    sum(case when m.HPeriod = 1 then s.HShoudPay else 0 end) [1月], sum(case when m.HPeriod = 2 then s.HShoudPay else 0 end) [2月],
    sum(case when m.HPeriod = 3 then s.HShoudPay else 0 end) [3月], sum(case when m.HPeriod = 4 then s.HShoudPay else 0 end) [4月],
    sum(case when m.HPeriod = 5 then s.HShoudPay else 0 end) [5月], sum(case when m.HPeriod = 6 then s.HShoudPay else 0 end) [6月],
    sum(case when m.HPeriod = 7 then s.HShoudPay else 0 end) [7月], sum(case when m.HPeriod = 8 then s.HShoudPay else 0 end) [8月],
    sum(case when m.HPeriod = 9 then s.HShoudPay else 0 end) [9月], sum(case when m.HPeriod = 10 then s.HShoudPay else 0 end) [10月],
    sum(case when m.HPeriod = 11 then s.HShoudPay else 0 end) [11月], sum(case when m.HPeriod = 12 then s.HShoudPay else 0 end) [12月],
    sum(s.HShoudPay) 合计
from Pay_PayMentBillMain m join Pay_PayMentBillSub s on m.HInterID = s.HInterID
    join Gy_Department d on m.HDeptID = d.HItemID
where m.HYear = @HYear and isnull(m.HDeleteMan, '') = '' and (@HDept = '' or d.HNumber >= @HDept) and (@HEDept = '' or d.HNumber <= @HEDept)
group by d.HNumber, d.HName
order by d.HNumber
GO
-- 工资年报表: each employee's pay items of the year (payroll slips, not voided)
create procedure h_p_PayMentYearReport @HDept nvarchar(50), @HEDept nvarchar(50), @HYear int
as
select d.HNumber 部门代码, d.HName 部门, e.HNumber 员工代码, e.HName 员工姓名,
    sum(s.HPiecePay) 计件工资, sum(s.HTimesPay) 计时工资, sum(s.HPayTotal) 工资合计, sum(s.HSubsidyTotal) 补贴合计,
    sum(s.HDeuctTotal) 扣款合计, sum(s.HShoudPay) 应发工资, sum(s.HInsurance) 保险, sum(s.HTax) 个人所得税, sum(s.HRelPay) 实发工资
from Pay_PayMentBillMain m join Pay_PayMentBillSub s on m.HInterID = s.HInterID
    join Gy_Department d on m.HDeptID = d.HItemID
    join Gy_Employee e on s.HEmpID = e.HItemID
where m.HYear = @HYear and isnull(m.HDeleteMan, '') = '' and (@HDept = '' or d.HNumber >= @HDept) and (@HEDept = '' or d.HNumber <= @HEDept)
group by d.HNumber, d.HName, e.HNumber, e.HName
order by d.HNumber, e.HNumber
GO
-- 异常刷卡查询: the period's attendance lines with late / early / private-out punches or absence
create procedure h_p_KQ_source @HYear int, @HPeriod int
as
select m.HYear 年, m.HPeriod 月, m.HBillNo 单据号, m.HDate 日期, isnull(d.HName, '') 部门, isnull(g.HName, '') 班组,
    e.HNumber 员工代码, e.HName 员工姓名, s.HLateQty 迟到次数, s.HLateTimes 迟到时间, s.HEarlyQty 早退次数, s.HEarlyTimes 早退时间,
    s.HOutForEmpQty 私出次数, s.HOutForEmpTimes 私出时间, s.HAbsentDays 旷工天数
from Pay_WorkTimesBillMain m join Pay_WorkTimesBillSub s on m.HInterID = s.HInterID
    join Gy_Employee e on s.HEmpID = e.HItemID
    left join Gy_Department d on m.HDeptID = d.HItemID
    left join Gy_Group g on m.HGroupID = g.HItemID
where m.HYear = @HYear and m.HPeriod = @HPeriod and isnull(m.HDeleteMan, '') = ''
    and (isnull(s.HLateQty, 0) > 0 or isnull(s.HEarlyQty, 0) > 0 or isnull(s.HOutForEmpQty, 0) > 0 or isnull(s.HAbsentDays, 0) > 0)
order by m.HBillNo, e.HNumber
GO
-- 考勤汇总表: each employee's attendance of the period; @HDeptID 0 = every department,
-- @HStatus 全部 / 已审核 / 未审核, @HEmpType 全部 or an employee type
create procedure h_p_Pay_WorkTimesList @HYear int, @HPeriod int, @HDeptID bigint, @HStatus nvarchar(20), @HEmpType nvarchar(50)
as
select isnull(d.HName, '') 部门, e.HNumber 员工代码, e.HName 员工姓名, e.HEmpType 职员类型,
    sum(s.HBaseTimes) 基本工时, sum(s.HBaseDays) 基本天数, sum(s.HOverTimes) 加班工时, sum(s.HOverDays) 加班天数,
    sum(s.HLeaveTimes) 请假工时, sum(s.HLeaveDays) 请假天数, sum(s.HLateQty) 迟到次数, sum(s.HEarlyQty) 早退次数,
    sum(s.HAbsentDays) 旷工天数, sum(s.HMoney) 工资
from Pay_WorkTimesBillMain m join Pay_WorkTimesBillSub s on m.HInterID = s.HInterID
    join Gy_Employee e on s.HEmpID = e.HItemID
    left join Gy_Department d on m.HDeptID = d.HItemID
where m.HYear = @HYear and m.HPeriod = @HPeriod and isnull(m.HDeleteMan, '') = '' and (@HDeptID = 0 or m.HDeptID = @HDeptID)
    and (@HStatus in ('', '全部') or (@HStatus = '已审核' and isnull(m.HChecker, '') <> '') or (@HStatus = '未审核' and isnull(m.HChecker, '') = ''))
    and (@HEmpType in ('', '全部') or e.HEmpType = @HEmpType)
group by d.HNumber, d.HName, e.HNumber, e.HName, e.HEmpType
order by d.HNumber, e.HNumber
GO
-- 产品内圈报废汇总: per product, the date range's product receipts and the in-house scrap sent
-- back against them (red product receipts) in the second database
create procedure h_p_Pay_InnerScrap_K3 @HBDate datetime, @HEDate datetime, @HBMater nvarchar(50), @HEMater nvarchar(50)
as
select m.HNumber 物料代码, m.HName 物料名称, m.HModel 规格型号, m.HUnitName 单位,
    sum(case when a.FROB = 1 then b.FQty else 0 end) 入库数量, sum(case when a.FROB = -1 then b.FQty else 0 end) 报废数量
from k3..ICStockBill a join k3..ICStockBillEntry b on a.FInterID = b.FInterID
    join h_v_IF_Material m on b.FItemID = m.HItemID
where a.FTranType = 2 and a.FDate >= @HBDate and a.FDate < dateadd(dd, 1, @HEDate)
    and (@HBMater = '' or m.HNumber >= @HBMater) and (@HEMater = '' or m.HNumber <= @HEMater)
group by m.HNumber, m.HName, m.HModel, m.HUnitName
order by m.HNumber
GO
-- 产品汇总分析: per product, the date range's net product receipts and reported work (quantity,
-- hours) in the second database
create procedure h_p_Pay_ProdWorkQtySumReport_K3 @HBDate datetime, @HEDate datetime, @HBMater nvarchar(50), @HEMater nvarchar(50)
as
select m.HNumber 物料代码, m.HName 物料名称, m.HModel 规格型号, m.HUnitName 单位,
    sum(x.HInQty) 入库数量, sum(x.HReportQty) 汇报数量, sum(x.HTimes) 工时
from (select b.FItemID, b.FQty * a.FROB HInQty, 0 HReportQty, 0 HTimes
        from k3..ICStockBill a join k3..ICStockBillEntry b on a.FInterID = b.FInterID
        where a.FTranType = 2 and a.FDate >= @HBDate and a.FDate < dateadd(dd, 1, @HEDate)
    union all
    select b.FItemID, 0, b.FQty, b.FTimes
        from k3..ProcessReport a join k3..ProcessReportEntry b on a.FInterID = b.FInterID
        where a.FDate >= @HBDate and a.FDate < dateadd(dd, 1, @HEDate)) x
    join h_v_IF_Material m on x.FItemID = m.HItemID
where (@HBMater = '' or m.HNumber >= @HBMater) and (@HEMater = '' or m.HNumber <= @HEMater)
group by m.HNumber, m.HName, m.HModel, m.HUnitName
order by m.HNumber
GO
