/*
 * A named, captioned property node holding nested complex, array and simple property collections.
 */
namespace FOG.Interfaces
{
public interface IFOGComplexProperty
{
	string Name{get;set;}

	string Caption { get ; set ; }

	IFOGComplexProperties ComplexProperties { get ; }

	IFOGArrayProperties ArrayProperties { get; }
	
	IFOGSimpleProperties SimpleProperties { get ; }
}    
}
