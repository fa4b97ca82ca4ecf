/*
 * An empty abstract base with only a protected parameterless constructor.
 */
using FOG.Common.Properties;

namespace FOG.Project.Network.Statistics
{
    public abstract class NetworkStatisticsBase
    {
        protected NetworkStatisticsBase()
        {
        }
    }
}
