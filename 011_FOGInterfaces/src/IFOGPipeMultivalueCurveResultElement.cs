/*
 * A result element that holds several values per pipe, each keyed by a double distance. Single
 * lookups take a feature name plus a distance. The indexer returns one pipe's distance-value
 * pairs, and GetDistances returns just the distances for that pipe.
 */
namespace FOG.Interfaces
{
using System.Collections.Generic;

public interface IFOGPipeMultivalueCurveResultElement : IFOGBaseResultElement
{
	IList<KeyValuePair<double, IFOGBaseResultValue>> this[string featureName]
	{
		get;
	}

	IFOGBaseResultValue GetResultValue(string featureName, double distance);

	int GetCountForFeature(string featureName);

	IList<double> GetDistances(string featureName);

	int Count
	{
		get;
	}

	bool Clear();

	IFOGBaseResultValue AddResultValue(string featureName, string valueResult, double distance);

	IFOGBaseResultValue AddResultValue(string featureName, double valueResult, double distance);

	void SetPredefinedMinAndMax(double min, double max);
}
}
