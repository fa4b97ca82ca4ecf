/*
 * Compares a project database's age with this program: it fits, it is too old, or it is newer than
 * this version.
 */
namespace FOG.Interfaces {
	public enum EProjectDatabaseAge {
		Fitting,

		TooOld,

		NewerThanThisFogVersion
	}
}
