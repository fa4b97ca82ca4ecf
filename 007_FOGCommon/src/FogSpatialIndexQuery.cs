using System;

namespace FOG.Common.Utilities
{
    public class FogSpatialIndexQuery
    {
    }
}
