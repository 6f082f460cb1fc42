/*
 * Builds an empty, schema-only DataTable of interface settings that ComboxSetter uses when a
 * service returns no rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.FormSetter;

namespace DordaVik.FormSetter
{
    class DataTableSetter
    {
        public DataTable setDgvInterfaceDataTable()
        {
            // All ten columns are strings and no rows are added, so a caller that binds this table
            // gets the column layout with zero items. There is an InterfaceID column but no ID
            // column.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("HospitalDr", typeof(String)));
            dt.Columns.Add(new DataColumn("InterfaceID", typeof(String)));
            dt.Columns.Add(new DataColumn("InterfaceName", typeof(String)));
            dt.Columns.Add(new DataColumn("HospitalNO", typeof(String)));
            dt.Columns.Add(new DataColumn("HospitalLevel", typeof(String)));
            dt.Columns.Add(new DataColumn("CenterURL", typeof(String)));
            dt.Columns.Add(new DataColumn("CenterURL2", typeof(String)));
            dt.Columns.Add(new DataColumn("DLLName", typeof(String)));
            dt.Columns.Add(new DataColumn("AreaCode", typeof(String)));
            dt.Columns.Add(new DataColumn("UseFlag", typeof(String)));
            return dt;
        }
    }
}
