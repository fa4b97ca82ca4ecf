using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogTopologyGroup
    {
        /// <summary>
        /// Read only for now.
        /// </summary>
        string Name { get; }
        IEnumerable<IFeatureClass> Classes { get;}
    }
}
