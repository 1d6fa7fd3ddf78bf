-- HX_TELDERIXFile：SOP 文件库
-- 单据附件：SOP 文件（附件类 LoadUpImage 写入）
create table Gy_SOPFile (
    HFileID int not null,
    HFileName nvarchar(255) null,
    HFileSize int not null default 0,
    HFile image null,
    HUpTime datetime null
)
GO
