/*
 * Shape of the fields common to each center reply: a numeric code, an error message and the output
 * kept as raw JSON.
 */
using Newtonsoft.Json.Linq;

namespace DordaVik.Entity
{
    /// <summary>
    /// 中心返回的公共部分
    /// </summary>
    public class BaseResult
    {
        public int infcode { get; set; }
        public string err_msg { get; set; }
        public JToken output { get; set; }
    }
}
