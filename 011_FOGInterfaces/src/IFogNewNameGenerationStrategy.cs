using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Finds IDs not yet taken in an element, for new objects.
	/// </summary>
	public interface IFogNewNameGenerationStrategy
	{
		IFogProject Project { get; set; }

		string GetFreeName(IFogElement fogElement, string prefix);

		string GetFreeName(IFogElement fogElement);

		IList<string> GetFreeNames(IFogElement fogElement, string prefix, int count);

		IList<string> GetFreeNames(IFogElement fogElement, int count);
	}
}
