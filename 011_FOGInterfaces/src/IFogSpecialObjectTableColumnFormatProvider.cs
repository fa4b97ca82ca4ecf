/*
 * Exposes a settable custom format string for a table column.
 */
namespace FOG.Interfaces
{
	public interface IFogSpecialObjectTableColumnFormatProvider
	{
		string CustomFormat { get; set; }
	}
}
