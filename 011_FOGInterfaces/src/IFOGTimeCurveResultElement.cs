/*
 * An indexed list of result values, read through Items, the indexer or GetElement, that can be
 * counted and cleared.
 */
namespace FOG.Interfaces
{
using System.Collections.Generic;

public interface IFOGTimeCurveResultElement
{
	IList<IFOGBaseResultValue> Items
	{
		get;
	}

	IFOGBaseResultValue this[int index]
	{
		get;
	}

	IFOGBaseResultValue GetElement(int index);

	int Count
	{
		get;
	}

	bool Clear();
}    
}
