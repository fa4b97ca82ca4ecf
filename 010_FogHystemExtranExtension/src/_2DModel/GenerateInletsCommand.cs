/*
 * Provides a COM-registered command that generates inlets for the current project structure with
 * InletGenerator. The constructor sets the caption and the command name, and OnClicked runs
 * CreateInlets, routing any exception to the generic error dialog. IsEnabled checks only the base
 * condition and the editing state, without the project-type check used by its sibling commands.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.InletGenerator;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("E46EB73E-6F68-4706-A901-D0E077F9755D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.GeneratreInletsCommand")]
    public sealed class GenerateInletsCommand : FogMxCommand
    {
        #region Constructor

        public GenerateInletsCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_GenerateInletsCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.GENERATE_INLETS_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                // The generator is created and used in one expression and is not kept after the
                // click.
                new InletGenerator(CurrentProjectStructure).CreateInlets();
            }
            catch (Exception e)
            {
                // Every failure is shown through the generic unknown-error dialog.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        protected override bool IsEnabled()
        {
            // No ProjectTypes check is made, so any project type that passes the base check and is
            // being edited enables the command.
            return base.IsEnabled()
                   && Extension.Editor.IsEditingCurrentProject;
        }

        #endregion
    }
}
