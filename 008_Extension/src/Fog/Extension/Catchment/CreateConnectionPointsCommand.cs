/*
 * Creates connection points for the selected features of the catchment's connection point parent
 * class, within one workspace edit operation. The command is enabled only when the base conditions
 * hold and the editor is editing the current project. It also needs a ConnectionPoint element with
 * a feature layer, and the parent element must be a feature class with a selection. A click starts
 * the edit, runs the creation, stops the edit under the command's caption, and refreshes the
 * active view. On any failure the edit is aborted: silently for OperationAbortedException, with a
 * spatial-index message for the grid size exception, and with the generic error otherwise.
 */
using ESRI.ArcGIS.ArcMapUI;
using FOG.Common;
using FOG.Interfaces;
using System;

namespace Fog.Extension.Catchment
{
    /// <summary>
    /// Кнопка "Создавать точки включения для выбранных самотечных коллекторов"
    /// </summary>
    public abstract class CreateConnectionPointsCommand : Fog.Extension.Impl.FogMxCommand
    {
        protected CreateConnectionPointsCommand()
        {
            BitmapName = "Fog.Extension.Catchment.res.CreateConnectionPointsCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Catchment_CreateConnectionPointsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.CREATE_CONNECTION_POINTS_COMMAND);
        }

        /// <summary>
        /// Основная логика комманды
        /// </summary>
        protected override void OnClicked()
        {
            // Created before the try so that every catch block can abort the same edit; if Create
            // itself throws, the exception leaves the method.
            FogWorkspaceEditingOperation edit =
                FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

            try
            {
                edit.StartEditing();
                CurrentProject.Structure.Catchment.CreateConnectionPointsBySelection();
                // The edit is stopped before the refresh, so the view is redrawn after the edit
                // ends.
                edit.StopEditing(FOG.Extension.Properties.Resources.CREATE_CONNECTION_POINTS_COMMAND);
                ((IMxDocument)CurrentProject.Structure.Application.Document).ActiveView.Refresh();
            }
            catch (OperationAbortedException)
            {
                // Treated as a cancellation: the edit is rolled back and no message is shown.
                edit.AbortEditing();
            }
            catch (FogCursorSpatialIndexInvalidGridSizeException)
            {
                edit.AbortEditing();
                // The message is formatted with the ConnectionPoint element's database name.
                Context.ShowErrorMessage(
                    string.Format(
                        FOG.Extension.Properties.Resources.SPATIAL_INDEX_OF_FEATURE_CLASS_DOES_NOT_ALLOW_TO_ADD_VERY_BIG_GEOMETRIES,
                        CurrentProject.Structure["ConnectionPoint"].DBName));
            }
            catch (Exception exc)
            {
                edit.AbortEditing();
                Context.ShowUnknownErrorMessage(exc);
            }
        }

        /// <summary>
        /// Условие доступности комманды
        /// </summary>
        protected override bool IsEnabled()
        {
            if (!base.IsEnabled())
                return false;

            if (!this.Extension.Editor.IsEditingCurrentProject)
                return false;

            if (CurrentProject.Structure["ConnectionPoint"] == null ||
                CurrentProject.Structure["ConnectionPoint"].ESRIFeatureLayer == null)
                return false;
            // The parent element is looked up by the name held in the catchment's
            // ConnectionPointParent.
            IFogElement connectionPointParent = CurrentProject.Structure[CurrentProject.Structure.Catchment.ConnectionPointParent];
            if (connectionPointParent == null || !connectionPointParent.IsFeatureClass)
                return false;
            if (!connectionPointParent.IsExistSelection)
                return false;
            return true;
        }
    }

}
