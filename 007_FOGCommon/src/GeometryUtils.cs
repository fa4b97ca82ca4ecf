using System;

namespace FOG.Common
{
    public static class GeometryUtils
    {
    }
}
