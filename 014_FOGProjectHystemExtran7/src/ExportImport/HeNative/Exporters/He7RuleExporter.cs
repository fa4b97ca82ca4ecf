/*
 * Copies rule rows onto RegelDO entities, mapping English column names to the entity properties.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RuleExporter : He7IndependentElementExporter<RegelDO>
    {
        public He7RuleExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.Rules.ELEMENT_NAME];
        }

        protected override void Assign(RegelDO entity, IRowBuffer row)
        {
            // Remark, not a Comment column, feeds Kommentar. Priority and Active use the OrDefault
            // getter, unlike the two text fields, which are read as plain strings.
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Prioritaet = ExportedElement.GetRowValueOrDefault<int>(row, "Priority");
            entity.Inhalt = ExportedElement.GetRowValue<string>(row, "Content");
            entity.Aktiv = ExportedElement.GetRowValueOrDefault<bool>(row, "Active");
        }
    }
}
