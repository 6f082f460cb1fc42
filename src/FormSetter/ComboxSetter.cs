/*
 * Fills Sunny.UI combo boxes from JSON service replies and reads back the selected row. Each fill
 * method fetches a JObject, takes the array at result.data, converts it to a DataTable and binds
 * it with fixed display and value column names. getCbxSelectedValue then reads a column of that
 * bound table at the selected index, so it works only on boxes whose DataSource is a DataTable.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.FormSetter;
using Sunny.UI;
using DordaVik.Business;

namespace DordaVik.FormSetter
{
    class ComboxSetter
    {
        InvokeHelper invoker = new InvokeHelper();
        HisIrisServices hIS = new HisIrisServices();
        MIIrisServices mIS = new MIIrisServices();

        /// <summary>
        /// 设置接口ComboBox的数据源
        /// </summary>
        /// <param name="cbx">ComboBox</param>

        public void setCbxInterfaceDataSource(UIComboBox cbx)
        {
            DataTable dt = new DataTable();
            JArray jaBaseData = new JArray();
            try
            {
                // A failed fetch or parse only shows the message, and jaBaseData stays the empty
                // array, so control falls through to the empty branch below.
                JObject jo = mIS.getInterface();
                jaBaseData = JArray.Parse(JsonHelper.getDestValue(jo, "result.data"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            if (jaBaseData.Count == 0)
            {
                DataTableSetter setTable = new DataTableSetter();
                dt = setTable.setDgvInterfaceDataTable();
            }
            else
            {
                // Json.NET builds the table's columns from the array's objects, so each element
                // needs InterfaceName and ID properties for the bindings below. AcceptChanges
                // marks the loaded rows as unchanged.
                dt = (DataTable)jaBaseData.ToObject(typeof(DataTable));
                dt.AcceptChanges();
                cbx.DataSource = dt;
                cbx.DisplayMember = "InterfaceName";
                cbx.ValueMember = "ID";
            }
        }

        /// <summary>
        /// 设置字段ComboBox的数据源
        /// </summary>
        /// <param name="cbx">ComboBox</param>

        public void setCbxDictionaryDataSource(string interfaceDr, string dicType, UIComboBox cbx)
        {
            InsuServices insu = new InsuServices();
            DataTable dt = new DataTable();
            JObject jo = insu.getSpecDictionary(interfaceDr, dicType);
            JArray jaBaseData = new JArray();
            // Unlike the interface fill, nothing here is caught, so a failed dictionary call or a
            // malformed result.data throws to the caller.
            jaBaseData = JArray.Parse(JsonHelper.getDestValue(jo, "result.data"));
            if (jaBaseData.Count == 0)
            {
                DataTableSetter setTable = new DataTableSetter();
                dt = setTable.setDgvInterfaceDataTable();
                // An empty dictionary empties the box, so no earlier entries stay.
                cbx.DataSource = dt;
            }
            else
            {
                dt = (DataTable)jaBaseData.ToObject(typeof(DataTable));
                dt.AcceptChanges();
                cbx.DataSource = dt;
                cbx.DisplayMember = "name";
                cbx.ValueMember = "code";
            }
        }

        /// <summary>
        /// 获取ComboBox的选择项
        /// </summary>
        /// <param name="cbx">ComboBox</param>

        public string getCbxSelectedValue(UIComboBox cbx,string selectedName)
        {
            try
            {
                DataTable dt = (DataTable)cbx.DataSource;
                // With nothing selected, SelectedIndex is -1, so Rows[-1] throws and the catch
                // returns an empty string. A missing DataSource or an unknown column name ends the
                // same way.
                int index = cbx.SelectedIndex;
                return dt.Rows[index][selectedName].ToString();
            }
            catch (Exception)
            {
                return "";
            } 
        }
    }
}
