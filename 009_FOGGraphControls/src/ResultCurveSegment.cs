/*
 * A result curve segment given by two world endpoints, with helpers that let FillPipe skip
 * zero-width segments and put the endpoints in X order.
 */
#region


#endregion

namespace FOG.GraphControls
{
    public class ResultCurveSegment
    {
        public ResultCurveSegment(double fromX, double fromY, double toX, double toY)
        {
            FromX = fromX;
            FromY = fromY;
            ToX   = toX;
            ToY   = toY;
        }

        #region Accessors

        public double FromX { get; set; }

        public double FromY { get; set; }

        public double ToX { get; set; }

        public double ToY { get; set; }

        #endregion

        public bool IsZeroXLength
        {
            get { return FromX == ToX; }
        }

        public bool IsXInverted
        {
            get { return FromX > ToX; }
        }

        /// <summary>
        /// Swaps both endpoints together, so calling it when IsXInverted is true leaves FromX less
        /// than ToX.
        /// </summary>
        public void Invert()
        {
            double tempX = ToX;
            double tempY = ToY;
            ToX   = FromX;
            ToY   = FromY;
            FromX = tempX;
            FromY = tempY;
        }
    }
}
