using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.Network.Interpolate
{
    /// <summary>
    /// Implements <see cref="CommandWorkflow"/>, which execute the command :
    /// 'Interpolate_Manhole_Top_Level_Interpolation'
    /// </summary>
    public class ManholeTopLevelInterpolationWorkflow : InterpolationWorkflow
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project">Project</param>
        /// <param name="context">Application context</param>
        public ManholeTopLevelInterpolationWorkflow(IFogProject project, ApplicationContext context)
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
                // Any result other than OK returns null, and no command reaches the profile.
                if (dlg.ShowDialog(Context.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                    return null;
                // The mode is read while the dialog still exists; the using block disposes it
                // before the command is built.
                interpolateMode = dlg.InterpolationMode;
            }

            // The user picks only the mode; this factory method fixes which level is interpolated.
            ILongitudalProfileCommand command = ProfileDialogCommandsFactory.CreateCommandInterpolateTopManhole(interpolateMode);
            return ExecuteCommandInProfile(longitudinalProfileWindow, command);
        }

        /// <summary>
        /// No implementation.
        /// </summary>
        /// <param name="operationCaption">Operation caption</param>
        /// <returns>Always throw an exception</returns>
        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            // A map selection is always refused, because the command runs only inside the
            // longitudinal profile.
            throw new FogValidationException(Common.Properties.Resources.NO_PROFILE);
        }

        #endregion Protected methods
    }
}
