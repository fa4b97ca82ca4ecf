/*
 * Associates a concrete implementing Type with type parameter T as a dockable window
 * implementation.
 */
namespace FOG.Interfaces
{
using System;

public interface IDockableWindowImplementationsEdit
{
	void RegisterImplementation<T>( Type implementingType );
}
}
