/*
 * Writes a Q controller into a "QController" row. The base Assign first writes the shared
 * pipe-structure fields, and then the flow limits and rates are added. The row gets a point shape
 * placed at the middle of the controller's line, or midway between its two manholes when it has no
 * line.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using Evdania.Extran.Data.DataObjects;

using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	/// <summary>
	/// Imports single QController. 
	/// </summary>
	internal sealed class He7QControllerImporter : He7PipeStructureImporter<QReglerDO>
	{
		public He7QControllerImporter(IFogStructure structure) : base(structure)
		{
			ElementToImportInto = Structure["QController"];
		}

		/// <summary>
		/// Returns null, so no parent section importer is supplied for this importer.
		/// </summary>
		protected override IHe7NativeSectionImporter CreateParentImporter()
		{
			return null;
		}

		protected override void Assign(QReglerDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
		{
			// The base fields are written first; the controller-specific values that follow go
			// into the same row.
			base.Assign(entity, row);
			ElementToImportInto.SetRowValue(row, "QControllerID", entity.Name);
			ElementToImportInto.SetRowValue(row, "MaxFlow", entity.Maximum);
			ElementToImportInto.SetRowValue(row, "MaxReturnFlow", entity.MaxRueckfluss);
			ElementToImportInto.SetRowValue(row, "VariationRate", entity.Aenderungsmass);
			ElementToImportInto.SetRowValue(row, "MaxReturnFlowEqualToMaxFlow", entity.MaxRueckflussWieDurchfluss);
			if (entity.Geometry != null && !entity.Geometry.IsEmpty)
			{
				var lineGeometry = DotSpatialPolylineConverter.CreateEsriPolylineFromDotSpatialLineString(entity.Geometry,
					Structure.CalculationSpatialReference, ElementToImportInto.ESRISpatialReference);
				// The line is converted into the element's spatial reference, and only its center
				// point is kept and passed to AssignToPoint.
				IPoint centerPoint = GeometryUtils.GetCenterPoint(lineGeometry);
				AssignToPoint(row, centerPoint.X, centerPoint.Y);
			}
			else
			{
				// Without a line, the point lies midway between the two manholes located for this
				// entity; a manhole that is not found gives null coordinates.
				var fromCrd = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtObenRef, entity.SchachtOben, ImportMode);
				var toCrd = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtUntenRef, entity.SchachtUnten, ImportMode);
				AssignToMiddlePoint(row, fromCrd?.X, fromCrd?.Y, toCrd?.X, toCrd?.Y);
			}
		}
	}
}
