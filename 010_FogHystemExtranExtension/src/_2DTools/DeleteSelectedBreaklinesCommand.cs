/*
 * Adds a deletion command, derived from BaseDeletionCommand, for selected breaklines. Its
 * CanDeleteElement accepts only elements whose data layer set has the internal name Breaklines.
 */
using System.Runtime.InteropServices;
using Fog.Extension.Network.Design;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("0B69D1B1-EF79-44EA-BE69-A7DB9175445F")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.DeleteSelectedBreaklinesCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class DeleteSelectedBreaklinesCommand : BaseDeletionCommand
    {
        public DeleteSelectedBreaklinesCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_DeleteSelectedBreakliniesCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.BREAKLINES);
        }

        /// <summary>
        /// The direct cast throws if the element is not an IFogDataLayerSet. The comparison is
        /// ordinal and case-sensitive, so an internal name of "breaklines" returns false.
        /// </summary>
        public override bool CanDeleteElement(IFogElement element)
        {
            return ((IFogDataLayerSet) element).InternalName == "Breaklines";
        }
    }
}
