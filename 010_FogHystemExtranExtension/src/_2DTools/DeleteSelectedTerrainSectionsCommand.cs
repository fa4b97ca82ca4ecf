/*
 * Adds a deletion command, derived from BaseDeletionCommand, for selected terrain sections. Its
 * CanDeleteElement accepts only elements whose data layer set has the internal name
 * TerrainSections.
 */
using System.Runtime.InteropServices;
using Fog.Extension.Network.Design;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("7930A45E-A9CF-419D-8CC9-3379561B073E")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.DeleteSelectedTerrainSectionsCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class DeleteSelectedTerrainSectionsCommand : BaseDeletionCommand
    {
        public DeleteSelectedTerrainSectionsCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_DeleteSelectedTerrainSectionsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.TERRAIN_SECTIONS);
        }

        /// <summary>
        /// Casting a null element succeeds, but reading InternalName then throws a
        /// NullReferenceException. An element that does not implement IFogDataLayerSet throws
        /// InvalidCastException instead.
        /// </summary>
        public override bool CanDeleteElement(IFogElement element)
        {
            return ((IFogDataLayerSet) element).InternalName == "TerrainSections";
        }
    }
}
