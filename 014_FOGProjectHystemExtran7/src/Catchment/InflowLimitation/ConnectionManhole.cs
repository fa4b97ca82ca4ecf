/*
 * A manhole point with levels that also keeps its connection row and an optional surface level,
 * and is built from an id alone.
 */
using FOG.Interfaces;
using FOG.Project.Network;

namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    class ConnectionManhole : ManholePointWithLevels
    {
        public ConnectionManhole( string id )
            : base( id )
        {}

        public IFogRow ConnectionRow { get; set; }
        public double? SurfaceLevel { get; set; }
    }
}
