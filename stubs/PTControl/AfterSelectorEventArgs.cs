// Stand-in for PTControl.dll: the arguments of DBLookupCombox.AfterSelector.
using System;

namespace PTControl
{
    public delegate void AfterSelectorEventHandler(object sender, AfterSelectorEventArgs e);

    public class AfterSelectorEventArgs : EventArgs
    {
        public AfterSelectorEventArgs(object value) { Value = value; }

        // The chosen DataGridViewRow of the drop-down grid; its DataBoundItem is the DataRowView.
        public object Value { get; private set; }
    }
}
