-- System tables read by Pub_Class.ClsPub: users and rights, bill numbers, hidden grid columns,
-- account periods and approval flows, with the rows a first start needs.
-- Gy_GridHide holds one row per hidden column: HFormName = the form's Name, HColName = the column's
-- Name (DataGridViewColumn.Name); BLL.Gy_GridView_Hide edits it, ClsPub.HideGridView applies it.
create table Gy_User (
    HUserID bigint identity(1,1) primary key,
    HUserName nvarchar(50) not null,
    HAdmin bit not null default 0
)
GO
-- A user holds a right (a form's ModRightName..., e.g. HR_PaperPhotoBill_Check) by one row here.
create table Gy_UserRight (
    HUserName nvarchar(50) not null,
    HRightName nvarchar(100) not null
)
GO
-- One counter row per bill type, created on first use with the bill type as prefix.
create table Gy_BillNumber (
    HBillType nvarchar(20) not null primary key,
    HPrefix nvarchar(20) not null default '',
    HCurNo bigint not null default 0,
    HCurID bigint not null default 0
)
GO
create table Gy_GridHide (
    HFormName nvarchar(100) not null,
    HColName nvarchar(100) not null
)
GO
-- HXFEndFlag: 1 once the period is closed; HEndFlag: 1 once its wages are closed (the wage-report
-- import reads it). The current period is the one holding today's date.
create table Xt_AccountPeriod (
    HYear int not null,
    HPeriod int not null,
    HBeginDate datetime not null,
    HEndDate datetime not null,
    HXFEndFlag bit not null default 0,
    HEndFlag bit not null default 0
)
GO
-- Approval flows: a flow's steps (Xt_CheckFlowSub, in HEntryID order) each name the user who approves;
-- Xt_BillCheckFlowRecord keeps the steps done per bill (HBillType = the form's ModName).
create table Xt_CheckFlow (
    HInterID bigint identity(1,1) primary key,
    HNumber nvarchar(50) not null default '',
    HName nvarchar(100) not null default '',
    HStopflag bit not null default 0
)
GO
create table Xt_CheckFlowSub (
    HInterID bigint not null,
    HEntryID int not null,
    HCheckMan nvarchar(50) not null
)
GO
create table Xt_BillCheckFlowRecord (
    HBillType nvarchar(20) not null,
    HBillInterID bigint not null,
    HEntryID int not null,
    HChecker nvarchar(50) not null,
    HCheckDate datetime not null
)
GO
insert into Gy_User (HUserName, HAdmin) values ('admin', 1)
insert into Gy_User (HUserName, HAdmin) values ('user1', 0)
GO
-- The 12 periods of this year and of the three years before (the years the forms offer).
insert into Xt_AccountPeriod (HYear, HPeriod, HBeginDate, HEndDate, HXFEndFlag)
select datepart(yy, getdate()) - y.number, m.number,
    dateadd(mm, m.number - 1, dateadd(yy, datediff(yy, '1900-01-01', getdate()) - y.number, '1900-01-01')),
    dateadd(dd, -1, dateadd(mm, m.number, dateadd(yy, datediff(yy, '1900-01-01', getdate()) - y.number, '1900-01-01'))),
    0
from master..spt_values m, master..spt_values y
where m.type = 'P' and m.number between 1 and 12 and y.type = 'P' and y.number between 0 and 3
GO
