/*
 * Exports structure (Bauwerk) rows into the native model together with their dependent node, edge
 * and predecessor/successor entries. Each kind of dependent entry is read from its own table and
 * filtered by the structure's name. DoExport first groups the model's existing dependent entities
 * by structure name and then runs the base export. An inserted structure gets its dependents
 * created. An updated structure first has the grouped dependents for its name deleted and then
 * recreated from the tables, so the model follows the current table content instead of merging
 * with it.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using System.Linq;

    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;

    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;

    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Simulation;

    internal class He7BauwerkExporter
        : He7IndependentElementExporter<BauwerkDO>
    {
        #region Fields

        /// <summary>
        /// Existing dependents keyed by owning structure name, filled in DoExport before any row is
        /// exported and not refreshed afterwards.
        /// </summary>
        private ILookup<string, BauwerkKnotenDO> m_existingNodes;

        private ILookup<string, BauwerkKanteDO> m_existingEdges;

        private ILookup<string, BauwerkVorgaengerNachfolgerDO> m_existingVorgaenger;

        /// <summary>
        /// Used only for deleting on update; AddDependentItems creates no entries of this type.
        /// </summary>
        private ILookup<string, BauwerkStoffTwKonzentrationDO>
            m_existingDryWeatherConcentration;

        #endregion Fields

        #region Constructors

        public He7BauwerkExporter(
            Interfaces.IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Bauwerk"];
        }

        #endregion Constructors

        #region Properties

        protected override bool SupportsGroupFiltering => true;

        #endregion Properties

        #region Methods

        protected override void DoExport(
            IHe7NativeObjectModel model)
        {
            // Snapshots are taken before base.DoExport so that update handling sees what existed
            // before this export.
            m_existingNodes = model.GetList<BauwerkKnotenDO>()
                .ToLookup(item => item.Bauwerk);

            m_existingEdges = model.GetList<BauwerkKanteDO>()
                .ToLookup(item => item.Bauwerk);

            m_existingVorgaenger = model.GetList<BauwerkVorgaengerNachfolgerDO>()
                .ToLookup(item => item.Bauwerk);

            m_existingDryWeatherConcentration = model.GetList<BauwerkStoffTwKonzentrationDO>()
                .ToLookup(item => item.Bauwerk);

            base.DoExport(model);
        }

        protected override void Assign(
            BauwerkDO entity,
            IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "Name");
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Kommentar");
            // Coordinates and the dry-weather outflow concentration are read as nullable values,
            // unlike most numeric fields here.
            entity.XKoordinate = ExportedElement.GetNullableRowValue<double>(row, "X");
            entity.YKoordinate = ExportedElement.GetNullableRowValue<double>(row, "Y");
            entity.Strasse = ExportedElement.GetRowValue<string>(row, "Strasse");
            entity.Entlastungsbauwerk = ExportedElement.GetRowValueOrDefault<bool>(row, "Entlastungsbauwerk");
            // The stored integer is cast straight to the enum type.
            entity.ArtDWAA166 = (EMWBauwerkArtDWAA166)ExportedElement.GetRowValueOrDefault<int>(row, "ArtDWAA166");
            entity.VolumenBauwerk = ExportedElement.GetRowValueOrDefault<double>(row, "VolumenBauwerk");
            entity.VolumenKanalnetz = ExportedElement.GetRowValueOrDefault<double>(row, "VolumenKanalnetz");
            entity.FliesszeitEinzugsgebiet = ExportedElement.GetRowValueOrDefault<double>(row, "FliesszeitEinzugsgebiet");
            entity.Einzugsgebiet = ExportedElement.GetRowValue<string>(row, "Einzugsgebiet");
            entity.TwKonzentrationAblauf = ExportedElement.GetNullableRowValue<double>(row, "Konzentration_Trockenwetterabfluss");
            entity.ErforderlichesGesamtvolumen = ExportedElement.GetRowValueOrDefault<double>(row, "ErforderlichesGesamtvolumen");
            entity.MischwasserabflussZuKlaeranl = ExportedElement.GetRowValueOrDefault<double>(row, "MischwasserabflussZuKlaeranl");
            entity.HasRealGeometry2 = ExportedElement.GetRowValueOrDefault<bool>(row, "HatRealeGeometrie");
            entity.FlaecheRWUnbefestigt = ExportedElement.GetRowValueOrDefault<double>(row, "FlaecheRWUnbefestigt");
            entity.FlaecheRWBefestigt = ExportedElement.GetRowValueOrDefault<double>(row, "FlaecheRWBefestigt");
            entity.FlaecheRW = ExportedElement.GetRowValueOrDefault<double>(row, "FlaecheRW");
            // Flaeche is filled from the TWEinzugsgebiet field.
            entity.Flaeche = ExportedElement.GetRowValueOrDefault<double>(row, "TWEinzugsgebiet");
            entity.QtEinzeleinleiter = ExportedElement.GetRowValueOrDefault<double>(row, "QtEinzeleinleiter");
            entity.QtSiedlungstyp = ExportedElement.GetRowValueOrDefault<double>(row, "QtSiedlungstyp");
            entity.QtGesamt = ExportedElement.GetRowValueOrDefault<double>(row, "QtGesamt");
            entity.Ereignisbilanzierung = ExportedElement.GetRowValueOrDefault<bool>(row, "EventBalance");
            entity.EreignisIndividuell = ExportedElement.GetRowValueOrDefault<bool>(row, "EventIndividual");
            entity.EreignisGrenzwertAnfang = ExportedElement.GetRowValueOrDefault<double>(row, "EventLimitValueBegin");
            entity.EreignisGrenzwertEnde = ExportedElement.GetRowValueOrDefault<double>(row, "EventLimitValueEnd");
            entity.EreignisTrenndauer = ExportedElement.GetRowValueOrDefault<double>(row, "EventSeparationDuration");
            // Geometry is converted into the calculation spatial reference, as in the other
            // exporters here.
            entity.Geometry2 = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(
                row, Structure.CalculationSpatialReference);
        }

        protected override void OnMainItemInserted(
            IHe7NativeObjectModel model,
            IRow row,
            BauwerkDO item)
        {
            // A new structure has no earlier dependents, so they are only added.
            AddDependentItems(model, item.Name);
        }

        protected override void OnMainItemUpdated(
            IHe7NativeObjectModel model,
            IRow row,
            BauwerkDO item)
        {
            // Old dependents are removed before new ones are added, so that stale and fresh
            // entries never exist side by side for the same structure.
            ClearDependentItems(model, m_existingNodes, item.Name);
            ClearDependentItems(model, m_existingEdges, item.Name);
            ClearDependentItems(model, m_existingVorgaenger, item.Name);
            ClearDependentItems(model, m_existingDryWeatherConcentration, item.Name);

            AddDependentItems(model, item.Name);
        }

        private void ClearDependentItems<T>(
            IHe7NativeObjectModel model,
            ILookup<string, T> existingItems,
            string bauwerkName)
            where T : BusinessEntity
        {
            // A name missing from the snapshot means there is nothing to delete.
            if (existingItems.Contains(bauwerkName))
            {
                var existing = existingItems[bauwerkName].ToList();

                if (existing.Any())
                {
                    foreach (var item in existing)
                    {
                        // Each existing item is deleted itself, as the structure name is not its name.
                        model.NativeObjectModel.Delete((IBusinessEntity)item);
                    }
                }
            }
        }

        private void AddDependentItems(
            IHe7NativeObjectModel model,
            string bauwerkName)
        {
            // Order: nodes, then edges, then predecessor/successor links; all are matched by the
            // structure name.
            AddKnoten(model, bauwerkName);
            AddKanten(model, bauwerkName);

            AddVorgaenger(model, bauwerkName);
        }

        private void AddKnoten(
            IHe7NativeObjectModel model,
            string bauwerkName)
        {
            var fieldsModel = Structure["BauwerkKnoten"];
            // Selects only the BauwerkKnoten rows whose BauwerkId equals the structure name.
            var query = FogQueryConstructor.FieldEquals(
                fieldsModel,
                "BauwerkId",
                bauwerkName);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            // The cursor is disposed when the loop ends, also when an exception is thrown.
            using (var cursor = FOGCursor.MakeSearchCursor(fieldsModel, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    // Each matching row becomes one new entity; defaults are set before the row
                    // values, so fields not read here keep their defaults.
                    var item = model.CreateEntity<BauwerkKnotenDO>();
                    item.SetDefaultValues();

                    item.Bauwerk = bauwerkName;
                    item.Knoten = fieldsModel.GetRowValue<string>(row, "KnotenId");
                    item.Bilanz = fieldsModel.GetRowValueOrDefault<bool>(row, "Bilanz");
                }
            }
        }

        private void AddKanten(
            IHe7NativeObjectModel model,
            string bauwerkName)
        {
            var fieldsModel = Structure["BauwerkKante"];
            var query = FogQueryConstructor.FieldEquals(
                fieldsModel,
                "BauwerkId",
                bauwerkName);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            using (var cursor = FOGCursor.MakeSearchCursor(fieldsModel, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var item = model.CreateEntity<BauwerkKanteDO>();
                    item.SetDefaultValues();

                    item.Bauwerk = bauwerkName;
                    item.Kante = fieldsModel.GetRowValue<string>(row, "KanteId");
                    item.Bilanz = fieldsModel.GetRowValueOrDefault<bool>(row, "Bilanz");
                    // The category is stored as an integer and cast to the enum.
                    item.Kategorie = (EKategorieBauwerk)fieldsModel.GetRowValueOrDefault<int>(row, "Kategorie");
                }
            }
        }

        private void AddVorgaenger(
            IHe7NativeObjectModel model,
            string bauwerkName)
        {
            var fieldsModel = Structure["BauwerkVorgaengerNachfolger"];
            var query = FogQueryConstructor.FieldEquals(
                fieldsModel,
                "BauwerkId",
                bauwerkName);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            using (var cursor = FOGCursor.MakeSearchCursor(fieldsModel, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var item = model.CreateEntity<BauwerkVorgaengerNachfolgerDO>();
                    item.SetDefaultValues();

                    item.Bauwerk = bauwerkName;
                    // The link target is taken from VorgaengerNachfolgerId, and the owner is
                    // always the structure being exported.
                    item.BauwerkVorgaengerNachfolger = fieldsModel.GetRowValue<string>(row, "VorgaengerNachfolgerId");
                    item.Fliesszeit = fieldsModel.GetRowValueOrDefault<double>(row, "Fliesszeit");
                }
            }
        }

        #endregion Methods
    }
}
