/*
 * Exports new estate area rows as native area entities, using the base area export with the row's
 * estate ID as the entity name.
 */
using FOG.Common;
using FOG.Interfaces;
using static FOG.Interfaces.StructureConstants;
using FOG.Project.HystemExtran7.Auxiliaries;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7EstateAreaExporter : He7AreaExporter
    {
        public He7EstateAreaExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.NewEstateAreas.ELEMENT_NAME];
        }

        protected override void Assign(FlaecheDO entity, IRowBuffer row)
        {
            // The name comes from the estate area ID field; base.Assign then fills the remaining
            // area data.
            entity.Name = ExportedElement.GetRowValue<string>(row, He7StructureConstants.NewEstateAreas.ID);
            base.Assign(entity, row);
        }
    }
}
