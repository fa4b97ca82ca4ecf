/*
 * Registers the HystemExtran version of the shared automatic catchment assignment command under
 * its own COM identity and command name. Apart from that, it only marks itself as opening a dialog
 * and sets its caption, message and tooltip from the AUTOMATIC_AREA_ASSIGNMENT_COMMAND resource,
 * using ProjectTypes.Unknown.
 */
using System;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("dddf45fb-e7bb-436b-a77f-de396a4e9951")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.AutomaticCatchmentAssignmentCommand")]
    public sealed class AutomaticCatchmentAssignmentCommand : Fog.Extension.Catchment.AutomaticCatchmentAssignmentCommand
    {
        public AutomaticCatchmentAssignmentCommand()
        {
            base.CommandName = "Fog_HystemExtran_Extension_Catchment_AutomaticCatchmentAssignmentCommand";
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
            base.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Resources.AUTOMATIC_AREA_ASSIGNMENT_COMMAND);
        }

        #endregion
    }
}
