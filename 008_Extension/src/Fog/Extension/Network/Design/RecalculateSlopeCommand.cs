/*
 * Recomputes the slope stored on pipe features from each pipe's from level, to level and length,
 * within one workspace edit. It first checks that the pipe element has a mapped Slope field. It
 * then walks the selected pipes, or all pipes when none are selected, with an update cursor and
 * writes only rows whose slope changes. Once editing stops, the pipe objects for the visited IDs
 * are refreshed and profile network values reloaded. Any exception aborts the edit, and the layer
 * is redrawn either way.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using System.Collections.Generic;

namespace Fog.Extension.Network.Design
{
	public abstract class RecalculateSlopeCommand : FogMxCommand
	{
		protected RecalculateSlopeCommand()
		{
			BitmapName = "Fog.Extension.Network.Design.res.RecalculateSlopeCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOGDesign_RecalculateSlopeCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.RECALCULATE_SLOPE_COMMAND);
		}

		protected override void OnClicked()
		{
			IFogElement pipeElement = CurrentProject.Structure["Pipe"];
			IFogField fogField = pipeElement.Fields["Slope"];
			// A missing field or a negative ESRIIndex means the feature class has no Slope column,
			// so the command warns and returns before any edit starts.
			if (fogField == null || fogField.ESRIIndex < 0)
			{
				Context.ShowWarningMessage(FOG.Extension.Properties.Resources.PROJECT_DOESNT_SUPPORT_SLOPES);
				return;
			}

			var pipesLayer = pipeElement.ESRIFeatureLayer;
			FogWorkspaceEditingOperation editingOperation = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

			try
			{
				editingOperation.StartEditing();
				// A nonzero selection count limits both the progress total and the cursor to the
				// selection; zero means every pipe feature is visited.
				int numSelectedFeatures = CartoUtils.GetSelectedFeatureCount(pipesLayer);
				using (var progressBar = new ArcMapStatusBarProgressBar(Context.Application.StatusBar))
				{
					progressBar.Initialize(FOG.Extension.Properties.Resources.RECALCULATE_SLOPE_COMMAND + "...", numSelectedFeatures > 0 ? numSelectedFeatures : pipeElement.FeatureCount);
					var pipeQueryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(
						pipeElement, true, false, "PipeID", "FromLevel", "ToLevel", "Length", "Slope"), string.Empty);
					// Every visited row's PipeID is collected, including rows whose slope stays
					// the same; null IDs are left out and the set ignores duplicates.
					var updatedPipeIDs = new HashSet<string>();
					CursorOptions options = numSelectedFeatures > 0 ? CursorOptions.Selected : CursorOptions.All;
					using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(pipesLayer, pipeQueryFilter, options))
					{
						foreach (var row in updateCursor.Rows)
						{
							var pipeIDVal = pipeElement.GetRowValue<string>(row, "PipeID");
							if (pipeIDVal!=null && !updatedPipeIDs.Contains(pipeIDVal))
							{
								updatedPipeIDs.Add(pipeIDVal);
							}													
							double? fromLevel = pipeElement.GetNullableRowValue<double>(row, "FromLevel");
							double? toLevel = pipeElement.GetNullableRowValue<double>(row, "ToLevel");
							double? length = pipeElement.GetNullableRowValue<double>(row, "Length");
							double? slope = pipeElement.GetNullableRowValue<double>(row, "Slope");
							double? recalculatedSlope = null;
							// If any level or the length is missing, recalculatedSlope stays null,
							// so an existing stored slope is cleared.
							if (fromLevel.HasValue && toLevel.HasValue && length.HasValue)
							{
								recalculatedSlope = CurrentProject.Structure.Network.CalculateSlopeInFormattedUnits(fromLevel.Value, toLevel.Value, length.Value);

								// A result of double.MinValue is treated as "no slope" and stored
								// as null.
								if (recalculatedSlope == double.MinValue)
								{
									recalculatedSlope = null;
								}
							}

							// Nullable comparison treats null and null as equal, so a row is
							// written only on a real change; for example, stored 0.5 and
							// recalculated 0.5 cause no write.
							if (slope != recalculatedSlope)
							{
                                pipeElement.SetRowValue(row, "Slope", recalculatedSlope);
								updateCursor.UpdateCurrent();
							}
							progressBar.Step();
						}
					}
					CommonUtils.ReleaseComObject(pipeQueryFilter);
					// Editing is stopped under the command caption before the object group and
					// profile values are refreshed from the features.
					editingOperation.StopEditing(FOG.Extension.Properties.Resources.RECALCULATE_SLOPE_COMMAND);
					pipeElement.FogObjectGroup.UpdateObjectsByFeatures(updatedPipeIDs);
					Extension.ProfileManager.ReloadProfileNetworkValues();
				}
			}
			catch (System.Exception exp)
			{
				// Any failure rolls back the whole operation and is reported to the user.
				editingOperation.AbortEditing();
				Context.ShowUnknownErrorMessage(exp);
			}
			finally
			{
				// Runs after both success and failure so the map shows the pipes' current state.
				Context.DefaultMapContext.Refresh(pipesLayer, true);
			}			
		}

		protected override bool IsEnabled()
		{
			// The command writes features, so it is enabled only while the current project is
			// being edited.
			return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
		}
	}
}
