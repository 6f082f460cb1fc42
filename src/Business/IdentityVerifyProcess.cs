/*
 * Returns success for every input, with code 0, the default message and the current outParam.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    class IdentityVerifyProcess : AbstractProcess
    {
        public override CallResult Process(JObject input)
        {
            return Success();
        }
    }
}
