/*
 * Describes how a structure field maps to a property type and a bound control.
 */
namespace FOG.Interfaces
{
    public interface IFogObjectFieldDescription
    {
        string StructureFieldName { get;}
 
        FogObjectPropertyType PropertyType { get;}
        
        string ControlToBindName { get;}
    }
}
