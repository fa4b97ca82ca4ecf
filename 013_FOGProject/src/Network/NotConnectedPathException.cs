using System;

namespace FOG.Project.Network
{
    /// <summary>
    /// Raised when the given manholes and pipes don't form one connected path.
    /// </summary>
    [Serializable]
    public class NotConnectedPathException : Exception
    {
        public NotConnectedPathException()
        {
        }
    }
}
