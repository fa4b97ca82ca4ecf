namespace FOG.Interfaces
{
	/// <summary>
	/// The special objects of one kind (cross sections, tabular data) of a project.
	/// </summary>
	public interface IFOGSpecificObjectsCollection : IFOGSpecificObjectTypedCollection<IFOGSpecificObject>
	{
	}
}
