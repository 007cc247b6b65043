-- Stand-in for the card system's objects (second database, catalog k3) that the
-- resignation list's 调整 reads through SQLHelper.ClsCNK32: the card accounts and
-- h_p_Pay_GetBalance. Balances are kept in cents (save_money), as the card reports read them.
create table Card_Account (
    emp_code nvarchar(50),
    emp_name nvarchar(100),
    save_money decimal(18,2)
)
GO
-- 卡余额 (元) of one employee code; always one row
create procedure h_p_Pay_GetBalance
    @HEmpCode nvarchar(50)
as
    select isnull(sum(save_money),0)/100.0 HMoney from Card_Account where emp_code=@HEmpCode
GO
-- example card balance of employee E001 (db/example.sql): 350.50
insert into Card_Account (emp_code, emp_name, save_money) values ('E001', '张三', 35050)
GO
