/*
 * Sizes a form so the flow-layout panel on its selected tab shows exactly one cell, sized from a
 * first child control plus margins or a fixed 80x120. With more than one child the panel scrolls
 * and the window stays resizable; with one child the window size is fixed. Window, TabContainer
 * and MinClientWidth must be set before the resize call.
 */
namespace FOG.Project.Objects
{
    using System.Drawing;
    using System.Windows.Forms;

    class FogObjectInfoResizeToFitStrategy
    {
        public Form Window { get; set; }
        public TabControl TabContainer { get; set; }
        public int MinClientWidth { get; set; }

        public void ResizeToFitControlsOnCurrentTab()
        {
            TabPage currentTabPage = TabContainer.SelectedTab;
            // Only a tab holding exactly one control is handled, and that control is then cast to
            // FlowLayoutPanel.
            if (currentTabPage.Controls.Count != 1)
                return;

            Size defaultControlSize = GetDefaultControlSize(currentTabPage);

            var panel = (FlowLayoutPanel)currentTabPage.Controls[0];
            // Offsets are measured in screen coordinates between the window edges and the panel or
            // tab page.
            int panelLeftOffset = currentTabPage.PointToScreen(panel.Location).X - Window.Location.X;
            int panelRightOffset = Window.Right - TabContainer.RectangleToScreen(currentTabPage.Bounds).Right;
            // Several children means the panel will scroll, so room is kept for a vertical scroll
            // bar.
            if (panel.Controls.Count > 1)
                panelRightOffset += SystemInformation.VerticalScrollBarWidth;
            int panelTopOffset = currentTabPage.PointToScreen(panel.Location).Y - Window.Location.Y;
            int panelBottomOffset = Window.Bottom - TabContainer.RectangleToScreen(currentTabPage.Bounds).Bottom;

            var minimumSize = new Size(defaultControlSize.Width + panelLeftOffset + panelRightOffset + panel.Location.X + panel.Margin.Horizontal,
                defaultControlSize.Height + panelTopOffset + panelBottomOffset + panel.Location.Y + panel.Margin.Vertical);

            // Adds the window border to the client minimum, e.g. width 316 with client width 300
            // and MinClientWidth 200 gives 216.
            int minimumWindowWidth = MinClientWidth + (Window.Width - Window.ClientSize.Width);
            if (minimumSize.Width < minimumWindowWidth)
                minimumSize.Width = minimumWindowWidth;

            Window.MinimumSize = minimumSize;
            Window.SetBounds(0, 0, Window.MinimumSize.Width, Window.MinimumSize.Height, BoundsSpecified.Size);
            // Size.Empty removes the maximum; otherwise maximum equals minimum, which locks the
            // window size.
            Window.MaximumSize = panel.Controls.Count > 1 ? Size.Empty : Window.MinimumSize;
            Window.SizeGripStyle = panel.Controls.Count > 1 ? SizeGripStyle.Show : SizeGripStyle.Hide;

            panel.AutoScroll = panel.Controls.Count > 1;
            panel.Size = defaultControlSize;
        }

        private static readonly Size DEFAULT_CONTROL_SIZE = new Size(80, 120);

        private Size GetDefaultControlSize(TabPage tabPage)
        {
            Size defaultControlSize = GetControlSizeInTab(tabPage);
            // Falls back to the first tab's panel only when another tab is selected, then to the
            // fixed size.
            if (defaultControlSize.IsEmpty && TabContainer.SelectedIndex > 0)
                defaultControlSize = GetControlSizeInTab(TabContainer.TabPages[0]);
            if (defaultControlSize.IsEmpty)
                defaultControlSize = DEFAULT_CONTROL_SIZE;
            return defaultControlSize;
        }

        private Size GetControlSizeInTab(TabPage tabPage)
        {
            if (tabPage.Controls.Count != 1)
            {
                return Size.Empty;
            }

            var panel = (FlowLayoutPanel)tabPage.Controls[0];
            if (panel.Controls.Count == 0)
            {
                return Size.Empty;
            }

            Control control = panel.Controls[0];
            // A 100x50 control with margins of 3 on each side yields 106x56.
            return new Size(control.Size.Width + control.Margin.Horizontal,
                            control.Size.Height + control.Margin.Vertical);
        }
    }
}
