/*
 * Defines a command that runs the catchment error checker of the current project. OnClicked calls
 * Check when a checker exists and shows any exception as an error message. IsEnabled treats
 * project types differently: a HystemExtran7 project only needs a checker to exist. Other projects
 * also need the checker to hold at least one item.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// FOG command
    /// </summary>
    [ComVisible(true)]
    [ProgId(PROG_ID)]
    [Guid("7E209570-77F8-4ccf-B5CA-194D706C5788")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class CatchmentErrorCheckingCommand : FogMxCommand
    {
        /// <summary>
        /// COM ProgID.
        /// </summary>
        private const string PROG_ID = "FOG.Extension.Catchment.CatchmentErrorCheckingCommand";

        /// <summary>
        /// Constructor.
        /// </summary>
        public CatchmentErrorCheckingCommand()
        {
            BitmapName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                ".res." +MethodBase.GetCurrentMethod().DeclaringType.Name + ".bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_"+MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        /// <summary>
        /// Resets command caption, message, tooltip
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            // Only the default caption is set; there is no project-type or HystemExtran variant.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CATCHMENT_ERROR_CHECKING_COMMAND);
        }
    
  
        /// <summary>
        /// Handle Commands's Events-On Click
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                var errorChecker = CurrentProject.Structure.Catchment.ErrorChecking;
                // A null ErrorChecking makes the click a no-op.
                if (errorChecker != null)
                {
                    errorChecker.Check();
                }
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            IFogProject prj = CurrentProject;
            if (base.IsEnabled())
            {
                var errorChecker = prj.Structure.Catchment.ErrorChecking;
                if (errorChecker != null)
                {
                // HystemExtran7 projects are enabled even when the checker has no items.
                if (prj.ProjectType == ProjectTypes.HystemExtran7)
                {
                    return true;
                }
                // A null Items collection or an empty one disables the command; for example, zero
                // items gives false.
                return (errorChecker.Items != null && errorChecker.Items.Any());
            }
            }
            return false;
        }
    }
}
