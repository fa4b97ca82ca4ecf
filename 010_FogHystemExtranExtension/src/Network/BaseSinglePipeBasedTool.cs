/*
 * Base for map tools that act on exactly one pipe. A click starts a rectangle selection on the
 * map, and OnStopSelect resolves the finished geometry to pipes in the current project. A single
 * hit goes straight to the subclass through DoActionWithPipe, several hits open a dialog where the
 * user picks one, and no hit gives a warning. OnDeactivate cancels a selection that is still
 * running.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Project.Network.Location;
using FOG.Interfaces;
using FOG.Project;
using ESRI.ArcGIS.Geometry;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension.Network
{
    public abstract class BaseSinglePipeBasedTool : FogMxTool
	{
		#region Base overrides
		protected override void OnClicked()
		{
			m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
		}

		public override bool OnDeactivate()
		{
			// Clearing the field lets the next click start a fresh selection.
			if (m_mapSelection != null)
			{
				m_mapSelection.BreakSelect();
				m_mapSelection = null;
			}
			return true;
		}

		public override void OnStopSelect(IGeometry selection)
		{
			try
			{
				if (CurrentProject == null)
				{
					return;
				}

				var selectionEnvelope = selection.Envelope;
				if (selectionEnvelope.Width == 0.0 && selectionEnvelope.Height > 0.0 || selectionEnvelope.Width == 0.0 && selectionEnvelope.Height > 0.0)
				{
					return;
				}

				// A plain click gives an empty envelope. It is turned into a circle around that
				// point, with the map width of 7 screen pixels as the radius; for example, at 0.5
				// map units per pixel the radius is 3.5.
				if (selectionEnvelope.Width == 0.0 && selectionEnvelope.Height == 0.0)
				{
                    double buffer = Math.Abs(Context.DefaultMapContext.GetMapPointFromMouseCoord(0, 0).X -
                                             Context.DefaultMapContext.GetMapPointFromMouseCoord(7, 0).X);
					selection = ((ITopologicalOperator)selectionEnvelope.UpperLeft).Buffer(buffer);
				}

				// The search geometry is calibrated to the spatial reference of the "Pipe" layer
				// set before the pipe lookup.
				GeometryUtils.Calibrate(selection, ((IFogDataLayerSet)((FOG.Interfaces.IFogDbContext<IFogElement>)CurrentProject.Structure)["Pipe"]).ESRISpatialReference);
				var selectedPipes = new FogSelectedPipesLocator(CurrentProject.Structure).
					FindSelectedPipes(selection);

				if (selectedPipes.Count == 0)
				{
                    Context.ShowWarningMessage(FOG.Common.Properties.Resources.ERROR_YOU_SHOULD_SELECT_AT_LEAST_ONE_PIPE);
				}
				else if (selectedPipes.Count == 1)
				{
					DoActionWithPipe(selectedPipes[0].OID);
				}
				else
				{
                    var objectSelection = new FOGObjectNameSelection();
					objectSelection.Add(selectedPipes);

                    using (var form = new FOGIntermediateIdentifyForm(CurrentProject, objectSelection))
					{
						if (form.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
						{
							System.Windows.Forms.Application.DoEvents();
							// OK alone is not enough: the dialog must also report a group name and
							// an OID of 0 or more.
							if (!string.IsNullOrEmpty(form.SelectedGroupName) && form.SelectedOid > -1)
							{
								DoActionWithPipe(form.SelectedOid);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
                // Any failure in the lookup or in the subclass action ends here as an
                // unknown-error message.
                Context.ShowUnknownErrorMessage(ex);
			}
		}

		#endregion

		protected abstract void DoActionWithPipe(int pipeOid);
	}
}
