/*
 * Enumerable text messages that accept single messages and the contents of other collections, and
 * that build a union with other collections.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Collection of text messages.
	/// </summary>
	public interface IFogSimpleMessages : IEnumerable<string>
	{
		IFogSimpleMessages UnionWithOtherMessages(params IFogSimpleMessages[] otherMessages);
		void AddMessages(IFogSimpleMessages messages);
		void Add(string message);
		int Count { get; }
	}
}
