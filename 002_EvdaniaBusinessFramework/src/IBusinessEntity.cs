namespace Evdania.Business.Framework
{
	/// <summary>
	/// A named entity of a system.
	/// </summary>
	public interface IBusinessEntity
	{
		string Name { get; set; }
	}
}
