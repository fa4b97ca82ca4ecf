using System;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Invalid data found that can be ignored
    /// </summary>
    public class FogValidationIgnorableException : Exception
    {
        public FogValidationIgnorableException(string message) : base(message) { }
    }
}
