-- 人事单据 (合同记录, 人员异动, 离职申请, 求职申请, 人员晋升, 家庭成员, 保险登记, 证照记录, 奖惩记录, 工伤记录, 劳动技能): 表与列表视图
-- 基础资料表 Gy_Department, Gy_Group, Gy_Employee, Gy_Post 在 02_base.sql
-- 合同记录 表头
create table HR_ContractBookBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint
)
GO
-- 合同记录 表体
create table HR_ContractBookBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HContractNo nvarchar(255),
    HContractComp nvarchar(255),
    HContractType nvarchar(255),
    HBookDate nvarchar(255),
    HContractBDate nvarchar(255),
    HContractEDate nvarchar(255),
    HIsEnd nvarchar(255),
    HMsgUser nvarchar(255),
    HMsgTime nvarchar(255),
    HMsgFlag nvarchar(255),
    HMsgEndFlag nvarchar(255)
)
GO
-- 人员异动表 表头
create table HR_EmpChangeBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HDeptID bigint
)
GO
-- 人员异动表 表体
create table HR_EmpChangeBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HEmpID bigint,
    HOldDeptID bigint,
    HDeptID bigint,
    HOldGroupID bigint,
    HGroupID bigint,
    HOldPostID bigint,
    HPostID bigint,
    HReason nvarchar(255)
)
GO
-- 离职申请单 表头
create table HR_EmpDimissionBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint,
    HDeptID bigint,
    HPostID bigint,
    HInComDate datetime,
    HDimissionDate datetime,
    HDimissionType nvarchar(255),
    HBlighty nvarchar(255),
    HDeptAdvice nvarchar(255),
    HAssManagerAdvice nvarchar(255),
    HGManagerAdvice nvarchar(255)
)
GO
-- 求职申请单 表头
create table HR_EmpEngageRequestBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HName nvarchar(255),
    HSex nvarchar(255),
    HMarr nvarchar(255),
    HBirthday datetime,
    HAge bigint,
    HBlighty nvarchar(255),
    HNation nvarchar(255),
    HGovStatus nvarchar(255),
    HBlightyType nvarchar(255),
    HBloodType nvarchar(255),
    HStature nvarchar(255),
    HAvoird nvarchar(255),
    HKnowLev nvarchar(255),
    HProTitleID nvarchar(255),
    HWantPay decimal(18,4),
    HGradSchool nvarchar(255),
    HGradDate datetime,
    HEngLev nvarchar(255),
    HCompLev nvarchar(255),
    HSpec nvarchar(255),
    HEmail nvarchar(255),
    HNowAdd nvarchar(255),
    HHomeAdd nvarchar(255),
    HIDCard nvarchar(255),
    HPostalCode nvarchar(255),
    HLinkPhone nvarchar(255),
    HOldCompany nvarchar(255),
    HInsuranceStatus bit,
    HInsuranceDate datetime,
    HInsuranceNo nvarchar(255),
    HContractBDate datetime,
    HContractYear bigint,
    HContractEDate datetime,
    HJobCardEDate datetime,
    HJobCardNo nvarchar(255),
    HCheckCardEDate datetime,
    HStayCardEDate datetime,
    HHealthCardEDate datetime,
    HArchivesNo nvarchar(255)
)
GO
-- 人员晋升单 表头
create table HR_EmpUpChangeBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HDeptID bigint,
    HGroupID bigint,
    HEmpID bigint,
    HOldPostID bigint,
    HPostID bigint,
    HReason nvarchar(255)
)
GO
-- 家庭成员 表头
create table HR_FamilyMemberBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint
)
GO
-- 家庭成员 表体
create table HR_FamilyMemberBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HEmpName nvarchar(255),
    HRelation nvarchar(255),
    HDate nvarchar(255),
    HVisage nvarchar(255),
    HBusiness nvarchar(255),
    HPostName nvarchar(255),
    HLinkPhone1 nvarchar(255),
    HLinkPhone2 nvarchar(255),
    HWorkComp nvarchar(255),
    HCompAddr nvarchar(255),
    HHomeAddr nvarchar(255)
)
GO
-- 保险登记 表头
create table HR_InsuranceBookBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint
)
GO
-- 保险登记 表体
create table HR_InsuranceBookBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HInsuranceID bigint,
    HBookNo nvarchar(255),
    HBookDate nvarchar(255),
    HBeginDate nvarchar(255),
    HEndDate nvarchar(255)
)
GO
-- 证照记录 表头
create table HR_PaperPhotoBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint
)
GO
-- 证照记录 表体
create table HR_PaperPhotoBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HPaperType nvarchar(255),
    HPaperNo nvarchar(255),
    HPaperName nvarchar(255),
    HSend nvarchar(255),
    HPaperDate nvarchar(255),
    HBDate nvarchar(255),
    HEDate nvarchar(255),
    HPaperStatus nvarchar(255),
    HPost nvarchar(255),
    HDept nvarchar(255),
    HMsgUser nvarchar(255),
    HMsgTime nvarchar(255),
    HMsgFlag nvarchar(255),
    HMsgEndFlag nvarchar(255)
)
GO
-- 奖惩记录 表头
create table HR_RewardsPunishBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint
)
GO
-- 奖惩记录 表体
create table HR_RewardsPunishBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HItemNo nvarchar(255),
    HItemType nvarchar(255),
    HItemDate nvarchar(255),
    HPayMonth bigint,
    HMoney decimal(18,4)
)
GO
-- 工伤记录 表头
create table HR_WorkInjuryBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint
)
GO
-- 工伤记录 表体
create table HR_WorkInjuryBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HCompName nvarchar(255),
    HBookNo nvarchar(255),
    HInjuryDate nvarchar(255),
    HInjuryPart nvarchar(255),
    HInjuryType nvarchar(255),
    HInjuryLev nvarchar(255),
    HInjuryReason nvarchar(255),
    HDiagnose nvarchar(255),
    HConclusion nvarchar(255),
    HSafeLearn nvarchar(255)
)
GO
-- 劳动技能 表头
create table HR_WorkSkillBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255),
    HEmpID bigint
)
GO
-- 劳动技能 表体
create table HR_WorkSkillBillSub (
    HInterID bigint,
    HEntryID int,
    HRemark nvarchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo nvarchar(255),
    HSourceBillType nvarchar(255),
    HRelationQty decimal(18,4),
    HRelationMoney decimal(18,4),
    HCloseMan nvarchar(255),
    HEntryCloseDate datetime,
    HCloseType bit,
    HSkillName nvarchar(255),
    HSpecial nvarchar(255),
    HCard nvarchar(255),
    HLev nvarchar(255),
    HCardDate nvarchar(255),
    HCardEndDate nvarchar(255),
    HSendCard nvarchar(255)
)
GO
-- 委外入库单 (Pay_PayMent_QC 借用其关闭/作废) 表头
create table Kf_InceptEntOutBillMain (
    HInterID bigint identity(1,1) primary key,
    HBillNo nvarchar(50),
    HDate datetime,
    HYear bigint,
    HPeriod bigint,
    HRemark nvarchar(255),
    HBillStatus int,
    HChecker nvarchar(50),
    HCheckDate datetime,
    HCloseMan nvarchar(50),
    HCloseDate datetime,
    HDeleteMan nvarchar(50),
    HDeleteDate datetime,
    HMaker nvarchar(50),
    HMakeDate datetime,
    HUpDater nvarchar(50),
    HUpDateDate datetime,
    HInnerBillNo nvarchar(50),
    HExplanation nvarchar(255)
)
GO
-- 合同记录列表
create view h_v_HR_ContractBookBillList as
select m.HInterID hmainid, isnull(s.HEntryID,0) hsubid, m.HBillNo 单据号, m.HDate 日期, m.HEmpID, e.HNumber 职工代码, e.HName 职工姓名,
    s.HContractNo 合同编号, s.HContractComp 合同签约公司, s.HContractType 合同类型, s.HBookDate 合同签订日期, s.HContractBDate 合同生效日期,
    s.HContractEDate 合同终止日期, s.HIsEnd 合同是否已解除, s.HMsgUser 被提醒人, s.HMsgTime 预计提醒时间, s.HMsgFlag 是否提醒, s.HMsgEndFlag 提醒完毕,
    s.HRemark 表体备注, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from HR_ContractBookBillMain m
left join HR_ContractBookBillSub s on m.HInterID=s.HInterID
left join Gy_Employee e on m.HEmpID=e.HItemID
GO
-- 人员异动表列表
create view h_v_HR_EmpChangeBillList as
select m.HInterID hmainid, isnull(s.HEntryID,0) hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门,
    s.HEmpID, e.HNumber 职员代码, e.HName 职员, od.HName 原部门, nd.HName 调入部门, og.HName 原班组, ng.HName 调入班组,
    op.HName 原岗位, np.HName 调入岗位, s.HReason 异动原因, s.HRemark 表体备注, isnull(m.HInnerBillNo,'') 内部单号, isnull(m.HExplanation,'') 摘要, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from HR_EmpChangeBillMain m
left join HR_EmpChangeBillSub s on m.HInterID=s.HInterID
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Employee e on s.HEmpID=e.HItemID
left join Gy_Department od on s.HOldDeptID=od.HItemID
left join Gy_Department nd on s.HDeptID=nd.HItemID
left join Gy_Group og on s.HOldGroupID=og.HItemID
left join Gy_Group ng on s.HGroupID=ng.HItemID
left join Gy_Post op on s.HOldPostID=op.HItemID
left join Gy_Post np on s.HPostID=np.HItemID
GO
-- 离职申请单列表 (调整 读 职员代码, HYear, HPeriod)
create view h_v_HR_EmpDimissionBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, m.HYear, m.HPeriod, m.HDeptID, d.HName 部门, m.HEmpID, e.HNumber 职员代码, e.HName 职员,
    p.HName 岗位, m.HInComDate 入职日期, m.HDimissionDate 离职日期, m.HDimissionType 离职类型, m.HBlighty 籍贯, isnull(m.HExplanation,'') 离职原因,
    m.HDeptAdvice 部门意见, m.HAssManagerAdvice 副总意见, m.HGManagerAdvice 总经理意见, isnull(m.HInnerBillNo,'') 内部单号, isnull(m.HExplanation,'') 摘要, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from HR_EmpDimissionBillMain m
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Employee e on m.HEmpID=e.HItemID
left join Gy_Post p on m.HPostID=p.HItemID
GO
-- 求职申请单列表
create view h_v_HR_EmpEngageRequestBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, m.HName 姓名, m.HSex 性别, m.HBirthday 出生日期, m.HAge 年龄,
    m.HNation 民族, m.HMarr 婚姻状况, m.HIDCard 身份证号, m.HLinkPhone 联系电话, m.HGradSchool 毕业学校, m.HSpec 专业,
    m.HKnowLev 学历, m.HWantPay 期望薪资, m.HOldCompany 原工作单位, m.HNowAdd 现住址, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from HR_EmpEngageRequestBillMain m
GO
-- 人员晋升单列表
create view h_v_HR_EmpUpChangeBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, m.HDeptID, d.HName 部门, m.HGroupID, g.HName 班组,
    m.HEmpID, e.HNumber 职员代码, e.HName 职员, op.HName 原岗位, np.HName 晋升岗位, m.HReason 晋升原因, isnull(m.HRemark,'') 备注, isnull(m.HMaker,'') 制单人, m.HMakeDate 制单日期, isnull(m.HChecker,'') 审核人, m.HCheckDate 审核日期, isnull(m.HCloseMan,'') 关闭人, m.HCloseDate 关闭日期, isnull(m.HDeleteMan,'') 作废人, m.HDeleteDate 作废日期, isnull(m.HUpDater,'') 修改人, m.HUpDateDate 修改日期
from HR_EmpUpChangeBillMain m
left join Gy_Department d on m.HDeptID=d.HItemID
left join Gy_Group g on m.HGroupID=g.HItemID
left join Gy_Employee e on m.HEmpID=e.HItemID
left join Gy_Post op on m.HOldPostID=op.HItemID
left join Gy_Post np on m.HPostID=np.HItemID
GO
