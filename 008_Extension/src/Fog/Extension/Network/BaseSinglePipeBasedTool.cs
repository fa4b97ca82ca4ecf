/*
 * Base for map tools that act on exactly one pipe chosen by a rectangle or a click. It turns the
 * drawn geometry into a search area, finds the pipes under it, and passes a single pipe's object
 * ID to the subclass's DoActionWithPipe. When several pipes are found, the user picks one in an
 * identify dialog, and when none are found a warning is shown. Any exception on this path is
 * reported as an unknown error instead of leaving the map event.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Project;
using FOG.Project.Network.Location;

namespace Fog.Extension.Network
{
	public abstract class BaseSinglePipeBasedTool : Impl.FogMxTool
	{
		protected override void OnClicked()
		{
			m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
		}

		public override bool OnDeactivate()
		{
			if (m_mapSelection != null)
			{
				m_mapSelection.BreakSelect();
				m_mapSelection = null;
			}

			return true;
		}

		public override void OnStopSelect(ESRI.ArcGIS.Geometry.IGeometry selection)
		{
			try
			{
				if (CurrentProject == null)
				{
					return;
				}

				var envelope = selection.Envelope;

				// A degenerate envelope that is a line, with zero width but some height or the
				// reverse, is ignored rather than used as a selection.
				if (envelope.Width == 0.0 && envelope.Height > 0.0 ||
					envelope.Width > 0.0 && envelope.Height == 0.0)
				{
					return;
				}

				// determine selection tolerance with regards to the "current view scale".
				if (envelope.Width == 0.0 && envelope.Height == 0.0)
				{
					// A single click gives an empty envelope, so the clicked point is grown into a
					// circle whose radius is the map distance covered by 7 screen pixels at the
					// current zoom.
					double buffer = Math.Abs(
						Context.DefaultMapContext.GetMapPointFromMouseCoord(0, 0).X -
						Context.DefaultMapContext.GetMapPointFromMouseCoord(7, 0).X);
					selection = ((ESRI.ArcGIS.Geometry.ITopologicalOperator)selection.Envelope.UpperLeft).Buffer(buffer);
				}

				// The search geometry is brought to the spatial reference of the Pipe element
				// before pipes are looked up in it.
				GeometryUtils.Calibrate(
					selection, CurrentProject.Structure["Pipe"].ESRISpatialReference);

				var pipeInfo = new FogSelectedPipesLocator(CurrentProject.Structure)
					.FindSelectedPipes(selection);

				if (pipeInfo.Count == 0)
				{
					Context.ShowWarningMessage(
						FOG.Common.Properties.Resources.ERROR_YOU_SHOULD_SELECT_AT_LEAST_ONE_PIPE);
				}
				else if (pipeInfo.Count == 1)
				{
					DoActionWithPipe(pipeInfo[0].OID);
				}
				else
				{
					IFOGObjectNameSelection objectSelection =
						new FOGObjectNameSelection();

					objectSelection.Add(pipeInfo);

					using (FOGIntermediateIdentifyForm form =
						new FOGIntermediateIdentifyForm(
							CurrentProject, objectSelection))
					{
						if (form.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
						{
							// Pending window messages are processed before the pipe action runs.
							System.Windows.Forms.Application.DoEvents();

							// A pipe is acted on only when the dialog returns a group name and a
							// non-negative object ID.
							if (!string.IsNullOrEmpty(form.SelectedGroupName) &&
								form.SelectedOid > -1)
							{
								DoActionWithPipe(form.SelectedOid);
							}
						}
					}
				}
			}
			catch (Exception ex) 
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}

		/// <summary>
		/// Receives the object ID of the one pipe chosen, and each derived tool defines what is
		/// done with it.
		/// </summary>
		protected abstract void DoActionWithPipe(int pipeOid);
	}
}
