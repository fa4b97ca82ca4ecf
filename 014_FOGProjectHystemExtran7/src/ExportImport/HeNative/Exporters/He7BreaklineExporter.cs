/*
 * Exports breakline rows as entities with line-string geometry. The name comes from the Name
 * field, the geometry is converted into the calculation spatial reference, and the integer segment
 * class is written as text.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using System.Globalization;

    using ESRI.ArcGIS.Geodatabase;

    using FOG.Common.ArcGisSystem;
    using FOG.Common;

    using Evdania.Extran.Data.DataObjects;

    internal class He7BreaklineExporter
        : He7IndependentElementExporter<BruchkanteDO>
    {
        #region Constructors

        public He7BreaklineExporter(Interfaces.IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Breaklines"];
        }

        #endregion Constructors

        #region Methods

        protected override void Assign(
            BruchkanteDO entity,
            IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "Name");
            entity.Geometry = DotSpatialPolylineConverter
                .GetDotSpatialLineStringFromEsriRow(row, Structure.CalculationSpatialReference);
            // A missing segment class is stored as "0"; invariant formatting keeps the number text
            // the same on every machine.
            var segmentationClass = ExportedElement.GetNullableRowValue<int>(row, "SegmentClass") ?? 0;
            entity.Segmentklasse = segmentationClass.ToString(CultureInfo.InvariantCulture);
        }

        #endregion Methods
    }
}
