/*
 * Wraps an IEnumIDs cursor as a lazy sequence of ints, resetting it first and stopping at the
 * first negative id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common
{
    public static class EnumerableExtensionMethods
    {
        public static IEnumerable<int> AsEnumerable(this IEnumIDs enumIds)
        {
            // This is an iterator, so the null check runs when enumeration starts, not at the
            // call.
            if (enumIds == null)
            {
                throw new ArgumentNullException(@"enumIds");
            }
            enumIds.Reset();
            int fcId;
            while ((fcId = enumIds.Next()) >= 0)
            {
                yield return fcId;
            }
        }
    }
}
