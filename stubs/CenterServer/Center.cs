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
            stores = seed["stores"] as JArray ?? new JArray();

            trades = new Dictionary<string, Func<JObject, JObject, JObject>>
            {
                { "9001", SignIn },   // 签到
                { "2201", Register }, // 门诊挂号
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

        #endregion
    }
}
