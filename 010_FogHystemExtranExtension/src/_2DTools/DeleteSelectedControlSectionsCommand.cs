/*
 * Adds a deletion command, derived from BaseDeletionCommand, for selected control sections. Its
 * CanDeleteElement accepts only elements whose data layer set has the internal name
 * ControlSections.
 */
using System.Runtime.InteropServices;
using Fog.Extension.Network.Design;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("B9EDB5A3-A36E-4440-8EAB-006ECB80B0FF")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.DeleteSelectedControlSectionsCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class DeleteSelectedControlSectionsCommand : BaseDeletionCommand
    {
        public DeleteSelectedControlSectionsCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_DeleteSelectedControlSectionsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CONTROL_SECTIONS);
        }

        /// <summary>
        /// The element must be an IFogDataLayerSet or the cast throws. A null InternalName compares
        /// unequal and yields false, and only an exact ControlSections match yields true.
        /// </summary>
        public override bool CanDeleteElement(IFogElement element)
        {
            return ((IFogDataLayerSet) element).InternalName == "ControlSections";
        }
    }
}
