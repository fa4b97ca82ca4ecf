namespace FOG.Interfaces {
	/// <summary>
	/// The numeric order is implicit, None=0 to Deleted=3. Inserting a member shifts every later
	/// value.
	/// </summary>
	public enum FogObjectStatus {
		/// <summary>
		/// Reserved status: cannot be used
		/// </summary>
		None,

		/// <summary>
		/// New object
		/// </summary>
		New,

		/// <summary>
		/// Existent object
		/// </summary>
		Existent,

		/// <summary>
		/// Deleted object
		/// </summary>
		Deleted,

		// States the object group's store, reset and delete and the map search tell apart: an object
		// whose map graphics were made after it was loaded, and one not yet filled.
		AttributeChanged = 4,
		Incomplete = 5
	}
}
