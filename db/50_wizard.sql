-- 四个向导（考勤记录导入, 工资成本核算, 日工资核算, 消费金额导入）: 列表视图, 导入的表与过程
-- 列表都按 年,月 排序, 按 hmainid/hsubid 数单据, 打印读 HMainID, 会计月, 日期, 业户代码, 业户, 费用项目,
-- 数量, 单价, 金额, 损耗, 开始数值, 结束数值; 视图按这些名字给出各自的数据, 没有的给 0
-- 刷卡系统与 ERP 的表在 stubs/K3/50_wizard.sql (k3..表)

-- 考勤记录: 每人每天一条, 第一次与最后一次刷卡及其间的工时
create table Pay_WorkTimesCardBill (
    HItemID bigint identity(1,1) primary key,
    HYear int, HPeriod int, HDate datetime, HDeptCode nvarchar(50), HEmpCode nvarchar(50), HEmpName nvarchar(100),
    HBeginTime datetime, HEndTime datetime, HCardQty int, HTimes decimal(18,4),
    HMaker nvarchar(50), HMakeDate datetime, HRemark nvarchar(255) default ''
)
GO
create view h_v_Pay_WorkTimesCardBillList as
select a.HItemID hmainid, 0 hsubid, a.HYear 年, a.HPeriod 月, a.HPeriod 会计月, a.HDate 日期, d.HName 部门,
    a.HEmpCode 业户代码, a.HEmpName 业户, '考勤' 费用项目, a.HBeginTime 开始数值, a.HEndTime 结束数值, a.HCardQty 刷卡次数,
    a.HTimes 数量, 0 单价, 0 金额, 0 损耗, isnull(a.HRemark,'') 备注, a.HMaker 制单人, a.HMakeDate 制单日期
from Pay_WorkTimesCardBill a
left join Gy_Department d on a.HDeptCode=d.HNumber
GO
-- 从刷卡系统导入一个月的考勤记录; HDeptType 0 全部部门, 1 部门代码 HBDeptNumber 至 HEDeptNumber, 2 部门 HBDeptNumber;
-- HSetType 0 先删除这些部门本月已导入的记录
create procedure h_p_Pay_WorkTimesCardBill @HYear int, @HPeriod int, @HBDeptNumber nvarchar(50), @HEDeptNumber nvarchar(50),
    @HDeptType int, @HSetType int, @HMaker nvarchar(50)
as
if @HSetType=0
    delete Pay_WorkTimesCardBill where HYear=@HYear and HPeriod=@HPeriod and HDeptCode in (select HNumber from Gy_Department
        where @HDeptType=0 or (@HDeptType=1 and HNumber>=@HBDeptNumber and HNumber<=@HEDeptNumber) or (@HDeptType=2 and HNumber=@HBDeptNumber))
insert into Pay_WorkTimesCardBill (HYear, HPeriod, HDate, HDeptCode, HEmpCode, HEmpName, HBeginTime, HEndTime, HCardQty, HTimes, HMaker, HMakeDate)
select @HYear, @HPeriod, convert(datetime, convert(varchar(10), c.punch_time, 120)), d.HNumber, e.HNumber, e.HName,
    min(c.punch_time), max(c.punch_time), count(*), datediff(mi, min(c.punch_time), max(c.punch_time)) / 60.0, @HMaker, getdate()
from k3..Card_Punch c
inner join Gy_Employee e on c.emp_code=e.HNumber
inner join Gy_Department d on e.HDeptID=d.HItemID
where year(c.punch_time)=@HYear and month(c.punch_time)=@HPeriod
    and (@HDeptType=0 or (@HDeptType=1 and d.HNumber>=@HBDeptNumber and d.HNumber<=@HEDeptNumber) or (@HDeptType=2 and d.HNumber=@HBDeptNumber))
group by convert(varchar(10), c.punch_time, 120), d.HNumber, e.HNumber, e.HName
GO

-- 消费金额: 每人每月一条 (费用项目 消费), 与 Pay_MonthSubsidyEntryBill 的 补助 同样的列
create table Pay_MonthExpenseEntryBill (
    HItemID bigint identity(1,1) primary key,
    HYear int, HPeriod int, HDeptCode nvarchar(50), HDate datetime, HEmpCode nvarchar(50), HEmpName nvarchar(100),
    HExpenseType nvarchar(50), HQty decimal(18,4), HPrice decimal(18,4), HMoney decimal(18,4),
    HMaker nvarchar(50), HMakeDate datetime, HRemark nvarchar(255) default ''
)
GO
create view h_v_Pay_MonthExpenseEntryBillList as
select a.HItemID hmainid, 0 hsubid, a.HYear 年, a.HPeriod 月, a.HPeriod 会计月, a.HDate 日期, d.HName 部门,
    a.HEmpCode 业户代码, a.HEmpName 业户, a.HExpenseType 费用项目, a.HQty 数量, a.HPrice 单价, a.HMoney 金额,
    0 损耗, 0 开始数值, 0 结束数值, isnull(a.HRemark,'') 备注, a.HMaker 制单人, a.HMakeDate 制单日期
from Pay_MonthExpenseEntryBill a
left join Gy_Department d on a.HDeptCode=d.HNumber
GO
-- 从刷卡系统导入一个月的消费 (Card_Record 的 消费, 以分计且为负); 参数同 h_p_Pay_WorkTimesCardBill
create procedure h_p_Pay_MonthExpenseEntryBill @HYear int, @HPeriod int, @HBDeptNumber nvarchar(50), @HEDeptNumber nvarchar(50),
    @HDeptType int, @HSetType int, @HMaker nvarchar(50)
as
if @HSetType=0
    delete Pay_MonthExpenseEntryBill where HYear=@HYear and HPeriod=@HPeriod and HExpenseType='消费' and HDeptCode in (select HNumber from Gy_Department
        where @HDeptType=0 or (@HDeptType=1 and HNumber>=@HBDeptNumber and HNumber<=@HEDeptNumber) or (@HDeptType=2 and HNumber=@HBDeptNumber))
insert into Pay_MonthExpenseEntryBill (HYear, HPeriod, HDeptCode, HDate, HEmpCode, HEmpName, HExpenseType, HQty, HPrice, HMoney, HMaker, HMakeDate)
select @HYear, @HPeriod, d.HNumber, max(c.rec_date), e.HNumber, e.HName, '消费', count(*),
    -sum(c.money) / 100.0 / count(*), -sum(c.money) / 100.0, @HMaker, getdate()
from k3..Card_Record c
inner join Gy_Employee e on c.emp_code=e.HNumber
inner join Gy_Department d on e.HDeptID=d.HItemID
where c.rec_type='消费' and year(c.rec_date)=@HYear and month(c.rec_date)=@HPeriod
    and (@HDeptType=0 or (@HDeptType=1 and d.HNumber>=@HBDeptNumber and d.HNumber<=@HEDeptNumber) or (@HDeptType=2 and d.HNumber=@HBDeptNumber))
group by d.HNumber, e.HNumber, e.HName
GO

-- 工资成本列表: 工资单 (向导按部门生成) 每个职员一行, 金额为应发工资
create view h_v_CB_PayMoneyCostList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HYear 年, m.HPeriod 月, m.HPeriod 会计月, m.HDate 日期, d.HName 部门,
    e.HNumber 业户代码, isnull(s.HEmpName,'') 业户, '工资' 费用项目, s.HWorkTimes 数量, 0 单价, s.HShoudPay 金额,
    s.HPiecePay 计件工资, s.HTimesPay 计时工资, s.HSubsidyTotal 补贴合计, s.HDeuctTotal 扣款合计,
    0 损耗, 0 开始数值, 0 结束数值, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人
from Pay_PayMentBillMain m
left join Pay_PayMentBillSub s on m.HInterID=s.HInterID
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
GO

-- 日工资核算列表: 日工资单每人每天一张, 数量为上班时间, 单价为平均小时工资, 金额为日工资小计
create view h_v_Pay_AccPayMentDayBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HYear 年, m.HPeriod 月, m.HPeriod 会计月, m.HDate 日期, g.HName 班组,
    e.HNumber 业户代码, e.HName 业户, isnull(s.HEmpType,'') 费用项目, s.HWorkTimes 数量, s.HAvghourPay 单价, s.HPayTotal 金额,
    0 损耗, 0 开始数值, 0 结束数值, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人
from Pay_PayMentDayBillMain m
left join Pay_PayMentDayBillSub s on m.HInterID=s.HInterID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
GO
-- 一天一个工作组的集体计件工资: 当天未作废的集体结算单 (班组为该工作组) 分到每个职员的金额与工时
create procedure h_p_Pay_AccPayMentDayBillJT @HDate datetime, @HGroupID bigint
as
select s.HEmpID, m.HGroupID, sum(s.HMoney) HMoney, e.HPostID, e.HEmpType, sum(s.HBaseTimes + s.HOverTimes) HTimes
from Pay_GroupBalBillMain m
inner join Pay_GroupBalBillEmp s on m.HInterID=s.HInterID
inner join Gy_Employee e on s.HEmpID=e.HItemID
where m.HDate=@HDate and m.HGroupID=@HGroupID and isnull(m.HDeleteMan,'')=''
group by s.HEmpID, m.HGroupID, e.HPostID, e.HEmpType
GO
-- 一天的单人计件工资: 当天未作废的单人结算单每个职员的金额与工时
create procedure h_p_Pay_AccPayMentDayBillDR @HDate datetime
as
select s.HEmpID, m.HGroupID, sum(s.HMoney) HMoney, e.HPostID, e.HEmpType, sum(s.HTimes) HTimes
from Pay_SingleBalBillMain m
inner join Pay_SingleBalBillSub s on m.HInterID=s.HInterID
inner join Gy_Employee e on s.HEmpID=e.HItemID
where m.HDate=@HDate and isnull(m.HDeleteMan,'')=''
group by s.HEmpID, m.HGroupID, e.HPostID, e.HEmpType
GO
-- 成本期间内有出入库的物料; HMaterType 0 全部, 1 物料代码 HBNumber 至 HENumber, 2 物料 HBNumber
create procedure h_p_CB_getMaterialAToB @HBDate datetime, @HEDate datetime, @HBNumber nvarchar(50), @HENumber nvarchar(50), @HMaterType int
as
select m.HItemID HMaterID from h_v_IF_Material m
where (@HMaterType=0 or (@HMaterType=1 and m.HNumber>=@HBNumber and m.HNumber<=@HENumber) or (@HMaterType=2 and m.HNumber=@HBNumber))
    and m.HItemID in (select e.FItemID from k3..ICStockBillEntry e inner join k3..ICStockBill b on e.FInterID=b.FInterID
        where b.FDate>=@HBDate and b.FDate<=@HEDate)
order by m.HNumber
GO
-- 一个物料本期的月加权平均出库单价: (期初金额 + 本期收入金额) / (期初数量 + 本期收入数量)
create procedure h_p_K3_AccMateOutPrice @HYear int, @HPeriod int, @HBDate datetime, @HEDate datetime, @HMaterID bigint
as
update k3..ICBal set FOutPrice = case when FBegQty + FReceive = 0 then 0 else (FBegBal + FReceiveBal) / (FBegQty + FReceive) end
where FYear=@HYear and FPeriod=@HPeriod and FItemID=@HMaterID
GO
