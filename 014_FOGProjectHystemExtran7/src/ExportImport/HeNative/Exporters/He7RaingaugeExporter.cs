/*
 * Exports rain gauge rows into RegenschreiberDO entities, copying the station and the remark,
 * taking X and Y from the feature's point shape and Z from the row's Z field.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RaingaugeExporter : He7IndependentElementExporter<RegenschreiberDO>
    {
        public He7RaingaugeExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["Raingauge"];
        }

        protected override void Assign(RegenschreiberDO entity, IRowBuffer row)
        {
            entity.Station = ExportedElement.GetRowValue<string>(row, "Station");
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");

            AssignCoordinatesFromGeometry(entity, row);
        }

        private void AssignCoordinatesFromGeometry(RegenschreiberDO entity, IRowBuffer row)
        {
            // The explicit cast throws if the shape is some other kind of geometry. X and Y stay
            // null when IsNullOrEmpty returns true, and Z is null when the field is empty.
            var point = (IPoint)((IFeatureBuffer)row).Shape;

            double? xKoordinate = null, yKoordinate = null;
            if (!point.IsNullOrEmpty())
            {
                xKoordinate = point.X;
                yKoordinate = point.Y;
            }

            double? zKoordinate = ExportedElement.GetNullableRowValue<double>(row, "Z");

            entity.XKoordinate = xKoordinate;
            entity.YKoordinate = yKoordinate;
            entity.ZKoordinate = zKoordinate;
        }
    }
}
