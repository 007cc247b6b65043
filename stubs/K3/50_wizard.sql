-- Stand-in for the card system's and the ERP's objects (second database, catalog k3) that the
-- wizards read through the module's procedures (db/50_wizard.sql) as k3..table:
-- the attendance punches (考勤记录导入) and the materials' period balances (物料月加权平均价).
-- The card consumption (消费金额导入) is Card_Record's 消费 moves (40_card.sql).
create table Card_Punch (
    emp_code nvarchar(50),
    punch_time datetime
)
GO
-- 物料期间结存: 期初数量/金额, 本期收入数量/金额, 本期出库单价
create table ICBal (
    FYear int,
    FPeriod int,
    FItemID bigint,
    FBegQty decimal(18,4) default 0,
    FBegBal decimal(18,4) default 0,
    FReceive decimal(18,4) default 0,
    FReceiveBal decimal(18,4) default 0,
    FOutPrice decimal(18,4) default 0
)
GO
