/*
 * Abstract specialization of the source-or-consumer creator that adds no members of its own.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    public abstract class FogSourceAreaCreator : FogSourceOrConsumerAreaCreator
    {
    }
}
