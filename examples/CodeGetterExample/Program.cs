// Example caller of the look-up dialog CodeGetter: its GetData handler fills dt with the rows
// whose name holds the keyword; the picked code and name are printed.
using System;
using System.Data;
using System.Windows.Forms;
using DordaVik.Forms.GetInsuCode;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        DataTable admdvs = new DataTable();
        admdvs.Columns.Add("Code");
        admdvs.Columns.Add("Name");
        admdvs.Rows.Add("441900", "东莞市");
        admdvs.Rows.Add("440100", "广州市");
        admdvs.Rows.Add("440300", "深圳市");
        admdvs.Rows.Add("440600", "佛山市");

        CodeGetter getter = new CodeGetter(args.Length > 0 ? args[0] : "");
        getter.GetData += obj =>
        {
            getter.dt = admdvs.Clone();
            foreach (DataRow r in admdvs.Rows)
                if (r["Name"].ToString().Contains((string)obj[0])) getter.dt.ImportRow(r);
        };
        if (getter.ShowDialog() == DialogResult.OK)
            Console.WriteLine(getter.code + " " + getter.name);
    }
}
