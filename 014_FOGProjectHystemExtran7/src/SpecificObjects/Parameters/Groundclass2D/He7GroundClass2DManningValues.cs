/*
 * Holds the water level and roughness table of a ground class, with a He7GroundClass2DTabularPoint
 * as the prototype for new rows.
 */
using FOG.Interfaces;
using FOG.Project.Properties;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    internal sealed class He7GroundClass2DManningValues : FogSpecialTableValues<IHe7Groundclass2DTabularPoint>
    {
        public He7GroundClass2DManningValues(IFogDoubleFormater formater)
            : base(formater)
        {
            base.TablePointPrototype = new He7GroundClass2DTabularPoint();
        }
    }
}
