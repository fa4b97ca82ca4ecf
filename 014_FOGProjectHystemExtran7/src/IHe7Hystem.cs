namespace FOG.Project.HystemExtran7
{
  using System;

  /// <summary>
  /// One HYSTEM parameter row; rain assignments refer to it through their HystemId.
  /// </summary>
  internal interface IHe7Hystem : FOG.Interfaces.IFogParameter
  {
    string Name { get; set; }

    string GroupName { get; set; }

    string Comments { get; set; }

    /// <summary> Simulation parameters
    /// <para>0 = simulation without pollutants</para>
    /// <para>1 = klar-WAVE includes pollutant simulation</para>
    /// </summary>
    bool WithPollutantSimulation { get; set; }

    string UserName { get; set; }

    /// <summary>
    /// Nullable, so an unset percentage stays apart from zero.
    /// </summary>
    double? PercentOfPipeWaterFlowingInToManhole { get; set; }

    string Comments1 { get; set; }

    /// <summary>
    /// Start and end are both nullable and nothing here checks that the start comes before the end.
    /// </summary>
    DateTime? SimulationStart { get; set; }

    DateTime? SimulationEnd { get; set; }

    string ResultDatabase { get; set; }

    /// <summary>Rain parameters
    /// Raster base precipitation
    /// </summary>
    string RainRasterId { get; set; }

    /// <summary> Rain parameters
    /// <para>Grid from raster</para>
    /// <para>Grid from 5 minute raster</para>
    /// <para>Rain area from text file</para>
    /// </summary>
    He7RainOrigin RainOrigin { get; set; }

    /// <summary>
    /// Evaporation in [mm]
    /// </summary>
    string Evaporation { get; set; }

    string Comments2 { get; set; }

    /// <summary>Output control
    /// Write results database for duration > total rainfall
    /// </summary>
    bool? WaveToIdbf { get; set; }

    /// <summary>
    /// Show simulation info during simulation
    /// </summary>
    bool? ScreenOutput { get; set; }
  }
}
