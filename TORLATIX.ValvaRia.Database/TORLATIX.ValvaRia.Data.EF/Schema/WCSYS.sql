-- system database: the workstation's list of registered projects (PROJDIR), one row a project with its user and meta database.
CREATE TABLE "PROJDIR" (
    "PDIR_PK" uniqueidentifier NOT NULL PRIMARY KEY,
    "PDIR_Name" nvarchar,
    "PDIR_Category" nvarchar,
    "PDIR_DbType" nvarchar,
    "PDIR_DbServerOrPath" nvarchar,
    "PDIR_Database" nvarchar,
    "PDIR_DbUserName" nvarchar,
    "PDIR_MetaDbType" nvarchar,
    "PDIR_MetaServerOrPath" nvarchar,
    "PDIR_MetaDatabase" nvarchar,
    "PDIR_MetaUserName" nvarchar,
    "PDIR_Current" bit,
    "PDIR_Added" datetime,
    "PDIR_LastOpened" datetime,
    "PDIR_Deleted" datetime
);
