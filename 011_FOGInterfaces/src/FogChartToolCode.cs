namespace FOG.Interfaces {
	public enum FogChartToolCode {
		/// <summary>
		/// None is -1 so that EditMode can keep 0. Do not assume that default(FogChartToolCode)
		/// means no tool.
		/// </summary>
		None = -1,
		EditMode = 0,
		Select = 1,
		Pan = 2,
		ZoomIn = 3,
		ZoomOut = 4,
		Add = 5,
		Modify = 6,
		Delete = 7,
		SelectTool = Select,
		Identify = 8,
		IdTool = Identify,
		ZoomRectangleIn = 9,
		ZoomRectangleOut = 10,
		// Names the longitudinal section window's callers use: selection is its default mode.
		DefaultCommand = Select,
		Sel = Select,
		LongitudinalSectionCommand = 11,
		SplitCommentFace = LongitudinalSectionCommand
	}
}
