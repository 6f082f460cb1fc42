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

-- HIS 门诊收费项目（医保目录编码已对照），按 HIS 就诊 AdmDr
CREATE TABLE HIS_OPFeeItem (
    ID          INTEGER PRIMARY KEY AUTOINCREMENT,
    AdmDr       VARCHAR(30),
    PatName     VARCHAR(50),
    CertNo      VARCHAR(30),
    FeedetlSn   VARCHAR(30),
    ChrgBchno   VARCHAR(30),
    RxNo        VARCHAR(30),
    FeeOcurTime VARCHAR(19),
    HisItemCode VARCHAR(50),
    HisItemName VARCHAR(100),
    MedListCodg VARCHAR(50),
    Pric        REAL,
    Cnt         REAL,
    Amount      REAL,
    DeptCode    VARCHAR(30),
    DeptName    VARCHAR(50),
    DrCode      VARCHAR(30),
    DrName      VARCHAR(50)
);

-- HIS 保存的门诊预结算信息
CREATE TABLE HIS_InsuPreSettlement (
    ID            INTEGER PRIMARY KEY AUTOINCREMENT,
    AdmDr         VARCHAR(30),
    MdtrtID       VARCHAR(30),
    PsnNo         VARCHAR(30),
    ChrgBchno     VARCHAR(30),
    MedfeeSumamt  REAL,
    FundPaySumamt REAL,
    AcctPay       REAL,
    PsnCashPay    REAL,
    Setlinfo      TEXT
);

-- 医保费用明细上传记录（连同中心返回）
CREATE TABLE BS_MedInsuFeeDetail (
    ID               INTEGER PRIMARY KEY AUTOINCREMENT,
    HospitalDr       INTEGER,
    MdtrtID          VARCHAR(30),
    PsnNo            VARCHAR(30),
    FeedetlSn        VARCHAR(30),
    ChrgBchno        VARCHAR(30),
    MedListCodg      VARCHAR(50),
    MedinsListCodg   VARCHAR(50),
    Pric             REAL,
    Cnt              REAL,
    DetItemFeeSumamt REAL,
    FulamtOwnpayAmt  REAL,
    OverlmtAmt       REAL,
    PreselfpayAmt    REAL,
    InscpScpAmt      REAL,
    SelfpayProp      REAL,
    ChrgitmLv        VARCHAR(10),
    MedChrgitmType   VARCHAR(10),
    UserID           VARCHAR(50),
    UploadTime       VARCHAR(19)
);

-- 基金支付类型（医保编码）与 HIS 支付方式对照
CREATE TABLE BS_MedInsuFundPayMode (
    InsuCode       VARCHAR(10),
    InsuDesc       VARCHAR(50),
    HisPayModeCode VARCHAR(10),
    HisPayModeDesc VARCHAR(50)
);

-- 医保结算记录
CREATE TABLE BS_MedInsuSettlement (
    ID              INTEGER PRIMARY KEY AUTOINCREMENT,
    HospitalDr      INTEGER,
    AdmDr           VARCHAR(30),
    MdtrtID         VARCHAR(30),
    SetlID          VARCHAR(30),
    PsnNo           VARCHAR(30),
    PsnName         VARCHAR(50),
    CertNo          VARCHAR(30),
    Insutype        VARCHAR(10),
    PsnType         VARCHAR(10),
    MedType         VARCHAR(10),
    SetlTime        VARCHAR(19),
    MedfeeSumamt    REAL,
    FulamtOwnpayAmt REAL,
    OverlmtSelfpay  REAL,
    PreselfpayAmt   REAL,
    InscpScpAmt     REAL,
    HifpPay         REAL,
    FundPaySumamt   REAL,
    PsnPartAmt      REAL,
    AcctPay         REAL,
    PsnCashPay      REAL,
    HospPartAmt     REAL,
    Balc            REAL,
    Setldetail      TEXT,
    UserID          VARCHAR(50),
    UserName        VARCHAR(50),
    ValidFlag       VARCHAR(1)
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
