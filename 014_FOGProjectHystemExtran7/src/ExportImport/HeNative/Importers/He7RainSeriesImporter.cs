/*
 * Imports each rain series into the "Rainseries" element. A He7RainSerie is built on a fresh row
 * and filled by the shared He7RainSeriesAssigner, name and raingauge link included. Its table
 * changes are then applied, and the row is copied into the buffer supplied by the base importer.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries;
using FOG.Project.Structure;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Imports RainSeriesSection. 
    /// </summary>
    internal sealed class He7RainSeriesImporter : He7SingleElementCenteredSectionImporter<RegenreiheDO>
    {
        private readonly He7RainSeriesAssigner m_assigner;

        public He7RainSeriesImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Rainseries"];
            // The importer's Name is set to the element's database name.
            Name = ElementToImportInto.DBName;
            m_assigner = new He7RainSeriesAssigner(structure);
        }

        protected override void Assign(RegenreiheDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            var rainSerie = CreateRainSerie();

            Assign(entity, rainSerie);

            // Called after the assigner's batch insert of tabular points and before the row is
            // copied into the buffer.
            rainSerie.ApplyTableChanges();

            rainSerie.Row.ToRowBuffer(row);
        }


        private He7RainSerie CreateRainSerie()
        {
            var newRow = ElementToImportInto.CreateNewRow();
            return new He7RainSerie(newRow);
        }


        /// <summary>
        /// Always passes true for both flags, so every imported series takes the record's name, and
        /// the raingauge link when that gauge exists.
        /// </summary>
        private void Assign(RegenreiheDO entity, IHe7RainSerie rainSerie)
        {
            m_assigner.Assign(entity, rainSerie, true, true);
        }
    }
}
