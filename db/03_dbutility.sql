-- DBUtility 的表（src/DBUtility）。
-- Xt_GridLayout: 表格列宽，按窗体名、表格名、列名（无列名时为 "#列号"）保存（Xt_BaseBillFun.SaveGrid/GetGrid/DefaultGridView）。
-- Xt_ControlInfo: 报表条件框的控件值，按窗体名、用户保存（Gy_BaseFun.SaveControlInfo/GetControlInfo）。
-- 在 01_system.sql 的表：Xt_AccountPeriod（Fun_AllowYearPeriod(_Pay) 读 HYear, HPeriod, HBeginDate, HEndDate, HXFEndFlag），
--   Xt_CheckFlow（ClsXt_CheckFlowHlp 读 HInterID, HNumber, HName, HStopflag），Gy_User（Gy_UserSelect 读 HUserName）。
create table Xt_GridLayout (HFormName nvarchar(100), HGridName nvarchar(100), HColName nvarchar(100), HWidth int)
GO
create table Xt_ControlInfo (HFormName nvarchar(100), HUserName nvarchar(50), HControlName nvarchar(100), HValue nvarchar(500), HTag nvarchar(100))
GO
