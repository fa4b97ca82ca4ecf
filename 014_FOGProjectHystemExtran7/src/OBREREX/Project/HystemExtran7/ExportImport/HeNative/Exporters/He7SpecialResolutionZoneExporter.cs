using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Common.ArcGisSystem;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер элементов сгущения сетки расчётной схемы.
    /// </summary>
    internal class He7SpecialResolutionZoneExporter : He7IndependentElementExporter<DetailgebietDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7SpecialResolutionZoneExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7SpecialResolutionZoneExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["SpecialResolutionZones"];
        }

        /// <summary>
        /// Assigns the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(DetailgebietDO entity, IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "ResZoneID");
            // The polygon is converted into the calculation spatial reference, so zones share one
            // coordinate system with the rest of the calculation model.
            entity.Geometry = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(row, Structure.CalculationSpatialReference);

            // A null area, distance or spacing is exported as 0 rather than left unset, because
            // these three target properties are not nullable.
            entity.GewuenschteZellgroesse = ExportedElement.GetNullableRowValue<double>(row, "TargetTriangleArea").GetValueOrDefault();
            entity.Generalisierungslaenge = ExportedElement.GetNullableRowValue<double>(row, "GeneralizationDistance").GetValueOrDefault();
            entity.AbstandStuetzpunkte = ExportedElement.GetNullableRowValue<double>(row, "InterpolationSpacing").GetValueOrDefault();
        }
    }
}
