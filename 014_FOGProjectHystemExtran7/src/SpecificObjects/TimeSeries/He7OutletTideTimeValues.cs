/*
 * Values table for hourly outlet rows; it passes the formatter to its base and uses a
 * He7OutletTideTimePoint as its row prototype.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal class He7OutletTideTimeValues : FogSpecialTableValues<IHe7OutletTideTimePoint>
    {
        public He7OutletTideTimeValues(IFogDoubleFormater formater) : base(formater)
        {
            TablePointPrototype = new He7OutletTideTimePoint();
        }
    }
}
