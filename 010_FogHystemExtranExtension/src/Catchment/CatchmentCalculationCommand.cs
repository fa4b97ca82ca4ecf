/*
 * Registers the HystemExtran version of the shared catchment calculation command with its own COM
 * identity, command name and caption resource. It marks itself as opening a dialog. Because
 * IsAllowedWithoutEditMode returns true, it also declares itself usable when no edit session is
 * running.
 */
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("69502a01-57f0-456d-8f81-2e4129efa03a")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CatchmentCalculationCommand")]
    public sealed class CatchmentCalculationCommand : Fog.Extension.Catchment.CatchmentCalculationCommand
    {
        public CatchmentCalculationCommand()
        {
            base.CommandName = "Fog_HystemExtran_Extension_Catchment_CatchmentCalculationCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get
            {
                return true;
            }
        }

        #region Overrides

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Resources.CATCHMENT_CALCULATION_COMMAND);
        }

        #endregion

        protected override bool IsAllowedWithoutEditMode
        {
            get { return true; }
        }
    }
}
