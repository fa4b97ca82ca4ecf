/*
 * Result content that holds a single double value.
 */
namespace FOG.Interfaces
{
public interface IFOGDoubleResultContent : IFOGValueResultContent, IFOGBaseResultContent
{
	double Value{get;set;}
}
}
