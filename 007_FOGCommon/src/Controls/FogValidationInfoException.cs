using System;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Invalid data found that can be treated as an information event
    /// </summary>
    public class FogValidationInfoException : FogValidationException
    {
        public FogValidationInfoException(string message) : base(message) { }

        public FogValidationInfoException(string format, params object[] parameters)
            : base(format, parameters)
        {
        }

        public FogValidationInfoException(string message, Exception innerEx) : base(message, innerEx) { }
    }
}
