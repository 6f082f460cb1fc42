using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.FormSetter;
using DordaVik.Business;

namespace DordaVik.FormSetter
{
    /// <summary>
    /// Shared helper for the grid setters. It only adds columns and never removes any.
    /// </summary>
    public class GridViewSetterBase
    {
        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="dgv">DataGridView</param>
        /// <param name="headerText">标题</param>
        /// <param name="dataPropertyName">绑定列名</param>
        /// <param name="width">宽</param>

        protected void AddDGVColumn(DataGridView dgv, string headerText, string dataPropertyName, int width = 120)
        {
            // Every column is a plain text box column, so values are shown as text whatever their
            // type in the data.
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = headerText;
            column.Width = width;
            column.DataPropertyName = dataPropertyName;
            // The name is set to the binding name, so callers can look a column up by its field
            // name. Adding the same field twice gives two columns with the same name.
            column.Name = dataPropertyName;

            dgv.Columns.Add(column);
        }

        /// <summary>
        /// 调整DataGridView列宽：各列保持设定的宽度，最后一列铺满余下的宽度
        /// </summary>
        public void DatagridviewColumnWidthAdaptation(DataGridView dgv)
        {
            if (dgv.Columns.Count > 0)
                dgv.Columns[dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
    }
}
