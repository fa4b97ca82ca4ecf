// Stands in for the host's main window (ArcMap's frame): the main menu and toolbars with the registered
// commands and tools, a map panel that hands mouse and key events to the current tool, a dock panel for
// the dockable windows and a status bar.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class MainForm : Form
    {
        private readonly Host m_host;
        private readonly HostApplication m_application;
        private readonly MenuStrip m_menu = new MenuStrip();
        private readonly FlowLayoutPanel m_toolbars = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
        private readonly MapPanel m_map = new MapPanel { Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly TabControl m_dock = new TabControl { Dock = DockStyle.Right, Width = 360, Visible = false };
        private readonly StatusStrip m_status = new StatusStrip();
        private readonly ToolStripStatusLabel m_message = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripProgressBar m_progress = new ToolStripProgressBar { Visible = false };
        private readonly ToolStripStatusLabel m_tool = new ToolStripStatusLabel();
        private readonly Timer m_stateTimer = new Timer { Interval = 500 };
        private readonly Dictionary<HostCommandBar, ToolStrip> m_toolStrips = new Dictionary<HostCommandBar, ToolStrip>();
        private DisplayClass m_watchedScreen;

        public MainForm(Host host)
        {
            m_host = host;
            m_application = host.Application;
            Text = "ArcMap";
            Size = new Size(1200, 800);
            KeyPreview = false;

            m_status.Items.AddRange(new ToolStripItem[] { m_message, m_progress, m_tool });
            Controls.Add(m_map);
            Controls.Add(new Splitter { Dock = DockStyle.Right });
            Controls.Add(m_dock);
            Controls.Add(m_toolbars);
            Controls.Add(m_menu);
            Controls.Add(m_status);
            MainMenuStrip = m_menu;

            m_map.MouseDown += (s, e) => { m_map.Focus(); ToTool(t => t.OnMouseDown(Button(e.Button), Shift(), e.X, e.Y)); };
            // The current tool's Cursor is never read in this stub, so the map panel keeps its
            // default cursor, whereas ArcMap shows the cursor that the current tool returns.
            m_map.MouseMove += (s, e) => ToTool(t => t.OnMouseMove(Button(e.Button), Shift(), e.X, e.Y));
            m_map.MouseUp += (s, e) =>
            {
                ToTool(t => t.OnMouseUp(Button(e.Button), Shift(), e.X, e.Y));
                // The bool that OnContextMenu returns is ignored here: ArcMap shows its own
                // context menu when the tool returns false, while this stub shows none either way.
                if (e.Button == MouseButtons.Right) ToTool(t => t.OnContextMenu(e.X, e.Y));
            };
            m_map.DoubleClick += (s, e) => ToTool(t => t.OnDblClick());
            m_map.KeyDown += (s, e) => ToTool(t => t.OnKeyDown((int)e.KeyCode, Shift()));
            m_map.KeyUp += (s, e) => ToTool(t => t.OnKeyUp((int)e.KeyCode, Shift()));
            // Painting here never calls the current tool's Refresh, which ArcMap calls with the
            // device context whenever a screen display is redrawn, so a tool that draws its own
            // feedback there draws nothing in this window.
            m_map.Paint += (s, e) => PaintMap(e.Graphics);
            m_map.Resize += (s, e) => SizeDisplay();

            m_stateTimer.Tick += (s, e) =>
            {
                string caption = m_application.MxDocument.Title + " - " + m_application.Caption;
                if (Text != caption) Text = caption;
                UpdateToolbarStates();
                WatchFocusScreen();
            };
        }

        /// <summary>Builds the menus and toolbars from what the host registered and started, and follows its changes.</summary>
        public void BuildFromHost()
        {
            BuildMenu();
            foreach (HostCommandBar bar in m_application.HostCommandBars.Bars)
                WatchBar(bar);
            m_application.HostCommandBars.BarAdded += (s, bar) => WatchBar(bar);

            var statusBar = (HostStatusBar)m_application.StatusBar;
            statusBar.Changed += (s, e) => ShowStatus(statusBar);
            m_application.CurrentToolChanged += (s, e) => m_tool.Text = m_application.CurrentTool != null ? "Tool: " + m_application.CurrentTool.Caption : string.Empty;
            m_application.DockableWindowChanged += (s, window) => ShowDockableWindow(window);
            m_application.Refreshed += (s, e) => m_map.Invalidate();
            m_application.ShutdownRequested += (s, e) => BeginInvokeIfCreated(Close);
            ((HostAppDisplay)m_application.Display).Invalidated += OnScreenInvalidated;
            WatchFocusScreen();
            foreach (HostDockableWindow window in m_application.DockableWindows.Where(w => w.IsVisible()))
                ShowDockableWindow(window);

            ShowStatus(statusBar);
            m_message.Text = m_host.Problems.Count == 0
                ? "Started: " + m_application.Extensions.Count + " extension(s)"
                : m_host.Problems.Count + " problem(s) at start: see Extensions > Problems at start";
            m_stateTimer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window shuts the application down, unless the document is kept open.
            if (!m_application.IsShutDown) m_application.Shutdown();
            e.Cancel = !m_application.IsShutDown;
            if (!e.Cancel) m_stateTimer.Stop();
            base.OnFormClosing(e);
        }

        #region Menus

        private void BuildMenu()
        {
            m_menu.Items.Clear();
            foreach (HostCommandItem item in m_application.HostCommandBars.MenuBar.Items)
                m_menu.Items.Add(MenuItemOf(item));
            m_application.HostCommandBars.MenuBar.Changed += (s, e) => BeginInvokeIfCreated(BuildMenu);

            // What the host offers besides its main menu: every registered command by category, the
            // toolbars, the dockable windows and the extensions.
            var commands = new ToolStripMenuItem("Commands");
            foreach (IGrouping<string, HostCommandItem> category in m_application.HostCommandBars.RegisteredItems()
                .OrderBy(i => SafeCategory(i)).ThenBy(i => i.Caption).GroupBy(SafeCategory))
            {
                var categoryItem = new ToolStripMenuItem(category.Key.Length == 0 ? "(no category)" : category.Key);
                foreach (HostCommandItem item in category)
                    categoryItem.DropDownItems.Add(MenuItemOf(item));
                categoryItem.DropDownOpening += (s, e) => UpdateMenuStates(categoryItem.DropDownItems);
                commands.DropDownItems.Add(categoryItem);
            }
            m_menu.Items.Add(commands);

            var toolbars = new ToolStripMenuItem("Toolbars");
            toolbars.DropDownOpening += (s, e) =>
            {
                toolbars.DropDownItems.Clear();
                foreach (HostCommandBar bar in m_application.HostCommandBars.Bars.Where(b => b.BarType == esriCmdBarType.esriCmdBarTypeToolbar && b.Name != HostCommandBars.CommandsBarId))
                {
                    HostCommandBar current = bar;
                    var barItem = new ToolStripMenuItem(bar.Caption) { Checked = bar.Visible };
                    barItem.Click += (s2, e2) => current.Dock(current.Visible ? esriDockFlags.esriDockHide : esriDockFlags.esriDockShow);
                    toolbars.DropDownItems.Add(barItem);
                }
            };
            toolbars.DropDownItems.Add("(none)");
            m_menu.Items.Add(toolbars);

            // The registered menus, wherever they are placed.
            var menus = new ToolStripMenuItem("Menus");
            menus.DropDownOpening += (s, e) =>
            {
                menus.DropDownItems.Clear();
                foreach (HostCommandBar bar in m_application.HostCommandBars.Bars.Where(b => b.BarType == esriCmdBarType.esriCmdBarTypeMenu && b.ComClass != null))
                    menus.DropDownItems.Add(MenuItemOf(bar));
                if (menus.DropDownItems.Count == 0) menus.DropDownItems.Add("(none)");
            };
            menus.DropDownItems.Add("(none)");
            m_menu.Items.Add(menus);

            var windows = new ToolStripMenuItem("Dockable Windows");
            foreach (Guid clsid in ComponentCategories.ClassesOf(nameof(MxDockableWindows)))
            {
                ComClass comClass = m_host.Registrar.Find(clsid);
                if (comClass == null) continue;
                var windowItem = new ToolStripMenuItem(comClass.ProgId);
                windowItem.Click += (s, e) =>
                {
                    IDockableWindow window = m_application.GetDockableWindow(new UIDClass { Value = comClass.ClsidText });
                    var hostWindow = window as HostDockableWindow;
                    if (hostWindow == null) return;
                    window.Show(!window.IsVisible());
                    if (hostWindow.CreationError != null) ShowError("Creating " + comClass, hostWindow.CreationError);
                };
                windows.DropDownItems.Add(windowItem);
            }
            windows.DropDownOpening += (s, e) =>
            {
                foreach (ToolStripMenuItem windowItem in windows.DropDownItems.OfType<ToolStripMenuItem>())
                {
                    HostDockableWindow window = m_application.DockableWindows.FirstOrDefault(w => w.ComClass.ProgId == windowItem.Text);
                    windowItem.Checked = window != null && window.IsVisible();
                }
            };
            m_menu.Items.Add(windows);

            var extensions = new ToolStripMenuItem("Extensions");
            foreach (IExtension extension in m_application.Extensions)
            {
                IExtension current = extension;
                var extensionItem = new ToolStripMenuItem(SafeName(extension));
                extensionItem.Click += (s, e) =>
                {
                    var config = current as IExtensionConfig;
                    if (config == null) return;
                    try
                    {
                        config.State = config.State == esriExtensionState.esriESEnabled ? esriExtensionState.esriESDisabled : esriExtensionState.esriESEnabled;
                    }
                    catch (Exception ex)
                    {
                        ShowError("Switching " + SafeName(current), ex);
                    }
                };
                extensions.DropDownItems.Add(extensionItem);
            }
            var problems = new ToolStripMenuItem("Problems at start");
            problems.Click += (s, e) => MessageBox.Show(this,
                m_host.Problems.Count == 0 ? "None." : string.Join(Environment.NewLine + Environment.NewLine, m_host.Problems.Select(p => p + Environment.NewLine + p.Error)),
                "Problems at start");
            extensions.DropDownItems.Add(new ToolStripSeparator());
            extensions.DropDownItems.Add(problems);
            extensions.DropDownOpening += (s, e) =>
            {
                for (int i = 0; i < m_application.Extensions.Count; i++)
                {
                    var config = m_application.Extensions[i] as IExtensionConfig;
                    ((ToolStripMenuItem)extensions.DropDownItems[i]).Checked = config != null && SafeState(config) == esriExtensionState.esriESEnabled;
                }
            };
            m_menu.Items.Add(extensions);
        }

        private ToolStripItem MenuItemOf(HostCommandItem item)
        {
            var bar = item as HostCommandBar;
            var menuItem = new ToolStripMenuItem(item.Caption) { Tag = item };
            if (bar != null)
            {
                foreach (HostCommandItem inner in bar.Items)
                {
                    if (inner.Group && menuItem.DropDownItems.Count > 0) menuItem.DropDownItems.Add(new ToolStripSeparator());
                    menuItem.DropDownItems.Add(MenuItemOf(inner));
                }
                menuItem.DropDownOpening += (s, e) => UpdateMenuStates(menuItem.DropDownItems);
                return menuItem;
            }
            menuItem.Click += (s, e) => Click(item);
            return menuItem;
        }

        private void UpdateMenuStates(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem menuItem in items.OfType<ToolStripMenuItem>())
            {
                var item = menuItem.Tag as HostCommandItem;
                if (item == null || item is HostCommandBar) continue;
                ApplyState(menuItem, item);
            }
        }

        #endregion

        #region Toolbars

        private void WatchBar(HostCommandBar bar)
        {
            if (bar.BarType != esriCmdBarType.esriCmdBarTypeToolbar || bar.Name == HostCommandBars.CommandsBarId) return;
            bar.Changed += (s, e) => BeginInvokeIfCreated(() => ShowToolbar(bar));
            ShowToolbar(bar);
        }

        private void ShowToolbar(HostCommandBar bar)
        {
            ToolStrip strip;
            if (m_toolStrips.TryGetValue(bar, out strip))
            {
                m_toolbars.Controls.Remove(strip);
                strip.Dispose();
                m_toolStrips.Remove(bar);
            }
            if (!bar.Visible || bar.Count == 0) return;

            strip = new ToolStrip { Text = bar.Caption, Dock = DockStyle.None, AutoSize = true, GripStyle = ToolStripGripStyle.Hidden };
            strip.Items.Add(new ToolStripLabel(bar.Caption + ":") { ForeColor = SystemColors.GrayText });
            foreach (HostCommandItem item in bar.Items)
            {
                if (item.Group) strip.Items.Add(new ToolStripSeparator());
                if (item is HostCommandBar menu)
                {
                    var menuItem = (ToolStripMenuItem)MenuItemOf(menu);
                    var dropDown = new ToolStripDropDownButton(menu.Caption) { Tag = item };
                    var items = new ToolStripItem[menuItem.DropDownItems.Count];
                    menuItem.DropDownItems.CopyTo(items, 0);
                    menuItem.DropDownItems.Clear();
                    dropDown.DropDownItems.AddRange(items);
                    dropDown.DropDownOpening += (s, e) => UpdateMenuStates(dropDown.DropDownItems);
                    strip.Items.Add(dropDown);
                    continue;
                }
                ICommand command = item.Command;
                var control = command as IToolControl;
                Control hosted = null;
                if (control != null)
                {
                    try
                    {
                        // Control.FromHandle finds only windows that belong to WinForms controls
                        // of this process. A tool control whose hWnd is any other native window
                        // therefore gives null and is shown below as a plain button, where ArcMap
                        // hosts any window handle.
                        hosted = Control.FromHandle(new IntPtr(control.hWnd));
                    }
                    catch (Exception)
                    {
                        hosted = null;
                    }
                }
                if (hosted != null)
                {
                    strip.Items.Add(new ToolStripControlHost(hosted) { Tag = item });
                    continue;
                }
                HostCommandItem current = item;
                var button = new ToolStripButton(item.Caption) { Tag = item, ToolTipText = item.Tooltip };
                button.Click += (s, e) => Click(current);
                strip.Items.Add(button);
            }
            m_toolStrips[bar] = strip;
            m_toolbars.Controls.Add(strip);
        }

        private void UpdateToolbarStates()
        {
            foreach (ToolStrip strip in m_toolStrips.Values)
                foreach (ToolStripButton button in strip.Items.OfType<ToolStripButton>())
                    ApplyState(button, (HostCommandItem)button.Tag);
        }

        #endregion

        #region Commands and tools

        private void ApplyState(ToolStripItem target, HostCommandItem item)
        {
            if (item.BuiltIn) return; // the host's own commands are always there
            ICommand command = item.Command;
            if (command == null)
            {
                target.Enabled = false;
                return;
            }
            bool isCurrent = ReferenceEquals(m_application.CurrentTool, item);
            try
            {
                target.Enabled = command.Enabled;
                bool isChecked = command.Checked || isCurrent;
                if (target is ToolStripMenuItem menuItem) menuItem.Checked = isChecked;
                if (target is ToolStripButton button) button.Checked = isChecked;
            }
            catch (Exception)
            {
                target.Enabled = false;
            }
        }

        private void Click(HostCommandItem item)
        {
            ICommand command = item.Command;
            if (item.CreationError != null)
            {
                ShowError("Creating " + item.ComClass, item.CreationError);
                return;
            }
            if (command == null && item.ComClass != null) return;
            try
            {
                item.Execute();
            }
            catch (Exception e)
            {
                ShowError(item.Caption, e);
            }
        }

        private void ToTool(Action<ITool> action)
        {
            var tool = m_application.CurrentTool?.Command as ITool;
            if (tool == null) return;
            try
            {
                action(tool);
            }
            catch (Exception e)
            {
                ShowError(m_application.CurrentTool.Caption, e);
            }
        }

        /// <summary>The host's button code: 1 left, 2 right, 4 middle.</summary>
        private static int Button(MouseButtons buttons)
        {
            int button = 0;
            if ((buttons & MouseButtons.Left) != 0) button |= 1;
            if ((buttons & MouseButtons.Right) != 0) button |= 2;
            if ((buttons & MouseButtons.Middle) != 0) button |= 4;
            return button;
        }

        /// <summary>The host's shift code: 1 Shift, 2 Ctrl, 4 Alt.</summary>
        private static int Shift()
        {
            Keys keys = ModifierKeys;
            int shift = 0;
            if ((keys & Keys.Shift) != 0) shift |= 1;
            if ((keys & Keys.Control) != 0) shift |= 2;
            if ((keys & Keys.Alt) != 0) shift |= 4;
            return shift;
        }

        #endregion

        #region Map, dockable windows, status

        /// <summary>Gives the views of the document the map panel's size.</summary>
        private void SizeDisplay()
        {
            HostDocument document = m_application.MxDocument;
            var views = new List<IActiveView> { (IActiveView)document.PageLayout };
            for (int i = 0; i < document.Maps.Count; i++) views.Add((IActiveView)document.Maps.get_Item(i));
            foreach (IActiveView view in views)
            {
                var transformation = view?.ScreenDisplay?.DisplayTransformation as DisplayTransformationClass;
                if (transformation == null) continue;
                transformation.DeviceWidth = Math.Max(1, m_map.ClientSize.Width);
                transformation.DeviceHeight = Math.Max(1, m_map.ClientSize.Height);
            }
        }

        /// <summary>Follows the screen display of the view in focus: the panel repaints when it is drawn on.</summary>
        private void WatchFocusScreen()
        {
            var screen = ((HostAppDisplay)m_application.Display).FocusScreen as DisplayClass;
            if (screen == m_watchedScreen) return;
            if (m_watchedScreen != null) m_watchedScreen.Invalidated -= OnScreenInvalidated;
            m_watchedScreen = screen;
            if (screen != null) screen.Invalidated += OnScreenInvalidated;
            SizeDisplay();
            m_map.Invalidate();
        }

        private void OnScreenInvalidated(object sender, EventArgs e)
        {
            m_map.Invalidate();
        }

        /// <summary>Paints what was drawn on the focus screen (points, lines, areas) and names the view.</summary>
        private void PaintMap(Graphics graphics)
        {
            HostDocument document = m_application.MxDocument;
            IMap map = document.FocusMap;
            string view = document.ActiveView is IPageLayout ? "Layout" : "Map \"" + map.Name + "\", " + map.LayerCount + " layer(s)";
            graphics.DrawString(view + " - " + document.Title, Font, SystemBrushes.GrayText, 4, 4);

            var display = (HostAppDisplay)m_application.Display;
            var screen = display.FocusScreen as DisplayClass;
            using (var pen = new Pen(Color.SteelBlue, 2))
            {
                // The view as drawn, then what was drawn on the application display over it.
                if (screen != null && screen != display) Paint(graphics, pen, screen, screen);
                Paint(graphics, pen, display, display);
            }
        }

        private static void Paint(Graphics graphics, Pen pen, DisplayClass drawnOn, IDisplay transformed)
        {
            // Each geometry is drawn with the same steel-blue pen and the symbol it was drawn with
            // is ignored, whereas ArcMap renders it with that symbol.
            foreach (KeyValuePair<ISymbol, IGeometry> drawn in drawnOn.Drawn)
            {
                Point[] points = ScreenPoints(transformed.DisplayTransformation, drawn.Value);
                if (points.Length == 1) graphics.DrawEllipse(pen, points[0].X - 3, points[0].Y - 3, 6, 6);
                else if (points.Length > 1 && drawn.Value is IPolygon) graphics.DrawPolygon(pen, points);
                else if (points.Length > 1) graphics.DrawLines(pen, points);
            }
        }

        private static Point[] ScreenPoints(IDisplayTransformation transformation, IGeometry geometry)
        {
            var points = new List<IPoint>();
            if (geometry is IPoint point) points.Add(point);
            else if (geometry is IPointCollection collection)
                for (int i = 0; i < collection.PointCount; i++) points.Add(collection.get_Point(i));
            return points.Select(p =>
            {
                int x, y;
                transformation.FromMapPoint(p, out x, out y);
                return new Point(x, y);
            }).ToArray();
        }

        private void ShowDockableWindow(HostDockableWindow window)
        {
            TabPage page = m_dock.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == window);
            if (!window.IsVisible())
            {
                if (page != null)
                {
                    // The child window stays the definition's: it is taken out before the page goes.
                    page.Controls.Clear();
                    m_dock.TabPages.Remove(page);
                }
                m_dock.Visible = m_dock.TabPages.Count > 0;
                return;
            }
            if (page == null)
            {
                page = new TabPage(window.Caption) { Tag = window };
                Control child = window.ChildControl;
                if (child != null)
                {
                    child.Dock = DockStyle.Fill;
                    page.Controls.Add(child);
                }
                else
                {
                    page.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "The window gives no child window (ChildHWND)." });
                }
                m_dock.TabPages.Add(page);
            }
            page.Text = window.Caption;
            m_dock.SelectedTab = page;
            m_dock.Visible = true;
        }

        private void ShowStatus(HostStatusBar statusBar)
        {
            // Only pane 0 is shown, and an empty message leaves the previous text in place,
            // whereas ArcMap's status bar also shows its other panes and clears a pane set to an
            // empty message.
            string message = statusBar.get_Message(0);
            if (!string.IsNullOrEmpty(message)) m_message.Text = message;
            var progress = (HostStepProgressor)statusBar.ProgressBar;
            m_progress.Visible = statusBar.ProgressVisible;
            m_progress.Minimum = progress.MinRange;
            m_progress.Maximum = Math.Max(progress.MinRange, progress.MaxRange);
            m_progress.Value = Math.Max(m_progress.Minimum, Math.Min(m_progress.Maximum, progress.Position));
            m_status.Refresh();
        }

        #endregion

        private void ShowError(string what, Exception error)
        {
            MessageBox.Show(this, what + " threw:" + Environment.NewLine + error, "ArcMap", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void BeginInvokeIfCreated(Action action)
        {
            if (IsHandleCreated && !IsDisposed) BeginInvoke(action);
        }

        private static string SafeCategory(HostCommandItem item)
        {
            try
            {
                return item.Category ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static string SafeName(IExtension extension)
        {
            try
            {
                return extension.Name;
            }
            catch (Exception)
            {
                return extension.GetType().FullName;
            }
        }

        private static esriExtensionState SafeState(IExtensionConfig config)
        {
            try
            {
                return config.State;
            }
            catch (Exception)
            {
                return esriExtensionState.esriESUnavailable;
            }
        }

        /// <summary>The map panel: takes the focus and every key, so the current tool gets them.</summary>
        private sealed class MapPanel : Panel
        {
            public MapPanel()
            {
                SetStyle(ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
                TabStop = true;
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return true;
            }
        }
    }
}
