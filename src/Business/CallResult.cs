/*
 * Wraps the outcome of a business call: a numeric Code where 0 means success, an error message, a
 * JSON string and an arbitrary payload object.
 */
namespace DordaVik.Business
{
    #region 对外的返回类
    public class CallResult
    {

        /// <summary>
        /// 0 表示成功，其他表示失败
        /// </summary>
        public int Code { set; get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg { set; get; }

        /// <summary>
        /// json格式化的数据
        /// </summary>
        public string Data { set; get; }

        /// <summary>
        /// 纯数据格式
        /// </summary>
        public object PureData { set; get; }

        public CallResult(int code, string errMsg, string data)
        {
            Code = code;
            ErrMsg = errMsg;
            Data = data;
            // With only a string given, the payload object is that same JSON string, so PureData
            // and Data hold the same reference.
            PureData = data;
        }
        public CallResult(int code, string errMsg, string data, object pure)
        {
            Code = code;
            ErrMsg = errMsg;
            Data = data;
            PureData = pure;
        }
        public bool Success
        {
            get
            {
                return Code == 0;
            }
        }
    }
    #endregion
}
