/*
 * A named, captioned node that holds nested array, complex and simple property collections.
 */
namespace FOG.Interfaces
{
public interface IFOGArrayProperty
{
	string Name{get;set;}

	string Caption { get ; set ; }

	IFOGArrayProperties ArrayProperties { get ; }

	IFOGComplexProperties ComplexProperties { get ; }

	IFOGSimpleProperties SimpleProperties { get ; }
}   
}
