using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	/// <summary>
	/// Creates and edits catchments and their connection points.
	/// </summary>
	public interface IFogSourceOrConsumerAreasEngine
	{
		IFogCatchmentModel CatchmentModel { get; }
		IFogCatchmentEditor CatchmentEditor { get; }
		string[] FOGCatchmentElementNames { get; }
		/// <summary>
		/// When true, only catchments of the selected type are shown; call
		/// UpdateCatchmentLayerVisibility after changing it.
		/// </summary>
		bool ShowCatchmentOfSelectedTypeOnly { get; set; }
		void UpdateCatchmentLayerVisibility();
		/// <summary>
		/// Each Can flag below tells the UI whether the matching action may run now.
		/// </summary>
		bool CanCreateArea { get; }
		void CreateNewAreaFromUi(IGeometry geometry);
		bool CanMergeSelectedFeatures { get; }
		/// <summary>
		/// Joins the selected catchment features into one.
		/// </summary>
		void MergeSelectedCatchments();
		bool CanSplitFeatures { get; }
		/// <summary>
		/// Splits catchments along the given line; the new IDs come from the split naming strategy.
		/// </summary>
		void SplitCatchments(IPolycurve splittingGeometry);
		void CreatDisjointCatchment(IGeometry geometry);
		/// <summary>
		/// Deletes the named catchments; OnAfterCatchmentsDeleted handles the follow-up work
		/// afterwards.
		/// </summary>
		void DeleteCatchments(IFogGroupObjectNamesList names);
		void OnAfterCatchmentsDeleted(IFogGroupObjectNamesList deletedNames);
		IFogAreaConstructionParameters GetCatchmentParameters(IFeature catchmentFeature);
		void ShowCatchment(string elementName, int oid, bool modal);
		/// <summary>
		/// Name of the element that owns connection points.
		/// </summary>
		string ConnectionPointParent { get; }
		void CreateConnectionPointsBySelection();
		/// <summary>
		/// Tells the engine whether connection point creation is enabled now.
		/// </summary>
		void RequestsCreateConnectionEnabled(bool enable);
		void CreateConnectionPointsBySelection(IFogConnectionPointConstructionParameters parameters);
		/// <summary>
		/// Creates a connection point with the given ID at the given location, optionally with
		/// construction parameters.
		/// </summary>
		void CreateConnectionPoint(IGeometry geometry, string connectionPointID);
		void CreateConnectionPoint(IGeometry geometry, string connectionPointID, IFogConnectionPointConstructionParameters parameters);
		void DeleteConnectionPoints(IFogGroupObjectNamesList names);
		void DeleteConnectionPoints(string[] connectionPointNames);
		void OnAfterConnectionPointsDeleted(IFogGroupObjectNamesList deletedNames);
		/// <summary>
		/// Whether Calculate may run at present.
		/// </summary>
		bool IsAllowCalculate { get; }
		/// <summary>
		/// Calculates values into the given row buffer of a single catchment; the overload without
		/// arguments works on the whole model.
		/// </summary>
		void Calculate(IRowBuffer catchmentRowBuffer, IFogElement catchmentElement);
		void Calculate();
		/// <summary>
		/// Calculates the areas without asking; "UseSelection" limits it to the selected areas.
		/// </summary>
		void Calculate(ISimpleParametersDictionary parameters);
		/// <summary>
		/// Rebuilds the connection geometries; the caption is the title shown while it runs.
		/// </summary>
		void BuildConnectionGeometries(string caption);
		FogCatchmentRelationshipType CatchmentRelationshipType { get; }
		/// <summary>
		/// Assigns catchments to connection points automatically.
		/// </summary>
		void AutomaticAssign();
		IFogCatchmentErrorChecker ErrorChecking { get; }
		IConnectionPointAssignedItemDetector ConnectionPointAssignedItemDetector { get; }
		/// <summary>
		/// Screen used for assigning areas by hand; null where the engine has none.
		/// </summary>
		IFogManualAssignmentGui CustomManualAssignment { get; }
	}
}
