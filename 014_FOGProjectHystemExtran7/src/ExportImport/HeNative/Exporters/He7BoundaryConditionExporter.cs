/*
 * Exports boundary-condition rows as entities with polygon geometry. The name is taken from the
 * Name field, the geometry is converted into the calculation spatial reference, and the segment
 * class is stored as text.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using System.Globalization;

    using ESRI.ArcGIS.Geodatabase;

    using Evdania.Extran.Data.DataObjects;

    internal class He7BoundaryConditionExporter : He7IndependentElementExporter<RandbedingungDO>
    {
        #region Constructors

        public He7BoundaryConditionExporter(Interfaces.IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["BoundaryConditions"];
        }

        #endregion Constructors

        #region Methods

        protected override void Assign(
            RandbedingungDO entity,
            IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "Name");
            entity.Geometry = DotSpatialPolygonConverter
                .GetDotSpatialMultipolygonFromEsriRow(row, Structure.CalculationSpatialReference);
            // A null segment class becomes 0; invariant culture makes e.g. 3 become "3" on every
            // locale.
            var segmentationClass = ExportedElement.GetNullableRowValue<int>(row, "SegmentClass") ?? 0;
            entity.Segmentklasse = segmentationClass.ToString(CultureInfo.InvariantCulture);
        }

        #endregion Methods
    }
}
