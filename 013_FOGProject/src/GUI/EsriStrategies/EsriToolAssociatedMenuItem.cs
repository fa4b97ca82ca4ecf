namespace FOG.Project.GUI.EsriStrategies
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Ties a map tool to a menu item; every click counts as a switch request.
    /// </summary>
    public class EsriToolAssociatedMenuItem : EsriToolAssociatedControl
    {
        public EsriToolAssociatedMenuItem(ToolStripMenuItem toolButton)
        {
            if (toolButton == null)
            {
                throw new ArgumentNullException("toolButton");
            }

            ToolButton = toolButton;
        }

        public ToolStripMenuItem ToolButton { get; private set; }

        public override void Initialize()
        {
            if (ToolButton == null)
            {
                throw new InvalidOperationException("ToolButton is null");
            }

            // Initialize must be called once, or clicks never reach OnToolSwitched.
            ToolButton.Click += ToolButtonOnClick;
        }

        public override bool ShouldToolBeActive
        {
            get
            {
                // tool should be active always when tool on toolbar is used because user can see it by selecting tool in menu
                return true;
            }
        }

        public override void SynchronizeWithDeactivated()
        {
            // nothing to do, menu don't have checked state
        }

        /// <summary>
        /// A menu item has no checked state, so every click is passed on with nothing filtered out.
        /// </summary>
        private void ToolButtonOnClick(object sender, EventArgs routedEventArgs)
        {
            OnToolSwitched();
        }

        protected override void Dispose(bool disposing)
        {
            // Errors during disposal are swallowed so that shutting down cannot fail here.
            try
            {
                base.Dispose(disposing);

                if (ToolButton != null)
                {
                    ToolButton.Click -= ToolButtonOnClick;
                }
            }
            catch (Exception)
            {
                // don't break app during exception
            }
        }
    }
}
