/*
 * Fills a pipe data object from a pipe row. It copies texts, manhole ids, levels, geometry
 * parameters, counts and wall thickness, and converts the planning state, profile type, roughness,
 * sewer type, flow system and material through He7NativeDomainsConverter. The line geometry is
 * converted using the structure's calculation spatial reference. The connection point cache is
 * created in the constructor and filled only when Initialize is called.
 */
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;

using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7ExtensionBasePipeUpdaterForExport<T> : He7ParentUpdaterForExport<T>
		where T : RohrDO
	{
		#region Fields

		/// <summary>
		/// Created once per updater from the structure; Initialize fills it with connection points.
		/// </summary>
		private readonly He7PipeGeodatabaseCache m_databaseCache;

		#endregion

		#region Constructors

		public He7ExtensionBasePipeUpdaterForExport(IFogStructure structure) : base(structure)
		{
			ExportedElement = Structure["Pipe"];
			m_databaseCache = new He7PipeGeodatabaseCache(Structure);
		}

		#endregion

		#region Methods

		public override void Initialize()
		{
			m_databaseCache.CacheConnectionPoints();
		}

		protected override void Assign(T entity, IRowBuffer row)
		{
			entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
			entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
			entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
			entity.SchachtOben = ExportedElement.GetRowValue<string>(row, "FromManholeID");
			entity.SchachtUnten = ExportedElement.GetRowValue<string>(row, "ToManholeID");

			entity.SohlhoeheOben = ExportedElement.GetRowValueOrDefault<double>(row, "FromLevel");
			entity.SohlhoeheUnten = ExportedElement.GetRowValueOrDefault<double>(row, "ToLevel");
			entity.Planungsstatus = He7NativeDomainsConverter.GetNativeHe7PlaningState(
				ExportedElement.GetRowValueOrDefault<PlanningState>(row, "PlanningState"));
			entity.Profiltyp = He7NativeDomainsConverter.GetNativeHe7CrossSectionType(
				ExportedElement.GetRowValueOrDefault<He7StandardCrossSections>(row, "CrossSectionType"));
			entity.Sonderprofilbezeichnung = ExportedElement.GetRowValue<string>(row, "SpecialCrossSectionId");
			// Geometry slots map to diameter, width, and left and right slope. The two slopes are
			// nullable and stay null when the row has no value.
			entity.Geometrie1 = ExportedElement.GetRowValueOrDefault<double>(row, "Diameter");
			entity.Geometrie2 = ExportedElement.GetRowValueOrDefault<double>(row, "Width");
			entity.Geometrie3 = ExportedElement.GetNullableRowValue<double>(row, "CrossSectionSlopeLeft");
			entity.Geometrie4 = ExportedElement.GetNullableRowValue<double>(row, "CrossSectionSlopeRight");

			entity.Laenge = ExportedElement.GetRowValueOrDefault<double>(row, "Length");
			var roughnessType = ExportedElement.GetRowValueOrDefault<PipeRoughnessType>(row, "RoughnessType");
			entity.Rauigkeitsansatz = He7NativeDomainsConverter.GetNativeHe7RoughnessType(roughnessType);
			var roughnessValue = ExportedElement.GetRowValueOrDefault<double>(row, "Roughness");
			// Kb roughness passes through unchanged, while other roughness types are stored as
			// their reciprocal, so 75 becomes 1/75 ≈ 0.01333. A zero value is passed through
			// because 1/0 on a double would give infinity.
			entity.Rauigkeitsbeiwert = roughnessType == PipeRoughnessType.Kb || roughnessValue == 0
									   ? roughnessValue
									   : 1 / roughnessValue;
			// The check valve, individual concept and cross section below are fixed values that
			// are not read from the row.
			entity.Rueckschlagklappe = false;
			entity.Anzahl = ExportedElement.GetNullableRowValue<int>(row, "PipesNumber");
			entity.Querschnitt = default;
			entity.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
			entity.Kanalart = He7NativeDomainsConverter.GetNativeHe7SewerSystemType(
				ExportedElement.GetRowValueOrDefault<HeSewerType>(row, "Type"));
			entity.Abflussart = He7NativeDomainsConverter.GetNativeHe7PipeFlowSystemType(
				ExportedElement.GetRowValueOrDefault<PipeSystem>(row, "System"));
			entity.Individualkonzept = false;
			entity.Materialart = He7NativeDomainsConverter.GetNativeMaterialType(
				ExportedElement.GetRowValueOrDefault<HeMaterialType>(row, "Material"));
			entity.Inliner = ExportedElement.GetRowValueOrDefault<bool>(row, "Inliner");
			entity.Wanddicke = ExportedElement.GetNullableRowValue<double>(row, "WallThickness");

			// Geometry is converted using the calculation spatial reference, so coordinates are
			// expressed in that system.
			entity.Geometry = DotSpatialPolylineConverter.GetDotSpatialLineStringFromEsriRow(row,
				Structure.CalculationSpatialReference);
		}

		#endregion
	}
}
