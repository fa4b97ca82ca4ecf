/*
 * Row change states with Unknown as the zero default, followed by created, deleted, modified,
 * unchanged and invalid.
 */
namespace FOG.Interfaces {
	public enum FogRowStatuses {
		Unknown,
		Created,
		Deleted,
		Modified,
		Unchanged,
		Invalid
	}
}
