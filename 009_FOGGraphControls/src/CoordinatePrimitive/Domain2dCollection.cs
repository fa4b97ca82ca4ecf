using System;
using System.Collections.Generic;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Implements object set.
    /// Contains collection of domain 2D.
    /// Implements Domain2dCollection (<see cref="FOG.Interfaces.IDomain2dCollection"/>).
    /// </summary>
    [Serializable]
    public class Domain2dCollection : Dictionary<string, FOG.Interfaces.IDomain2D>, FOG.Interfaces.IDomain2dCollection
    {
    }
}
