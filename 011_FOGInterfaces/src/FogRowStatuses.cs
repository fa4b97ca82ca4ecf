namespace FOG.Interfaces {
	public enum FogRowStatuses {
		Unknown,
		Created,
		Deleted,
		Modified,
		Unchanged,
		Invalid,

		// Other names the callers use for the same statuses.
		None = Unknown,
		New = Created,
		NewRow = Created,
		Removed = Deleted,
		Erased = Deleted,
		RowDeleted = Deleted,
		ForDeletion = Deleted,
		RemovedWhenUpdating = Deleted,
		Changed = Modified,
		Dirty = Modified,
		ModifiedRow = Modified,
		Updated = Modified,
		Fetched = Unchanged,
		Stored = Unchanged,
		Saved = Unchanged,
		Active = Unchanged,
		UnchangedRow = Unchanged,
		UpToDate = Unchanged,
		NotModified = Unchanged,
		NotChanged = Unchanged,
		ExistingDomainRow = Unchanged,
	}
}
