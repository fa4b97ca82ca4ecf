using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Common.ArcGisSystem;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов сети улиц.
    /// </summary>
    internal sealed class He7StreetExporter : He7IndependentElementExporter<StrasseDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7StreetExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7StreetExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Streets"];
        }

        /// <summary>
        /// Базовое сопоставление перенесённых значений полей на свойства объекта HE7.
        /// </summary>
        protected override void Assign(StrasseDO entity, IRowBuffer row)
        {
            // Streets carry only a remark and an abbreviation. No geometry is exported for them.
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Kuerzel = ExportedElement.GetRowValue<string>(row, "Abbrevation");
        }
    }
}
