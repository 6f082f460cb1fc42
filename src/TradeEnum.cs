namespace DordaVik
{
    /// <summary>
    /// 医保中心交易，值为交易编号
    /// </summary>
    public enum TradeEnum
    {
        /// <summary>读卡</summary>
        ReadCardInfo = 1161,
        /// <summary>人员信息获取</summary>
        PatientInfo = 1101,
        /// <summary>医药机构信息获取</summary>
        MedicalOrgination = 1201,
        /// <summary>西药中成药目录下载</summary>
        CMDirectory = 1301,
        /// <summary>中药饮片目录下载</summary>
        CMPiecesDirectory = 1302,
        /// <summary>医疗机构制剂目录下载</summary>
        MedOrgSelfDrug = 1303,
        /// <summary>民族药品目录查询</summary>
        NationalityDrug = 1304,
        /// <summary>医疗服务项目目录下载</summary>
        MedicalServiceDirectory = 1305,
        /// <summary>医用耗材目录下载</summary>
        MaterialDirectory = 1306,
        /// <summary>疾病与诊断目录下载</summary>
        DiseaseDiagDirectory = 1307,
        /// <summary>手术操作目录下载</summary>
        OperationDirectory = 1308,
        /// <summary>门诊慢特病种目录下载</summary>
        OPSDiseaseDirectory = 1309,
        /// <summary>按病种付费病种目录下载</summary>
        DRGDiseaseDirectory = 1310,
        /// <summary>日间手术治疗病种目录下载</summary>
        DayOperationDiseaseDirectory = 1311,
        /// <summary>医保目录信息查询</summary>
        InsuDirectory = 1312,
        /// <summary>肿瘤形态学目录下载</summary>
        TumorDirectory = 1313,
        /// <summary>中医疾病目录下载</summary>
        CMDiseaseDirectory = 1314,
        /// <summary>中医证候目录下载</summary>
        CMSyndromeDirectory = 1315,
        /// <summary>医疗目录与医保目录匹配信息查询</summary>
        MedicalAndInsuDirectory = 1316,
        /// <summary>医药机构目录匹配信息查询</summary>
        MedcineOrgDirectory = 1317,
        /// <summary>医保目录限价信息查询</summary>
        InsuPriceLimitDirectory = 1318,
        /// <summary>医保目录先自付比例信息查询</summary>
        PrepayPercentDirectory = 1319,
        /// <summary>字典表查询</summary>
        DictionaryDownload = 1901,
        /// <summary>门诊挂号</summary>
        OutpatientRegistration = 2201,
        /// <summary>门诊挂号撤销</summary>
        OutpatientRegistionCancel = 2202,
        /// <summary>门诊就诊信息上传</summary>
        OutpatientAdmUpload = 2203,
        /// <summary>门诊费用明细上传</summary>
        OutpatientFeeUpload = 2204,
        /// <summary>门诊费用明细上传撤销</summary>
        OutpatientFeeCancel = 2205,
        /// <summary>门诊预结算</summary>
        OutpatientPreSettlement = 2206,
        /// <summary>医药机构目录对照上传</summary>
        DirectoryContrastUpload = 3301,
        /// <summary>医药机构目录对照撤销</summary>
        DirectoryContrastCancel = 3302,
        /// <summary>就诊信息查询（历史处方）</summary>
        HistoryPrescriptionQuery = 5201,
        /// <summary>电子处方上传预核验</summary>
        RxUploadChk = 7101,
        /// <summary>电子处方医保电子签名</summary>
        RxFixmedinsSign = 7102,
        /// <summary>电子处方上传</summary>
        RxFileUpld = 7103,
        /// <summary>电子处方撤销</summary>
        RxUndo = 7104,
        /// <summary>电子处方信息查询</summary>
        RxDetlQuery = 7105,
        /// <summary>电子处方审核结果查询</summary>
        RxChkInfoQuery = 7106,
        /// <summary>电子处方取药结果查询</summary>
        RxSetlInfoQuery = 7107,
        /// <summary>定点药店查询</summary>
        RxDrugStoreQuery = 7108,
        /// <summary>药品库存查询</summary>
        RxDrugQuery = 7109,
        /// <summary>签到</summary>
        SignIn = 9001,
        /// <summary>住院预结算</summary>
        InpatientPreSettlement = 2303,
        /// <summary>住院结算</summary>
        InpatientSettlement = 2304,
        /// <summary>住院结算撤销</summary>
        InpatientSettlementCancel = 2305,
        /// <summary>出院办理</summary>
        InpatientExit = 2402,
        /// <summary>门诊结算</summary>
        OutpatientSettlement = 2207
    }

    public static class TradeEnumExtension
    {
        /// <summary>
        /// 交易编号
        /// </summary>
        public static string GetCode(this TradeEnum trade)
        {
            return ((int)trade).ToString();
        }
    }
}
