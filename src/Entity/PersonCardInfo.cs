/*
 * Data classes for the person lookup reply: one base-info object, an array of insurance entries
 * and one card-info object, each as a nested class. Property names are the JSON key names as they
 * stand, mostly snake_case, with ecToken and platformOrderNo in camelCase.
 */
namespace DordaVik.Entity
{
    /// <summary>
    /// 人员信息获取(1101)的 output：基本信息、参保信息、卡信息
    /// </summary>
    public class PersonCardInfo
    {
        public BaseInfo baseInfo { get; set; }
        /// <summary>
        /// An array, so it holds zero or more insurance entries.
        /// </summary>
        public InsuInfo[] insuInfo { get; set; }
        public CardInfo cardInfo { get; set; }
        /// <summary>平台订单号</summary>
        public string platformOrderNo { get; set; }

        public class BaseInfo
        {
            public string psn_no { get; set; }
            public string psn_cert_type { get; set; }
            public string certno { get; set; }
            public string psn_name { get; set; }
        }

        public class InsuInfo
        {
            public string insuplc_admdvs { get; set; }
            public string insuplc_name { get; set; }
            public string med_type { get; set; }
        }

        public class CardInfo
        {
            public string cardno { get; set; }
            public string card_sn { get; set; }
            public string ecToken { get; set; }
        }
    }
}
