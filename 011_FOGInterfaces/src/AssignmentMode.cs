namespace FOG.Interfaces {
	/// <summary>
	/// None is the default value (0). The other modes widen in order from missing values only to
	/// all values.
	/// </summary>
	public enum AssignmentMode {
		None,

		AssignOnlyToMissingValues,

		UpdateNotMeasuredValues,

		UpdateAllValues,

		// Other names the callers use for the same modes.
		NotAssigning = None,
		Undefined = None,
		NoAssignment = None,
		OnlyMissing = AssignOnlyToMissingValues,
		AssignOnlyMissing = AssignOnlyToMissingValues,
		NullOnly = AssignOnlyToMissingValues,
		Selective = AssignOnlyToMissingValues,
		OnlyEmpty = AssignOnlyToMissingValues,
		OnlyEmptyItems = AssignOnlyToMissingValues,
		UpdateAllExceptMeasured = UpdateNotMeasuredValues,
		InvalidateInvalid = UpdateNotMeasuredValues,
		Accordingly = UpdateNotMeasuredValues,
		OnlyERM = UpdateNotMeasuredValues,
		All = UpdateAllValues,
		UpdateAll = UpdateAllValues,
		AllValues = UpdateAllValues,
	}
}
