// Stands in for the IRIS platform's services: runs the sqlStr the client sends, or the named
// statement that codes.json declares for the code, against the SQLite file.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DordaVik.Stubs
{
    partial class Iris
    {
        readonly SqliteConnection conn;
        // code -> {name, sql}
        readonly Dictionary<string, JObject> codes = new Dictionary<string, JObject>();
        readonly object locker = new object();

        public Iris(string dir, string dbFile)
        {
            bool create = !File.Exists(dbFile);
            conn = new SqliteConnection("Data Source=" + dbFile);
            conn.Open();
            if (create)
            {
                Exec(File.ReadAllText(Path.Combine(dir, "schema.sql")));
                string seed = Path.Combine(dir, "seed.sql");
                if (File.Exists(seed))
                    Exec(File.ReadAllText(seed));
            }

            foreach (JProperty p in JObject.Parse(File.ReadAllText(Path.Combine(dir, "codes.json"))).Properties())
            {
                if (!p.Name.StartsWith("_"))
                    codes[p.Name] = (JObject)p.Value;
            }
        }

        public void Close()
        {
            lock (locker) conn.Close();
        }

        /// <summary>
        /// Runs one request; every failure (bad JSON, unknown code, SQL error) answers errorCode -1.
        /// pagination[0] gives named codes the fields a params element lacks (pageSize, currentPage); session is not used.
        /// </summary>
        public JObject Dispatch(string body)
        {
            lock (locker)
            {
                try
                {
                    JObject req = JObject.Parse(body);
                    string code = (string)req["code"];
                    if (string.IsNullOrEmpty(code))
                        throw new Exception("缺少交易代码code");
                    JArray pars = req["params"] as JArray ?? new JArray();
                    JObject served = Serve(code, pars); // Iris.Prescription.cs
                    if (served != null)
                        return served;

                    JObject first = pars.Count > 0 ? pars[0] as JObject : null;
                    if (first != null && first["sqlStr"] != null)
                        return Reply(0, "", RunSqlStr((string)first["sqlStr"]));

                    JObject def;
                    if (codes.TryGetValue(code, out def))
                        return Reply(0, "", Shape(def, RunNamed((string)def["sql"], pars, (req["pagination"] as JArray)?.First as JObject)));

                    throw new Exception("未知的交易代码:" + code);
                }
                catch (SqliteException ex)
                {
                    return Reply(-1, "SQL执行错误:" + ex.Message.Replace("\r\n", " "), null);
                }
                catch (Exception ex)
                {
                    return Reply(-1, ex.Message, null);
                }
            }
        }

        static JObject Reply(int errorCode, string errorMessage, JToken result)
        {
            JObject jo = new JObject();
            jo["errorCode"] = errorCode;
            jo["errorMessage"] = errorMessage;
            jo["result"] = result;
            return jo;
        }

        // sqlStr: SELECT -> {data:[rows]}, anything else -> {data:[], rows:n}
        JObject RunSqlStr(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
                throw new Exception("sqlStr不能为空");
            using (SqliteCommand cmd = new SqliteCommand(ToSqlite(sql), conn))
            using (SqliteDataReader rd = cmd.ExecuteReader())
            {
                JObject result = new JObject();
                result["data"] = rd.FieldCount > 0 ? ReadRows(rd) : new JArray();
                if (rd.FieldCount == 0)
                    result["rows"] = rd.RecordsAffected;
                return result;
            }
        }

        // Named code: the statement runs once per params element (once with no fields when params is
        // empty), in one transaction. SELECT -> {data:[rows of all runs]}, else {rows: total affected}.
        JObject RunNamed(string sql, JArray pars, JObject page)
        {
            List<JObject> items = new List<JObject>();
            foreach (JToken t in pars)
                items.Add(t as JObject ?? new JObject());
            if (items.Count == 0)
                items.Add(new JObject());

            List<string> names = new List<string>();
            foreach (Match m in Regex.Matches(sql, @"@(\w+)"))
            {
                if (!names.Contains(m.Groups[1].Value))
                    names.Add(m.Groups[1].Value);
            }

            JArray data = null;
            int rows = 0;
            using (SqliteTransaction tx = conn.BeginTransaction())
            {
                foreach (JObject item in items)
                {
                    using (SqliteCommand cmd = new SqliteCommand(sql, conn, tx))
                    {
                        foreach (string name in names)
                            cmd.Parameters.Add(new SqliteParameter("@" + name, ToDb(item.GetValue(name, StringComparison.OrdinalIgnoreCase) ?? page?.GetValue(name, StringComparison.OrdinalIgnoreCase))));
                        using (SqliteDataReader rd = cmd.ExecuteReader())
                        {
                            if (rd.FieldCount > 0)
                            {
                                if (data == null) data = new JArray();
                                foreach (JToken row in ReadRows(rd))
                                    data.Add(row);
                            }
                            else
                            {
                                rows += rd.RecordsAffected;
                            }
                        }
                    }
                }
                tx.Commit();
            }

            JObject result = new JObject();
            if (data != null)
                result["data"] = data;
            else
                result["rows"] = rows;
            return result;
        }

        // codes.json "shape": "row" -> the first row ({} when none); [totalKey, rowsKey] -> {totalKey: the first row's
        // totalKey column (0 when there are no rows), rowsKey: the rows without it}. Without shape the result stays.
        static JToken Shape(JObject def, JObject result)
        {
            JArray data = result["data"] as JArray;
            JToken shape = def["shape"];
            if (shape == null || data == null)
                return result;
            if (shape.Type == JTokenType.String)
                return data.Count > 0 ? data[0] : new JObject();
            string total = (string)shape[0];
            JObject paged = new JObject();
            paged[total] = data.Count > 0 ? data[0][total] : 0;
            foreach (JObject row in data)
                row.Remove(total);
            paged[(string)shape[1]] = data;
            return paged;
        }

        static JArray ReadRows(SqliteDataReader rd)
        {
            JArray rows = new JArray();
            while (rd.Read())
            {
                JObject row = new JObject();
                for (int i = 0; i < rd.FieldCount; i++)
                {
                    object v = rd.IsDBNull(i) ? null : rd.GetValue(i);
                    if (v is DateTime)
                        v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss");
                    row[rd.GetName(i)] = v == null ? JValue.CreateNull() : JToken.FromObject(v);
                }
                rows.Add(row);
            }
            return rows;
        }

        static object ToDb(JToken t)
        {
            if (t == null || t.Type == JTokenType.Null || t.Type == JTokenType.Undefined)
                return DBNull.Value;
            if (t is JValue)
                return ((JValue)t).Value;
            return t.ToString(Formatting.None); // objects and arrays go in as JSON text
        }

        // IRIS syntax SQLite lacks: "SELECT [DISTINCT] TOP n ..." -> "SELECT [DISTINCT] ... LIMIT n".
        static string ToSqlite(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (!m.Success)
                return sql;
            string rest = sql.Substring(m.Length).TrimEnd().TrimEnd(';');
            return "SELECT " + m.Groups[1].Value + rest + " LIMIT " + m.Groups[2].Value;
        }

        void Exec(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                cmd.ExecuteNonQuery();
        }
    }
}
