using System;

namespace FOG.Common.ArcGisSystem.Geometries
{
    public static class GeometryUtils
    {
    }
}
