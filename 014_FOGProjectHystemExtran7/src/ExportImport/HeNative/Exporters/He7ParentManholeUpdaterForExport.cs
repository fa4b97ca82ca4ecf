/*
 * Fills the parent-level fields of manhole-type nodes (KnotenDO and its subtypes) from the Manhole
 * element during export. The constructor stores the native model and fetches its pollutant
 * categories once, so every later Assign uses that same list. Assign writes texts, coordinates,
 * levels, planning state and flags, then adds the fields that only storage structures and outlets
 * have. Finally it hands pollutants to ManholePollutantHelper if the model holds any categories.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Evdania.Extran.Data.DataObjects;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal class He7ParentManholeUpdaterForExport<T> : He7ParentUpdaterForExport<T> where T : KnotenDO
	{
		private List<StoffgroesseDO> m_pollutants;

		private readonly IHe7NativeObjectModel Model;

		public He7ParentManholeUpdaterForExport(IFogStructure structure, IHe7NativeObjectModel model)
			: base(structure)
		{
			ExportedElement = Structure["Manhole"];
			Model = model;
			m_pollutants = Model.GetList<StoffgroesseDO>();
		}

		protected override void Assign(T entity, IRowBuffer row)
		{
			// The as-cast leaves point null for a non-point shape, and the coordinate lines below
			// then write 0 instead of throwing.
			IPoint point = ((IFeatureBuffer)row).Shape as IPoint;

			entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
			entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
			entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
			entity.XKoordinate = point != null && !point.IsEmpty ? point.X : 0;
			entity.YKoordinate = point != null && !point.IsEmpty ? point.Y : 0;
			entity.Sohlhoehe = ExportedElement.GetRowValueOrDefault<double>(row, "BottomLevel");

			// only update the surface level if a value exists or an original value is to be updated
			double? gelaendehoehe = ExportedElement.GetNullableRowValue<double>(row, "SurfaceLevel");
			// Worked cases: an empty row value with a current level of 0 leaves 0 untouched. An
			// empty row value with a current level of 12.5 writes 0. A row value of 7.2 writes
			// 7.2.
			if (gelaendehoehe != null || entity.Gelaendehoehe != 0)
			{
				entity.Gelaendehoehe = gelaendehoehe ?? 0;
			}

			entity.Planungsstatus = He7NativeDomainsConverter.GetNativeHe7PlaningState(ExportedElement.GetRowValueOrDefault<PlanningState>(row, "PlanningState"));
			entity.Sonderschacht = ExportedElement.GetRowValueOrDefault<bool>(row, "SpecialManhole");
			entity.Behandlung = ExportedElement.GetRowValueOrDefault<bool>(row, "SewageTreatment");
			entity.Kopplung2D = ExportedElement.GetRowValueOrDefault<bool>(row, "Coupling2D");
			entity.Schluckvermoegen = ExportedElement.GetRowValueOrDefault<double>(row, "QmaxToSewer");

			// Storage structures also take long-term overflow settings and a street. The nullable
			// reads let empty columns reach the entity as null.
			var speicher = entity as SpeicherbauwerkDO;
			if (speicher != null)
			{
				speicher.SchachtLangzeitExt_Risikoklasse = ExportedElement.GetRowValue<string>(row, "RiskClass");
				speicher.SchachtLangzeitExt_ZulUeberstauvolumen = ExportedElement.GetNullableRowValue<double>(row, "AllowedOverflowVolume");
				speicher.SchachtLangzeitExt_Bezugsniveau = ExportedElement.GetNullableRowValue<double>(row, "ReferenceLevel");
				speicher.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
				speicher.SchachtLangzeitExt_Bagatellgrenze = ExportedElement.GetNullableRowValue<double>(row, "IgnoreOverflowThreshold");
			}

			// Outlets take only the street on top of the common fields.
			var auslass = entity as AuslassDO;
			if (auslass != null)
			{
				auslass.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
			}

			// only export pollutant values on existing pollutant categories
			if (m_pollutants.Count > 0)
			{
				AssignPollutants(entity);
			}
		}

		private void AssignPollutants(KnotenDO entity)
		{
			ManholePollutantHelper.AssignPollutants(Model, Structure, entity);
		}
	}
}
