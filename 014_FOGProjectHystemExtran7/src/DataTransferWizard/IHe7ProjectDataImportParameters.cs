using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
  /// <summary>
  /// Parameters of an import into a HystemExtran 7 project; the project data importer accepts
  /// only parameters of this kind.
  /// </summary>
  internal interface IHe7ProjectDataImportParameters : IFogProjectDataImportParameters
  {
  }
}
