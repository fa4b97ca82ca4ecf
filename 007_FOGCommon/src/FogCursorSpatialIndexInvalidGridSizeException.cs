using System;

namespace FOG.Common
{
    /// <summary>
    /// The spatial index of a feature class has a grid size a search cursor can't work with.
    /// </summary>
    public class FogCursorSpatialIndexInvalidGridSizeException : FOGException
    {
        public FogCursorSpatialIndexInvalidGridSizeException(string message) : base(message)
        {
        }

        public FogCursorSpatialIndexInvalidGridSizeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
