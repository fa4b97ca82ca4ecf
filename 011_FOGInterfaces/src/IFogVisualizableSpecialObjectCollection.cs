/*
 * An enumerable collection of visualizable special objects that declares only add, clear and
 * count, with no removal or indexing.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogVisualizableSpecialObjectCollection : IEnumerable<IFogVisualizableSpecialObject>
    {
        void Add(IFogVisualizableSpecialObject visualizableObject);

        void Clear();

        int Count{ get;}
    }
}
