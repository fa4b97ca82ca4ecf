using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
  /// <summary>
  /// Represents the cache management for the smart importer method.
  /// </summary>
  internal class He7SmartImporterCache : SmartImporterCache
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="He7SmartImporterCache"/> class.
    /// </summary>
    public He7SmartImporterCache()
    {
      // Both caches are built eagerly here, so the Manholes and Pipes caches exist as soon as the
      // constructor returns.
      Manholes = new HeManholeSmartImporterCache();
      Pipes = new He7PipeSmartImporterCache();
    }
  }
}
