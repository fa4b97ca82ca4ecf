/*
 * Turns a geodatabase row into a special-profile data object. A subclass builds the cross-section
 * object from the row, and this class copies the closed flag, height, descriptions, remark and
 * point table onto the entity. Subclasses may override the object-level Assign or the table
 * filling.
 */
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;

using Evdania.Extran.Data.DataObjects;

using EvdaniaKeyValuePair = Evdania.Basestructures.EvdaniaKeyValuePair<double, double>;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal abstract class He7CrossSectionExporter<T> : He7IndependentElementExporter<T>
		where T : SonderprofilDO
	{
		#region Fields

		protected const double DEFAULT_WIDTH_HEIGHT = 1;

		#endregion

		#region Constructors

		protected He7CrossSectionExporter(IFogProject project) : base(project)
		{
		}

		#endregion

		#region Methods

		protected override void Assign(T entity, IRowBuffer row)
		{
			var crossSection = InstantiateCrossSection(row);

			Assign(entity, crossSection);
		}

		protected abstract He7CrossSection InstantiateCrossSection(IRowBuffer row);

		protected virtual void Assign(T entity, He7CrossSection crossSection)
		{
			entity.Geschlossen = crossSection.Closed;
			// When no total height is available it falls back to DEFAULT_WIDTH_HEIGHT, and the
			// result is rounded to four decimals: null gives 1, and 1.234567 gives 1.2346.
			entity.Profilhoehe = System.Math.Round(crossSection.GetTotalHeight() ?? DEFAULT_WIDTH_HEIGHT, 4);
			entity.Kurzbezeichnung = crossSection.ShortDescription;
			entity.Langbezeichnung = crossSection.LongDescription;
			entity.Kommentar = crossSection.Remark;

			ExportShape(entity, crossSection);
		}

		private void ExportShape(T entity, He7CrossSection crossSection)
		{
			// A new list is built and assigned whole, so the entity's table is replaced rather
			// than appended to.
			var tablePoints = new List<EvdaniaKeyValuePair>();
			ExportTableValues(crossSection, tablePoints);
			entity.Tabelle = tablePoints;
		}

		protected virtual void ExportTableValues(He7CrossSection crossSection, List<EvdaniaKeyValuePair> table)
		{
			// Points are added in enumeration order, each coordinate rounded to five decimals.
			// Cast throws InvalidCastException if any table value is not an
			// IFogCrossSectionTablePoint.
			foreach (var point in crossSection.TableValues.Cast<IFogCrossSectionTablePoint>())
			{
				table.Add(new EvdaniaKeyValuePair(System.Math.Round(point.X, 5),
					System.Math.Round(point.Y, 5)));
			}
		}

		#endregion
	}
}
