using System;
using System.Linq;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Objects.Synchronization.Rules
{
	/// <summary>
	/// Update catchment area field
	/// </summary>
	public abstract class UpdateCatchmentAreaRule : FogDatasetRowUpdateRule
	{
		/// <summary>
		/// Field name
		/// </summary>
		protected abstract string TotalAreaFieldName { get; }

		/// <summary>
		/// Is applicable to row and element
		/// </summary>
		/// <param name="row">Row</param>
		/// <param name="element">Element</param>
		/// <returns>TRUE / FALSE</returns>
		public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
		{
			// Applies only to catchment elements that have a feature class and a polygon shape,
			// and whose internal name is listed among the catchment element names.
			if (element.ClassType != ObjectClassType.Catchment || element.ESRIFeatureClass == null)
			{
				return false;
			}
			IFeatureBuffer featureBuffer = row as IFeatureBuffer;
			if (featureBuffer == null || !(featureBuffer.Shape is IPolygon))
			{
				return false;
			}
			return element.Structure.Catchment.FOGCatchmentElementNames.Contains(element.InternalName);
		}

		/// <summary>
		/// Apply update to row
		/// </summary>
		/// <param name="row"><see cref="IRowBuffer"/></param>
		/// <param name="element"><see cref="IFogElement"/></param>
		public override void Apply(IRowBuffer row, IFogElement element)
		{
			try
			{
				int index = element.Fields.FindESRIIndex(TotalAreaFieldName);
				if (index > -1)
				{
					IRow value = row as IRow;
					// A row that is not an IRow is always recalculated. For an IRow, recalculation
					// happens only when the total-area field was not changed, so a value set
					// explicitly in this edit is kept. If the field does not exist, nothing is
					// done.
					if (value == null || !((IRowChanges)(object)value).get_ValueChanged(index))
					{
						element.Structure.Catchment.Calculate(row, element);
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception("An exception was thrown while Updating catchment area", ex);
			}
		}
	}
}
