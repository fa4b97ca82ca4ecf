using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Extents (domains) by the name of the view port or element they belong to.
    /// </summary>
    public interface IDomain2dCollection : IDictionary<string, IDomain2D>
    {
    }
}
