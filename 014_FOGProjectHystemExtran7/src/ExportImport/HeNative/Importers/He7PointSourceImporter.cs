/*
 * Imports EinzeleinleiterDO entities into the PointSource element with a point shape, and collects
 * their pollutant assignments for the PointSourcePollutants relation. DoImport creates a
 * He7PollutantsWriter that maps the relation's field names, then runs the base import, whose
 * Assign calls feed the writer. Only after that does it write, clear and drop the writer. Because
 * the writer exists only inside DoImport, Assign cannot be used outside that call.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using Evdania.Extran.Data.DataObjects;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	internal sealed class He7PointSourceImporter : He7SingleElementCenteredSectionImporter<EinzeleinleiterDO>
	{
		/// <summary>
		/// Non-null only while DoImport runs, and AssignPollutants uses it without a check.
		/// </summary>
		private He7PollutantsWriter m_pollutantsWriter;

		public He7PointSourceImporter(IFogStructure structure)
			: base(structure)
		{
			base.ElementToImportInto = base.Structure["PointSource"];
		}

		protected override void DoImport(IHe7NativeObjectModel model)
		{
			m_pollutantsWriter = new He7PollutantsWriter(base.Structure, new PollutantRelationDefinition
			{
				NameFieldName = "Name",
				RelationElementName = "PointSourcePollutants",
				ParentIdFieldName = "PointSourceID",
				PollutantFieldName = "PollutantId",
				ConcentrationFieldName = "Concentration",
				CommentFieldName = "Comment",
				TimePatternFieldName = "TimePatternId"
			});
			base.DoImport(model);
			// Pollutants are written once, after every point source has been assigned, from the
			// entries that Assign collected.
			m_pollutantsWriter.WritePollutants(model, base.Context);
			m_pollutantsWriter.Clear();
			m_pollutantsWriter = null;
		}

		protected override void Assign(EinzeleinleiterDO entity, IRowBuffer row)
		{
			base.ElementToImportInto.SetRowValue(row, "Name", entity.Name);
			base.ElementToImportInto.SetRowValue(row, "XCoord", entity.XKoordinate);
			base.ElementToImportInto.SetRowValue(row, "YCoord", entity.YKoordinate);
			// Abwasserart and Herkunft are mapped through He7NativeDomainsConverter, and
			// SewageType is stored as a short.
			base.ElementToImportInto.SetRowValue(row, "SewageType", (short)He7NativeDomainsConverter.GetHePointSourceSewageType(entity.Abwasserart));
			base.ElementToImportInto.SetRowValue(row, "AccountingPeriod", entity.Abrechnungszeitraum);
			base.ElementToImportInto.SetRowValue(row, "Deduction", entity.Abzug);
			base.ElementToImportInto.SetRowValue(row, "Comments", entity.Kommentar);
			base.ElementToImportInto.SetRowValue(row, "Persons", entity.Einwohner);
			base.ElementToImportInto.SetRowValue(row, "Factor", entity.Faktor);
			base.ElementToImportInto.SetRowValue(row, "InfiltrationWater", entity.Fremdwasserzuschlag);
			base.ElementToImportInto.SetRowValue(row, "FreshwaterConsumption", entity.Frischwasserverbrauch);
			base.ElementToImportInto.SetRowValue(row, "House Number", entity.Hausnummer);
			base.ElementToImportInto.SetRowValue(row, "Source", He7NativeDomainsConverter.GetHePointSourceSourceType(entity.Herkunft));
			base.ElementToImportInto.SetRowValue(row, "InletID", entity.Rohr);
			base.ElementToImportInto.SetRowValue(row, "Street", entity.Strasse);
			base.ElementToImportInto.SetRowValue(row, "TimePatternId", entity.Zeitmuster);
			base.ElementToImportInto.SetRowValue(row, "AverageHourlyUse", entity.Stundenmittel);
			base.ElementToImportInto.SetRowValue(row, "WaterConsumption", entity.Wasserverbrauch);
			base.ElementToImportInto.SetRowValue(row, "InflowDirect", entity.ZuflussDirekt);
			base.ElementToImportInto.SetRowValue(row, "Inflow", entity.Zufluss);
			base.ElementToImportInto.SetRowValue(row, "InflowModel", entity.ZuflussModell);
			base.ElementToImportInto.SetRowValue(row, "LockedAssignment", entity.ZuordnungGesperrt);
			// True whenever RohrRef is set, regardless of the Rohr value written to InletID.
			base.ElementToImportInto.SetRowValue(row, "IndependentAssignment", entity.RohrRef != null);
			base.ElementToImportInto.SetRowValue(row, "MeasurementDataId", entity.Messdaten);
			AssignPointGeometry(entity, row);
			AssignPollutants(entity);
		}

		private void AssignPointGeometry(EinzeleinleiterDO entity, IRowBuffer row)
		{
			// A missing or exactly 0.0 X or Y gives an empty point in the element's spatial
			// reference; otherwise the shape is a point at X, Y. For example, X 3500.5 with Y
			// null, or X 0.0 with Y 12.0, both yield an empty shape.
			IGeometry geometry = ((!entity.XKoordinate.HasValue || entity.XKoordinate.Value == 0.0 || !entity.YKoordinate.HasValue || entity.YKoordinate.Value == 0.0) ? GeometryUtils.CreateEmptyGeometry(esriGeometryType.esriGeometryPoint, base.ElementToImportInto.ESRISpatialReference) : GeometryUtils.CreatePoint(entity.XKoordinate.GetValueOrDefault(), entity.YKoordinate.GetValueOrDefault(), base.ElementToImportInto.ESRISpatialReference));
			((IFeatureBuffer)row).Shape = geometry;
		}

		private void AssignPollutants(EinzeleinleiterDO entity)
		{
			// When Stoffzuordnung is null or empty, only the parent ID is registered. Otherwise
			// one PollutantProperties is added per entry, keyed by the entity's Name.
			if (entity.Stoffzuordnung == null || !entity.Stoffzuordnung.Any())
			{
				m_pollutantsWriter.RegisterParentId(entity.Name);
				return;
			}
			foreach (StoffEinzeleinleiterDO item in entity.Stoffzuordnung)
			{
				PollutantProperties pollutantProperties = new PollutantProperties
				{
					Name = item.Name,
					PointSourceId = entity.Name,
					PollutantName = item.Stoff,
					Concentration = item.Konzentration,
					TimePatternId = item.Zeitmuster,
					Comments = item.Kommentar
				};
				m_pollutantsWriter.AddPollutantProperties(entity.Name, pollutantProperties);
			}
		}
	}
}
