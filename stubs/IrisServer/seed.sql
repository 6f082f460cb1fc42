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


-- HIS 门诊收费项目：张三(AdmDr 1001)、李四(AdmDr 1002)；王五(AdmDr 1003)的一项不在医保目录
INSERT INTO HIS_OPFeeItem (AdmDr, PatName, CertNo, FeedetlSn, ChrgBchno, RxNo, FeeOcurTime, HisItemCode, HisItemName, MedListCodg, Pric, Cnt, Amount, DeptCode, DeptName, DrCode, DrName) VALUES
('1001', '张三', '110101199001011234', '1001-01', 'MZ1001', '', '2026-12-13 09:10:00', 'ZC001', '普通门诊诊查费', '001101000010000', 10, 1, 10, 'NK01', '内科', 'D001', '赵医生'),
('1001', '张三', '110101199001011234', '1001-02', 'MZ1001', 'CF1001', '2026-12-13 09:20:00', 'YP001', '阿莫西林胶囊', 'XJ01CAA040A001010100001', 12.5, 2, 25, 'NK01', '内科', 'D001', '赵医生'),
('1001', '张三', '110101199001011234', '1001-03', 'MZ1001', '', '2026-12-13 09:30:00', 'CL001', '一次性使用输液器', 'C02020101100001', 3.5, 1, 3.5, 'NK01', '内科', 'D001', '赵医生'),
('1002', '李四', '360102198505152228', '1002-01', 'MZ1002', '', '2026-12-13 10:00:00', 'ZC001', '普通门诊诊查费', '001101000010000', 10, 1, 10, 'NK02', '内分泌科', 'D002', '钱医生'),
('1002', '李四', '360102198505152228', '1002-02', 'MZ1002', 'CF1002', '2026-12-13 10:10:00', 'YP002', '二甲双胍片', 'XA10BAA012A001010100002', 8, 3, 24, 'NK02', '内分泌科', 'D002', '钱医生'),
('1003', '王五', '360103195003033317', '1003-01', 'MZ1003', '', '2026-12-13 11:00:00', 'ZL009', '中医推拿', 'X99999999', 50, 1, 50, 'ZY01', '中医科', 'D003', '孙医生');

-- 基金支付类型与 HIS 支付方式对照
INSERT INTO BS_MedInsuFundPayMode (InsuCode, InsuDesc, HisPayModeCode, HisPayModeDesc) VALUES
('310100', '职工基本医疗保险统筹基金', 'YBTC', '医保统筹'),
('390100', '城乡居民基本医疗保险基金', 'YBJM', '居民医保');
