/*
 * Result content made of double values sorted by integer key.
 */
namespace FOG.Interfaces
{
using System.Collections.Generic;

	#region Using
	#endregion

public interface IFOGTimeSetResultContent
{
	SortedDictionary<int, double> Items { get; }
}
}
