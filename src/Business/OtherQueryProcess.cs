/*
 * Runs a center-service query chosen by the trade given to the constructor. Only the
 * history-prescription trade does any work, and every path returns success. That query sends the
 * current patient's name and certificate number. On a good reply it shows the returned treatment
 * records in a modal PrescriptionForm. Failures are only logged.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Common;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using System;

namespace DordaVik.Business
{
    class OtherQueryProcess : AbstractProcess
    {
        TradeEnum trade;
        public OtherQueryProcess(TradeEnum trade)
        {
            this.trade = trade;
        }

        public override CallResult Process(JObject input)
        {
            OrginalInput = input;
            switch (trade)
            {
                case TradeEnum.HistoryPrescriptionQuery:
                    QueryPatientPrescription();
                    break;
                default:
                    break;
            }
            return Success();
        }

        private void QueryPatientPrescription()
        {
            dynamic joInput = new JObject();
            joInput.psn_name = Global.pat.name;
            joInput.certno = Global.pat.certNO;
            String msg = "";
            try
            {
                // The stored trade is also the service selector, so this call only ever goes out
                // as HistoryPrescriptionQuery.
                JObject joRtnValue = invoker.invokeCenterService(trade, joInput);
                if (JsonHelper.parseCenterRtnValue(joRtnValue, out msg) != 0)
                {
                    Global.writeLog(typeof(Global), "QueryPatientPrescription", joInput.ToString(), msg);
                }
                else
                {
                    //解析业务数据并显示业务数据
                    JArray jaOutput = JArray.Parse(joRtnValue["output"]["mdtrtinfo"].Text());
                    // An empty record list opens no dialog.
                    if (jaOutput?.Count > 0)
                    {
                        PrescriptionForm presForm = new PrescriptionForm();
                        presForm.initList(jaOutput);
                        presForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // A reply missing the output or mdtrtinfo node throws while parsing and is logged
                // here as well.
                Global.writeLog(typeof(Global), "QueryPatientPrescription", joInput.ToString(), ex.Message);
            }
        }
    }
}
