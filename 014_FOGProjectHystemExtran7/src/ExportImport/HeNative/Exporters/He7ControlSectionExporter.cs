/*
 * Exports control-section rows as entities with line-string geometry. The name comes from
 * ControlSectionID, and the geometry is converted into the calculation spatial reference.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using ESRI.ArcGIS.Geodatabase;

    using Evdania.Extran.Data.DataObjects;

    using FOG.Common.ArcGisSystem;

    internal class He7ControlSectionExporter
        : He7IndependentElementExporter<KontrollquerschnittDO>
    {
        #region Constructors

        public He7ControlSectionExporter(Interfaces.IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["ControlSections"];
        }

        #endregion Constructors

        #region Methods

        protected override void Assign(
            KontrollquerschnittDO entity,
            IRowBuffer row)
        {
            // The name is read from ControlSectionID, not from a Name field, so this field must be
            // filled for the entity to be named.
            entity.Name = ExportedElement.GetRowValue<string>(row, "ControlSectionID");
            entity.Geometry = DotSpatialPolylineConverter.GetDotSpatialLineStringFromEsriRow(row, Structure.CalculationSpatialReference);
        }

        #endregion Methods
    }
}
