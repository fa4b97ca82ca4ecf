/*
 * Holds an element dataset name together with a count.
 */
#region

using System.Linq.Expressions;
using FOG.Interfaces;

#endregion

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems
{
    internal sealed class He7GroupStatisticsItem : IHe7GroupStatisticsItem
    {
        #region Implementation
        public string ItemDatasetName { get; set; }
        public int Total { get; set; }
        #endregion
    }
}
