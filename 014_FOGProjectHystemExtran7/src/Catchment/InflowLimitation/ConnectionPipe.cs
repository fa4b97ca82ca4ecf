/*
 * Plain data holder that pairs a pipe id with its sewer type.
 */
using FOG.Project.Network;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    class ConnectionPipe
    {
        public string Id { get; set; }
        public HeSewerType SewerType { get; set; }
    }
}
