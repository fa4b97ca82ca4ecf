/*
 * Holds the settings for one model generator run: a name, a comment, an output name and an
 * elevation data directory; numeric values for spacing, generalization, snapping, interpolation,
 * triangle area, smoothing, curb uncertainty, peak deletion and sink depth; and switches that
 * choose which input kinds are used.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7ModelGeneratorParameters : IFogParameter
  {
    string Name { get; set; }

    string Comment { get; set; }

    string ModelOutputName { get; set; }

    string ElevationDataDirectory { get; set; }

    double? SuperbinSpacing { get; set; }

    double? GeneralizationDistance { get; set; }

    double? GeneralizationDistanceCurbs { get; set; }

    double? SnapDistanceNodeNode { get; set; }

    double? SnapDistanceNodeEdge { get; set; }

    double? InterpolationSpacing { get; set; }

    double? TargetTriangleArea { get; set; }

    double? SmoothingLength { get; set; }

    double? SmoothingStretch { get; set; }

    double? CurbUncertainty { get; set; }

    double? DeletePeaksValue { get; set; }

    double? SinkSmoothDepth { get; set; }

    /// <summary>
    /// Each flag from here on is a nullable bool, so an unset value stays distinct from false.
    /// </summary>
    bool? Use2DRunoffGeneration { get; set; }

    bool? UseBuildings { get; set; }

    bool? UseBreaklines { get; set; }

    bool? UseGroundtypeAreas { get; set; }

    bool? UseInlets { get; set; }

    bool? UseMeasures { get; set; }

    bool? UseDetailedZones { get; set; }

    bool? UseControlSections { get; set; }

    bool? UseBoundaryConditions { get; set; }

    bool? BuildingsAsElevation { get; set; }
  }
}
