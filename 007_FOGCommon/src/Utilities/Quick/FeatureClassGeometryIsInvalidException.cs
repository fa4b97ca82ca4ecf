/*
 * Exception thrown when a geometry check finds problem records in a feature class. It extends
 * FogValidationException and adds a settable property naming the class that failed.
 */
using System;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick
{
    /// <summary>
    /// Feature class geometry is not clean
    /// </summary>
    public class FeatureClassGeometryIsInvalidException : FogValidationException
    {
        public FeatureClassGeometryIsInvalidException(string message)
            : base(message)
        {
        }

        public FeatureClassGeometryIsInvalidException(string format, params object[] parameters)
            : base(format, parameters)
        {
        }

        public FeatureClassGeometryIsInvalidException(string message, Exception innerEx)
            : base(message, innerEx)
        {
        }

        /// <summary>
        /// None of the constructors fill this. The validators set it through an object initializer,
        /// so it stays null unless the code that throws sets it.
        /// </summary>
        public string FeatureClassName
        {
            get;
            set;
        }
    }
}
