/*
 * Pairs a raw object value with the text displayed for it.
 */
namespace FOG.Interfaces
{
public interface IDisplayedValue
{
    object Value { get; }

    string DisplayValue { get; }
}
}
