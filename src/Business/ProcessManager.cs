/*
 * Chains AbstractProcess steps. Add returns the manager so calls can be chained. Run passes each
 * step's Data, parsed as JSON, to the next step and returns either the last Data or the first
 * failing step's Data.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    /// <summary>
    /// 按加入的顺序执行各步骤，每步的输出作为下一步的入参；某步失败即停止并返回其错误
    /// </summary>
    class ProcessManager
    {
        List<AbstractProcess> processes = new List<AbstractProcess>();

        public ProcessManager Add(AbstractProcess process)
        {
            processes.Add(process);
            return this;
        }

        public string Run(JObject input)
        {
            CallResult cr = null;
            foreach (AbstractProcess process in processes)
            {
                cr = process.Process(input);
                if (!cr.Success)
                {
                    return cr.Data;
                }
                // A successful step's Data must be a JSON object, or JObject.Parse throws here.
                input = JObject.Parse(cr.Data);
            }
            return cr.Data;
        }
    }
}
