using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.Network.Interpolate
{
    /// <summary>
    /// Implements <see cref="CommandWorkflow"/>, which execute the command :
    /// 'Interpolate_Pipe_Top_Level_Interpolation'
    /// </summary>
    public class PipeTopLevelInterpolationWorkflow : InterpolationWorkflow
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project">Project</param>
        /// <param name="context">Application context</param>
        public PipeTopLevelInterpolationWorkflow(IFogProject project, ApplicationContext context)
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
                // Any result other than OK returns null, and the profile is left unchanged.
                if (dlg.ShowDialog(Context.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                    return null;
                // The mode is read while the dialog still exists; the using block disposes it
                // right after.
                interpolateMode = dlg.InterpolationMode;
            }

            // The user picks only the mode; this factory method fixes which level is interpolated.
            ILongitudalProfileCommand command = ProfileDialogCommandsFactory.CreateCommandInterpolateTopPipe(interpolateMode);
            return ExecuteCommandInProfile(longitudinalProfileWindow, command);
        }

        /// <summary>
        /// No implementation.
        /// </summary>
        /// <param name="operationCaption">Operation caption</param>
        /// <returns>Always throw an exception</returns>
        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            // A map selection always throws, because this command needs the longitudinal profile.
            throw new FogValidationException(Common.Properties.Resources.NO_PROFILE);
        }

        #endregion Protected methods
    }
}
