/*
 * Imports HE7 special profiles into the "SpecialCrossSection" element through the cross-section
 * importer base, skipping OffenesSonderprofilDO instances on both insert and update. Each profile
 * becomes a He7SpecialCrossSection wrapping a new row and gets its standardisation flag and width.
 * Its table points are scaled before they are added.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Importador para SpecialCrossSection
  /// </summary>
  internal sealed class He7SpecialCrossSectionSectionImporter : He7CrossSectionSectionImporter<SonderprofilDO>
  {
    public He7SpecialCrossSectionSectionImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["SpecialCrossSection"];
    }

    protected override He7CrossSection CreateCrossSection()
    {
      return new He7SpecialCrossSection(ElementToImportInto.CreateNewRow());
    }

    protected override void Assign(SonderprofilDO entity, He7CrossSection crossSection)
    {
      base.Assign(entity, crossSection);
      
      var specialProfile = (He7SpecialCrossSection)crossSection;
      specialProfile.IsStandardazied = entity.Normiert;
      // A Profilbreite of zero is replaced by 1.0.
      specialProfile.Width = entity.Profilbreite != 0.0 ? entity.Profilbreite : 1.0;
    }

    protected override void ImportShape(SonderprofilDO entity, He7CrossSection crossSection)
    {
      // Every table value is multiplied by Profilhoehe, or by 1.0 when it is zero. With
      // Profilhoehe 2.0, a point with Key 0.5 and Value 0.25 becomes CreateNewTabularPoint(0.5,
      // 1.0), with Value passed first.
      double profileWidth = entity.Profilhoehe != 0.0 ? entity.Profilhoehe : 1.0;
      
      foreach (var tablePoint in entity.Tabelle)
      {
        crossSection.TableValues.AddValue(crossSection.CreateNewTabularPoint(tablePoint.Value * profileWidth, tablePoint.Key * profileWidth));
      }
    }

    protected override bool CantInsertEntity(SonderprofilDO entity)
    {
      return base.CantInsertEntity(entity) || entity is OffenesSonderprofilDO;
    }

    protected override bool CantUpdateEntity(SonderprofilDO entity)
    {
      return base.CantUpdateEntity(entity) || entity is OffenesSonderprofilDO;
    }
  }
}
