/*
 * Shows a menu provided by the current project as one drop-down button on a tool strip. The
 * button's list is rebuilt from the project menu, looked up by m_menuName, each time it opens, so
 * titles and enabled, visible and checked states reflect that moment. Each entry keeps its menu
 * item in Tag. A click fetches the project menu again and runs the item, either through that menu
 * or through the application's command item with the item's GUID. IsEnabled greys out the whole
 * strip when there is no project or menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Common
{
    /// <summary>
    /// Menu control showing a menu that the current project provides under <see cref="m_menuName"/>.
    /// </summary>
    public abstract class FOGBaseExternalMenu : FogMxMenuControl
    {
        /// <summary>
        /// Name of the project menu shown by this control.
        /// </summary>
        protected string m_menuName = string.Empty;

        /// <summary>
        /// Any exception while building the strip is swallowed, so m_toolStrip and m_dropDownButton
        /// may stay null; MenuCaption and IsEnabled check for that.
        /// </summary>
        protected FOGBaseExternalMenu()
        {
            try
            {
                m_toolStrip = new ToolStrip();
                // Layout is suspended while the properties are set and performed once afterwards.
                m_toolStrip.SuspendLayout();
                m_toolStrip.RenderMode = ToolStripRenderMode.System;
                m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
                m_toolStrip.Location = new Point(0, 0);
                m_toolStrip.Stretch = true;

                m_dropDownButton = new ToolStripDropDownButton();
                m_dropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                m_dropDownButton.DropDownOpening += OnDropDownOpening;
                m_toolStrip.Items.Add(m_dropDownButton);

                m_toolStrip.ResumeLayout(false);
                m_toolStrip.PerformLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets or sets the caption of the drop-down button; the button and the strip are sized to it.
        /// </summary>
        protected string MenuCaption
        {
            get { return m_dropDownButton == null ? null : m_dropDownButton.Text; }
            set
            {
                if (m_dropDownButton == null)
                {
                    return;
                }

                m_dropDownButton.Text = value;
                // A null caption is measured as empty. For example, text measuring 60 pixels in
                // the menu font gives a 78 by 22 button and an 80 by 25 strip.
                int itemWidth = TextRenderer.MeasureText(value ?? string.Empty, SystemInformation.MenuFont).Width;
                m_dropDownButton.Size = new Size(itemWidth + 18, 22);
                m_toolStrip.Size = new Size(itemWidth + 20, 25);
            }
        }

        /// <summary>
        /// Gets the menu of the current project, null without project or menu.
        /// </summary>
        private IFOGMenu ProjectMenu
        {
            get
            {
                var structure = CurrentProjectStructure;
                return structure == null ? null : structure.GetMenu(m_menuName);
            }
        }

        /// <summary>
        /// The strip is clickable only when the current project provides the menu.
        /// </summary>
        protected override bool IsEnabled()
        {
            try
            {
                // ProjectMenu is looked up only when the base check passes; the strip's own
                // Enabled follows the result, and any exception reports disabled.
                bool enabled = base.IsEnabled() && ProjectMenu != null;
                if (m_toolStrip != null)
                {
                    m_toolStrip.Enabled = enabled;
                }

                return enabled;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void OnDropDownOpening(object sender, EventArgs e)
        {
            // Entries from the previous opening are dropped before rebuilding, so they never pile
            // up.
            m_dropDownButton.DropDownItems.Clear();

            var menu = ProjectMenu;
            if (menu != null)
            {
                AddMenuItems(menu, menu.Items, m_dropDownButton.DropDownItems);
            }
        }

        /// <summary>
        /// Builds the items of the project menu with their current enabled, visible and checked state.
        /// </summary>
        private void AddMenuItems(IFOGMenu menu, IList<IFOGMenuItem> items, ToolStripItemCollection collection)
        {
            if (items == null)
            {
                return;
            }

            foreach (IFOGMenuItem item in items)
            {
                if (item.IsSeparator)
                {
                    // Separators follow the menu's visibility, but they have no enabled or checked
                    // state.
                    collection.Add(new ToolStripSeparator { Visible = menu.Visible(item) });
                    continue;
                }

                // Tag keeps the menu item so OnItemClick can dispatch the click.
                var menuItem = new ToolStripMenuItem { Tag = item, Visible = menu.Visible(item) };

                if (item is IFOGMenuSimpleItem)
                {
                    menuItem.Text = ((IFOGMenuSimpleItem)item).Title;
                    menuItem.Image = (Image)((IFOGMenuSimpleItem)item).Bitmap;
                    menuItem.Enabled = menu.Enabled(item);
                    menuItem.Checked = menu.Checked(item);
                }
                else if (item is IFOGMenuCommandItem)
                {
                    var command = ((IFOGMenuCommandItem)item).Command;
                    // The caption comes from the application's command item found by GUID, empty
                    // when there is none. Enabled and checked come from the item's own Command and
                    // are false when it is null.
                    ICommandItem commandItem = Context.GetCommandItem(((IFOGMenuCommandItem)item).GUID);
                    menuItem.Text = commandItem != null && commandItem.Command != null ? commandItem.Command.Caption : string.Empty;
                    menuItem.Enabled = command != null && command.Enabled;
                    menuItem.Checked = command != null && command.Checked;
                }

                // Parent items get the handler too; an item that is neither a simple nor a command
                // item is added without text.
                menuItem.Click += OnItemClick;
                collection.Add(menuItem);

                var parentItem = item as IFOGMenuParentItem;
                if (parentItem != null)
                {
                    // Children go into this entry's submenu, so the nesting follows the depth of
                    // the project menu.
                    AddMenuItems(menu, parentItem.Items, menuItem.DropDownItems);
                }
            }
        }

        /// <summary>
        /// Simple items are executed by the project menu, command items through the command item of the application.
        /// </summary>
        private void OnItemClick(object sender, EventArgs e)
        {
            try
            {
                var item = ((ToolStripItem)sender).Tag as IFOGMenuItem;
                // The menu is fetched again at click time, so if the project no longer provides
                // it, the click does nothing.
                var menu = ProjectMenu;
                if (item == null || menu == null)
                {
                    return;
                }

                if (item is IFOGMenuSimpleItem)
                {
                    menu.Execute(item);
                }
                else if (item is IFOGMenuCommandItem)
                {
                    ICommandItem commandItem = Context.GetCommandItem(((IFOGMenuCommandItem)item).GUID);
                    if (commandItem != null)
                    {
                        commandItem.Execute();
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are shown to the user instead of escaping the event handler.
                Context.ShowUnknownErrorMessage(exc);
            }
        }
    }
}
