namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  /// <summary>
  /// Settings for comparing a model with a database.
  /// </summary>
  internal interface IHe7ModelComparisonSettings : IFogSettings
  {
    /// <summary>
    /// This setting value is now ignored. The comparison should use TargetDatabasePath setting of model info database settings.
    /// </summary>
    string ComparisonDatabasePath { get; set; }
  }
}
