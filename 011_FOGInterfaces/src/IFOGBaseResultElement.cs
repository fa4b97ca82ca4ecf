/*
 * Metadata shared by result elements: name, caption, unit and Z order.
 */
namespace FOG.Interfaces
{
public interface IFOGBaseResultElement
{
	string Name { get ; set ; }
	string Caption { get ; set ; }
	string Unit { get ; set ; }
	int ZOrder { get ; set ; }
}    
}
