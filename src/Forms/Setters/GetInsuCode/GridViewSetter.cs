/*
 * Replaces any existing columns with two hand-defined ones, Code at 150 and Name at 300, with
 * automatic columns turned off.
 */
using DordaVik.FormSetter;

namespace DordaVik.Forms.Setters.GetInsuCode
{
    public class GridViewSetter: GridViewSetterBase
    {

        public void SetAdmdvsData(System.Windows.Forms.DataGridView dgv)
        {
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            AddDGVColumn(dgv, "编码", "Code", 150);
            AddDGVColumn(dgv, "名称", "Name", 300);
        }
    }
}
