/*
 * Defines a command that runs automatic assignment of connection points to catchments for the
 * current project. OnClicked delegates the work to the project's catchment structure and turns the
 * two cancellation exceptions into an info message. Any other exception is shown as an error
 * message. IsEnabled enables the button only while the current project is being edited and the
 * needed layers and tables are present.
 */
using System.Reflection;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// FOG command to assign connection point to catchments automatically
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Catchment.AutomaticCatchmentAssignmentCommand")]
    [Guid("11EAD831-3CFF-4e0a-B9F6-5A1C48EF237A")]
    public sealed class AutomaticCatchmentAssignmentCommand : FogMxCommand
    {  
        /// <summary>
        /// Constructor
        /// </summary>
        public AutomaticCatchmentAssignmentCommand()
        {
            // No ButtonType or docked toolbar is set here, unlike the construction and on/off
            // commands.
            BitmapName = MethodBase.GetCurrentMethod().DeclaringType.Namespace+
                ".res."+MethodBase.GetCurrentMethod().DeclaringType.Name+".bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_" + MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        /// <summary>
        /// Resets command caption, message, tooltip
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.AUTOMATIC_CATCHMENT_ASSIGNMENT_COMMAND);
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.EPANET_CONSUMER_OPERATIONS);
            SetHystemExtranCaptionMessageTooltip(Resources.AUTOMATIC_AREA_ASSIGNMENT_COMMAND);
        }
    
        /// <summary>
        /// Handle Commands's Events-On Click
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // With no current project the click does nothing and shows no message.
                if (CurrentProject != null)
                {
                    CurrentProject.Structure.Catchment.AutomaticAssign();
                }
            }
            catch(UserCanceledException)
            {
                // UserCanceledException and OperationAbortedException both show the same
                // cancellation info. These specific catches must stay before the general Exception
                // catch, because C# rejects a more specific catch placed after it.
                Context.ShowInfoMessage(global::FOG.Common.Properties.Resources.CANCELED_BY_USER);
            }
            catch(OperationAbortedException)
            {
                Context.ShowInfoMessage(global::FOG.Common.Properties.Resources.CANCELED_BY_USER);
            }
            catch(Exception ex)
            {
                // Shows ex.ToString(), which includes the exception type and stack trace rather
                // than only the message.
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            // Short-circuit order means the structure lookups below run only when the base check
            // passes and the current project is in edit mode.
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                var connPointFeature = CurrentProject.Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
                var connTable = CurrentProject.Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];

                // Requires a connection-point feature class with a feature layer plus one of two
                // tables: the connection table or, failing that, a "DemandNodeTable" element with
                // an ESRI table. Either table is enough on its own.
                if (connPointFeature != null && connPointFeature.IsFeatureClass && connPointFeature.ESRIFeatureLayer != null &&
                    ((connTable != null && connTable.ESRITable != null) || (CurrentProject.Structure["DemandNodeTable"] != null && CurrentProject.Structure["DemandNodeTable"].ESRITable != null)))
                {
                    // RunoffAreaTypes is enumerated as groups, and each group is itself enumerated
                    // as area types.
                    foreach (var gr in CurrentProject.Structure.RunoffAreaTypes)
                    {
                        // A single area type in any group with a feature class and feature layer
                        // enables the command; null entries are skipped.
                        if (gr.Any(areaType => areaType != null && areaType.Element != null && areaType.Element.IsFeatureClass && areaType.Element.ESRIFeatureLayer != null))
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached when any precondition fails or no group holds a usable area type.
            return false;
        }
    }
}
