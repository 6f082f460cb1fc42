using System;
using System.Linq;
using System.Windows.Forms;

namespace DordaVik.Tests
{
    /// <summary>
    /// Answers the program's dialogs from a test.
    /// </summary>
    static class Dialogs
    {
        // Acts on the first shown form of type T, from a timer of the dialog's own message loop.
        public static void Answer<T>(Action<T> act) where T : Form
        {
            Timer t = new Timer { Interval = 30 };
            t.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                t.Dispose();
                act(form);
            };
            t.Start();
        }

        public static C Find<C>(Control parent, Func<C, bool> match) where C : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is C cc && match(cc)) return cc;
                C inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }
    }
}
