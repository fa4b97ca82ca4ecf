// Stands in for the ArcObjects library ESRI.ArcGIS.Display (INewEnvelopeFeedback).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface INewEnvelopeFeedback : IDisplayFeedback
    {
        esriEnvelopeConstraints Constraint { get; set; }
        void Start(IPoint Point);
        IEnvelope Stop();
    }
}
