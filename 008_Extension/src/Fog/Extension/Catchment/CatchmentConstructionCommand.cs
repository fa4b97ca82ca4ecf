/*
 * Configures a COM-visible toolbar command entirely in its constructor: the button type, the
 * toolbar it docks, its bitmap resource name, its category, its captions and its command name.
 * ResetCaptionMessageTooltip picks the caption text per project type. There is a default entry, an
 * EpanetDemand entry and a separate HystemExtran entry.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// FOG catchment sublayers "quick draw" command
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Catchment.CatchmentConstructionCommand")]
    [Guid("C8B13D42-10A3-4cfc-8FAF-BF55F18F271A")]
    public sealed class CatchmentConstructionCommand : FogMxCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CatchmentConstructionCommand()
        {
            ButtonType = FogButtonTypes.Toolbar;
            // The ProgID array is registered under ProjectTypes.Unknown only, so this toolbar list
            // is the default rather than being tied to a specific project type.
            SetDockedToolBarProgIDs(ProjectTypes.Unknown,
                new []{"FOG.Extension.Catchment.CatchmentConstructionToolbar"});
            // Built by reflection from the declaring type, giving
            // "FOG.Extension.Catchment.res.CatchmentConstructionCommand.bmp"; renaming or moving
            // the class changes the resource that is looked up.
            BitmapName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + 
                ".res." +MethodBase.GetCurrentMethod().DeclaringType.Name + ".bmp"; 
            ResetCategory();
            ResetCaptionMessageTooltip();
            // Yields "Catchment_CatchmentConstructionCommand".
            m_commandName = "Catchment_" + MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        /// <summary>
        /// Resets command caption, message, tooltip
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CATCHMENT_CONSTRUCTION_COMMAND);
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.DEMAND_ZONE_CONSTRUCTION_COMMAND);
            SetHystemExtranCaptionMessageTooltip(Resources.AREA_CONSTRUCTION_COMMAND);
        }
    }
}
