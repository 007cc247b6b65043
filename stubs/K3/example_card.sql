-- Stand-in rows of the second database's card system (employees of db/example.sql); money in cents.
-- E001 (350.50) is in example.sql. Balances already include the spending listed below.
insert into Card_Account (emp_code, emp_name, save_money) values ('E002', '李四', 120000),
    ('E003', '王五', 20000),
    ('E005', '钱七', 98000),
    ('E006', '孙八', 50000)
GO
insert into Card_Record (emp_code, rec_date, rec_type, money) values ('E001', dateadd(dd, -20, getdate()), '消费', -1200),
    ('E001', dateadd(dd, -3, getdate()), '消费', -850),
    ('E003', dateadd(dd, -2, getdate()), '消费', -1500)
GO
