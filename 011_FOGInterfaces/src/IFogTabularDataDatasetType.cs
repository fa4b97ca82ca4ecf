/*
 * Describes a tabular dataset type by its NummericCode, a settable IsEditable flag and a settable
 * table layout.
 */
namespace FOG.Interfaces
{
	public interface IFogTabularDataDatasetType
	{
		int NummericCode { get; }
		bool IsEditable { get; set; }
		IFogTabularDataTableLayout TableLayout { get; set; }
	}
}
