/*
 * Writes each raingauge's name, station, remark and X/Y/Z values into the "Raingauge" element. It
 * also gives the feature a point shape built from X and Y in the element's spatial reference. A
 * gauge that lacks either coordinate gets an empty point geometry rather than a null shape.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	/// <summary>
	/// Imports Raingauge section. 
	/// </summary>
	internal sealed class He7RaingaugeSectionImporter : He7SingleElementCenteredSectionImporter<RegenschreiberDO>
	{
		public He7RaingaugeSectionImporter(IFogStructure structure) : base(structure)
		{
			ElementToImportInto = Structure["Raingauge"];
		}

		protected override void Assign(RegenschreiberDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
		{
			ElementToImportInto.SetRowValue(row, "Name", entity.Name);
			ElementToImportInto.SetRowValue(row, "Station", entity.Station);
			ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
			ElementToImportInto.SetRowValue(row, "X", entity.XKoordinate);
			ElementToImportInto.SetRowValue(row, "Y", entity.YKoordinate);
			ElementToImportInto.SetRowValue(row, "Z", entity.ZKoordinate);
			AssignPointGeometry(entity, row);
		}

		private void AssignPointGeometry(RegenschreiberDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
		{
			IGeometry geometry;
			// Both coordinates must have values; with only X or only Y, the empty-point branch is
			// taken. Z is stored as an attribute only and is never used for the shape.
			if (entity.XKoordinate.HasValue &&entity.YKoordinate.HasValue)
			{
				geometry = GeometryUtils.CreatePoint(entity.XKoordinate.GetValueOrDefault(),
					entity.YKoordinate.GetValueOrDefault(),  ElementToImportInto.ESRISpatialReference);
			}
			else
			{
				// An empty point in the element's spatial reference is stored, so the shape is
				// never left unset.
				geometry = GeometryUtils.CreateEmptyGeometry(
					esriGeometryType.esriGeometryPoint,
					ElementToImportInto.ESRISpatialReference);
			}

			((IFeatureBuffer)row).Shape = geometry;
		}
	}
}
