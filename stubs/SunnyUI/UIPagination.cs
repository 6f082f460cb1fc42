// Stand-in for the SunnyUI control library (Sunny.UI.dll): UIPagination, a pager that shows
// previous/next and numbered page buttons computed from TotalCount and PageSize.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIPagination : UserControl
    {
        // pagingSource is always null here; pageIndex is 1-based; count is PageSize.
        public delegate void OnPageChangeEventHandler(object sender, object pagingSource, int pageIndex, int count);

        // Raised when ActivePage changes, by a button or by code.
        public event OnPageChangeEventHandler PageChanged;

        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        private int totalCount;
        private int pageSize = 20;
        private int pagerCount = 7;
        private int activePage = 1;

        public UIPagination()
        {
            panel.Dock = DockStyle.Fill;
            panel.WrapContents = false;
            Controls.Add(panel);
            Rebuild();
        }

        public bool ShowJumpButton { get; set; }
        public bool ShowText { get; set; }
        public ToolStripStatusLabelBorderSides RectSides { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        // Setting TotalCount or PageSize only redraws the buttons; the active page is kept
        // (moved back to the last page if there are fewer now) and no event is raised.
        public int TotalCount
        {
            get { return totalCount; }
            set { totalCount = Math.Max(0, value); Rebuild(); }
        }

        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = Math.Max(1, value); Rebuild(); }
        }

        // Most numbered buttons shown at once.
        public int PagerCount
        {
            get { return pagerCount; }
            set { pagerCount = Math.Max(1, value); Rebuild(); }
        }

        public int PageCount
        {
            get { return Math.Max(1, (totalCount + pageSize - 1) / pageSize); }
        }

        // 1-based; kept between 1 and PageCount.
        public int ActivePage
        {
            get { return activePage; }
            set
            {
                int page = Math.Max(1, Math.Min(PageCount, value));
                if (page == activePage) return;
                activePage = page;
                Rebuild();
                PageChanged?.Invoke(this, null, activePage, pageSize);
            }
        }

        private void Rebuild()
        {
            if (activePage > PageCount) activePage = PageCount;
            int first = Math.Max(1, activePage - pagerCount / 2);
            int last = Math.Min(PageCount, first + pagerCount - 1);
            first = Math.Max(1, last - pagerCount + 1);

            panel.SuspendLayout();
            foreach (Control c in panel.Controls) c.Dispose();
            panel.Controls.Clear();
            AddButton("<", activePage - 1, activePage > 1, false);
            for (int p = first; p <= last; p++)
                AddButton(p.ToString(), p, true, p == activePage);
            AddButton(">", activePage + 1, activePage < PageCount, false);
            panel.ResumeLayout();
        }

        private void AddButton(string text, int page, bool enabled, bool active)
        {
            var b = new Button();
            b.Text = text;
            b.Tag = page;
            b.Enabled = enabled;
            b.AutoSize = true;
            b.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            b.MinimumSize = new Size(32, 0);
            b.Margin = new Padding(2);
            if (active)
            {
                b.BackColor = Color.FromArgb(80, 160, 255);
                b.ForeColor = Color.White;
            }
            b.Click += (s, e) => ActivePage = (int)((Button)s).Tag;
            panel.Controls.Add(b);
        }
    }
}
