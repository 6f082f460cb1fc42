/*
 * Base class for business steps that each turn a JSON input into a CallResult. Subclasses
 * implement Process and finish through the protected helpers, which pair a code and message with
 * this instance's outParam string. Exception and IrisReturn rewrite outParam, and subclasses also
 * pass it as an out argument to service calls, so Success and Error(string) return whatever the
 * last step left there.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Entity;
using DordaVik.Helper;
using DordaVik.Variables;
using System;

namespace DordaVik.Business
{
    internal abstract class AbstractProcess
    {
        public JObject OrginalInput { get; set; }
        public bool UseOrginal { get; set; }

        protected CenterBusiness cBus = new CenterBusiness();
        protected HisMainBusiness hBus = new HisMainBusiness();
        protected HisIrisServices hIS = new HisIrisServices();
        protected MIIrisServices mIS = new MIIrisServices();
        protected InvokeHelper invoker = new InvokeHelper();

        protected string outParam = "";

        /// <summary>
        /// 处理业务
        /// </summary>
        /// <param name="input">参数</param>
        /// <returns></returns>
        public abstract CallResult Process(JObject input);

        protected CallResult Success()
        {
            return Success("成功");
        }
        protected CallResult Success(string msg)
        {
            return new CallResult(0, msg, outParam);
        }

        /// <summary>
        /// Maps a reply's infcode, err_msg and output fields through BaseResult; output is passed
        /// on as text, and the raw reply text is kept as the fourth argument.
        /// </summary>
        protected CallResult Parse(string outData)
        {
            var br = JsonHelper.toObject<BaseResult>(JObject.Parse(outData));
            return new CallResult(br.infcode, br.err_msg, br.output.ToString(),outData);
        }
        protected CallResult Parse(JObject outData)
        {
            return Parse(outData.ToString());
        }
        /// <summary>
        /// Routes through Exception with the current outParam as the detail, so the earlier text
        /// ends up inside the new exception JSON.
        /// </summary>
        protected CallResult Error(int code, string errMsg)
        {
            return Exception(code, errMsg,outParam);
        }
        protected CallResult Exception(int code, string errMsg,string param)
        {
            outParam = DordaVik.Helper.JsonHelper.setExceptionJson(code, errMsg, param).ToString();
            return new CallResult(code, errMsg, outParam,param);

        }
        protected CallResult Exception(string errMsg, string param)
        {
            return Exception(-1, errMsg, param);
        }
        protected CallResult IrisReturn(string msg, JObject obj)
        {
            outParam = DordaVik.Helper.JsonHelper.setIrisReturnValue(0, msg, obj).ToString();
            return new CallResult(0,msg, outParam,obj);
        }

        /// <summary>
        /// Unlike Error(int, string), this leaves outParam as it is and returns it with code -1.
        /// </summary>
        protected CallResult Error(string errMsg)
        {
            return new CallResult(-1, errMsg, outParam );
        }
    }
}
