-- Stand-in for the second database's source documents (the outside ERP), read by the module's
-- source views h_v_Kf_MoveStockBillList_K3, h_v_Kf_ProductInBillList_K3, h_v_K3_ProductInBill_Source,
-- h_v_Sc_ICMOBillList_K3, K3_ICMOBillList_HProcID and h_v_Sc_ProcessReportList_Source (db/30_bal.sql).
-- Ids of departments, teams, materials, processes, resources, units and workers are the module's own.
-- Stock bills: FTranType 41 = transfer, 2 = product receipt; FROB 1 = blue, -1 = red.
create table ICStockBill (FInterID bigint primary key, FBillNo nvarchar(50), FTranType int, FROB int default 1, FDate datetime,
    FDeptID bigint default 0, FGroupID bigint default 0)
GO
create table ICStockBillEntry (FInterID bigint, FEntryID int, FItemID bigint, FUnitID bigint default 0, FProcID bigint default 0,
    FSourceID bigint default 0, FWorkerID bigint default 0, FQty decimal(18,4) default 0, FTimes decimal(18,4) default 0,
    FICMOInterID bigint default 0, FICMOBillNo nvarchar(50) default '')
GO
-- Production orders and their processes.
create table ICMO (FInterID bigint primary key, FBillNo nvarchar(50), FType int default 1055, FStatus nvarchar(20) default '',
    FDeptID bigint default 0, FGroupID bigint default 0, FItemID bigint, FUnitID bigint default 0, FQty decimal(18,4) default 0,
    FPlanBeginDate datetime, FPlanEndDate datetime, FRoutingID bigint default 0, FRoutingNumber nvarchar(50) default '', FRoutingName nvarchar(100) default '')
GO
create table ICMOProcess (FInterID bigint, FEntryID int, FProcID bigint)
GO
-- Process reports (work done per worker).
create table ProcessReport (FInterID bigint primary key, FBillNo nvarchar(50), FDate datetime, FDeptID bigint default 0, FGroupID bigint default 0)
GO
create table ProcessReportEntry (FInterID bigint, FEntryID int, FItemID bigint, FUnitID bigint default 0, FProcID bigint default 0,
    FSourceID bigint default 0, FWorkerID bigint default 0, FQty decimal(18,4) default 0, FTimes decimal(18,4) default 0,
    FICMOInterID bigint default 0, FICMOBillNo nvarchar(50) default '')
GO
