/*
 * A result element that carries a single content value instead of a per-feature map.
 */
namespace FOG.Interfaces
{
public interface IFOGValueResultElement : IFOGBaseResultElement
{
	IFOGBaseResultContent Content
	{
		get;set;
	}
}
}
