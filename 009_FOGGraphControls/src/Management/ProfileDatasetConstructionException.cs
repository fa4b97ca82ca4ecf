using System;

namespace FOG.GraphControls.Management
{
    /// <summary>
    /// The longitudinal profile dataset could not be built from the network or written back.
    /// </summary>
    [Serializable]
    public class ProfileDatasetConstructionException : Exception
    {
        public ProfileDatasetConstructionException(string message)
            : base(message)
        {
        }

        public ProfileDatasetConstructionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
