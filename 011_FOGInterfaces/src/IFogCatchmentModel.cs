namespace FOG.Interfaces
{
	/// <summary>
	/// Tells which elements are runoff sources or catchments, and builds assignable source
	/// datasets.
	/// </summary>
	public interface IFogCatchmentModel
	{
		/// <summary>
		/// Determines if an object is a runoff source.
		/// </summary>
		/// <returns>True if it is a runoff source.</returns>
		bool IsRunoffSource(IFogElement fogElement);

		/// <summary>
		/// Determines if the element is a catchment of any kind. (Not only a class containing catchment, but also a general object known to be of a catchment type).
		/// </summary>
		/// <returns>True if it is a catchment type.</returns>
		bool IsCatchment(IFogElement fogElement);

		/// <summary>
		/// Checks if a source with a given name is locked (that is, a catchment with a given ID was created automatically
		/// based on a source geometry -- a basin or an administrative zone -- or any other mechanism which also created
		/// a corresponding pseudoanonymous source connection. In this case no real runoff source exists and the source ID
		/// is the catchment ID due to the nature of automatic assignment. ALso the connection becomes automatic forever
		/// without that of possibility of manual correction (e.g. to assign the schema level to another catchment). This
		/// presumption is made to provide the data consistency.
		/// The edition version of the program allows auto created connections to become unlocked by explicit editing
		/// @-- at user's own risk, because this may break the catchment if it is used for other purposes.)
		/// </summary>
		bool IsSourceLocked(IFogElement sourceElement, string sourceId);

		/// <summary>
		/// Creates a dataset of assignable objects based on a site element.
		/// </summary>
		/// <returns>A dataset for the site element.</returns>
		IFogAssignableDataset CreateRunoffSourceDataset(IFogElement siteElement);
	}
}
