/*
 * An untyped global property bag, read and written by property name.
 */
namespace FOG.Interfaces
{
public interface IFOGGlobalProperies
{
	object Get(string propertyName);
	void Set(string propertyName, object value);
}    
}
