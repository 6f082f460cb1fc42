/*
 * Signs in to the centre, then records the sign number on the platform. A failed sign-in returns
 * an exception built from the reply's err_msg; a failed record still returns code 0, with a
 * message naming the insert error and no data.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using System;

namespace DordaVik.Business
{
    class SignInProcess : AbstractProcess
    {
        public override CallResult Process(JObject input)
        {

            string errMsg = "";
            // jo is the sign-in reply and must carry err_msg on failure.
            if (cBus.signIn(out JObject jo) != 0)
            {
                return Exception("签到异常", jo["err_msg"].ToString());
            }
            if (mIS.saveSignRecord(DordaVik.Variables.Global.curEvt.signno, out errMsg) != 0)
            {
                return IrisReturn("中心签到成功但插入签到表失败:" + errMsg, null);
            }
            return IrisReturn("签到成功", jo);
        }
    }


}
