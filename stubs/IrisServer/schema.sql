-- Stands in for the IRIS platform's tables (created when the SQLite file is missing).
-- Keep dates and times as VARCHAR/TEXT: Mono.Data.Sqlite turns DATE/DATETIME columns into DateTime.

-- 医保签到记录
CREATE TABLE BS_MedInsuSignInRecord (
    ID          INTEGER PRIMARY KEY AUTOINCREMENT,
    HospitalDr  INTEGER,
    InterfaceDr INTEGER,
    SignNo      VARCHAR(50),
    SignDate    VARCHAR(10),   -- yyyy-MM-dd
    SignTime    VARCHAR(19),
    UserID      VARCHAR(50)
);

-- 医保目录（中心目录文件导入与自维护），HisType 为目录类型（从1开始，即导入的 TableCode）
CREATE TABLE HB_MedInsuDirectory (
    ID              INTEGER PRIMARY KEY AUTOINCREMENT,
    InterfaceDr     INTEGER,
    HisType         INTEGER,
    Code            VARCHAR(50),
    Name            VARCHAR(200),
    Specifications  VARCHAR(200),
    DosageForm      VARCHAR(100),
    Manufacturers   VARCHAR(200),
    ApprovalNO      VARCHAR(100),
    ListType        VARCHAR(10),
    ChargeItemType  VARCHAR(10),
    ChargeItemLevel VARCHAR(10),
    CeilingPrice    VARCHAR(20),
    StartDate       VARCHAR(19),
    EndDate         VARCHAR(19),
    VersionNO       VARCHAR(50),
    UNIQUE (InterfaceDr, HisType, Code)
);

-- 医保字典（1901 下载）
CREATE TABLE HB_MedInsuDictionary (
    ID          INTEGER PRIMARY KEY AUTOINCREMENT,
    InterfaceDr INTEGER,
    DicType     VARCHAR(50),
    Code        VARCHAR(50),
    Name        VARCHAR(200),
    ParentValue VARCHAR(50),
    Sort        INTEGER,
    ValiFlag    VARCHAR(2),
    UNIQUE (InterfaceDr, DicType, Code)
);

-- 医保接口；InsuCurrencyCataLogue 为区域通用目录所在的接口 ID（空为未设置）
CREATE TABLE HB_MedInsuInterface (
    ID                    INTEGER PRIMARY KEY,
    Hospital_Dr           INTEGER,
    HospitalName          VARCHAR(100),
    InterfaceName         VARCHAR(100),
    InsuCurrencyCataLogue INTEGER
);

-- HIS 收费项目；Type 为 drugs / diagnosi / consumables
CREATE TABLE HIS_ChargeItem (
    ID           INTEGER PRIMARY KEY,
    HospDr       INTEGER,
    Type         VARCHAR(20),
    Code         VARCHAR(50),
    Descripts    VARCHAR(200),
    Alias        VARCHAR(100),
    Spec         VARCHAR(100),
    Uom          VARCHAR(20),
    Price        VARCHAR(20),
    ApprovalNo   VARCHAR(100),
    Manufacturer VARCHAR(200)
);

-- HIS 收费项目与医保目录的对照；UploadState 3 已上传中心、2 已撤销
CREATE TABLE HB_MedInsuMapRelation (
    ID            INTEGER PRIMARY KEY AUTOINCREMENT,
    Hospital_Dr   INTEGER,
    Interface_Dr  INTEGER,
    ChargeItem_Dr INTEGER,
    HisCode       VARCHAR(50),
    HisName       VARCHAR(200),
    Directory_Dr  INTEGER,
    State         INTEGER,
    HisType       INTEGER,
    HisTypeName   VARCHAR(20),
    InsuCode      VARCHAR(50),
    InsuName      VARCHAR(200),
    UpdateUser    VARCHAR(50),
    UpdateDate    VARCHAR(19),
    UploadState   INTEGER DEFAULT 0,
    UNIQUE (Hospital_Dr, Interface_Dr, ChargeItem_Dr)
);
