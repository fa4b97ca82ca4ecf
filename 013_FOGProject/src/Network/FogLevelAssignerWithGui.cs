/*
 * Runs the manhole and pipe level-adjustment commands, each by one of two paths. When the
 * longitudinal profile editor window exists and is visible, the command goes to the profile dialog
 * held in that window, and its result is shown. Otherwise the selected manholes or pipes are
 * checked, and the user is asked for a relative height where the command needs one. The
 * structure's level adjuster then runs inside a workspace editing operation, which is stopped on
 * success and aborted on failure. On the map path the checks and the height prompt come before
 * editing starts, so a thrown check or a cancelled prompt leaves no operation open.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Interfaces;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Network
{
    public class FogLevelAssignerWithGui : ILevelAssignerWithGui
    {
        /// <summary>
        /// The extension supplies three things: the project repository, the options that give the
        /// height precision, and the application whose window owns each dialog and result message.
        /// </summary>
        public FogLevelAssignerWithGui(IBelnoTra extension)
        {
            Extension = extension;
            // ApplicationContext is the FOG.Common type, aliased in the usings because
            // System.Windows.Forms has a type of the same name. It is built from the extension's
            // application, and its ApplicationWnd parents the dialogs and results.
            Context = new ApplicationContext(extension.Application);
        }

        /// <summary>
        /// The project is read through the repository on every access rather than cached, so each
        /// command acts on whichever project is current when it runs.
        /// </summary>
        private IFogProject CurrentProject
        {
            get { return ((IFogRepository)Extension.ProjectRepository).CurrentProject; }
        }

        private ApplicationContext Context { get; set; }

        private IBelnoTra Extension { get; set; }

        /// <summary>
        /// Sets manhole top levels to the terrain and needs no height. Both paths first require a
        /// terrain raster in the structure, and the map path also requires a manhole selection.
        /// </summary>
        public void AdjustManholeTopLevelToGroundLevel(string caption)
        {
            IDockableWindow longitudinalProfileWindow =
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;

           
            // A hidden or missing profile window sends the command to the map selection instead.
            if (IsProfileWindowVisible(longitudinalProfileWindow))
            {
                // The raster is checked before the dialog is fetched, so with no raster the dialog
                // is left untouched and NotApplicableDataException propagates to the caller.
                ValidateTerrainModelAvailability();
                ILongitudalProfileDialog longitudinalProfileDialog =GetLongitudinalProfileDialog(longitudinalProfileWindow);
                ICommandResult result = longitudinalProfileDialog.RunCommandTopManholeToGroundLevel();
                result.Show(Context.ApplicationWnd);
                return;
            }

            IFogElement manholeElement = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];

            // Checks the selection first and the raster second, and throws before any editing
            // begins.
            ValidateManholeToTerrainAssignment(manholeElement);

            FogWorkspaceEditingOperation operation =
                    FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
            
            operation.StartEditing();

            IAdjustLevels adjuster = CurrentProject.Structure.Network.LevelAdjuster;
            ICommandResult commandResult = adjuster.AdjustManholeTopLevelToGroundLevel(caption);
            // Success decides whether the edits are kept under a named operation or rolled back.
            // The result is shown to the user in both cases, so a failure reaches them as a
            // message.
            if (commandResult.Success)
            {
                operation.StopEditing(Common.Properties.Resources.TOP_LEVEL_EQUAL_TO_TERRAIN_LEVEL);
            }
            else
            {
                operation.AbortEditing();
            }
            commandResult.Show(Context.ApplicationWnd); 
        }

        /// <summary>
        /// Sets manhole bottom levels from the terrain, using a relative height that the user
        /// enters.
        /// </summary>
        public void AdjustManholeBottomLevelToGroundLevel(string caption)
        {
            IDockableWindow longitudinalProfileWindow =
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;

           
            if (IsProfileWindowVisible(longitudinalProfileWindow))
            {
                // The terrain is checked before the prompt, so the user is never asked for a
                // height that could not be applied.
                ValidateTerrainModelAvailability();
                double height = GetHeight();

                // A cancelled or non-positive height ends the command silently, with no result
                // shown.
                if (IsHeightInvalid(height))
                {
                    return;
                }

                ILongitudalProfileDialog longitudinalProfileDialog = GetLongitudinalProfileDialog(longitudinalProfileWindow);
                ICommandResult result = longitudinalProfileDialog.RunCommandBottomManholeToGroundLevel(height);
                result.Show(Context.ApplicationWnd); 
                return;
            }

            IFogElement manholeElement = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
            
            
            ValidateManholeToTerrainAssignment(manholeElement);

            // The height is asked for only after the selection and terrain checks have passed.
            double relativeHeight = GetHeight();

            if (IsHeightInvalid(relativeHeight))
            {
                return;
            }

            FogWorkspaceEditingOperation operation =
                    FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
            
            operation.StartEditing();

            IAdjustLevels adjuster = CurrentProject.Structure.Network.LevelAdjuster;
            ICommandResult commandResult =
                adjuster.AdjustManholeBottomLevelToGroundLevel(caption, relativeHeight);

            if (commandResult.Success)
            {
                operation.StopEditing(Common.Properties.Resources.LOWEST_LEVEL_FROM_TERRAIN);
            }
            else
            {
                operation.AbortEditing();
            }
            commandResult.Show(Context.ApplicationWnd); 
        }

        /// <summary>
        /// Sets manhole tops from the bottom plus a height. No terrain is involved, so only the
        /// selection is checked.
        /// </summary>
        public void AdjustManholeTopLevelToBottomLevel(string caption)
        {
            IDockableWindow longitudinalProfileWindow =
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;

           
            if (IsProfileWindowVisible(longitudinalProfileWindow))
            {
                // Unlike the ground-level commands, this profile path runs no terrain check before
                // the prompt.
                double height = GetHeight();

                if (IsHeightInvalid(height))
                {
                    return;
                }
                ILongitudalProfileDialog longitudinalProfileDialog = GetLongitudinalProfileDialog(longitudinalProfileWindow);
                ICommandResult result = longitudinalProfileDialog.RunCommandHightManholeByBottom(height);
                result.Show(Context.ApplicationWnd); 
                return;
            }

            IFogElement manholeElement = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
            
            ValidateGeneralManholeAssignment(manholeElement);

            double relativeHeight = GetHeight();

             if (IsHeightInvalid(relativeHeight))
            {
                return;
            }

            FogWorkspaceEditingOperation operation =
                    FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

            operation.StartEditing();

            IAdjustLevels adjuster = CurrentProject.Structure.Network.LevelAdjuster;
            ICommandResult commandResult =adjuster.AdjustManholeTopLevelToBottomLevel(caption, relativeHeight);
            if (commandResult.Success)
            {
                operation.StopEditing(Common.Properties.Resources.TOP_LEVEL_FROM_BOTTOM_LEVEL);
            }
            else
            {
                operation.AbortEditing();
            }
            commandResult.Show(Context.ApplicationWnd);
        }

        public void AdjustManholeBottomLevelToTopLevel(string caption)
        {
            IDockableWindow longitudinalProfileWindow =CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;

            if (IsProfileWindowVisible(longitudinalProfileWindow))
            {
                // Here the dialog is fetched, and bound to the project if it had none, before the
                // prompt. A cancelled prompt therefore still leaves it bound.
                ILongitudalProfileDialog longitudinalProfileDialog = GetLongitudinalProfileDialog(longitudinalProfileWindow);
                double height = GetHeight();
                if (IsHeightInvalid(height))
                {
                    return;
                }

                ICommandResult result = longitudinalProfileDialog.RunCommandHightManholeByTop(height);
                result.Show(Context.ApplicationWnd); 
                return;
            }

            IFogElement manholeElement = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
           
            // Only the manhole selection is required; the terrain raster is not consulted.
            ValidateGeneralManholeAssignment(manholeElement);

            double relativeHeight = GetHeight();

            if (IsHeightInvalid(relativeHeight))
            {
                return;
            }

            FogWorkspaceEditingOperation operation =
                    FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

            operation.StartEditing();

            IAdjustLevels adjuster = CurrentProject.Structure.Network.LevelAdjuster;

            ICommandResult commandResult = adjuster.AdjustManholeBottomLevelToTopLevel(caption, relativeHeight);

            if (commandResult.Success)
            {
                operation.StopEditing(Common.Properties.Resources.LOWEST_LEVEL_FROM_TOP_LEVEL);
            }
            else
            {
                operation.AbortEditing();
            }
            commandResult.Show(Context.ApplicationWnd); 
        }

        /// <summary>
        /// GetHeight returns NaN on Cancel, so this one test covers both a cancelled dialog and a
        /// zero or negative entry. For example, 0 and -2.5 are rejected while 0.01 passes. It is
        /// protected virtual, so a subclass can change the accepted range.
        /// </summary>
        protected virtual bool IsHeightInvalid(double height)
        {
            return double.IsNaN(height) || height <= 0;
        }

        /// <summary>
        /// Derives manhole levels from the connected pipes; it needs no height and no terrain.
        /// </summary>
        public void AdjustManholeLevelsToPipeLevels(string caption)
        {
            IDockableWindow longitudinalProfileWindow =
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;

            if (IsProfileWindowVisible(longitudinalProfileWindow))
            {
                ILongitudalProfileDialog longitudinalProfileDialog = GetLongitudinalProfileDialog(longitudinalProfileWindow);
                ICommandResult result = longitudinalProfileDialog.RunCommandBottomManholeToPipes();
                result.Show(Context.ApplicationWnd); 
                return;
            }

            IFogElement manholeElement = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];

            ValidateGeneralManholeAssignment(manholeElement);

            FogWorkspaceEditingOperation operation = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

            operation.StartEditing();

            IAdjustLevels adjuster = CurrentProject.Structure.Network.LevelAdjuster;
            ICommandResult commandResult = adjuster.AdjustManholeLevelsToPipeLevels(caption);

            if (commandResult.Success)
            {
                operation.StopEditing(Common.Properties.Resources.MANHOLE_LEVEL_EQUAL_TO_PIPE_LEVEL);
            }
            else
            {
                operation.AbortEditing();
            }
            commandResult.Show(Context.ApplicationWnd); 
        }

        /// <summary>
        /// The selection is checked before the raster, so when both are missing the selection
        /// message is the one raised.
        /// </summary>
        private void ValidateManholeToTerrainAssignment(IFogElement manholeElement)
        {
            ValidateGeneralManholeAssignment(manholeElement);
            ValidateTerrainModelAvailability();
        }

        private void ValidateTerrainModelAvailability()
        {
            // A null raster layer means there are no terrain levels to read.
            if (CurrentProject.Structure.RasterLayer == null)
            {
                throw new NotApplicableDataException(Common.Properties.Resources.WARNING_NO_TERRAIN_LEVEL_IN_MODEL);
            }
        }

        private void ValidateGeneralManholeAssignment(IFogElement manholeElement)
        {
            // The map path needs at least one selected feature in the layer. The pipe check raises
            // the same message text.
            if (!CartoUtils.HasNotEmptySelection(manholeElement.ESRIFeatureLayer, null))
            {
                throw new NotApplicableDataException(Common.Properties.Resources.NO_PROFILE_OR_SELECTION);
            }
        }

        /// <summary>
        /// Derives pipe levels from manhole levels. The check runs on the pipe layer's selection,
        /// not on the manholes'.
        /// </summary>
        public void AdjustPipeLevelsToManholeLevels(string caption)
        {
            IDockableWindow longitudinalProfileWindow =CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;

            if (IsProfileWindowVisible(longitudinalProfileWindow))
            {
                ILongitudalProfileDialog longitudinalProfileDialog = GetLongitudinalProfileDialog(longitudinalProfileWindow);
                ICommandResult result = longitudinalProfileDialog.RunCommandPipesToBottomManhole();
                result.Show(Context.ApplicationWnd); 
                return;
            }
           
            IFogElement pipeElement = CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME];
            
            ValidateGeneralPipeAssignment(pipeElement);

            FogWorkspaceEditingOperation operation =
                    FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

            operation.StartEditing();

            IAdjustLevels adjuster = CurrentProject.Structure.Network.LevelAdjuster;
            ICommandResult commandResult = adjuster.AdjustPipeLevelsToManholeLevels(caption);

            if (commandResult.Success)
            {
                operation.StopEditing(Common.Properties.Resources.PIPE_LEVEL_EQUAL_TO_MANHOLE_LEVEL);
            }
            else
            {
                operation.AbortEditing();
            }
            commandResult.Show(Context.ApplicationWnd); 
        }

        private void ValidateGeneralPipeAssignment(IFogElement pipeElement)
        {
            if (!CartoUtils.HasNotEmptySelection(pipeElement.ESRIFeatureLayer, null))
            {
                throw new NotApplicableDataException(Common.Properties.Resources.NO_PROFILE_OR_SELECTION);
            }
        }

        /// <summary>
        /// This check is null-safe: a missing window counts as not visible.
        /// </summary>
        private static bool IsProfileWindowVisible(IDockableWindow longitudinalProfileWindow)
        {
            return longitudinalProfileWindow != null && longitudinalProfileWindow.IsVisible();
        }


        /// <summary>
        /// The dialog is stored in the window's UserData, and the cast throws InvalidCastException
        /// if anything else is stored there. The project is assigned only when the dialog has none,
        /// so an already bound dialog keeps its project.
        /// </summary>
        private ILongitudalProfileDialog GetLongitudinalProfileDialog(IDockableWindow dockableWindow)
        {
            ILongitudalProfileDialog longitudinalProfileDialog = (ILongitudalProfileDialog)dockableWindow.UserData;
            if (longitudinalProfileDialog.IsNotProjectSpecified)
            {
                longitudinalProfileDialog.CurrentProject = CurrentProject;
            }
            return longitudinalProfileDialog;
        }

        /// <summary>
        /// Any result other than Cancel returns the entered Value, for example 1.25. Cancel falls
        /// through to NaN, which IsHeightInvalid rejects. The using block disposes the form on both
        /// paths.
        /// </summary>
        private double GetHeight()
        {
            using (FormAssignHeght formAssignHeght = new FormAssignHeght())
            {
                // The displayed precision follows the project's network level setting.
                formAssignHeght.Precision = Extension.Options.ProjectSettings.NetworkLevelPrecision;
                if (formAssignHeght.ShowDialog(Context.ApplicationWnd) != DialogResult.Cancel)
                {
                    return formAssignHeght.Value;
                }
            }
            return double.NaN;
        }
    }
}
