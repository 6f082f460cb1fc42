using System.Windows.Forms;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
    }

    /// <summary>
    /// Mutable holder a callee fills in; Value stays null until assigned.
    /// </summary>
    public class OutParamWrapper
    {
        public string Value { get; set; }
    }
}
