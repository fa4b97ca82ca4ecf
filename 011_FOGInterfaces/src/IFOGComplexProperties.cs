/*
 * A collection of complex properties. Unlike the array property collection, a name lookup here
 * returns a single property.
 */
namespace FOG.Interfaces
{
public interface IFOGComplexProperties
{
	int Count { get ; }

	bool Contains( string name );

	void Clear();

	bool AddProperty( IFOGComplexProperty prop );

	bool RemoveProperty( string propName );

	IFOGComplexProperty GetProperty( int index );

	IFOGComplexProperty GetPropertyByName( string name );
}    
}
