-- Stands in for the IRIS platform's starting data (run once after schema.sql). Empty for now.

INSERT INTO BS_MedInsuInterface (HospitalDr, InterfaceID, InterfaceName, HospitalNO, HospitalLevel, CenterURL, CenterURL2, DLLName, AreaCode, UseFlag) VALUES
 (1, 'DG', '东莞市医保', 'H44190000001', '3', 'http://127.0.0.1:18001/', '', '', '441900', '1'),
 (1, 'GDS', '广东省医保', 'H44190000001', '3', 'http://127.0.0.1:18001/', '', '', '440000', '1');

INSERT INTO BS_MedInsuDictionary (InterfaceDr, DicType, code, name) VALUES
 (1, 'med_type', '11', '普通门诊'),
 (1, 'med_type', '14', '门诊慢特病'),
 (1, 'med_type', '21', '普通住院'),
 (1, 'psn_cert_type', '01', '居民身份证（户口簿）'),
 (1, 'psn_cert_type', '06', '港澳台居民居住证'),
 (2, 'med_type', '11', '普通门诊');
