-- Stand-in rows of the second database's source documents (ids of the module's db/example.sql).
insert into ICStockBill (FInterID, FBillNo, FTranType, FROB, FDate, FDeptID, FGroupID) values (1, 'MOVE0001', 41, 1, getdate(), 1, 1),
    (2, 'IN0001', 2, 1, getdate(), 1, 1),
    (3, 'IN0002', 2, -1, getdate(), 1, 2)
GO
insert into ICStockBillEntry (FInterID, FEntryID, FItemID, FUnitID, FProcID, FSourceID, FWorkerID, FQty, FTimes, FICMOInterID, FICMOBillNo) values (1, 1, 1, 1, 1, 1, 1, 100, 8, 1, 'MO0001'),
    (1, 2, 2, 1, 2, 0, 2, 40, 4, 1, 'MO0001'),
    (2, 1, 1, 1, 1, 0, 1, 120, 8, 1, 'MO0001'),
    (2, 2, 2, 1, 2, 0, 2, 50, 6, 2, 'MO0002'),
    (3, 1, 1, 1, 1, 0, 3, 10, 1, 1, 'MO0001')
GO
insert into ICMO (FInterID, FBillNo, FType, FStatus, FDeptID, FGroupID, FItemID, FUnitID, FQty, FPlanBeginDate, FPlanEndDate, FRoutingID, FRoutingNumber, FRoutingName) values (1, 'MO0001', 1055, '下达', 1, 1, 1, 1, 500, getdate(), dateadd(dd, 10, getdate()), 1, 'RT01', '轴承工艺'),
    (2, 'MO0002', 1055, '下达', 1, 2, 2, 1, 200, getdate(), dateadd(dd, 10, getdate()), 2, 'RT02', '电机工艺')
GO
insert into ICMOProcess (FInterID, FEntryID, FProcID) values (1, 1, 1),
    (1, 2, 3),
    (2, 1, 1),
    (2, 2, 2)
GO
insert into ProcessReport (FInterID, FBillNo, FDate, FDeptID, FGroupID) values (1, 'RPT0001', getdate(), 1, 1)
GO
insert into ProcessReportEntry (FInterID, FEntryID, FItemID, FUnitID, FProcID, FSourceID, FWorkerID, FQty, FTimes, FICMOInterID, FICMOBillNo) values (1, 1, 1, 1, 1, 0, 1, 60, 4, 1, 'MO0001'),
    (1, 2, 1, 1, 1, 0, 2, 40, 4, 1, 'MO0001')
GO
