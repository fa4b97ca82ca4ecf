using System;

namespace DrawGp
{
    /// <summary>
    /// Простые вычисления для рисования.
    /// </summary>
    public static class Simple
    {
        /// <summary>
        /// Округляет координату до целого пикселя.
        /// </summary>
        public static int RoundForDrawing(double value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }
    }
}
