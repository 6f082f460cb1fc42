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

-- HIS 患者（读卡登记后存入当前医保信息）
CREATE TABLE HIS_Patient (
    PatientID     INTEGER PRIMARY KEY,
    Name          VARCHAR(50),
    CertType      VARCHAR(6),
    CertNo        VARCHAR(30),
    Gend          VARCHAR(2),    -- 1 男 2 女
    Brdy          VARCHAR(10),
    PsnNo         VARCHAR(30),
    InsuType      VARCHAR(6),
    InsuplcAdmdvs VARCHAR(6),
    MdtrtID       VARCHAR(30),
    InsuUpdateTime VARCHAR(19)
);

-- HIS 医护人员（医生、药师）
CREATE TABLE HIS_User (
    Code         VARCHAR(20) PRIMARY KEY,
    descripts    VARCHAR(50),   -- 姓名
    insuUserCode VARCHAR(30),   -- 医保医师/药师代码
    credNo       VARCHAR(30),   -- 证件号码
    UserType     VARCHAR(10),   -- 医生 / 药师
    ProfttlCodg  VARCHAR(10),
    ProfttlName  VARCHAR(30),
    DeptCode     VARCHAR(20),
    DeptName     VARCHAR(50)
);

-- HIS 门诊就诊（医保登记后回写医保就诊ID）
CREATE TABLE HIS_Visit (
    AdmID     INTEGER PRIMARY KEY,
    PatientID INTEGER,
    AdmNo     VARCHAR(30),   -- 门诊号
    AdmTime   VARCHAR(19),
    DeptCode  VARCHAR(20),
    DeptName  VARCHAR(50),
    DocCode   VARCHAR(20),
    DiagCode  VARCHAR(20),
    DiagName  VARCHAR(100),
    MdtrtID   VARCHAR(30),
    PsnNo     VARCHAR(30),
    MedType   VARCHAR(6)
);

-- HIS 处方（Status：A 未上传 B 已上传 C 已撤销）
CREATE TABLE HIS_Prescription (
    ID          INTEGER PRIMARY KEY AUTOINCREMENT,
    PrescNo     VARCHAR(30),
    AdmID       INTEGER,
    DocCode     VARCHAR(20),
    PrescTime   VARCHAR(19),
    RxTypeCode  VARCHAR(6),    -- 1 西药中成药处方
    ValiDays    INTEGER,
    PharCode    VARCHAR(20),   -- 审方药师（空为未审方）
    PharChkTime VARCHAR(19),
    Status      VARCHAR(1) DEFAULT 'A',
    HiRxno      VARCHAR(40)
);

-- HIS 处方费用明细
CREATE TABLE HIS_PrescItem (
    ID         INTEGER PRIMARY KEY AUTOINCREMENT,
    PrescNo    VARCHAR(30),
    ItemCode   VARCHAR(30),
    ItemName   VARCHAR(100),
    HilistCode VARCHAR(50),   -- 医保目录编码
    Spec       VARCHAR(50),
    Dosform    VARCHAR(30),
    Prdr       VARCHAR(100),
    Qty        DOUBLE,
    Uom        VARCHAR(10),
    Price      DOUBLE,
    Amount     DOUBLE,
    SinDoscnt  DOUBLE,
    SinDosunt  VARCHAR(10),
    FrquCode   VARCHAR(10),
    FrquName   VARCHAR(30),
    WayCode    VARCHAR(10),
    WayName    VARCHAR(30),
    Days       INTEGER,
    Billed     VARCHAR(1) DEFAULT 'N'   -- 已记账
);

-- 医保登记信息（Type 6 为处方流转登记）
CREATE TABLE BS_MedInsuRegisterInfo (
    ID                INTEGER PRIMARY KEY AUTOINCREMENT,
    Hospital_Dr       INTEGER,
    Interface_Dr      INTEGER,
    Adm_Dr            VARCHAR(30),
    Type              INTEGER,
    RegState          INTEGER,
    ValidFlag         INTEGER,
    InsuRegID         VARCHAR(30),
    PersonalNO        VARCHAR(30),
    InsuranceAreaCode VARCHAR(6),
    InsuType          VARCHAR(6),
    IptOtpNo          VARCHAR(30),
    MsgID             VARCHAR(50),
    MedicalType       VARCHAR(6),
    DiseasecCode      VARCHAR(20),
    DiseasecName      VARCHAR(100),
    OccurTime         VARCHAR(19),
    UpdateUserID      VARCHAR(30)
);

-- 电子处方上传预核验记录(7101)
CREATE TABLE BS_MedInsuPresCiruUploadPreCheck (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Hospital_Dr INTEGER, Interface_Dr INTEGER, MdtrtID VARCHAR(30), Adm_Dr VARCHAR(30), HospRxno VARCHAR(30),
    MdtrtCertType VARCHAR(6), MdtrtCertNo VARCHAR(50), InsuPlcNo VARCHAR(6), InitRxno VARCHAR(30), RxTypeCode VARCHAR(6),
    PrscTime VARCHAR(19), RxDrugCnt VARCHAR(10), ValiDays VARCHAR(10), ValiEndTime VARCHAR(19), MedType VARCHAR(6),
    IptOtpNo VARCHAR(30), OtpIptFlag VARCHAR(6), PsnNo VARCHAR(30), PatnName VARCHAR(50), PsnCertType VARCHAR(6),
    Certno VARCHAR(30), PatnAge VARCHAR(10), Gend VARCHAR(2), PrscDeptName VARCHAR(50), PrscDeptCode VARCHAR(20),
    DrCode VARCHAR(30), PrscDrName VARCHAR(50), DrProfttlCodg VARCHAR(10), DrProfttlName VARCHAR(30), MdtrtTime VARCHAR(19),
    DiseCodg VARCHAR(20), DiseName VARCHAR(100), SpDiseFlag VARCHAR(2), MaindiagCode VARCHAR(20), MaindiagName VARCHAR(100),
    OccurTime VARCHAR(19), RxTraceCode VARCHAR(40), HiRxno VARCHAR(40), UpdateUserID VARCHAR(30),
    PharCode VARCHAR(30), PharName VARCHAR(50), PharChkTime VARCHAR(19), PharDeptCode VARCHAR(20), PharDeptName VARCHAR(50)
);

-- 电子处方医保电子签名记录(7102)
CREATE TABLE BS_MedInsuPresCiruSignRecord (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Hospital_Dr INTEGER, Interface_Dr INTEGER, MdtrtID VARCHAR(30), Adm_Dr VARCHAR(30), FixmedinsCode VARCHAR(30),
    HospRxno VARCHAR(30), IptOtpNo VARCHAR(30), OriginalValue TEXT, OriginalRxFile TEXT, Extras VARCHAR(100),
    OccurTime VARCHAR(19), RxFile TEXT, SignDigest VARCHAR(100), SignCertSn VARCHAR(50), SignCertDn VARCHAR(200),
    UpdateUserID VARCHAR(30)
);

-- 电子处方上传记录(7103)，撤销(7104)与审核结果(7106)记在同一行
CREATE TABLE BS_MedInsuPresCiruUploadRecord (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Hospital_Dr INTEGER, Interface_Dr INTEGER, MdtrtID VARCHAR(30), Adm_Dr VARCHAR(30), HiRxno VARCHAR(40),
    PatnName VARCHAR(50), RxTraceCode VARCHAR(40), PsnCertType VARCHAR(6), Certno VARCHAR(30),
    FixmedinsName VARCHAR(100), FixmedinsCode VARCHAR(30), DrCode VARCHAR(30), PrscDrName VARCHAR(50),
    PharDeptName VARCHAR(50), PharDeptCode VARCHAR(20), PharCode VARCHAR(30), PharName VARCHAR(50), PharChkTime VARCHAR(19),
    RxFile TEXT, SignDigest VARCHAR(100), Extras VARCHAR(100), RxStasCodg VARCHAR(6), RxStasName VARCHAR(30),
    Upload VARCHAR(1), OccurTime VARCHAR(19), UpdateUserID VARCHAR(30), HospRxno VARCHAR(30),
    UndoRea VARCHAR(200), UndoDrCode VARCHAR(30), UndoDrName VARCHAR(50), UndoDrCertno VARCHAR(30), UndoTime VARCHAR(19),
    RxChkStasCodg VARCHAR(6), RxChkStasName VARCHAR(30), RxChkOpnn VARCHAR(500), RxChkTime VARCHAR(19), RxChkUserName VARCHAR(50)
);
