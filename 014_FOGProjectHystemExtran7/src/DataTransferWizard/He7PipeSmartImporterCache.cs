/*
 * Extends the base pipe cache for the smart importer by flagging cached pipe entries that already
 * have Q or H controllers in the structure. Cache runs the base caching first, so m_items is
 * filled before the two controller passes look up entries in it. Each pass reads every feature of
 * its controller class, takes the controller ID value, and sets a flag on the cached entry stored
 * under that same key.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
  /// <summary>
  /// Represents the pipe cache management for the smart importer method.
  /// </summary>
  internal class He7PipeSmartImporterCache : PipeSmartImporterCache
  {
    /// <inheritdoc/>
    public override void Cache()
    {
      base.Cache();
      CacheQControllers();
      CacheHControllers();
    }

    /// <inheritdoc/>
    protected override ImportPipeInfoFactory CreatePipeInfoFactory() => new HeImportPipeInfoFactory();

    private void CacheQControllers()
    {
      var qControllerElement = Structure["QController"];
      // ReSharper disable once UnusedVariable
      var factory = CreatePipeInfoFactory();
      IQueryFilter qFilter = GdbUtils.CreateQueryFilter(
        string.Empty,
        FogQueryConstructor.FieldIsNotNull(qControllerElement, "QControllerID"));
      using (var qCursor = FOGCursor.MakeSearchCursor(qControllerElement.ESRIFeatureClass, null, true))
      {
        // Keys not found in m_items are skipped, and a duplicate controller ID just sets the flag
        // again. The cast throws InvalidCastException if the matching entry is not an
        // HeImportPipeInfo.
        foreach (IFeature qControllerFeature in qCursor.Features)
        {
          string qcId = qControllerElement.GetRowValue<string>(qControllerFeature, "QControllerID");
          if (m_items.ContainsKey(qcId))
          {
            ((HeImportPipeInfo)m_items[qcId]).HasQControllerBefore = true;
          }
        }
      }

      // The filter is a COM object and is released here, after the cursor has been disposed.
      CommonUtils.ReleaseComObject(qFilter);
    }

    private void CacheHControllers()
    {
      var hControllerElement = Structure["HController"];
      // ReSharper disable once UnusedVariable
      var factory = CreatePipeInfoFactory();
      IQueryFilter hFilter = GdbUtils.CreateQueryFilter(
        string.Empty,
        FogQueryConstructor.FieldIsNotNull(hControllerElement, "HControllerID"));
      using (var hCursor = FOGCursor.MakeSearchCursor(hControllerElement.ESRIFeatureClass, null, true))
      {
        foreach (IFeature hControllerFeature in hCursor.Features)
        {
          string qcId = hControllerElement.GetRowValue<string>(hControllerFeature, "HControllerID");
          if (m_items.ContainsKey(qcId))
          {
            ((HeImportPipeInfo)m_items[qcId]).HasHControllerBefore = true;
          }
        }
      }

      CommonUtils.ReleaseComObject(hFilter);
    }
  }
}
