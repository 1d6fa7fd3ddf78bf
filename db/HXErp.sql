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
-- 库存列表（即时库存、物料仓库资料、模具仓位资料）
-- 物料树：物料及物料组（HParentID 为上级，0 为顶层）
create view h_v_K3_Material_IC as
select HItemID, HNumber, HName, HStopflag, HParentID from h_v_K3_Material
GO
-- 物料仓库库存：物料、仓库、仓位、批次、数量
create table Kf_ICInventory (
    HMaterID int not null,
    HWHID int not null,
    HSPID int not null default 0,
    HBatchNo varchar(200) not null default '',
    HQty decimal(28, 10) not null default 0
)
GO
create view h_v_KF_ICInventoryList as
select a.HMaterID as hmaterid, a.HWHID as hwhid, a.HSPID as hspid,
    m.HNumber as 物料代码, m.HName as 物料名称, m.HModel as 规格型号,
    w.HNumber as 仓库代码, w.HName as 仓库名称, a.HBatchNo as 批次, a.HQty as 数量,
    m.HNumber as 物料仓库资料代码
from Kf_ICInventory a
    join h_v_K3_Material m on m.HItemID = a.HMaterID
    join h_v_K3_WareHouse w on w.HItemID = a.HWHID
GO
-- 即时库存（K3 库存，列同上）
create view h_v_KF_ICInventoryList_K3 as
select * from h_v_KF_ICInventoryList
GO
create view h_v_K3_ICInventoryList as
select * from h_v_KF_ICInventoryList
GO
-- 模具仓位库存：模具、仓位、数量
create table Kf_ICInventory_Mould (
    HMouldID int not null,
    HMouldStockID int not null,
    HQty decimal(28, 10) not null default 0
)
GO
create view h_v_KF_ICInventoryList_Mould as
select a.HMouldID as hmouldid, a.HMouldStockID as hmouldstockid,
    m.HNumber as 模具代码, m.HName as 模具名称,
    s.HNumber as 模具仓位代码, s.HName as 模具仓位名称, a.HQty as 数量,
    m.HNumber as 模具仓位资料代码
from Kf_ICInventory_Mould a
    join h_v_IF_Mould m on m.HItemID = a.HMouldID
    join h_v_IF_MouldStock s on s.HItemID = a.HMouldStockID
GO
