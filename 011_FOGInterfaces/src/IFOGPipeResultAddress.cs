/*
 * A result address that identifies a pipe by its feature name.
 */
namespace FOG.Interfaces
{
public interface IFOGPipeResultAddress : IFOGBaseResultAddress
{
	string FeatureName
	{
		get;set;
	}
}   
}
