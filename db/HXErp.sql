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
-- 业务类：会计期间、单据编号、打印模板、系统日志、系统功能表、单据附件
-- 反结帐：最后一个已结帐的期间重新打开
create procedure h_p_Xt_UnCloseAccount
as
update Xt_AccountPeriod set HEndFlag = 0 where HEndFlag = 1 and HYear * 100 + HPeriod = (select max(HYear * 100 + HPeriod) from Xt_AccountPeriod where HEndFlag = 1)
GO
create table Gy_BillNumber (
    BillCode varchar(50) not null primary key,
    BillType nvarchar(50) not null default '',
    BillName nvarchar(100) not null default '',
    BillCodeMode int not null default 0,
    Profix varchar(20) not null default '',
    CodeLen int not null default 0,
    TotalLen int not null default 0,
    Glida int not null default 0,
    IDNow int not null default 0
)
GO
create table Gy_OpenTmp (
    HItemID int identity(1,1) not null,
    HNumber varchar(50) not null default '',
    HName nvarchar(100) not null default '',
    HModel nvarchar(200) not null default '',
    HParentID int not null default 0,
    HStopflag bit not null default 0
)
GO
create table Xt_SystemLog (
    HItemID int identity(1,1) not null,
    HNumber varchar(50) not null default ''
)
GO
create view h_v_Xt_SystemLogList as
select HItemID as hid, HNumber from Xt_SystemLog
GO
create table Xt_Xtgnb (
    id int not null primary key,
    gnbm varchar(50) not null default '',
    gnsy varchar(50) not null default '',
    gnmc nvarchar(100) not null default '',
    gnms nvarchar(200) not null default '',
    sjgnbm varchar(50) not null default '',
    mjbz bit not null default 0,
    MenuList bit not null default 0,
    RightFlag bit not null default 0,
    useflag bit not null default 0,
    NetMenuList bit not null default 0
)
GO
create table Xt_FileList (
    HItemID int identity(1,1) not null,
    HInterID int not null,
    HFileSize int not null default 0,
    HFileType varchar(50) null,
    HPath nvarchar(500) null,
    HFileName nvarchar(255) null,
    HMaker nvarchar(50) null,
    HMakeDate datetime null,
    HRemark nvarchar(500) null,
    HBillNo varchar(50) null,
    HBillType varchar(50) null
)
GO
create table OA_Accessories (
    FItemID int identity(1,1) not null,
    FFileID int not null,
    FMainType int not null default 0,
    FPath nvarchar(500) null,
    FFileSize int not null default 0,
    FFileName nvarchar(255) null,
    FFile image null,
    FUpMan nvarchar(50) null
)
GO
-- 图纸电子文件
create table oa_PicBill (
    ID int identity(1,1) not null,
    MainID int not null,
    sPath nvarchar(500) null,
    picsize int not null default 0,
    sFileName nvarchar(255) null,
    pic image null,
    operator nvarchar(50) null,
    ROperator nvarchar(50) null,
    isread bit not null default 0,
    Status varchar(20) null,
    LoadDate datetime null,
    HBillStatus int not null default 0
)
GO
create table oa_picturebill (
    YF_PictureID int identity(1,1) not null,
    FFileSize int not null default 0,
    PicName nvarchar(255) null,
    PicType varchar(50) null,
    PicPath nvarchar(500) null,
    LoadDate datetime null,
    Remark nvarchar(500) null,
    YF_CmpolderMainID int not null default 0,
    YF_CmpolderSubID int not null default 0,
    YF_CmpolderType varchar(50) null,
    ParentID int not null default 0,
    BbNumber varchar(50) null,
    FFile image null,
    BbID int not null default 0,
    LoadMan nvarchar(50) null
)
GO
