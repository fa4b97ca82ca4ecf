using System.Windows.Forms;
using ESRI.ArcGIS.SystemUI;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Abstract menu control of the FOG extension: a FOG command that ArcMap shows as a tool strip with a drop-down button.
    /// </summary>
    public abstract class FogMxMenuControl : FOGMxCommand, IToolControl, IFogToolControl
    {
        /// <summary>
        /// Root <see cref="ToolStrip"/> object, containing all associated UI controls.
        /// </summary>
        protected ToolStrip m_toolStrip;

        /// <summary>
        /// The drop-down button of the tool strip that shows the menu.
        /// </summary>
        protected ToolStripDropDownButton m_dropDownButton;

        /// <summary>
        /// The completion notifier provided by ArcMap.
        /// </summary>
        protected ICompletionNotify m_completionNotify;

        /// <summary>
        /// Allows the control on toolbars only.
        /// </summary>
        public bool OnDrop(esriCmdBarType barType)
        {
            return barType == esriCmdBarType.esriCmdBarTypeToolbar;
        }

        /// <summary>
        /// Keeps the completion notifier ArcMap passes when the control gets the focus.
        /// </summary>
        public void OnFocus(ICompletionNotify complete)
        {
            m_completionNotify = complete;
        }

        /// <summary>
        /// Gets the window handle of the tool strip, zero without tool strip.
        /// </summary>
        public int hWnd
        {
            get
            {
                try
                {
                    if (m_toolStrip != null)
                    {
                        return m_toolStrip.Handle.ToInt32();
                    }
                }
                catch (System.Exception)
                {
                    // pass
                }

                return 0;
            }
        }

        /// <summary><see cref="IFogToolControl" /> implementation.</summary>
        public virtual void ReloadControlView()
        {
        }
    }
}
