/*
 * Rain series value table that passes the double formatter to the shared tabular base and uses an
 * empty He7RainSerieTabularPoint as its point prototype.
 */
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries
{
    internal class He7RainSerieValues : FogSpecialTableValues<IHe7RainSerieTabularPoint>
    {
        public He7RainSerieValues(IFogDoubleFormater formater)
            : base(formater)
        {
            this.TablePointPrototype = new He7RainSerieTabularPoint();
        }
    }
}
