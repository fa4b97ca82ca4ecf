/*
 * Provides a COM-registered command that cleans breakline topology on the open project through
 * CleanBreaklineTopologyTool. The constructor only calls ResetCaptionMessageTooltip, which sets
 * the caption and the command name. OnClicked tells three outcomes apart: a validation failure, a
 * user abort and any other error. IsEnabled restricts the command to HystemExtran7 projects under
 * editing.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using Fog.Extension.Impl;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("DD6A7658-696A-4EE7-9A17-01055F381E44")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.CleanBreaklineTopologyCommand")]
    public class CleanBreaklineTopologyCommand : FogMxCommand
    {
        #region Constructor & destructor

        public CleanBreaklineTopologyCommand()
        {
            ResetCaptionMessageTooltip();
        }

        #endregion

        #region Override

        /// <summary>
        /// Sealed and also assigns CommandName, so the single call in the constructor fully
        /// initialises the command's identity.
        /// </summary>
        public sealed override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                ProjectTypes.Unknown,
                new[]
                {
                    FOG.Project.HystemExtran7.Properties.Resources.CLEAN_BREAKLINE_TOPOLOGY_COMMAND
                });

            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_CleanBreaklineTopologyCommand";
        }

        protected override bool IsDialogOpeningCommand => true;

        protected override void OnClicked()
        {
            try
            {
                var tool = new CleanBreaklineTopologyTool(CurrentProjectStructure);
                tool.CleanBreaklineTopology();
            }
            catch (FogValidationException fogEx)
            {
                // Validation problems are shown with the exception's own message.
                Context.ShowErrorMessage(fogEx.Message);
            }
            catch (OperationAbortedException)
            {
                // An aborted operation is treated as a user cancel and shown as information, using
                // a shared resource text instead of the exception message.
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (Exception ex)
            {
                // Only exceptions not caught above reach the generic error dialog.
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled()
                   && CurrentProjectType == ProjectTypes.HystemExtran7
                   && Extension.Editor.IsEditingCurrentProject;
        }

        #endregion
    }
}
