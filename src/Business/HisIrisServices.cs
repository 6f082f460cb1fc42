namespace DordaVik.Business
{
    /// <summary>
    /// IRIS 上 HIS 数据的服务
    /// </summary>
    public class HisIrisServices
    {
    }
}
