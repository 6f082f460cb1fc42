using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    /// <summary>
    /// 结算与撤销结算，返回给HIS的结果 {errorCode, errorMessage, result}
    /// </summary>
    interface IChargeService
    {
        string Charge(string operationType, JObject joInput);

        string DisCharge(JObject joParam);
    }
}
