// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (GeoDatabaseHelperClass).
using System.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>Array helpers over selection sets and feature classes.</summary>
    public class GeoDatabaseHelperClass : IGeoDatabaseBridge2
    {
        public IFeatureCursor GetFeatures(IFeatureClass FeatureClass, ref int[] fids, bool Recycling)
        {
            return FeatureClass.GetFeatures(fids, Recycling);
        }

        public void AddList(ISelectionSet SelectionSet, ref int[] oidList)
        {
            foreach (int oid in oidList) SelectionSet.Add(oid);
        }

        public void RemoveList(ISelectionSet SelectionSet, ref int[] oidList)
        {
            foreach (int oid in oidList.ToArray())
            {
                int id = oid;
                SelectionSet.RemoveList(1, ref id);
            }
        }
    }
}
