/*
 * Returns the dockable window implementation associated with type parameter T.
 */
namespace FOG.Interfaces
{
public interface IDockableWindowImplementations
{
	IFogDockableWindowImpl GetImplementation<T>();
}
}
