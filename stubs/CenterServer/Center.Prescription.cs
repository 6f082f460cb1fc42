// Stands in for the centre's electronic-prescription trades (7101–7107) and the prescription-circulation
// platform's drug-store and stock queries (7108, 7109), which answer in their own shape, not in "output".
// Prescriptions are recorded by 7101 and change with signing, upload, cancel and audit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DordaVik.Stubs
{
    partial class Center
    {
        // Prescriptions by hi_rxno, from 7101.
        public readonly Dictionary<string, JObject> prescriptions = new Dictionary<string, JObject>();
        // Drug stores with their stock (seed.json "stores").
        public JArray stores;
        static int rxCounter;

        // rx_stas_codg: 0 待上传, 1 有效, 4 已撤销; rx_used_stas_codg: 0 未取药.
        static void SetStatus(JObject rx, string codg, string name)
        {
            rx["rx_stas_codg"] = codg;
            rx["rx_stas_name"] = name;
        }

        // The recorded prescription with this hi_rxno, or throws.
        JObject Rx(string hiRxno)
        {
            JObject rx;
            if (string.IsNullOrEmpty(hiRxno) || !prescriptions.TryGetValue(hiRxno, out rx))
                throw new Exception("医保处方编号" + hiRxno + "不存在");
            return rx;
        }

        // The prescription a query names, checked against the visit and certificate number it gives.
        JObject QueriedRx(JObject query)
        {
            JObject rx = Rx(Required(query, "hi_rxno"));
            if ((string)query["mdtrt_id"] != (string)rx["mdtrt_id"])
                throw new Exception("就诊ID与处方不符");
            if ((string)query["certno"] != (string)rx["certno"])
                throw new Exception("证件号码与处方不符");
            return rx;
        }

        static string Sha256Hex(string s)
        {
            using (SHA256 sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        // 7101 电子处方上传预核验: input {hosp_rxno, …, mdtrtinfo:{mdtrt_id, psn_no, certno, phar_code, …}, rxdrugdetail:[…],
        // diseinfo:[…]} -> output {hi_rxno, rx_trace_code}
        JObject RxUploadChk(JObject env, JObject input)
        {
            JObject info = input["mdtrtinfo"] as JObject;
            JObject visit = Visit(Required(info, "mdtrt_id"));
            JObject person = Person((string)visit["psn_no"]);
            if ((string)info["psn_no"] != (string)visit["psn_no"])
                throw new Exception("人员编号与就诊人员不符");
            if ((string)info["certno"] != (string)person["certno"])
                throw new Exception("处方人员证件号码与就诊人员不符");
            Required(info, "phar_code");
            string hospRxno = Required(input, "hosp_rxno");
            JArray drugs = input["rxdrugdetail"] as JArray;
            if (drugs == null || drugs.Count == 0)
                throw new Exception("处方明细不能为空");
            foreach (JObject p in prescriptions.Values)
                if ((string)p["hosp_rxno"] == hospRxno && (string)p["fixmedins_code"] == (string)env["fixmedins_code"] && (string)p["rx_stas_codg"] == "1")
                    throw new Exception("医院处方号" + hospRxno + "已上传，不能重复预核验");

            string hiRxno = (string)env["mdtrtarea_admvs"] + DateTime.Now.ToString("yyyyMMdd") + Interlocked.Increment(ref rxCounter).ToString("D6");
            JObject rx = new JObject();
            rx["hi_rxno"] = hiRxno;
            rx["rx_trace_code"] = Sha256Hex(hiRxno + hospRxno + visit["mdtrt_id"] + drugs.ToString(Formatting.None)).Substring(0, 24).ToUpperInvariant();
            rx["hosp_rxno"] = hospRxno;
            rx["fixmedins_code"] = (string)env["fixmedins_code"];
            rx["fixmedins_name"] = (string)env["fixmedins_name"];
            rx["mdtrt_id"] = (string)visit["mdtrt_id"];
            rx["psn_no"] = (string)visit["psn_no"];
            rx["certno"] = (string)person["certno"];
            rx["psn_name"] = (string)person["psn_name"];
            rx["input"] = input.DeepClone();
            SetStatus(rx, "0", "待上传");
            rx["rx_used_stas_codg"] = "0";
            rx["rx_used_stas_name"] = "未取药";
            prescriptions[hiRxno] = rx;
            return new JObject { { "hi_rxno", hiRxno }, { "rx_trace_code", rx["rx_trace_code"] } };
        }

        // 7102 医保电子签名: input {rx_sign_info:{fixmedins_code, original_value (base64 of the prescription JSON),
        // original_rx_file (base64 PDF), extras}} -> output {rx_file, sign_digest, sign_cert_sn, sign_cert_dn}
        JObject RxFixmedinsSign(JObject env, JObject input)
        {
            JObject info = input["rx_sign_info"] as JObject;
            string value = Required(info, "original_value");
            string file = Required(info, "original_rx_file");
            JObject signed = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(value)));
            JObject rx = Rx((string)signed["hiRxno"]);
            if ((string)signed["rxTraceCode"] != (string)rx["rx_trace_code"])
                throw new Exception("处方追溯码不符");
            byte[] pdf = Convert.FromBase64String(file);
            if (pdf.Length < 5 || Encoding.ASCII.GetString(pdf, 0, 5) != "%PDF-")
                throw new Exception("原始处方文件不是PDF");
            string digest = Sha256Hex(value + file);
            rx["sign_digest"] = digest;
            // The signed file here is the original PDF with a text line holding a SHA-256 digest
            // appended, and sign_cert_sn below is a hash of the institution code. A real
            // electronic signature is made with a signing certificate's private key, which this
            // stub does not use.
            rx["rx_file"] = Convert.ToBase64String(pdf.Concat(Encoding.ASCII.GetBytes("% signed " + digest + "\n")).ToArray());
            JObject output = new JObject();
            output["rx_file"] = rx["rx_file"];
            output["sign_digest"] = digest;
            output["sign_cert_sn"] = Sha256Hex(Required(info, "fixmedins_code")).Substring(0, 16).ToUpperInvariant();
            output["sign_cert_dn"] = "CN=" + (string)env["fixmedins_name"] + ",OU=" + (string)info["fixmedins_code"] + ",O=医保电子处方";
            return output;
        }

        // 7103 电子处方上传: input {rx_upload_info:{rx_trace_code, hi_rxno, mdtrt_id, …, phar_code, rx_file, sign_digest, extras}}
        // -> output {hi_rxno, rx_stas_codg, rx_stas_name}
        JObject RxFileUpld(JObject env, JObject input)
        {
            JObject info = input["rx_upload_info"] as JObject;
            JObject rx = Rx(Required(info, "hi_rxno"));
            if ((string)info["rx_trace_code"] != (string)rx["rx_trace_code"])
                throw new Exception("处方追溯码不符");
            if ((string)rx["rx_stas_codg"] != "0")
                throw new Exception("处方" + (string)rx["rx_stas_name"] + "，不能上传");
            if (rx["sign_digest"] == null || Required(info, "sign_digest") != (string)rx["sign_digest"] || (string)info["rx_file"] != (string)rx["rx_file"])
                throw new Exception("签名摘要校验失败，请重新签名");
            Required(info, "phar_code");
            SetStatus(rx, "1", "有效");
            rx["upload_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return new JObject { { "hi_rxno", rx["hi_rxno"] }, { "rx_stas_codg", rx["rx_stas_codg"] }, { "rx_stas_name", rx["rx_stas_name"] } };
        }

        // 7104 电子处方撤销: input {rx_cancel_info:{hi_rxno, fixmedins_code, dr_code, undo_dr_name, undo_dr_cert_type,
        // undo_dr_certno, undo_rea, undo_time}} -> output {hi_rxno, rx_stas_codg, rx_stas_name}
        JObject RxUndo(JObject env, JObject input)
        {
            JObject info = input["rx_cancel_info"] as JObject;
            JObject rx = Rx(Required(info, "hi_rxno"));
            if ((string)info["fixmedins_code"] != (string)rx["fixmedins_code"])
                throw new Exception("定点医药机构与处方不符");
            Required(info, "dr_code");
            Required(info, "undo_rea");
            if ((string)rx["rx_stas_codg"] != "1")
                throw new Exception("处方" + (string)rx["rx_stas_name"] + "，不能撤销");
            SetStatus(rx, "4", "已撤销");
            rx["undo"] = info.DeepClone();
            return new JObject { { "hi_rxno", rx["hi_rxno"] }, { "rx_stas_codg", rx["rx_stas_codg"] }, { "rx_stas_name", rx["rx_stas_name"] } };
        }

        // 7105 电子处方信息查询: input {rx_detl_query:{fixmedins_code, hi_rxno, mdtrt_id, ec_token, psn_name, psn_cert_type, certno}}
        // -> output {hi_rxno, …, rx_otpinfo, rx_detl_list, rx_dise_list} from what 7101 recorded
        JObject RxDetlQuery(JObject env, JObject input)
        {
            JObject rx = QueriedRx(input["rx_detl_query"] as JObject);
            JObject rxInput = (JObject)rx["input"];
            JObject output = new JObject();
            output["hi_rxno"] = rx["hi_rxno"];
            output["fixmedins_code"] = rx["fixmedins_code"];
            output["fixmedins_name"] = rx["fixmedins_name"];
            output["long_rx_flag"] = "0";
            output["prsc_time"] = rxInput["prsc_time"];
            output["rx_type_code"] = rxInput["rx_type_code"];
            output["rx_type_name"] = "西药中成药处方";
            output["vali_days"] = rxInput["vali_days"];
            output["vali_end_time"] = rxInput["vali_end_time"];
            output["rx_stas_codg"] = rx["rx_stas_codg"];
            output["rx_stas_name"] = rx["rx_stas_name"];
            output["rx_used_stas_codg"] = rx["rx_used_stas_codg"];
            output["rx_used_stas_name"] = rx["rx_used_stas_name"];
            output["rx_otpinfo"] = rxInput["mdtrtinfo"].DeepClone();
            output["rx_detl_list"] = rxInput["rxdrugdetail"].DeepClone();
            output["rx_dise_list"] = (rxInput["diseinfo"] ?? new JArray()).DeepClone();
            return output;
        }

        // 7106 电子处方审核结果查询: input {rx_chk_info:{hi_rxno, fixmedins_code, mdtrt_id, psn_name, psn_cert_type, certno}}.
        // An uploaded prescription is audited at the first query: it passes when every drug is in the catalogue.
        JObject RxChkInfoQuery(JObject env, JObject input)
        {
            JObject rx = QueriedRx(input["rx_chk_info"] as JObject);
            if ((string)rx["rx_stas_codg"] == "0")
                throw new Exception("处方未上传");
            if (rx["rx_chk_stas_codg"] == null)
            {
                List<string> unknown = new List<string>();
                foreach (JObject drug in rx["input"]["rxdrugdetail"])
                    if (!catalogue.Any(c => (string)c["hilist_code"] == (string)drug["med_list_codg"]))
                        unknown.Add((string)drug["drug_genname"] + "(" + (string)drug["med_list_codg"] + ")");
                rx["rx_chk_stas_codg"] = unknown.Count == 0 ? "1" : "2";
                rx["rx_chk_stas_name"] = unknown.Count == 0 ? "审核通过" : "审核不通过";
                rx["rx_chk_opnn"] = unknown.Count == 0 ? "处方药品均在医保目录内" : "非医保目录药品：" + string.Join("、", unknown);
                rx["rx_chk_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rx["rx_chk_user_name"] = "医保审方药师";
            }
            JObject output = new JObject();
            foreach (string f in new[] { "hi_rxno", "mdtrt_id", "fixmedins_code", "fixmedins_name", "certno", "rx_stas_codg", "rx_stas_name",
                                         "rx_chk_stas_codg", "rx_chk_stas_name", "rx_chk_opnn", "rx_chk_time", "rx_chk_user_name" })
                output[f] = rx[f];
            output["patn_name"] = rx["psn_name"];
            output["psn_cert_type"] = "01";
            return output;
        }

        // 7107 电子处方取药结果查询: input {rx_setl_query:{hi_rxno, fixmedins_code, mdtrt_id, psn_name, psn_cert_type, certno}}
        // -> output {hi_rxno, rx_stas_codg, rx_stas_name, rx_used_stas_codg, rx_used_stas_name, setl_time, seltdelts:[…]}
        JObject RxSetlInfoQuery(JObject env, JObject input)
        {
            JObject rx = QueriedRx(input["rx_setl_query"] as JObject);
            JObject output = new JObject();
            foreach (string f in new[] { "hi_rxno", "rx_stas_codg", "rx_stas_name", "rx_used_stas_codg", "rx_used_stas_name" })
                output[f] = rx[f];
            output["setl_time"] = rx["setl_time"] ?? "";
            output["seltdelts"] = rx["seltdelts"] ?? new JArray();
            return output;
        }

        // 7108 and 7109 answer in the platform's own shape; null for any other trade.
        JObject OwnReply(string infno, JObject env)
        {
            JObject input = env["input"] as JObject ?? new JObject();
            if (infno == "7108")
                return DrugStoreQuery(input);
            if (infno == "7109")
                return DrugQuery(input);
            return null;
        }

        // Asked counts by medListCodg.
        static Dictionary<string, double> Asked(JObject input)
        {
            Dictionary<string, double> asked = new Dictionary<string, double>();
            foreach (JObject a in input["medinsProdInvChgDDTOList"] as JArray ?? new JArray())
            {
                string code = (string)a["medListCodg"];
                asked[code] = (asked.ContainsKey(code) ? asked[code] : 0) + double.Parse((string)a["cnt"], System.Globalization.CultureInfo.InvariantCulture);
            }
            return asked;
        }

        static double InStock(JObject store, string code)
        {
            JObject item = (store["stock"] as JArray ?? new JArray()).OfType<JObject>().FirstOrDefault(s => (string)s["medListCodg"] == code);
            return item == null ? 0 : (double)item["invCnt"];
        }

        // 7108 定点药店查询: input {pageNum, pageSize, medinsProdInvChgDDTOList:[{medListCodg, cnt}], orderType, isProvince, poolareaNo}
        // -> {code, message, data:[stores of the area (any area when isProvince is 1) that hold every drug in the asked count]}
        JObject DrugStoreQuery(JObject input)
        {
            int pageNum, pageSize;
            if (!int.TryParse((string)input["pageNum"], out pageNum) || !int.TryParse((string)input["pageSize"], out pageSize) || pageNum < 1 || pageSize < 1)
                return new JObject { { "code", -1 }, { "message", "页数和每页条数须为正整数" }, { "data", new JArray() } };
            Dictionary<string, double> asked = Asked(input);
            if (asked.Count == 0)
                return new JObject { { "code", -1 }, { "message", "药品集合不能为空" }, { "data", new JArray() } };
            JArray data = new JArray();
            foreach (JObject store in stores.OfType<JObject>()
                         .Where(s => (string)input["isProvince"] == "1" || (string)s["poolareaNo"] == (string)input["poolareaNo"])
                         .Where(s => asked.All(a => InStock(s, a.Key) >= a.Value))
                         .Skip((pageNum - 1) * pageSize).Take(pageSize))
                data.Add(new JObject { { "fixmedinsCode", store["fixmedinsCode"] }, { "fixmedinsName", store["fixmedinsName"] }, { "addr", store["addr"] }, { "tel", store["tel"] } });
            return new JObject { { "code", 0 }, { "message", "成功" }, { "data", data } };
        }

        // 7109 药品库存查询: input {fixmedinsCode, medinsProdInvChgDDTOList:[{medListCodg, cnt}]}
        // -> {infcode, err_msg, data:[{medListCodg, drugName, cnt, invCnt, pric, enough}]}
        JObject DrugQuery(JObject input)
        {
            JObject store = stores.OfType<JObject>().FirstOrDefault(s => (string)s["fixmedinsCode"] == (string)input["fixmedinsCode"]);
            if (store == null)
                return Reply(-1, "定点医药机构" + (string)input["fixmedinsCode"] + "不存在", null);
            JArray data = new JArray();
            foreach (KeyValuePair<string, double> a in Asked(input))
            {
                JObject item = (store["stock"] as JArray).OfType<JObject>().FirstOrDefault(s => (string)s["medListCodg"] == a.Key);
                JObject cat = catalogue.OfType<JObject>().FirstOrDefault(c => (string)c["hilist_code"] == a.Key);
                data.Add(new JObject
                {
                    { "medListCodg", a.Key },
                    { "drugName", item != null ? item["drugName"] : cat != null ? cat["hilist_name"] : "" },
                    { "cnt", a.Value },
                    { "invCnt", InStock(store, a.Key) },
                    { "pric", item != null ? item["pric"] : null },
                    { "enough", InStock(store, a.Key) >= a.Value ? "是" : "否" }
                });
            }
            JObject reply = Reply(0, "", null);
            reply["data"] = data;
            return reply;
        }
    }
}
