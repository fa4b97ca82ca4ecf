/*
 * Exports external areas. DoExport loads the CN area dataset and the model's pollutant list once,
 * runs the base row export, then disposes the dataset. Per row, Assign copies ids and values and
 * sets centroid coordinates. It builds the CN-to-area table from that area's CN items and resets
 * pollutants when any exist. It also logs a message when the polygon's hectares differ from the CN
 * area sum. When the option is set, rows without a manhole are skipped on both insert and update.
 */
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Auxiliaries;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas;
using FOG.Project.Objects.Row;

using Evdania.Extran.Data.DataObjects;

using EvdaniaKeyValuePair = Evdania.Basestructures.EvdaniaKeyValuePair<double, double>;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7ExternalAreaExporter : He7IndependentElementExporter<AussengebietDO>
	{
		#region Fields

		/// <summary>
		/// Shared state valid only while DoExport runs; Assign and ValidateAreas read both fields.
		/// </summary>
		private He7CnAreaDataset m_cnAreaDataset;
		private List<StoffgroesseDO> m_pollutantBase;

		#endregion

		#region Constructors

		public He7ExternalAreaExporter(IFogProject project) : base(project)
		{
			ExportedElement = Structure["ExternalAreas"];
		}

		#endregion

		#region Properties

		protected override bool SupportsGroupFiltering => true;

		#endregion

		#region Methods

		protected override void DoExport(IHe7NativeObjectModel model)
		{
			m_cnAreaDataset = new He7CnAreaDataset(Structure);
			m_cnAreaDataset.LoadData();
			m_pollutantBase = model.GetList<StoffgroesseDO>();

			base.DoExport(model);

			m_cnAreaDataset.Dispose();
		}

		protected override bool IgnoreInserting(IRow row)
		{
			var hasNoManhole = string.IsNullOrEmpty(ExportedElement.GetRowValue<string>(row, "ManholeId"));
			// && binds tighter than ||: a row is skipped when the base says so, or when the option
			// is on and the manhole id is null or empty.
			return base.IgnoreInserting(row) ||
				   SpecialExportOptions.IgnoreAreasWithoutConnection &&
				   hasNoManhole;
		}

		protected override bool IgnoreUpdating(IRow row)
		{
			var hasNoManhole = string.IsNullOrEmpty(ExportedElement.GetRowValue<string>(row, "ManholeId"));
			return base.IgnoreUpdating(row) ||
				   SpecialExportOptions.IgnoreAreasWithoutConnection &&
				   hasNoManhole;
		}

		protected override void Assign(AussengebietDO entity, IRowBuffer row)
		{
			entity.Schacht = ExportedElement.GetRowValue<string>(row, "ManholeId");
			entity.Regenschreiber = ExportedElement.GetRowValue<string>(row, "RaingaugeId");
			entity.Zeitmuster = ExportedElement.GetRowValue<string>(row, "TimePatternId");
			entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Comments");
			// A missing base discharge becomes 0.
			entity.BasisZufluss = ExportedElement.GetNullableRowValue<double>(row, "BaseDischargeRate") ?? 0;
			entity.Verfahren =
				He7NativeDomainsConverter.GetNativeHe7ExternalAreaCalculationMethod(
					ExportedElement.GetNullableRowValue<He7ExternalAreaCalculationMethod>(
						row, "CalculationMethod"));
			// The int cast truncates toward zero, so 12.9 becomes 12; a missing length gives 0.
			entity.FliessLaenge = (int)ExportedElement.GetNullableRowValue<double>(row, "Length").GetValueOrDefault();
			entity.HoeheOben = ExportedElement.GetNullableRowValue<double>(row, "FromHeight").GetValueOrDefault();
			entity.HoeheUnten = ExportedElement.GetNullableRowValue<double>(row, "ToHeight").GetValueOrDefault();

			// The row is cast to IFeatureBuffer to reach its shape. A null or empty shape sets
			// both coordinates to null.
			var centroid = GetCentroid(((IFeatureBuffer)row).Shape);
			if (centroid != null)
			{
				entity.XKoordinate = centroid.X;
				entity.YKoordinate = centroid.Y;
			}
			else
			{
				entity.XKoordinate = null;
				entity.YKoordinate = null;
			}

			AssignCnAreas(entity);

			if (m_pollutantBase.Count > 0)
			{
				AssignPollutants(entity);
			}

			ValidateAreas(row);
		}

		private IPoint GetCentroid(IGeometry shape)
		{
			if (GeometryUtils.IsNullOrEmpty(shape))
			{
				return null;
			}

			// Geographic shapes are projected into the calculation reference before the centroid
			// is taken, so X and Y come out in projected units; other shapes are used as they are.
			var polygon = shape.SpatialReference is IGeographicCoordinateSystem
				? GeometryUtils.CopyAndProject(shape, Structure.CalculationSpatialReference)
				: shape;

			return ((IArea)polygon).Centroid;
		}

		private void AssignCnAreas(AussengebietDO entity)
		{
			// Items are selected by the entity's name, so the entity must already carry the area
			// name when Assign runs.
			m_cnAreaDataset.InitializeEditableItemsForParent(entity.Name);
			var tableValues = new List<EvdaniaKeyValuePair>(m_cnAreaDataset.EditableItems.Count);
			// Each item becomes a pair of CN (0 when null) and area, in dataset order.
			tableValues.AddRange(m_cnAreaDataset.EditableItems
				.Select(cnArea => new EvdaniaKeyValuePair(cnArea.Cn ?? 0, cnArea.Area)));
			entity.Tabelle = tableValues;
			m_cnAreaDataset.ReconcileEditableItems();
		}

		private void ValidateAreas(IRowBuffer row)
		{
			var name = ExportedElement.GetRowValue<string>(row, "Name");

			// Both sides are rounded to two decimals and compared as decimals. For example, 3.454
			// and 3.4549 both give 3.45 and pass, while 3.456 gives 3.46 and is logged. Math.Round
			// here rounds midpoints to even.
			var externalAreaHectares =
				(decimal)System.Math.Round(
					He7GeometryAreaCalculator.CalculateGeometryAreaInHectars(((IFeatureBuffer)row).Shape, Structure
						.CalculationSpatialReference), 2);
			var cnAreasHectarsSum =
				(decimal)System.Math.Round(m_cnAreaDataset.EditableItems.Aggregate(0.0, (total, area) => total + area.Area),
					2);

			if (externalAreaHectares == cnAreasHectarsSum)
			{
				return;
			}

			// A mismatch is only logged; the entity keeps the values already assigned.
			Logger.Add(string.Format(Resources.EXTERNAL_AREA_DOES_NOT_CORRESPOND_TO_CN_AREAS_TEMPLATE, name));
		}

		private void AssignPollutants(AussengebietDO entity)
		{
			// Validation is forced on for the pollutant reset and then restored to its previous
			// setting.
			var whetherToDoValidation = entity.EvdaniaSystem.DoValidation;
			entity.EvdaniaSystem.DoValidation = true;
			entity.ResetStoffgroesse(false, false, m_pollutantBase);
			entity.EvdaniaSystem.DoValidation = whetherToDoValidation;
		}

		#endregion
	}
}
