/*
 * Exports building rows through the real-geometry area exporter. Every area it produces is typed
 * as a building area, and after the base assignment it adds the value for 2D runoff to the
 * building.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using ESRI.ArcGIS.Geodatabase;

    using Evdania.Extran.Data.DataObjects;

    internal sealed class He7BuildingAreaExporter
        : He7AreaWithRealGeometryExporter
    {
        #region Constructors

        public He7BuildingAreaExporter(Interfaces.IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Building"];
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The parameter set is ignored, so the result is the same for every row.
        /// </summary>
        protected override EFlaechentyp GetFlaechentyp(string parameterSet)
        {
            return EFlaechentyp.GebaeudeFlaeche;
        }

        protected override void Assign(
            FlaecheDO entity,
            IRowBuffer row)
        {
            // The base assignment runs first; this exporter only sets one extra field on top of
            // it.
            base.Assign(entity, row);

            entity.Abfluss_2D_an_Gebaeude = ExportedElement.GetRowValue<string>(row, "Runoff2DToBuilding");
        }

        #endregion Methods
    }
}
