using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// The manholes of a longitudinal profile in their order along the profile.
    /// </summary>
    public interface IManholeArray : IConstructPrimitiveArray<IManholeObject>, IChangableArray, IEnumerable<IManholeObject>
    {
    }
}
