/*
 * A result element that maps manhole feature names to single double values. It can be counted and
 * cleared, and it accepts a predefined minimum and maximum.
 */
namespace FOG.Interfaces
{
public interface IFOGManholeCurveResultElement : IFOGBaseResultElement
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

	IFOGBaseResultValue AddResultValue(string featureName, double valueResult);

	void SetPredefinedMinAndMax(double min, double max);
}   
}
