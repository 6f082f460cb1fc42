// Stands in for the national medical-insurance centre's business side: the seed data it holds,
// what it records, and one handler per trade number (infno).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DordaVik.Stubs
{
    partial class Center
    {
        // Seed data (insured persons, catalogues) read from seed.json.
        public readonly JArray persons;
        public readonly JArray catalogue;

        // What the centre records as trades arrive.
        public readonly List<JObject> signIns = new List<JObject>();
        // Visits by mdtrt_id, from 2201; later trades add fees and settlements to them.
        public readonly Dictionary<string, JObject> visits = new Dictionary<string, JObject>();

        // infno -> handler(envelope, input) returning "output"; a handler throws to answer infcode -1.
        readonly Dictionary<string, Func<JObject, JObject, JObject>> trades;

        static readonly Random rnd = new Random();
        static int counter;     // reply ids
        static int signCounter; // sign numbers
        static int visitCounter; // mdtrt_id

        public Center(string seedFile)
        {
            JObject seed = JObject.Parse(File.ReadAllText(seedFile));
            persons = seed["persons"] as JArray ?? new JArray();
            catalogue = seed["catalogue"] as JArray ?? new JArray();
            seedData = seed;
            stores = seed["stores"] as JArray ?? new JArray();

            trades = new Dictionary<string, Func<JObject, JObject, JObject>>
            {
                { "9001", SignIn },   // 签到
                { "2201", Register }, // 门诊挂号
                { "2303", IPPreSettle },    // 住院预结算
                { "2402", IPExit },         // 出院办理
                { "2304", IPSettle },       // 住院结算
                { "2305", IPSettleCancel }, // 住院结算撤销
                { "1101", PatientInfo },   // 人员信息获取
                { "2203", AdmUpload },     // 门诊就诊信息上传
                { "2204", FeeUpload },     // 门诊费用明细上传
                { "2205", FeeCancel },     // 门诊费用明细上传撤销
                { "2206", PreSettle },     // 门诊预结算
                { "2207", Settle },        // 门诊结算
                { "5201", MdtrtQuery },    // 就诊信息查询
                { "1301", Directory }, // 目录下载
                { "1302", Directory },
                { "1303", Directory },
                { "1305", Directory },
                { "1306", Directory },
                { "1307", Directory },
                { "1308", Directory },
                { "1309", Directory },
                { "1310", Directory },
                { "1311", Directory },
                { "1313", Directory },
                { "1314", Directory },
                { "1315", Directory },
                { "9102", FileDownload }, // 文件下载
                { "1901", Dictionary }, // 字典表查询
                { "1304", EthnicDrugs }, // 民族药品目录查询
                { "1312", InsuDirectory }, // 医保目录信息查询
                { "1316", InsuMatches }, // 医疗目录与医保目录匹配信息查询
                { "1317", MedinsMatches }, // 医药机构目录匹配信息查询
                { "1318", LimitPrices }, // 医保目录限价信息查询
                { "1319", SelfpayProps }, // 医保目录先自付比例信息查询
                { "1201", Medins }, // 医药机构信息获取
                { "3301", ContrastUpload }, // 目录对照上传
                { "3302", ContrastCancel }, // 目录对照撤销
                { "7101", RxUploadChk },     // 电子处方上传预核验
                { "7102", RxFixmedinsSign }, // 电子处方医保电子签名
                { "7103", RxFileUpld },      // 电子处方上传
                { "7104", RxUndo },          // 电子处方撤销
                { "7105", RxDetlQuery },     // 电子处方信息查询
                { "7106", RxChkInfoQuery },  // 电子处方审核结果查询
                { "7107", RxSetlInfoQuery }, // 电子处方取药结果查询
            };
        }

        /// <summary>
        /// Parses the envelope, runs the trade named by infno and wraps its output in the common reply.
        /// </summary>
        public JObject Dispatch(string body)
        {
            JObject env;
            try { env = JObject.Parse(body); }
            catch (JsonException ex) { return Reply(-1, "请求报文不是有效的JSON:" + ex.Message, null); }

            string infno = (string)env["infno"];
            if (string.IsNullOrEmpty(infno))
                return Reply(-1, "缺少交易编号infno", null);

            JObject own = OwnReply(infno, env); // 7108, 7109 (Center.Prescription.cs)
            if (own != null)
                return own;

            Func<JObject, JObject, JObject> trade;
            if (!trades.TryGetValue(infno, out trade))
                return Reply(-1, "不支持的交易编号:" + infno, null);

            try
            {
                JObject input = env["input"] as JObject ?? new JObject();
                return Reply(0, "", trade(env, input));
            }
            catch (Exception ex)
            {
                return Reply(-1, "交易" + infno + "失败:" + ex.Message, null);
            }
        }

        /// <summary>The centre's common reply.</summary>
        public static JObject Reply(int infcode, string errMsg, JObject output)
        {
            string now = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            JObject jo = new JObject();
            jo["infcode"] = infcode;
            jo["inf_refmsgid"] = "H00000" + now + Interlocked.Increment(ref counter).ToString("D6");
            jo["refmsg_time"] = now;
            jo["respond_time"] = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            jo["err_msg"] = errMsg;
            jo["output"] = output;
            return jo;
        }

        // Returns the named string field of o, or throws with a message naming it.
        static string Required(JObject o, string field)
        {
            string v = o == null ? null : (string)o[field];
            if (string.IsNullOrEmpty(v))
                throw new Exception("入参" + field + "不能为空");
            return v;
        }

        #region trades

        // 9001 签到: input {signIn:{opter_no, mac, ip}} -> output {signinoutb:{sign_time, sign_no}}
        JObject SignIn(JObject env, JObject input)
        {
            JObject signIn = input["signIn"] as JObject;
            string opterNo = Required(signIn, "opter_no");

            DateTime now = DateTime.Now;
            string signNo;
            lock (rnd)
                signNo = now.ToString("yyyyMMddHHmmss") + Interlocked.Increment(ref signCounter).ToString("D6") + rnd.Next(0, 10000).ToString("D4");

            JObject record = new JObject();
            record["sign_no"] = signNo;
            record["sign_time"] = now.ToString("yyyy-MM-dd HH:mm:ss");
            record["opter_no"] = opterNo;
            record["mac"] = (string)signIn["mac"];
            record["ip"] = (string)signIn["ip"];
            record["fixmedins_code"] = (string)env["fixmedins_code"];
            signIns.Add(record);

            JObject outb = new JObject();
            outb["sign_time"] = record["sign_time"];
            outb["sign_no"] = signNo;
            return new JObject { { "signinoutb", outb } };
        }

        // The seed person with this psn_no, or throws.
        JObject Person(string psnNo)
        {
            foreach (JObject p in persons)
                if ((string)p["psn_no"] == psnNo) return p;
            throw new Exception("人员编号" + psnNo + "不存在");
        }

        // The recorded visit with this mdtrt_id, or throws.
        public JObject Visit(string mdtrtId)
        {
            JObject visit;
            if (string.IsNullOrEmpty(mdtrtId) || !visits.TryGetValue(mdtrtId, out visit))
                throw new Exception("就诊ID" + mdtrtId + "不存在");
            return visit;
        }

        // 2201 门诊挂号: input {data:{psn_no, insutype, begntime, mdtrt_cert_type, mdtrt_cert_no, ipt_otp_no,
        // atddr_no, dr_name, dept_code, dept_name, caty}} -> output {data:{mdtrt_id, psn_no, ipt_otp_no, exp_content}}
        JObject Register(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            string psnNo = Required(data, "psn_no");
            Person(psnNo);
            string iptOtpNo = Required(data, "ipt_otp_no");
            foreach (JObject v in visits.Values)
                if ((string)v["ipt_otp_no"] == iptOtpNo && (string)v["vali_flag"] == "1")
                    throw new Exception("门诊号" + iptOtpNo + "已挂号");

            string mdtrtId = DateTime.Now.ToString("yyyyMMdd") + Interlocked.Increment(ref visitCounter).ToString("D8");
            JObject visit = (JObject)data.DeepClone();
            visit["mdtrt_id"] = mdtrtId;
            visit["fixmedins_code"] = (string)env["fixmedins_code"];
            visit["vali_flag"] = "1";
            visits[mdtrtId] = visit;
            return new JObject { { "data", new JObject { { "mdtrt_id", mdtrtId }, { "psn_no", psnNo }, { "ipt_otp_no", iptOtpNo }, { "exp_content", "" } } } };
        }

        // The valid visit of mdtrt_id whose person is psn_no, or throws.
        JObject PersonVisit(JObject data)
        {
            JObject visit = Visit(Required(data, "mdtrt_id"));
            if ((string)visit["vali_flag"] != "1")
                throw new Exception("就诊ID" + (string)visit["mdtrt_id"] + "已撤销");
            if ((string)visit["psn_no"] != Required(data, "psn_no"))
                throw new Exception("人员编号与就诊不符");
            return visit;
        }

        static bool Settled(JObject visit)
        {
            return visit["setlinfo"] != null && (string)visit["setlinfo"]["vali_flag"] == "1";
        }

        // The settlement figures of a visit. Fees: the visit's recorded "fees" (det_item_fee_sumamt,
        // fulamt_ownpay_amt each), else medfee_sumamt and fulamt_ownpay_amt of the input. The fund pays
        // 80% (insutype 310, employees) or 60% of the in-scope amount; employees' personal account pays
        // what is left, up to its balance; the rest is cash.
        JObject IPFigures(JObject visit, JObject data)
        {
            JObject person = Person((string)visit["psn_no"]);
            string insutype = (string)data["insutype"] ?? (string)visit["insutype"];
            decimal sum = 0, ownpay = 0;
            JArray fees = visit["fees"] as JArray;
            if (fees != null && fees.Count > 0)
            {
                foreach (JToken f in fees)
                {
                    sum += (decimal?)f["det_item_fee_sumamt"] ?? 0;
                    ownpay += (decimal?)f["fulamt_ownpay_amt"] ?? 0;
                }
            }
            else
            {
                sum = decimal.Parse(Required(data, "medfee_sumamt"), System.Globalization.CultureInfo.InvariantCulture);
                ownpay = (decimal?)data["fulamt_ownpay_amt"] ?? 0;
            }
            if (sum <= 0 || ownpay < 0 || ownpay > sum)
                throw new Exception("医疗费用总额或自费金额不正确");
            decimal inscp = sum - ownpay;
            decimal hifp = Math.Round(inscp * (insutype == "310" ? 0.8m : 0.6m), 2);
            decimal acct = insutype == "310" ? Math.Min((decimal)person["balc"], sum - hifp) : 0;

            JObject s = new JObject();
            s["mdtrt_id"] = visit["mdtrt_id"];
            s["psn_no"] = person["psn_no"];
            s["psn_name"] = person["psn_name"];
            s["certno"] = person["certno"];
            s["insutype"] = insutype;
            s["psn_type"] = person["psn_type"];
            s["med_type"] = (string)data["med_type"] ?? "21";
            s["setl_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            s["medfee_sumamt"] = sum;
            s["fulamt_ownpay_amt"] = ownpay;
            s["inscp_scp_amt"] = inscp;
            s["hifp_pay"] = hifp;
            s["fund_pay_sumamt"] = hifp;
            s["psn_part_amt"] = sum - hifp;
            s["acct_pay"] = acct;
            s["psn_cash_pay"] = sum - hifp - acct;
            s["balc"] = (decimal)person["balc"] - acct;
            return s;
        }

        // 2303 住院预结算: input {data:{psn_no, mdtrt_id, insutype, medfee_sumamt, fulamt_ownpay_amt, ...}}
        // -> output {setlinfo} (nothing recorded)
        JObject IPPreSettle(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            JObject visit = PersonVisit(data);
            if (Settled(visit))
                throw new Exception("就诊ID" + (string)visit["mdtrt_id"] + "已结算");
            return new JObject { { "setlinfo", IPFigures(visit, data) } };
        }

        // 2402 出院办理: input {dscginfo:{mdtrt_id, psn_no, insutype, endtime, dise_codg, dise_name}}; the visit keeps it
        JObject IPExit(JObject env, JObject input)
        {
            JObject dscginfo = input["dscginfo"] as JObject;
            JObject visit = PersonVisit(dscginfo);
            Required(dscginfo, "endtime");
            visit["dscginfo"] = dscginfo.DeepClone();
            return null;
        }

        // 2304 住院结算: as 2303, after discharge (unless mid_setl_flag is "1"); records the settlement on the
        // visit and takes the account payment from the person's balance -> output {setlinfo} with setl_id
        JObject IPSettle(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            JObject visit = PersonVisit(data);
            if (Settled(visit))
                throw new Exception("就诊ID" + (string)visit["mdtrt_id"] + "已结算");
            if ((string)data["mid_setl_flag"] != "1" && visit["dscginfo"] == null)
                throw new Exception("就诊ID" + (string)visit["mdtrt_id"] + "未办理出院");
            JObject setlinfo = IPFigures(visit, data);
            setlinfo["setl_id"] = "S" + DateTime.Now.ToString("yyyyMMddHHmmss") + Interlocked.Increment(ref counter).ToString("D6");
            Person((string)visit["psn_no"])["balc"] = setlinfo["balc"];
            visit["setlinfo"] = setlinfo.DeepClone();
            visit["setlinfo"]["vali_flag"] = "1";
            return new JObject { { "setlinfo", setlinfo } };
        }

        // 2305 住院结算撤销: input {data:{mdtrt_id, setl_id, psn_no}}; marks the visit's settlement cancelled and
        // gives the account payment back -> output {setlinfo} of the reversal (its own setl_id, amounts negated)
        JObject IPSettleCancel(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            JObject visit = PersonVisit(data);
            string setlId = Required(data, "setl_id");
            if (!Settled(visit) || (string)visit["setlinfo"]["setl_id"] != setlId)
                throw new Exception("结算ID" + setlId + "不存在或已撤销");
            JObject setl = (JObject)visit["setlinfo"];
            JObject person = Person((string)visit["psn_no"]);
            person["balc"] = (decimal)person["balc"] + (decimal)setl["acct_pay"];

            JObject rev = new JObject();
            rev["mdtrt_id"] = setl["mdtrt_id"];
            rev["setl_id"] = "S" + DateTime.Now.ToString("yyyyMMddHHmmss") + Interlocked.Increment(ref counter).ToString("D6");
            rev["psn_no"] = setl["psn_no"];
            rev["psn_name"] = setl["psn_name"];
            rev["setl_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            foreach (string f in new[] { "medfee_sumamt", "fund_pay_sumamt", "acct_pay", "psn_cash_pay" })
                rev[f] = -(decimal)setl[f];
            rev["balc"] = person["balc"];
            setl["vali_flag"] = "0";
            setl["cancel_setl_id"] = rev["setl_id"];
            return new JObject { { "setlinfo", rev } };
        }

        #endregion

        #region outpatient trades

        static int setlCounter; // setl_id

        // The seed person with this certificate number, or throws.
        JObject PersonByCertno(string certno)
        {
            foreach (JObject p in persons)
                if ((string)p["certno"] == certno) return p;
            throw new Exception("证件号码" + certno + "未参保");
        }

        // 1101 人员信息获取: input {data:{mdtrt_cert_type, mdtrt_cert_no, card_sn, begntime, psn_cert_type, certno, psn_name}}
        // -> output {baseinfo, insuinfo:[…], idetinfo:[]}: the person whose certno is mdtrt_cert_no (an electronic
        // voucher (01) sends its certificate number there); a certno or psn_name sent too must be that person's.
        JObject PatientInfo(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            Required(data, "mdtrt_cert_type");
            string certNo = Required(data, "mdtrt_cert_no");
            JObject p = PersonByCertno(certNo);
            foreach (string f in new[] { "certno", "psn_name" })
                if (!string.IsNullOrEmpty((string)data[f]) && (string)data[f] != (string)p[f])
                    throw new Exception(f + ":" + data[f] + "与证件号码" + certNo + "的参保人不符");
            DateTime brdy = DateTime.Parse((string)p["brdy"]);
            int age = DateTime.Today.Year - brdy.Year - (DateTime.Today < brdy.AddYears(DateTime.Today.Year - brdy.Year) ? 1 : 0);
            JObject baseinfo = new JObject();
            foreach (string f in new[] { "psn_no", "psn_cert_type", "certno", "psn_name", "gend", "naty", "brdy" })
                baseinfo[f] = p[f];
            baseinfo["age"] = age;
            JObject insuinfo = new JObject();
            foreach (string f in new[] { "balc", "insutype", "psn_type", "cvlserv_flag", "insuplc_admdvs", "emp_name" })
                insuinfo[f] = p[f];
            insuinfo["psn_insu_stas"] = "1";
            return new JObject { { "baseinfo", baseinfo }, { "insuinfo", new JArray(insuinfo) }, { "idetinfo", new JArray() } };
        }

        // 2203 门诊就诊信息上传: input {mdtrtinfo:{mdtrt_id, psn_no, med_type, begntime, dise_codg, dise_name, …}, diseinfo:[…]}
        // -> no output; kept on the visit.
        JObject AdmUpload(JObject env, JObject input)
        {
            JObject mdtrtinfo = input["mdtrtinfo"] as JObject;
            JObject visit = Visit(Required(mdtrtinfo, "mdtrt_id"));
            if (Required(mdtrtinfo, "psn_no") != (string)visit["psn_no"])
                throw new Exception("人员编号" + mdtrtinfo["psn_no"] + "与就诊" + visit["mdtrt_id"] + "不符");
            visit["mdtrtinfo"] = mdtrtinfo.DeepClone();
            visit["diseinfo"] = input["diseinfo"] == null ? new JArray() : input["diseinfo"].DeepClone();
            return null;
        }

        // Unsettled fees recorded on the visit.
        static List<JObject> OpenFees(JObject visit)
        {
            List<JObject> fees = new List<JObject>();
            foreach (JObject fee in visit["fees"] as JArray ?? new JArray())
                if (fee["setl_id"] == null) fees.Add(fee);
            return fees;
        }

        // 2204 门诊费用明细上传: input {feedetail:[{feedetl_sn, mdtrt_id, psn_no, chrg_bchno, med_list_codg, pric, cnt,
        // det_item_fee_sumamt, …}]} -> output {result:[{feedetl_sn, det_item_fee_sumamt, pric_uplmt_amt, selfpay_prop,
        // fulamt_ownpay_amt, overlmt_amt, preselfpay_amt, inscp_scp_amt, chrgitm_lv, med_chrgitm_type}]}.
        // Priced from the catalogue: 甲类(01) fully covered, 乙类(02) 10% paid first by the person, other levels own
        // expense; the price above the catalogue price is over the limit. A batch with a bad item records nothing.
        JObject FeeUpload(JObject env, JObject input)
        {
            JArray feedetail = input["feedetail"] as JArray;
            if (feedetail == null || feedetail.Count == 0)
                throw new Exception("入参feedetail不能为空");
            JArray result = new JArray();
            List<KeyValuePair<JObject, JObject>> recorded = new List<KeyValuePair<JObject, JObject>>();
            foreach (JObject fee in feedetail)
            {
                JObject visit = Visit(Required(fee, "mdtrt_id"));
                string sn = Required(fee, "feedetl_sn");
                foreach (JObject f in visit["fees"] as JArray ?? new JArray())
                    if ((string)f["feedetl_sn"] == sn) throw new Exception("费用明细流水号" + sn + "已上传");
                string code = Required(fee, "med_list_codg");
                JObject item = null;
                foreach (JObject c in catalogue)
                    if ((string)c["hilist_code"] == code) item = c;
                if (item == null)
                    throw new Exception("医保目录编码" + code + "不存在");
                decimal pric = (decimal)fee["pric"], cnt = (decimal)fee["cnt"], amt = (decimal)fee["det_item_fee_sumamt"];
                if (Math.Round(pric * cnt, 2) != amt)
                    throw new Exception("费用明细流水号" + sn + "的金额" + amt + "不等于单价×数量");
                string lv = (string)item["chrgitm_lv"];
                decimal uplmt = (decimal)item["pric"];
                decimal prop = lv == "01" ? 0m : lv == "02" ? 0.1m : 1m;
                decimal fulamt = prop == 1m ? amt : 0m;
                decimal overlmt = prop < 1m && pric > uplmt ? Math.Round((pric - uplmt) * cnt, 2) : 0m;
                decimal preself = prop < 1m ? Math.Round((amt - overlmt) * prop, 2) : 0m;

                JObject r = new JObject();
                r["feedetl_sn"] = sn;
                r["det_item_fee_sumamt"] = amt;
                r["cnt"] = cnt;
                r["pric"] = pric;
                r["pric_uplmt_amt"] = uplmt;
                r["selfpay_prop"] = prop;
                r["fulamt_ownpay_amt"] = fulamt;
                r["overlmt_amt"] = overlmt;
                r["preselfpay_amt"] = preself;
                r["inscp_scp_amt"] = amt - fulamt - overlmt - preself;
                r["chrgitm_lv"] = lv;
                r["med_chrgitm_type"] = item["med_chrgitm_type"];
                result.Add(r);
                JObject rec = (JObject)fee.DeepClone();
                rec.Merge(r);
                recorded.Add(new KeyValuePair<JObject, JObject>(visit, rec));
            }
            foreach (KeyValuePair<JObject, JObject> kv in recorded)
            {
                if (kv.Key["fees"] == null) kv.Key["fees"] = new JArray();
                ((JArray)kv.Key["fees"]).Add(kv.Value);
            }
            return new JObject { { "result", result } };
        }

        // 2205 门诊费用明细上传撤销: input {data:{mdtrt_id, chrg_bchno (0000 = all), psn_no}} -> no output.
        // Removes the visit's unsettled fees of that batch.
        JObject FeeCancel(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            JObject visit = Visit(Required(data, "mdtrt_id"));
            string bchno = Required(data, "chrg_bchno");
            int removed = 0;
            foreach (JObject fee in OpenFees(visit))
            {
                if (bchno == "0000" || (string)fee["chrg_bchno"] == bchno)
                {
                    fee.Remove();
                    removed++;
                }
            }
            if (removed == 0)
                throw new Exception("就诊" + visit["mdtrt_id"] + "没有可撤销的费用明细");
            return null;
        }

        // 2206 门诊预结算: input {data:{psn_no, mdtrt_cert_type, mdtrt_cert_no, med_type, medfee_sumamt, psn_setlway,
        // mdtrt_id, chrg_bchno, acct_used_flag, insutype}} -> output {setlinfo, setldetail}, computed, nothing recorded.
        JObject PreSettle(JObject env, JObject input)
        {
            return Settlement(input, false);
        }

        // 2207 门诊结算: as 2206, and records the settlement: setl_id on the visit and its fees, the account balance.
        JObject Settle(JObject env, JObject input)
        {
            return Settlement(input, true);
        }

        // The settlement of the visit's unsettled fees. medfee_sumamt must equal their sum. The pool fund pays 70%
        // (employees, 310) or 50% (residents) of the amount within the policy; the personal account (acct_used_flag
        // 1) pays the person's part up to its balance; the rest is cash.
        JObject Settlement(JObject input, bool record)
        {
            JObject data = input["data"] as JObject;
            JObject visit = Visit(Required(data, "mdtrt_id"));
            JObject p = Person((string)visit["psn_no"]);
            List<JObject> fees = OpenFees(visit);
            if (fees.Count == 0)
                throw new Exception("就诊" + visit["mdtrt_id"] + "没有待结算的费用明细");
            decimal sum = 0, fulamt = 0, overlmt = 0, preself = 0, inscp = 0;
            foreach (JObject fee in fees)
            {
                sum += (decimal)fee["det_item_fee_sumamt"];
                fulamt += (decimal)fee["fulamt_ownpay_amt"];
                overlmt += (decimal)fee["overlmt_amt"];
                preself += (decimal)fee["preselfpay_amt"];
                inscp += (decimal)fee["inscp_scp_amt"];
            }
            decimal sent = decimal.Parse(Required(data, "medfee_sumamt"), System.Globalization.CultureInfo.InvariantCulture);
            if (sent != sum)
                throw new Exception("医疗费总额" + sent + "与已上传费用明细合计" + sum + "不符");
            string insutype = (string)visit["insutype"] ?? (string)p["insutype"];
            decimal ratio = insutype == "310" ? 0.7m : 0.5m;
            decimal hifp = Math.Round(inscp * ratio, 2);
            decimal psnPart = sum - hifp;
            decimal balc = (decimal)p["balc"];
            decimal acct = (string)data["acct_used_flag"] == "1" ? Math.Min(balc, psnPart) : 0m;
            string setlId = record ? DateTime.Now.ToString("yyyyMMdd") + Interlocked.Increment(ref setlCounter).ToString("D8") : "";

            JObject setlinfo = new JObject();
            setlinfo["setl_id"] = setlId;
            setlinfo["mdtrt_id"] = visit["mdtrt_id"];
            foreach (string f in new[] { "psn_no", "psn_name", "psn_cert_type", "certno", "gend", "naty", "brdy", "psn_type", "cvlserv_flag" })
                setlinfo[f] = p[f];
            setlinfo["insutype"] = insutype;
            setlinfo["setl_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            setlinfo["mdtrt_cert_type"] = data["mdtrt_cert_type"];
            setlinfo["med_type"] = data["med_type"];
            setlinfo["medfee_sumamt"] = sum;
            setlinfo["fulamt_ownpay_amt"] = fulamt;
            setlinfo["overlmt_selfpay"] = overlmt;
            setlinfo["preselfpay_amt"] = preself;
            setlinfo["inscp_scp_amt"] = inscp;
            setlinfo["act_pay_dedc"] = 0m;
            setlinfo["hifp_pay"] = hifp;
            setlinfo["pool_prop_selfpay"] = 1m - ratio;
            setlinfo["fund_pay_sumamt"] = hifp;
            setlinfo["psn_part_amt"] = psnPart;
            setlinfo["acct_pay"] = acct;
            setlinfo["psn_cash_pay"] = psnPart - acct;
            setlinfo["hosp_part_amt"] = 0m;
            setlinfo["balc"] = balc - acct;
            setlinfo["clr_optins"] = p["insuplc_admdvs"];
            setlinfo["clr_way"] = "1";
            setlinfo["clr_type"] = "11";

            JObject detail = new JObject();
            detail["fund_pay_type"] = insutype == "310" ? "310100" : "390100";
            detail["fund_pay_type_name"] = insutype == "310" ? "职工基本医疗保险统筹基金" : "城乡居民基本医疗保险基金";
            detail["inscp_scp_amt"] = inscp;
            detail["crt_payb_lmt_amt"] = 0m;
            detail["fund_payamt"] = hifp;
            detail["setl_proc_info"] = "";

            if (record)
            {
                p["balc"] = balc - acct;
                foreach (JObject fee in fees)
                    fee["setl_id"] = setlId;
                visit["setl_id"] = setlId;
                visit["setlinfo"] = setlinfo.DeepClone();
                visit["setlinfo"]["vali_flag"] = "1";
            }
            return new JObject { { "setlinfo", setlinfo }, { "setldetail", new JArray(detail) } };
        }

        // 5201 就诊信息查询: input {psn_name, certno} -> output {mdtrtinfo:[…]}, the person's visits recorded here.
        JObject MdtrtQuery(JObject env, JObject input)
        {
            JObject p = PersonByCertno(Required(input, "certno"));
            JArray list = new JArray();
            foreach (JObject visit in visits.Values)
            {
                if ((string)visit["psn_no"] != (string)p["psn_no"]) continue;
                decimal sum = 0;
                foreach (JObject fee in visit["fees"] as JArray ?? new JArray())
                    sum += (decimal)fee["det_item_fee_sumamt"];
                JObject m = new JObject();
                foreach (string f in new[] { "mdtrt_id", "psn_no", "begntime", "ipt_otp_no", "dept_name", "dr_name" })
                    m[f] = visit[f];
                m["psn_name"] = p["psn_name"];
                m["med_type"] = visit.SelectToken("mdtrtinfo.med_type") ?? "";
                m["dise_codg"] = visit.SelectToken("mdtrtinfo.dise_codg") ?? "";
                m["dise_name"] = visit.SelectToken("mdtrtinfo.dise_name") ?? "";
                m["medfee_sumamt"] = sum;
                m["setl_id"] = visit["setl_id"] ?? "";
                list.Add(m);
            }
            return new JObject { { "mdtrtinfo", list } };
        }

        // 1301-1315 目录下载: input {data:{ver}} -> the first seed version after ver of the trade's catalogue, prepared as
        // a zip holding one txt (a line an entry, fields tab-separated: code, name, spec, dosform, prodentp_name, aprvno, ver)
        // -> output {file_qury_no, filename, dld_endtime, data_cnt}; 9102 then serves the file.
        JObject Directory(JObject env, JObject input)
        {
            string infno = (string)env["infno"];
            string ver = (string)input.SelectToken("data.ver") ?? "";
            JObject next = null;
            foreach (JObject v in seedData["directories"]?[infno] ?? new JArray())
            {
                if (string.CompareOrdinal((string)v["ver"], ver) > 0) { next = v; break; }
            }
            if (next == null)
                throw new Exception("版本" + ver + "之后没有新的目录版本");

            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (JArray row in next["rows"])
            {
                foreach (JToken field in row)
                    text.Append((string)field).Append('\t');
                text.Append((string)next["ver"]).Append('\n');
            }
            string name = infno + "_" + (string)next["ver"];
            string fileNo = DateTime.Now.ToString("yyyyMMddHHmmss") + Interlocked.Increment(ref counter).ToString("D6");
            using (MemoryStream ms = new MemoryStream())
            {
                using (var zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create, true))
                using (StreamWriter sw = new StreamWriter(zip.CreateEntry(name + ".txt").Open()))
                    sw.Write(text.ToString());
                files[fileNo] = ms.ToArray();
            }
            return new JObject { { "file_qury_no", fileNo }, { "filename", name + ".zip" },
                { "dld_endtime", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") }, { "data_cnt", ((JArray)next["rows"]).Count } };
        }

        // 9102 文件下载: input {fsDownloadIn:{file_qury_no, filename, fixmedins_code}}; a prepared file is answered with its
        // bytes (FileOf, before dispatch), so a request reaching here names none.
        JObject FileDownload(JObject env, JObject input)
        {
            throw new Exception("文件查询号" + (string)input.SelectToken("fsDownloadIn.file_qury_no") + "不存在");
        }

        /// <summary>The bytes of the prepared file a 9102 request asks for, or null for any other request.</summary>
        public byte[] FileOf(string body)
        {
            try
            {
                JObject env = JObject.Parse(body);
                byte[] file;
                if ((string)env["infno"] == "9102" && files.TryGetValue((string)env.SelectToken("input.fsDownloadIn.file_qury_no") ?? "", out file))
                    return file;
            }
            catch (JsonException) { }
            return null;
        }

        // 1901 字典表查询: input {data:{type, parentValue, admdvs, date, vali_flag}} -> output {list:[{type, parent_value,
        // value, label, sort, vali_flag}]} from the seed's dicts
        JObject Dictionary(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            string type = Required(data, "type");
            Required(data, "date");
            JArray values = seedData["dicts"]?[type] as JArray;
            if (values == null)
                throw new Exception("字典类型" + type + "不存在");
            JArray list = new JArray();
            for (int i = 0; i < values.Count; i++)
                list.Add(new JObject { { "type", type }, { "parent_value", "" }, { "value", values[i][0] }, { "label", values[i][1] }, { "sort", i + 1 }, { "vali_flag", "1" } });
            return new JObject { { "list", list } };
        }

        // 1304 民族药品目录查询: input {data:{med_list_codg, drug_prodname, updt_time, page_num, page_size, …}}
        JObject EthnicDrugs(JObject env, JObject input)
        {
            return Query(seedData["ethnicDrugs"], input["data"] as JObject, "med_list_codg", "drug_prodname");
        }

        // 1312 医保目录信息查询: input {data:{hilist_code, hilist_name, updt_time, page_num, page_size, …}} over the seed's
        // catalogue and catalogueHistory (begndate/enddate empty where the seed has none)
        JObject InsuDirectory(JObject env, JObject input)
        {
            JArray rows = new JArray();
            foreach (JToken source in new[] { catalogue, seedData["catalogueHistory"] ?? new JArray() })
            {
                foreach (JObject c in source)
                {
                    JObject row = (JObject)c.DeepClone();
                    foreach (string f in new[] { "begndate", "enddate" })
                        if (row[f] == null) row[f] = "";
                    rows.Add(row);
                }
            }
            return Query(rows, input["data"] as JObject, "hilist_code", "hilist_name");
        }

        // 1316 医疗目录与医保目录匹配信息查询: the catalogue's entries, each its own medical catalogue code
        JObject InsuMatches(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            JArray rows = new JArray();
            foreach (JObject c in catalogue)
                rows.Add(new JObject { { "med_list_codg", c["hilist_code"] }, { "hilist_code", c["hilist_code"] }, { "hilist_name", c["hilist_name"] },
                    { "list_type", c["list_type"] }, { "insu_admdvs", (string)data?["insu_admdvs"] ?? "" }, { "begndate", "" }, { "enddate", "" }, { "vali_flag", "1" } });
            return Query(rows, data, "hilist_code", null);
        }

        // 1317 医药机构目录匹配信息查询: the mappings recorded by 3301, filtered by med_list_codg
        JObject MedinsMatches(JObject env, JObject input)
        {
            JArray rows = new JArray();
            foreach (JObject u in uploads.Values)
                rows.Add(new JObject { { "fixmedins_code", u["fixmedins_code"] }, { "medins_list_codg", u["fixmedins_hilist_id"] }, { "medins_list_name", u["fixmedins_hilist_name"] },
                    { "list_type", u["list_type"] }, { "med_list_codg", u["med_list_codg"] }, { "begndate", u["begndate"] }, { "enddate", u["enddate"] }, { "vali_flag", "1" } });
            return Query(rows, input["data"] as JObject, "med_list_codg", null);
        }

        // 1318 医保目录限价信息查询 and 1319 医保目录先自付比例信息查询: the seed's rows for hilist_code
        JObject LimitPrices(JObject env, JObject input)
        {
            return Query(seedData["limitPrices"], input["data"] as JObject, "hilist_code", null);
        }

        JObject SelfpayProps(JObject env, JObject input)
        {
            return Query(seedData["selfpayProps"], input["data"] as JObject, "hilist_code", null);
        }

        // 1201 医药机构信息获取: input {medinsinfo:{fixmedins_type, fixmedins_name, fixmedins_code}} -> output {medinsinfo:[…]}
        JObject Medins(JObject env, JObject input)
        {
            JObject q = input["medinsinfo"] as JObject;
            JArray found = new JArray();
            foreach (JObject m in seedData["medins"] ?? new JArray())
                if (Like(m, q, "fixmedins_code", false) && Like(m, q, "fixmedins_name", true) && Like(m, q, "fixmedins_type", false))
                    found.Add(m.DeepClone());
            return new JObject { { "medinsinfo", found } };
        }

        // 3301 目录对照上传: input {data:[{fixmedins_hilist_id, fixmedins_hilist_name, list_type, med_list_codg, begndate, enddate, …}]}
        // (one object is taken too). All rows are checked first: each needs its ids and a med_list_codg the centre knows.
        JObject ContrastUpload(JObject env, JObject input)
        {
            JArray rows = input["data"] as JArray ?? new JArray(input["data"]);
            foreach (JObject r in rows)
            {
                Required(r, "fixmedins_hilist_id");
                Required(r, "list_type");
                string code = Required(r, "med_list_codg");
                if (!Known(code))
                    throw new Exception("医保目录编码" + code + "不存在");
            }
            foreach (JObject r in rows)
            {
                JObject record = (JObject)r.DeepClone();
                record["fixmedins_code"] = (string)env["fixmedins_code"];
                uploads[(string)env["fixmedins_code"] + "|" + (string)r["fixmedins_hilist_id"] + "|" + (string)r["list_type"]] = record;
            }
            return new JObject();
        }

        // 3302 目录对照撤销: input {data:{fixmedins_code, fixmedins_hilist_id, list_type, med_list_codg}}; only an uploaded mapping
        JObject ContrastCancel(JObject env, JObject input)
        {
            JObject data = input["data"] as JObject;
            string key = Required(data, "fixmedins_code") + "|" + Required(data, "fixmedins_hilist_id") + "|" + Required(data, "list_type");
            JObject record;
            if (!uploads.TryGetValue(key, out record) || (string)record["med_list_codg"] != (string)data["med_list_codg"])
                throw new Exception("目录" + (string)data["fixmedins_hilist_id"] + "没有已上传的对照" + (string)data["med_list_codg"]);
            uploads.Remove(key);
            return new JObject();
        }

        #endregion

        // The seed, for the catalogue trades and queries below.
        readonly JObject seedData;
        // Files prepared by the catalogue trades, by file_qury_no (9102 serves them).
        public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        // Mappings uploaded by 3301, by fixmedins_code|fixmedins_hilist_id|list_type.
        public readonly Dictionary<string, JObject> uploads = new Dictionary<string, JObject>();

        // True when the filter value of field in q is empty, or the row's value equals it (contains it when contains).
        static bool Like(JObject row, JObject q, string field, bool contains)
        {
            string value = q == null ? null : (string)q[field];
            if (string.IsNullOrEmpty(value)) return true;
            string v = (string)row[field] ?? "";
            return contains ? v.Contains(value) : v == value;
        }

        // One page (data.page_num, data.page_size) of the rows matching codeField exactly and nameField by part, and not
        // updated before data.updt_time -> {data, pageNum, pageSize, recordCounts, pages}
        static JObject Query(JToken source, JObject data, string codeField, string nameField)
        {
            int num = int.Parse(Required(data, "page_num"));
            int size = int.Parse(Required(data, "page_size"));
            if (num < 1 || size < 1)
                throw new Exception("page_num、page_size须大于0");
            string since = (string)data["updt_time"] ?? "";
            List<JToken> rows = new List<JToken>();
            foreach (JObject r in source ?? new JArray())
            {
                if (Like(r, data, codeField, false) && (nameField == null || Like(r, data, nameField, true))
                    && (r["updt_time"] == null || string.CompareOrdinal((string)r["updt_time"], since) >= 0))
                    rows.Add(r.DeepClone());
            }
            JArray page = new JArray();
            for (int i = (num - 1) * size; i < rows.Count && i < num * size; i++)
                page.Add(rows[i]);
            return new JObject { { "data", page }, { "pageNum", num }, { "pageSize", size }, { "recordCounts", rows.Count }, { "pages", (rows.Count + size - 1) / size } };
        }

        // True when code is in the seed's catalogue or in any catalogue file.
        bool Known(string code)
        {
            foreach (JObject c in catalogue)
                if ((string)c["hilist_code"] == code) return true;
            foreach (JProperty trade in ((JObject)seedData["directories"] ?? new JObject()).Properties())
                foreach (JObject v in trade.Value)
                    foreach (JArray row in v["rows"])
                        if ((string)row[0] == code) return true;
            return false;
        }
    }
}
