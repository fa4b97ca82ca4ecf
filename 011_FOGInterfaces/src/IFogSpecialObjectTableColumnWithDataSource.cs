/*
 * Gives a column a data source plus the names of its value and display members.
 */
namespace FOG.Interfaces
{
	public interface IFogSpecialObjectTableColumnWithDataSource
	{
		object DataSource { get; }
		string ValueMember { get; }
		string DisplayMember { get; }
	}
}
