/*
 * Stores an area value and looks it up by topology feature class and object id.
 */
namespace FOG.Interfaces
{
	public interface IFogAreaCacheForTopology
	{
		void AddArea(IFogTopologyFeatureClass topologyClass, int oid, double area);
		double? GetArea(IFogTopologyFeatureClass topologyClass, int oid);
	}
}
