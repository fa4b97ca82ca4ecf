/*
 * Fills a manhole-linked profile row with one cell per manhole, in the dataset's order.
 */
using FOG.Interfaces;

namespace FOG.Project.Results.ProfileTable
{
	public class ProfileManholeRowInfo : ProfileObjectPropertiesRowInfo
	{
		public ProfileManholeRowInfo(string name, string caption, string units, params string[] fieldNames)
			: base(name, caption, units, "Manhole", fieldNames)
		{
			Target = RowLinkTarget.Manhole;
		}

		public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset)
		{
			IManholeArray manholes = dataset.Manholes;
			IProfileTableRow tableRow = ConstructTableRowWithoutContent(dataset);
			foreach (IManholeObject manhole in manholes)
			{
				ITableRowItem cellValue = tableRow.CreateCell();
				// An empty array, whether from the provider or from a swallowed error, gives the
				// cell the no-value marker in place of values; otherwise every value is added in
				// order, joined by the separator.
				object[] values = GetValues(manhole, dataset.ValuesProvider);
				if (values.Length == 0)
				{
					cellValue.Add(TABLE_NO_VALUE);
				}
				else
				{
					cellValue.Separator = Separator;
					foreach (object value in values)
					{
						cellValue.Add(value);
					}
				}
				tableRow.Add(cellValue);
			}
			return tableRow;
		}
	}
}
