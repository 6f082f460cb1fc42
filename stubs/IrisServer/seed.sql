-- Stands in for the IRIS platform's starting data (run once after schema.sql).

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

-- 医保接口：1 为本院接口（未设区域通用目录），2 为区域中心医院的通用目录接口
INSERT INTO HB_MedInsuInterface (ID, Hospital_Dr, HospitalName, InterfaceName, InsuCurrencyCataLogue) VALUES
    (1, 1, '东莞测试医院', '东莞医保接口', NULL),
    (2, 9, '东莞市区域中心医院', '东莞区域通用目录', NULL);

-- 区域通用目录（接口 2）已有的药品目录
INSERT INTO HB_MedInsuDirectory (InterfaceDr, HisType, Code, Name, Specifications, DosageForm, Manufacturers, ApprovalNO, VersionNO) VALUES
    (2, 1, 'XJ01CAA040A001010100001', '阿莫西林胶囊', '0.25g*24粒', '胶囊剂', '某制药有限公司', '国药准字H44021351', '20230101000001'),
    (2, 1, 'XJ01DDA117A003010100004', '头孢克肟分散片', '0.1g*6片', '片剂', '某药业股份有限公司', '国药准字H20030789', '20230101000001');

-- HIS 收费项目（HIS 院区 2）
INSERT INTO HIS_ChargeItem (ID, HospDr, Type, Code, Descripts, Alias, Spec, Uom, Price, ApprovalNo, Manufacturer) VALUES
    (101, 2, 'drugs', 'Y0001', '阿莫西林胶囊', 'AMXLJN', '0.25g*24粒', '盒', '12.50', '国药准字H44021351', '某制药有限公司'),
    (102, 2, 'drugs', 'Y0002', '二甲双胍片', 'EJSGP', '0.5g*20片', '盒', '8.00', '国药准字H20023370', '某药业股份有限公司'),
    (103, 2, 'drugs', 'Y0003', '布洛芬缓释胶囊', 'BLFHSJN', '0.3g*20粒', '盒', '15.80', '国药准字H10900089', '某制药有限公司'),
    (104, 2, 'drugs', 'Y0004', '头孢克肟分散片', 'TBKWFSP', '0.1g*6片', '盒', '28.00', '国药准字H20030789', '某药业股份有限公司'),
    (201, 2, 'diagnosi', 'F0001', '普通门诊诊查费', 'PTMZZCF', '', '次', '10.00', '', ''),
    (202, 2, 'diagnosi', 'F0002', '住院诊查费', 'ZYZCF', '', '日', '20.00', '', ''),
    (301, 2, 'consumables', 'C0001', '一次性使用输液器', 'YCXSYSYQ', '0.7mm', '套', '3.20', '国械注准20153141234', '某医疗器械有限公司');

-- HIS：患者、医护人员、今天的门诊就诊与处方（时间取建库当天，落在窗口默认的本月查询范围内）；
-- 就诊 1001–1003 与上面的门诊收费项目同为张三、李四、王五的就诊
INSERT INTO HIS_Patient (PatientID, Name, CertType, CertNo, Gend, Brdy) VALUES
 (1, '张三', '01', '110101199001011234', '1', '1990-01-01'),
 (2, '李四', '01', '360102198505152228', '2', '1985-05-15'),
 (3, '王五', '01', '360103195003033317', '1', '1950-03-03');

INSERT INTO HIS_User (Code, descripts, insuUserCode, credNo, UserType, ProfttlCodg, ProfttlName, DeptCode, DeptName) VALUES
 ('D001', '赵建国', 'D441900000001', '441900197503030011', '医生', '232', '主治医师', 'NK01', '内科'),
 ('D002', '钱芳', 'D441900000002', '441900198006060022', '医生', '231', '副主任医师', 'NK02', '内分泌科'),
 ('D003', '孙明', 'D441900000003', '441900197812120055', '医生', '232', '主治医师', 'ZY01', '中医科'),
 ('P001', '陈静', 'Y441900000001', '441900198809090033', '药师', '252', '主管药师', 'YJ01', '门诊药房'),
 ('P002', '周磊', 'Y441900000002', '441900199101010044', '药师', '253', '药师', 'YJ01', '门诊药房');

INSERT INTO HIS_Visit (AdmID, PatientID, AdmNo, AdmTime, DeptCode, DeptName, DocCode, DiagCode, DiagName) VALUES
 (1001, 1, 'MZ1001', date('now','localtime') || ' 08:30:00', 'NK01', '内科', 'D001', 'J06.900', '急性上呼吸道感染'),
 (1002, 2, 'MZ1002', date('now','localtime') || ' 08:40:00', 'NK02', '内分泌科', 'D002', 'E11.900', '2型糖尿病'),
 (1003, 3, 'MZ1003', date('now','localtime') || ' 08:05:00', 'ZY01', '中医科', 'D003', 'M54.500', '腰痛'),
 (1004, 1, 'MZ1004', date('now','localtime') || ' 09:10:00', 'NK02', '内分泌科', 'D002', 'E11.900', '2型糖尿病'),
 (1005, 3, 'MZ1005', date('now','localtime') || ' 09:30:00', 'NK02', '内分泌科', 'D002', 'E11.900', '2型糖尿病');

-- 王五的 RX1005 尚未审方（无审方药师）；阿卡波糖片不在中心的医保目录里
INSERT INTO HIS_Prescription (PrescNo, AdmID, DocCode, PrescTime, RxTypeCode, ValiDays, PharCode, PharChkTime) VALUES
 ('RX1001', 1001, 'D001', date('now','localtime') || ' 08:50:00', '1', 3, 'P001', date('now','localtime') || ' 08:55:00'),
 ('RX1002', 1002, 'D002', date('now','localtime') || ' 09:00:00', '1', 3, 'P002', date('now','localtime') || ' 09:05:00'),
 ('RX1004', 1004, 'D002', date('now','localtime') || ' 09:30:00', '1', 3, 'P001', date('now','localtime') || ' 09:35:00'),
 ('RX1005', 1005, 'D002', date('now','localtime') || ' 09:50:00', '1', 3, '', '');

INSERT INTO HIS_PrescItem (PrescNo, ItemCode, ItemName, HilistCode, Spec, Dosform, Prdr, Qty, Uom, Price, Amount, SinDoscnt, SinDosunt, FrquCode, FrquName, WayCode, WayName, Days) VALUES
 ('RX1001', 'YP001', '阿莫西林胶囊', 'XJ01CAA040A001010100001', '0.25g*24粒', '胶囊剂', '某制药有限公司', 2.0, '盒', 12.5, 25.0, 0.5, 'g', 'TID', '每日三次', '1', '口服', 3),
 ('RX1001', 'YP003', '连花清瘟胶囊', 'ZA09FAB0148010104520', '0.35g*24粒', '胶囊剂', '某药业股份有限公司', 1.0, '盒', 15.8, 15.8, 1.4, 'g', 'TID', '每日三次', '1', '口服', 3),
 ('RX1002', 'YP002', '二甲双胍片', 'XA10BAA012A001010100002', '0.5g*20片', '片剂', '某药业股份有限公司', 3.0, '盒', 8.0, 24.0, 0.5, 'g', 'BID', '每日两次', '1', '口服', 30),
 ('RX1002', 'YP004', '阿卡波糖片', 'XA10BFA040A001010100004', '50mg*30片', '片剂', '某制药厂', 1.0, '盒', 30.0, 30.0, 50.0, 'mg', 'TID', '每日三次', '1', '口服', 10),
 ('RX1004', 'YP002', '二甲双胍片', 'XA10BAA012A001010100002', '0.5g*20片', '片剂', '某药业股份有限公司', 3.0, '盒', 8.0, 24.0, 0.5, 'g', 'BID', '每日两次', '1', '口服', 30),
 ('RX1005', 'YP002', '二甲双胍片', 'XA10BAA012A001010100002', '0.5g*20片', '片剂', '某药业股份有限公司', 2.0, '盒', 8.0, 16.0, 0.5, 'g', 'BID', '每日两次', '1', '口服', 20);
