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

-- 医保住院结算记录（中心 2304 的结算信息；撤销 2305 后 ValiFlag 为 0）
CREATE TABLE BS_MedInsuIPSettlement (
    ID            INTEGER PRIMARY KEY AUTOINCREMENT,
    HospitalDr    INTEGER,
    InterfaceDr   INTEGER,
    MdtrtID       VARCHAR(50),
    PsnNo         VARCHAR(50),
    PsnName       VARCHAR(50),
    SetlID        VARCHAR(50),
    Insutype      VARCHAR(10),
    MedfeeSumamt  VARCHAR(20),
    FundPaySumamt VARCHAR(20),
    AcctPay       VARCHAR(20),
    PsnCashPay    VARCHAR(20),
    SetlTime      VARCHAR(19),
    SetlInfo      TEXT,          -- 中心返回的 setlinfo
    UserID        VARCHAR(50),
    ValiFlag      VARCHAR(1) DEFAULT '1',
    CancelSetlID  VARCHAR(50),
    CancelTime    VARCHAR(19),
    CancelUserID  VARCHAR(50)
);

-- 医保接口（本院各医保接口的配置）
CREATE TABLE BS_MedInsuInterface (
    ID            INTEGER PRIMARY KEY AUTOINCREMENT,
    HospitalDr    INTEGER,
    InterfaceID   VARCHAR(50),
    InterfaceName VARCHAR(100),
    HospitalNO    VARCHAR(50),
    HospitalLevel VARCHAR(10),
    CenterURL     VARCHAR(200),
    CenterURL2    VARCHAR(200),
    DLLName       VARCHAR(100),
    AreaCode      VARCHAR(10),
    UseFlag       VARCHAR(1)
);

-- 医保字典（按接口、字典类别，code 与 name）
CREATE TABLE BS_MedInsuDictionary (
    ID          INTEGER PRIMARY KEY AUTOINCREMENT,
    InterfaceDr INTEGER,
    DicType     VARCHAR(50),
    code        VARCHAR(50),
    name        VARCHAR(100)
);
