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
    class Center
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

            trades = new Dictionary<string, Func<JObject, JObject, JObject>>
            {
                { "9001", SignIn },   // 签到
                { "2201", Register }, // 门诊挂号
                { "2303", IPPreSettle },    // 住院预结算
                { "2402", IPExit },         // 出院办理
                { "2304", IPSettle },       // 住院结算
                { "2305", IPSettleCancel }, // 住院结算撤销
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
    }
}
