/*
 * Definition of a public database set: internal name, database name, display name and geometry
 * type.
 */
namespace FOG.Interfaces
{
    public interface IFogPublicDbSetDefinition
    {
        string InternalName { get;}

        string DBName { get;}

        string DisplayName{ get;}

        GeometryType GeometryType { get;}
    }
}
