namespace DordaVik.Business
{
    /// <summary>
    /// IRIS 医保平台的公共服务
    /// </summary>
    public class InsuServices
    {
    }
}
