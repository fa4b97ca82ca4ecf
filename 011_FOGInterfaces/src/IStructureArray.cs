using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Массив сетевых объектов .
    /// </summary>
    public interface IStructureArray : IFogNetworkPathStructureArray, IList<IFogNetworkPathStructure>
    {
        /// <summary>
        /// Вертикальные экстенты по всем объектам входящим в массив.
        /// </summary>
        /// <returns>Вертикальные экстенты по всем объектам.</returns>
        IDomain1D GetElementVerticalExtent();
    }
}
