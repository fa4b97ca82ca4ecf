/*
 * A single-view-port tabular area that always draws directly, without a stored buffer, and falls
 * back to Domain2D(0, 0, 3600, 1) when there is no data.
 */
using FOG.Interfaces;

namespace FOG.GraphControls
{
    internal class TimeSeriesArea : SingleViewPortTabularDataArea
    {
        #region prorerties
        protected override IDomain2D DefaultExtent
        {
            get { return new CoordinatePrimitive.Domain2D(0, 0, 3600, 1); }
        }
        #endregion

        #region ctor

        public TimeSeriesArea()
        {
            m_useStoredBuffer = false;
            m_drawWithoutBuffering = true;
        }
        #endregion
    }
}
