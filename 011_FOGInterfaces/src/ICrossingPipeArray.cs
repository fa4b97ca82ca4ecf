using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// The pipes that cross a longitudinal profile.
    /// </summary>
    public interface ICrossingPipeArray : IConstructPrimitiveArray<ICrossingPipeObject>, IEnumerable<ICrossingPipeObject>
    {
    }
}
