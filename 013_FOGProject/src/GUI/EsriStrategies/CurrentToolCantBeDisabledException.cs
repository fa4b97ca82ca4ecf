using System;

namespace FOG.Project.GUI.EsriStrategies
{
    /// <summary>
    /// Raised when the tool active in the map can't be replaced by the selection tool.
    /// </summary>
    [Serializable]
    public class CurrentToolCantBeDisabledException : Exception
    {
        public CurrentToolCantBeDisabledException()
        {
        }
    }
}
