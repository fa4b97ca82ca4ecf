/*
 * Result content that holds a single string value.
 */
namespace FOG.Interfaces
{
	#region Using
	#endregion

public interface IFOGStringResultContent : IFOGValueResultContent, IFOGBaseResultContent
{
	string Value { get; set; }
}
}
