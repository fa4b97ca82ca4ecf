/*
 * External menu with the internal name Control, shown with the EPANET control caption. The
 * constructor sets its command name, menu name and caption. IsEnabled narrows the base enabling
 * rule to ProjectTypes.EpanetProject.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace FOG.Extension.Curves
{
    [ProgId("FOG.Extension.Curves.EpanetControlsMenu")]
    [ComVisible(true)]
    [Guid("E87E9DA0-A0A4-40df-A945-CA9C532364E1")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EpanetControlsMenu : FOGBaseExternalMenu
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the EpanetControlsMenu class.
        /// </summary>
        public EpanetControlsMenu()
        {
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Curves_EpanetControlsMenu";
            // The internal menu name is a fixed literal, while the displayed caption comes from
            // resources.
            m_menuName = "Control";
            MenuCaption = Resources.EPANET_CONTROL_MENU;
        }

        #endregion Constructors

        #region Methods (2)

        // Public Methods (1) 

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] {Resources.EPANET_CONTROL_MENU});
        }

        // Protected Methods (1) 

        protected override bool IsEnabled()
        {
            if (!base.IsEnabled()) return false;

            // Any other project type, including EpanetDemand, leaves the menu disabled even when
            // the base check passes.
            return (CurrentProjectType == ProjectTypes.EpanetProject);
        }

        #endregion Methods
    }
}
