/*
 * Holds a dialog helper and JSON key renaming. ToSnakeCase and ToCamelCase each hand a name
 * mapping to renameKeys, which rebuilds objects and arrays recursively and deep-clones leaf
 * values. The input JObject is therefore left unchanged and the result shares no tokens with it.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DordaVik.Common
{
    public static class tools
    {
        /// <summary>
        /// 以模式对话框显示窗体，返回其结果
        /// </summary>
        public static DialogResult ShowAppDiaglog(Form form)
        {
            form.StartPosition = FormStartPosition.CenterScreen;
            // TopMost keeps the dialog above other windows while it waits for the user.
            form.TopMost = true;
            return form.ShowDialog();
        }

        /// <summary>
        /// 键名转为下划线小写（rxTraceCode → rx_trace_code），含下级对象与数组
        /// </summary>
        public static JObject ToSnakeCase(JObject jo)
        {
            return (JObject)renameKeys(jo, name =>
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < name.Length; i++)
                {
                    // An underscore goes only before a capital that is not first and does not
                    // follow an underscore: "rxTraceCode" becomes "rx_trace_code", and "ID"
                    // becomes "i_d".
                    if (char.IsUpper(name[i]) && i > 0 && name[i - 1] != '_') sb.Append('_');
                    sb.Append(char.ToLowerInvariant(name[i]));
                }
                return sb.ToString();
            });
        }

        /// <summary>
        /// 键名转为驼峰（rx_trace_code → rxTraceCode），含下级对象与数组
        /// </summary>
        public static JObject ToCamelCase(JObject jo)
        {
            return (JObject)renameKeys(jo, name =>
            {
                string[] parts = name.Split('_');
                // Empty segments are dropped and the first segment is kept as is, so "a__b_"
                // becomes "aB" and "_x" becomes "X".
                return parts[0] + string.Concat(parts.Skip(1).Where(p => p.Length > 0).Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1)));
            });
        }

        private static JToken renameKeys(JToken token, System.Func<string, string> rename)
        {
            if (token is JObject jo)
            {
                // Each property is rebuilt in its original order with the renamed key and a
                // recursively converted value.
                return new JObject(jo.Properties().Select(p => new JProperty(rename(p.Name), renameKeys(p.Value, rename))));
            }
            if (token is JArray ja)
            {
                return new JArray(ja.Select(t => renameKeys(t, rename)));
            }
            // Leaf values are cloned so the new tree owns its tokens.
            return token.DeepClone();
        }
    }
}
