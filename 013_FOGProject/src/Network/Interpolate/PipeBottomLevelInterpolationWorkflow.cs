using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.Network.Interpolate
{
    /// <summary>
    /// Implements <see cref="CommandWorkflow"/>, which execute the command :
    /// 'Interpolate_Pipe_Bottom_Level_Interpolation'
    /// </summary>
    public class PipeBottomLevelInterpolationWorkflow : InterpolationWorkflow
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project">Project</param>
        /// <param name="context">Application context</param>
        public PipeBottomLevelInterpolationWorkflow(IFogProject project, ApplicationContext context)
            : base(project, context)
        {
        }

        #endregion Constructor

        #region Protected methods

        /// <summary>
        /// Make operation in the longitudinal profile without any selection.
        /// </summary>
        /// <param name="longitudinalProfileWindow">Longitudinal profile window</param>
        /// <returns>All entities operation</returns>
        protected override ICommandResult DoInLongitudalProfile(IDockableWindow longitudinalProfileWindow)
        {
            InterpolationMode interpolateMode;
            using (var dlg = new InterpolateOptionsDialog())
            {
                // Cancelling or closing the dialog returns null before any command is built.
                if (dlg.ShowDialog(Context.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                    return null;
                // The mode is copied out here because the using block disposes the dialog before
                // the command is created.
                interpolateMode = dlg.InterpolationMode;
            }

            // Only the mode comes from the user; this factory method fixes which level is
            // interpolated.
            ILongitudalProfileCommand command = ProfileDialogCommandsFactory.CreateCommandInterpolateBottomPipe(interpolateMode);
            return ExecuteCommandInProfile(longitudinalProfileWindow, command);
        }

        /// <summary>
        /// No implementation.
        /// </summary>
        /// <param name="operationCaption">Operation caption</param>
        /// <returns>Always throw an exception</returns>
        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            // Map selections are always refused, because the command only runs in the longitudinal
            // profile.
            throw new FogValidationException(Common.Properties.Resources.NO_PROFILE);
        }

        #endregion Protected methods
    }
}
