/*
 * Abstracts how the insurance centre is reached: Init first, then Business per trade; nonzero
 * means failure.
 */
namespace DordaVik.Helper
{
    /// <summary>
    /// 调用医保中心的方式（HTTP 或本地动态库）
    /// </summary>
    interface IInvokeCenter
    {
        int Init(ref string pErrMsg);
        int Business(string inputData, ref string outputData, ref string pErrMsg);
    }
}
