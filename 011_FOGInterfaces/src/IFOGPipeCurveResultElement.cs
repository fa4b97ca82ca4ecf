/*
 * A result element that maps pipe feature names to result values. A value can be added as a
 * string, as one double, or as two doubles. The element can be counted and cleared, and it accepts
 * a predefined minimum and maximum.
 */
namespace FOG.Interfaces
{
public interface IFOGPipeCurveResultElement : IFOGBaseResultElement
{
	IFOGBaseResultValue this[string featureName]
	{
		get;
	}

	IFOGBaseResultValue GetResultValue(string featureName);

	int Count
	{
		get;
	}

	bool Clear();

	IFOGBaseResultValue AddResultValue(string featureName, string valueResult);

	IFOGBaseResultValue AddResultValue(string featureName, double valueResult);

	IFOGBaseResultValue AddResultValue(string featureName, double value1Result, double value2Result);

	void SetPredefinedMinAndMax(double min, double max);
}
}
