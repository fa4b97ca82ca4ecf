/*
 * Plugin that lists runoff source area types for a structure as pairs of a string key and a list
 * of types.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IAreaTypeProvider: IPluginMethodProvider
    {
        List<KeyValuePair<string, List<IFogRunoffSourceAreaType>>> GetAreaTypes(IFogStructure structure);
    }
}
