using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using System.Runtime.InteropServices;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// Menu for EpanetDemands.
    /// </summary>
    [ProgId("FOG.Extension.Catchment.EpanetDemandsMenu")]
    [Guid("829B03A0-E6B5-41f6-8788-712E90229DD2")]
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), ComVisible(true)]
    public sealed class EpanetDemandsMenu : FOGBaseExternalMenu
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EpanetDemandsMenu"/> class.
        /// </summary>
        public EpanetDemandsMenu()
        {
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_EpanetDemandsMenu";
            m_menuName = "Demand";
            this.MenuCaption = Resources.EPANET_DEMAND_MENU;
        }


        /// <summary>
        /// Resets the caption message tooltip.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.EPANET_DEMAND_MENU);
        }

        /// <summary>
        /// Determines whether the current command is enabled.
        /// </summary>
        /// <returns>True if the command is enabled; otherwise false.</returns>
        protected override bool IsEnabled()
        {
            if (!base.IsEnabled())
            {
                return false;
            }
            else
            {
                // The menu is shown only for demand-node projects.
                return CurrentProjectType == ProjectTypes.EpanetDemand;
            }
        }
    }
}
