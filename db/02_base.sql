-- Base data of the module (departments, teams, employees, posts, processes, materials, units,
-- items...) read by the DAL.ClsGy_*_View classes and the BLL pickers, and the views over the
-- second database (k3) read by ClsIF_*_View / ClsK3_*_View.
-- Every base table: HItemID bigint identity, HNumber nvarchar(50), HName nvarchar(100), HStopflag bit.
create table Gy_Department (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_Group (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HDeptID bigint default 0, HStopflag bit default 0)
GO
create table Gy_Post (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_Employee (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '',
    HDeptID bigint default 0, HGroupID bigint default 0, HPostID bigint default 0, HCTPrjID bigint default 0, HWorkTypeID bigint default 0,
    HEmpRate decimal(18,4) default 1, HEmpType nvarchar(50) default '', HDimissionDate datetime null, HStopflag bit default 0)
GO
create table Gy_Process (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_Unit (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_Material (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HModel nvarchar(100) default '', HUnitID bigint default 0, HStopflag bit default 0)
GO
create table Gy_Source (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_WorkType (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HPayMoney decimal(18,4) default 0, HStopflag bit default 0)
GO
create table Gy_ClassTimePrj (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
-- 工作组 of the day-wage wizard: the code reads team ids under this name, so it is the teams.
create view Gy_ClassTimePrjGroup as
select HItemID, HNumber, HName, HStopflag from Gy_Group
GO
create table Gy_Shifts (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_Leave (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_Property (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_ErrWorkPrice (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_InsuranceItem (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_WorkPayType (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_DuSubsidyItem (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HDefaultValue decimal(18,4) default 0, HStopflag bit default 0)
GO
create table Gy_DeductItem (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
create table Gy_SubsidyItem (HItemID bigint identity(1,1) primary key, HNumber nvarchar(50) default '', HName nvarchar(100) default '', HStopflag bit default 0)
GO
-- Source-bill types offered per module (BLL.ClsPub_BLL.GetBillSource).
create table Gy_BillSource (HModName nvarchar(20), HSourceName nvarchar(50), HOrder int default 0)
GO
insert into Gy_BillSource (HModName, HSourceName, HOrder) values ('2236', '调拨单', 1),
    ('2236', '产品入库单', 2),
    ('2236', '产品入库单(红单)', 3),
    ('2236', '工序汇报单', 4),
    ('2205', '生产任务单', 1)
GO
-- Bill attachments (BLL.Xt_File), bill messages (BLL.OA_EmpMessageBill), the operation log (BLL.Pub_Log).
create table Xt_File (HItemID bigint identity(1,1) primary key, HBillType nvarchar(20), HBillNo nvarchar(50), HFileName nvarchar(255), HFileData image, HMaker nvarchar(50), HMakeDate datetime)
GO
create table OA_EmpMessage (HItemID bigint identity(1,1) primary key, HBillType nvarchar(20), HMainID bigint, HSender nvarchar(50), HSendDate datetime, HMessage nvarchar(1000))
GO
create table Xt_OperLog (HItemID bigint identity(1,1) primary key, HUserID nvarchar(50), HLoginTime nvarchar(50), HCorpID nvarchar(50), HBillType nvarchar(20), HInterID bigint, HOper nvarchar(50), HDate datetime)
GO
create view h_v_Gy_Material as
select a.HItemID, a.HNumber, a.HName, a.HModel, a.HUnitID, isnull(u.HNumber, '') HUnitNumber, isnull(u.HName, '') HUnitName, a.HStopflag
from Gy_Material a left join Gy_Unit u on a.HUnitID = u.HItemID
GO
-- Interface views (base data of the second database; teams, processes and resources are the module's own).
create view h_v_IF_Department as
select FItemID HItemID, FNumber HNumber, FName HName from k3..t_Department
GO
create view h_v_IF_Employee as
select FItemID HItemID, FNumber HNumber, FName HName, FDepartmentID HDeptID, FGroupID HGroupID from k3..t_Emp
GO
create view h_v_IF_Unit as
select FItemID HItemID, FNumber HNumber, FName HName from k3..t_MeasureUnit
GO
create view h_v_IF_Material as
select a.FItemID HItemID, a.FNumber HNumber, a.FName HName, a.FModel HModel, a.FUnitID HUnitID, isnull(u.FNumber, '') HUnitNumber, isnull(u.FName, '') HUnitName
from k3..t_ICItem a left join k3..t_MeasureUnit u on a.FUnitID = u.FItemID
GO
create view h_v_IF_Group as
select HItemID, HNumber, HName, HDeptID from Gy_Group
GO
create view h_v_IF_Process as
select HItemID, HNumber, HName from Gy_Process
GO
create view h_v_IF_Source as
select HItemID, HNumber, HName from Gy_Source
GO
create view h_v_K3_Employee as
select FItemID HItemID, FNumber HNumber, FName HName, FDepartmentID HDeptID, FGroupID HGroupID from k3..t_Emp
GO
create view h_v_K3_Material as
select a.FItemID HItemID, a.FNumber HNumber, a.FName HName, a.FModel HModel, a.FUnitID HUnitID from k3..t_ICItem a
GO
