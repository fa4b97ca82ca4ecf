using System;
using System.Collections.Generic;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Raised before an import writes anything when source tables hold duplicate ids; lists the
    /// duplicated names by table name.
    /// </summary>
    [Serializable]
    public class FogDatasetDuplicatesValidationException : Exception
    {
        public FogDatasetDuplicatesValidationException(string message, IDictionary<string, IList<string>> duplicateNames)
            : base(message)
        {
            DuplicateNames = duplicateNames;
        }

        public IDictionary<string, IList<string>> DuplicateNames { get; private set; }
    }
}
