-- master：服务器上的帐套列表
create table HDSystem_DataBases (
    Number varchar(20) not null,
    CountingRoomName nvarchar(100) not null,
    YNuse bit not null default 1,
    DataBaseName varchar(100) not null,
    K3DataBaseName varchar(100) not null
)
GO
insert into HDSystem_DataBases (Number, CountingRoomName, YNuse, DataBaseName, K3DataBaseName) values ('01', N'演示帐套', 1, 'HXErp', 'K3')
GO
