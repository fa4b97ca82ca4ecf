/*
 * Copies each structure object into the "Bauwerk" feature class, one row per object, and keeps
 * three child tables in step with it: nodes ("BauwerkKnoten"), edges ("BauwerkKante") and
 * predecessor/successor links ("BauwerkVorgaengerNachfolger"). Assign fills the main row and its
 * polygon, then UpdateDependentTables rewrites that structure's child rows. It first deletes every
 * child row keyed by the structure's name and then inserts the entries found in the object's
 * ListRefs. Because of this delete-then-insert step, importing the same structure again replaces
 * its child rows instead of adding duplicates. ClearTable empties the main table and also all
 * three child tables.
 */
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;
using Evdania.Business.Framework;
using ArcGisSystem = FOG.Common.ArcGisSystem;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// An object that can import <see cref="BauwerkDO"/>s to HE7 feature classes.
    /// </summary>
    internal class He7BauwerkImporter : He7SingleElementCenteredSectionImporter<BauwerkDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7BauwerkImporter"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7BauwerkImporter(IFogStructure structure)
            : base(structure)
        {
            // Targets the "Bauwerk" element; the child tables are looked up by name from Structure
            // whenever they are needed.
            ElementToImportInto = Structure["Bauwerk"];
        }

        /// <summary>
        /// The child rows are cleared here as well, so that after a full table clear no node, edge
        /// or link row is left pointing at a structure name that no longer exists.
        /// </summary>
        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);

            GdbUtils.ClearTable(Structure["BauwerkKnoten"].ESRITable);
            GdbUtils.ClearTable(Structure["BauwerkKante"].ESRITable);
            GdbUtils.ClearTable(Structure["BauwerkVorgaengerNachfolger"].ESRITable);
        }

        /// <summary>
        /// Assigns the specified entity to the databse row.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(BauwerkDO entity, IRowBuffer row)
        {
            // The structure's Name is the key written into BauwerkId in every child table, so
            // renaming a structure changes which child rows it owns.
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Name), entity.Name);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Kommentar), entity.Kommentar);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.X), entity.XKoordinate);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Y), entity.YKoordinate);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Strasse), entity.Strasse);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Entlastungsbauwerk), entity.Entlastungsbauwerk);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.ArtDWAA166), entity.ArtDWAA166);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.VolumenBauwerk), entity.VolumenBauwerk);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.VolumenKanalnetz), entity.VolumenKanalnetz);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.FliesszeitEinzugsgebiet), entity.FliesszeitEinzugsgebiet);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Einzugsgebiet), entity.Einzugsgebiet);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.ErforderlichesGesamtvolumen), entity.ErforderlichesGesamtvolumen);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.MischwasserabflussZuKlaeranl), entity.MischwasserabflussZuKlaeranl);
            // Some source properties are stored under differently named fields, for example
            // TwKonzentrationAblauf, Flaeche and EinwohnerEinzugsgebiet; the mapping is exactly as
            // written here.
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Konzentration_Trockenwetterabfluss), entity.TwKonzentrationAblauf);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.HatRealeGeometrie), entity.HasRealGeometry2);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.FlaecheRWBefestigt), entity.FlaecheRWBefestigt);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.FlaecheRWUnbefestigt), entity.FlaecheRWUnbefestigt);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.FlaecheRW), entity.FlaecheRW);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.TWEinzugsgebiet), entity.Flaeche);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.QtSiedlungstyp), entity.QtSiedlungstyp);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.QtEinzeleinleiter), entity.QtEinzeleinleiter);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.QtGesamt), entity.QtGesamt);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.Einwohnerzahl), entity.EinwohnerEinzugsgebiet);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.EventBalance), entity.Ereignisbilanzierung);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.EventIndividual), entity.EreignisIndividuell);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.EventLimitValueBegin), entity.EreignisGrenzwertAnfang);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.EventLimitValueEnd), entity.EreignisGrenzwertEnde);
            ElementToImportInto.SetRowValue(row, nameof(BauwerkWarehouse.EventSeparationDuration), entity.EreignisTrenndauer);

            // Geometry2 is converted into an Esri polygon and projected from the structure's
            // calculation spatial reference into the target element's spatial reference. The cast
            // to IFeatureBuffer assumes the target is a feature class.
            IGeometry shape = DotSpatialPolygonConverter.CreateEsriPolygonFromDotSpatialMultipolygon(entity.Geometry2, Structure.CalculationSpatialReference, ElementToImportInto.ESRISpatialReference);
            (row as IFeatureBuffer).Shape = shape;

            // Runs for every inserted or updated structure, after the main row has been filled.
            UpdateDependentTables(entity);
        }

        /// <summary>
        /// The order matters: all three deletions run before any insert, so the rows written here
        /// become the whole child content for this structure.
        /// </summary>
        private void UpdateDependentTables(BauwerkDO entity)
        {
            ClearDependentTableContents(entity.Name, "BauwerkKante", nameof(BauwerkWarehouse.BauwerkId));
            ClearDependentTableContents(entity.Name, "BauwerkKnoten", nameof(BauwerkWarehouse.BauwerkId));
            ClearDependentTableContents(entity.Name, "BauwerkVorgaengerNachfolger", nameof(BauwerkWarehouse.BauwerkId));

            AddKnoten(entity);
            AddKanten(entity);
            AddVorgaenger(entity);
        }

        /// <summary>
        /// Deletes every row in the named element whose bauwerkFieldName field equals bauwerkId.
        /// All three callers pass the BauwerkId field name, so that field name must exist in each
        /// child table.
        /// </summary>
        private void ClearDependentTableContents(string bauwerkId, string elementName, string bauwerkFieldName)
        {
            IFogElement element = Structure[elementName];
            string query = ArcGisSystem.FogQueryConstructor.FieldEquals(element, bauwerkFieldName, bauwerkId);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, query);
            element.ESRITable.DeleteSearchedRows(filter);
        }

        /// <summary>
        /// Adds one "BauwerkKnoten" row for each BauwerkKnotenDO in ListRefs whose BauwerkRef is
        /// this entity. Other types in ListRefs become null through the "as" cast and fail the
        /// comparison, which makes the Cast that follows hold. If nothing matches, the cursor is
        /// opened but no row is inserted.
        /// </summary>
        private void AddKnoten(BauwerkDO entity)
        {
            IFogElement element = Structure["BauwerkKnoten"];
            IEnumerable<BauwerkKnotenDO> toAdd = entity.ListRefs.Where(gz => (gz as BauwerkKnotenDO)?.BauwerkRef == entity).Cast<BauwerkKnotenDO>();
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(element.ESRITable, true))
            {
                // One row buffer is reused for all inserts; every field is set again before each
                // InsertRow, so no value carries over from the previous item.
                IRowBuffer row = element.ESRITable.CreateRowBuffer();
                foreach (BauwerkKnotenDO gz in toAdd)
                {
                    element.SetRowValue(row, nameof(BauwerkWarehouse.BauwerkId), entity.Name);
                    element.SetRowValue(row, nameof(BauwerkWarehouse.KnotenId), gz.Knoten);
                    element.SetRowValue(row, nameof(BauwerkWarehouse.Bilanz), gz.Bilanz);
                    cursor.InsertRow(row);
                }
            }
        }

        /// <summary>
        /// Works the same way as AddKnoten, but for BauwerkKanteDO entries, and also stores the
        /// edge category.
        /// </summary>
        private void AddKanten(BauwerkDO entity)
        {
            IFogElement element = Structure["BauwerkKante"];
            IEnumerable<BauwerkKanteDO> toAdd = entity.ListRefs.Where(gz => (gz as BauwerkKanteDO)?.BauwerkRef == entity).Cast<BauwerkKanteDO>();
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(element.ESRITable, true))
            {
                IRowBuffer row = element.ESRITable.CreateRowBuffer();
                foreach (BauwerkKanteDO gz in toAdd)
                {
                    element.SetRowValue(row, nameof(BauwerkWarehouse.BauwerkId), entity.Name);
                    element.SetRowValue(row, nameof(BauwerkWarehouse.KanteId), gz.Kante);
                    element.SetRowValue(row, nameof(BauwerkWarehouse.Bilanz), gz.Bilanz);
                    // Kategorie is stored as its integer enum value.
                    element.SetRowValue(row, nameof(BauwerkWarehouse.Kategorie), (int)gz.Kategorie);
                    cursor.InsertRow(row);
                }
            }
        }

        /// <summary>
        /// Works the same way as AddKnoten, but for BauwerkVorgaengerNachfolgerDO entries; it
        /// stores the linked structure id and the flow time.
        /// </summary>
        private void AddVorgaenger(BauwerkDO entity)
        {
            IFogElement element = Structure["BauwerkVorgaengerNachfolger"];
            IEnumerable<BauwerkVorgaengerNachfolgerDO> toAdd = entity.ListRefs.Where(gz => (gz as BauwerkVorgaengerNachfolgerDO)?.BauwerkRef == entity).Cast<BauwerkVorgaengerNachfolgerDO>();
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(element.ESRITable, true))
            {
                IRowBuffer row = element.ESRITable.CreateRowBuffer();
                foreach (BauwerkVorgaengerNachfolgerDO gz in toAdd)
                {
                    element.SetRowValue(row, nameof(BauwerkWarehouse.BauwerkId), entity.Name);
                    element.SetRowValue(row, nameof(BauwerkWarehouse.VorgaengerNachfolgerId), gz.BauwerkVorgaengerNachfolger);
                    element.SetRowValue(row, nameof(BauwerkWarehouse.Fliesszeit), gz.Fliesszeit);
                    cursor.InsertRow(row);
                }
            }
        }
    }
}
