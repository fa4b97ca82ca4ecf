using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using FOG.Interfaces;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG tool control: a FOG command that ArcMap shows as a Windows control on a toolbar.
    /// </summary>
    public abstract class FogToolControl : FogMxCommand, IToolControl, IFogToolControl
    {
        private Control m_control;

        /// <summary>
        /// The completion notifier provided by ArcMap while the control has the focus.
        /// </summary>
        protected ICompletionNotify m_completionNotify;

        /// <summary>
        /// Sets the Windows control shown by this tool control.
        /// </summary>
        protected void SetControl(Control control)
        {
            m_control = control;
        }

        /// <summary>
        /// Gets the command item of the tool that is activated when the user chooses in the control; null for none.
        /// </summary>
        protected virtual ICommandItem OnControlSelectToolToActivate
        {
            get { return null; }
        }

        /// <summary>
        /// Ends the focus of the control and activates the tool of <see cref="OnControlSelectToolToActivate"/>.
        /// </summary>
        protected void OnControlSelected()
        {
            if (m_completionNotify != null)
            {
                m_completionNotify.SetComplete();
                m_completionNotify = null;
            }

            var toolToActivate = OnControlSelectToolToActivate;
            if (toolToActivate != null)
            {
                Context.CurrentTool = toolToActivate;
            }
        }

        /// <summary>
        /// Registers the control in the button manager of the extension.
        /// </summary>
        protected override void OnCreated()
        {
            base.OnCreated();

            try
            {
                Extension.ButtonManager.AddToolControl(this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the control again, e.g. after the language changed.
        /// </summary>
        public virtual void ReloadControl()
        {
        }

        /// <summary><see cref="IFogToolControl" /> implementation.</summary>
        public virtual void ReloadControlView()
        {
            ReloadControl();
        }

        #region IToolControl Members

        public bool OnDrop(esriCmdBarType barType)
        {
            return barType == esriCmdBarType.esriCmdBarTypeToolbar;
        }

        public void OnFocus(ICompletionNotify complete)
        {
            m_completionNotify = complete;
        }

        public int hWnd
        {
            get
            {
                try
                {
                    if (m_control != null)
                    {
                        return m_control.Handle.ToInt32();
                    }
                }
                catch (Exception)
                {
                    // pass
                }

                return 0;
            }
        }

        #endregion
    }
}
