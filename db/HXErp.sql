-- HXErp：帐套数据库
create table Gy_Czygl (
    Czybm varchar(50) not null primary key,
    Czymc nvarchar(50) not null,
    Czmm varchar(100) not null default '',
    Explain nvarchar(200) null,
    HEmpID int not null default 0,
    HK3UserID int not null default 0
)
GO
-- 初始用户 admin，密码 123（Czmm 为 ClsPub.StrToPsd 的结果）
insert into Gy_Czygl (Czybm, Czymc, Czmm, Explain, HEmpID, HK3UserID) values ('admin', 'admin', '202CB962AC59075B964B07152D234B70', N'系统管理员', 0, 0)
GO
create table Xt_AccountPeriod (
    HYear int not null,
    HPeriod int not null,
    HBeginDate datetime not null,
    HEndDate datetime not null,
    HEndFlag bit not null default 0,
    primary key (HYear, HPeriod)
)
GO
insert into Xt_AccountPeriod (HYear, HPeriod, HBeginDate, HEndDate, HEndFlag) values (2026, 12, '2026-12-01', '2026-12-31', 0)
GO
create table Gy_MaxNum (
    BillCode varchar(50) not null primary key,
    WhCode varchar(50) not null default '',
    KjYear int not null default 0,
    Period int not null default 0,
    NowNumber int not null default 0
)
GO
create table Xt_grdAlignment (
    HUserName nvarchar(50) not null,
    HModName nvarchar(100) not null,
    HGridString nvarchar(4000) null,
    HFixCols int null,
    HFontSize int null,
    HHeadTextHeight int null,
    HTextHeight int null,
    HSortFlag nvarchar(50) null,
    HSelTotal nvarchar(50) null
)
GO
-- 单据附件
create table Xt_Accessories (
    HItemID int identity(1,1) not null,
    HInterID int null,
    HBillNo varchar(50) null,
    HBillType varchar(50) null,
    HFile image null
)
GO
-- issue 5：用户、角色、网格设置
-- 角色
create table System_UserGroup (
    GroupID int identity(1,1) not null primary key,
    GroupName nvarchar(50) not null,
    HLev nvarchar(50) null,
    Explain nvarchar(200) null
)
GO
-- 角色成员（UserId 为 Gy_Czygl.Czybm）
create table System_UserGroupInfo (
    GroupId int not null,
    UserId varchar(50) not null
)
GO
-- 网格参数（操作员、模块、网格）
create table Xt_GridParameter (
    HUserName nvarchar(50) not null,
    HModName nvarchar(100) not null,
    HGridName nvarchar(100) not null,
    HFixCols int null,
    HFontSize int null,
    HHeadTextHeight int null,
    HTextHeight int null,
    HSortFlag nvarchar(50) null,
    HSelTotal nvarchar(50) null
)
GO
create view h_v_Xt_GridParameterList as
select HUserName as 操作员, HModName as 模块名, HGridName as 网格名, HFixCols as 冻结列, HFontSize as 字体大小,
    HHeadTextHeight as 标题行高, HTextHeight as 内容行高, HSortFlag as 点击排序, HSelTotal as 选中行合计
from Xt_GridParameter
GO
