/*
 * A collection of named string properties. Values are read by name, or by index through
 * get_PropertyName and get_PropertyValue, which return the name and value at the same index.
 */
namespace FOG.Interfaces
{
public interface IFOGSimpleProperties
{
	string GetValueByName( string name );

	bool Contains( string name );

	int Count { get ; }

	void Clear();

	bool RemoveProperty( string propName );

	bool AddProperty( IFogSimpleProperty property );
	
	IFogSimpleProperty GetPropertyByName( string propName );
	
	string get_PropertyName( int index );
	
	string get_PropertyValue( int index );
}    
}
