// Stands in for the IRIS platform's services of the prescription-circulation window whose replies are not
// plain {data:[rows]}: HIS queries answered in result.rows, the 7101 input the platform builds from the HIS
// prescription (dllinput.params), the prescription sheet as a PDF (result.base64Str), the detail conversion,
// and the pre-check query answered with dataSingle. The SQL stays in codes.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json.Linq;

namespace DordaVik.Stubs
{
    partial class Iris
    {
        // The reply of a service code, or null when the code is served the plain way.
        JObject Serve(string code, JArray pars)
        {
            JObject first = pars.Count > 0 ? pars[0] as JObject : null;
            switch (code)
            {
                case "09010501": // HIS就诊信息
                case "09010502": // HIS处方费用明细
                case "09010504": // 医护人员
                    return Reply(0, "", new JObject { { "rows", Named(code, pars)["data"] } });
                case "09010503": // 7101 入参
                    JArray inputs = new JArray();
                    foreach (JToken row in Named(code, pars)["data"])
                        inputs.Add(JObject.Parse((string)row["dllinput"]));
                    JObject reply = Reply(0, "", null);
                    reply["dllinput"] = new JObject { { "params", inputs } };
                    return reply;
                case "09010505": // 处方笺PDF
                    JArray items = (JArray)Named(code, pars)["data"];
                    if (items.Count == 0)
                        return Reply(-1, "处方" + (string)first["prescNo"] + "不存在", null);
                    return Reply(0, "", new JObject { { "base64Str", Convert.ToBase64String(PrescriptionPdf((string)first["rptName"], items)) } });
                case "09010508": // 处方明细里医院审批标志为空的转为 null
                    JObject input = (JObject)first.DeepClone();
                    foreach (JObject detail in input["rxdrugdetail"] as JArray ?? new JArray())
                        if ((string)detail["hospApprFlag"] == "")
                            detail["hospApprFlag"] = JValue.CreateNull();
                    return Reply(0, "", input);
                case "09010101": // 预核验记录查询，另给第一行 dataSingle
                    if (first == null || first["sqlStr"] == null)
                        return null;
                    JObject result = RunSqlStr((string)first["sqlStr"]);
                    JArray rows = (JArray)result["data"];
                    result["dataSingle"] = rows.Count > 0 ? rows[0] : new JObject();
                    return Reply(0, "", result);
            }
            return null;
        }

        JObject Named(string code, JArray pars)
        {
            return RunNamed((string)codes[code]["sql"], pars, null);
        }

        // One A4 page: title, the visit and the drugs, in the STSong-Light font (not embedded).
        static byte[] PrescriptionPdf(string title, JArray items)
        {
            JObject h = (JObject)items[0];
            List<string> lines = new List<string>();
            lines.Add(title);
            lines.Add("处方号：" + h["PrescNo"] + "    开方时间：" + h["PrescTime"]);
            lines.Add("姓名：" + h["Name"] + "    性别：" + h["Gend"] + "    证件号码：" + h["CertNo"]);
            lines.Add("门诊号：" + h["AdmNo"] + "    科室：" + h["DeptName"] + "    诊断：" + h["DiagName"]);
            lines.Add("Rp：");
            int n = 0;
            foreach (JObject i in items)
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0}. {1} {2} ×{3}{4}  每次{5}{6} {7} {8} {9}天",
                    ++n, i["ItemName"], i["Spec"], (double)i["Qty"], i["Uom"], (double)i["SinDoscnt"], i["SinDosunt"], i["WayName"], i["FrquName"], i["Days"]));
            lines.Add("医师：" + h["DocName"] + "    审方药师：" + h["PharName"]);

            StringBuilder text = new StringBuilder("BT /F1 12 Tf 20 TL 50 790 Td\n");
            foreach (string line in lines)
            {
                text.Append('<');
                foreach (char c in line)
                    text.Append(((int)c).ToString("X4"));
                text.Append("> Tj T*\n");
            }
            text.Append("ET");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 5 0 R >> >> /Contents 4 0 R >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream",
                "<< /Type /Font /Subtype /Type0 /BaseFont /STSong-Light /Encoding /UniGB-UCS2-H /DescendantFonts [6 0 R] >>",
                "<< /Type /Font /Subtype /CIDFontType0 /BaseFont /STSong-Light /CIDSystemInfo << /Registry (Adobe) /Ordering (GB1) /Supplement 2 >> /FontDescriptor 7 0 R >>",
                "<< /Type /FontDescriptor /FontName /STSong-Light /Flags 6 /FontBBox [-25 -254 1000 880] /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 880 /StemV 93 >>"
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int k = 0; k < objects.Length; k++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(k + 1).Append(" 0 obj\n").Append(objects[k]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
