-- Stands in for the IRIS platform's starting data (run once after schema.sql). Empty for now.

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
