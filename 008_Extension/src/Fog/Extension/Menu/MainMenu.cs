/*
 * Puts one drop-down button, labelled with the application name, on a tool strip and shows a
 * context menu beneath it built from the current project's menu definition. IsEnabled enables the
 * strip only when a project with a menu is open. It also rebuilds the context menu whenever the
 * stored project path shows that the project changed. Opening the drop-down refreshes each item's
 * state, and clicking an item runs it. Built items keep their menu definition item in Tag, which
 * the refresh and click paths read back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.Menu
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C8717CC4-AF7C-444e-A293-829E2A071706")]
    [ProgId("FOG.Extension.Menu")]
    [ComVisible(true)]
    public sealed class MainMenu : FogMxMenuControl
    {
        /// <summary>
        /// Key passed to every GetMenu lookup in this class, so builds, refreshes and clicks all
        /// read the same menu.
        /// </summary>
        private const string MENU_NAME = "";

        #region Fields

        /// <summary>
        /// Holds the items built from the project's menu; this, not the drop-down button's own item
        /// list, is what the user sees when the button opens.
        /// </summary>
        private ContextMenu m_contextMenu;
        /// <summary>
        /// Project path the context menu was last built for, or null when no project was open at
        /// the last rebuild; comparing it with the current path is how IsEnabled detects a project
        /// switch.
        /// </summary>
        private string m_projectPath;

        #endregion

        #region Constructor
        public MainMenu()
        {
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOG_MainMenu";
            try
            {
                // m_toolStrip and m_dropDownButton are not declared in this class, so they come
                // from the base; layout stays suspended until the button has been added.
                m_toolStrip = new ToolStrip();
                m_toolStrip.SuspendLayout();
                m_toolStrip.RenderMode = ToolStripRenderMode.System;
                m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
                m_toolStrip.Location = new System.Drawing.Point(0, 0);
                m_toolStrip.Visible = true;
                m_toolStrip.Stretch = true;

                m_dropDownButton = new ToolStripDropDownButton();
                m_dropDownButton.Text = FOG.Project.ApplicationManagement.AbstractApplicationDescription.ApplicationName;
                // The button is sized from the rendered caption: a name measuring 100 pixels in
                // the menu font gives a 118 by 22 button inside a 120 by 25 strip.
                int itemWidth = TextRenderer.MeasureText(m_dropDownButton.Text, SystemInformation.MenuFont).Width;

                m_dropDownButton.Size = new Size(itemWidth + 18, 22);
                m_dropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                m_toolStrip.Size = new Size(itemWidth + 20, 25);


                m_dropDownButton.DropDownOpening += new EventHandler(OnDropDownOpening);

                m_toolStrip.Items.Add(m_dropDownButton);

                m_toolStrip.ResumeLayout(false);
                m_toolStrip.PerformLayout();

                m_contextMenu = new ContextMenu();
            }
            catch (Exception)
            { } 
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.MAIN_MENU);
        } 
        #endregion

        #region Overrides
        protected override bool IsEnabled()
        {
            try
            {
                // The strip is disabled when no project is open or the project has no menu, yet
                // the method still returns true below.
                m_toolStrip.Enabled = CurrentProject != null && CurrentProject.Structure.GetMenu(MENU_NAME) != null;

                // Rebuild when a project was opened, closed, or replaced by one with a different
                // path; e.g. with m_projectPath holding project A's path and project B now
                // current, the third clause holds and B's menu replaces A's items.
                if ((CurrentProject != null && m_projectPath == null) ||
                    (CurrentProject == null && m_projectPath != null) ||
                    (CurrentProject != null && m_projectPath != null && m_projectPath != CurrentProject.ProjectPath))
                {
                    // Clearing first keeps the previous project's items from piling up, and leaves
                    // the menu empty when the new project has no menu.
                    m_contextMenu.MenuItems.Clear();
                    if (CurrentProject != null)
                    {
                        // The path is recorded even when the project has no menu, so the rebuild
                        // is not repeated on every call until the project changes.
                        m_projectPath = CurrentProject.ProjectPath;
                        if (CurrentProject.Structure.GetMenu(MENU_NAME) != null)
                        {
                            this.AddMenuItems(CurrentProject.Structure.GetMenu(MENU_NAME).Items, m_contextMenu.MenuItems);
                        }
                    }
                    else
                    {
                        m_projectPath = null;
                    }
                }
                // True means only that no exception occurred; whether the menu can be used is
                // carried by m_toolStrip.Enabled.
                return true;
            }
            catch (Exception)
            { }
            return false;
        } 
        #endregion

        #region Private methods

        /// <summary>
        /// Recursively turns menu definition items into ToolStrip items, adding each item to
        /// collection before filling its drop-down with the item's children.
        /// </summary>
        private void AddMenuItems(IList<IFOGMenuItem> items, ToolStripItemCollection collection)
        {
            if (items != null)
            {
                foreach (IFOGMenuItem item in items)
                {
                    ToolStripItem menuItem = null;
                    if (item.IsSeparator)
                    {
                        menuItem = new ToolStripSeparator();
                    }
                    else
                    {
                        menuItem = new ToolStripMenuItem();
                        if (item is IFOGMenuSimpleItem)
                        {
                            menuItem.Text = ((IFOGMenuSimpleItem)item).Title;
                            menuItem.Image = (Image)((IFOGMenuSimpleItem)item).Bitmap;
                        }
                        else if (item is IFOGMenuCommandItem)
                        {
                            // Command items are resolved by GUID through the framework; if no
                            // command is found, the item is still added, with no text or image.
                            ICommandItem ci = Context.GetCommandItem(((IFOGMenuCommandItem)item).GUID);
                            if (ci != null && ci.Command != null)
                            {
                                menuItem.Text = ci.Command.Caption;
                                try
                                {
                                    // The command's Bitmap value is treated as a bitmap handle; a
                                    // failed conversion is swallowed, so the item keeps its
                                    // caption without an image.
                                    Bitmap image = System.Drawing.Image.FromHbitmap(new IntPtr(ci.Command.Bitmap));
                                    image.MakeTransparent();
                                    menuItem.Image = (Image)image;
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        // Tag links the visual item back to its definition item; UpdateMenuItems
                        // and OnItemClick read it.
                        menuItem.Tag = item;
                        menuItem.Click += new EventHandler(OnItemClick);
                        collection.Add(menuItem);
                        // Every ToolStripMenuItem is a ToolStripDropDownItem, so each
                        // non-separator item recurses into its children as an IFOGMenuParentItem.
                        if (menuItem is ToolStripDropDownItem)
                        {
                            this.AddMenuItems(((IFOGMenuParentItem)item).Items, ((ToolStripDropDownItem)menuItem).DropDownItems);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same build as the ToolStrip overload, but for classic MenuItem objects and without
        /// images; IsEnabled uses this overload to fill m_contextMenu.
        /// </summary>
        private void AddMenuItems(IList<IFOGMenuItem> items, System.Windows.Forms.Menu.MenuItemCollection collection)
        {
            if (items != null)
            {
                foreach (IFOGMenuItem item in items)
                {
                    MenuItem menuItem = null;
                    if (item.IsSeparator)
                    {
                        // A MenuItem whose text is a single hyphen is drawn by Windows Forms as a
                        // separator line; separators get no Tag, handler or children.
                        menuItem = new MenuItem("-");
                    }
                    else
                    {
                        menuItem = new MenuItem();
                        if (item is IFOGMenuSimpleItem)
                        {
                            menuItem.Text = ((IFOGMenuSimpleItem)item).Title;
                        }
                        else if (item is IFOGMenuCommandItem)
                        {
                            ICommandItem ci = Context.GetCommandItem(((IFOGMenuCommandItem)item).GUID);
                            if (ci != null && ci.Command != null)
                            {
                                menuItem.Text = ci.Command.Caption;
                            }
                        }

                        menuItem.Tag = item;
                        menuItem.Click += new EventHandler(OnItemClick);

                        collection.Add(menuItem);
                        this.AddMenuItems(((IFOGMenuParentItem)item).Items, menuItem.MenuItems);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the built ToolStrip items and refreshes enabled, visible and checked state from
        /// the current project's menu; does nothing when there is no project or no menu.
        /// </summary>
        private void UpdateMenuItems(ToolStripItemCollection collection)
        {
            if (CurrentProject != null && CurrentProject.Structure.GetMenu(MENU_NAME) != null)
            {
                IFOGMenu menu = CurrentProject.Structure.GetMenu(MENU_NAME);
                foreach (ToolStripItem item in collection)
                {
                    if (item.Tag != null)
                    {
                        IFOGMenuItem fogMenuItem = (IFOGMenuItem)item.Tag;

                        if (fogMenuItem.IsSeparator)
                        {
                            item.Visible = menu.Visible(fogMenuItem);
                        }
                        else if (fogMenuItem is IFOGMenuSimpleItem)
                        {
                            item.Enabled = menu.Enabled(fogMenuItem);
                            item.Visible = menu.Visible(fogMenuItem);
                            if (item is ToolStripMenuItem)
                            {
                                ((ToolStripMenuItem)item).Checked = menu.Checked(fogMenuItem);
                            }
                        }
                        else if (fogMenuItem is IFOGMenuCommandItem)
                        {
                            // Command items take enabled and checked from the linked command,
                            // falling back to disabled and unchecked when it is null, while
                            // visibility still comes from the menu definition.
                            IFOGMenuCommandItem ci = (IFOGMenuCommandItem)fogMenuItem;
                            ICommand command = ci.Command;
                            item.Enabled = command != null && command.Enabled;
                            item.Visible = menu.Visible(fogMenuItem);
                            if (item is ToolStripMenuItem)
                            {
                                ((ToolStripMenuItem)item).Checked = command != null && command.Checked;
                            }
                        }
                        if (item is ToolStripDropDownItem)
                        {
                            UpdateMenuItems(((ToolStripDropDownItem)item).DropDownItems);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart for the classic MenuItem tree in m_contextMenu, run each time the drop-down
        /// opens; only tagged items are refreshed and descended into.
        /// </summary>
        private void UpdateMenuItems(System.Windows.Forms.Menu.MenuItemCollection collection)
        {
            if (CurrentProject != null && CurrentProject.Structure.GetMenu(MENU_NAME) != null)
            {
                IFOGMenu menu = CurrentProject.Structure.GetMenu(MENU_NAME);
                foreach (MenuItem item in collection)
                {
                    if (item.Tag != null)
                    {
                        IFOGMenuItem fogMenuItem = (IFOGMenuItem)item.Tag;

                        if (fogMenuItem.IsSeparator)
                        {
                            item.Visible = menu.Visible(fogMenuItem);
                        }
                        else if (fogMenuItem is IFOGMenuSimpleItem)
                        {
                            item.Enabled = menu.Enabled(fogMenuItem);
                            item.Visible = menu.Visible(fogMenuItem);
                            if ((item is MenuItem))
                            {
                                item.Checked = menu.Checked(fogMenuItem);
                            }
                        }
                        else if (fogMenuItem is IFOGMenuCommandItem)
                        {
                            IFOGMenuCommandItem ci = (IFOGMenuCommandItem)fogMenuItem;
                            ICommand command = ci.Command;
                            item.Enabled = command != null && command.Enabled;
                            item.Visible = menu.Visible(fogMenuItem);
                            if ((item is MenuItem))
                            {
                                item.Checked = command != null && command.Checked;
                            }
                        }
                        UpdateMenuItems(item.MenuItems);
                    }
                }
            }
        } 
        #endregion

        #region Evens handling

        /// <summary>
        /// Handles clicks from both item kinds by reading the definition item from Tag; every
        /// exception is swallowed, so a failed action shows no message.
        /// </summary>
        private void OnItemClick(object sender, EventArgs e)
        {
            try
            {
                // Calling IsEnabled here also rebuilds the menu if the project changed since its
                // last call.
                if (IsEnabled())
                {
                    IFOGMenuItem mi = null;
                    if (sender is ToolStripItem)
                    {
                        mi = (IFOGMenuItem)((ToolStripItem)sender).Tag;
                    }
                    else if (sender is MenuItem)
                    {
                        mi = (IFOGMenuItem)((MenuItem)sender).Tag;
                    }
                    if (mi != null && !mi.IsSeparator)
                    {
                        if (mi is IFOGMenuSimpleItem)
                        {
                            CurrentProject.Structure.GetMenu(MENU_NAME).Execute(mi);
                        }
                        else if (mi is IFOGMenuCommandItem)
                        {
                            // Command items are looked up again by GUID at click time; nothing
                            // happens if the lookup returns null.
                            ICommandItem ci = Context.GetCommandItem(((IFOGMenuCommandItem)mi).GUID);
                            if (ci != null)
                            {
                                ci.Execute();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void OnDropDownOpening(object sender, EventArgs e)
        {
            // State is refreshed just before showing, so each opening reflects the current
            // enabled, visible and checked values.
            UpdateMenuItems(m_contextMenu.MenuItems);            
            // The point is in tool strip coordinates, so the menu opens at the strip's bottom-left
            // corner, just below the button.
            m_contextMenu.Show(m_toolStrip, new Point(0, m_toolStrip.Height));
        } 

        #endregion
    }
}
