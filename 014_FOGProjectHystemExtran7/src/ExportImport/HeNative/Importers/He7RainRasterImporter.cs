/*
 * Copies a rain raster record into the "RainRaster" element. It fills a He7RainRaster parameter
 * object that wraps a freshly created row, then copies that row into the buffer supplied by the
 * base importer. Values pass through unchanged, except that Extension is cast to short and
 * RepoType is cast to He7RainRasterRepoType.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;

using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	/// <summary>
	/// Imports RainRaster section element. 
	/// </summary>
	internal sealed class He7RainRasterImporter : He7SingleElementCenteredSectionImporter<RegenrasterDO>
	{
		public He7RainRasterImporter(IFogStructure structure) : base(structure)
		{
			ElementToImportInto = Structure["RainRaster"];
		}

		protected override void Assign(RegenrasterDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
		{
			// A separate row is created so the values go through the parameter wrapper;
			// ToRowBuffer at the end moves them into the target buffer.
			var parameters = CreateParameterSet();
			parameters.AssignId(entity.Name);
			parameters.Comment = entity.Kommentar;
			parameters.Directory = entity.Verzeichnispfad;
			parameters.Location = entity.Radarstandort;
			parameters.CoordinateSystem = entity.Koordinatenreferenzsystem;
			parameters.X = entity.X_Koordinate;
			parameters.Y = entity.Y_Koordinate;
			parameters.XShift = entity.X_Verschiebung;
			parameters.YShift = entity.Y_Verschiebung;
			parameters.Columns = entity.Spalten;
			parameters.Rows = entity.Reihen;
			parameters.CellSize = entity.Zellengroesse;
			parameters.Begin = entity.Beginn;
			parameters.End = entity.Ende;
			parameters.Extension = (short)entity.Extension;
			parameters.RepoType = (He7RainRasterRepoType)entity.RepoType;
			parameters.OffsetToUTC = entity.OffsetToUTC;
			// Runs after every assignment, so the buffer receives the complete set of values.
			parameters.Row.ToRowBuffer(row);
		}

		/// <summary>
		/// Each call creates a new row from the element, one for every imported entity.
		/// </summary>
		private IHe7RainRaster CreateParameterSet()
		{
			var newRow = ElementToImportInto.CreateNewRow();
			return new He7RainRaster(newRow);
		}
	}


}
