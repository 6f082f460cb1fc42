// Stand-in for the SunnyUI control library (Sunny.UI.dll): UIRadioButtonGroup, a group box
// that shows its Items as radio buttons in ColumnCount columns.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIRadioButtonGroup : GroupBox
    {
        public delegate void OnValueChanged(object sender, int index, string text);

        // Raised when SelectedIndex changes, by a click or by code.
        public event OnValueChanged ValueChanged;

        private int columnCount = 1;
        private Size itemSize = new Size(150, 35);
        private int selectedIndex = -1;
        private bool updating;

        public UIRadioButtonGroup()
        {
            Items = new ItemCollection(this);
        }

        public ItemCollection Items { get; private set; }
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        public int ColumnCount
        {
            get { return columnCount; }
            set { columnCount = Math.Max(1, value); Rebuild(); }
        }

        public Size ItemSize
        {
            get { return itemSize; }
            set { itemSize = value; Rebuild(); }
        }

        // -1 when nothing is selected.
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                int index = value >= 0 && value < Items.Count ? value : -1;
                if (index == selectedIndex) return;
                selectedIndex = index;
                updating = true;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == index;
                updating = false;
                ValueChanged?.Invoke(this, index, index < 0 ? "" : Items[index].ToString());
            }
        }

        // Items start below the title, which Padding.Top makes room for (as the designer sets it).
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle area = new Rectangle(Padding.Left + 8, Padding.Top > 0 ? Padding.Top : FontHeight + 4, 0, 0);
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Bounds = new Rectangle(
                    area.Left + (i % columnCount) * itemSize.Width,
                    area.Top + (i / columnCount) * itemSize.Height,
                    itemSize.Width, itemSize.Height);
            }
        }

        private void Rebuild()
        {
            if (selectedIndex >= Items.Count) selectedIndex = -1;
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            for (int i = 0; i < Items.Count; i++)
            {
                var rb = new RadioButton();
                rb.Text = Items[i].ToString();
                rb.Tag = i;
                rb.Checked = i == selectedIndex;
                rb.CheckedChanged += (s, e) =>
                {
                    var b = (RadioButton)s;
                    if (!updating && b.Checked) SelectedIndex = (int)b.Tag;
                };
                Controls.Add(rb);
            }
            ResumeLayout(true);
        }

        // The item list; every change redraws the buttons.
        public class ItemCollection : Collection<object>
        {
            private readonly UIRadioButtonGroup owner;

            internal ItemCollection(UIRadioButtonGroup owner) { this.owner = owner; }

            public void AddRange(object[] items)
            {
                foreach (object item in items) Items.Add(item);
                owner.Rebuild();
            }

            protected override void InsertItem(int index, object item) { base.InsertItem(index, item); owner.Rebuild(); }
            protected override void SetItem(int index, object item) { base.SetItem(index, item); owner.Rebuild(); }
            protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Rebuild(); }
            protected override void ClearItems() { base.ClearItems(); owner.Rebuild(); }
        }
    }
}
