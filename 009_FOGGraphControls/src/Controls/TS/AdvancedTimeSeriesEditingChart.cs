namespace FOG.GraphControls.Controls.TS
{
	using System.ComponentModel;

	using FOG.GraphControls.Controls.CommonControls;

	/// <summary>
	///   Chart of a time series being edited: time along X, the values as a line, optionally with a
	///   symbol at every value.
	/// </summary>
	public class AdvancedTimeSeriesEditingChart : SimpleXyChart
	{
		public AdvancedTimeSeriesEditingChart()
		{
			WorkArea.ViewPort.IsTimeAxisX = true;
		}

		[Browsable(true)]
		[DefaultValue(true)]
		public bool DrawPoints
		{
			get { return WorkArea.DrawArea.DrawPoints; }
			set
			{
				WorkArea.DrawArea.DrawPoints = value;
				RefreshContent();
			}
		}
	}
}
