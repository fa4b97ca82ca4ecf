/*
 * Validates a settable rule within a settable extent and exposes the Errors it holds. It also
 * estimates a required step count, and it has a settable progress dialog.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogTopologyRuleValidator
    {
        IFogTopologyErrors Errors { get; }
        IEnvelope CurrentExtent { get; set; }

        IFogProgressBar ProgressDialog { get; set;}

        IFogTopologyRule Rule { get; set; }

        void Validate();

        int EstimateRequiredStepsCount();
    }
}
