-- Stand-in rows of the second database's base data: the same departments, employees, units and
-- materials (same ids and numbers) as the module's db/example.sql.
insert into t_Department (FItemID, FNumber, FName) values (1, 'D01', '生产部'),
    (2, 'D02', '品质部'),
    (3, 'D03', '行政部')
GO
insert into t_Emp (FItemID, FNumber, FName, FDepartmentID, FGroupID) values (1, 'E001', '张三', 1, 1),
    (2, 'E002', '李四', 1, 1),
    (3, 'E003', '王五', 1, 2),
    (4, 'E004', '赵六', 1, 2),
    (5, 'E005', '钱七', 2, 3),
    (6, 'E006', '孙八', 3, 0)
GO
insert into t_MeasureUnit (FItemID, FNumber, FName) values (1, 'U01', '个'),
    (2, 'U02', '套')
GO
insert into t_ICItem (FItemID, FNumber, FName, FModel, FUnitID) values (1, 'M001', '轴承', '6204', 1),
    (2, 'M002', '电机', 'Y90L', 1),
    (3, 'M003', '齿轮箱', 'GB-2', 2)
GO
