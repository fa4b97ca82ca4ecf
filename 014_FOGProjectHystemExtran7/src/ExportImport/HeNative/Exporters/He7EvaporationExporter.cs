/*
 * Copies evaporation rows onto their data objects: the remark, the evaporation-from-rain flag, the
 * evaporation height and the referenced time pattern id.
 */
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7EvaporationExporter : He7IndependentElementExporter<VerdunstungDO>
	{
		#region Constructors

		public He7EvaporationExporter(IFogProject project) : base(project)
		{
			ExportedElement = Structure["Evaporation"];
		}

		#endregion

		#region Methods

		protected override void Assign(VerdunstungDO entity, IRowBuffer row)
		{
			entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
			entity.VerdunstungBeiRegen = ExportedElement.GetRowValueOrDefault<bool>(row, "EvaporationFromRain");
			entity.Verdunstungshoehe = ExportedElement.GetRowValueOrDefault<double>(row, "EvaporationHeight");
			// Stored as the id string of a time pattern, not as an entity reference.
			entity.Zeitmuster = ExportedElement.GetRowValue<string>(row, "TimePatternId");
		}

		#endregion
	}
}
