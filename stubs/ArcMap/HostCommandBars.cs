// Stands in for the host's command bar collection (ArcMap's ICommandBars of the document): the main menu
// bar with its menus, the Tools toolbar, one bar per registered toolbar definition, and a hidden bar that
// holds every registered command placed on no toolbar.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class HostCommandBars : ICommandBars
    {
        /// <summary>The ProgID of the hidden bar that holds the commands placed on no toolbar.</summary>
        public const string CommandsBarId = "ArcMap.Commands";

        private readonly HostApplication m_application;
        private readonly List<HostCommandBar> m_bars = new List<HostCommandBar>();
        private readonly List<KeyValuePair<ComClass, Exception>> m_failures = new List<KeyValuePair<ComClass, Exception>>();

        public HostCommandBars(HostApplication application)
        {
            m_application = application;

            // The host's own main menu and its menus, and the Tools toolbar.
            MenuBar = AddBar("esriArcMapUI.MxMenuBar", "Main Menu", esriCmdBarType.esriCmdBarTypeMenu);
            foreach (var menu in new[]
            {
                new[] { "esriArcMapUI.MxFileMenu", "File" },
                new[] { "esriArcMapUI.MxEditMenu", "Edit" },
                new[] { "esriArcMapUI.MxViewMenu", "View" },
                new[] { "esriArcMapUI.MxInsertMenu", "Insert" },
                new[] { "esriArcMapUI.MxSelectionMenu", "Selection" },
                new[] { "esriArcMapUI.MxCustomizeMenu", "Customize" },
                new[] { "esriArcMapUI.MxWindowMenu", "Windows" },
                new[] { "esriArcMapUI.MxHelpMenu", "Help" },
            })
            {
                var bar = new HostCommandBar(application, menu[0], menu[1], esriCmdBarType.esriCmdBarTypeMenu) { Visible = true };
                MenuBar.Insert(bar, null);
            }
            AddFileCommands(FindBar("esriArcMapUI.MxFileMenu"));
            AddBar("esriArcMapUI.BrowseToolBar", "Tools", esriCmdBarType.esriCmdBarTypeToolbar);
            CommandsBar = new HostCommandBar(application, CommandsBarId, "Commands", esriCmdBarType.esriCmdBarTypeToolbar) { Visible = false };
            m_bars.Add(CommandsBar);
        }

        public HostCommandBar MenuBar { get; }

        /// <summary>The hidden bar holding the registered commands that no toolbar holds.</summary>
        public HostCommandBar CommandsBar { get; }

        public IList<HostCommandBar> Bars => m_bars.AsReadOnly();

        /// <summary>The registered toolbar and menu definitions whose creation threw, with what they threw.</summary>
        public IList<KeyValuePair<ComClass, Exception>> Failures => m_failures.AsReadOnly();

        /// <summary>Raised when a bar is added.</summary>
        public event EventHandler<HostCommandBar> BarAdded;

        /// <summary>
        /// Makes a bar of every registered toolbar definition (MxCommandBars) with its items, then places
        /// every registered command (MxCommands) that no bar holds on the hidden commands bar.
        /// </summary>
        public void LoadRegistered()
        {
            Registrar registrar = m_application.Registrar;
            var definitions = new List<KeyValuePair<ComClass, object>>();
            foreach (Guid clsid in ComponentCategories.ClassesOf(nameof(MxCommandBars)))
            {
                ComClass comClass = registrar.Find(clsid);
                if (comClass == null || m_bars.Any(b => b.ComClass == comClass)) continue;
                object definition;
                try
                {
                    definition = Activator.CreateInstance(comClass.Type);
                }
                catch (Exception e)
                {
                    m_failures.Add(new KeyValuePair<ComClass, Exception>(comClass, e.InnerException ?? e));
                    continue;
                }
                if (definition is IMenuDef menuDef)
                {
                    // A registered menu waits to be placed on a toolbar or menu; the window lists it under Menus.
                    var menu = new HostCommandBar(m_application, comClass.ProgId, SafeText(() => menuDef.Caption, comClass), esriCmdBarType.esriCmdBarTypeMenu, comClass)
                    {
                        Name = SafeText(() => menuDef.Name, comClass),
                        Visible = true
                    };
                    m_bars.Add(menu);
                    definitions.Add(new KeyValuePair<ComClass, object>(comClass, definition));
                }
                else if (definition is IToolBarDef)
                {
                    definitions.Add(new KeyValuePair<ComClass, object>(comClass, definition));
                }
            }

            // Menus first, so that toolbars and menus holding a menu find it filled.
            foreach (KeyValuePair<ComClass, object> entry in definitions.Where(d => d.Value is IMenuDef))
            {
                var menuDef = (IMenuDef)entry.Value;
                HostCommandBar menu = m_bars.First(b => b.ComClass == entry.Key);
                for (int i = 0; i < menuDef.ItemCount; i++)
                {
                    var itemDef = new HostItemDef();
                    menuDef.GetItemInfo(i, itemDef);
                    HostCommandItem item = ItemOf(itemDef);
                    if (item != null && item != menu) menu.Insert(item, null);
                }
            }

            foreach (KeyValuePair<ComClass, object> entry in definitions.Where(d => d.Value is IToolBarDef))
            {
                ComClass comClass = entry.Key;
                var definition = (IToolBarDef)entry.Value;
                var bar = new HostCommandBar(m_application, comClass.ProgId, SafeText(() => definition.Caption, comClass), esriCmdBarType.esriCmdBarTypeToolbar, comClass)
                {
                    Name = SafeText(() => definition.Name, comClass)
                };
                for (int i = 0; i < definition.ItemCount; i++)
                {
                    var itemDef = new HostItemDef();
                    definition.GetItemInfo(i, itemDef);
                    HostCommandItem item = ItemOf(itemDef);
                    if (item != null) bar.Insert(item, null);
                }
                // A toolbar the host hasn't seen before is shown.
                bar.Visible = true;
                m_bars.Add(bar);
                BarAdded?.Invoke(this, bar);
            }

            foreach (Guid clsid in ComponentCategories.ClassesOf(nameof(MxCommands)))
            {
                ComClass comClass = registrar.Find(clsid);
                if (comClass == null || !typeof(ICommand).IsAssignableFrom(comClass.Type)) continue;
                if (FindItem(comClass.ClsidText, false) != null) continue;
                CommandsBar.Insert(new HostCommandItem(m_application, comClass), null);
            }
        }

        /// <summary>Every placed item of a registered command, once each.</summary>
        public IEnumerable<HostCommandItem> RegisteredItems()
        {
            var seen = new HashSet<ComClass>();
            foreach (HostCommandItem item in AllItems(m_bars))
                if (item.ComClass != null && !(item is HostCommandBar) && seen.Add(item.ComClass))
                    yield return item;
        }

        public HostCommandBar FindBar(string identifier)
        {
            if (string.IsNullOrEmpty(identifier)) return null;
            return m_bars.FirstOrDefault(b => b.IsNamed(identifier))
                ?? AllItems(m_bars).OfType<HostCommandBar>().FirstOrDefault(b => b.IsNamed(identifier));
        }

        #region ICommandBars

        public int Count => m_bars.Count;

        /// <summary>
        /// Finds a bar or item by CLSID, ProgID or name. A registered command that no bar holds yet is
        /// placed on the hidden commands bar, unless noCreate.
        /// </summary>
        public ICommandItem Find(object identifier, bool noRecurse = false, bool noCreate = false)
        {
            string text = IdentifierText(identifier);
            HostCommandItem found = (HostCommandItem)FindBar(text) ?? FindItem(text, noRecurse);
            if (found != null || noCreate) return found;

            ComClass comClass = m_application.Registrar.Find(text);
            if (comClass == null || !typeof(ICommand).IsAssignableFrom(comClass.Type)) return null;
            var item = new HostCommandItem(m_application, comClass, (identifier as IUID)?.SubType ?? 0);
            CommandsBar.Insert(item, null);
            return item;
        }

        public ICommandBar Create(string Name, esriCmdBarType barType)
        {
            HostCommandBar bar = AddBar(Name, Name, barType);
            bar.Visible = true;
            BarAdded?.Invoke(this, bar);
            return bar;
        }

        public bool LargeIcons { get; set; }

        public bool ShowToolTips { get; set; } = true;

        public void HideAllToolbars()
        {
            foreach (HostCommandBar bar in m_bars.Where(b => b.BarType == esriCmdBarType.esriCmdBarTypeToolbar))
                bar.Dock(esriDockFlags.esriDockHide);
        }

        #endregion

        /// <summary>The text of a UID (its Value) or of a string identifier.</summary>
        public static string IdentifierText(object identifier)
        {
            var uid = identifier as IUID;
            return Convert.ToString(uid != null ? uid.Value : identifier);
        }

        private HostCommandItem FindItem(string identifier, bool noRecurse)
        {
            foreach (HostCommandBar bar in m_bars)
            {
                HostCommandItem item = bar.FindItem(identifier, noRecurse);
                if (item != null) return item;
            }
            return null;
        }

        /// <summary>The item a toolbar or menu definition names: a registered menu, or a registered command; null for a command of the host the stand-in doesn't have.</summary>
        private HostCommandItem ItemOf(HostItemDef itemDef)
        {
            HostCommandBar menu = m_bars.FirstOrDefault(b => b.BarType == esriCmdBarType.esriCmdBarTypeMenu && b.ComClass != null && b.ComClass.Matches(itemDef.ID));
            if (menu != null)
            {
                menu.Group = itemDef.Group;
                return menu;
            }
            ComClass itemClass = m_application.Registrar.Find(itemDef.ID);
            if (itemClass == null || !typeof(ICommand).IsAssignableFrom(itemClass.Type)) return null;
            return new HostCommandItem(m_application, itemClass, itemDef.SubType) { Group = itemDef.Group };
        }

        /// <summary>The host's own document commands: new, open, save, save as, exit.</summary>
        private void AddFileCommands(HostCommandBar fileMenu)
        {
            const string filter = "ArcMap documents (*.mxd)|*.mxd|All files (*.*)|*.*";
            fileMenu.Insert(new HostCommandItem(m_application, "esriArcMapUI.MxFileMenuItem.New", "New", () => m_application.NewDocument(false, null)), null);
            fileMenu.Insert(new HostCommandItem(m_application, "esriArcMapUI.MxFileMenuItem.Open", "Open...", () =>
            {
                using (var dialog = new OpenFileDialog { Filter = filter })
                    if (dialog.ShowDialog() == DialogResult.OK) m_application.OpenDocument(dialog.FileName);
            }), null);
            Action saveAs = () =>
            {
                using (var dialog = new SaveFileDialog { Filter = filter, FileName = m_application.MxDocument.Title })
                    if (dialog.ShowDialog() == DialogResult.OK) m_application.SaveDocument(dialog.FileName);
            };
            fileMenu.Insert(new HostCommandItem(m_application, "esriArcMapUI.MxFileMenuItem.Save", "Save", () =>
            {
                if (string.IsNullOrEmpty(m_application.MxDocument.Path)) saveAs();
                else m_application.SaveDocument(null);
            }), null);
            fileMenu.Insert(new HostCommandItem(m_application, "esriArcMapUI.MxFileMenuItem.SaveAs", "Save As...", saveAs), null);
            fileMenu.Insert(new HostCommandItem(m_application, "esriArcMapUI.MxFileMenuItem.Exit", "Exit", m_application.Shutdown) { Group = true }, null);
        }

        private HostCommandBar AddBar(string id, string caption, esriCmdBarType barType)
        {
            var bar = new HostCommandBar(m_application, id, caption, barType) { Visible = true };
            m_bars.Add(bar);
            return bar;
        }

        private static IEnumerable<HostCommandItem> AllItems(IEnumerable<HostCommandBar> bars)
        {
            foreach (HostCommandBar bar in bars)
                foreach (HostCommandItem item in bar.Items)
                {
                    yield return item;
                    if (item is HostCommandBar inner)
                        foreach (HostCommandItem innerItem in AllItems(new[] { inner }))
                            yield return innerItem;
                }
        }

        private static string SafeText(Func<string> text, ComClass comClass)
        {
            try
            {
                return text() ?? comClass.ProgId;
            }
            catch (Exception)
            {
                return comClass.ProgId;
            }
        }
    }

    /// <summary>What a toolbar definition tells of one of its items (IItemDef).</summary>
    public class HostItemDef : IItemDef
    {
        public bool Group { get; set; }
        public string ID { get; set; }
        public int SubType { get; set; }
    }
}
