/*
 * Flags for what a project cut takes along besides its main objects; a new instance has every flag
 * false.
 */
namespace FOG.Interfaces {
	public sealed class CutProjectOptions {
		public bool IncludeManholesConnectedToPipes { get; set; }
		public bool IncludeCatchments { get; set; }
		public bool IncludeConnectionPoints { get; set; }
	}
}
