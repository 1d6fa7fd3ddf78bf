-- K3：金蝶 K3 Wise 数据库中本程序读取的对象
-- 即时库存
create table ICInventory (
    FItemID int not null,
    FStockID int not null,
    FBatchNo varchar(200) not null default '',
    FQty decimal(28, 10) not null default 0
)
GO
-- 物料的批次号：库存中该物料最新的批次
create procedure h_p_Kf_GetBatchNo_K3 @HMaterID int
as
select top 1 FBatchNo as HBatchNo from ICInventory where FItemID = @HMaterID order by FBatchNo desc
GO
