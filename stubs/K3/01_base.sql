-- Stand-in for the second database (the outside ERP / card system): its base data, read by the
-- module's h_v_IF_* and h_v_K3_* views as k3..table. Load before db/ (the views need these tables).
create table t_Department (FItemID bigint primary key, FNumber nvarchar(50), FName nvarchar(100))
GO
create table t_Emp (FItemID bigint primary key, FNumber nvarchar(50), FName nvarchar(100), FDepartmentID bigint default 0, FGroupID bigint default 0)
GO
create table t_MeasureUnit (FItemID bigint primary key, FNumber nvarchar(50), FName nvarchar(100))
GO
create table t_ICItem (FItemID bigint primary key, FNumber nvarchar(50), FName nvarchar(100), FModel nvarchar(100) default '', FUnitID bigint default 0)
GO
