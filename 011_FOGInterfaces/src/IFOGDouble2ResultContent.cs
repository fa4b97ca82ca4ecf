/*
 * Result content that holds a pair of double values, from and to.
 */
namespace FOG.Interfaces
{
public interface IFOGDouble2ResultContent : IFOGValueResultContent, IFOGBaseResultContent
{
    double FromValue{get;set;}
    double ToValue{get;set;}
}    
}
