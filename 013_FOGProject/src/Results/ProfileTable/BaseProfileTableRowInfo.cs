/*
 * Base description of one profile table row: it stores the row's name, caption, units, link target
 * and data-representation mode. It asks the dataset to create a matching row, and subclasses then
 * fill that row with cells. Null units become an empty string. The target and the representation
 * mode both start as None until a subclass or caller changes them.
 */
using FOG.Interfaces;
using FOG.Common;
using Resources = FOG.Common.Properties.Resources;

namespace FOG.Project.Results.ProfileTable
{
	public abstract class BaseProfileTableRowInfo : IProfileTableRowInfo
	{
		protected static readonly string TABLE_EMPTY_VALUE = "";
		private const string NO_UNIT = "";

		protected static string TABLE_NO_VALUE => Resources.TABLE_NO_VALUE;

		protected BaseProfileTableRowInfo(string name, string caption, string units)
		{
			Name = name;
			Caption = caption;
			Units = units ?? NO_UNIT;
			Target = RowLinkTarget.None;
			DataRepresentation = RowDataRepresentationMode.None;
		}

		public string Name { get; private set; }
		public string Caption { get; protected set; }
		public string Units { get; protected set; }
		public RowLinkTarget Target { get; set; }

		public RowDataRepresentationMode DataRepresentation { get; set; }

		/// <summary>
		/// The base implementation returns a row with headers but no cells; subclasses override it
		/// to add one cell per profile object.
		/// </summary>
		public virtual IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset)
		{
			return ConstructTableRowWithoutContent(dataset);
		}

		protected IProfileTableRow ConstructTableRowWithoutContent(ILongitudinalProfileDataset dataset)
		{
			// The dataset creates the row from the name, caption, units and target, and the
			// representation mode is copied onto it afterwards.
			IProfileTableRow tableRow = dataset.ConstructTableRow(Name, Caption, Units, Target);
			tableRow.DataRepresentation = DataRepresentation;
			return tableRow;
		}
	}
}
