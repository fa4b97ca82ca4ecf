/*
 * Values table for time-stamped outlet rows; it passes the formatter to its base and uses a
 * He7OutletFullTimePoint as its row prototype.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal class He7OutletFullTimeValues : FogSpecialTableValues<IHe7OutletFullTimePoint>
    {
        public He7OutletFullTimeValues(IFogDoubleFormater formater) : base(formater)
        {
            TablePointPrototype = new He7OutletFullTimePoint();
        }
    }
}
