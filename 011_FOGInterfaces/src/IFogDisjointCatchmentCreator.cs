using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	/// <summary>
	/// Creates the new catchment, disjointing it with other features already in the catchment group.
	/// </summary>
	public interface IFogDisjointCatchmentCreator
	{
		/// <summary>
		/// Structure to create catchments in; set it before creating.
		/// </summary>
		IFogStructure Structure { get; set; }

		/// <summary>
		/// Indicates that the system should automatically connect the new catchment to a runoff source.
		/// </summary>
		bool AutoAssignCatchmentsAfterCreating { get; set; }

		/// <summary>
		/// Additional distance to be used for automatic connection. Refers to <see cref="AutoAssignCatchmentsAfterCreating"/>
		/// </summary>
		double AutoAssignmentDistance { get; set; }

		/// <summary>
		/// Creates a new catchment  
		/// </summary>
		void CreateDisjointCatchment(IGeometry geometry);
	}
}
