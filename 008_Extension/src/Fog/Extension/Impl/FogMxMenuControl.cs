using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using FOG.Interfaces;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG menu control, that provides common infrastructure for all FOG menu controls.
    /// </summary>
    public abstract class FogMxMenuControl : FogMxCommand, IToolControl, IFogToolControl
    {
        /// <summary>
        /// Root <see cref="ToolStrip"/> object, containing all associated UI controls.
        /// </summary>
        protected ToolStrip m_toolStrip;

        /// <summary>
        /// This dropdown panel instance. Represents associated menus.
        /// </summary>
        protected ToolStripDropDownButton m_dropDownButton;

        /// <summary>
        /// The Completion Notifier interface provided by ArcMap
        /// </summary>
        protected ICompletionNotify m_completionNotify;

        /// <summary>
        /// Notifies the MxMenuControl that it has been dropped onto a toolbar.
        /// </summary>
        /// <param name="barType">Type of the bar.</param>
        /// <returns></returns>
        public bool OnDrop(esriCmdBarType barType)
        {
            // Returning TRUE allows the control to be applied to toolbars only (which we need to make a toolbar with it)
            return (barType == esriCmdBarType.esriCmdBarTypeToolbar);
        }

        /// <summary>
        /// Called by ArcMap to pass you the ICompletionNotify reference.
        /// </summary>
        /// <param name="complete">Reference to the interface that allows notification of ArcMap of completion of events.</param>
        public void OnFocus(ICompletionNotify complete)
        {
            // Replaced on every focus call; only the latest notifier is kept.
            m_completionNotify = complete;
        }

        #region IToolControl Members

        /// <summary>
        /// When your object creates Windows controls this method allows you to return the window handle of the created control to the caller.
        /// You must return zero if you do not have a window handle.
        /// </summary>
        /// <value>Handle to toolstrip</value>
        public int hWnd
        {
            get 
            {
                // Reading Handle creates the tool strip's window if it does not exist yet. Zero is
                // returned when there is no tool strip or the handle cannot be obtained.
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

        #endregion

        /// <summary><see cref="FOG.Interfaces.IFogToolControl" /> implementation.</summary>
        public void ReloadControlView()
        {
            // Default behaviour, should be reloaded by project type
        }
    }
}
