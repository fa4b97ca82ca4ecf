/*
 * Gets or sets the lookup attached to a table column.
 */
namespace FOG.Interfaces
{
	public interface IFogSpecialObjectTableColumnWithLookup
	{
		IFogTableColumnLookup Lookup { get; set; }
	}
}
