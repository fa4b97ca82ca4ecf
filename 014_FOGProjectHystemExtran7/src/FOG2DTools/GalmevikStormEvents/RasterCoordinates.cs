namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	/// <summary>
	/// Integer column and row indices of a raster cell.
	/// </summary>
	internal class RasterCoordinates
	{
		// ReSharper disable once InconsistentNaming
		public int X { get; set; }

		// ReSharper disable once InconsistentNaming
		public int Y { get; set; }
	}
}
