namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  /// <summary>
  /// The parameter sets, plus the entry point for starting a simulation.
  /// </summary>
  public interface IHe7ParameterSets : IFogParameterSets
  {
    /// <summary>
    /// Falls ein HystemExtranCancelEvent erzeugt wird (innerhalb des Try Blocks) muss der Code im Catch das bemerken und kein Fehler werfen (fängt HystemExtranCancelEvent)
    /// </summary>
    /// <param name="parameters">Containd all relevant informations for the simulation call.</param>
    void StartSimulation(IHe7SimulationParameters parameters);
  }
}
