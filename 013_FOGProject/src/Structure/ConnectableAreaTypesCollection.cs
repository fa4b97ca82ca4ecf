using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    /// <summary>
    /// The runoff area types of a structure, grouped by title, with one of them selected.
    /// </summary>
    public class ConnectableAreaTypesCollection : FOGNamedGroupsContainer<IFogRunoffSourceAreaType>, IFogConnectableAreaTypesCollection
    {
        /// <summary>
        /// The internal names of the elements holding the area types, in group order; an element
        /// shared by several types is named once for each of them.
        /// </summary>
        public IEnumerable<string> ConnectableAreaElementNames
        {
            get
            {
                return TotalContent.Where(areaType => areaType.Element != null)
                                   .Select(areaType => areaType.Element.InternalName);
            }
        }
    }
}
