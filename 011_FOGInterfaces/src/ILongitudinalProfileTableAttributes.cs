using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// The rows that the attribute table under a longitudinal profile can show.
    /// </summary>
    public interface ILongitudinalProfileTableAttributes : IEnumerable<IProfileTableRowInfo>
    {
    }
}
