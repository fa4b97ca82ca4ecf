using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Framework;
using FOG.Common.Controls;

namespace FOG.Project.Network.Interpolate
{

    /// <summary>
    /// Implements <see cref="CommandWorkflow"/>, which execute the command :
    /// 'Pipe_Bottom_Level_From_Slope'
    /// </summary>
    internal class PipeBottomFromSlopeInterpolationWorkflow : InterpolationWorkflow
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project">Project</param>
        /// <param name="context">Application context</param>
        public PipeBottomFromSlopeInterpolationWorkflow(IFogProject project, ApplicationContext context)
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
            // The three options are copied out of the dialog because the using block disposes it
            // before the command is created.
            double slope;
            bool fromFirstValue;
            bool adaptManholes;

            using (var dlg = new SetSlopeOptionsDialog())
            {
                // Any result other than OK returns null, so nothing in the profile changes.
                if (dlg.ShowDialog(Context.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                    return null;

                // The dialog has already divided the entry by 100, so 2.5 typed in arrives here as
                // 0.025.
                slope = dlg.Slope;
                // False means the last elevation value is the starting point instead.
                fromFirstValue = dlg.FromFirstElevationValue;
                adaptManholes = dlg.ApdaptManholes;
            }

            ILongitudalProfileCommand command = ProfileDialogCommandsFactory.CreateCommandPipeBottomFromSlope(slope, fromFirstValue, adaptManholes);
            return ExecuteCommandInProfile(longitudinalProfileWindow, command);
        }

        /// <summary>
        /// No implementation.
        /// </summary>
        /// <param name="operationCaption">Operation caption</param>
        /// <returns>Always throw an exception</returns>
        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            // A map selection is always refused; this command needs the longitudinal profile.
            throw new FogValidationException(Common.Properties.Resources.NO_PROFILE);
        }

        #endregion Protected methods
    }
}
