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
            seedData = seed;

            trades = new Dictionary<string, Func<JObject, JObject, JObject>>
            {
                { "9001", SignIn },   // 签到
                { "2201", Register }, // 门诊挂号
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
