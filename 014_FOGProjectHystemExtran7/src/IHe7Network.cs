namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  /// <summary>
  /// Extends <see cref="IFogNetwork" /> with HYSTEM-EXTRAN specific model surface level field names.
  /// </summary>
  internal interface IHe7Network : IFogNetwork
  {
    /// <summary>
    /// Name of the field holding the model surface level.
    /// </summary>
    string ModelSurfaceLevelFieldName { get; }

    /// <summary>
    /// Name of the field holding the state of that level.
    /// </summary>
    string ModelSurfaceLevelStatusFieldName { get; }
  }
}
