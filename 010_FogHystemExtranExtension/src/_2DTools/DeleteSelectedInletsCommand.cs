/*
 * Adds a deletion command, derived from BaseDeletionCommand, for selected inlets. Its
 * CanDeleteElement accepts only elements whose data layer set has the internal name Inlets.
 */
using System.Runtime.InteropServices;
using Fog.Extension.Network.Design;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("900EA04E-6854-4F71-B66A-8500F1CD1988")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.DeleteSelectedInletsCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class DeleteSelectedInletsCommand : BaseDeletionCommand
    {
        public DeleteSelectedInletsCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_DeleteSelectedInletsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.INLETS);
        }

        /// <summary>
        /// No trimming or case folding is applied. For example, "Inlets" gives true, while "Inlets
        /// " with a trailing space or "inlets" gives false.
        /// </summary>
        public override bool CanDeleteElement(IFogElement element)
        {
            return ((IFogDataLayerSet) element).InternalName == "Inlets";
        }
    }
}
