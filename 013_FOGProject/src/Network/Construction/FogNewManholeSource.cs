/*
 * Pairs a manhole to create with an optional existing manhole serving as prototype.
 */
namespace FOG.Project.Network.Construction {
	using FOG.Interfaces;


	public class FogNewManholeSource : INewManholeSource {
		public IManholeToCreate ManholeToCreate { get; set; }

		public IExistingManholeReference ManholePrototype { get; set; }
	}
}
