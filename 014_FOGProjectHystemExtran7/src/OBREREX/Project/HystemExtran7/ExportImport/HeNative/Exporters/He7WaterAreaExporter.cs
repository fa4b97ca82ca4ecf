using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер элементов "Гидроэлемент".
    /// </summary>
    internal sealed class He7WaterAreaExporter : He7AreaWithRealGeometryExporter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7WaterAreaExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7WaterAreaExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Water"];
        }

        /// <summary>
        /// Получение типа площади из уклонов
        /// </summary>
        /// <param name="parameterSet">Параметр, указывающий тип склона.</param>
        /// <returns>Тип вычисляемой площади.</returns>
        protected override EFlaechentyp GetFlaechentyp(string parameterSet)
        {
            return EFlaechentyp.Oberflaechenform_unbestimmt;
        }
    }
}
