using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    /// <summary>
    /// Fog wrapper for c++ code layer to contain values for specific fog tabular data
    /// </summary>
    /// <seealso cref="FogSpecialTableValues{IHe7ThrottleFlowTabularPoint}" />
    internal class He7ThrottleFlowTabularValues : FogSpecialTableValues<IHe7ThrottleFlowTabularPoint>
    {
        public He7ThrottleFlowTabularValues(IFogDoubleFormater formater)
            : base(formater)
        {
            // New rows are made from this prototype, so each holds a throttle point.
            TablePointPrototype = new He7ThrottleFlowTabularPoint();
        }
    }
}
