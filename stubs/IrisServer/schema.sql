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
