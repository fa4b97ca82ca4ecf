/*
 * A two-mode map tool for assigning sources to network targets by hand. In source mode a selection
 * picks source features. Space with sources selected stores them and switches to target mode,
 * where the next selection picks one target and Assign hands sources and target to
 * He7SimpleManualAssigner. Escape or a finished assignment returns to source mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign.SimpleManual;
using FOG.Project.Network.Location;
using FOG.Project.Properties;
using FOG.Project.HystemExtran7.Properties;
using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
	[ComVisible(true)]
	[Guid("77D20F1C-100E-45FD-AB3F-DAD5D091C5B3")]
	[ProgId("Fog.HystemExtran.Extension.Catchment.ManualAssignmentTool")]
	[ClassInterface(ClassInterfaceType.None)]
    public class ManualAssignmentTool : BaseManualAssignmentTool
    {
		#region Literals

        /// <summary>
        /// True while waiting for a target selection and false while selecting sources. It is
        /// protected so ReassignManuallyTool can read it in its cursor logic.
        /// </summary>
        protected bool m_targetMode;


        #endregion

        // ReSharper disable once FieldCanBeMadeReadOnly.Local
        private IDictionary<IFogElement, IEnumerable<string>> m_sourcesToAssign;

        /// <summary>
        /// Built once from embedded cursor resources: pipe and manhole cursors for target mode, the
        /// area cursor for source mode.
        /// </summary>
        private readonly Cursor m_pipeCursor;
        private readonly Cursor m_manholeCursor;

        private readonly Cursor m_areaCursor;

		#region Constructors
		public ManualAssignmentTool()
		{
		    var stream = new System.IO.MemoryStream(Fog.HystemExtran.Extension.Properties.Resources.Cursor_Pipe);
            m_pipeCursor = new Cursor(stream);

		    var stream1 = new System.IO.MemoryStream(Fog.HystemExtran.Extension.Properties.Resources.Cursor_Manhole);
            m_manholeCursor = new Cursor(stream1);

		    var stream2 = new System.IO.MemoryStream(Fog.HystemExtran.Extension.Properties.Resources.Cursor_Area);
            m_areaCursor = new Cursor(stream2);

            CurrentCursor = m_areaCursor;
			
			BitmapName = "Fog.HystemExtran.Extension.Catchment.res.ManualAssignmentTool.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "Fog_HystemExtran_Extension_Catchment_ManualAssignmentTool";
			m_startSelect = false;
		    m_targetMode = false;
        }
		#endregion Constructors
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[] {
				FOG.Project.HystemExtran7.Properties.Resources.MANUAL_ASSIGNMENT_TOOL,
				Fog.HystemExtran.Extension.Properties.Resources.MANUAL_ASSIGN_TOOL_MESSAGE,
				FOG.Project.HystemExtran7.Properties.Resources.MANUAL_ASSIGNMENT_TOOL});

		}

        /// <summary>
        /// The two reassigned source types disable this tool. ReassignManuallyTool overrides
        /// IsEnabled without this check.
        /// </summary>
        protected override bool IsEnabled()
        {
            if (base.IsEnabled() && SourceType != ManualAssignmentSourceType.ReassignedToPipe && SourceType != ManualAssignmentSourceType.ReassignedToManhole)
            {
                return true;
            }
            return false;
        }
		public override void OnKeyDown(int keyCode, int shift)
		{
			try
			{
				// Keys are interpreted only while no selection drag is in progress, and the base
				// handler runs in every case.
				if (!m_startSelect)
				{
					if (keyCode == (int)Keys.Space)
					{
						//[space]
						if (!m_targetMode)
						{
							// Target mode is entered only if at least one source was gathered.
							// With none, the user is told and the mode stays unchanged.
							m_sourcesToAssign = GetSources();
							if (m_sourcesToAssign.Count > 0)
							{
								m_targetMode = true;
								UpdateCursor();
							}
							else
							{
								Context.ShowInfoMessage("No source selected");
							}
						}
						else
						{
							m_targetMode = false;
							UpdateCursor();
						}
					}
					else if (keyCode == (int)Keys.Escape)
					{
						// Esc-key
						ClearSelections();
						// Escape clears the selections in either mode and leaves target mode if
						// active. m_sourcesToAssign is kept until the next Space replaces it.
						if (m_targetMode)
						{
							m_targetMode = false;
							UpdateCursor();
						}
					}
				}
				base.OnKeyDown(keyCode, shift);
			}
			catch(Exception ex)
			{
                Context.ShowUnknownErrorMessage(ex);
			}
		}

		public override void OnStopSelect(IGeometry selection)
		{
			try
			{
				m_startSelect = false;

			    if (m_targetMode)
			    {
			        // A selection that hits no target leaves the tool in target mode so the user
			        // can try again.
			        var destinationTargetId = GetTargetId(selection);
                    if (destinationTargetId != null)
                    {
                        Assign(destinationTargetId);
                    }
                }
			    else
			    {
			        SelectSourceFeatures(selection);
			    }
			}
            catch (FogValidationException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
			catch(Exception ex)
			{
                Context.ShowUnknownErrorMessage(ex);
			}
		}

	    private string[] TargetElementNames { get; set; }

        /// <summary>
        /// If validation fails, the user sees the reason and may confirm anyway; otherwise nothing
        /// changes. After assigning, the ConnectionLine layer is redrawn if it is visible, and the
        /// tool returns to source mode with its selections cleared.
        /// </summary>
        private void Assign(He7SimpleManualAssigner.AssignmentTarget target)
		{
            var assigner = new He7SimpleManualAssigner(CurrentProjectStructure);
			//don't let the user to assigner msg n or more PointSource to subcatchment
			//don't let the user to assigner msg n or more Catchment to SubCatchment
			//it would change the matrix --> simulation operation refuse
			string invalidAssignmentMessage;
            if (!assigner.ValidateAssigment(m_sourcesToAssign, target, out invalidAssignmentMessage))
            {
				string messageFormat = invalidAssignmentMessage + Environment.NewLine + Fog.HystemExtran.Extension.Properties.Resources.ASSIGN_NEVERTHELESS_QUESTION;
				if(Context.ShowYesNoQuestion(messageFormat) != DialogResult.Yes)
				{
					return;
				}
			}


			assigner.AssignSourcesToTarget(m_sourcesToAssign, target);

		    var assignmentLayer = ((IFogDataLayerSet)CurrentProjectStructure["ConnectionLine"]).ESRIFeatureLayer;
		    if (assignmentLayer != null)
		    {
		        if (assignmentLayer.Visible)
		        {
		            Context.DefaultMapContext.Refresh(assignmentLayer);
		        }
		    }

            m_targetMode = false;
			UpdateCursor();

			ClearSelections();
		}

        /// <summary>
        /// Returns null when nothing is hit, and returns the object directly when exactly one
        /// object of one element is hit. Otherwise, for example with two manholes or a connection
        /// point plus a stormwater treatment, a dialog lets the user choose; cancelling or leaving
        /// it empty gives null.
        /// </summary>
        private He7SimpleManualAssigner.AssignmentTarget GetTargetId(IGeometry selection)
        {
            var id = new FOG.Project.Network.Location.FogElementItemsLocator(CurrentProject.Structure);
            var groupObjectsNames = new List<IFogGroupObjectNamesList>();
            foreach (string elName in TargetElementNames)
            {
                IFogGroupObjectNamesList objNames = id.Find(elName, selection);
                if (objNames.Any())
                {
                    groupObjectsNames.Add(objNames);
                }
            }
            if (groupObjectsNames.Count == 0)
            {
                return null;
            }

            if (groupObjectsNames.Count == 1 && groupObjectsNames[0].Count == 1)
            {
                var name = groupObjectsNames[0][0];
                return new He7SimpleManualAssigner.AssignmentTarget(name.ParentGroup.GroupName, name.ID);
            }
            IFOGObjectNameSelection objNameSelection = new FOGObjectNameSelection();
            foreach (IFogGroupObjectNamesList nameList in groupObjectsNames)
            {
                objNameSelection.Add(nameList);
            }
            using (var dlg = new FOG.Project.FOGIntermediateIdentifyForm(CurrentProject, objNameSelection))
            {
                dlg.Text = "Choose target";
                if (dlg.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
                {
                    // Processes pending window messages, such as repainting behind the closed
                    // dialog, before the assignment runs.
                    System.Windows.Forms.Application.DoEvents();
                    if (!string.IsNullOrEmpty(dlg.SelectedGroupName) && !string.IsNullOrEmpty(dlg.SelectedId))
                    {
                        return new He7SimpleManualAssigner.AssignmentTarget(dlg.SelectedGroupName, dlg.SelectedId);
                    }
                }
            }

            return null;
        }

		protected virtual void UpdateCursor()
		{
			// The manhole cursor appears only when Manhole is the sole target name. Any other set,
			// such as ConnectionPoint with StormwaterTreatment, gets the pipe cursor.
			if (m_targetMode)
			{
				// Switch display to target highlight mode
			    CurrentCursor = TargetElementNames.Length == 1 && TargetElementNames[0] == "Manhole" ? m_manholeCursor : m_pipeCursor;
			}
			else
			{
				// Switch to catchment selection mode
			    CurrentCursor = m_areaCursor;
			}
		}

		/// <summary>
		/// Maps the source type to the element names allowed as targets. For example, Inlet targets
		/// only Manhole, SiteArea targets ConnectionPoint or StormwaterTreatment, and types such as
		/// PointSource fall to ConnectionPoint.
		/// </summary>
		protected override void UpdateSourceType()
		{
			base.UpdateSourceType();

			switch (SourceType)
			{
				case ManualAssignmentSourceType.ExternalArea:
				case ManualAssignmentSourceType.Inlet:
				case ManualAssignmentSourceType.ReassignedToManhole:
					TargetElementNames = new[] { "Manhole" };
					break;
				case ManualAssignmentSourceType.Catchment:
				case ManualAssignmentSourceType.SiteArea:
					TargetElementNames = new[] { "ConnectionPoint", "StormwaterTreatment"};
					break;
				default:
					TargetElementNames = new[] { "ConnectionPoint" };
					break;
			}

			UpdateCursor();
		}
	}
}
