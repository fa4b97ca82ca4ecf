using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// The pipes of a longitudinal profile in their order along the profile.
    /// </summary>
    public interface IPipeArray : IConstructPrimitiveArray<IPipeObject>, IChangableArray, IEnumerable<IPipeObject>
    {
    }
}
