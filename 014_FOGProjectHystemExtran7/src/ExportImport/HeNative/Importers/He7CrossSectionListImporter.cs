/*
 * Imports each ProfilListeDO into a new row of the CrossSectionLists element. The row is wrapped
 * in He7CrossSectionList, which gets its id and diameter lists, and is then copied into the buffer
 * the base importer supplies.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists;
using FOG.Project.Objects.RowDataset;
using FOG.Project.Objects.Row;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7CrossSectionListImporter : He7SingleElementCenteredSectionImporter<ProfilListeDO>
    {
        #region Constructors

        public He7CrossSectionListImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = this.Structure["CrossSectionLists"];
        }

        #endregion Constructors

        #region Methods

        protected override void Assign(ProfilListeDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            var crossSectionList = CreateCrossSectionList();
            Assign(entity, crossSectionList);

            // Runs before ToRowBuffer so the copied row carries the diameter lists just added.
            crossSectionList.UpdateListChanges();
            crossSectionList.Row.ToRowBuffer(row);
        }

        private void Assign(ProfilListeDO entity, He7CrossSectionList crossSectionList)
        {
            crossSectionList.AssignId(entity.Name);
            // Each diameter collection is added under its own section type, in the order circle,
            // egg, horseshoe.
            crossSectionList.AddDiameters(entity.DurchmesserKreis, He7NativeCrossSectionType.Circle);
            crossSectionList.AddDiameters(entity.DurchmesserEi, He7NativeCrossSectionType.Egg);
            crossSectionList.AddDiameters(entity.DurchmesserMaul, He7NativeCrossSectionType.Horseshoe);
        }

        private He7CrossSectionList CreateCrossSectionList()
        {
            // Each call makes a fresh row, so nothing carries over between entities.
            return new He7CrossSectionList(ElementToImportInto.CreateNewRow());
        }

        #endregion Methods
    }
}
