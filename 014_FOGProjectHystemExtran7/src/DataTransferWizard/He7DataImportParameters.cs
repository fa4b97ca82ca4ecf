using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
  /// <summary>
  /// Represents the data transfer parameters for the Hystem-Extran 7.0 Product.
  /// </summary>
  /// <seealso cref="FOG.Project.DataTransfer.FogProjectDataImportParameters" />
  /// <seealso cref="IHe7ProjectDataImportParameters" />
  internal class He7DataImportParameters : FogProjectDataImportParameters, IHe7ProjectDataImportParameters
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="He7DataImportParameters"/> class.
    /// </summary>
    public He7DataImportParameters()
    {
    }
  }
}
