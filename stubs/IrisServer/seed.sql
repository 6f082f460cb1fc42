-- Stands in for the IRIS platform's starting data (run once after schema.sql). Empty for now.

-- HIS：患者、医护人员、今天的门诊就诊与处方（时间取建库当天，落在窗口默认的本月查询范围内）
INSERT INTO HIS_Patient (PatientID, Name, CertType, CertNo, Gend, Brdy) VALUES
 (1, '张三', '01', '110101199001011234', '1', '1990-01-01'),
 (2, '李四', '01', '360102198505152228', '2', '1985-05-15'),
 (3, '王五', '01', '360103195003033317', '1', '1950-03-03');

INSERT INTO HIS_User (Code, descripts, insuUserCode, credNo, UserType, ProfttlCodg, ProfttlName, DeptCode, DeptName) VALUES
 ('D001', '王建国', 'D441900000001', '441900197503030011', '医生', '232', '主治医师', 'NK01', '内科门诊'),
 ('D002', '刘芳', 'D441900000002', '441900198006060022', '医生', '231', '副主任医师', 'NF01', '内分泌科门诊'),
 ('P001', '陈静', 'Y441900000001', '441900198809090033', '药师', '252', '主管药师', 'YJ01', '门诊药房'),
 ('P002', '赵磊', 'Y441900000002', '441900199101010044', '药师', '253', '药师', 'YJ01', '门诊药房');

INSERT INTO HIS_Visit (AdmID, PatientID, AdmNo, AdmTime, DeptCode, DeptName, DocCode, DiagCode, DiagName) VALUES
 (1001, 1, 'MZ1001', date('now','localtime') || ' 08:30:00', 'NK01', '内科门诊', 'D001', 'J06.900', '急性上呼吸道感染'),
 (1002, 1, 'MZ1002', date('now','localtime') || ' 09:10:00', 'NF01', '内分泌科门诊', 'D002', 'E11.900', '2型糖尿病'),
 (1003, 2, 'MZ1003', date('now','localtime') || ' 08:40:00', 'NK01', '内科门诊', 'D001', 'J20.900', '急性支气管炎'),
 (1004, 3, 'MZ1004', date('now','localtime') || ' 08:05:00', 'NK01', '内科门诊', 'D001', 'I10.x00', '高血压'),
 (1005, 3, 'MZ1005', date('now','localtime') || ' 09:30:00', 'NF01', '内分泌科门诊', 'D002', 'E11.900', '2型糖尿病');

-- 王五的 RX1005 尚未审方（无审方药师）
INSERT INTO HIS_Prescription (PrescNo, AdmID, DocCode, PrescTime, RxTypeCode, ValiDays, PharCode, PharChkTime) VALUES
 ('RX1001', 1001, 'D001', date('now','localtime') || ' 08:50:00', '1', 3, 'P001', date('now','localtime') || ' 08:55:00'),
 ('RX1002', 1002, 'D002', date('now','localtime') || ' 09:30:00', '1', 3, 'P001', date('now','localtime') || ' 09:35:00'),
 ('RX1003', 1003, 'D001', date('now','localtime') || ' 09:00:00', '1', 3, 'P002', date('now','localtime') || ' 09:05:00'),
 ('RX1005', 1005, 'D002', date('now','localtime') || ' 09:50:00', '1', 3, '', '');

INSERT INTO HIS_PrescItem (PrescNo, ItemCode, ItemName, HilistCode, Spec, Dosform, Prdr, Qty, Uom, Price, Amount, SinDoscnt, SinDosunt, FrquCode, FrquName, WayCode, WayName, Days) VALUES
 ('RX1001', 'Y0001', '阿莫西林胶囊', 'XJ01CAA040A001010100001', '0.25g*24粒', '胶囊剂', '某制药有限公司', 2.0, '盒', 12.5, 25.0, 0.5, 'g', 'TID', '每日三次', '1', '口服', 3),
 ('RX1001', 'Y0003', '连花清瘟胶囊', 'ZA09FAB0148010104520', '0.35g*24粒', '胶囊剂', '某药业股份有限公司', 1.0, '盒', 15.8, 15.8, 1.4, 'g', 'TID', '每日三次', '1', '口服', 3),
 ('RX1002', 'Y0002', '二甲双胍片', 'XA10BAA012A001010100002', '0.5g*20片', '片剂', '某药业股份有限公司', 3.0, '盒', 8.0, 24.0, 0.5, 'g', 'BID', '每日两次', '1', '口服', 30),
 ('RX1003', 'Y0001', '阿莫西林胶囊', 'XJ01CAA040A001010100001', '0.25g*24粒', '胶囊剂', '某制药有限公司', 1.0, '盒', 12.5, 12.5, 0.5, 'g', 'TID', '每日三次', '1', '口服', 3),
 ('RX1003', 'Y0004', '复方甘草片', 'XR05DAF054A001010100003', '100片', '片剂', '某制药厂', 1.0, '瓶', 6.5, 6.5, 3.0, '片', 'TID', '每日三次', '1', '口服', 3),
 ('RX1005', 'Y0002', '二甲双胍片', 'XA10BAA012A001010100002', '0.5g*20片', '片剂', '某药业股份有限公司', 2.0, '盒', 8.0, 16.0, 0.5, 'g', 'BID', '每日两次', '1', '口服', 20);
