namespace DordaVik.Business
{
    /// <summary>
    /// HIS 端主业务（读卡、登记、费用、结算界面）
    /// </summary>
    public class HisMainBusiness
    {
    }
}
