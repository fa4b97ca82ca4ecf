/*
 * Ties a map tool to a CheckBox. A user change of Checked raises OnToolSwitched, and
 * ShouldToolBeActive mirrors the box. SynchronizeWithDeactivated unchecks the box without
 * reporting a switch. Changes are only reported after Initialize has attached the handler, and
 * Dispose detaches it.
 */
namespace FOG.Project.GUI.EsriStrategies
{
    using System;
    using System.Windows.Forms;

    public class EsriToolAssociatedCheckbox : EsriToolAssociatedControl
    {
        /// <summary>
        /// Set only while this code changes Checked itself, so the CheckedChanged event caused by
        /// that change is ignored.
        /// </summary>
        private bool m_isInternalUpdate;

        public EsriToolAssociatedCheckbox(CheckBox toolButton)
        {
            if (toolButton == null)
            {
                throw new ArgumentNullException("toolButton");
            }

            ToolButton = toolButton;
        }

        public CheckBox ToolButton { get; private set; }

        public override void Initialize()
        {
            if (ToolButton == null)
            {
                throw new InvalidOperationException("ToolButton is null");
            }

            ToolButton.CheckedChanged += ToolButtonOnChecked;
        }

        public override bool ShouldToolBeActive
        {
            get
            {
                return ToolButton.Checked;
            }
        }

        public override void SynchronizeWithDeactivated()
        {
            m_isInternalUpdate = true;
            // The finally block resets the flag even if a handler throws; otherwise later user
            // clicks would be swallowed.
            try
            {
                if (ToolButton.Checked)
                {
                    ToolButton.Checked = false;
                }
            }
            finally
            {
                m_isInternalUpdate = false;
            }
        }

        private void ToolButtonOnChecked(object sender, EventArgs routedEventArgs)
        {
            if (m_isInternalUpdate)
            {
                return;
            }

            // Both checking and unchecking by the user report a switch.
            OnToolSwitched();
        }

        protected override void Dispose(bool disposing)
        {
            // Exceptions from base disposal or unhooking are swallowed so that disposal cannot
            // stop the application.
            try
            {
                base.Dispose(disposing);

                if (ToolButton != null)
                {
                    ToolButton.CheckedChanged -= ToolButtonOnChecked;
                }
            }
            catch (Exception)
            {
                // don't break app during exception
            }
        }
    }
}
