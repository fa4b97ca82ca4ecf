/*
 * A result address that identifies a manhole by its feature name.
 */
namespace FOG.Interfaces
{
public interface IFOGManholeResultAddress : IFOGBaseResultAddress
{
    string FeatureName {get;set;}
}    
}
