using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
    /// <summary>
    /// Everything a Thiessen construction needs besides its input lines.
    /// </summary>
    public class ExternalThiessenTaskDefinition
    {
        public ISimplifiedThiessenForLineConstructionOptions Options { get; set; }

        public IEnginePolygon CatchmentPolygonForCalculations { get; set; }
    }
}
