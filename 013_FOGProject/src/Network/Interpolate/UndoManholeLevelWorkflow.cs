/*
 * Interpolation workflow that changes manhole status only inside the longitudinal profile. Using
 * it on a map selection throws a validation exception carrying the no-profile message.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using Fog.Application;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project;

namespace FOG.Project.Network.Interpolate
{
    /// <summary>
    /// UndoManholeLevelWorkflow
    /// </summary>
    public class UndoManholeLevelWorkflow : InterpolationWorkflow
    {
        public UndoManholeLevelWorkflow(IFogProject project, FOG.Common.ApplicationContext context)
            : base(project, context)
        {
            ;
        }

        #region Profile

        protected override ICommandResult DoInLongitudalProfile(IDockableWindow longitudinalProfileWindow)
        {
            // The from list is the short list of manhole status types and the to list is the full
            // one, so the two sides can offer different choices.
            using (FormChangeStatus frm = new FormChangeStatus(CurrentProject.Structure.ValuesManager.GetShortListTypeStatusManhole(),
				CurrentProject.Structure.ValuesManager.GetFullListTypeStatusManhole()))
            {
                // Cancelling returns null without creating a command. Otherwise the two chosen
                // statuses build the change command, which runs in the profile window.
                if (frm.ShowDialog(Context.ApplicationWnd) != DialogResult.OK)
                    return null;

                var command = ProfileDialogCommandsFactory.CreateCommandChangeManholeStatus(frm.FromStatus, frm.ToStatus);
                return ExecuteCommandInProfile(longitudinalProfileWindow, command);
            }
        }

        #endregion

        #region Map Selection

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            throw new FogValidationException(Resources.NO_PROFILE);
        }

        #endregion
    }
}
