#region Using

using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Assignment.Automatic;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site;
using FOG.Project.Network;

using System;
using System.Collections.Generic;
using System.Linq;

using FOG.Project.HystemExtran7.Properties;
using System.Windows.Forms;

using ApplicationContext = FOG.Common.ApplicationContext;

#endregion

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
	#region He7AssignmentWorkflow

	/// <summary>
	///   Represents a fog automatic assignment workflow.
	/// </summary>
	internal class He7AssignmentWorkflow : FogAutomaticAssignmentWorkflow
	{
		#region Construction

		/// <summary>
		///   Initializes a new instance of the <see cref="He7AssignmentWorkflow"/> class.
		/// </summary>
		/// <param name="structure">The structure the menu will work with.</param>
		/// <param name="context">Fog application context.</param>
		public He7AssignmentWorkflow(IFogStructure structure, ApplicationContext context) : base(structure, context)
		{
		}

		#endregion

		#region Automatic assignment

		/// <summary>
		///   Runs automatic assignment - assigns runoff sources to connection points automatically.
		/// </summary>
		public void AutomaticAssign()
		{
			IHe7AutomaticAssigningOptions options = CollectAutomaticAssignmentOptions();

			using (var dlg = new He7CatchmentAutomaticAssignDialog(Structure, options))
			{
				// Assignment runs only when the user confirms. The same options instance given to
				// the dialog is passed on.
				if (dlg.ShowDialog(OwnerHwnd) == DialogResult.OK)
				{
					AutomaticAssign(options);
				}
			}
		}

		/// <summary>
		///   Collects initial automatic assignment options from the current selection.
		/// </summary>
		/// <returns>Automatic assignment options.</returns>
		private IHe7AutomaticAssigningOptions CollectAutomaticAssignmentOptions()
		{
			// The selection flags are taken from the current map state, so the dialog opens with
			// the selection options already filled in.
			bool areDataSelected = IsAnyCatchmentSelected();
			bool areConnectionPointsSelected = Structure["ConnectionPoint"].IsExistSelection;

			return new He7AutomaticAssigningOptions
			{
				AssignmentSourceType = AssignmentSourceType.Catchment,
				SelectedData = areDataSelected,
				SelectedConnectionPoints = areConnectionPointsSelected,
			};
		}

		/// <summary>
		///   Runs automatic assignment - assigns runoff sources to connection points automatically.
		/// </summary>
		/// <param name="options">Automatic assigning options.</param>
		/// <exception cref="ArgumentNullException">
		///   The <paramref name="options"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		private void AutomaticAssign(IHe7AutomaticAssigningOptions options)
		{
			if (options == null)
				throw new ArgumentNullException("options");

			// All edits made by the chosen assigner are collected in this one operation, so a
			// single undo reverts the whole run.
			var editOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);

			try
			{
				editOperation.StartEditing();
				// A new collector is created for each run, so the empty name notice reflects only
				// this assignment.
				IFogAutomaticAssignmentReportCollector collector = new FogAutomaticAssignmentReportCollector();

				// Site areas and point sources use the site area assigner. Every other type,
				// including Catchment and SanitaryCatchment, falls through to the catchment
				// assigner.
				switch (options.AssignmentSourceType)
				{
					case AssignmentSourceType.SiteArea:
					case AssignmentSourceType.StormPointSource:
					case AssignmentSourceType.SanitaryPointSource:
						var siteAreaAssigner = new SiteAreaAssigner(this);
						siteAreaAssigner.AutomaticAssign(options, collector);
						break;

					default:
						var catchmentAssigner = new CatchmentAssigner(this);
						catchmentAssigner.AutomaticAssign(options, collector);
						break;
				}

				// The resource text is the label the user sees for this step in undo and redo.
				editOperation.StopEditing(Resources.UNDO_REDO_AUTOMATIC_ASSIGNMENT);

				Context.DefaultMapContext.Refresh();
				OnAutomaticAssignmentPerformed(collector);
			}
			catch (Exception)
			{
				// Any exception discards the partial edits before being rethrown, so the workspace
				// is not left half assigned.
				editOperation.AbortEditing();
				throw;
			}
		}

		/// <summary>
		///   Called when the automatic assignment has been performed.
		/// </summary>
		/// <param name="reportCollector">Collector of messages from automatic assignment.</param>
		private void OnAutomaticAssignmentPerformed(IFogAutomaticAssignmentReportCollector reportCollector)
		{
			// The user is told only when sources were skipped because their names were empty. A
			// run with no skipped sources stays silent.
			if (reportCollector.WereSourcesWithEmptyNamesFoundAndIgnored)
			{
				Context.ShowInfoMessage(Resources.SOME_RUNOFF_SOURCES_WERE_NOT_ASSIGNED_BECAUSE_OF_EMPTY_NAME);
			}
		}

		#endregion

		#region AssignableSourceGeometryValidator nested type

		private class AssignableSourceGeometryValidator : AssignableSourceGeometryValidator<IHe7AutomaticAssigningOptions>
		{
			public AssignableSourceGeometryValidator(IFogStructure structure) : base(structure)
			{
			}

			public override void ValidateGeometriesOfElementsInvolved(IFogProgressBar progressBar, IHe7AutomaticAssigningOptions options)
			{
				var elements = new List<IFogElement>();

				// Geometries are collected only for the ClosestArea method. Other methods
				// leave the list empty.
				if (options.AssignmentSourceType == AssignmentSourceType.Catchment &&
					options.Method == CatchmentAssigningMethod.ClosestArea)
				{
					IFogElement catchment = Structure["Catchment"];
					// When only selected data is wanted and nothing is selected in this layer, the
					// layer is left out rather than validated in full.
					if (options.SelectedData == false || catchment.SelectedFeatureCount > 0)
					{
						elements.Add(catchment);
					}
				}

				if (options.AssignmentSourceType == AssignmentSourceType.SanitaryCatchment &&
					options.Method == CatchmentAssigningMethod.ClosestArea)
				{
					IFogElement sanatryCatchment = Structure["SanitaryCatchment"];
					if (options.SelectedData == false || sanatryCatchment.SelectedFeatureCount > 0)
					{
						elements.Add(sanatryCatchment);
					}
				}

				if (options.AssignmentSourceType == AssignmentSourceType.SiteArea &&
					options.Method == CatchmentAssigningMethod.ClosestArea)
				{
					IList<IFogSiteLayer> siteLayers = options.SiteLayers;
					// With SelectedData set, only site layers that have a selection are validated.
					// Otherwise every configured site layer is validated.
					if (options.SelectedData)
					{
						elements.AddRange(siteLayers
							.Where(siteLayer => siteLayer.Element.SelectedFeatureCount > 0)
							.Select(siteLayer => siteLayer.Element));
					}
					else
					{
						elements.AddRange(siteLayers
							.Select(siteLayer => siteLayer.Element));
					}
				}

				IFogElementGeometryValidator validator = new FogElementGeometryValidator();
				IEnvelope extent = null;
				validator.Validate(elements.ToArray(), progressBar, extent, options.SelectedData);
			}
		}

		#endregion

		#region CatchmentAssigner nested type

		private class CatchmentAssigner : Assigner<IHe7AutomaticAssigningOptions>
		{
			public CatchmentAssigner(He7AssignmentWorkflow workflow) : base(workflow)
			{
				// Both assigners share this validator and differ only in the batch assigner they
				// create.
				m_geometryValidator = new AssignableSourceGeometryValidator(workflow.Structure);
			}

			protected override IFogBatchRunoffSourceAssigner CreateAssigner(IHe7AutomaticAssigningOptions options,
				IFogProgressBar delegatedProgressBar, IFogProgressBar auxiliaryProgressBar)
			{
				return new He7BatchCatchmentAssigner(Structure)
				{
					Options = options,
					ProgressBar = delegatedProgressBar,
					AuxiliaryProgressBar = auxiliaryProgressBar
				};
			}
		}

		#endregion

		#region SiteAreaAssigner nested type

		private class SiteAreaAssigner : Assigner<IHe7AutomaticAssigningOptions>
		{
			public SiteAreaAssigner(He7AssignmentWorkflow workflow) : base(workflow)
			{
				m_geometryValidator = new AssignableSourceGeometryValidator(workflow.Structure);
			}

			protected override IFogBatchRunoffSourceAssigner CreateAssigner(IHe7AutomaticAssigningOptions options,
				IFogProgressBar delegatedProgressBar, IFogProgressBar auxiliaryProgressBar)
			{
				return new He7BatchSiteAreaAssigner(Structure)
				{
					Options = options,
					ProgressBar = delegatedProgressBar,
					AuxiliaryProgressBar = auxiliaryProgressBar
				};
			}
		}

		#endregion
	}

	#endregion
}
