/*
 * Reads a patient's identity through a card-type dialog and fills the shared Global.pat record.
 * The user picks type 01 (electronic certificate), 02 (ID card reader or a typed ID number), 03,
 * or 04 (a typed number with a chosen certificate type). Each branch sets certificate fields, then
 * trade1101 sends them to the center's patient-info service and parsePatient overwrites Global.pat
 * from the reply. trade1161 is a separate card-info query that ends in the same parsePatient. Read
 * failures, service failures and exceptions all become error results.
 */
using Newtonsoft.Json.Linq;
using DordaVik.CardReaders;
using DordaVik.Common;
using DordaVik.Entity;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using System;
using System.Windows.Forms;

namespace DordaVik.Business
{
    class ReadCardProcess : AbstractProcess
    {
        public override CallResult Process(JObject input)
        {
            ChooseCard choose = new ChooseCard();
            try
            {
                string msg;
                // Cancelling the dialog returns an Exception result with code -1 instead of an
                // error.
                if (tools.ShowAppDiaglog(choose) == DialogResult.OK)
                {
                    // Clears the previous patient's business type and name and defaults certificate
                    // type to "01" before any branch runs.
                    Global.businessType = "";
                    Global.pat.name = "";
                    Global.pat.certType = "01";
                    if (choose.cardType == "01")
                    {
                        //读取电子凭证
                        Global.pat.mdtrtcertType = "01";
                        // Only this branch copies the chosen business type; the other branches
                        // keep the empty value set above.
                        Global.businessType = choose.businessType;
                        CardReader cr = new CardReader();
                        msg = "";
                        // A nonzero return means the reader failed and msg holds the reason. On
                        // success msg is JSON whose code field must also be "0".
                        if (cr.ECQuery(out msg) != 0)
                        {
                            outParam = "读电子凭证失败！" + msg;
                            return Error(outParam);
                        }
                        JObject joec = JObject.Parse(msg);
                        if (joec["code"].ToString() != "0")
                        {
                            outParam = "读电子凭证失败！" + joec["message"].ToString();
                            return Error(outParam);
                        }
                        // The electronic token becomes the medical certificate number for
                        // trade1101. The insurance region, ID type, number and name are filled
                        // before the lookup, which may overwrite them again.
                        Global.pat.mdtrtcertNO = joec.getDestValue("data.ecToken");
                        Global.pat.insuplc_admdvs = joec.getDestValue("data.insuOrg");
                        Global.pat.certType = joec.getDestValue("data.idType");
                        Global.pat.certNO = joec.getDestValue("data.idNo");
                        Global.pat.name = joec.getDestValue("data.userName");
                        // On failure outParam holds the error text. On success it holds the full
                        // reply JSON passed to Parse.
                        if (trade1101(out outParam) != 0) return Error(outParam);
                        return Parse(outParam);
                    }
                    else if (choose.cardType == "02")
                    {
                        Global.pat.mdtrtcertType = "02";
                        int r = -1;
                        // A typed number skips the ID reader, so the patient name stays empty as
                        // cleared above.
                        if (choose.tbID.Text != "")
                        {
                            Global.pat.certType = "01";
                            Global.pat.certNO = Global.pat.mdtrtcertNO = choose.tbID.Text;
                            // For ID-card input the insurance region comes from the card's
                            // SearchAdmCode, not from a reply.
                            Global.pat.insuplc_admdvs = Global.pat.card.SearchAdmCode;
                            r = 0;
                        }
                        else
                        {
                            CardReader cr = new CardReader();
                            msg = "";
                            if (cr.ReadSFZ(out msg) != 0)
                            {
                                outParam = "读身份证失败！" + msg;
                                return Error(outParam);
                            }
                            JObject jo = JObject.Parse(msg);
                            Global.pat.certType = "01";
                            // The card's number serves as both certificate number and medical
                            // certificate number.
                            Global.pat.certNO = Global.pat.mdtrtcertNO = jo.getDestValue("IDCardNo");
                            Global.pat.name = jo.getDestValue("Name");
                            Global.pat.insuplc_admdvs = Global.pat.card.SearchAdmCode;
                            r = 0;
                        }
                        if (r == 0)
                        {
                            if (trade1101(out outParam) != 0) return Error(outParam);
                        }
                        return Parse(outParam);
                    }
                    else if (choose.cardType == "03")
                    {
                        // This branch sets no certificate number, so the lookup goes out with
                        // whatever number fields Global.pat still holds from earlier.
                        Global.pat.mdtrtcertType = "03";
                        int r = 0;
                        if (r == 0)
                        {
                            if (trade1101(out outParam) != 0) return Error(outParam);
                        }
                        return Parse(outParam);
                    }
                    else if (choose.cardType == "04")
                    {
                        // The typed number is sent with the certificate type picked in the dialog
                        // and medical certificate type 99.
                        Global.pat.certType = choose.psnCertType;
                        Global.pat.certNO = Global.pat.mdtrtcertNO = choose.tbID.Text;
                        Global.pat.insuplc_admdvs = Global.pat.card.SearchAdmCode;
                        Global.pat.mdtrtcertType = "99";
                        if (trade1101(out outParam) != 0) return Error(outParam);
                        return Parse(outParam);
                    }
                }
                else
                {
                    return Exception(-1, "读卡", "取消读卡");
                }
                // Reached only when cardType matches none of the four branches; nothing is looked
                // up.
                return Success();
            }
            catch (Exception e)
            {
                return Error("异常：" + e.Message);
            }
        }
        /// <summary>
        /// Builds the data object for the patient-info trade from Global.pat and calls the center.
        /// It returns 0 with the reply JSON in outParam after updating Global.pat through
        /// parsePatient. Otherwise it returns -1 with a message.
        /// </summary>
        public int trade1101(out string outParam)
        {
            outParam = "";
            string msg = "";
            JObject jo = new JObject();
            JObject joInput = new JObject();
            joInput.Add("mdtrt_cert_type", Global.pat.mdtrtcertType);
            // The medical certificate number goes through Utils.ConvertMdtrtcertNo(false) instead
            // of being sent as stored.
            joInput.Add("mdtrt_cert_no", Utils.ConvertMdtrtcertNo(false));
            joInput.Add("card_sn", Global.pat.card.SN);
            joInput.Add("begntime", Utils.GetShortDateTimeNow());
            joInput.Add("psn_cert_type", Global.pat.certType);
            joInput.Add("certno", Global.pat.certNO);
            joInput.Add("psn_name", Global.pat.name);
            jo.Add("data", joInput);
            JObject joRtn = invoker.invokeCenterService(TradeEnum.PatientInfo, jo);
            if (JsonHelper.parseCenterRtnValue(joRtn, out msg) != 0)
            {
                outParam = "获取病人信息失败：" + msg;
                return -1;
            }
            else
            {
                outParam = joRtn.ToString();
                parsePatient(joRtn);
                return 0;
            }
        }
        /// <summary>
        /// Card-info query that sends only the start time. Like trade1101 it returns 0 or -1, but
        /// it updates Global.pat before copying the reply into outParam.
        /// </summary>
        public int trade1161(out string outParam)
        {
            outParam = "";
            string msg = "";
            JObject joInput = new JObject();
            joInput.Add("begntime", Utils.GetShortDateTimeNow());
            JObject joRtn = invoker.invokeCenterService(TradeEnum.ReadCardInfo, joInput);
            if (JsonHelper.parseCenterRtnValue(joRtn, out msg) != 0)
            {
                outParam = "读卡失败：" + msg;
                return -1;
            }
            else
            {
                parsePatient(joRtn);
                outParam = joRtn.ToString();
                return 0;
            }
        }
        /// <summary>
        /// Copies the reply's output into Global.pat. Card fields and the first insurance entry are
        /// applied only when present. The base-info fields are always assigned, so a reply without
        /// baseInfo sets certNO, certType, name and psn_no to null.
        /// </summary>
        public void parsePatient(JObject joRtn)
        {
            PersonCardInfo person = JsonHelper.getOutput<PersonCardInfo>(joRtn);
            if (person.cardInfo != null)
            {
                Global.pat.card.NO = person.cardInfo.cardno;
                Global.pat.card.SN = person.cardInfo.card_sn;
                Global.pat.card.Cardtoken = person.cardInfo.ecToken;
                Global.pat.ecToken = person.cardInfo.ecToken;
            }
            if (person.insuInfo != null && person.insuInfo.Length > 0)
            {
                Global.pat.insuplc_admdvs = person.insuInfo[0].insuplc_admdvs;
                Global.pat.insuplc_name = person.insuInfo[0].insuplc_name;
                // A null med_type on the first insurance entry falls back to "C".
                Global.pat.medType = person.insuInfo[0].med_type ?? "C";
            }
            Global.pat.certNO = person.baseInfo?.certno;
            Global.pat.certType = person.baseInfo?.psn_cert_type;
            Global.pat.name = person.baseInfo?.psn_name;
            Global.pat.psn_no = person.baseInfo?.psn_no;
            // Defaults to "03" only when nothing set a type beforehand, as when trade1161 runs for
            // a fresh patient.
            if (string.IsNullOrEmpty(Global.pat.mdtrtcertType))
            {
                Global.pat.mdtrtcertType = "03";
            }
            // Order matters here. A card number from the reply overrides the medical certificate
            // number, and the certificate number fills it only if it is still empty. For example,
            // with no card number and a number set by the dialog, the dialog's value is kept.
            if (!string.IsNullOrEmpty(Global.pat.card.NO))
            {
                Global.pat.mdtrtcertNO = Global.pat.card.NO;
            }
            if (string.IsNullOrEmpty(Global.pat.mdtrtcertNO))
            {
                Global.pat.mdtrtcertNO = Global.pat.certNO;
            }
            // Set from the reply even when platformOrderNo is absent, which leaves payOrdId null.
            Global.pat.payOrdId = person.platformOrderNo;
        }
    }
}
