namespace DordaVik.Common
{
    /// <summary>
    /// 函数返回值：0 成功，-1 失败
    /// </summary>
    public enum RunResult
    {
        Success = 0,
        Fail = -1
    }
}
