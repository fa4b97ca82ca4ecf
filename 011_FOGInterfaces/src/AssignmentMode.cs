/*
 * Chooses which target values an assignment may write: none, only missing ones, those not
 * measured, or all of them.
 */
namespace FOG.Interfaces {
	public enum AssignmentMode {
		None,

		AssignOnlyToMissingValues,

		UpdateNotMeasuredValues,

		UpdateAllValues
	}
}
