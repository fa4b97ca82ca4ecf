/*
 * Extension filters that treat any provider whose Row.RowStatus is Deleted as absent.
 * WithoutDeletedItems filters lazily through Where, whereas the first-item and count helpers
 * enumerate at once.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    public static class FogRowProviderCollectionExtension
    {
       public static IEnumerable<T> WithoutDeletedItems<T>(this IEnumerable<T> items) where T : IFogObservableRowProvider
       {
           return items.Where(item => item.Row.RowStatus != FogRowStatuses.Deleted);
       }

       public static T FirstOrDefaultNotDeletedItem<T>(this IEnumerable<T> items) where T : IFogObservableRowProvider
       {
           return items.FirstOrDefault(item => item.Row.RowStatus != FogRowStatuses.Deleted);
       }

       public static int CountWithoutDeletedItems<T>(this IEnumerable<T> items) where T : IFogObservableRowProvider
       {
           return items.Count(item => item.Row.RowStatus != FogRowStatuses.Deleted);
       }
    }
}
