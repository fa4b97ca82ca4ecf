/*
 * Base for profile rows built from a simulation result element, which is looked up in the dataset
 * by the row's name.
 */
using FOG.Interfaces;

namespace FOG.Project.Results.ProfileTable
{
	public abstract class ProfileSimulationResultsRowInfo : BaseProfileTableRowInfo, IProfileSimulationResultsRowInfo
	{
		/// <summary>
		/// The caption starts equal to the name and the units start empty until UpdateRowInfo
		/// copies them from a result element.
		/// </summary>
		protected ProfileSimulationResultsRowInfo(string name)
			: base(name, name, null)
		{
		}

		public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset)
		{
			// Returns null, meaning no row, when the dataset has no result elements or the lookup
			// by Name yields null.
			if(dataset.ResultElementSet.Count==0)
			{
				return null;
			}

			// Extract result element for needed scenario & simulation
			IFOGBaseResultElement resultElement = dataset.ResultElementSet[Name];
			if (resultElement != null)
			{
				return ConstructTableRow(dataset, resultElement);
			}

			return null;
		}

		public void UpdateRowInfo(IFOGBaseResultElement resultElement)
		{
			// Needs a non-null element; its caption and unit replace the values set at
			// construction.
			Caption = resultElement.Caption;
			Units = resultElement.Unit;
		}

		/// <summary>
		/// The base version yields no row, so subclasses must override it to produce cells.
		/// </summary>
		protected virtual IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset, IFOGBaseResultElement resultElement)
		{
			return null;
		}
	}
}
