/*
 * Exports point sources (EinzeleinleiterDO) from the PointSource element, including their
 * coordinates and their per-pollutant rows. DoExport first loads the model's pollutant categories
 * into m_pollutantBase and then hands over to the base export. Rows without an InletID can be
 * skipped on both insert and update when the IgnoreAreasWithoutConnection option is on. For each
 * assigned entity, when the model has pollutant categories, the entity's pollutant rows are
 * deleted and rebuilt from the PointSourcePollutants element.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7PointSourceExporter : He7IndependentElementExporter<EinzeleinleiterDO>
	{
		private List<StoffgroesseDO> m_pollutantBase;

		public He7PointSourceExporter(IFogProject project) : base(project)
		{
			ExportedElement = Structure["PointSource"];
		}

		protected override bool SupportsGroupFiltering { get { return true; } }

		protected override void DoExport(IHe7NativeObjectModel model)
		{
			// cache all pollutant categories in the 1D-Model in advance: 8700524
			m_pollutantBase = model.GetList<StoffgroesseDO>();
			// The categories are loaded before the base export starts because Assign dereferences
			// m_pollutantBase and would fail on null. An empty list makes Assign skip pollutants
			// entirely.
			base.DoExport(model);
		}

		protected override bool IgnoreInserting(IRow row)
		{
			bool subCatchmentNotAssigned = string.IsNullOrEmpty(ExportedElement.GetRowValue<string>(row, "InletID"));

			// Operator precedence groups this as base || (option && unassigned). With base false,
			// the option on and InletID empty, the row is skipped. With the option off, an empty
			// InletID alone never skips it.
			return base.IgnoreInserting(row) ||
				   SpecialExportOptions.IgnoreAreasWithoutConnection &&
				   subCatchmentNotAssigned;
		}

		protected override bool IgnoreUpdating(IRow row)
		{
			bool subCatchmentNotAssigned = string.IsNullOrEmpty(ExportedElement.GetRowValue<string>(row, "InletID"));

			// Applies the same rule as IgnoreInserting to rows that would update an existing
			// entity.
			return base.IgnoreUpdating(row) ||
				   SpecialExportOptions.IgnoreAreasWithoutConnection &&
				   subCatchmentNotAssigned;
		}

		protected override void Assign(EinzeleinleiterDO entity, IRowBuffer row)
		{
			entity.Abrechnungszeitraum = ExportedElement.GetNullableRowValue<int>(row, "AccountingPeriod");
			// Source and sewage types are read as He7 enum values and mapped to native codes by
			// He7NativeDomainsConverter.
			entity.Abwasserart = He7NativeDomainsConverter.GetNativeHe7PointSourceSewageType(ExportedElement.GetRowValueOrDefault<He7PointSourceSewageType>(row, "SewageType"));
			entity.Abzug = ExportedElement.GetNullableRowValue<double>(row, "Deduction");
			entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Comments");
			entity.Einwohner = ExportedElement.GetNullableRowValue<double>(row, "Persons");
			entity.Faktor = ExportedElement.GetNullableRowValue<double>(row, "Factor");
			entity.Fremdwasserzuschlag = ExportedElement.GetNullableRowValue<double>(row, "InfiltrationWater");
			entity.Frischwasserverbrauch = ExportedElement.GetNullableRowValue<double>(row, "FreshwaterConsumption");
			entity.Hausnummer = ExportedElement.GetRowValue<string>(row, "House Number");
			entity.Herkunft = He7NativeDomainsConverter.GetNativeHe7PointSourceSourceType(ExportedElement.GetRowValueOrDefault<He7PointSourceSourceType>(row, "Source"));
			entity.Rohr = ExportedElement.GetRowValue<string>(row, "InletID");
			entity.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
			entity.Zeitmuster = ExportedElement.GetRowValue<string>(row, "TimePatternId");
			entity.Stundenmittel = ExportedElement.GetNullableRowValue<double>(row, "AverageHourlyUse");
			entity.Wasserverbrauch = ExportedElement.GetNullableRowValue<double>(row, "WaterConsumption");
			entity.ZuflussDirekt = ExportedElement.GetNullableRowValue<double>(row, "InflowDirect");
			AssignCoordinatesFromGeometry(entity, row);
			entity.ZuordnungGesperrt = ExportedElement.GetRowValueOrDefault<bool>(row, "LockedAssignment");
			entity.Messdaten = ExportedElement.GetRowValue<string>(row, "MeasurementDataId");

			if (m_pollutantBase.Count > 0)
			{
				AssignPollutants(entity);
			}
		}

		/// <summary>
		/// Takes X and Y from the feature's point shape, and a null or empty shape yields 0, 0. The
		/// direct casts to IFeatureBuffer and IPoint throw if the row is not a point feature.
		/// </summary>
		private void AssignCoordinatesFromGeometry(EinzeleinleiterDO entity, IRowBuffer row)
		{
			IPoint point = (IPoint)((IFeatureBuffer)row).Shape;

			double x = 0, y = 0;
			if (!GeometryUtils.IsNullOrEmpty(point))
			{
				x = point.X;
				y = point.Y;
			}

			entity.XKoordinate = x;
			entity.YKoordinate = y;
		}

		private void AssignPollutants(EinzeleinleiterDO entity)
		{
			// Assure the entity is using it's parent's categories:
			bool doValidation = entity.EvdaniaSystem.DoValidation;
			// Validation is forced on only for the ResetStoffgroesse call, and the previous
			// setting is restored afterwards, so the caller's setting is left as it was.
			entity.EvdaniaSystem.DoValidation = true;
			entity.ResetStoffgroesse(false, m_pollutantBase);
			entity.EvdaniaSystem.DoValidation = doValidation;

			// Clear all db rows to prevent duplicated rows (not primary key)
			List<StoffEinzeleinleiterDO> concurrentPollutants = entity.Stoffzuordnung;
			// Existing pollutant rows are deleted from the model by name and the list is emptied.
			// This way, rerunning the export does not leave old rows beside the new ones.
			foreach (StoffEinzeleinleiterDO ent in concurrentPollutants)
			{
				Model.DeleteEntity<StoffEinzeleinleiterDO>(ent.Name);
			}
			concurrentPollutants.Clear();

			// Create new rows
			IFogElement elem = Structure["PointSourcePollutants"];

			// Selects the pollutant rows whose PointSourceID equals this point source's Name.
			string query = FogQueryConstructor.FieldEquals(elem, "PointSourceID", entity.Name);
			IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, query);
			using (var cursor = FOGCursor.MakeSearchCursor(elem, filter, true))
			{
				foreach (var row in cursor.Rows)
				{
					StoffEinzeleinleiterDO ent = Model.CreateEntity<StoffEinzeleinleiterDO>();
					ent.Name = elem.GetRowValue<string>(row, "Name");
					ent.Kommentar = elem.GetRowValue<string>(row, "Comment");
					ent.Stoff = elem.GetRowValue<string>(row, "PollutantId");
					ent.Einzeleinleiter = elem.GetRowValue<string>(row, "PointSourceID");
					// A missing concentration is stored as 0.
					ent.Konzentration = elem.GetNullableRowValue<double>(row, "Concentration") ?? 0;
					ent.Zeitmuster = elem.GetRowValue<string>(row, "TimePatternId");

					concurrentPollutants.Add(ent);
				}
			}
		}
	}
}
