namespace FOG.Interfaces
{
public interface IFOGValueResultElement
{
	/// <summary>
	/// Content of a result.
	/// </summary>
	IFOGBaseResultContent Content
	{
		get;set;
	}
}
}
