/*
 * Fills a pipe-linked profile row with one cell per pipe and can reverse a cell's value order for
 * pipes drawn in reverse orientation.
 */
using FOG.Interfaces;

namespace FOG.Project.Results.ProfileTable
{
	public class ProfilePipeRowInfo : ProfileObjectPropertiesRowInfo, IProfileReversabePropertyRowInfo
	{
		public ProfilePipeRowInfo(string name, string caption, string units, params string[] fieldNames)
			: base(name, caption, units, "Pipe", fieldNames)
		{
			Target = RowLinkTarget.Pipe;
		}

		public bool IsReversible { get; set; }
		public bool NeedToReverse
		{
			// Reversal needs at least two field names and IsReversible set; reversing a single
			// value would change nothing.
			get { return (FieldNames != null && FieldNames.Length > 1 && IsReversible); }
		}

		public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset)
		{
			IProfileTableRow tableRow = ConstructTableRowWithoutContent(dataset);
			foreach (var pipe in dataset.Pipes)
			{
				var pipeValue = GetValues(pipe, dataset.ValuesProvider);
        ITableRowItem cellValue = tableRow.CreateCell();
				if (pipeValue.Length == 0)
				{
					cellValue.Add(TABLE_NO_VALUE);
				}
				else
				{
					cellValue.Separator = Separator;
				  // For example, fields returning [upstream, downstream] on a reverse-oriented
				  // pipe give a cell holding downstream then upstream; pipes in normal orientation
				  // keep the provider's order.
				  if(pipe.IsReverseOrientation && NeedToReverse)
          {
            //reversing all elements for reversed pipes
            for (int i = pipeValue.Length - 1; i >= 0; i--)
              cellValue.Add(pipeValue[i]);	          
          }
          else
          {	          
	          foreach (object value in pipeValue) cellValue.Add(value);
					}
				}
				tableRow.Add(cellValue);
			}
			return tableRow;
		}
	}
}
