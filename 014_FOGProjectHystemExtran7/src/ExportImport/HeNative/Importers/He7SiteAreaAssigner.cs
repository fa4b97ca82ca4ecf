/*
 * Writes the runoff concentration settings of an HE7 area data object onto a row of whichever
 * element is passed in; it holds no state, so one instance can serve many rows.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Asignador de parámetros de concentración de escorrentía para áreas HE7
  /// </summary>
  internal class He7SiteAreaAssigner
  {
    public void AssignRunoffConcentrationParameters(IFogElement element, Evdania.Extran.Data.DataObjects.FlaecheDO entity, IRowBuffer row)
    {
      // Both domain values are converted through He7NativeDomainsConverter and narrowed to short
      // before writing; the storage and travel time values pass through unchanged.
      element.SetRowValue(row, "RunoffConcentration",
        (short)He7NativeDomainsConverter.GetHeRunoffConcentrations(entity.BerechnungSpeicherkonstante));

      element.SetRowValue(row, "SlopeClass",
        (short)He7NativeDomainsConverter.GetHeSlopeClass(entity.Neigungsklasse));

      element.SetRowValue(row, "StoragesCount", entity.AnzahlSpeicher);
      element.SetRowValue(row, "StorageCoefficient", entity.Speicherkonstante);
      element.SetRowValue(row, "TravelTimeChannel", entity.LaengsteFliesszeitKanal);
      element.SetRowValue(row, "TravelTimeSurface", entity.FliesszeitOberflaeche);
      element.SetRowValue(row, "LagTime", entity.Schwerpunktlaufzeit);
    }
  }
}
