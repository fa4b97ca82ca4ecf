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

		Mark = Deleted,

		// Other names the callers use for the same values; the rest are values of their own.
		FOG_OBJECT_STATUS_NEW = New,
		Exists = Existent,
		Stored = Existent,
		ToDelete = Deleted,
		ToBeDeleted = Deleted,
		MarkedForDelete = Deleted,
		AttributeChanged = 4,
		Incomplete = 5
	}
}
