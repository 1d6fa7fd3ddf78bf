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

-- 基础资料视图：每个 h_v_Xx_Yy 读同名的表 Xx_Yy
-- 列：内码 HItemID、代码 HNumber、名称 HName、停用 HStopflag、上级 HParentID（树形资料），物料、币别、仓位另有几列
-- 地区
create table Gy_AreaSet (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_AreaSet as select * from Gy_AreaSet
GO
-- 不良原因
create table Gy_BadReason (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_BadReason as select * from Gy_BadReason
GO
-- 银行
create table Gy_Bank (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Bank as select * from Gy_Bank
GO
-- 班次时段
create table Gy_ClassTimePrj (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_ClassTimePrj as select * from Gy_ClassTimePrj
GO
-- 停机原因
create table Gy_ConkReason (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_ConkReason as select * from Gy_ConkReason
GO
-- 停机类型
create table Gy_ConkType (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_ConkType as select * from Gy_ConkType
GO
-- 运输公司
create table Gy_ConveyComp (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_ConveyComp as select * from Gy_ConveyComp
GO
-- 运输方式
create table Gy_ConveyType (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_ConveyType as select * from Gy_ConveyType
GO
-- 币别
create table Gy_Currency (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0, HExchangeRate decimal(28, 10) not null default 1)
GO
create view h_v_Gy_Currency as select * from Gy_Currency
GO
-- 客户
create table Gy_Customer (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Customer as select * from Gy_Customer
GO
-- 部门
create table Gy_Department (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Department as select * from Gy_Department
GO
-- 补贴项目
create table Gy_DuSubsidyItem (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_DuSubsidyItem as select * from Gy_DuSubsidyItem
GO
-- 职员
create table Gy_Employee (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Employee as select * from Gy_Employee
GO
-- 设备
create table Gy_EquipMent (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_EquipMent as select * from Gy_EquipMent
GO
-- 班组
create table Gy_Group (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Group as select * from Gy_Group
GO
-- BOM组别
create table Gy_ICBomGroup (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_ICBomGroup as select * from Gy_ICBomGroup
GO
-- 请假类型
create table Gy_Leave (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Leave as select * from Gy_Leave
GO
-- 物料
create table Gy_Material (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0, HModel nvarchar(200) not null default '')
GO
create view h_v_Gy_Material as select * from Gy_Material
GO
-- 模具类型
create table Gy_MouldType (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_MouldType as select * from Gy_MouldType
GO
-- 采购方式
create table Gy_PoStockStyle (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_PoStockStyle as select * from Gy_PoStockStyle
GO
-- 岗位
create table Gy_Post (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Post as select * from Gy_Post
GO
-- 工序
create table Gy_Process (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Process as select * from Gy_Process
GO
-- 物料属性
create table Gy_Property (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Property as select * from Gy_Property
GO
-- 维修验收项目
create table Gy_RepairCheck (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_RepairCheck as select * from Gy_RepairCheck
GO
-- 维修项目
create table Gy_Repair (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Repair as select * from Gy_Repair
GO
-- 销售方式
create table Gy_SellStyle (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_SellStyle as select * from Gy_SellStyle
GO
-- 结算方式
create table Gy_SettleStyle (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_SettleStyle as select * from Gy_SettleStyle
GO
-- 班次
create table Gy_Shifts (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Shifts as select * from Gy_Shifts
GO
-- 生产资源
create table Gy_Source (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Source as select * from Gy_Source
GO
-- 仓位组
create table Gy_StockPlaceGroup (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_StockPlaceGroup as select * from Gy_StockPlaceGroup
GO
-- 仓位
create table Gy_StockPlace (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_StockPlace as select * from Gy_StockPlace
GO
-- 供应商
create table Gy_Supplier (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Supplier as select * from Gy_Supplier
GO
-- 计量单位
create table Gy_Unit (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Unit as select * from Gy_Unit
GO
-- 虚仓
create table Gy_VirtualWarehouse (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_VirtualWarehouse as select * from Gy_VirtualWarehouse
GO
-- 仓库
create table Gy_Warehouse (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_Warehouse as select * from Gy_Warehouse
GO
-- 工作中心
create table Gy_WorkCenter (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_WorkCenter as select * from Gy_WorkCenter
GO
-- 工价类型
create table Gy_WorkPayType (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_WorkPayType as select * from Gy_WorkPayType
GO
-- 工位
create table Gy_WorkStation (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_WorkStation as select * from Gy_WorkStation
GO
-- 工种
create table Gy_WorkType (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Gy_WorkType as select * from Gy_WorkType
GO
-- 领料申请单
create table Kf_MateOutRequestBill (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_Kf_MateOutRequestBill as select * from Kf_MateOutRequestBill
GO
-- 客户
create table IF_Customer (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Customer as select * from IF_Customer
GO
-- 部门
create table IF_Department (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Department as select * from IF_Department
GO
-- 职员
create table IF_Employee (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Employee as select * from IF_Employee
GO
-- 班组
create table IF_Group (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Group as select * from IF_Group
GO
-- 物料
create table IF_Material (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0, HModel nvarchar(200) not null default '', HUnitID int not null default 0, HQtyDecimal int not null default 0, HPriceDecimal int not null default 0)
GO
create view h_v_IF_Material as select * from IF_Material
GO
-- 模具仓位
create table IF_MouldStock (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_MouldStock as select * from IF_MouldStock
GO
-- 模具
create table IF_Mould (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0, HModel nvarchar(200) not null default '')
GO
create view h_v_IF_Mould as select * from IF_Mould
GO
-- 工序
create table IF_Process (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Process as select * from IF_Process
GO
-- 生产资源
create table IF_Source (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Source as select * from IF_Source
GO
-- 仓位组
create table IF_StockPlaceGroup (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_StockPlaceGroup as select * from IF_StockPlaceGroup
GO
-- 仓位
create table IF_StockPlace (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_StockPlace as select * from IF_StockPlace
GO
-- 计量单位
create table IF_Unit (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Unit as select * from IF_Unit
GO
-- 仓库
create table IF_Warehouse (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_IF_Warehouse as select * from IF_Warehouse
GO
-- 币别
create table K3_Currency (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0, HExRate decimal(28, 10) not null default 1)
GO
create view h_v_K3_Currency as select * from K3_Currency
GO
-- 客户
create table K3_Customer (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Customer as select * from K3_Customer
GO
-- 部门
create table K3_Department (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Department as select * from K3_Department
GO
-- 职员
create table K3_Employee (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Employee as select * from K3_Employee
GO
-- 物料属性
create table K3_ErpCls (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_ErpCls as select * from K3_ErpCls
GO
-- 班组
create table K3_Group (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Group as select * from K3_Group
GO
-- 生产任务单
create table K3_ICMOBill (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_ICMOBill as select * from K3_ICMOBill
GO
-- 生产领料单
create table K3_MateOutBill (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_MateOutBill as select * from K3_MateOutBill
GO
-- 物料分组
create table K3_MaterGroup (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_MaterGroup as select * from K3_MaterGroup
GO
-- 物料类别
create table K3_MaterType (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_MaterType as select * from K3_MaterType
GO
-- 物料
create table K3_Material (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0, HModel nvarchar(200) not null default '', HUnitID int not null default 0, HQtyDecimal int not null default 0, HPriceDecimal int not null default 0, HWHID int not null default 0)
GO
create view h_v_K3_Material as select * from K3_Material
GO
-- 工序
create table K3_Process (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Process as select * from K3_Process
GO
-- 辅助属性
create table K3_Property (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Property as select * from K3_Property
GO
-- 销售方式
create table K3_SellStyle (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_SellStyle as select * from K3_SellStyle
GO
-- 结算方式
create table K3_SettleStyle (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_SettleStyle as select * from K3_SettleStyle
GO
-- 生产资源
create table K3_Source (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Source as select * from K3_Source
GO
-- 仓位组
create table K3_StockPlaceGroup (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_StockPlaceGroup as select * from K3_StockPlaceGroup
GO
-- 仓位
create table K3_StockPlace (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0, HWHID int not null default 0)
GO
create view h_v_K3_StockPlace as select * from K3_StockPlace
GO
-- 供应商
create table K3_Supplier (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Supplier as select * from K3_Supplier
GO
-- 计量单位组
create table K3_UnitGroup (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_UnitGroup as select * from K3_UnitGroup
GO
-- 计量单位
create table K3_Unit (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Unit as select * from K3_Unit
GO
-- 用户
create table K3_User (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_User as select * from K3_User
GO
-- 仓库
create table K3_Warehouse (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_Warehouse as select * from K3_Warehouse
GO
-- 工作中心
create table K3_WorkCenter (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_WorkCenter as select * from K3_WorkCenter
GO
-- 成本对象
create table K3_cbCostObj (HItemID int not null primary key, HNumber varchar(80) not null default '', HName nvarchar(200) not null default '', HStopflag bit not null default 0, HParentID int not null default 0)
GO
create view h_v_K3_cbCostObj as select * from K3_cbCostObj
GO
-- 物料采购价（按供应商）、销售价（按客户）：返回列“单价”
create table Gy_MaterProPrice (HMaterID int not null, HSupID int not null, HPrice decimal(28, 10) not null default 0)
GO
create table Gy_MaterSelPrice (HMaterID int not null, HCusID int not null, HPrice decimal(28, 10) not null default 0)
GO
create procedure h_p_Gy_GetMaterProPrice @HMaterID int, @HSupID int, @HDate datetime, @HQty decimal(28, 10)
as
select HPrice as 单价 from Gy_MaterProPrice where HMaterID = @HMaterID and HSupID = @HSupID
GO
create procedure h_p_Gy_GetMaterSelPrice @HMaterID int, @HCusID int, @HDate datetime, @HQty decimal(28, 10)
as
select HPrice as 单价 from Gy_MaterSelPrice where HMaterID = @HMaterID and HCusID = @HCusID
GO
-- 单据的源单类型（红/蓝字）
create table Xt_BillSourceSet (HNumber varchar(50) not null, HRedBlueFlag bit not null default 0, HSourceBillTypeName nvarchar(100) not null default '')
GO
-- 工作联络单模板：用户在某单据上的默认内容、接收人
create table OA_WorkLinkBillMod (HBillType varchar(50) not null, HUser nvarchar(50) not null, HSendMessage nvarchar(2000) not null default '', HReceiveMan nvarchar(500) not null default '')
GO
-- 默认内容中要替换的字段：HText 换成单据表 HTableName 的 HFieldName（基础资料再取 HBaseTable 的 HShowFieldName）
create table OA_FieldToChange (HBillType varchar(50) not null, HText nvarchar(100) not null, HTableName varchar(100) not null, HFieldName varchar(100) not null, HType nvarchar(50) not null default '', HBaseTable varchar(100) not null default '', HShowFieldName varchar(100) not null default '')
GO
-- 用户、角色、网格设置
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
