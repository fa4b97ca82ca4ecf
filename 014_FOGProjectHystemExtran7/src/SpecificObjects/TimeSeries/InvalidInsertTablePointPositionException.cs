using System;
using FOG.Project.GUI.DataGrid;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    /// <summary>
    /// This exception is thrown
    /// when the user tries to enter
    /// an invalid value to the table
    /// </summary>
    internal class InvalidInsertTablePointPositionException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Error message</param>
        public InvalidInsertTablePointPositionException(String message) : base(message) { }
    }
}
