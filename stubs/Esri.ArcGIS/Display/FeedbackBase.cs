// Stands in for the ArcObjects library ESRI.ArcGIS.Display (FeedbackBase).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>What the rubber-band feedbacks share: the display they draw on and their symbol.</summary>
    public abstract class FeedbackBase : IDisplayFeedback
    {
        public IScreenDisplay Display { get; set; }
        public ISymbol Symbol { get; set; } = new SimpleLineSymbolClass();

        /// <summary>Where the pointer is now.</summary>
        protected IPoint Current { get; private set; }

        public void MoveTo(IPoint Point)
        {
            Current = Point;
            Display?.Invalidate(null, false, 0);
        }

        public void Refresh(int hDC)
        {
        }
    }
}
