-- Example data: a few rows of each base table (ids follow the insert order, from 1).
insert into Gy_Department (HNumber, HName) values ('D01', '生产部'),
    ('D02', '品质部'),
    ('D03', '行政部')
GO
insert into Gy_Group (HNumber, HName, HDeptID) values ('G01', '装配一组', 1),
    ('G02', '装配二组', 1),
    ('G03', '检验组', 2)
GO
insert into Gy_Post (HNumber, HName) values ('P01', '操作工'),
    ('P02', '检验员'),
    ('P03', '文员')
GO
insert into Gy_WorkType (HNumber, HName, HPayMoney) values ('W01', '计件', 0),
    ('W02', '计时', 12.5)
GO
insert into Gy_ClassTimePrj (HNumber, HName) values ('C01', '标准核算'),
    ('C02', '加班核算')
GO
insert into Gy_Employee (HNumber, HName, HDeptID, HGroupID, HPostID, HCTPrjID, HWorkTypeID, HEmpRate, HEmpType) values ('E001', '张三', 1, 1, 1, 1, 1, 1, '正式工'),
    ('E002', '李四', 1, 1, 1, 1, 1, 1, '正式工'),
    ('E003', '王五', 1, 2, 1, 1, 2, 0.9, '临时工'),
    ('E004', '赵六', 1, 2, 1, 1, 2, 1, '正式工'),
    ('E005', '钱七', 2, 3, 2, 1, 2, 1, '正式工'),
    ('E006', '孙八', 3, 0, 3, 1, 2, 1, '正式工')
GO
insert into Gy_Unit (HNumber, HName) values ('U01', '个'),
    ('U02', '套')
GO
insert into Gy_Material (HNumber, HName, HModel, HUnitID) values ('M001', '轴承', '6204', 1),
    ('M002', '电机', 'Y90L', 1),
    ('M003', '齿轮箱', 'GB-2', 2)
GO
insert into Gy_Process (HNumber, HName) values ('R01', '装配'),
    ('R02', '焊接'),
    ('R03', '检验')
GO
insert into Gy_Source (HNumber, HName) values ('S01', '一号线'),
    ('S02', '二号线')
GO
insert into Gy_Shifts (HNumber, HName) values ('B01', '白班'),
    ('B02', '夜班')
GO
insert into Gy_Leave (HNumber, HName) values ('L01', '事假'),
    ('L02', '病假'),
    ('L03', '年假')
GO
insert into Gy_Property (HNumber, HName) values ('T01', '自制'),
    ('T02', '外购')
GO
insert into Gy_ErrWorkPrice (HNumber, HName) values ('X01', '返工'),
    ('X02', '停线')
GO
insert into Gy_InsuranceItem (HNumber, HName) values ('I01', '养老保险'),
    ('I02', '医疗保险')
GO
insert into Gy_WorkPayType (HNumber, HName) values ('Y01', '计件工资'),
    ('Y02', '计时工资')
GO
insert into Gy_DuSubsidyItem (HNumber, HName, HDefaultValue) values ('K01', '餐费补助', 30),
    ('K02', '住宿扣款', 50)
GO
insert into Gy_DeductItem (HNumber, HName) values ('DK01', '住宿扣款'),
    ('DK02', '水电扣款')
GO
insert into Gy_SubsidyItem (HNumber, HName) values ('BZ01', '餐费补助'),
    ('BZ02', '交通补助')
GO
