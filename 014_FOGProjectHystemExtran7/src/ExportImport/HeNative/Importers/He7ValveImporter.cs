/*
 * Imports each SchieberDO into the Valve element. base.Assign writes the fields shared by pipe
 * structures first, and then the valve columns are added on top.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7ValveImporter : He7PipeStructureImporter<SchieberDO>
    {
        public He7ValveImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Valve"];
        }

        protected override void Assign(SchieberDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            ElementToImportInto.SetRowValue(row, "ValveID", entity.Name);

            // ProfiltypSchieber is mapped through He7NativeDomainsConverter, and the result is
            // stored as a short. The other columns take the entity values unchanged, with
            // Geometrie2MM going to GateLength.
            var valveType = He7NativeDomainsConverter.GetHeValveProfileType(entity.ProfiltypSchieber);
            ElementToImportInto.SetRowValue(row, "ProfileType", (short)valveType);
            ElementToImportInto.SetRowValue(row, "GateLength", entity.Geometrie2MM);
            ElementToImportInto.SetRowValue(row, "StartLevel", entity.Anfangsstellung);
            ElementToImportInto.SetRowValue(row, "MaxLevel", entity.MaximaleHubhoehe);
            ElementToImportInto.SetRowValue(row, "LossCoefficient", entity.Auslassbeiwert);
            ElementToImportInto.SetRowValue(row, "OperationVelocity", entity.Verfahrgeschwindigkeit);
        }
    }
}
