/*
 * A collection of array properties. Add and Remove return a bool, and a name lookup can return
 * several matching properties.
 */
namespace FOG.Interfaces
{
using System.Collections.Generic;

public interface IFOGArrayProperties
{
	int Count { get ; }

	bool Contains( string Name );

	void Clear();

	bool AddProperty( IFOGArrayProperty prop );

	bool RemoveProperty( string propName );

	IFOGArrayProperty GetProperty( int index );

	IEnumerable<IFOGArrayProperty> GetPropertyByName( string name );
}    
}
