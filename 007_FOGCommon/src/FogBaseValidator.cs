/*
 * Static checks for validators: a level fails if it is NaN or a double extreme, a collection needs
 * at least one item, and null geometry counts as empty.
 */
using System.Collections;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common
{
    public abstract class FogBaseValidator
    {
        public static bool IsLevelValid(double level)
        {
            return level != double.MinValue && level != double.MaxValue && !(double.IsNaN(level)); 
        }

        public static bool IsListNotEmpty(ICollection list)
        {
            return (list != null && list.Count > 0);
        }
        
        protected FogBaseValidator()
        {
        }
        
        public static bool IsEmptyGeometry(IGeometry geometry)
        {
            return geometry == null || geometry.IsEmpty;
        }
    }
}
