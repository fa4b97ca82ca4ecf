#region

using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters.Auxiliary;
using FOG.Project.HystemExtran7.Utils;
using Evdania.Extran.Data.DataObjects;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов виртуальной зоны.
    /// </summary>
    internal sealed class He7VirtualAreaExporter : He7AreaWithModelAreaExporter
    {
        /// <summary>
        /// Параметры склонов.
        /// </summary>
        private readonly Dictionary<string, EFlaechentyp> m_runoffParameterDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7VirtualAreaExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7VirtualAreaExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["VirtualArea"];
            // The lookup is built once per exporter from all RunoffParameters rows, so parameter
            // changes made later in the same export are not seen.
            m_runoffParameterDictionary = GetFlaechentypByRunoffParameterDictionary(project.Structure);
        }

        /// <summary>
        /// Получение площади для отчисления в HE (<see cref="He7AreaExporter.AssignAreaValue"/>)
        /// </summary>
        /// <param name="row">Строка данных экспортируемого объекта элемента базы OBREREX Project.</param>
        /// <param name="centroid">Выходной параметр для выгрузки координат центроида объекта элемента базы OBREREX Project.</param>
        /// <returns>Площадь для отчисления в HE.</returns>
        protected override double GetAreaInHa(IRowBuffer row, out IPoint centroid)
        {
            var geometry = ((IFeatureBuffer)row).Shape;
            var area = GetModelArea(row);

            // With no geometry, the model area is still returned, and the centroid is null.
            if (GeometryUtils.IsNullOrEmpty(geometry))
            {
                centroid = null;
                return area;
            }

            // A centroid is computed only when the area is not marked as a virtual location. A
            // geographic shape is projected into the calculation reference first, so the centroid
            // is in calculation coordinates.
            if (!ExportedElement.GetRowValueOrDefault<bool>(row, "VirtualLocation"))
            {
                var calcGeometry = geometry.SpatialReference is IGeographicCoordinateSystem ?
                                       geometry.CopyAndProject(Structure.CalculationSpatialReference) :
                                       geometry;
                centroid = He7SafeAreaCentroidProvider.GetCentroid(calcGeometry);
            }
            else
            {
                centroid = null;
            }

            return area;
        }

        /// <summary>
        /// Gets the flaechentyp by runoff parameter dictionary.
        /// </summary>
        private Dictionary<string, EFlaechentyp> GetFlaechentypByRunoffParameterDictionary(IFogStructure structure)
        {
            var dictionary = new Dictionary<string, EFlaechentyp>();

            var runoffParametersElement = structure["RunoffParameters"];

            using (var cursor = FOGCursor.MakeSearchCursor(runoffParametersElement, null, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = runoffParametersElement.GetRowValue<string>(row, "Name");
                    // Only an impermeable area type maps to impermeable. Every other type,
                    // including the default for a null field, maps to permeable.
                    var fGroundSlopeType = He7NativeDomainsConverter.GetNativeHe7AreaType(runoffParametersElement.GetRowValueOrDefault<He7AreaType>(row, "Type")) ==
                                           ETypFlaechenArt.undurchlaessige_Flaeche
                                               ? EFlaechentyp.undurchlaessige_Flaeche
                                               : EFlaechentyp.durchlaessige_Flaeche;

                    // If a name repeats, the first row read wins and later ones are ignored.
                    if (!dictionary.ContainsKey(name))
                    {
                        dictionary.Add(name, fGroundSlopeType);
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Получение типа площади из уклонов
        /// </summary>
        /// <param name="parameterSet">Параметр, указывающий тип склона.</param>
        /// <returns>Тип вычисляемой площади.</returns>
        protected override EFlaechentyp GetFlaechentyp(string parameterSet)
        {
            return !string.IsNullOrEmpty(parameterSet) && m_runoffParameterDictionary.ContainsKey(parameterSet)
                       ? m_runoffParameterDictionary[parameterSet]
                       : EFlaechentyp.Oberflaechenform_unbestimmt;
        }
    }
}
