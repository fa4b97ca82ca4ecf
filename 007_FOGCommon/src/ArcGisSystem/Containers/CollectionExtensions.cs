/*
 * Extension that adds an item to a HashSet only when the set does not already contain it.
 */
using System.Collections.Generic;

namespace FOG.Common.ArcGisSystem.Containers
{
    public static class CollectionExtensions
    {
        public static void TryAdd<T>(this HashSet<T> hashSet, T item)
        {
            if (!hashSet.Contains(item))
            {
                hashSet.Add(item);
            }
        }
    }
}
