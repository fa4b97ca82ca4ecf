/*
 * Adds the parent's nullable sewer type to the simplified parent data used for connection-point
 * synchronization.
 */
using FOG.Project.Catchment;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    [PublicAPI]
    public class HeSimplifiedConnectionPointParent : SimplifiedConnectionPointParent
    {
        public HeSewerType? SewerType { get; set; }
    }
}
