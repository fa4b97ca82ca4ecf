/*
 * Wraps a single row as a default runoff parameter record. Its Name column doubles as the record
 * ID, so renaming it changes the identity. Five more string columns hold identifiers of other
 * parameter sets. Getters read the row columns directly, and setters go through SetRowValue with a
 * lambda naming the property.
 */
using System.Linq.Expressions;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters
{
	internal sealed class He7DefaultRunoffParameters : He7Parameter, IHe7DefaultRunoffParameters
	{
		public He7DefaultRunoffParameters(IFogRow row) : base(row) { }

		public override string ID
		{
			get { return Name; }
		}

		/// <summary>
		/// Reassigning the ID writes the Name column, because ID is only a view of Name.
		/// </summary>
		public override void AssignId(string newId)
		{
			Name = newId;
		}

		public string Name
		{
			get { return Row.GetRowValue<string>("Name"); }
			// The lambda names the property whose change SetRowValue reports, so each setter must
			// pass its own property.
			set { SetRowValue("Name", value, () => Name); }
		}

		public string BuildingParameterSetId
		{
			get { return Row.GetRowValue<string>("Building"); }
			set { SetRowValue("Building", value, () => BuildingParameterSetId); }
		}

		public string RoadParameterSetId
		{
			get { return Row.GetRowValue<string>("Road"); }
			set { SetRowValue("Road", value, () => RoadParameterSetId); }
		}

		public string GreenParameterSetId
		{
			get { return Row.GetRowValue<string>("Green"); }
			set { SetRowValue("Green", value, () => GreenParameterSetId); }
		}

		public string WaterParameterSetId
		{
			get { return Row.GetRowValue<string>("Water"); }
			set { SetRowValue("Water", value, () => WaterParameterSetId); }
		}

		public string VirtualParameterSetId
		{
			get { return Row.GetRowValue<string>("Virtual"); }
			set { SetRowValue("Virtual", value, () => VirtualParameterSetId); }
		}
	}
}
