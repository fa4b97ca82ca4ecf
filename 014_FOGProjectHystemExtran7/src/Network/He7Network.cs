/*
 * Specializes the shared pipe network for this model by wiring in its own slope calculator,
 * manhole and pipe constructors, selection, level tools and pipe splitter. The constructor builds
 * these helpers in a fixed order because the pipe network constructor copies references to the
 * manhole constructor and slope calculator made just before it. After deletes or moves, the delete
 * and move handlers keep dependent data in step with the edited objects: catchment connection
 * points, connection lines, group items, catchment references and virtual area geometries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Network.AdjustLevel;
using FOG.Project.HystemExtran7.Network.Assign;
using FOG.Project.HystemExtran7.Network.Statistics;
using FOG.Project.HystemExtran7.Objects.VirtualArea;
using FOG.Project.Network;
using FOG.Project.Network.Construction;
using FOG.Project.Network.Selection;
using FOG.Project.Properties;

namespace FOG.Project.HystemExtran7.Network
{
	internal sealed class He7Network : FogNetwork, IHe7Network
	{
		#region public
		public He7Network(IBelnoTra extension) : base(extension)
		{
			ModelRoughnessFieldName = "Roughness";
			SlopeCalculator = new He7NetworkSlopeCalculator();
			ManholeConstructor = new He7ManholeConstructor(extension);
			m_networkSelection = new He7NetworkSelection(extension);
			// ManholeConstructor and SlopeCalculator must already be assigned at this point; the
			// object initializer reads them now, so building this first would hand the pipe
			// constructor unset values.
			PipeNetworkConstructor = new He7PipeNetworkConstructor(extension) 
			{
				ManholeConstructor = this.ManholeConstructor, 
				SlopeCalculator = this.SlopeCalculator
			};

			ModelSurfaceLevelFieldName = "SurfaceLevel";
			ModelSurfaceLevelStatusFieldName = "SurfaceLevelStatus";
			LevelAdjuster = new He7LevelAdjuster(extension);
			LevelAssignerGui = new He7FogLevelAssignerWithGui(extension);
		}

		protected override IFogOldStyleValidations InitializeOldStyleErrorChecking()
		{
			var oldStyleValidations = new FogOldStyleValidations();
			oldStyleValidations.Structure = Structure;
			return oldStyleValidations;
		}

		protected override FogPipeByManholeSplitter CreatePipeByManholeSplitter()
		{
			return new He7PipeByManholeSplitter(CurrentProject);
		}

		/// <summary>
		/// The keys of the list are element internal names and the values are the IDs of deleted
		/// objects. Deleted pipes lose their catchment connection points, while other elements lose
		/// the connection lines that target them. Every group, pipes included, then has its group
		/// items and catchment references cleaned.
		/// </summary>
		public override void OnNetworkObjectsDeleted(IDictionary<string, IEnumerable<string>> list)
		{
			var lineBuilder = new He7ConnectionLineBuilder(Structure);
			var dependencyCleaner = new He7DependencyCleaner(Structure);
			foreach (KeyValuePair<string, IEnumerable<string>> group in list)
			{
				IFogElement element = Structure[group.Key];

				if (element.InternalName == "Pipe")
				{
					Structure.Catchment.DeleteConnectionPoints(list[element.InternalName].ToArray());
				}
				else
				{
					lineBuilder.DeleteAllConnectionsForTargetObjects(element, group.Value.ToArray());
				}

				dependencyCleaner.DeleteAllGroupItemsAndCatchmentReferences(element, group.Value.ToArray());
			}
		}

		/// <summary>
		/// Virtual area geometries are updated first, and only for moved pipes. A dictionary holds
		/// at most one "Pipe" key, so this loop runs once at most. Connection lines are then
		/// refreshed for every moved group, whatever its element.
		/// </summary>
		public override void OnNetworkObjectsMoved(IDictionary<string, IEnumerable<string>> list)
		{
			foreach (var pair in list.Where(group => group.Key == "Pipe"))
			{
				var geometryUpdater = new He7VirtualAreaGeometryUpdater(Structure);
				geometryUpdater.UpdateVirtualAreaGeometriesForPipesConnected(pair.Value);
			}

			var lineBuilder = new He7ConnectionLineBuilder(Structure);
			foreach (KeyValuePair<string, IEnumerable<string>> group in list)
			{
				IFogElement element = Structure[group.Key];
				lineBuilder.UpdateConnectionsForTargetObjects(element, group.Value.ToArray());
			}
		}

		public override void ShowNetworkStatistics()
		{
			// The statistics dialog is modal and is disposed by the using block once it closes.
			using (var dialog = new FrmUebersicht(Structure))
			{
				dialog.ShowDialog();
			}
		}
		#endregion

		#region private
		/// <summary>
		/// Returns the fixed command identifier below, which the base class uses when snapping a
		/// pipe to a manhole.
		/// </summary>
		protected override string SnappingPipeToManholeCommand
		{
			get
			{
				return SNAP_PIPE_TO_MANHOLE_TOOL;
			}
		}
		private const string SNAP_PIPE_TO_MANHOLE_TOOL = "{2a835c42-16a7-4791-92d0-0cddc9d7cf72}";
		#endregion

		#region IHEHy7Network
		/// <summary>
		/// Both field names are set only in the constructor and cannot be changed afterwards from
		/// outside.
		/// </summary>
		public string ModelSurfaceLevelFieldName {get; private set;}
		public string ModelSurfaceLevelStatusFieldName {get; private set;}
		#endregion
	}
}
