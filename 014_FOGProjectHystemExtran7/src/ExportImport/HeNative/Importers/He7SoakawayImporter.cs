/*
 * Imports HE7 infiltration elements into the "Soakaway" element on top of the basin importer base.
 * Assign adds type, trench and manhole fields to the base values. The overrides decide what
 * happens when a node of the same name exists in other structure classes: existing outlet or basin
 * structures are registered for deletion, and group assignments are updated.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Importador de elementos de infiltración HE7
  /// </summary>
  internal sealed class He7SoakawayImporter : He7BasinBaseImporter<VersickerungselementDO>
  {
    public He7SoakawayImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["Soakaway"];
    }

    protected override void Assign(VersickerungselementDO entity, IRowBuffer row)
    {
      // The base fields are written first, so the soakaway-specific values below are set after
      // them.
      base.Assign(entity, row);

      // Specific fields only for infiltration elements
      SoakawayType type = He7NativeDomainsConverter.GetHeSoakawayType(entity.Typ);
      ElementToImportInto.SetRowValue(row, "Type", (short)type);

      // HE7 Trench fields
      ElementToImportInto.SetRowValue(row, "DitchLength", entity.Laenge);
      ElementToImportInto.SetRowValue(row, "DitchWidth", entity.Breite);
      ElementToImportInto.SetRowValue(row, "DitchHeight", entity.Hoehe);
      ElementToImportInto.SetRowValue(row, "DitchStorageCoeff", entity.Speicherkoeffizient);

      // HE7 Manhole fields
      ElementToImportInto.SetRowValue(row, "ManholeDiameter", entity.Durchmesser);
      ElementToImportInto.SetRowValue(row, "HydraulicConductivity", entity.HydrLeitfaehigkeit);
    }

    protected override bool HasParentButNoStructureOfSameClass(VersickerungselementDO entity)
    {
      // True when the name belongs to a manhole that has no soakaway structure, for example a
      // plain manhole.
      return m_geodatabaseCache.IsManhole(entity.Name) && !m_geodatabaseCache.IsSoakawayManhole(entity.Name);
    }

    protected override void EliminateConcurrentStructures(VersickerungselementDO entity)
    {
      // Outlet and Basin structures with the same name are each registered for deletion
      // independently, so a node can trigger both.
      if (m_geodatabaseCache.IsOutletManhole(entity.Name))
        DeletingTask.RegisterForDelete("Outlet", entity.Name);
      if (m_geodatabaseCache.IsBasinManhole(entity.Name))
        DeletingTask.RegisterForDelete("Basin", entity.Name);
      if (HasParentButNoStructureOfSameClass(entity))
        UpdateGroupAssignmentsForEntity(entity);
    }

    protected override bool NeedsTabularData(VersickerungselementDO entity)
    {
      // Only the Mulde type asks for tabular data; every other type returns false.
      return entity.Typ == EVersickerungselement.Mulde;
    }
  }
}
