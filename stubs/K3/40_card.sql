-- Stand-in for the second database (the outside card system next to the ERP), catalog k3: the card
-- moves behind the balances of Card_Account (10_hr.sql) and the procedures the card tools of the
-- top-up and year-end cash-out reports call through SQLHelper.ClsCNK32. Money in cents, as save_money.
-- Card_Record.money is signed: 充值 (top-up) > 0, 消费 (spending) and 扣款 (deduction) < 0;
-- Card_Account.save_money is the balance after every move.
create table Card_Record (
    rec_id bigint identity(1,1) primary key,
    emp_code nvarchar(50),
    rec_date datetime,
    rec_type nvarchar(20),
    money decimal(18,2)
)
GO
-- 余额: balance of one card before @date; no row when the employee has no card
create procedure h_p_Pay_GetCardLeftMoney
    @emp_code nvarchar(50), @emp_name nvarchar(100), @date datetime
as
    select a.emp_code, a.emp_name, a.save_money - isnull((select sum(r.money) from Card_Record r
        where r.emp_code = a.emp_code and r.rec_date >= @date), 0) save_money
    from Card_Account a where a.emp_code = @emp_code
GO
-- 月末余额: balance before @date (the 1st of the next month) without the month's own top-ups,
-- so the month's top-up comes out the same before and after it is written to the card
create procedure h_p_Pay_GetCardLeftMoney_End
    @emp_code nvarchar(50), @emp_name nvarchar(100), @date datetime
as
    select a.emp_code, a.emp_name, a.save_money - isnull((select sum(r.money) from Card_Record r
        where r.emp_code = a.emp_code and (r.rec_date >= @date or (r.rec_type = '充值' and r.rec_date >= dateadd(mm, -1, @date)))), 0) save_money
    from Card_Account a where a.emp_code = @emp_code
GO
-- 年末余额: balance before @date (1 January of the next year), for the year-end cash-out
create procedure h_p_Pay_GetCardLeftMoney_End_ForCash
    @emp_code nvarchar(50), @emp_name nvarchar(100), @date datetime
as
    select a.emp_code, a.emp_name, a.save_money - isnull((select sum(r.money) from Card_Record r
        where r.emp_code = a.emp_code and r.rec_date >= @date), 0) save_money
    from Card_Account a where a.emp_code = @emp_code
GO
-- 卡充值: adds @money to the card (opens the card on first top-up)
create procedure h_p_Pay_MonthWriteBill
    @emp_code nvarchar(50), @money float
as
    if not exists (select 1 from Card_Account where emp_code = @emp_code)
        insert into Card_Account (emp_code, emp_name, save_money)
        select @emp_code, isnull((select max(FName) from t_Emp where FNumber = @emp_code), ''), 0
    update Card_Account set save_money = save_money + @money where emp_code = @emp_code
    insert into Card_Record (emp_code, rec_date, rec_type, money) values (@emp_code, getdate(), '充值', @money)
GO
-- 卡扣款: takes @money off the card (year-end cash-out, or taking a top-up back)
create procedure h_p_Pay_YearToCashBill
    @emp_code nvarchar(50), @money float
as
    update Card_Account set save_money = save_money - @money where emp_code = @emp_code
    insert into Card_Record (emp_code, rec_date, rec_type, money) values (@emp_code, getdate(), '扣款', -@money)
GO
