/*
 * Imports HE7 catchment data objects into the "SanitaryCatchment" feature element. It keeps only
 * objects flagged IsTwEinzugsflaeche that are not also flagged IsEinzugsflaeche or
 * IsHaltungsflaeche. The insert and update filters both apply that rule after the base checks, and
 * Assign writes the attributes plus a polygon shape.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  internal sealed class He7SanitaryCatchmentImporter : He7SingleElementCenteredSectionImporter<GipsEinzugsflaecheDO>
  {
    public He7SanitaryCatchmentImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["SanitaryCatchment"];
    }

    protected override bool CantInsertEntity(GipsEinzugsflaecheDO entity)
    {
      if (base.CantInsertEntity(entity))
        return true;

      // Rejects unless only the Tw flag is set. An entity with IsTwEinzugsflaeche true and
      // IsHaltungsflaeche true is skipped, and so is any entity with IsTwEinzugsflaeche false.
      return !entity.IsTwEinzugsflaeche || entity.IsEinzugsflaeche || entity.IsHaltungsflaeche;
    }

    protected override bool CantUpdateEntity(GipsEinzugsflaecheDO entity)
    {
      if (base.CantUpdateEntity(entity))
        return true;

      return !entity.IsTwEinzugsflaeche || entity.IsEinzugsflaeche || entity.IsHaltungsflaeche;
    }

    protected override void Assign(GipsEinzugsflaecheDO entity, IRowBuffer row)
    {
      ElementToImportInto.SetRowValue(row, "SanitaryCatchmentID", entity.Name);
      ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
      ElementToImportInto.SetRowValue(row, "AdditionalText1", entity.Zusatztext1);
      ElementToImportInto.SetRowValue(row, "AdditionalText2", entity.Zusatztext2);
      ElementToImportInto.SetRowValue(row, "InletID", entity.Haltung);
      ElementToImportInto.SetRowValue(row, "Kennzeichen", entity.AlkisId);

      // The polygon is converted from the calculation spatial reference to the element's own; the
      // cast below requires the row to be an IFeatureBuffer and throws otherwise.
      IGeometry geometry = DotSpatialPolygonConverter.CreateEsriPolygonFromDotSpatialMultipolygon(
        entity.Geometry,
        Structure.CalculationSpatialReference,
        ElementToImportInto.ESRISpatialReference);
      ((IFeatureBuffer)row).Shape = geometry;
    }
  }
}
