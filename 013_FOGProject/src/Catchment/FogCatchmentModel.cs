using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public abstract class FogCatchmentModel : IFogCatchmentModel
    {
        /// <summary>
        /// Determines whether provided element is treated as runoff source by model or not.
        /// </summary>
        public abstract bool IsRunoffSource(IFogElement fogElement);

        /// <summary>
        /// Determines whether provided element is treated as catchment by model or not.
        /// </summary>
        public abstract bool IsCatchment(IFogElement fogElement);

        /// <summary>
        /// Creates the dataset for runoff source.
        /// </summary>
        /// <param name="siteElement">The site element.</param>
        public abstract IFogAssignableDataset CreateRunoffSourceDataset(IFogElement siteElement);

        /// <summary>
        /// Determines whether provided connection is locked or not.
        /// </summary>
        public virtual bool IsSourceLocked(IFogElement fogElement, string sourceId)
        {
            // Default treats no connection as locked.
            return false;
        }
    }
}
