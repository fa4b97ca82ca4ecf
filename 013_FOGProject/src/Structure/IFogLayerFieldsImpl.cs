/*
 * An internal lookup of a layer field name for a field of a data layer set.
 */
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    internal interface IFogLayerFieldsImpl
    {
        string GetLayerFieldName( IFogDataLayerSet element, string fieldName );
    }
}
